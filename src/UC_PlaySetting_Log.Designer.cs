namespace GallaRex
{
    partial class UC_PlaySetting_Log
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

        #region 组件设计器生成的代码

        private void InitializeComponent()
        {
            this.label_LogValidDays = new System.Windows.Forms.Label();
            this.numericUpDown_LogValidDays = new System.Windows.Forms.NumericUpDown();
            this.label_Day = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LogValidDays)).BeginInit();
            this.SuspendLayout();
            // 
            // label_LogValidDays
            // 
            this.label_LogValidDays.AutoEllipsis = true;
            this.label_LogValidDays.BackColor = System.Drawing.Color.Transparent;
            this.label_LogValidDays.Location = new System.Drawing.Point(12, 10);
            this.label_LogValidDays.Name = "label_LogValidDays";
            this.label_LogValidDays.Size = new System.Drawing.Size(170, 18);
            this.label_LogValidDays.TabIndex = 0;
            this.label_LogValidDays.Text = "播放日志保存天数:";
            // 
            // numericUpDown_LogValidDays
            // 
            this.numericUpDown_LogValidDays.Location = new System.Drawing.Point(188, 7);
            this.numericUpDown_LogValidDays.Maximum = new decimal(new int[] { 3650, 0, 0, 0 });
            this.numericUpDown_LogValidDays.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.numericUpDown_LogValidDays.Name = "numericUpDown_LogValidDays";
            this.numericUpDown_LogValidDays.Size = new System.Drawing.Size(70, 21);
            this.numericUpDown_LogValidDays.TabIndex = 1;
            this.numericUpDown_LogValidDays.Value = new decimal(new int[] { 30, 0, 0, 0 });
            // 
            // label_Day
            // 
            this.label_Day.AutoSize = true;
            this.label_Day.BackColor = System.Drawing.Color.Transparent;
            this.label_Day.Location = new System.Drawing.Point(264, 10);
            this.label_Day.Name = "label_Day";
            this.label_Day.Size = new System.Drawing.Size(17, 12);
            this.label_Day.TabIndex = 2;
            this.label_Day.Text = "天";
            // 
            // UC_PlaySetting_Log
            // 
            this.BackColor = System.Drawing.Color.Transparent;
            this.Controls.Add(this.label_LogValidDays);
            this.Controls.Add(this.numericUpDown_LogValidDays);
            this.Controls.Add(this.label_Day);
            this.Name = "UC_PlaySetting_Log";
            this.Size = new System.Drawing.Size(354, 36);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_LogValidDays)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label_LogValidDays;
        private System.Windows.Forms.NumericUpDown numericUpDown_LogValidDays;
        private System.Windows.Forms.Label label_Day;
    }
}
