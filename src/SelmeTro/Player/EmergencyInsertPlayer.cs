/*
 * Plays one emergency item over the display window. The item is wrapped in a one-page, one-window
 * playlist covering the whole client area, and a PlayerForPagePlaylistFile plays that playlist on
 * its own layer. _playState, guarded by _lock, follows the calls: a start moves it to Playing,
 * pause and resume switch between Pause and Playing, and a stop returns it to Stop. Every change
 * raises its event on the window's thread. When the inner player reports Ended, the status handler
 * stops the insert, so the end of the page duration ends the insert.
 */
using System;
using System.Drawing;
using Nova.FilePlayers;
using Nova.MediaItem;
using Nova.Players;
using Nova.Xml.Files;
using SelmeTro.UI;

namespace SelmeTro.Player
{
    /// <summary>
    /// 紧急插播：在显示窗口上(盖住常规播放)整屏播放一个媒体一段时长，可暂停、继续、停止；
    /// 时长到了自动停止。开始(及继续)、暂停、停止时引发相应的事件。
    /// </summary>
    public class EmergencyInsertPlayer : IDisposable
    {
        #region 事件

        /// <summary>
        /// Raised by SetPlayState after the state changes, through BeginInvoke or the queue, so a
        /// handler may run after later changes. A resume raises the started event again.
        /// </summary>
        public event EventHandler EmergencyInsertStartedEvent;
        public event EventHandler EmergencyInsertStoppedEvent;
        public event EventHandler EmergencyInsertPausedEvent;

        #endregion

        #region 字段

        // 紧急插播在显示窗口上的叠加次序：常规播放与插播时段之上，通知之下
        private const int EMERGENCY_LAYER = 2;

        private readonly DisplayForm _display;
        private readonly PlayerForPagePlaylistFile _realPlayer;
        private readonly object _lock = new object();
        /// <summary>
        /// Receives the event raises made while the display window has no handle or is disposed.
        /// </summary>
        private readonly PlayerEventQueue _eventQueue = new PlayerEventQueue();
        /// <summary>
        /// Changed only inside _lock, through SetPlayState; the getter reads it without the lock.
        /// </summary>
        private EmergencyPlayState _playState = EmergencyPlayState.Stop;

        #endregion

        #region 构造函数

