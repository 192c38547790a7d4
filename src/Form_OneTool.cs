/*
 * A small dialog that collects a tool's display name and executable path, used both to add a new
 * tool and to edit an existing one. The parameterless constructor shows only the Add button; the
 * other constructor shows only Modify and pre-fills both boxes. Both buttons run the same
 * validation. On success the entered values are copied into ToolInf and DialogResult becomes OK,
 * which closes the dialog, and the caller then reads ToolInf.
 */
using System;
using System.IO;
using System.Windows.Forms;

using Nova.Windows.Forms;
using Nova.Resource.Language;
using DevComponents.DotNetBar;

namespace GallaRex
{
    public partial class Form_OneTool : DevComponents.DotNetBar.Office2007Form
    {
        #region 成员变量
        /// <summary>
        /// Always a fresh object. The ToolInfo passed to the edit constructor is only read from, so
        /// the caller's object changes only if it copies values back from ToolInf.
        /// </summary>
        ToolInfo _toolInf = new ToolInfo();

        public ToolInfo ToolInf
        {
            get { return _toolInf; }
        }
        #endregion

        #region 构造函数
        /// <summary>
        /// 构建一个表示添加的编辑框
        /// </summary>
        public Form_OneTool()
        {
            InitializeComponent();
            button_Add.Visible = true;
            button_Modify.Visible = false;
        }

        /// <summary>
        /// 构建一个表示修改的编辑框
        /// </summary>
        /// <param name="toolInf"></param>
        public Form_OneTool(ToolInfo toolInf)
        {
            InitializeComponent();
            button_Add.Visible = false;
            button_Modify.Visible = true;
            // A null argument leaves both boxes empty, so the edit dialog opens blank.
            if (toolInf != null)
            {
                textBox_ToolName.Text = toolInf.ToolDespName;
                textBox_ToolExePathName.Text = toolInf.ToolExePath;
            }
        }
        #endregion

        #region 事件响应

          
        private void button_Modify_Click(object sender, EventArgs e)
        {
            if (this.textBox_ToolName.Text == "")
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this,
                    FormMain.GetLangInfoText("ToolNameNotBeEmpty", "工具的名称不能为空!"), "", MessageBoxButtons.OK, MessageBoxIconType.Warning);
                return;
            }
            // File.Exists is false for an empty path, so this check also rejects a blank path. On
            // either failure DialogResult is left unset and the dialog stays open.
            if (!File.Exists(textBox_ToolExePathName.Text))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("ToolNotExist", "当前工具不存在,请检查其路径!"), "", MessageBoxButtons.OK, MessageBoxIconType.Warning);
                return;
            }
            _toolInf.ToolDespName = this.textBox_ToolName.Text;
            _toolInf.ToolExePath = this.textBox_ToolExePathName.Text;
            this.DialogResult = DialogResult.OK;
        }

        private void button_Add_Click(object sender, EventArgs e)
        {
            button_Modify_Click(sender, e);
          
        }

        private void button_BrowseTool_Click(object sender, EventArgs e)
        {
            this.openFileDialog_ToolFile.Filter = FormMain.GetLangInfoText("PlugTool", "各种工具") + "(*.exe)|*.exe;";
            if (this.openFileDialog_ToolFile.ShowDialog() == DialogResult.OK)
            {
                this.textBox_ToolExePathName.Text = this.openFileDialog_ToolFile.FileName;
            }
        }
        #endregion

        #region 实现函数

        private void Form_OneTool_Load(object sender, EventArgs e)
        {            
            //设置文本
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);

        }
        #endregion
    }
}
