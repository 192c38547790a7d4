/*
 * Keeps a list view in step with a caller-owned list of BasicMedia and edits that list in place:
 * files picked in an open-file dialog are appended, the selected media can be removed, and its
 * play duration can be changed from the seconds spinner. Every edit goes through _mediaList first
 * and then either rebuilds all rows with RefreshMediaList or patches one cell, so row i always
 * shows _mediaList[i]. The list-view selection is the only record of which media is selected, and
 * SelectedIndex reads it back. A successful edit raises MediaListChanged, and a double-click on a
 * selected row raises MediaDoubleClick.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nova.MediaItem;
using SelmeTro.Common;

namespace SelmeTro.UI
{
    /// <summary>
    /// 一个播放窗口的媒体列表：名称、种类、播放时长与文件；从文件选择框加入媒体，删除媒体，修改时长
    /// </summary>
    public partial class UC_SelectFiles : UserControl
    {
        #region 字段
        /// <summary>
        /// 网络接收文件的文件夹：还没有加入过媒体时，选择文件从这里开始
        /// </summary>
        public static string NetRecvPath = "";

        /// <summary>
        /// The same reference the caller assigned through MediaList, so Add, RemoveAt and
        /// PlayDuration writes change the caller's list directly.
        /// </summary>
        private List<BasicMedia> _mediaList = new List<BasicMedia>();
        /// <summary>
        /// True while ShowSelectedDuration sets the spinner, so the ValueChanged handler does not
        /// write the shown value back as an edit.
        /// </summary>
        private bool _bShowingMedia;
        #endregion

        #region 事件
        /// <summary>
        /// 媒体被加入、删除或修改了时长
        /// </summary>
        internal event EventHandler MediaListChanged;

        /// <summary>
        /// 双击了一个媒体(媒体点击预览；单击只选中它来编辑)
        /// </summary>
        internal event EventHandler MediaDoubleClick;
        #endregion

        public UC_SelectFiles()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 编辑的媒体列表(窗口的MediaList)；为null时不可编辑
        /// </summary>
        internal List<BasicMedia> MediaList
        {
            get { return this._mediaList; }
            set
            {
                this._mediaList = value;
                // A null list disables the whole control, and the refresh below then leaves the
                // list view empty.
                this.Enabled = value != null;
                this.RefreshMediaList(-1);
            }
        }

        /// <summary>
        /// 选中的媒体；没有选中时为null
        /// </summary>
        internal BasicMedia SelectedMedia
        {
            // Relies on row indexes matching list indexes. When the list is null there are no
            // rows, so SelectedIndex is -1 and the result is null.
            get { return this.SelectedIndex < 0 ? null : this._mediaList[this.SelectedIndex]; }
        }
        #endregion

        #region 编辑
        /// <summary>
        /// 从文件选择框选择文件加入媒体
        /// </summary>
        internal void SelectFiles()
        {
            if (this._mediaList == null)
            {
                return;
            }
            // The start folder is the creator's default folder if it exists, otherwise
            // NetRecvPath, and otherwise the dialog keeps its previous folder.
            string initDir = FileMediaCreator.FileDefaultDir;
            if (string.IsNullOrEmpty(initDir) || !Directory.Exists(initDir))
            {
                initDir = NetRecvPath;
            }
            if (!string.IsNullOrEmpty(initDir) && Directory.Exists(initDir))
            {
                this.openFileDialog_Media.InitialDirectory = initDir;
            }
            // Clears the previous selection so old file names are not offered again.
            this.openFileDialog_Media.FileName = "";
            if (this.openFileDialog_Media.ShowDialog(this) == DialogResult.OK)
            {
                this.AddMediaFiles(this.openFileDialog_Media.FileNames);
            }
        }

        /// <summary>
        /// 把文件作为媒体加到列表末尾；不支持的文件被跳过。返回加入的个数
        /// </summary>
        internal int AddMediaFiles(string[] fileNames)
        {
            if (this._mediaList == null)
            {
                return 0;
            }
            int count = 0;
            foreach (string fileName in fileNames)
            {
                // A null result means the file could not be turned into media; it is skipped and
                // not counted.
                FileMedia media = FileMediaCreator.CreateFileMedia(fileName);
                if (media != null)
                {
                    this._mediaList.Add(media);
                    count++;
                }
            }
            // If nothing was added, no refresh or event happens. Otherwise the last row, the
            // newest media, is selected.
            if (count > 0)
            {
                this.RefreshMediaList(this._mediaList.Count - 1);
                this.OnMediaListChanged();
            }
            return count;
        }

        /// <summary>
        /// 删除选中的媒体
        /// </summary>
        internal void RemoveSelectedMedia()
        {
            int index = this.SelectedIndex;
            if (this._mediaList == null || index < 0)
            {
                return;
            }
            this._mediaList.RemoveAt(index);
            // Keeps the selection near the removed row. For example, removing index 2 of 3 leaves
            // 2 items and selects index 1; removing the only item gives -1, so nothing is
            // selected.
            this.RefreshMediaList(Math.Min(index, this._mediaList.Count - 1));
            this.OnMediaListChanged();
        }

        /// <summary>
        /// 修改选中媒体的播放时长
        /// </summary>
        internal void SetSelectedMediaDuration(TimeSpan duration)
        {
            int index = this.SelectedIndex;
            // An unchanged duration returns early, so no MediaListChanged event is raised.
            if (this._mediaList == null || index < 0 || this._mediaList[index].PlayDuration.TimeSpan == duration)
            {
                return;
            }
            this._mediaList[index].PlayDuration = new MediaPlayDuration(duration);
            // Patches only the duration cell (column 2: name, type, duration, file) instead of
            // rebuilding, so the selection and scroll position stay as they are.
            this.listView_Media.Items[index].SubItems[2].Text = duration.ToString();
            this.OnMediaListChanged();
        }

        /// <summary>
        /// 选中第index个媒体
        /// </summary>
        internal void SelectMedia(int index)
        {
            // The list view has MultiSelect off, so clearing first leaves at most the one
            // requested row selected. An out-of-range index leaves nothing selected.
            this.listView_Media.SelectedItems.Clear();
            if (index >= 0 && index < this.listView_Media.Items.Count)
            {
                this.listView_Media.Items[index].Selected = true;
                this.listView_Media.Items[index].EnsureVisible();
            }
        }
        #endregion

        #region 内部函数
        private int SelectedIndex
        {
            get
            {
                // Returns the first selected row, which is the only one because multi-select is
                // off, or -1 when none is selected.
                foreach (ListViewItem item in this.listView_Media.Items)
                {
                    if (item.Selected)
                    {
                        return item.Index;
                    }
                }
                return -1;
            }
        }

        private void RefreshMediaList(int selectIndex)
        {
            this.listView_Media.BeginUpdate();
            this.listView_Media.Items.Clear();
            if (this._mediaList != null)
            {
                foreach (BasicMedia media in this._mediaList)
                {
                    FileMedia fileMedia = media as FileMedia;
                    URLMedia urlMedia = media as URLMedia;
                    // The file column shows the path for file media, the address for URL media,
                    // and an empty string for any other type.
                    string file = fileMedia != null ? fileMedia.Path : (urlMedia != null ? urlMedia.UrlAddress : "");
                    ListViewItem item = new ListViewItem(new string[]
                        { media.Name, media.Type.ToString(), media.PlayDuration.TimeSpan.ToString(), file });
                    this.listView_Media.Items.Add(item);
                }
            }
            this.listView_Media.EndUpdate();
            this.SelectMedia(selectIndex);
            // Called explicitly so the spinner is updated or disabled even when the selection ends
            // empty.
            this.ShowSelectedDuration();
        }

        private void ShowSelectedDuration()
        {
            int index = this.SelectedIndex;
            this.numericUpDown_Duration.Enabled = index >= 0;
            if (index >= 0)
            {
                this._bShowingMedia = true;
                decimal seconds = (decimal)this._mediaList[index].PlayDuration.TimeSpan.TotalSeconds;
                // The value is clamped to the spinner's 1..86400 range. A 0-second duration shows
                // as 1, but the media keeps 0 because the flag blocks write-back.
                this.numericUpDown_Duration.Value = Math.Max(this.numericUpDown_Duration.Minimum,
                    Math.Min(this.numericUpDown_Duration.Maximum, seconds));
                this._bShowingMedia = false;
            }
        }

        private void OnMediaListChanged()
        {
            // Copies the handler to a local so it cannot become null between the check and the
            // call.
            EventHandler handler = this.MediaListChanged;
            if (handler != null)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void listView_Media_SelectedIndexChanged(object sender, EventArgs e)
        {
            this.ShowSelectedDuration();
        }

        private void listView_Media_DoubleClick(object sender, EventArgs e)
        {
            EventHandler handler = this.MediaDoubleClick;
            // Raised only when a row is selected, so handlers can read SelectedMedia.
            if (handler != null && this.SelectedIndex >= 0)
            {
                handler(this, EventArgs.Empty);
            }
        }

        private void numericUpDown_Duration_ValueChanged(object sender, EventArgs e)
        {
            if (!this._bShowingMedia)
            {
                // A user entry of 30 becomes 00:00:30. SetSelectedMediaDuration stores it, updates
                // the cell and raises MediaListChanged.
                this.SetSelectedMediaDuration(TimeSpan.FromSeconds((double)this.numericUpDown_Duration.Value));
            }
        }
        #endregion
    }
}
