/*
 * Shows one notification at a time as a layer on the display window. PlayNotification works out
 * the length of one pass and of the whole notification, starts a MediaItemPlayer for media other
 * than text, starts a timer and attaches the layer. Every REFRESH_MS the timer compares the
 * stopwatch with the total time and asks the window to redraw, and the window calls DrawLayer,
 * which paints a navy strip and then either the media or the scrolling text. When the time is up,
 * the play mode decides whether the notification is removed or its last picture stays. The caller,
 * the timer callback and the drawing share the fields under _lock.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using Nova.MediaItem;
using Nova.Players;
using SelmeTro.UI;

namespace SelmeTro.Player
{
    /// <summary>
    /// 通知播完(次数或时长到了)之后的做法
    /// </summary>
    public enum NotificationPlayModeType
    {
        /// <summary>
        /// 直接关掉
        /// </summary>
        BreakDirectOff,
        /// <summary>
        /// 停在最后的画面上一直显示，直到被停止或被新的通知替换
        /// </summary>
        BreakAlwaysDisplay
    }

    /// <summary>
    /// 一条通知：文本或媒体，显示在窗口中的区域(全屏或上下左右的一条)，播放次数或时长
    /// </summary>
    public class NotificationInfo
    {
        /// <summary>
        /// media在displayRect里播放：duration为正时播放这么长时间，否则播放playTimes遍
        /// (每遍为媒体的时长，媒体没有时长时为duration；文本每遍从右到左滚过一次)
        /// </summary>
        public NotificationInfo(IMedia media, Rectangle displayRect, NotificationPlayModeType playMode, int playTimes, TimeSpan duration)
        {
            this.Media = media;
            this.DisplayRect = displayRect;
            this.PlayMode = playMode;
            this.PlayTimes = playTimes;
            this.Duration = duration;
        }

        public IMedia Media { get; private set; }

        public Rectangle DisplayRect { get; private set; }

        public NotificationPlayModeType PlayMode { get; private set; }

        public int PlayTimes { get; private set; }

        public TimeSpan Duration { get; private set; }
    }

    /// <summary>
    /// 通知播放器：在显示窗口最上层的一个区域里播放一条通知(文本从右到左滚动，其他媒体在区域中播放)
    /// </summary>
    public class NotificationPlayer : IDisposable, IScreenLayer
    {
        #region 字段

        // 通知在显示窗口上的叠加次序：最上层
        private const int NOTIFICATION_LAYER = 3;
        /// <summary>
        /// 没有时长的媒体(如文字)按次数播放时一遍的时长
        /// </summary>
        private static readonly TimeSpan DEFAULT_PASS_TIME = TimeSpan.FromSeconds(10);

        /// <summary>
        /// Timer period in milliseconds, about 25 redraws a second; it also bounds how late the end
        /// of a notification is noticed.
        /// </summary>
        private const int REFRESH_MS = 40;

        private readonly DisplayForm _display;
        private readonly object _lock = new object();
        /// <summary>
        /// Gives both the end check and the scroll position; it is reset on stop and halted when
        /// the time is up.
        /// </summary>
        private readonly Stopwatch _clock = new Stopwatch();
        private Timer _timer;
        private NotificationInfo _info;
        private MediaItemPlayer _mediaPlayer;
        private string _text;
        /// <summary>
        /// _passTime is one pass, one scroll across for text; _totalTime is when the notification
        /// is finished.
        /// </summary>
        private TimeSpan _passTime;
        private TimeSpan _totalTime;
        private bool _bPlaying;
        /// <summary>
        /// _bPlaying means the layer is attached. _bFinished means the time is up but the
        /// notification still shows in BreakAlwaysDisplay mode.
        /// </summary>
        private bool _bFinished;

        #endregion

        public NotificationPlayer(DisplayForm displayForm)
        {
            this._display = displayForm;
        }

        #region 属性

        /// <summary>
        /// 是否有通知显示在窗口上
        /// </summary>
        public bool IsPlaying
        {
            get { return this._bPlaying; }
        }

        #endregion

        #region 播放控制

        /// <summary>
        /// 播放一条通知(替换正在播的)；媒体为空、媒体与通知都没有时长或区域为空时返回false
        /// </summary>
        public bool PlayNotification(NotificationInfo info)
        {
            // 媒体没有时长时，一遍就是通知的整个时长；按次数播放时一遍为默认时长
            TimeSpan passTime = MediaItemPlayer.GetMediaDuration(info == null ? null : info.Media);
            if (passTime <= TimeSpan.Zero && info != null)
            {
                passTime = info.Duration > TimeSpan.Zero ? info.Duration : DEFAULT_PASS_TIME;
            }
            // Validation comes before StopNotification, so a rejected notification leaves the
            // current one playing.
            if (info == null || info.Media == null || passTime <= TimeSpan.Zero || info.DisplayRect.Width <= 0 || info.DisplayRect.Height <= 0)
            {
                return false;
            }
            this.StopNotification();
            lock (this._lock)
            {
                this._info = info;
                this._passTime = passTime;
                // Duration wins over PlayTimes; otherwise the total is the pass times the count,
                // at least one. For example, a text with no duration and PlayTimes 3 gets
                // 10-second passes and 30 seconds in all, while Duration 20 gives one 20-second
                // scroll.
                this._totalTime = info.Duration > TimeSpan.Zero ? info.Duration
                    : TimeSpan.FromTicks(passTime.Ticks * Math.Max(1, info.PlayTimes));
                this._bFinished = false;
                // _text is read for every kind of media but drawn only for text, since
                // _mediaPlayer does the drawing for everything else.
                this._text = MediaItemPlayer.GetMediaText(info.Media);
                if (info.Media.Type != MediaType.TEXT)
                {
                    this._mediaPlayer = new MediaItemPlayer(info.Media);
                    this._mediaPlayer.Start(TimeSpan.Zero);
                }
                this._bPlaying = true;
                this._clock.Restart();
                // The timer starts last, after every field its callback reads has been set, and
                // all of it happens inside the lock that the callback takes.
                this._timer = new Timer(this.OnTimer, null, REFRESH_MS, REFRESH_MS);
            }
            this._display.AttachLayer(this);
            return true;
        }

        /// <summary>
        /// 停止并移除通知
        /// </summary>
        public void StopNotification()
        {
            lock (this._lock)
            {
                // A second stop returns here, so a call from OnTimer or Dispose after an earlier
                // stop does nothing.
                if (!this._bPlaying)
                {
                    return;
                }
                this._bPlaying = false;
                this._clock.Reset();
                if (this._timer != null)
                {
                    this._timer.Dispose();
                    this._timer = null;
                }
                // DrawLayer takes the same lock, so it cannot run while the layer is detached and
                // the media player disposed.
                this._display.DetachLayer(this);
                if (this._mediaPlayer != null)
                {
                    this._mediaPlayer.Dispose();
                    this._mediaPlayer = null;
                }
                this._info = null;
            }
        }

        /// <summary>
        /// 把正在播的通知重新显示到最上层(紧急插播停止后)
        /// </summary>
        public void ActivePlayingNotification()
        {
            // A finished BreakAlwaysDisplay notification still counts here, because _bPlaying
            // stays true until it is stopped.
            if (this._bPlaying)
            {
                this._display.AttachLayer(this);
                this._display.RequestRedraw();
            }
        }

        public void Dispose()
        {
            this.StopNotification();
        }

        #endregion

        #region 私有方法

        private void OnTimer(object state)
        {
            lock (this._lock)
            {
                if (!this._bPlaying || this._bFinished)
                {
                    return;
                }
                // The stopwatch is halted once the total time has passed, so Elapsed no longer
                // moves for the final picture.
                if (this._clock.Elapsed >= this._totalTime)
                {
                    this._clock.Stop();
                    this._bFinished = true;
                    if (this._info.PlayMode == NotificationPlayModeType.BreakDirectOff)
                    {
                        // StopNotification takes the same lock again, which Monitor allows on the
                        // same thread, and disposes this timer from inside its own callback.
                        this.StopNotification();
                        return;
                    }
                }
            }
            // The tick that finishes a BreakAlwaysDisplay notification still requests one redraw;
            // later ticks return early, so the final picture stays without further redraws.
            this._display.RequestRedraw();
        }

        #endregion

        #region IScreenLayer

        int IScreenLayer.LayerOrder
        {
            get { return NOTIFICATION_LAYER; }
        }

        bool IScreenLayer.IsFullScreenLayer
        {
            get { return false; }
        }

        bool IScreenLayer.IsLayerPlaying
        {
            // A finished notification that is still shown reports false here, although DrawLayer
            // keeps drawing it.
            get { return this._bPlaying && !this._bFinished; }
        }

        void IScreenLayer.DrawLayer(Graphics g, Rectangle bounds)
        {
            lock (this._lock)
            {
                if (!this._bPlaying)
                {
                    return;
                }
                // DisplayRect is relative to the layer bounds, so it is moved by the origin of the
                // bounds before drawing.
                Rectangle rect = this._info.DisplayRect;
                rect.Offset(bounds.Location);
                g.FillRectangle(Brushes.Navy, rect);
                if (this._mediaPlayer != null)
                {
                    this._mediaPlayer.Draw(g, rect);
                    return;
                }
                string text = this._text;
                if (this._bFinished)
                {
                    MediaItemPlayer.DrawText(g, text, rect);
                    return;
                }
                // 文本每遍从区域右边滚到左边之外
                float emSize = Math.Max(6f, Math.Min(rect.Height * 0.6f, 72f));
                using (Font font = new Font(FontFamily.GenericSansSerif, emSize, GraphicsUnit.Pixel))
                {
                    SizeF textSize = g.MeasureString(text, font);
                    // Progress is the fraction of the current pass: with 10-second passes, 13
                    // seconds elapsed gives 0.3. For a 200-pixel strip at x 0 and text 100 wide, x
                    // = 200 − 0.3 × 300 = 110. At 1 the text is just past the left edge.
                    double progress = (this._clock.Elapsed.Ticks % this._passTime.Ticks) / (double)this._passTime.Ticks;
                    float x = rect.Right - (float)progress * (rect.Width + textSize.Width);
                    float y = rect.Top + (rect.Height - textSize.Height) / 2;
                    // Clipping keeps the moving text inside the strip.
                    g.SetClip(rect);
                    g.DrawString(text, font, Brushes.White, x, y);
                }
            }
        }

        #endregion
    }
}
