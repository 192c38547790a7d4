namespace GallaRex
{
    partial class UC_PlaySetting_Play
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

        private void InitializeComponent()
        {
            this.groupPanel_PlaySetting = new DevComponents.DotNetBar.Controls.GroupPanel();
            this.checkBox_SyncPlay = new System.Windows.Forms.CheckBox();
            this.checkBox_Sharpen = new System.Windows.Forms.CheckBox();
            this.label_Note3 = new System.Windows.Forms.Label();
            this.checkBox_NormalRender = new System.Windows.Forms.CheckBox();
            this.label_Note1 = new System.Windows.Forms.Label();
            this.checkBox_VideoPreventStuck = new System.Windows.Forms.CheckBox();
            this.radioButton_RegularMode = new System.Windows.Forms.RadioButton();
            this.radioButton_AdvancedMode = new System.Windows.Forms.RadioButton();
            this.label_ScrollDrawType = new System.Windows.Forms.Label();
            this.checkBox1 = new System.Windows.Forms.CheckBox();
            this.checkBox2 = new System.Windows.Forms.CheckBox();
            this.checkBox3 = new System.Windows.Forms.CheckBox();
            this.checkBox4 = new System.Windows.Forms.CheckBox();
            this.groupPanel_PlaySetting.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupPanel_PlaySetting
            // 
            this.groupPanel_PlaySetting.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
                        | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.groupPanel_PlaySetting.CanvasColor = System.Drawing.SystemColors.Control;
            this.groupPanel_PlaySetting.ColorSchemeStyle = DevComponents.DotNetBar.eDotNetBarStyle.Office2007;
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_SyncPlay);
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_Sharpen);
            this.groupPanel_PlaySetting.Controls.Add(this.label_Note3);
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_NormalRender);
            this.groupPanel_PlaySetting.Controls.Add(this.label_Note1);
            this.groupPanel_PlaySetting.Controls.Add(this.checkBox_VideoPreventStuck);
            this.groupPanel_PlaySetting.Controls.Add(this.radioButton_RegularMode);
            this.groupPanel_PlaySetting.Controls.Add(this.radioButton_AdvancedMode);
            this.groupPanel_PlaySetting.Controls.Add(this.label_ScrollDrawType);
            this.groupPanel_PlaySetting.Location = new System.Drawing.Point(5, 3);
            this.groupPanel_PlaySetting.Name = "groupPanel_PlaySetting";
            this.groupPanel_PlaySetting.Size = new System.Drawing.Size(1522, 480);
            this.groupPanel_PlaySetting.Style.BackColor2SchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground2;
            this.groupPanel_PlaySetting.Style.BackColorGradientAngle = 90;
            this.groupPanel_PlaySetting.Style.BackColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBackground;
            this.groupPanel_PlaySetting.Style.BorderBottom = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderBottomWidth = 1;
            this.groupPanel_PlaySetting.Style.BorderColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelBorder;
            this.groupPanel_PlaySetting.Style.BorderLeft = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderLeftWidth = 1;
            this.groupPanel_PlaySetting.Style.BorderRight = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderRightWidth = 1;
            this.groupPanel_PlaySetting.Style.BorderTop = DevComponents.DotNetBar.eStyleBorderType.Solid;
            this.groupPanel_PlaySetting.Style.BorderTopWidth = 1;
            this.groupPanel_PlaySetting.Style.Class = "";
            this.groupPanel_PlaySetting.Style.CornerDiameter = 4;
            this.groupPanel_PlaySetting.Style.CornerType = DevComponents.DotNetBar.eCornerType.Rounded;
            this.groupPanel_PlaySetting.Style.TextAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Center;
            this.groupPanel_PlaySetting.Style.TextColorSchemePart = DevComponents.DotNetBar.eColorSchemePart.PanelText;
            this.groupPanel_PlaySetting.Style.TextLineAlignment = DevComponents.DotNetBar.eStyleTextAlignment.Near;
            this.groupPanel_PlaySetting.StyleMouseDown.Class = "";
            this.groupPanel_PlaySetting.StyleMouseDown.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_PlaySetting.StyleMouseOver.Class = "";
            this.groupPanel_PlaySetting.StyleMouseOver.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.groupPanel_PlaySetting.TabIndex = 8;
            this.groupPanel_PlaySetting.Text = "播放设置";
            // 
            // checkBox_SyncPlay
            // 
            this.checkBox_SyncPlay.AutoEllipsis = true;
            this.checkBox_SyncPlay.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_SyncPlay.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_SyncPlay.Location = new System.Drawing.Point(6, 155);
            this.checkBox_SyncPlay.Name = "checkBox_SyncPlay";
            this.checkBox_SyncPlay.Size = new System.Drawing.Size(323, 28);
            this.checkBox_SyncPlay.TabIndex = 15;
            this.checkBox_SyncPlay.Text = "播放时，按时间同步媒体";
            this.checkBox_SyncPlay.UseVisualStyleBackColor = false;
            // 
            // checkBox_Sharpen
            // 
            this.checkBox_Sharpen.AutoEllipsis = true;
            this.checkBox_Sharpen.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_Sharpen.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_Sharpen.Location = new System.Drawing.Point(6, 186);
            this.checkBox_Sharpen.Name = "checkBox_Sharpen";
            this.checkBox_Sharpen.Size = new System.Drawing.Size(322, 28);
            this.checkBox_Sharpen.TabIndex = 16;
            this.checkBox_Sharpen.Text = "文字锐化";
            this.checkBox_Sharpen.UseVisualStyleBackColor = false;
            // 
            // label_Note3
            // 
            this.label_Note3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Note3.AutoEllipsis = true;
            this.label_Note3.BackColor = System.Drawing.Color.Transparent;
            this.label_Note3.Location = new System.Drawing.Point(22, 100);
            this.label_Note3.Name = "label_Note3";
            this.label_Note3.Size = new System.Drawing.Size(271, 55);
            this.label_Note3.TabIndex = 13;
            this.label_Note3.Text = "注:若计算机显卡配置低，显存小于512M内存，可使用该模式来降低资源占用率，但可能会出现部分视频叠加透明文字会闪烁的问题（软件默认使用高级渲染模式)；";
            // 
            // checkBox_NormalRender
            // 
            this.checkBox_NormalRender.AutoEllipsis = true;
            this.checkBox_NormalRender.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_NormalRender.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_NormalRender.Location = new System.Drawing.Point(4, 70);
            this.checkBox_NormalRender.Name = "checkBox_NormalRender";
            this.checkBox_NormalRender.Size = new System.Drawing.Size(325, 28);
            this.checkBox_NormalRender.TabIndex = 12;
            this.checkBox_NormalRender.Text = "普通视频渲染模式";
            this.checkBox_NormalRender.UseVisualStyleBackColor = false;
            // 
            // label_Note1
            // 
            this.label_Note1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.label_Note1.AutoEllipsis = true;
            this.label_Note1.BackColor = System.Drawing.Color.Transparent;
            this.label_Note1.Location = new System.Drawing.Point(22, 30);
            this.label_Note1.Name = "label_Note1";
            this.label_Note1.Size = new System.Drawing.Size(277, 41);
            this.label_Note1.TabIndex = 9;
            this.label_Note1.Text = "注:使能该功能后，若播放过程中视频画面出现卡死（不动）的现象，软件能快速停止当前视频，切换到下一个媒体的播放.";
            // 
            // checkBox_VideoPreventStuck
            // 
            this.checkBox_VideoPreventStuck.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.checkBox_VideoPreventStuck.AutoEllipsis = true;
            this.checkBox_VideoPreventStuck.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_VideoPreventStuck.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_VideoPreventStuck.Location = new System.Drawing.Point(4, 1);
            this.checkBox_VideoPreventStuck.Name = "checkBox_VideoPreventStuck";
            this.checkBox_VideoPreventStuck.Size = new System.Drawing.Size(289, 28);
            this.checkBox_VideoPreventStuck.TabIndex = 8;
            this.checkBox_VideoPreventStuck.Text = "启用视频防卡死功能";
            this.checkBox_VideoPreventStuck.UseVisualStyleBackColor = false;
            // 
            // radioButton_RegularMode
            // 
            this.radioButton_RegularMode.AutoEllipsis = true;
            this.radioButton_RegularMode.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_RegularMode.Location = new System.Drawing.Point(171, 239);
            this.radioButton_RegularMode.Name = "radioButton_RegularMode";
            this.radioButton_RegularMode.Size = new System.Drawing.Size(104, 24);
            this.radioButton_RegularMode.TabIndex = 11;
            this.radioButton_RegularMode.Text = "普通模式";
            this.radioButton_RegularMode.UseVisualStyleBackColor = false;
            // 
            // radioButton_AdvancedMode
            // 
            this.radioButton_AdvancedMode.AutoEllipsis = true;
            this.radioButton_AdvancedMode.BackColor = System.Drawing.Color.Transparent;
            this.radioButton_AdvancedMode.Checked = true;
            this.radioButton_AdvancedMode.Location = new System.Drawing.Point(24, 239);
            this.radioButton_AdvancedMode.Name = "radioButton_AdvancedMode";
            this.radioButton_AdvancedMode.Size = new System.Drawing.Size(104, 24);
            this.radioButton_AdvancedMode.TabIndex = 10;
            this.radioButton_AdvancedMode.TabStop = true;
            this.radioButton_AdvancedMode.Text = "高级模式";
            this.radioButton_AdvancedMode.UseVisualStyleBackColor = false;
            this.radioButton_AdvancedMode.CheckedChanged += new System.EventHandler(this.radioButton_AdvancedMode_CheckedChanged);
            // 
            // label_ScrollDrawType
            // 
            this.label_ScrollDrawType.AutoEllipsis = true;
            this.label_ScrollDrawType.BackColor = System.Drawing.Color.Transparent;
            this.label_ScrollDrawType.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold);
            this.label_ScrollDrawType.Location = new System.Drawing.Point(6, 214);
            this.label_ScrollDrawType.Name = "label_ScrollDrawType";
            this.label_ScrollDrawType.Size = new System.Drawing.Size(280, 23);
            this.label_ScrollDrawType.TabIndex = 9;
            this.label_ScrollDrawType.Text = "滚动绘制模式";
            this.label_ScrollDrawType.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox1
            // 
            this.checkBox1.AutoEllipsis = true;
            this.checkBox1.BackColor = System.Drawing.Color.Transparent;
            this.checkBox1.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox1.Location = new System.Drawing.Point(6, 155);
            this.checkBox1.Name = "checkBox1";
            this.checkBox1.Size = new System.Drawing.Size(323, 28);
            this.checkBox1.TabIndex = 15;
            this.checkBox1.Text = "播放时，按时间同步媒体";
            this.checkBox1.UseVisualStyleBackColor = false;
            // 
            // checkBox2
            // 
            this.checkBox2.AutoEllipsis = true;
            this.checkBox2.BackColor = System.Drawing.Color.Transparent;
            this.checkBox2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox2.Location = new System.Drawing.Point(6, 155);
            this.checkBox2.Name = "checkBox2";
            this.checkBox2.Size = new System.Drawing.Size(323, 28);
            this.checkBox2.TabIndex = 15;
            this.checkBox2.Text = "播放时，按时间同步媒体";
            this.checkBox2.UseVisualStyleBackColor = false;
            // 
            // checkBox3
            // 
            this.checkBox3.AutoEllipsis = true;
            this.checkBox3.BackColor = System.Drawing.Color.Transparent;
            this.checkBox3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox3.Location = new System.Drawing.Point(6, 155);
            this.checkBox3.Name = "checkBox3";
            this.checkBox3.Size = new System.Drawing.Size(323, 28);
            this.checkBox3.TabIndex = 15;
            this.checkBox3.Text = "播放时，按时间同步媒体";
            this.checkBox3.UseVisualStyleBackColor = false;
            // 
            // checkBox4
            // 
            this.checkBox4.AutoEllipsis = true;
            this.checkBox4.BackColor = System.Drawing.Color.Transparent;
            this.checkBox4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox4.Location = new System.Drawing.Point(6, 155);
            this.checkBox4.Name = "checkBox4";
            this.checkBox4.Size = new System.Drawing.Size(323, 28);
            this.checkBox4.TabIndex = 15;
            this.checkBox4.Text = "播放时，按时间同步媒体";
            this.checkBox4.UseVisualStyleBackColor = false;
            // 
            // UC_PlaySetting_Play
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.groupPanel_PlaySetting);
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "UC_PlaySetting_Play";
            this.Size = new System.Drawing.Size(354, 334);
            this.Load += new System.EventHandler(this.UC_PlaySetting_Play_Load);
            this.groupPanel_PlaySetting.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        private DevComponents.DotNetBar.Controls.GroupPanel groupPanel_PlaySetting;
        private System.Windows.Forms.Label label_Note3;
        private System.Windows.Forms.CheckBox checkBox_NormalRender;
        private System.Windows.Forms.Label label_Note1;
        private System.Windows.Forms.CheckBox checkBox_VideoPreventStuck;
        private System.Windows.Forms.CheckBox checkBox_SyncPlay;
        private System.Windows.Forms.Label label_ScrollDrawType;
        private System.Windows.Forms.RadioButton radioButton_AdvancedMode;
        private System.Windows.Forms.RadioButton radioButton_RegularMode;
        private System.Windows.Forms.CheckBox checkBox_Sharpen;
        private System.Windows.Forms.CheckBox checkBox1;
        private System.Windows.Forms.CheckBox checkBox2;
        private System.Windows.Forms.CheckBox checkBox3;
        private System.Windows.Forms.CheckBox checkBox4;
    }
}
