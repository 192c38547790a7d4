// Stand-in for the Direct3D drawing panel of the player library: only its WM_PAINT constant and
// the BeginPaint/EndPaint pair, which validate a window's update region. No Win32 here: the paint
// is validated by WinForms itself, so the pair records nothing and returns.
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace Nova.Players
{
    public class Panel_DrawD3D : Panel
    {
        public const int WM_PAINT = 0x000F;

        [StructLayout(LayoutKind.Sequential)]
        public struct PAINTSTRUCT
        {
            public int hdc;
            public int fErase;
            public Rectangle rcPaint;
            public int fRestore;
            public int fIncUpdate;
            [MarshalAs(UnmanagedType.ByValArray, SizeConst = 32)]
            public byte[] rgbReserved;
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
