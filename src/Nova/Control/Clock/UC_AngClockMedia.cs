using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace Nova.Control.Clock
{
    /// <summary>
    /// 指针钟: a clock face with hour, minute and second hands, with the Chinese lunar date under
    /// the centre when IsEnableLunar is set.
    /// </summary>
    public class UC_AngClockMedia : UserControl
    {
        /// <summary>
        /// 添加中文农历标志: whether analog clocks show the lunar date.
        /// </summary>
        public static bool IsEnableLunar;

        private readonly Timer _timer = new Timer();

        public UC_AngClockMedia()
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
            Graphics g = e.Graphics;
            g.SmoothingMode = SmoothingMode.AntiAlias;
            float radius = Math.Min(this.ClientSize.Width, this.ClientSize.Height) / 2f - 2;
            if (radius <= 0)
                return;
            PointF centre = new PointF(this.ClientSize.Width / 2f, this.ClientSize.Height / 2f);
            DateTime now = DateTime.Now;
            using (Pen pen = new Pen(this.ForeColor, 2))
            {
                g.DrawEllipse(pen, centre.X - radius, centre.Y - radius, radius * 2, radius * 2);
                for (int i = 0; i < 12; i++)
                {
                    DrawRay(g, pen, centre, i * 30, radius * 0.88f, radius);
                }
                DrawRay(g, pen, centre, (now.Hour % 12 + now.Minute / 60f) * 30, 0, radius * 0.5f);
                DrawRay(g, pen, centre, (now.Minute + now.Second / 60f) * 6, 0, radius * 0.75f);
            }
            using (Pen secondPen = new Pen(Color.Red, 1))
            {
                DrawRay(g, secondPen, centre, now.Second * 6, 0, radius * 0.85f);
            }
            if (IsEnableLunar)
            {
                using (StringFormat format = new StringFormat())
                using (Brush brush = new SolidBrush(this.ForeColor))
                {
                    format.Alignment = StringAlignment.Center;
                    RectangleF area = new RectangleF(centre.X - radius, centre.Y + radius * 0.3f, radius * 2, radius * 0.5f);
                    g.DrawString(DigAngClock.GetLunarDateText(now), this.Font, brush, area, format);
                }
            }
        }

        /// <summary>
        /// Draws the part of the ray at <paramref name="degrees"/> (clockwise from 12) between the
        /// two distances from the centre.
        /// </summary>
        private static void DrawRay(Graphics g, Pen pen, PointF centre, float degrees, float from, float to)
        {
            double angle = (degrees - 90) * Math.PI / 180;
            float cos = (float)Math.Cos(angle);
            float sin = (float)Math.Sin(angle);
            g.DrawLine(pen, centre.X + cos * from, centre.Y + sin * from, centre.X + cos * to, centre.Y + sin * to);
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
