/*
 * Borderless, topmost tip window that shows text at a screen point and hides itself when its timer
 * fires, without taking focus from the active window.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 跟随鼠标的提示窗口: 在屏幕坐标处显示一段文字, 到时自动隐藏, 不夺取焦点
    /// </summary>
    public partial class ToolTipWindow : Form
    {
        #region 构造函数

        public ToolTipWindow()
        {
            InitializeComponent();
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 在屏幕坐标 (x, y) 处显示文字, duration 毫秒后隐藏
        /// </summary>
        public void Show(string text, int x, int y, int duration)
        {
            this.label_Tip.Text = text;
            // Label offset counted on both sides: with the label at (6, 5), a 100x12 text gives a
            // 112x22 client area.
            this.ClientSize = this.label_Tip.PreferredSize + new Size(this.label_Tip.Left * 2, this.label_Tip.Top * 2);
            this.Location = new Point(x, y);

            // Stopping first restarts the countdown from this call.
            this.timer_Hide.Stop();
            // Timer intervals must be positive, so zero or negative durations become 1 ms.
            this.timer_Hide.Interval = Math.Max(1, duration);
            this.timer_Hide.Start();
            // Parameterless Form.Show, not a recursive call.
            this.Show();
        }

        #endregion

        #region 重写

        protected override bool ShowWithoutActivation
        {
            get { return true; }
        }

        #endregion

        #region 事件处理

        private void timer_Hide_Tick(object sender, EventArgs e)
        {
            this.timer_Hide.Stop();
            this.Hide();
        }

        #endregion
    }
}
