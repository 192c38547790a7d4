/*
 * Plays the edited sign program on the display window through one SignPlaylistPlayer that wraps a
 * PlayerForPagePlaylistFile. Real play and preview share that one player and are told apart only
 * by _bPreviewing and the page player's IsPreview flag. StartPlay stops any preview before it
 * plays, and StartPreview returns while playing, so the two never run together. During real play,
 * a right click on the display window opens a pause/resume menu that calls back into PausePlay and
 * StartPlay. InitPlayers must run before any other member here, and DisposeResource releases the
 * players.
 */
using System;
using System.Windows.Forms;
using Nova.FilePlayers;
using Nova.Players;
using Nova.Xml.Files;

namespace SelmeTro.UI
{
    /// <summary>
    /// UC_PlayList的播放：标牌方案在显示窗口上循环播放；预览也在同一播放器上循环播放方案
    /// </summary>
    public partial class UC_PlayList
    {
        #region 字段
        /// <summary>
        /// Created once in InitPlayers on the display form; its IsPreview flag is set before every
        /// Play call so it knows which mode is running.
        /// </summary>
        private PlayerForPagePlaylistFile _pagePlayer;
        private SignPlaylistPlayer _signPlayer;
        /// <summary>
        /// Holds the result of Play in StartPreview and is cleared by StopPreview and
        /// DisposeResource; StopPlay checks it so that it never stops a preview.
        /// </summary>
        private bool _bPreviewing;
        /// <summary>
        /// One-shot flag: StartPlay clears it on the next full start whether or not
        /// TempPlayPageIndex is in range.
        /// </summary>
        private bool _bPlayTempPlaylist;
        private int _tempPlayPageIndex;
        /// <summary>
        /// Defaults to true, so the right-click play menu is shown unless a caller turns it off.
        /// </summary>
        private bool _bShowPlayMenuInScreenFrm = true;
        #endregion

        #region 属性
        /// <summary>
        /// 播放标牌方案各页的播放器
        /// </summary>
        public PlayerForPagePlaylistFile TimeSegmentPlyer
        {
            get { return this._pagePlayer; }
        }

        /// <summary>
        /// 标牌方案播放器
        /// </summary>
        public SignPlaylistPlayer SignPlayListPlayer
        {
            get { return this._signPlayer; }
        }

        /// <summary>
        /// 下一次开始播放时只播放第TempPlayPageIndex页(页面录制)
        /// </summary>
        public bool BPlayTempPlylist
        {
            get { return this._bPlayTempPlaylist; }
            set { this._bPlayTempPlaylist = value; }
        }

        /// <summary>
        /// BPlayTempPlylist时播放的页(从0起)
        /// </summary>
        public int TempPlayPageIndex
        {
            get { return this._tempPlayPageIndex; }
            set { this._tempPlayPageIndex = value; }
        }

        public bool IsPlaying
        {
            // Paused counts as active, so a paused play still reports IsPlaying; that is what lets
            // StartPlay resume it.
            get { return !this._bPreviewing && this.IsPlayerActive; }
        }

        public bool IsPreviewing
        {
            get { return this._bPreviewing && this.IsPlayerActive; }
        }

        public bool IsShowPlayMenuInScreenFrm
        {
            get { return this._bShowPlayMenuInScreenFrm; }
            set { this._bShowPlayMenuInScreenFrm = value; }
        }
        #endregion

        #region 播放
        /// <summary>
        /// Returns false at once for WinCE playback. An active or paused play is simply resumed and
        /// returns true. Otherwise it plays either the whole program or a one-page copy, and it
        /// returns false when no page has media.
        /// </summary>
        public bool StartPlay()
        {
            if (this._bPlayInWinCE)
            {
                return false;
            }
            if (this.IsPlaying)
            {
                this._signPlayer.Resume();
                return true;
            }
            SignPlayProgramFile program = this._playProgram;
            if (this._bPlayTempPlaylist)
            {
                this._bPlayTempPlaylist = false;
                // An index out of range falls back to the whole program: with 3 pages and index 3,
                // all three pages play. The copy keeps the name and the selected page object.
                if (this._tempPlayPageIndex >= 0 && this._tempPlayPageIndex < program.PageList.Count)
                {
                    SignPlayProgramFile tempProgram = new SignPlayProgramFile();
                    tempProgram.Name = program.Name;
                    tempProgram.PageList.Add(program.PageList[this._tempPlayPageIndex]);
                    program = tempProgram;
                }
            }
            // This check runs before StopPreview, so a program without media leaves any running
            // preview untouched.
            if (!PlayProgramPages.HasMedia(program.PageList))
            {
                return false;
            }
            // The preview must stop first because both modes use the same _signPlayer; IsPreview
            // false marks this run as real play.
            this.StopPreview();
            this._pagePlayer.IsPreview = false;
            return this._signPlayer.Play(program);
        }

