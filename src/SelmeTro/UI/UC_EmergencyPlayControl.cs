/*
 * Lets the user insert one media file into a single screen's playback for a chosen number of
 * seconds, and pause, resume or stop it. The panel subscribes to its EmergencyInsertPlayer's
 * start, pause and stop events when built and unsubscribes when disposed. It enables buttons from
 * the player's PlayState together with IsCanEmergencyPlay, which the owner sets. Start goes
 * through AddAndPlayEmergencyInsert, which other code can also call directly.
 */
using System;
using System.Collections;
using System.IO;
using System.Windows.Forms;
using Nova.MediaItem;
using Nova.Windows.Forms;
using SelmeTro.Common;
using SelmeTro.Player;

namespace SelmeTro.UI
{
    /// <summary>
    /// 一个显示屏的紧急插播控制: 选择媒体和时长, 开始、暂停、继续、停止
    /// </summary>
    public partial class UC_EmergencyPlayControl : UserControl
    {
        #region 字段

        /// <summary>
        /// Set once in the constructor and never null afterwards, because the constructor,
        /// UpdateButtons and Dispose all dereference it.
        /// </summary>
        private readonly EmergencyInsertPlayer _player;
        /// <summary>
        /// False until the owner sets it, so Start stays disabled on a new panel.
        /// </summary>
        private bool _isCanEmergencyPlay;
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public UC_EmergencyPlayControl(EmergencyInsertPlayer player, string screenName)
        {
            InitializeComponent();
            this._player = player;
            this.groupBox_Screen.Text = screenName;
            this._player.EmergencyInsertStartedEvent += this.Player_StateChanged;
            this._player.EmergencyInsertPausedEvent += this.Player_StateChanged;
            this._player.EmergencyInsertStoppedEvent += this.Player_StateChanged;
            // Reflects whatever state the player is already in when the panel is created.
            this.UpdateButtons();
        }

        #endregion

        #region 属性

        public EmergencyInsertPlayer Player
        {
            get { return this._player; }
        }

        public string ScreenName
        {
            get { return this.groupBox_Screen.Text; }
            set { this.groupBox_Screen.Text = value; }
        }

        /// <summary>
        /// 显示屏在播放播放方案时才可以插播
        /// </summary>
        public bool IsCanEmergencyPlay
        {
            get { return this._isCanEmergencyPlay; }
            set
            {
                this._isCanEmergencyPlay = value;
                this.UpdateButtons();
            }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 在该屏插播一个媒体, 播放 duration 后结束; 不可插播时返回false
        /// </summary>
        public bool AddAndPlayEmergencyInsert(FileMedia media, TimeSpan duration)
        {
            // Refused when inserting is not allowed, the media is null, or the duration is zero or
            // negative. Nothing is changed in those cases.
            if (!this._isCanEmergencyPlay || media == null || duration <= TimeSpan.Zero)
            {
                return false;
            }
            this.textBox_MediaPath.Text = media.Path;
            // Only the shown value is clamped to 1..86400 s. The player still gets the unclamped
            // duration, so 0.5 s shows as 1 and 100000 s shows as 86400.
            this.numericUpDown_Duration.Value = Math.Max(this.numericUpDown_Duration.Minimum,
                Math.Min(this.numericUpDown_Duration.Maximum, (decimal)duration.TotalSeconds));
            // The result is the player's own answer to starting the insert.
            return this._player.StartEmergencyInsertPlay(media, duration);
        }

        public void SetLanguageTable(Hashtable langTable)
        {
            this._langTable = langTable;
        }

        #endregion

        #region 内部方法

        private void UpdateButtons()
        {
            EmergencyPlayState state = this._player.PlayState;
            // Start needs permission and a stopped player. Pause works only while playing and
            // Resume only while paused. Stop is enabled in any state other than Stop.
            this.button_Start.Enabled = this._isCanEmergencyPlay && state == EmergencyPlayState.Stop;
            this.button_Pause.Enabled = state == EmergencyPlayState.Playing;
            this.button_Resume.Enabled = state == EmergencyPlayState.Pause;
            this.button_Stop.Enabled = state != EmergencyPlayState.Stop;
        }

        #endregion

        #region 事件处理

        private void Player_StateChanged(object sender, EventArgs e)
        {
            // The player reports from its own thread.
            if (this.InvokeRequired)
            {
                // Player events come from another thread and are replayed on the UI thread with
                // BeginInvoke. Before the window handle exists the event is dropped, and the state
                // is read again at the next UpdateButtons.
                if (this.IsHandleCreated)
                {
                    this.BeginInvoke(new EventHandler(this.Player_StateChanged), sender, e);
                }
                return;
            }
            this.UpdateButtons();
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog_Media.ShowDialog(this) == DialogResult.OK)
            {
                this.textBox_MediaPath.Text = this.openFileDialog_Media.FileName;
            }
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            // A path that does not exist skips the creator and counts as invalid, the same as when
            // the creator returns null.
            FileMedia media = File.Exists(this.textBox_MediaPath.Text) ? FileMediaCreator.CreateFileMedia(this.textBox_MediaPath.Text) : null;
            if (media == null)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidMedia", "请选择可以播放的媒体文件!"));
                return;
            }
            // The result is not checked. The UpdateButtons call below shows whatever state the
            // player is actually in.
            this.AddAndPlayEmergencyInsert(media, TimeSpan.FromSeconds((double)this.numericUpDown_Duration.Value));
            // Refreshes at once instead of waiting for the player's event, which may arrive later
            // through BeginInvoke.
            this.UpdateButtons();
        }

        private void button_Pause_Click(object sender, EventArgs e)
        {
            this._player.PauseEmergencyInsertPlay();
            this.UpdateButtons();
        }

        private void button_Resume_Click(object sender, EventArgs e)
        {
            // The parameterless StartEmergencyInsertPlay is used for Resume. That button is
            // enabled only while the player is paused.
            this._player.StartEmergencyInsertPlay();
            this.UpdateButtons();
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            this._player.StopEmergencyInsertPlay();
            this.UpdateButtons();
        }

        #endregion
    }
}
