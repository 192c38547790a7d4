/*
 * Event data for a mouse release on a display window during playback, plus its handler delegate.
 */
using System;
using System.Windows.Forms;

namespace Nova.FilePlayers
{
    /// <summary>
    /// 在播放中的显示窗口上松开鼠标的事件参数
    /// </summary>
    public class MouseEventInPlayScreenArgs : EventArgs
    {
        /// <summary>
        /// 窗口的鼠标事件参数
        /// </summary>
        public MouseEventArgs baseMouseArgs;

        /// <summary>
        /// 被点击的显示窗口
        /// </summary>
        public System.Windows.Forms.Control ScreenForm;

        /// <summary>
        /// Both values are stored as given; no null check is made.
        /// </summary>
        public MouseEventInPlayScreenArgs(MouseEventArgs mouseArgs, System.Windows.Forms.Control screenForm)
        {
            this.baseMouseArgs = mouseArgs;
            this.ScreenForm = screenForm;
        }
    }

    /// <summary>
    /// The sender is the player raising the event.
    /// </summary>
    public delegate void MouseEventInPlayScreenEventHandler(object sender, MouseEventInPlayScreenArgs e);
}
