/*
 * PictureBox that can hand its painting to outside code. While IsDoPaint is true it paints like a
 * normal PictureBox, and exceptions from painting and message handling are caught and written to
 * Trace. While it is false, WM_PAINT is acknowledged without drawing and DoPaintEvent is raised so
 * a subscriber can draw onto the window, and background erasing is skipped.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Windows.Forms;

using Nova.Players;

namespace GallaRex
{
    /// <summary>
    /// 拎出DoPaintEvent
    /// </summary>
    [ToolboxItem(false)]
    public class PictureBox_DrawPic : PictureBox
    {
        #region WM_系统消息名

        /// <summary>
        /// Win32 WM_ERASEBKGND; swallowing it while IsDoPaint is false keeps the background from
        /// being cleared over what the subscriber drew.
        /// </summary>
        static protected int WM_ERASEBACKGROUND = 0X0014;//强制窗口重绘背景:
        #endregion

        #region 事件

        #region 重绘事件

        public event EventHandler DoPaintEvent;
        #endregion

        #endregion

        #region Fields

        /// <summary>
        /// 是否重绘
        /// </summary>
        public bool IsDoPaint = true;
        #endregion

        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public PictureBox_DrawPic()
        {
            // UserPaint with AllPaintingInWmPaint does all drawing in WM_PAINT, the message
            // WndProc intercepts; ResizeRedraw repaints on every resize.
            this.SetStyle(ControlStyles.UserPaint | ControlStyles.ResizeRedraw | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            this.UpdateStyles();
            this.BackgroundImageLayout = ImageLayout.Stretch;
        }
        #endregion
        #region 其他消息处理

        private void InvokeDoPaintEvent()
        {
            if (DoPaintEvent != null)
                DoPaintEvent(this, EventArgs.Empty);
        }

        #region 重载OnPaint
        /// <summary>
        /// 重载OnPaint
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaint(PaintEventArgs e)
        {
            try
            {
                base.OnPaint(e);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("@@@@@@@@-Panel_DrawPic-OnPaint出错！" + ex.Message);
            }
        }
        #endregion

        #region 重写消息事件： WndPorc
        protected override void WndProc(ref Message m)
        {
            if (!IsDoPaint)
            {
                if (m.Msg == Panel_DrawD3D.WM_PAINT)
                {
                    Panel_DrawD3D.PAINTSTRUCT ps = new Panel_DrawD3D.PAINTSTRUCT();
                    // BeginPaint and EndPaint validate the update region. Without them the window
                    // stays invalid and Windows keeps sending WM_PAINT.
                    Panel_DrawD3D.BeginPaint(m.HWnd.ToInt32(), ref ps);
                    Panel_DrawD3D.EndPaint(m.HWnd.ToInt32(), ref ps);
                    // Raised after EndPaint, so the subscriber draws outside the paint cycle and
                    // gets no PaintEventArgs.
                    InvokeDoPaintEvent();
                    return;
                }
                else if (m.Msg == WM_ERASEBACKGROUND)
                {
                    return;
                }
            }
            try
            {
                // An exception from the base handler is only traced, so a failing message is
                // dropped instead of ending the message loop.
                base.WndProc(ref m);
            }
            catch (System.Exception exp)
            {
                Trace.WriteLine("@@@@@@@@-Panel_DrawPic-WndProc出现异常:" + exp.Message);
            }
        }
        #endregion

        #region OnPaintBackground
        /// <summary>
        /// OnPaintBackground
        /// </summary>
        /// <param name="e"></param>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            try
            {
                base.OnPaintBackground(e);
            }
            catch (System.Exception ex)
            {
                Trace.WriteLine("@@@@@@@@-Panel_DrawPic-OnPaintBackground出现异常:" + ex.Message);
            }
        }
        #endregion

        #endregion
    }
}
