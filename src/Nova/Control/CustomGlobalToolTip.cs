/*
 * Tip window that sizes itself to its text and trails the mouse. Setting Title or TipTitleFont
 * resizes the client area to fit the label. FollowCursorStart places the window at once and starts
 * a timer that keeps moving it. Hiding the window stops that timer, so FollowCursorStart must be
 * called again after each show.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Control
{
    /// <summary>
    /// 跟随鼠标的提示窗(不抢焦点, 置顶)
    /// </summary>
    public partial class CustomGlobalToolTip : Form
    {
        #region 常量

        /// <summary>
        /// 提示窗相对鼠标的偏移
        /// </summary>
        private static readonly Size CURSOR_OFFSET = new Size(16, 16);

        #endregion

        public CustomGlobalToolTip()
        {
            InitializeComponent();
        }

        #region 属性

        /// <summary>
        /// 提示文字
        /// </summary>
        public string Title
        {
            get { return this.label_Title.Text; }
            set
            {
                this.label_Title.Text = value;
                // Client size is the label's preferred size plus 8 by 6 pixels of padding, so
                // 100x15 text gives a 108x21 window.
                this.ClientSize = this.label_Title.PreferredSize + new Size(8, 6);
            }
        }

        /// <summary>
        /// 提示文字的字体
        /// </summary>
        public Font TipTitleFont
        {
            get { return this.label_Title.Font; }
            set
            {
                this.label_Title.Font = value;
                this.ClientSize = this.label_Title.PreferredSize + new Size(8, 6);
            }
        }

        protected override bool ShowWithoutActivation
        {
            // Returning true lets Show display the tip without taking focus from the active
            // window.
            get { return true; }
        }

        #endregion

        #region 功能函数

        /// <summary>
        /// 开始跟随鼠标, 直到提示窗隐藏
        /// </summary>
        public void FollowCursorStart()
        {
            // The offset keeps the tip clear of the cursor: a cursor at (200, 300) puts the tip at
            // (216, 316).
            this.Location = Cursor.Position + CURSOR_OFFSET;
            this.timer_Follow.Start();
        }

        protected override void OnVisibleChanged(EventArgs e)
        {
            if (!this.Visible)
            {
                this.timer_Follow.Stop();
            }
            base.OnVisibleChanged(e);
        }

        private void timer_Follow_Tick(object sender, EventArgs e)
        {
            this.Location = Cursor.Position + CURSOR_OFFSET;
        }

        #endregion
    }
}
