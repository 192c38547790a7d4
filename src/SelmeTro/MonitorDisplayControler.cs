/*
 * Feeds a monitor preview from a display window. The class overrides CapturePeriod,
 * IsCaptureNeeded and OnFrameCaptured of the Screenshots base and sets the base's CaptureWindow
 * from DisplayFrm. Each frame passed to OnFrameCaptured is drawn by DrawFrame, on the owner's UI
 * thread whenever the owner has a handle. DrawFrame scales the frame into MonitorGraphicBmp under
 * a lock shared with that property's setter.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Nova.FilePlayers;
using Nova.Players;
using SelmeTro.Player;
using SelmeTro.UI;

namespace SelmeTro
{
    /// <summary>
    /// 监视器上一个显示屏的画面：在它的任一播放器播放时，按周期截取显示窗口的画面，
    /// 缩放后画到监视器小窗口的Graphics上。
    /// </summary>
    public class MonitorDisplayControler : Screenshots
    {
        #region 字段

        private readonly Form _owner;
        private readonly int _screenIndex;
        private readonly object _graphicsLock = new object();
        private DisplayForm _displayFrm;
        private Graphics _monitorGraphicBmp;
        private Size _monitorScreenSize = Size.Empty;

        #endregion

        /// <summary>
        /// 主窗口owner中第screenIndex屏的监视。监视器小窗口的Graphics属于owner的界面线程，
        /// 画面在那个线程上画(owner为null时在截屏线程上画)。
        /// </summary>
        public MonitorDisplayControler(Form owner, int screenIndex)
        {
            this._owner = owner;
            this._screenIndex = screenIndex;
        }

        #region 属性

        /// <summary>
        /// 被监视的显示窗口
        /// </summary>
        public DisplayForm DisplayFrm
        {
            get { return this._displayFrm; }
            set
            {
                this._displayFrm = value;
                // The same window is handed to the base class as CaptureWindow, so setting
                // DisplayFrm is what changes the captured window.
                this.CaptureWindow = value;
            }
        }

        public PlayerForPagePlaylistFile FilePlayer { get; set; }

        public PlayerForPagePlaylistFile PlayerForInsertList { get; set; }

        public PlayerForPagePlaylistFile SignPlayerForList { get; set; }

        public EmergencyInsertPlayer EmerInsertPlayer { get; set; }

        /// <summary>
        /// 通知播放器
        /// </summary>
        public NotificationPlayer NofityPlayer { get; set; }

        /// <summary>
        /// 画面画到这个Graphics上(监视器小窗口的)
        /// </summary>
        public Graphics MonitorGraphicBmp
        {
            get { return this._monitorGraphicBmp; }
            set
            {
                // The lock stops a new Graphics from being swapped in while DrawFrame is still
                // drawing with the old one. Setting null stops drawing.
                lock (this._graphicsLock)
                {
                    this._monitorGraphicBmp = value;
                }
            }
        }

        /// <summary>
        /// 画面缩放到的大小(为空时用Graphics的可见区域)
        /// </summary>
        public Size MonitorScreenSize
        {
            get { return this._monitorScreenSize; }
            set { this._monitorScreenSize = value; }
        }

        #endregion

        #region 截屏

        /// <summary>
        /// 监视器给的ScreenShotFrameRate是它的刷新周期(毫秒)
        /// </summary>
        protected override int CapturePeriod
        {
            get { return this.ScreenShotFrameRate; }
        }

        /// <summary>
        /// 只在该屏有播放器在播时截取
        /// </summary>
        protected override bool IsCaptureNeeded()
        {
            // A null player counts as not playing, so this is true only while at least one of the
            // five players is active.
            return IsPlaying(this.FilePlayer) || IsPlaying(this.PlayerForInsertList) || IsPlaying(this.SignPlayerForList)
                || (this.EmerInsertPlayer != null && this.EmerInsertPlayer.PlayState == EmergencyPlayState.Playing)
                || (this.NofityPlayer != null && this.NofityPlayer.IsPlaying);
        }

        protected override void OnFrameCaptured(Bitmap frame)
        {
            Form owner = this._owner;
            // Without an owner handle there is no UI thread to marshal to, so the frame is drawn
            // directly on the calling thread.
            if (owner == null || !owner.IsHandleCreated)
            {
                this.DrawFrame(frame);
                return;
            }
            // BeginInvoke runs the delegate later, so the delegate gets its own copy and disposes
            // it after drawing. The caller keeps the original frame.
            Bitmap copy = new Bitmap(frame);
            try
            {
                owner.BeginInvoke(new MethodInvoker(delegate
                {
                    using (copy)
                    {
                        this.DrawFrame(copy);
                    }
                }));
            }
            catch (InvalidOperationException)
            {
                // 主窗口已关闭
                copy.Dispose();
            }
        }

        private void DrawFrame(Bitmap frame)
        {
            lock (this._graphicsLock)
            {
                Graphics g = this._monitorGraphicBmp;
                if (g == null)
                {
                    return;
                }
                // When MonitorScreenSize is empty, the frame fills the visible clip area. A size
                // of 320x180 draws into (0, 0, 320, 180), and DrawImage scales the frame to fit.
                Rectangle rect = this._monitorScreenSize.IsEmpty
                    ? Rectangle.Round(g.VisibleClipBounds) : new Rectangle(Point.Empty, this._monitorScreenSize);
                try
                {
                    // Drawing failures are traced rather than rethrown, so they never leave
                    // DrawFrame.
                    g.DrawImage(frame, rect);
                }
                catch (Exception ex)
                {
                    // 监视器小窗口已关闭
                    System.Diagnostics.Trace.WriteLine("MonitorDisplayControler " + this._screenIndex + ": " + ex.Message);
                }
            }
        }

        private static bool IsPlaying(PlayerForPagePlaylistFile player)
        {
            return player != null && player.StateOfPlayer == PlayerState.Playing;
        }

        #endregion
    }
}
