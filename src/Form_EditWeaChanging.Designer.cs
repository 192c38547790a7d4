namespace GallaRex
{
    partial class Form_EditWeaChanging
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_ChangeIcon = new System.Windows.Forms.Button();
            this.label_Chinese = new System.Windows.Forms.Label();
            this.label_English = new System.Windows.Forms.Label();
            this.label_Russian = new System.Windows.Forms.Label();
            this.label_French = new System.Windows.Forms.Label();
            this.label_Japan = new System.Windows.Forms.Label();
            this.groupBox_Icon = new System.Windows.Forms.GroupBox();
            this.pictureBox_Icon = new System.Windows.Forms.PictureBox();
            this.textBox_Chinese = new System.Windows.Forms.TextBox();
            this.textBox_English = new System.Windows.Forms.TextBox();
            this.textBox_Russian = new System.Windows.Forms.TextBox();
            this.textBox_French = new System.Windows.Forms.TextBox();
            this.textBox_Japan = new System.Windows.Forms.TextBox();
            this.groupBox_Weather = new System.Windows.Forms.GroupBox();
            this.textBox_TraditionChinese = new System.Windows.Forms.TextBox();
            this.label_TraditionChinese = new System.Windows.Forms.Label();
            this.textBox_Korean = new System.Windows.Forms.TextBox();
            this.label_Korean = new System.Windows.Forms.Label();
            this.textBox_Spain = new System.Windows.Forms.TextBox();
            this.label_Spain = new System.Windows.Forms.Label();
            this.groupBox_Icon.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).BeginInit();
            this.groupBox_Weather.SuspendLayout();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_OK.BackColor = System.Drawing.Color.Transparent;
            this.button_OK.Location = new System.Drawing.Point(51, 309);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(61, 26);
            this.button_OK.TabIndex = 85;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = false;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.button_Cancel.BackColor = System.Drawing.Color.Transparent;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(181, 309);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(61, 26);
            this.button_Cancel.TabIndex = 86;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = false;
            // 
            // button_ChangeIcon
            // 
            this.button_ChangeIcon.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.button_ChangeIcon.Location = new System.Drawing.Point(160, 32);
            this.button_ChangeIcon.Name = "button_ChangeIcon";
            this.button_ChangeIcon.Size = new System.Drawing.Size(71, 26);
            this.button_ChangeIcon.TabIndex = 89;
            this.button_ChangeIcon.Text = "更换图标";
            this.button_ChangeIcon.UseVisualStyleBackColor = true;
            this.button_ChangeIcon.Click += new System.EventHandler(this.button_ChangeIcon_Click);
            // 
            // label_Chinese
            // 
            this.label_Chinese.AutoEllipsis = true;
            this.label_Chinese.Location = new System.Drawing.Point(17, 243);
            this.label_Chinese.Name = "label_Chinese";
            this.label_Chinese.Size = new System.Drawing.Size(50, 12);
            this.label_Chinese.TabIndex = 90;
            this.label_Chinese.Text = "中文";
            this.label_Chinese.Visible = false;
            // 
            // label_English
            // 
            this.label_English.AutoEllipsis = true;
            this.label_English.Location = new System.Drawing.Point(15, 23);
            this.label_English.Name = "label_English";
            this.label_English.Size = new System.Drawing.Size(50, 12);
            this.label_English.TabIndex = 91;
            this.label_English.Text = "英文";
            // 
            // label_Russian
            // 
            this.label_Russian.AutoEllipsis = true;
            this.label_Russian.Location = new System.Drawing.Point(15, 57);
            this.label_Russian.Name = "label_Russian";
            this.label_Russian.Size = new System.Drawing.Size(50, 12);
            this.label_Russian.TabIndex = 92;
            this.label_Russian.Text = "俄文";
            // 
            // label_French
            // 
            this.label_French.AutoEllipsis = true;
            this.label_French.Location = new System.Drawing.Point(15, 91);
            this.label_French.Name = "label_French";
            this.label_French.Size = new System.Drawing.Size(50, 12);
            this.label_French.TabIndex = 93;
            this.label_French.Text = "法文";
            // 
            // label_Japan
            // 
            this.label_Japan.AutoEllipsis = true;
            this.label_Japan.Location = new System.Drawing.Point(15, 121);
            this.label_Japan.Name = "label_Japan";
            this.label_Japan.Size = new System.Drawing.Size(50, 12);
            this.label_Japan.TabIndex = 94;
            this.label_Japan.Text = "日文";
            // 
            // groupBox_Icon
            // 
            this.groupBox_Icon.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Icon.Controls.Add(this.pictureBox_Icon);
            this.groupBox_Icon.Controls.Add(this.button_ChangeIcon);
            this.groupBox_Icon.Location = new System.Drawing.Point(21, 12);
            this.groupBox_Icon.Name = "groupBox_Icon";
            this.groupBox_Icon.Size = new System.Drawing.Size(266, 80);
            this.groupBox_Icon.TabIndex = 95;
            this.groupBox_Icon.TabStop = false;
            this.groupBox_Icon.Text = "天气图标";
            // 
            // pictureBox_Icon
            // 
            this.pictureBox_Icon.Location = new System.Drawing.Point(52, 20);
            this.pictureBox_Icon.Name = "pictureBox_Icon";
            this.pictureBox_Icon.Size = new System.Drawing.Size(65, 49);
            this.pictureBox_Icon.TabIndex = 87;
            this.pictureBox_Icon.TabStop = false;
            // 
            // textBox_Chinese
            // 
            this.textBox_Chinese.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Chinese.Location = new System.Drawing.Point(65, 240);
            this.textBox_Chinese.Name = "textBox_Chinese";
            this.textBox_Chinese.Size = new System.Drawing.Size(166, 21);
            this.textBox_Chinese.TabIndex = 96;
            this.textBox_Chinese.Visible = false;
            // 
            // textBox_English
            // 
            this.textBox_English.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_English.Location = new System.Drawing.Point(65, 20);
            this.textBox_English.Name = "textBox_English";
            this.textBox_English.Size = new System.Drawing.Size(166, 21);
            this.textBox_English.TabIndex = 97;
            // 
            // textBox_Russian
            // 
            this.textBox_Russian.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Russian.Location = new System.Drawing.Point(65, 53);
            this.textBox_Russian.Name = "textBox_Russian";
            this.textBox_Russian.Size = new System.Drawing.Size(166, 21);
            this.textBox_Russian.TabIndex = 98;
            // 
            // textBox_French
            // 
            this.textBox_French.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_French.Location = new System.Drawing.Point(65, 86);
            this.textBox_French.Name = "textBox_French";
            this.textBox_French.Size = new System.Drawing.Size(166, 21);
            this.textBox_French.TabIndex = 99;
            // 
            // textBox_Japan
            // 
            this.textBox_Japan.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Japan.Location = new System.Drawing.Point(65, 118);
            this.textBox_Japan.Name = "textBox_Japan";
            this.textBox_Japan.Size = new System.Drawing.Size(166, 21);
            this.textBox_Japan.TabIndex = 100;
            // 
            // groupBox_Weather
            // 
            this.groupBox_Weather.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox_Weather.Controls.Add(this.textBox_TraditionChinese);
            this.groupBox_Weather.Controls.Add(this.label_TraditionChinese);
            this.groupBox_Weather.Controls.Add(this.textBox_Korean);
            this.groupBox_Weather.Controls.Add(this.label_Korean);
            this.groupBox_Weather.Controls.Add(this.textBox_Spain);
            this.groupBox_Weather.Controls.Add(this.label_Spain);
            this.groupBox_Weather.Controls.Add(this.textBox_English);
            this.groupBox_Weather.Controls.Add(this.textBox_Japan);
            this.groupBox_Weather.Controls.Add(this.label_Chinese);
            this.groupBox_Weather.Controls.Add(this.textBox_French);
            this.groupBox_Weather.Controls.Add(this.label_English);
            this.groupBox_Weather.Controls.Add(this.textBox_Russian);
            this.groupBox_Weather.Controls.Add(this.label_Russian);
            this.groupBox_Weather.Controls.Add(this.label_French);
            this.groupBox_Weather.Controls.Add(this.textBox_Chinese);
            this.groupBox_Weather.Controls.Add(this.label_Japan);
            this.groupBox_Weather.Location = new System.Drawing.Point(21, 98);
            this.groupBox_Weather.Name = "groupBox_Weather";
            this.groupBox_Weather.Size = new System.Drawing.Size(269, 206);
            this.groupBox_Weather.TabIndex = 101;
            this.groupBox_Weather.TabStop = false;
            this.groupBox_Weather.Text = "天气描述";
            // 
            // textBox_TraditionChinese
            // 
            this.textBox_TraditionChinese.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_TraditionChinese.Location = new System.Drawing.Point(65, 207);
            this.textBox_TraditionChinese.Name = "textBox_TraditionChinese";
            this.textBox_TraditionChinese.Size = new System.Drawing.Size(166, 21);
            this.textBox_TraditionChinese.TabIndex = 116;
            this.textBox_TraditionChinese.Visible = false;
            // 
            // label_TraditionChinese
            // 
            this.label_TraditionChinese.AutoEllipsis = true;
            this.label_TraditionChinese.Location = new System.Drawing.Point(15, 210);
            this.label_TraditionChinese.Name = "label_TraditionChinese";
            this.label_TraditionChinese.Size = new System.Drawing.Size(59, 12);
            this.label_TraditionChinese.TabIndex = 115;
            this.label_TraditionChinese.Text = "中文繁体";
            this.label_TraditionChinese.Visible = false;
            // 
            // textBox_Korean
            // 
            this.textBox_Korean.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Korean.Location = new System.Drawing.Point(65, 150);
            this.textBox_Korean.Name = "textBox_Korean";
            this.textBox_Korean.Size = new System.Drawing.Size(166, 21);
            this.textBox_Korean.TabIndex = 114;
            // 
            // label_Korean
            // 
            this.label_Korean.AutoEllipsis = true;
            this.label_Korean.Location = new System.Drawing.Point(16, 153);
            this.label_Korean.Name = "label_Korean";
            this.label_Korean.Size = new System.Drawing.Size(49, 12);
            this.label_Korean.TabIndex = 113;
            this.label_Korean.Text = "韩文";
            // 
            // textBox_Spain
            // 
            this.textBox_Spain.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.textBox_Spain.Location = new System.Drawing.Point(65, 181);
            this.textBox_Spain.Name = "textBox_Spain";
            this.textBox_Spain.Size = new System.Drawing.Size(166, 21);
            this.textBox_Spain.TabIndex = 112;
            // 
            // label_Spain
            // 
            this.label_Spain.AutoEllipsis = true;
            this.label_Spain.Location = new System.Drawing.Point(14, 184);
            this.label_Spain.Name = "label_Spain";
            this.label_Spain.Size = new System.Drawing.Size(48, 12);
            this.label_Spain.TabIndex = 111;
            this.label_Spain.Text = "西班牙";
            // 
            // Form_EditWeaChanging
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(316, 335);
            this.Controls.Add(this.groupBox_Weather);
            this.Controls.Add(this.groupBox_Icon);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_OK);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_EditWeaChanging";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "天气信息编辑";
            this.Load += new System.EventHandler(this.Form_EditChanging_Load);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form_EditWeaChanging_FormClosing);
            this.groupBox_Icon.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox_Icon)).EndInit();
            this.groupBox_Weather.ResumeLayout(false);
            this.groupBox_Weather.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.PictureBox pictureBox_Icon;
        private System.Windows.Forms.Button button_ChangeIcon;
        private System.Windows.Forms.Label label_Chinese;
        private System.Windows.Forms.Label label_English;
        private System.Windows.Forms.Label label_Russian;
        private System.Windows.Forms.Label label_French;
        private System.Windows.Forms.Label label_Japan;
        private System.Windows.Forms.GroupBox groupBox_Icon;
        private System.Windows.Forms.TextBox textBox_Chinese;
        private System.Windows.Forms.TextBox textBox_English;
        private System.Windows.Forms.TextBox textBox_Russian;
        private System.Windows.Forms.TextBox textBox_French;
        private System.Windows.Forms.TextBox textBox_Japan;
        private System.Windows.Forms.GroupBox groupBox_Weather;
        private System.Windows.Forms.TextBox textBox_TraditionChinese;
        private System.Windows.Forms.Label label_TraditionChinese;
        private System.Windows.Forms.TextBox textBox_Korean;
        private System.Windows.Forms.Label label_Korean;
        private System.Windows.Forms.TextBox textBox_Spain;
        private System.Windows.Forms.Label label_Spain;
    }
}
