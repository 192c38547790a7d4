namespace GallaRex.SettingForm
{
    partial class Form_MessageTip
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
            this.label_MessageTip = new System.Windows.Forms.Label();
            this.checkBox_IsShowNextTime = new System.Windows.Forms.CheckBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.label_tip = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label_MessageTip
            // 
            this.label_MessageTip.AutoEllipsis = true;
            this.label_MessageTip.Font = new System.Drawing.Font("宋体", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_MessageTip.Location = new System.Drawing.Point(25, 20);
            this.label_MessageTip.Name = "label_MessageTip";
            this.label_MessageTip.Size = new System.Drawing.Size(470, 21);
            this.label_MessageTip.TabIndex = 0;
            this.label_MessageTip.Text = "您知道吗？";
            // 
            // checkBox_IsShowNextTime
            // 
            this.checkBox_IsShowNextTime.AutoEllipsis = true;
            this.checkBox_IsShowNextTime.Location = new System.Drawing.Point(29, 147);
            this.checkBox_IsShowNextTime.Name = "checkBox_IsShowNextTime";
            this.checkBox_IsShowNextTime.Size = new System.Drawing.Size(197, 23);
            this.checkBox_IsShowNextTime.TabIndex = 2;
            this.checkBox_IsShowNextTime.Text = "不再提示";
            this.checkBox_IsShowNextTime.UseVisualStyleBackColor = true;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(368, 147);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(127, 23);
            this.button_OK.TabIndex = 3;
            this.button_OK.Text = "知道了";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button1_Click);
            // 
            // label_tip
            // 
            this.label_tip.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.label_tip.AutoEllipsis = true;
            this.label_tip.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(225)))), ((int)(((byte)(255)))));
            this.label_tip.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label_tip.Location = new System.Drawing.Point(29, 48);
            this.label_tip.Name = "label_tip";
            this.label_tip.Size = new System.Drawing.Size(466, 94);
            this.label_tip.TabIndex = 4;
            this.label_tip.Text = "当前运行的服务版本较早，可能无法正常使用千兆接收卡系统，请查看配屏软件是否为SyveTra-Mars(Standard)!";
            // 
            // Form_MessageTip
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(526, 172);
            this.Controls.Add(this.label_tip);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.checkBox_IsShowNextTime);
            this.Controls.Add(this.label_MessageTip);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_MessageTip";
            this.ShowIcon = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "提示";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_MessageTip_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_MessageTip;
        private System.Windows.Forms.CheckBox checkBox_IsShowNextTime;
        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_tip;
    }
}
