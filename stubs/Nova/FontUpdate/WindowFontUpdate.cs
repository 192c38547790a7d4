// Stand-in for the Nova font-update helper, which sends a font to another program's main window
// (a plug-in tool) by window message. There is no cross-process message here: a window of this
// process gets the font set; for any other window the font is recorded.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace Nova.FontUpdate
{
    using Control = global::System.Windows.Forms.Control;

    public class WindowFontUpdate
    {
        private static readonly Dictionary<int, Font> _sentFonts = new Dictionary<int, Font>();

        /// <summary>
        /// The fonts sent to windows, by window handle.
        /// </summary>
        public static Dictionary<int, Font> SentFonts
        {
            get { return _sentFonts; }
        }

        /// <summary>
        /// Sends <paramref name="font"/> to the window <paramref name="hWnd"/>.
        /// </summary>
        public void SendFontMessage(int hWnd, Font font)
        {
            lock (_sentFonts)
            {
                _sentFonts[hWnd] = font;
            }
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
