/*
 * Dialog that edits one screen's position, size, visibility, topmost mode, lock state and name
 * through a UC_OneDispScreenInfo control. The constructor copies the given ScreenInfo into the
 * control. The OK handler copies the control's values back into that same object, so the caller
 * sees the edits in the instance it passed in. Load applies the language file to the form first
 * and then to the embedded control.
 */
using System;
using System.Drawing;

using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Nova.Resource.Language;

namespace GallaRex
{
    public class Form_OneDisplaySetting : Office2007Form
    {
        private Container components = null;
        private UC_OneDispScreenInfo uC_OneDispInf;
        private Button button_Cancel;
        private Button button_OK;
        /// <summary>
        /// The object the constructor reads from and the OK handler writes to; it is null until OK
        /// runs if the caller passed null.
        /// </summary>
        private ScreenInfo _screenInf;

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }

            base.Dispose(disposing);
        }

        #region 窗体代码

        private void InitializeComponent()
        {
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.uC_OneDispInf = new UC_OneDispScreenInfo();
            this.SuspendLayout();
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(192, 258);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(110, 258);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // uC_OneDispInf
            // 
            this.uC_OneDispInf.FrameRate = 30;
            this.uC_OneDispInf.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.uC_OneDispInf.IsScreenLock = false;
            this.uC_OneDispInf.IsScreenVisible = false;
            this.uC_OneDispInf.Location = new System.Drawing.Point(2, 6);
            this.uC_OneDispInf.Name = "uC_OneDispInf";
            this.uC_OneDispInf.ScreenHeight = 20;
            this.uC_OneDispInf.ScreenName = "";
            this.uC_OneDispInf.ScreenWidth = 20;
            this.uC_OneDispInf.Size = new System.Drawing.Size(270, 252);
            this.uC_OneDispInf.StartX = 0;
            this.uC_OneDispInf.StartY = 0;
            this.uC_OneDispInf.TabIndex = 0;
            this.uC_OneDispInf.TopmostType = SelmeTro.UI.TopMostType.UnDefine;
            // 
            // Form_OneDisplaySetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(278, 291);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(uC_OneDispInf);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_OneDisplaySetting";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "显示屏参数";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_OneDisplaySetting_Load);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Write-only; it passes straight through to the control, so it can be set after
        /// construction and before the dialog is shown.
        /// </summary>
        public bool IsScreenCanChangeSize
        {
            set
            {
                this.uC_OneDispInf.IsScreenSizeCanChange = value;
            }
        }

        public Form_OneDisplaySetting(ScreenInfo screenInf)
        {
            InitializeComponent();

            _screenInf = screenInf;

            // With null, the control keeps the values set in InitializeComponent, such as a 20 by
            // 20 screen at 0,0.
            if (_screenInf != null)
            {
                this.uC_OneDispInf.StartX = _screenInf.X;
                this.uC_OneDispInf.StartY = _screenInf.Y;
                this.uC_OneDispInf.ScreenWidth = _screenInf.Width;
                this.uC_OneDispInf.ScreenHeight = _screenInf.Height;
                this.uC_OneDispInf.IsScreenVisible = _screenInf.IsVisible;
                this.uC_OneDispInf.TopmostType = _screenInf.TopmostType;
                this.uC_OneDispInf.IsScreenLock = _screenInf.IsLocked;
                this.uC_OneDispInf.ScreenName = _screenInf.Name;
            }
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Creates a ScreenInfo when none was passed, so the copy below has a target.
            if (_screenInf == null)
            {
                _screenInf = new ScreenInfo();
            }

            _screenInf.X = this.uC_OneDispInf.StartX;
            _screenInf.Y = this.uC_OneDispInf.StartY;
            _screenInf.Width = this.uC_OneDispInf.ScreenWidth;
            _screenInf.Height = this.uC_OneDispInf.ScreenHeight;
            _screenInf.IsVisible = this.uC_OneDispInf.IsScreenVisible;
            _screenInf.TopmostType = this.uC_OneDispInf.TopmostType;
            _screenInf.IsLocked = this.uC_OneDispInf.IsScreenLock;
            _screenInf.Name = this.uC_OneDispInf.ScreenName;
        }

        private void Form_OneDisplaySetting_Load(object sender,EventArgs e)
        {
            //界面多语言转换
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            // The control is translated from its own section, named after its type, after the form
            // has been translated.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "UC_OneDispScreenInfo", this.uC_OneDispInf);
        }
    }
}