        public EmergencyInsertPlayer(DisplayForm displayForm)
        {
            this._display = displayForm;
            // The inner player draws on the same display window. Looping is off, so the single
            // page plays once and the player reaches Ended.
            this._realPlayer = new PlayerForPagePlaylistFile(displayForm);
            this._realPlayer.LayerOrder = EMERGENCY_LAYER;
            this._realPlayer.IsLoopPlay = false;
            this._realPlayer.PlayerStatusChanged += this.RealPlayer_PlayerStatusChanged;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 实际播放插播的播放器
        /// </summary>
        public PlayerForPagePlaylistFile RealPlayer
        {
            get { return this._realPlayer; }
        }

        public EmergencyPlayState PlayState
        {
            get { return this._playState; }
        }

        public bool IsVideoPreventStuck
        {
            get { return this._realPlayer.IsVideoPreventStuck; }
            set { this._realPlayer.IsVideoPreventStuck = value; }
        }

        public bool IsDrawEffectVerticalSync
        {
            get { return this._realPlayer.IsDrawEffectVerticalSync; }
            set { this._realPlayer.IsDrawEffectVerticalSync = value; }
        }

        public bool IsDShowRenderInNormalMode
        {
            get { return this._realPlayer.IsDShowRenderInNormalMode; }
            set { this._realPlayer.IsDShowRenderInNormalMode = value; }
        }

        #endregion

        #region 播放控制

        /// <summary>
        /// 整屏插播media，播放duration后自动停止(媒体没有时长时以插播时长为其时长)。
        /// 正在插播时先停止它。媒体为空或时长不为正时返回false。
        /// </summary>
        public bool StartEmergencyInsertPlay(IMedia media, TimeSpan duration)
        {
            BasicMedia basic = media as BasicMedia;
            // Only a BasicMedia can be put into the playlist window; anything else is rejected
            // before a running insert is touched.
            if (basic == null || duration <= TimeSpan.Zero)
            {
                return false;
            }
            // Stopping first raises the stopped event of the previous insert before the started
            // event of this one.
            this.StopEmergencyInsertPlay();
            // A media with no duration of its own is given the insert duration, so a text or an
            // image lasts the whole time. This changes the media object the caller passed in.
            if (basic.PlayDuration.TimeSpan <= TimeSpan.Zero)
            {
                basic.PlayDuration = new MediaPlayDuration(duration);
            }

            WindowInfoOfPlaylist window = new WindowInfoOfPlaylist();
            window.Name = MediaItemPlayer.GetMediaName(media);
            // The window starts at the origin and takes the display's current client size, so the
            // insert covers the whole screen.
            window.Region = new Rectangle(Point.Empty, this._display.ClientSize);
            window.MediaList.Add(basic);
            PageInfoOfPlaylist page = new PageInfoOfPlaylist();
            page.PageProperty.Name = window.Name;
            // LengthOfTime makes the page last exactly duration, whatever the media's own length;
            // with looping off, the player then ends.
            page.PageProperty.PagePlayType = PagePlayType.LengthOfTime;
            page.PageProperty.Duration = duration;
            page.WindowList.Add(window);
            PlaylistData playlist = new PlaylistData();
            playlist.Name = window.Name;
            playlist.PageList.Add(page);

            lock (this._lock)
            {
                // Play and the state change happen under one lock, so a pause or stop from another
                // thread sees either the old insert or the new one. A failed Play leaves the state
                // at Stop.
                if (!this._realPlayer.Play(playlist))
                {
                    return false;
                }
                this.SetPlayState(EmergencyPlayState.Playing, this.EmergencyInsertStartedEvent);
            }
            return true;
        }

        /// <summary>
        /// 继续暂停了的插播
        /// </summary>
        public void StartEmergencyInsertPlay()
        {
            lock (this._lock)
            {
                // Only a paused insert resumes; calling this while playing or stopped does nothing
                // and raises no event.
                if (this._playState != EmergencyPlayState.Pause)
                {
                    return;
                }
                this._realPlayer.Resume();
                this.SetPlayState(EmergencyPlayState.Playing, this.EmergencyInsertStartedEvent);
            }
        }

        public void PauseEmergencyInsertPlay()
        {
            lock (this._lock)
            {
                if (this._playState != EmergencyPlayState.Playing)
                {
                    return;
                }
                this._realPlayer.Pause();
                this.SetPlayState(EmergencyPlayState.Pause, this.EmergencyInsertPausedEvent);
            }
        }

        public void StopEmergencyInsertPlay()
        {
            lock (this._lock)
            {
                if (this._playState == EmergencyPlayState.Stop)
                {
                    return;
                }
                this._realPlayer.Stop();
                this.SetPlayState(EmergencyPlayState.Stop, this.EmergencyInsertStoppedEvent);
            }
        }

        public void Dispose()
        {
            // The stop raises the stopped event before the handler is detached and the inner
            // player is disposed.
            this.StopEmergencyInsertPlay();
            this._realPlayer.PlayerStatusChanged -= this.RealPlayer_PlayerStatusChanged;
            this._realPlayer.Dispose();
        }

        #endregion

        #region 私有方法

        /// <summary>
        /// Called with _lock held, so raises are posted in the same order as the state changes.
        /// </summary>
        private void SetPlayState(EmergencyPlayState state, EventHandler handler)
        {
            this._playState = state;
            // 主窗口的处理函数直接操作界面: 事件在显示窗口的界面线程上(按次序)引发
            Action raise = delegate { if (handler != null) handler(this, EventArgs.Empty); };
            // BeginInvoke needs a window handle; before the handle exists or after disposal, the
            // raise goes to the queue instead.
            if (this._display.IsHandleCreated && !this._display.IsDisposed)
            {
                this._display.BeginInvoke(raise);
                return;
            }
            this._eventQueue.Enqueue(raise);
        }

        /// <summary>
        /// 插播时长到了：停止
        /// </summary>
        private void RealPlayer_PlayerStatusChanged(object sender, PlayerState plyState)
        {
            // 事件是异步引发的：只有播放器此刻仍是Ended才停止(期间可能已开始了新的插播)
            if (plyState == PlayerState.Ended && this._realPlayer.StateOfPlayer == PlayerState.Ended)
            {
                // Stop does nothing once the state is Stop, so an Ended that arrives after a
                // manual stop raises no second stopped event.
                this.StopEmergencyInsertPlay();
            }
        }

        #endregion
    }
}
