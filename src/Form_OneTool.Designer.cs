using System;
using System.Drawing;
using System.ComponentModel;
using System.Windows.Forms;

namespace GallaRex
{
    partial class Form_OneTool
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
            this.button_Exit = new System.Windows.Forms.Button();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_BrowseTool = new System.Windows.Forms.Button();
            this.textBox_ToolExePathName = new System.Windows.Forms.TextBox();
            this.label_ToolPath = new System.Windows.Forms.Label();
            this.textBox_ToolName = new System.Windows.Forms.TextBox();
            this.label_ToolName = new System.Windows.Forms.Label();
            this.button_Modify = new System.Windows.Forms.Button();
            this.openFileDialog_ToolFile = new System.Windows.Forms.OpenFileDialog();
            this.SuspendLayout();
            // 
            // button_Exit
            // 
            this.button_Exit.AutoEllipsis = true;
            this.button_Exit.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Exit.Location = new System.Drawing.Point(177, 76);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(75, 28);
            this.button_Exit.TabIndex = 13;
            this.button_Exit.Text = "退出";
            this.button_Exit.UseVisualStyleBackColor = true;
            // 
            // button_Add
            // 
            this.button_Add.AutoEllipsis = true;
            this.button_Add.Location = new System.Drawing.Point(76, 76);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(75, 28);
            this.button_Add.TabIndex = 12;
            this.button_Add.Text = "添加";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_BrowseTool
            // 
            this.button_BrowseTool.Location = new System.Drawing.Point(300, 8);
            this.button_BrowseTool.Name = "button_BrowseTool";
            this.button_BrowseTool.Size = new System.Drawing.Size(31, 28);
            this.button_BrowseTool.TabIndex = 11;
            this.button_BrowseTool.Text = "...";
            this.button_BrowseTool.UseVisualStyleBackColor = true;
            this.button_BrowseTool.Click += new System.EventHandler(this.button_BrowseTool_Click);
            // 
            // textBox_ToolExePathName
            // 
            this.textBox_ToolExePathName.Location = new System.Drawing.Point(94, 12);
            this.textBox_ToolExePathName.Name = "textBox_ToolExePathName";
            this.textBox_ToolExePathName.Size = new System.Drawing.Size(206, 21);
            this.textBox_ToolExePathName.TabIndex = 10;
            // 
            // label_ToolPath
            // 
            this.label_ToolPath.AutoEllipsis = true;
            this.label_ToolPath.Location = new System.Drawing.Point(2, 9);
            this.label_ToolPath.Name = "label_ToolPath";
            this.label_ToolPath.Size = new System.Drawing.Size(91, 25);
            this.label_ToolPath.TabIndex = 9;
            this.label_ToolPath.Text = "工具路径:";
            this.label_ToolPath.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_ToolName
            // 
            this.textBox_ToolName.Location = new System.Drawing.Point(94, 45);
            this.textBox_ToolName.Name = "textBox_ToolName";
            this.textBox_ToolName.Size = new System.Drawing.Size(206, 21);
            this.textBox_ToolName.TabIndex = 8;
            // 
            // label_ToolName
            // 
            this.label_ToolName.AutoEllipsis = true;
            this.label_ToolName.Location = new System.Drawing.Point(2, 42);
            this.label_ToolName.Name = "label_ToolName";
            this.label_ToolName.Size = new System.Drawing.Size(91, 25);
            this.label_ToolName.TabIndex = 7;
            this.label_ToolName.Text = "工具名称:";
            this.label_ToolName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_Modify
            // 
            this.button_Modify.Location = new System.Drawing.Point(75, 76);
            this.button_Modify.Name = "button_Modify";
            this.button_Modify.Size = new System.Drawing.Size(75, 28);
            this.button_Modify.TabIndex = 14;
            this.button_Modify.Text = "修改";
            this.button_Modify.UseVisualStyleBackColor = true;
            this.button_Modify.Click += new System.EventHandler(this.button_Modify_Click);
            // 
            // Form_OneTool
            // 
            this.AcceptButton = this.button_Add;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(218, 234, 255);
            this.CancelButton = this.button_Exit;
            this.ClientSize = new System.Drawing.Size(334, 107);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.button_BrowseTool);
            this.Controls.Add(this.textBox_ToolExePathName);
            this.Controls.Add(this.label_ToolPath);
            this.Controls.Add(this.textBox_ToolName);
            this.Controls.Add(this.label_ToolName);
            this.Controls.Add(this.button_Modify);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_OneTool";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "工具操作";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_OneTool_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.Button button_BrowseTool;
        private System.Windows.Forms.TextBox textBox_ToolExePathName;
        private System.Windows.Forms.Label label_ToolPath;
        private System.Windows.Forms.TextBox textBox_ToolName;
        private System.Windows.Forms.Label label_ToolName;
        private System.Windows.Forms.Button button_Modify;
        private System.Windows.Forms.OpenFileDialog openFileDialog_ToolFile;
    }
}
