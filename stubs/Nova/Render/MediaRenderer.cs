// Stand-in for the player library's video, Flash and audio renderers (DirectShow/Flash decoding is
// not available here). It decodes nothing: it shows the media's name and plays for the media's
// duration, keeping the position from the Play/Pause/Resume calls it is given.
using System;
using System.Diagnostics;
using System.Drawing;

namespace Nova.Render
{
    public class MediaRenderer : IDisposable
    {
        private readonly string _mediaName;
        private readonly TimeSpan _duration;
        private readonly Stopwatch _clock = new Stopwatch();
        private TimeSpan _startPosition = TimeSpan.Zero;

        public MediaRenderer(string mediaName, TimeSpan duration)
        {
            this._mediaName = mediaName ?? "";
            this._duration = duration;
        }

        /// <summary>
        /// Play position, at most the duration.
        /// </summary>
        public TimeSpan Position
        {
            get
            {
                TimeSpan pos = this._startPosition + this._clock.Elapsed;
                return pos > this._duration ? this._duration : pos;
            }
        }

        /// <summary>
        /// Plays on from the given position.
        /// </summary>
        public void Play(TimeSpan position)
        {
            this._startPosition = position;
            this._clock.Restart();
        }

        public void Pause()
        {
            this._clock.Stop();
        }

        public void Resume()
        {
            this._clock.Start();
        }

        /// <summary>
        /// Draws a dark frame with the media's name and a bar for the position.
        /// </summary>
        public void Draw(Graphics g, Rectangle rect)
        {
            if (rect.Width <= 0 || rect.Height <= 0)
            {
                return;
            }
            using (Brush back = new SolidBrush(Color.FromArgb(48, 48, 48)))
            {
                g.FillRectangle(back, rect);
            }
            float emSize = Math.Max(6f, Math.Min(rect.Height / 6f, 36f));
            using (Font font = new Font(FontFamily.GenericSansSerif, emSize, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(this._mediaName, font, Brushes.White, rect, format);
            }
            if (this._duration > TimeSpan.Zero)
            {
                int barHeight = Math.Max(2, rect.Height / 40);
                int width = (int)(rect.Width * (this.Position.TotalMilliseconds / this._duration.TotalMilliseconds));
                g.FillRectangle(Brushes.SteelBlue, rect.X, rect.Bottom - barHeight, width, barHeight);
            }
        }

        public void Dispose()
        {
            this._clock.Stop();
        }
    }
}
