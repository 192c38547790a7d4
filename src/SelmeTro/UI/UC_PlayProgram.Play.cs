/*
 * Runs the editor's scheme on the display window and previews single pages or single media on it.
 * Scheme playback goes through the dispatcher, which drives both players built in InitPlayers;
 * both players draw on the same display form. Preview skips the dispatcher and plays a one-page
 * playlist directly on the time-segment player, so playback and preview share that player and its
 * loop setting. The _bPreviewing flag records who owns the player: StartPlay stops any preview
 * before loading the scheme, and the status handler ends a play-once preview when it finishes.
 * InitPlayers must run before any other member here, and DisposeResource detaches the handlers
 * before disposing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Nova.Dispatch;
using Nova.FilePlayers;
using Nova.MediaItem;
using Nova.Players;
using Nova.Xml.Files;

namespace SelmeTro.UI
{
    /// <summary>
    /// UC_PlayProgram的播放：方案由调度器按时段在显示窗口上播放(常规时段与插播时段各一个播放器)，
    /// 预览在常规播放器上播放选中的页面或双击的媒体(按显示窗口的设置循环或只播一遍，播完即停止预览)
    /// </summary>
    public partial class UC_PlayProgram
    {
        #region 字段
        /// <summary>
        /// Serves both the dispatcher's time segments and preview, so IsLoopPlay is set again by
        /// each before it plays.
        /// </summary>
        private PlayerForPagePlaylistFile _timeSegmentPlayer;
        private PlayerForPagePlaylistFile _insertSegmentPlayer;
        private PlayProgramDispatcher _playProgramDispatcher;
        /// <summary>
        /// Built by GetTemptimePlylistDataList; stays null when the requested segment or page is
        /// not found.
        /// </summary>
        private List<TimedPlaylistData> _tempPlayProgramData;
        /// <summary>
        /// One-shot request: StartPlay clears it on the next fresh start, whether or not temporary
        /// data exists.
        /// </summary>
        private bool _bPlayTempPlaylist;
        /// <summary>
        /// True only after a successful Play in StartPreview; cleared by StopPreview.
        /// </summary>
        private bool _bPreviewing;
        private bool _bShowPlayMenuInScreenFrm = true;
        #endregion

        #region 属性
        /// <summary>
        /// 常规时段的播放器
        /// </summary>
        public PlayerForPagePlaylistFile TimeSegmentPlyer
        {
            get { return this._timeSegmentPlayer; }
        }

        /// <summary>
        /// 插播时段的播放器
        /// </summary>
        public PlayerForPagePlaylistFile InsertSegmentPlayer
        {
            get { return this._insertSegmentPlayer; }
        }

        /// <summary>
        /// 方案的调度器
        /// </summary>
        public PlayProgramDispatcher PlayProgramDpter
        {
            get { return this._playProgramDispatcher; }
        }

        /// <summary>
        /// 下一次开始播放时只播放GetTemptimePlylistDataList取出的页面(页面录制)
        /// </summary>
        public bool BPlayTempPlylist
        {
            get { return this._bPlayTempPlaylist; }
            set { this._bPlayTempPlaylist = value; }
        }

        /// <summary>
        /// Paused counts as playing, so StartPreview and the right-click menu treat a paused scheme
        /// like a running one.
        /// </summary>
        public bool IsPlaying
        {
            get
            {
                DispatcherStatusType type = this._playProgramDispatcher.DispatchType;
                return type == DispatcherStatusType.DispatchPlay || type == DispatcherStatusType.DispatchPause;
            }
        }

        /// <summary>
        /// Needs both the flag and a live player state; a play-once preview that has reached Ended
        /// already reads false here before the handler clears the flag.
        /// </summary>
        public bool IsPreviewing
        {
            get
            {
                PlayerState state = this._timeSegmentPlayer.StateOfPlayer;
                return this._bPreviewing && (state == PlayerState.Playing || state == PlayerState.Paused);
            }
        }

        public bool IsShowPlayMenuInScreenFrm
        {
            get { return this._bShowPlayMenuInScreenFrm; }
            set { this._bShowPlayMenuInScreenFrm = value; }
        }
        #endregion

        #region 播放
        /// <summary>
        /// A running or paused dispatcher is only restarted, with no reload, so the temporary-data
        /// flag is not used on a resume. A fresh start picks the data, fails without side effects
        /// when no page has media, then loads and starts.
        /// </summary>
        public bool StartPlay()
        {
            DispatcherStatusType type = this._playProgramDispatcher.DispatchType;
            if (type == DispatcherStatusType.DispatchPause || type == DispatcherStatusType.DispatchPlay)
            {
                return this._playProgramDispatcher.Start();
            }
            List<TimedPlaylistData> data = this._playProgramData;
            if (this._bPlayTempPlaylist)
            {
                // Cleared before the null check, so a request with no temporary data falls back to
                // the full scheme and is not kept for later.
                this._bPlayTempPlaylist = false;
                if (this._tempPlayProgramData != null)
                {
                    data = this._tempPlayProgramData;
                }
            }
            if (!PlayProgramPages.HasMedia(this.AllPages(data)))
            {
                return false;
            }
            // Preview must release the shared player first, and looping is forced back on because
            // a play-once preview may have turned it off.
            this.StopPreview();
            this._timeSegmentPlayer.IsLoopPlay = true;
            this._playProgramDispatcher.LoadPlayProgram(data);
            return this._playProgramDispatcher.Start();
        }

        public void PausePlay()
        {
            this._playProgramDispatcher.Pause();
        }

        public void StopPlay()
        {
            this._playProgramDispatcher.Stop();
        }

        /// <summary>
        /// 在显示窗口上播放选中的页面，或只播放它的媒体media(媒体点击预览)，IsCyclePreview时循环；播放中不预览
        /// </summary>
        public void StartPreview(BasicMedia media = null)
        {
            // SelectedSegment falls back to the first segment when none is selected; a page must
            // still be selected.
            TimedPlaylistData segment = this.SelectedSegment;
            int index = this.listBox_Page.SelectedIndex;
            if (this.IsPlaying || segment == null || index < 0)
            {
                return;
            }
            PageInfoOfPlaylist page = segment.PageList[index];
            if (media != null)
            {
                // For a single media a fresh page is built with the selected page's name and the
                // screen size, holding only that media in its first window.
                page = PlayProgramPages.NewPage(page.PageProperty.Name, this.ScreenSize);
                page.WindowList[0].MediaList.Add(media);
            }
            PlaylistData playlist = new PlaylistData();
            playlist.Name = segment.Name;
            // The global page is left out for a media preview so only the chosen media shows.
            playlist.GlobalPage = media == null ? segment.GlobalPage : null;
            playlist.PageList.Add(page);
            // When cyclic preview is off the player reaches Ended after one pass, and
            // Player_PlayerStatusChanged then stops the preview.
            this._timeSegmentPlayer.IsLoopPlay = this._displayForm.IsCyclePreview;
            // The flag takes Play's result, so a failed play leaves no preview state behind.
            this._bPreviewing = this._timeSegmentPlayer.Play(playlist);
        }

        public void StopPreview()
        {
            // The guard keeps this from stopping the player while the dispatcher, not preview, is
            // using it.
            if (this._bPreviewing)
            {
                this._bPreviewing = false;
                this._timeSegmentPlayer.Stop();
            }
        }

        /// <summary>
        /// 取出时段timeName中的页面pageName作为临时方案(全天播放这一页)，供BPlayTempPlylist时播放
        /// </summary>
        public void GetTemptimePlylistDataList(string timeName, string pageName)
        {
            // Cleared first so a failed lookup leaves no stale temporary scheme.
            this._tempPlayProgramData = null;
            TimedPlaylistData segment = this._playProgramData.Find(s => s.Name == timeName);
            // Names are matched with Find, so with duplicate names the first segment and the first
            // page win.
            PageInfoOfPlaylist page = segment == null ? null : segment.PageList.Find(p => p.PageProperty.Name == pageName);
            if (page == null)
            {
                return;
            }
            TimedPlaylistData tempSegment = new TimedPlaylistData();
            tempSegment.Name = segment.Name;
            tempSegment.GlobalPage = segment.GlobalPage;
            // The page object itself is added, so edits to it also show in the temporary scheme.
            tempSegment.PageList.Add(page);
            tempSegment.TimeInf = new TimeSegmentInfoOfPlaylist(TimeSpan.Zero, TimeSpan.FromDays(1));
            this._tempPlayProgramData = new List<TimedPlaylistData>();
            this._tempPlayProgramData.Add(tempSegment);
        }

        /// <summary>
        /// 停止播放与预览，释放调度器与播放器
        /// </summary>
        public void DisposeResource()
        {
            // Preview is stopped before the dispatcher goes away, and handlers are removed before
            // each player is disposed. Only the time-segment player had a status handler attached.
            this.StopPreview();
            this._playProgramDispatcher.Dispose();
            this._timeSegmentPlayer.MouseUpOnScreenEvent -= this.Player_MouseUpOnScreenEvent;
            this._timeSegmentPlayer.PlayerStatusChanged -= this.Player_PlayerStatusChanged;
            this._insertSegmentPlayer.MouseUpOnScreenEvent -= this.Player_MouseUpOnScreenEvent;
            this._timeSegmentPlayer.Dispose();
            this._insertSegmentPlayer.Dispose();
        }
        #endregion

        #region 内部函数
        /// <summary>
        /// The dispatcher needs both players, so they are created first; only the time-segment
        /// player hosts preview, so only it gets the status handler.
        /// </summary>
        private void InitPlayers()
        {
            this._timeSegmentPlayer = new PlayerForPagePlaylistFile(this._displayForm);
            this._insertSegmentPlayer = new PlayerForPagePlaylistFile(this._displayForm);
            this._playProgramDispatcher = new PlayProgramDispatcher(this._screenIndex, this._timeSegmentPlayer, this._insertSegmentPlayer);
            this._timeSegmentPlayer.MouseUpOnScreenEvent += this.Player_MouseUpOnScreenEvent;
            this._timeSegmentPlayer.PlayerStatusChanged += this.Player_PlayerStatusChanged;
            this._insertSegmentPlayer.MouseUpOnScreenEvent += this.Player_MouseUpOnScreenEvent;
        }

        /// <summary>
        /// 只播一遍的预览播完后停止预览，如同停止了一样(播放器回到Stopped)
        /// </summary>
        private void Player_PlayerStatusChanged(object sender, PlayerState plyState)
        {
            // 事件是异步引发的：只有播放器此刻仍是Ended才停止(期间可能已开始了新的播放)
            if (plyState == PlayerState.Ended && this._bPreviewing && this._timeSegmentPlayer.StateOfPlayer == PlayerState.Ended)
            {
                this.StopPreview();
            }
        }

        /// <summary>
        /// 播放中在显示窗口上点右键弹出暂停/继续播放菜单
        /// </summary>
        private void Player_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
            // Ignores clicks other than right clicks, a disabled menu, and any click while the
            // scheme is not running, including during preview.
            if (e.baseMouseArgs.Button != MouseButtons.Right || !this._bShowPlayMenuInScreenFrm || !this.IsPlaying)
            {
                return;
            }
            // Pause is offered only while running and Resume only while paused.
            bool bPaused = this._playProgramDispatcher.DispatchType == DispatcherStatusType.DispatchPause;
            this.toolStripMenuItem_Pause.Enabled = !bPaused;
            this.toolStripMenuItem_Resume.Enabled = bPaused;
            this.contextMenuStrip_Play.Show(e.ScreenForm, e.baseMouseArgs.Location);
        }

        private void toolStripMenuItem_Pause_Click(object sender, EventArgs e)
        {
            this.PausePlay();
        }

        private void toolStripMenuItem_Resume_Click(object sender, EventArgs e)
        {
            // Resuming goes through StartPlay, which on a paused dispatcher only calls Start and
            // reloads nothing.
            this.StartPlay();
        }
        #endregion
    }
}
