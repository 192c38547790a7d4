// Stand-in for the Nova font-update helper, which sends a font to another program's main window
// (a plug-in tool) by window message. There is no cross-process message here: a window of this
// process gets the font set; any other window is left alone.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nova.FontUpdate
{
    using Control = global::System.Windows.Forms.Control;

    public class WindowFontUpdate
    {
        /// <summary>
        /// Sends <paramref name="font"/> to the window <paramref name="hWnd"/>.
        /// </summary>
        public void SendFontMessage(int hWnd, Font font)
        {
            Control window = hWnd == 0 ? null : Control.FromHandle(new IntPtr(hWnd));
            if (window == null)
                return;
            if (window.InvokeRequired)
                window.Invoke(new Action(() => window.Font = font));
            else
                window.Font = font;
        }
    }
}
