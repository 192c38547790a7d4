namespace GallaRex
{
    partial class Form_Notify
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
            this.button_OK = new System.Windows.Forms.Button();
            this.label_Notify_Text = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point(105, 57);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 0;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // label_Notify_Text
            // 
            this.label_Notify_Text.AutoEllipsis = true;
            this.label_Notify_Text.BackColor = System.Drawing.Color.Transparent;
            this.label_Notify_Text.Location = new System.Drawing.Point(12, 3);
            this.label_Notify_Text.Name = "label_Notify_Text";
            this.label_Notify_Text.Size = new System.Drawing.Size(256, 51);
            this.label_Notify_Text.TabIndex = 1;
            this.label_Notify_Text.Text = "通知内容!";
            this.label_Notify_Text.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form_Notify
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(227)))), ((int)(((byte)(235)))), ((int)(((byte)(247)))));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(288, 89);
            this.Controls.Add(this.label_Notify_Text);
            this.Controls.Add(this.button_OK);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_Notify";
            this.ShowInTaskbar = false;
            this.Text = "通知窗口";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_Notify_Load);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.Form_Notify_FormClosed);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Button button_OK;
        private System.Windows.Forms.Label label_Notify_Text;
    }
}
