// Stand-in for the Direct3D drawing panel of the player library: only its WM_PAINT constant and
// the BeginPaint/EndPaint pair, which validate a window's update region. No Win32 here, and
// WinForms' update region cannot be validated from outside it: the pair does nothing. Its one
// caller, PictureBox_DrawPic, calls it only while IsDoPaint is off and then returns before WinForms
// sees the paint, so the paint would be posted again and again; nothing turns IsDoPaint off.
namespace Nova.Players
{
    public static class Panel_DrawD3D
    {
        public const int WM_PAINT = 0x000F;

        /// <summary>
        /// The paint information BeginPaint fills in (none is read here).
        /// </summary>
        public struct PAINTSTRUCT
        {
        }

        public static int BeginPaint(int hWnd, ref PAINTSTRUCT ps)
        {
            return 0;
        }

        public static int EndPaint(int hWnd, ref PAINTSTRUCT ps)
        {
            return 1;
        }
    }
}
