namespace GallaRex
{
    partial class Form_ShutDownPlanList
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
            this.label_PlanList = new System.Windows.Forms.Label();
            this.listView_PlanList = new System.Windows.Forms.ListView();
            this.columnHeader_Index = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Style = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Time = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Date = new System.Windows.Forms.ColumnHeader();
            this.columnHeader_Day = new System.Windows.Forms.ColumnHeader();
            this.button_Add = new System.Windows.Forms.Button();
            this.button_Modify = new System.Windows.Forms.Button();
            this.button_Exit = new System.Windows.Forms.Button();
            this.button_Delete = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label_PlanList
            // 
            this.label_PlanList.AutoEllipsis = true;
            this.label_PlanList.Location = new System.Drawing.Point(10, 1);
            this.label_PlanList.Name = "label_PlanList";
            this.label_PlanList.Size = new System.Drawing.Size(534, 27);
            this.label_PlanList.TabIndex = 7;
            this.label_PlanList.Text = "计划列表";
            this.label_PlanList.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // listView_PlanList
            // 
            this.listView_PlanList.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader_Index,
            this.columnHeader_Style,
            this.columnHeader_Time,
            this.columnHeader_Date,
            this.columnHeader_Day});
            this.listView_PlanList.FullRowSelect = true;
            this.listView_PlanList.HideSelection = false;
            this.listView_PlanList.Location = new System.Drawing.Point(12, 31);
            this.listView_PlanList.MultiSelect = false;
            this.listView_PlanList.Name = "listView_PlanList";
            this.listView_PlanList.Size = new System.Drawing.Size(532, 205);
            this.listView_PlanList.TabIndex = 8;
            this.listView_PlanList.UseCompatibleStateImageBehavior = false;
            this.listView_PlanList.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader_Index
            // 
            this.columnHeader_Index.Tag = "columnHeader_Index";
            this.columnHeader_Index.Text = "序号";
            this.columnHeader_Index.Width = 40;
            // 
            // columnHeader_Style
            // 
            this.columnHeader_Style.Tag = "columnHeader_Style";
            this.columnHeader_Style.Text = "类型";
            // 
            // columnHeader_Time
            // 
            this.columnHeader_Time.Tag = "columnHeader_Time";
            this.columnHeader_Time.Text = "时间";
            this.columnHeader_Time.Width = 70;
            // 
            // columnHeader_Date
            // 
            this.columnHeader_Date.Tag = "columnHeader_Date";
            this.columnHeader_Date.Text = "有效日期";
            this.columnHeader_Date.Width = 170;
            // 
            // columnHeader_Day
            // 
            this.columnHeader_Day.Tag = "columnHeader_Day";
            this.columnHeader_Day.Text = "每周有效天数";
            this.columnHeader_Day.Width = 170;
            // 
            // button_Add
            // 
            this.button_Add.AutoEllipsis = true;
            this.button_Add.Location = new System.Drawing.Point(16, 242);
            this.button_Add.Name = "button_Add";
            this.button_Add.Size = new System.Drawing.Size(75, 28);
            this.button_Add.TabIndex = 9;
            this.button_Add.Text = "添加";
            this.button_Add.UseVisualStyleBackColor = true;
            this.button_Add.Click += new System.EventHandler(this.button_Add_Click);
            // 
            // button_Modify
            // 
            this.button_Modify.AutoEllipsis = true;
            this.button_Modify.Location = new System.Drawing.Point(97, 242);
            this.button_Modify.Name = "button_Modify";
            this.button_Modify.Size = new System.Drawing.Size(75, 28);
            this.button_Modify.TabIndex = 10;
            this.button_Modify.Text = "修改";
            this.button_Modify.UseVisualStyleBackColor = true;
            this.button_Modify.Click += new System.EventHandler(this.button_Modify_Click);
            // 
            // button_Exit
            // 
            this.button_Exit.AutoEllipsis = true;
            this.button_Exit.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_Exit.Location = new System.Drawing.Point(464, 242);
            this.button_Exit.Name = "button_Exit";
            this.button_Exit.Size = new System.Drawing.Size(75, 28);
            this.button_Exit.TabIndex = 11;
            this.button_Exit.Text = "退出";
            this.button_Exit.UseVisualStyleBackColor = true;
            // 
            // button_Delete
            // 
            this.button_Delete.AutoEllipsis = true;
            this.button_Delete.Location = new System.Drawing.Point(178, 242);
            this.button_Delete.Name = "button_Delete";
            this.button_Delete.Size = new System.Drawing.Size(75, 28);
            this.button_Delete.TabIndex = 12;
            this.button_Delete.Text = "删除";
            this.button_Delete.UseVisualStyleBackColor = true;
            this.button_Delete.Click += new System.EventHandler(this.button_Delete_Click);
            // 
            // Form_ShutDownPlanList
            // 
            this.AcceptButton = this.button_Add;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Exit;
            this.ClientSize = new System.Drawing.Size(556, 276);
            this.Controls.Add(this.button_Delete);
            this.Controls.Add(this.button_Exit);
            this.Controls.Add(this.button_Modify);
            this.Controls.Add(this.button_Add);
            this.Controls.Add(this.listView_PlanList);
            this.Controls.Add(this.label_PlanList);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_ShutDownPlanList";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "定时开关机";
            this.Load += new System.EventHandler(this.Form_ShutDownPlanList_Load);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Label label_PlanList;
        private System.Windows.Forms.ListView listView_PlanList;
        private System.Windows.Forms.ColumnHeader columnHeader_Index;
        private System.Windows.Forms.ColumnHeader columnHeader_Style;
        private System.Windows.Forms.ColumnHeader columnHeader_Time;
        private System.Windows.Forms.ColumnHeader columnHeader_Date;
        private System.Windows.Forms.ColumnHeader columnHeader_Day;
        private System.Windows.Forms.Button button_Add;
        private System.Windows.Forms.Button button_Modify;
        private System.Windows.Forms.Button button_Exit;
        private System.Windows.Forms.Button button_Delete;
    }
}
