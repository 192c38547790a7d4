/*
 * Shows the schedule of a sign play program: each page's name, its start offset within one pass
 * and its duration. The program is loaded from a file chosen with the toolbar button, or passed in
 * directly. Start offsets are running sums of the page durations.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Xml.Files;

namespace SelmeTro.UI
{
    /// <summary>
    /// 标牌方案的排期：打开一个标牌方案(.splym)，列出各页在一遍循环中的开始时刻与时长
    /// </summary>
    public partial class UC_ViewSchule : UserControl
    {
        #region 字段
        private bool _bSelectSignVisible = true;
        #endregion

        public UC_ViewSchule()
        {
            InitializeComponent();
        }

        #region 属性
        /// <summary>
        /// 是否显示标牌(播放方案名称)一栏
        /// </summary>
        public bool SelectSignVisible
        {
            get { return this._bSelectSignVisible; }
            set
            {
                this._bSelectSignVisible = value;
                // Hides or shows the panel holding the program-name label.
                this.panel_Sign.Visible = value;
            }
        }
        #endregion

        #region 公共函数
        /// <summary>
        /// 按语言文件更新界面文字
        /// </summary>
        public void UpdateLanguage(string lang, string langFilePath)
        {
            MultiLanguageUtils.UpdateLanguage(langFilePath, this);
        }
        #endregion

        #region 内部函数
        /// <summary>
        /// 列出方案文件的排期；文件读不出时返回false，列表不变
        /// </summary>
        internal bool ShowSchedule(string fileName)
        {
            // Loads the file and passes the result to the overload below, which rejects a null
            // program.
            return this.ShowSchedule(fileName, SignPlayProgramFile.Load(fileName));
        }

        /// <summary>
        /// 列出方案(如编辑器中的方案)的排期；方案为null时返回false，列表不变
        /// </summary>
        internal bool ShowSchedule(string fileName, SignPlayProgramFile program)
        {
            if (program == null)
            {
                return false;
            }
            // Only the file name part is shown, not the folder.
            this.label_SignName.Text = Path.GetFileName(fileName);
            this.listView_Schedule.BeginUpdate();
            this.listView_Schedule.Items.Clear();
            TimeSpan start = TimeSpan.Zero;
            foreach (PageInfoOfPlaylist page in program.PageList)
            {
                TimeSpan duration = PlayProgramPages.GetPageDuration(page);
                this.listView_Schedule.Items.Add(new ListViewItem(new string[]
                    { page.PageProperty.Name, start.ToString(), duration.ToString() }));
                // Each page starts where the previous one ended. For example, pages of 10 s and 20
                // s list starts of 00:00:00 and 00:00:10.
                start += duration;
            }
            this.listView_Schedule.EndUpdate();
            return true;
        }

        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            if (this.openFileDialog_Program.ShowDialog(this) == DialogResult.OK)
            {
                this.ShowSchedule(this.openFileDialog_Program.FileName);
            }
        }
        #endregion
    }
}
