namespace GallaRex
{
    partial class Form_RestartSetting
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            this.dateTimePicker_RetartTime = new System.Windows.Forms.DateTimePicker();
            this.checkBox_RestartSomeTime = new System.Windows.Forms.CheckBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // dateTimePicker_RetartTime
            // 
            this.dateTimePicker_RetartTime.CustomFormat = "HH:mm:ss";
            this.dateTimePicker_RetartTime.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePicker_RetartTime.Location = new System.Drawing.Point(132, 18);
            this.dateTimePicker_RetartTime.Name = "dateTimePicker_RetartTime";
            this.dateTimePicker_RetartTime.ShowUpDown = true;
            this.dateTimePicker_RetartTime.Size = new System.Drawing.Size(82, 21);
            this.dateTimePicker_RetartTime.TabIndex = 15;
            // 
            // checkBox_RestartSomeTime
            // 
            this.checkBox_RestartSomeTime.AutoEllipsis = true;
            this.checkBox_RestartSomeTime.Location = new System.Drawing.Point(12, 20);
            this.checkBox_RestartSomeTime.Name = "checkBox_RestartSomeTime";
            this.checkBox_RestartSomeTime.Size = new System.Drawing.Size(114, 16);
            this.checkBox_RestartSomeTime.TabIndex = 14;
            this.checkBox_RestartSomeTime.Text = "定时重启软件";
            this.checkBox_RestartSomeTime.UseVisualStyleBackColor = true;
            this.checkBox_RestartSomeTime.CheckedChanged += new System.EventHandler(this.checkBox_RestartSomeTime_CheckedChanged);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(254, 57);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 17;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(161, 57);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 16;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // Form_RestartSetting
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(360, 89);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.dateTimePicker_RetartTime);
            this.Controls.Add(this.checkBox_RestartSomeTime);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_RestartSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "播放参数设置";
            this.TopMost = true;
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.DateTimePicker dateTimePicker_RetartTime;
        private System.Windows.Forms.CheckBox checkBox_RestartSomeTime;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