        public void PausePlay()
        {
            if (this.IsPlaying)
            {
                this._signPlayer.Pause();
            }
        }

        public void StopPlay()
        {
            if (!this._bPreviewing)
            {
                this._signPlayer.Stop();
            }
        }

        /// <summary>
        /// 在显示窗口上循环预览方案；播放中不预览
        /// </summary>
        public void StartPreview()
        {
            if (this.IsPlaying || !PlayProgramPages.HasMedia(this._playProgram.PageList))
            {
                return;
            }
            this._pagePlayer.IsPreview = true;
            // A failed Play leaves _bPreviewing false, so IsPreviewing stays false.
            this._bPreviewing = this._signPlayer.Play(this._playProgram);
        }

        public void StopPreview()
        {
            if (this._bPreviewing)
            {
                this._bPreviewing = false;
                this._signPlayer.Stop();
            }
        }

        /// <summary>
        /// 以编辑后的方案重新开始正在进行的播放或预览
        /// </summary>
        public void RefreshPlay()
        {
            // Restarts the current mode so edits to _playProgram take effect. After Stop,
            // StartPlay does a full start, and because the temp flag was already cleared, a
            // restart always plays the whole program.
            if (this.IsPreviewing)
            {
                this.StopPreview();
                this.StartPreview();
            }
            else if (this.IsPlaying)
            {
                this._signPlayer.Stop();
                this.StartPlay();
            }
        }

        /// <summary>
        /// 停止播放与预览，释放播放器
        /// </summary>
        public void DisposeResource()
        {
            this._bPreviewing = false;
            // The handler is unhooked before Dispose so the page player stops calling back into
            // this control.
            this._pagePlayer.MouseUpOnScreenEvent -= this.Player_MouseUpOnScreenEvent;
            this._signPlayer.Dispose();
        }
        #endregion

        #region 内部函数
        private bool IsPlayerActive
        {
            get
            {
                // Preview also counts as active, so IsPlaying and IsPreviewing rely on
                // _bPreviewing to tell the two apart.
                PlayerState state = this._signPlayer.StateOfPlayer;
                return state == PlayerState.Playing || state == PlayerState.Paused || state == PlayerState.Preview;
            }
        }

        private void InitPlayers()
        {
            // The page player is built first because the sign player wraps it.
            this._pagePlayer = new PlayerForPagePlaylistFile(this._displayForm);
            this._signPlayer = new SignPlaylistPlayer(this._pagePlayer);
            this._pagePlayer.MouseUpOnScreenEvent += this.Player_MouseUpOnScreenEvent;
        }

        /// <summary>
        /// 播放中在显示窗口上点右键弹出暂停/继续播放菜单
        /// </summary>
        private void Player_MouseUpOnScreenEvent(object sender, MouseEventInPlayScreenArgs e)
        {
            // The menu appears only for the right button, only when enabled, and only during real
            // play, never during a preview.
            if (e.baseMouseArgs.Button != MouseButtons.Right || !this._bShowPlayMenuInScreenFrm || !this.IsPlaying)
            {
                return;
            }
            // Exactly one of the two items is enabled, matching whether playback is paused.
            bool bPaused = this._signPlayer.StateOfPlayer == PlayerState.Paused;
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
            // Resume goes through StartPlay, whose IsPlaying branch calls Resume on the paused
            // player.
            this.StartPlay();
        }
        #endregion
    }
}
