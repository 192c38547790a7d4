// Stand-in for the Win32 message calls of the Nova runtime library (SendMessage with plain int
// arguments). There is no Win32 here: a window of this process gets the message in its WndProc;
// a message to any other window is answered 0.
using System;
using System.Reflection;
using System.Windows.Forms;

namespace Nova.Runtime.InteropServices
{
    using Control = global::System.Windows.Forms.Control;
    using Message = global::System.Windows.Forms.Message;

    public static class APIMessage
    {
        /// <summary>
        /// Sends a message and returns the window's answer.
        /// </summary>
        public static int SendSimplyMessage(int hWnd, int msg, int wParam, int lParam)
        {
            Message m = Message.Create(new IntPtr(hWnd), msg, new IntPtr(wParam), new IntPtr(lParam));
            Control target = hWnd == 0 ? null : Control.FromHandle(new IntPtr(hWnd));
            if (target == null)
                return 0;
            MethodInfo wndProc = typeof(Control).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic);
            object[] args = new object[] { m };
            if (target.InvokeRequired)
                target.Invoke(new Action(() => wndProc.Invoke(target, args)));
            else
                wndProc.Invoke(target, args);
            return ((Message)args[0]).Result.ToInt32();
        }
    }
}
