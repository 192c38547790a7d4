/*
 * Shows three radio buttons for the edit mode, one per PlayProgramType value. The caller presets
 * them with SetRadioButtonState and, after the dialog closes with OK, reads the public radio
 * buttons directly. Load only applies the language texts.
 */
using System;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 编辑模式选择: 常规播放清单、专业播放方案或签名机播放清单
    /// </summary>
    public partial class Form_ConfigEditMode : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_ConfigEditMode()
        {
            InitializeComponent();
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 选中与模式对应的选项; 其他模式不选中任何选项
        /// </summary>
        public void SetRadioButtonState(PlayProgramType mode)
        {
            // Each button is set on its own, so a mode outside these three leaves all three
            // unchecked and OK then returns with nothing selected.
            this.radioButton_SimPlayProgram.Checked = mode == PlayProgramType.PlayList;
            this.radioButton_ProPlayProgram.Checked = mode == PlayProgramType.PlayProgram;
            this.radioButton_SignPlaylist.Checked = mode == PlayProgramType.SignPlayProgram;
        }

        #endregion

        #region 事件处理

        private void Form_ConfigEditMode_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
        }

        #endregion
    }
}
