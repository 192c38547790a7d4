namespace GallaRex
{
    partial class Form_HumitureSensorSetting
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
            this.label_PortName = new System.Windows.Forms.Label();
            this.comboBox_PortName = new System.Windows.Forms.ComboBox();
            this.label_BaudRate = new System.Windows.Forms.Label();
            this.comboBox_BaudRate = new System.Windows.Forms.ComboBox();
            this.label_Address = new System.Windows.Forms.Label();
            this.numericUpDown_Address = new System.Windows.Forms.NumericUpDown();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Address)).BeginInit();
            this.SuspendLayout();
            // 
            // label_PortName
            // 
            this.label_PortName.AutoEllipsis = true;
            this.label_PortName.Location = new System.Drawing.Point(14, 15);
            this.label_PortName.Name = "label_PortName";
            this.label_PortName.Size = new System.Drawing.Size(90, 18);
            this.label_PortName.TabIndex = 0;
            this.label_PortName.Text = "串口:";
            // 
            // comboBox_PortName
            // 
            this.comboBox_PortName.FormattingEnabled = true;
            this.comboBox_PortName.Location = new System.Drawing.Point(110, 12);
            this.comboBox_PortName.Name = "comboBox_PortName";
            this.comboBox_PortName.Size = new System.Drawing.Size(120, 20);
            this.comboBox_PortName.TabIndex = 1;
            // 
            // label_BaudRate
            // 
            this.label_BaudRate.AutoEllipsis = true;
            this.label_BaudRate.Location = new System.Drawing.Point(14, 45);
            this.label_BaudRate.Name = "label_BaudRate";
            this.label_BaudRate.Size = new System.Drawing.Size(90, 18);
            this.label_BaudRate.TabIndex = 2;
            this.label_BaudRate.Text = "波特率:";
            // 
            // comboBox_BaudRate
            // 
            this.comboBox_BaudRate.FormattingEnabled = true;
            this.comboBox_BaudRate.Items.AddRange(new object[] { "2400", "4800", "9600", "19200", "38400", "57600", "115200" });
            this.comboBox_BaudRate.Location = new System.Drawing.Point(110, 42);
            this.comboBox_BaudRate.Name = "comboBox_BaudRate";
            this.comboBox_BaudRate.Size = new System.Drawing.Size(120, 20);
            this.comboBox_BaudRate.TabIndex = 3;
            this.comboBox_BaudRate.Text = "9600";
            // 
            // label_Address
            // 
            this.label_Address.AutoEllipsis = true;
            this.label_Address.Location = new System.Drawing.Point(14, 75);
            this.label_Address.Name = "label_Address";
            this.label_Address.Size = new System.Drawing.Size(90, 18);
            this.label_Address.TabIndex = 4;
            this.label_Address.Text = "设备地址:";
            // 
            // numericUpDown_Address
            // 
            this.numericUpDown_Address.Location = new System.Drawing.Point(110, 72);
            this.numericUpDown_Address.Maximum = new decimal(new int[] { 247, 0, 0, 0 });
            this.numericUpDown_Address.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_Address.Name = "numericUpDown_Address";
            this.numericUpDown_Address.Size = new System.Drawing.Size(70, 21);
            this.numericUpDown_Address.TabIndex = 5;
            this.numericUpDown_Address.Value = new decimal(new int[] { 1, 0, 0, 0 });
            // 
            // button_OK
            // 
            this.button_OK.Location = new System.Drawing.Point(62, 110);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 6;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(155, 110);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 7;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // Form_HumitureSensorSetting
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(244, 148);
            this.Controls.Add(this.label_PortName);
            this.Controls.Add(this.comboBox_PortName);
            this.Controls.Add(this.label_BaudRate);
            this.Controls.Add(this.comboBox_BaudRate);
            this.Controls.Add(this.label_Address);
            this.Controls.Add(this.numericUpDown_Address);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.button_Cancel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_HumitureSensorSetting";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "温湿度探头设置";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_HumitureSensorSetting_Load);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Address)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_PortName;
        private System.Windows.Forms.ComboBox comboBox_PortName;
        private System.Windows.Forms.Label label_BaudRate;
        private System.Windows.Forms.ComboBox comboBox_BaudRate;
        private System.Windows.Forms.Label label_Address;
        private System.Windows.Forms.NumericUpDown numericUpDown_Address;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
    }
}
