// Stand-in for the ProgressControls busy indicator (a third-party control that no registry serves):
// a plain control that draws a ring of dots turning while started.
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ProgressControls
{
    /// <summary>
    /// Draws eight dots in a ring with one dot lit; between Start and Stop, a 100 ms timer moves
    /// the lit dot one place each tick and repaints.
    /// </summary>
    public class ProgressIndicator : Control
    {
        private readonly Timer _timer = new Timer();
        private int _step;

        public ProgressIndicator()
        {
            this.CircleColor = Color.DarkGray;
            this.DoubleBuffered = true;
            _timer.Interval = 100;
            _timer.Tick += delegate { _step = (_step + 1) % 8; Invalidate(); };
        }

        public Color CircleColor { get; set; }

        public void Start()
        {
            _timer.Start();
        }

        public void Stop()
        {
            _timer.Stop();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            int size = Math.Max(2, Math.Min(Width, Height) / 6);
            float radius = Math.Min(Width, Height) / 2f - size;
            for (int i = 0; i < 8; i++)
            {
                double angle = Math.PI * 2 * i / 8;
                int alpha = i == _step ? 255 : 90;
                using (Brush brush = new SolidBrush(Color.FromArgb(alpha, CircleColor)))
                {
                    e.Graphics.FillEllipse(brush, Width / 2f + (float)(radius * Math.Cos(angle)) - size / 2f,
                        Height / 2f + (float)(radius * Math.Sin(angle)) - size / 2f, size, size);
                }
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _timer.Dispose();
            base.Dispose(disposing);
        }
    }
}
