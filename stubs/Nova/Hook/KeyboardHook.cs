// Stand-in for the global keyboard and mouse hooks of the Nova hook library (SetWindowsHookEx
// WH_KEYBOARD_LL / WH_MOUSE_LL). There are no system-wide hooks here: while started, an
// Application message filter on the thread that started it sees the key and mouse messages of
// this program's windows, raises the same events (mouse positions in screen coordinates, the
// character of a key down as on a US keyboard) and swallows the input, so that no window gets it.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Hook
{
    using Control = global::System.Windows.Forms.Control;
    using Message = global::System.Windows.Forms.Message;

    public class KeyboardHook : IMessageFilter
    {
        #region 消息

        private const int WM_KEYDOWN = 0x0100;
        private const int WM_KEYUP = 0x0101;
        private const int WM_CHAR = 0x0102;
        private const int WM_DEADCHAR = 0x0103;
        private const int WM_SYSKEYDOWN = 0x0104;
        private const int WM_SYSKEYUP = 0x0105;
        private const int WM_SYSCHAR = 0x0106;
        private const int WM_SYSDEADCHAR = 0x0107;
        private const int WM_MOUSEFIRST = 0x0200;
        private const int WM_LBUTTONDOWN = 0x0201;
        private const int WM_LBUTTONUP = 0x0202;
        private const int WM_RBUTTONDOWN = 0x0204;
        private const int WM_RBUTTONUP = 0x0205;
        private const int WM_MBUTTONDOWN = 0x0207;
        private const int WM_MBUTTONUP = 0x0208;
        private const int WM_MOUSELAST = 0x020E;
        private const int WM_NCMOUSEFIRST = 0x00A0;
        private const int WM_NCMOUSELAST = 0x00AD;

        #endregion

        #region 事件

        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;

        #endregion

        private bool _keyboardStarted;
        private bool _mouseStarted;
        private bool _filterAdded;

        #region 启动和停止

        public void KeyboardHookStart()
        {
            this._keyboardStarted = true;
            this.UpdateFilter();
        }

        public void KeyboardHookStop()
        {
            this._keyboardStarted = false;
            this.UpdateFilter();
        }

        public void MouseHookStart()
        {
            this._mouseStarted = true;
            this.UpdateFilter();
        }

        public void MouseHookStop()
        {
            this._mouseStarted = false;
            this.UpdateFilter();
        }

        private void UpdateFilter()
        {
            bool needed = this._keyboardStarted || this._mouseStarted;
            if (needed && !this._filterAdded)
            {
                Application.AddMessageFilter(this);
                this._filterAdded = true;
            }
            else if (!needed && this._filterAdded)
            {
                Application.RemoveMessageFilter(this);
                this._filterAdded = false;
            }
        }

        #endregion

        #region 消息过滤

        public bool PreFilterMessage(ref Message m)
        {
            int msg = m.Msg;
            if (msg >= WM_KEYDOWN && msg <= WM_SYSDEADCHAR)
            {
                if (!this._keyboardStarted)
                    return false;
                this.OnKeyMessage(msg, m.WParam.ToInt32());
                return true;
            }
            if ((msg >= WM_MOUSEFIRST && msg <= WM_MOUSELAST) || (msg >= WM_NCMOUSEFIRST && msg <= WM_NCMOUSELAST))
            {
                if (!this._mouseStarted)
                    return false;
                this.OnMouseMessage(ref m);
                return true;
            }
            return false;
        }

        private void OnKeyMessage(int msg, int wParam)
        {
            switch (msg)
            {
                case WM_KEYDOWN:
                case WM_SYSKEYDOWN:
                    if (this.KeyDown != null)
                        this.KeyDown(this, new KeyEventArgs((Keys)wParam | Control.ModifierKeys));
                    // A swallowed key is never translated into WM_CHAR: the character it types is raised here.
                    char typed = msg == WM_KEYDOWN ? KeyChar((Keys)wParam) : '\0';
                    if (typed != '\0' && this.KeyPress != null)
                        this.KeyPress(this, new KeyPressEventArgs(typed));
                    break;
                case WM_KEYUP:
                case WM_SYSKEYUP:
                    if (this.KeyUp != null)
                        this.KeyUp(this, new KeyEventArgs((Keys)wParam | Control.ModifierKeys));
                    break;
                case WM_CHAR:
                case WM_SYSCHAR:
                    if (this.KeyPress != null)
                        this.KeyPress(this, new KeyPressEventArgs((char)wParam));
                    break;
            }
        }

        private static readonly Keys[] OemKeys = { Keys.Oemtilde, Keys.OemMinus, Keys.Oemplus, Keys.OemOpenBrackets,
            Keys.OemCloseBrackets, Keys.OemPipe, Keys.OemSemicolon, Keys.OemQuotes, Keys.Oemcomma, Keys.OemPeriod, Keys.OemQuestion };

        /// <summary>The character that a key types on a US keyboard with the Shift and Caps Lock state, or '\0'.</summary>
        private static char KeyChar(Keys key)
        {
            bool shift = (Control.ModifierKeys & Keys.Shift) != 0;
            if (key >= Keys.A && key <= Keys.Z)
                return (char)(shift != Control.IsKeyLocked(Keys.CapsLock) ? key : key + 32);
            if (key >= Keys.D0 && key <= Keys.D9)
                return shift ? ")!@#$%^&*("[key - Keys.D0] : (char)key;
            if (key >= Keys.NumPad0 && key <= Keys.Divide)
                return "0123456789*+,-./"[key - Keys.NumPad0];
            int oem = Array.IndexOf(OemKeys, key);
            if (oem >= 0)
                return (shift ? "~_+{}|:\"<>?" : "`-=[]\\;',./")[oem];
            return key == Keys.Space ? ' ' : '\0';
        }

        private void OnMouseMessage(ref Message m)
        {
            MouseButtons button;
            bool down;
            switch (m.Msg)
            {
                case WM_LBUTTONDOWN: button = MouseButtons.Left; down = true; break;
                case WM_LBUTTONUP: button = MouseButtons.Left; down = false; break;
                case WM_RBUTTONDOWN: button = MouseButtons.Right; down = true; break;
                case WM_RBUTTONUP: button = MouseButtons.Right; down = false; break;
                case WM_MBUTTONDOWN: button = MouseButtons.Middle; down = true; break;
                case WM_MBUTTONUP: button = MouseButtons.Middle; down = false; break;
                default: return;
            }
            MouseEventHandler handler = down ? this.MouseDown : this.MouseUp;
            if (handler == null)
                return;
            // lParam holds the client position (signed 16-bit x and y); the hook reports the
            // screen position.
            int lParam = m.LParam.ToInt32();
            Point pos = new Point((short)(lParam & 0xFFFF), (short)((lParam >> 16) & 0xFFFF));
            Control target = Control.FromHandle(m.HWnd);
            if (target != null)
                pos = target.PointToScreen(pos);
            else
                pos = Control.MousePosition;
            handler(this, new MouseEventArgs(button, 1, pos.X, pos.Y, 0));
        }

        #endregion
    }
}
