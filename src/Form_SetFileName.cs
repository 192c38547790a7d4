/*
 * Dialog that asks for a new file name. Before showing it, the caller sets SpecificDir and
 * FileExtension. FileFullName joins them with the typed text, and OK closes the dialog only when
 * that path does not exist yet. Cancel closes through the DialogResult the designer gives it, and
 * its click handler adds nothing.
 */
using System;
using System.Windows.Forms;
using Nova.Windows.Forms;
using System.IO;

namespace GallaRex
{
    public partial class Form_SetFileName : DevComponents.DotNetBar.Office2007Form
    {
        #region 属性

        public string SpecificDir
        {
            set
            {
                this._specificDir = value;
            }
            get
            {
                return _specificDir;
            }
        }
        public string FileExtension
        {
            set { this._extension = value; }
            get { return this._extension; }
        }

        public string FileFullName
        {
            get
            {
                // With dir D, text a and extension .txt this gives D\a.txt, so the extension must
                // carry its own dot, and an empty dir yields a path that starts with a backslash.
                return this._specificDir + "\\" + this.textBox_FileName.Text + this._extension;
            }
        }

        #endregion 

        #region 构造函数

        public Form_SetFileName()
        {
            InitializeComponent();
        }


        #endregion

        #region 字段

        private string _extension = "";
        private string _specificDir = "";

        #endregion

        #region 按钮事件

        private void buttonOK_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box is refused, so a name of spaces alone passes.
            if (this.textBox_FileName.Text == "")
            {
                CustomMessageBox.ShowCustomMessageBox(this, "请输入文件名称!");
                return;
            }

            string fileName = this.FileFullName;
            if (File.Exists(fileName))
            {
                CustomMessageBox.ShowCustomMessageBox(this, "目录下已存在同名文件，请重新输入文件名称!");
                return;
            }

            // Setting DialogResult closes the modal dialog; after either early return it stays
            // open for another try.
            this.DialogResult = DialogResult.OK;

        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {

        }
        #endregion 
    }
}
