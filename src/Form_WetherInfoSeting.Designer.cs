namespace GallaRex
{
    partial class Form_WetherInfoSeting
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager( typeof( Form_WetherInfoSeting ) );
            this.dataGridView_WeatherInfo = new System.Windows.Forms.DataGridView();
            this.button_Save = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.button_Clear = new System.Windows.Forms.Button();
            this.buttonEditor = new System.Windows.Forms.Button();
            this.toolTip_Edit = new System.Windows.Forms.ToolTip( this.components );
            this.toolTip_Recover = new System.Windows.Forms.ToolTip( this.components );
            this.button_refresh = new System.Windows.Forms.Button();
            this.toolTip_Download = new System.Windows.Forms.ToolTip( this.components );
            ( (System.ComponentModel.ISupportInitialize)( this.dataGridView_WeatherInfo ) ).BeginInit();
            this.SuspendLayout();
            // 
            // dataGridView_WeatherInfo
            // 
            this.dataGridView_WeatherInfo.AllowUserToAddRows = false;
            this.dataGridView_WeatherInfo.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.dataGridView_WeatherInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridView_WeatherInfo.Location = new System.Drawing.Point( 2, 36 );
            this.dataGridView_WeatherInfo.MultiSelect = false;
            this.dataGridView_WeatherInfo.Name = "dataGridView_WeatherInfo";
            this.dataGridView_WeatherInfo.ReadOnly = true;
            this.dataGridView_WeatherInfo.RowTemplate.Height = 50;
            this.dataGridView_WeatherInfo.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.dataGridView_WeatherInfo.Size = new System.Drawing.Size( 702, 401 );
            this.dataGridView_WeatherInfo.TabIndex = 0;
            this.dataGridView_WeatherInfo.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler( this.dataGridView_WeatherInfo_CellDoubleClick );
            this.dataGridView_WeatherInfo.CellFormatting += new System.Windows.Forms.DataGridViewCellFormattingEventHandler( this.dataGridView_WeatherInfo_CellFormatting );
            // 
            // button_Save
            // 
            this.button_Save.Location = new System.Drawing.Point( 179, 439 );
            this.button_Save.Name = "button_Save";
            this.button_Save.Size = new System.Drawing.Size( 64, 29 );
            this.button_Save.TabIndex = 2;
            this.button_Save.Text = "应用";
            this.button_Save.UseVisualStyleBackColor = true;
            this.button_Save.Click += new System.EventHandler( this.button_Save_Click );
            // 
            // button_Cancel
            // 
            this.button_Cancel.Location = new System.Drawing.Point( 414, 439 );
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size( 64, 28 );
            this.button_Cancel.TabIndex = 3;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            this.button_Cancel.Click += new System.EventHandler( this.button_Cancel_Click );
            // 
            // button_Clear
            // 
            this.button_Clear.Image = ( (System.Drawing.Image)( resources.GetObject( "button_Clear.Image" ) ) );
            this.button_Clear.Location = new System.Drawing.Point( 40, 3 );
            this.button_Clear.Name = "button_Clear";
            this.button_Clear.UseVisualStyleBackColor = true;
            this.button_Clear.Size = new System.Drawing.Size( 32, 32 );
            this.button_Clear.TabIndex = 83;
            this.toolTip_Recover.SetToolTip( this.button_Clear, "重置" );
            this.button_Clear.Click += new System.EventHandler( this.button_Clear_Click );
            // 
            // buttonEditor
            // 
            this.buttonEditor.Image = global::GallaRex.Properties.Resources.editor;
            this.buttonEditor.Location = new System.Drawing.Point( 2, 3 );
            this.buttonEditor.Name = "buttonEditor";
            this.buttonEditor.UseVisualStyleBackColor = true;
            this.buttonEditor.Size = new System.Drawing.Size( 32, 32 );
            this.buttonEditor.TabIndex = 84;
            this.toolTip_Edit.SetToolTip( this.buttonEditor, "编辑" );
            this.buttonEditor.Click += new System.EventHandler( this.buttonEditor_Click );
            // 
            // button_refresh
            // 
            this.button_refresh.Image = ( (System.Drawing.Image)( resources.GetObject( "button_refresh.Image" ) ) );
            this.button_refresh.Location = new System.Drawing.Point( 78, 3 );
            this.button_refresh.Name = "button_refresh";
            this.button_refresh.UseVisualStyleBackColor = true;
            this.button_refresh.Size = new System.Drawing.Size( 32, 32 );
            this.button_refresh.TabIndex = 86;
            this.toolTip_Download.SetToolTip( this.button_refresh, "从互联网更新天气图标" );
            this.button_refresh.Click += new System.EventHandler( this.button_refresh_Click );
            // 
            // Form_WetherInfoSeting
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 12F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size( 706, 471 );
            this.Controls.Add( this.button_refresh );
            this.Controls.Add( this.buttonEditor );
            this.Controls.Add( this.button_Clear );
            this.Controls.Add( this.button_Cancel );
            this.Controls.Add( this.button_Save );
            this.Controls.Add( this.dataGridView_WeatherInfo );
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "Form_WetherInfoSeting";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "天气信息设置窗";
            this.Load += new System.EventHandler( this.Form_WetherInfoSeting_Load );
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler( this.Form_WetherInfoSeting_FormClosing );
            ( (System.ComponentModel.ISupportInitialize)( this.dataGridView_WeatherInfo ) ).EndInit();
            this.ResumeLayout( false );
        }

        #endregion

        private System.Windows.Forms.DataGridView dataGridView_WeatherInfo;
        private System.Windows.Forms.Button button_Save;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.Button button_Clear;
        private System.Windows.Forms.Button buttonEditor;
        private System.Windows.Forms.ToolTip toolTip_Recover;
        private System.Windows.Forms.ToolTip toolTip_Edit;
        private System.Windows.Forms.Button button_refresh;
        private System.Windows.Forms.ToolTip toolTip_Download;

    }
}
