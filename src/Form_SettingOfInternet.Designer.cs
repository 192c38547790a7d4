namespace GallaRex
{
    partial class Form_SettingOfInternet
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
            this.checkBox_EnableTCP = new System.Windows.Forms.CheckBox();
            this.label_ListenIP = new System.Windows.Forms.Label();
            this.comboBox_ListenIP = new System.Windows.Forms.ComboBox();
            this.label_Port = new System.Windows.Forms.Label();
            this.numericUpDown_Port = new System.Windows.Forms.NumericUpDown();
            this.label_Password = new System.Windows.Forms.Label();
            this.textBox_Password = new System.Windows.Forms.TextBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Port)).BeginInit();
            this.SuspendLayout();
            // 
            // checkBox_EnableTCP
            // 
            this.checkBox_EnableTCP.AutoEllipsis = true;
            this.checkBox_EnableTCP.Location = new System.Drawing.Point(14, 12);
            this.checkBox_EnableTCP.Name = "checkBox_EnableTCP";
            this.checkBox_EnableTCP.Size = new System.Drawing.Size(280, 20);
            this.checkBox_EnableTCP.TabIndex = 0;
            this.checkBox_EnableTCP.Text = "启用网络接收(TCP)";
            this.checkBox_EnableTCP.UseVisualStyleBackColor = true;
            this.checkBox_EnableTCP.CheckedChanged += new System.EventHandler(this.checkBox_EnableTCP_CheckedChanged);
            // 
            // label_ListenIP
            // 
            this.label_ListenIP.AutoEllipsis = true;
            this.label_ListenIP.Location = new System.Drawing.Point(30, 45);
            this.label_ListenIP.Name = "label_ListenIP";
            this.label_ListenIP.Size = new System.Drawing.Size(90, 18);
            this.label_ListenIP.TabIndex = 1;
            this.label_ListenIP.Text = "监听IP:";
            // 
            // comboBox_ListenIP
            // 
            this.comboBox_ListenIP.FormattingEnabled = true;
            this.comboBox_ListenIP.Location = new System.Drawing.Point(126, 42);
            this.comboBox_ListenIP.Name = "comboBox_ListenIP";
            this.comboBox_ListenIP.Size = new System.Drawing.Size(168, 20);
            this.comboBox_ListenIP.TabIndex = 2;
            // 
            // label_Port
            // 
            this.label_Port.AutoEllipsis = true;
            this.label_Port.Location = new System.Drawing.Point(30, 75);
            this.label_Port.Name = "label_Port";
            this.label_Port.Size = new System.Drawing.Size(90, 18);
            this.label_Port.TabIndex = 3;
            this.label_Port.Text = "监听端口:";
            // 
            // numericUpDown_Port
            // 
            this.numericUpDown_Port.Location = new System.Drawing.Point(126, 72);
            this.numericUpDown_Port.Maximum = new decimal(new int[] { 65535, 0, 0, 0 });
            this.numericUpDown_Port.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Port.Name = "numericUpDown_Port";
            this.numericUpDown_Port.Size = new System.Drawing.Size(90, 21);
            this.numericUpDown_Port.TabIndex = 4;
            this.numericUpDown_Port.Value = new decimal(new int[] { 12888, 0, 0, 0 });
            // 
            // label_Password
            // 
            this.label_Password.AutoEllipsis = true;
            this.label_Password.Location = new System.Drawing.Point(30, 105);
            this.label_Password.Name = "label_Password";
            this.label_Password.Size = new System.Drawing.Size(90, 18);
            this.label_Password.TabIndex = 5;
            this.label_Password.Text = "连接密码:";
            // 
            // textBox_Password
            // 
            this.textBox_Password.Location = new System.Drawing.Point(126, 102);
            this.textBox_Password.Name = "textBox_Password";
            this.textBox_Password.PasswordChar = '*';
            this.textBox_Password.Size = new System.Drawing.Size(168, 21);
            this.textBox_Password.TabIndex = 6;
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(126, 140);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 7;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(219, 140);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 8;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_SettingOfInternet
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(308, 178);
            this.Controls.Add(this.checkBox_EnableTCP);
            this.Controls.Add(this.label_ListenIP);
            this.Controls.Add(this.comboBox_ListenIP);
            this.Controls.Add(this.label_Port);
            this.Controls.Add(this.numericUpDown_Port);
            this.Controls.Add(this.label_Password);
            this.Controls.Add(this.textBox_Password);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SettingOfInternet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "内网设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_SettingOfInternet_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Port)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.CheckBox checkBox_EnableTCP;
        private System.Windows.Forms.Label label_ListenIP;
        private System.Windows.Forms.ComboBox comboBox_ListenIP;
        private System.Windows.Forms.Label label_Port;
        private System.Windows.Forms.NumericUpDown numericUpDown_Port;
        private System.Windows.Forms.Label label_Password;
        private System.Windows.Forms.TextBox textBox_Password;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
