using System;
using System.Drawing;
using System.Windows.Forms;

namespace Nova.Control.Clock
{
    /// <summary>
    /// 数字钟: the date and the time (separated by DigAngClock.GSeperateChar), with the Chinese
    /// lunar date below when IsEnableLunar is set.
    /// </summary>
    public class UC_DigitalClock : UserControl
    {
        /// <summary>
        /// 数字钟添加农历: whether digital clocks show the lunar date.
        /// </summary>
        public static bool IsEnableLunar;

        private readonly Timer _timer = new Timer();

        public UC_DigitalClock()
        {
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer
                | ControlStyles.ResizeRedraw | ControlStyles.UserPaint, true);
            this._timer.Interval = 1000;
            this._timer.Tick += (sender, e) => this.Invalidate();
            this._timer.Start();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            DateTime now = DateTime.Now;
            string text = now.ToString("yyyy-MM-dd") + Environment.NewLine + DigAngClock.GetTimeText(now);
            if (IsEnableLunar)
            {
                text += Environment.NewLine + DigAngClock.GetLunarDateText(now);
            }
            using (StringFormat format = new StringFormat())
            using (Brush brush = new SolidBrush(this.ForeColor))
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                e.Graphics.DrawString(text, this.Font, brush, this.ClientRectangle, format);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                this._timer.Dispose();
            }
            base.Dispose(disposing);
        }
    }
}
