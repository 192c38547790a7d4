/*
 * Presents playback options as bool properties that read and write the designer-built check boxes
 * and radio buttons directly, so the values live only in the controls themselves. The Load handler
 * gives several labels and check boxes one shared font.
 */
using System;
using System.Drawing;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar.Controls;
using Nova.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    public partial class UC_PlaySetting_Play : UserControl
    {
        public UC_PlaySetting_Play()
        {
            InitializeComponent();
        }

        private void UC_PlaySetting_Play_Load(object sender, EventArgs e)
        {
            // Keeps this control's font family but copies the size and style of the
            // stuck-prevention check box. The five controls then share one bold font in the
            // control's own family.
            Font BoldfontOne = new Font(this.Font.Name, this.checkBox_VideoPreventStuck.Font.Size, this.checkBox_VideoPreventStuck.Font.Style);
            this.checkBox_VideoPreventStuck.Font = BoldfontOne;
            this.checkBox_NormalRender.Font = BoldfontOne;
            this.checkBox_SyncPlay.Font = BoldfontOne;
            this.checkBox_Sharpen.Font = BoldfontOne;
            this.label_ScrollDrawType.Font = BoldfontOne;
        }

        public bool IsPreventVideoStuck
        {
            get { return checkBox_VideoPreventStuck.Checked; }
            set { checkBox_VideoPreventStuck.Checked = value; }
        }

        public bool IsNormalRender
        {
            get { return checkBox_NormalRender.Checked; }
            set { checkBox_NormalRender.Checked = value; }
        }
        /// <summary>
        /// Sets whether the user can change the normal-render option. It toggles Enabled and leaves
        /// Checked as it is.
        /// </summary>
        public bool IsCanChangeRender
        {
            get
            {
                return this.checkBox_NormalRender.Enabled;
            }
            set
            {
                this.checkBox_NormalRender.Enabled = value;
            }
        }

        public bool IsSyncPlayMedia
        {
            get { return checkBox_SyncPlay.Checked; }
            set { checkBox_SyncPlay.Checked = value; }
        }


        //---------------------------------------------------------------------

        public bool IsOperateSystemVsyncDraw
        {
            set { }
        }
        bool _bAdvancedMode = true;
        public bool IsAdvancedMode
        {
            get
            {
                return this.radioButton_AdvancedMode.Checked;
            }
            set
            {
                // Both buttons are set so that exactly one stays checked, even when false is
                // assigned. The getter reads only the advanced button.
                radioButton_AdvancedMode.Checked = value;
                radioButton_RegularMode.Checked = !value;
            }
        }

        bool _isSmooth;
        public bool IsSmooth
        {
            get
            {
                // Inverted: smooth means the sharpen box is unchecked, so setting true clears it.
                return !this.checkBox_Sharpen.Checked;
            }
            set
            {
                this.checkBox_Sharpen.Checked = !value;
            }
        }

        private void radioButton_AdvancedMode_CheckedChanged(object sender, EventArgs e)
        {
        }
    }
}
