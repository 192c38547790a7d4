/*
 * Runs one notification player per attached display window and turns the panel's inputs into a
 * NotificationInfo for the chosen screen. Two parallel lists, screen windows and players, are kept
 * at the same indices. The screen combo box is rebuilt from the window titles, so its selected
 * index picks both a window and a player. Insert and remove change both lists together and refresh
 * the combo box, and title changes refresh it as well.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Nova.MediaItem;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;
using SelmeTro.Player;

namespace SelmeTro.UI.NotificationUI
{
    /// <summary>
    /// 通知控制: 每个显示屏一个通知播放器. 用户选择显示屏, 输入文字或选择媒体, 选择全屏或
    /// 一侧的条带, 以及播放次数或时长, 然后在该屏上播放.
    /// </summary>
    public partial class UC_NotificationControl : UserControl
    {
        #region 字段

        /// <summary>
        /// 与 NotifyPlayerlist 同序的显示屏窗口
        /// </summary>
        private readonly List<Form> _screenFormList = new List<Form>();

        /// <summary>
        /// This list is shared by reference with the hosting form. Entries are created in
        /// InsertScreenForm and disposed in RemoveAttachedScreenForm, or when this control is
        /// disposed.
        /// </summary>
        private readonly List<NotificationPlayer> _notifyPlayerlist = new List<NotificationPlayer>();

        /// <summary>
        /// Filled by UpdateLanguage. Each prompt in the Play checks passes a default text together
        /// with its key.
        /// </summary>
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public UC_NotificationControl()
        {
            InitializeComponent();
            // Starts on the first entry, which GetNotifyRegion treats as full screen. The change
            // event this raises leaves the band size box disabled.
            this.comboBox_Position.SelectedIndex = 0;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 各显示屏的通知播放器(序号同显示屏)
        /// </summary>
        public List<NotificationPlayer> NotifyPlayerlist
        {
            get { return this._notifyPlayerlist; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 在 screenIndex 处加入一个显示屏及其通知播放器
        /// </summary>
        public void InsertScreenForm(int screenIndex, DisplayForm screenForm)
        {
            // Clamps the index into the range 0..Count, so out-of-range values insert at one end
            // instead of throwing. With 2 screens, 5 becomes 2 and -1 becomes 0.
            screenIndex = Math.Max(0, Math.Min(screenIndex, this._screenFormList.Count));
            this._screenFormList.Insert(screenIndex, screenForm);
            // The player goes in at the same index so the two lists stay aligned.
            // RemoveAttachedScreenForm later unsubscribes the title handler.
            this._notifyPlayerlist.Insert(screenIndex, new NotificationPlayer(screenForm));
            screenForm.TextChanged += this.ScreenForm_TextChanged;
            this.RefreshScreenList();
        }

        /// <summary>
        /// 去掉一个显示屏, 停止并释放其通知播放器
        /// </summary>
        public void RemoveAttachedScreenForm(Form screenForm)
        {
            int index = this._screenFormList.IndexOf(screenForm);
            // A window that was never attached is ignored.
            if (index < 0)
            {
                return;
            }
            screenForm.TextChanged -= this.ScreenForm_TextChanged;
            // The player is disposed before both entries are removed at the same index, which
            // keeps the lists aligned.
            this._notifyPlayerlist[index].Dispose();
            this._notifyPlayerlist.RemoveAt(index);
            this._screenFormList.RemoveAt(index);
            this.RefreshScreenList();
        }

        /// <summary>
        /// 在一个显示屏上播放一条通知
        /// </summary>
        public void AddAndPlayOneNotification(int screenIndex, NotificationInfo notifyInfo)
        {
            // An index outside the player list is ignored without any message.
            if (screenIndex >= 0 && screenIndex < this._notifyPlayerlist.Count)
            {
                this._notifyPlayerlist[screenIndex].PlayNotification(notifyInfo);
            }
        }

        public void UpdateLanguage(string langFileName)
        {
            MultiLanguageUtils.UpdateLanguage(langFileName, "UC_NotificationControl", this);
            MultiLanguageUtils.ReadLanguageResource(langFileName, "UC_NotificationControl_Info", ref this._langTable);
        }

        #endregion

        #region 内部方法

        private void RefreshScreenList()
        {
            // The previous selection is clamped to the new count. If item 2 of 3 was selected and
            // a screen is removed, the selection becomes 1. A previous selection of -1 becomes 0.
            int selected = this.comboBox_Screen.SelectedIndex;
            this.comboBox_Screen.Items.Clear();
            foreach (Form screenForm in this._screenFormList)
            {
                this.comboBox_Screen.Items.Add(screenForm.Text);
            }
            // Clearing the items leaves nothing selected when no screens remain. Play then shows
            // the no-screen prompt, and Stop does nothing.
            if (this.comboBox_Screen.Items.Count > 0)
            {
                this.comboBox_Screen.SelectedIndex = Math.Max(0, Math.Min(selected, this.comboBox_Screen.Items.Count - 1));
            }
        }

        /// <summary>
        /// 通知在显示屏上的区域: 全屏, 或自一侧起宽(高)为 size 的条带(不超出显示屏)
        /// </summary>
        private Rectangle GetNotifyRegion(Form screenForm, int position, int size)
        {
            // The band is cut to fit the window. For a window 600 high, bottom with size 100 gives
            // y 500 and height 100. Size 800 gives y 0 and height 600. Any unlisted position gives
            // the full window.
            int width = screenForm.Width;
            int height = screenForm.Height;
            switch (position)
            {
                case 1:     // 上方
                    return new Rectangle(0, 0, width, Math.Min(height, size));
                case 2:     // 下方
                    return new Rectangle(0, height - Math.Min(height, size), width, Math.Min(height, size));
                case 3:     // 左侧
                    return new Rectangle(0, 0, Math.Min(width, size), height);
                case 4:     // 右侧
                    return new Rectangle(width - Math.Min(width, size), 0, Math.Min(width, size), height);
                default:    // 全屏
                    return new Rectangle(0, 0, width, height);
            }
        }

        #endregion

        #region 事件处理

        private void ScreenForm_TextChanged(object sender, EventArgs e)
        {
            this.RefreshScreenList();
        }

        private void radioButton_Content_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox_Text.Enabled = this.radioButton_Text.Checked;
            this.textBox_MediaPath.Enabled = this.radioButton_Media.Checked;
            this.button_Browse.Enabled = this.radioButton_Media.Checked;
        }

        private void radioButton_Count_CheckedChanged(object sender, EventArgs e)
        {
            this.numericUpDown_PlayTimes.Enabled = this.radioButton_PlayTimes.Checked;
            this.numericUpDown_Duration.Enabled = this.radioButton_Duration.Checked;
        }

        private void comboBox_Position_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Band size applies only to the side positions, so index 0 (full screen) disables it.
            this.numericUpDown_BandSize.Enabled = this.comboBox_Position.SelectedIndex > 0;
        }

        private void button_Browse_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog_Media.ShowDialog(this) == DialogResult.OK)
            {
                this.textBox_MediaPath.Text = this.openFileDialog_Media.FileName;
            }
        }

        private void button_Play_Click(object sender, EventArgs e)
        {
            int screenIndex = this.comboBox_Screen.SelectedIndex;
            if (screenIndex < 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("NoScreen", "请选择显示屏!"));
                return;
            }

            IMedia media;
            if (this.radioButton_Text.Checked)
            {
                // Text made only of whitespace counts as empty, but the untrimmed text is what
                // gets played.
                if (this.textBox_Text.Text.Trim().Length == 0)
                {
                    CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("EmptyText", "请输入通知内容!"));
                    return;
                }
                media = new BasicMedia { Type = MediaType.TEXT, Name = this.textBox_Text.Text };
            }
            else
            {
                // A missing file is rejected before the factory is called. A null result from the
                // factory gets the same prompt.
                media = File.Exists(this.textBox_MediaPath.Text) ? FileMediaCreator.CreateFileMedia(this.textBox_MediaPath.Text) : null;
                if (media == null)
                {
                    CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidMedia", "请选择可以播放的媒体文件!"));
                    return;
                }
            }

            Rectangle region = this.GetNotifyRegion(this._screenFormList[screenIndex], this.comboBox_Position.SelectedIndex,
                (int)this.numericUpDown_BandSize.Value);
            NotificationPlayModeType playMode = this.checkBox_KeepShow.Checked ?
                NotificationPlayModeType.BreakAlwaysDisplay : NotificationPlayModeType.BreakDirectOff;
            // Only one limit is set, and the other is passed as 0 or TimeSpan.Zero. For example, a
            // duration of 30 gives playTimes 0 and a 30-second span.
            int playTimes = this.radioButton_PlayTimes.Checked ? (int)this.numericUpDown_PlayTimes.Value : 0;
            TimeSpan duration = this.radioButton_Duration.Checked ? TimeSpan.FromSeconds((double)this.numericUpDown_Duration.Value) : TimeSpan.Zero;
            this.AddAndPlayOneNotification(screenIndex, new NotificationInfo(media, region, playMode, playTimes, duration));
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            int screenIndex = this.comboBox_Screen.SelectedIndex;
            // The combo box always mirrors the player list, so a non-negative selection is a valid
            // player index.
            if (screenIndex >= 0)
            {
                this._notifyPlayerlist[screenIndex].StopNotification();
            }
        }

        #endregion
    }
}
