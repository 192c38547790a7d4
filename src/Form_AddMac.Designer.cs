namespace GallaRex
{
    partial class Form_AddMac
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法 - 不要
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.label_MacAddr = new System.Windows.Forms.Label();
            this.label_Sep1 = new System.Windows.Forms.Label();
            this.label_Sep2 = new System.Windows.Forms.Label();
            this.label_Sep3 = new System.Windows.Forms.Label();
            this.label_Sep4 = new System.Windows.Forms.Label();
            this.label_Sep5 = new System.Windows.Forms.Label();
            this.textBox_Part6 = new GallaRex.CharCountTextBox();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_OK = new System.Windows.Forms.Button();
            this.textBox_Part5 = new GallaRex.CharCountTextBox();
            this.textBox_Part4 = new GallaRex.CharCountTextBox();
            this.textBox_Part3 = new GallaRex.CharCountTextBox();
            this.textBox_Part2 = new GallaRex.CharCountTextBox();
            this.textBox_Part1 = new GallaRex.CharCountTextBox();
            this.SuspendLayout();
            // 
            // label_MacAddr
            // 
            this.label_MacAddr.AutoEllipsis = true;
            this.label_MacAddr.Location = new System.Drawing.Point(12, 8);
            this.label_MacAddr.Name = "label_MacAddr";
            this.label_MacAddr.Size = new System.Drawing.Size(287, 25);
            this.label_MacAddr.TabIndex = 0;
            this.label_MacAddr.Text = "MAC地址:";
            this.label_MacAddr.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_Sep1
            // 
            this.label_Sep1.AutoSize = true;
            this.label_Sep1.Location = new System.Drawing.Point(47, 43);
            this.label_Sep1.Name = "label_Sep1";
            this.label_Sep1.Size = new System.Drawing.Size(11, 12);
            this.label_Sep1.TabIndex = 2;
            this.label_Sep1.Text = "-";
            // 
            // label_Sep2
            // 
            this.label_Sep2.AutoSize = true;
            this.label_Sep2.Location = new System.Drawing.Point(94, 43);
            this.label_Sep2.Name = "label_Sep2";
            this.label_Sep2.Size = new System.Drawing.Size(11, 12);
            this.label_Sep2.TabIndex = 4;
            this.label_Sep2.Text = "-";
            // 
            // label_Sep3
            // 
            this.label_Sep3.AutoSize = true;
            this.label_Sep3.Location = new System.Drawing.Point(141, 43);
            this.label_Sep3.Name = "label_Sep3";
            this.label_Sep3.Size = new System.Drawing.Size(11, 12);
            this.label_Sep3.TabIndex = 6;
            this.label_Sep3.Text = "-";
            // 
            // label_Sep4
            // 
            this.label_Sep4.AutoSize = true;
            this.label_Sep4.Location = new System.Drawing.Point(188, 43);
            this.label_Sep4.Name = "label_Sep4";
            this.label_Sep4.Size = new System.Drawing.Size(11, 12);
            this.label_Sep4.TabIndex = 8;
            this.label_Sep4.Text = "-";
            // 
            // label_Sep5
            // 
            this.label_Sep5.AutoSize = true;
            this.label_Sep5.Location = new System.Drawing.Point(235, 43);
            this.label_Sep5.Name = "label_Sep5";
            this.label_Sep5.Size = new System.Drawing.Size(11, 12);
            this.label_Sep5.TabIndex = 10;
            this.label_Sep5.Text = "-";
            // 
            // textBox_Part6
            // 
            this.textBox_Part6.CharMaxCount = ((uint)(2u));
            this.textBox_Part6.Location = new System.Drawing.Point(249, 38);
            this.textBox_Part6.Name = "textBox_Part6";
            this.textBox_Part6.Size = new System.Drawing.Size(30, 21);
            this.textBox_Part6.TabIndex = 6;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(167, 76);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 21;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(50, 76);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 20;
            this.button_OK.Text = "添加";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // textBox_Part5
            // 
            this.textBox_Part5.CharMaxCount = ((uint)(2u));
            this.textBox_Part5.Location = new System.Drawing.Point(202, 38);
            this.textBox_Part5.Name = "textBox_Part5";
            this.textBox_Part5.Size = new System.Drawing.Size(30, 21);
            this.textBox_Part5.TabIndex = 5;
            // 
            // textBox_Part4
            // 
            this.textBox_Part4.CharMaxCount = ((uint)(2u));
            this.textBox_Part4.Location = new System.Drawing.Point(155, 38);
            this.textBox_Part4.Name = "textBox_Part4";
            this.textBox_Part4.Size = new System.Drawing.Size(30, 21);
            this.textBox_Part4.TabIndex = 4;
            // 
            // textBox_Part3
            // 
            this.textBox_Part3.CharMaxCount = ((uint)(2u));
            this.textBox_Part3.Location = new System.Drawing.Point(108, 38);
            this.textBox_Part3.Name = "textBox_Part3";
            this.textBox_Part3.Size = new System.Drawing.Size(30, 21);
            this.textBox_Part3.TabIndex = 3;
            // 
            // textBox_Part2
            // 
            this.textBox_Part2.CharMaxCount = ((uint)(2u));
            this.textBox_Part2.Location = new System.Drawing.Point(61, 38);
            this.textBox_Part2.Name = "textBox_Part2";
            this.textBox_Part2.Size = new System.Drawing.Size(30, 21);
            this.textBox_Part2.TabIndex = 2;
            // 
            // textBox_Part1
            // 
            this.textBox_Part1.CharMaxCount = ((uint)(2u));
            this.textBox_Part1.Location = new System.Drawing.Point(14, 38);
            this.textBox_Part1.Name = "textBox_Part1";
            this.textBox_Part1.Size = new System.Drawing.Size(30, 21);
            this.textBox_Part1.TabIndex = 1;
            // 
            // Form_AddMac
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(297, 108);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.textBox_Part6);
            this.Controls.Add(this.label_Sep5);
            this.Controls.Add(this.textBox_Part5);
            this.Controls.Add(this.label_Sep4);
            this.Controls.Add(this.textBox_Part4);
            this.Controls.Add(this.label_Sep3);
            this.Controls.Add(this.textBox_Part3);
            this.Controls.Add(this.label_Sep2);
            this.Controls.Add(this.textBox_Part2);
            this.Controls.Add(this.label_Sep1);
            this.Controls.Add(this.textBox_Part1);
            this.Controls.Add(this.label_MacAddr);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_AddMac";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "添加MAC地址";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_AddMac_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_MacAddr;
        private CharCountTextBox textBox_Part1;
        private System.Windows.Forms.Label label_Sep1;
        private System.Windows.Forms.Label label_Sep2;
        private CharCountTextBox textBox_Part2;
        private System.Windows.Forms.Label label_Sep3;
        private CharCountTextBox textBox_Part3;
        private System.Windows.Forms.Label label_Sep4;
        private CharCountTextBox textBox_Part4;
        private System.Windows.Forms.Label label_Sep5;
        private CharCountTextBox textBox_Part5;
        private CharCountTextBox textBox_Part6;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_OK;
    }
}
