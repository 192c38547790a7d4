/*
 * Shows a fixed dialog where the user picks a page size, either by choosing one of the screens
 * passed to the constructor or by entering a custom width and height. The constructor lists each
 * screen in the drop-down in the order of the given list and keeps that list, so PageSize can turn
 * the selected index back into a screen. Both radio buttons share one Click handler that enables
 * only the inputs of the checked mode. The caller reads PageSize after the dialog closes, and it
 * reflects whichever mode is checked at that moment.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    public class Form_SetPageSize : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private Label label_Note;
        private ComboBox comboBox_ScreenSize;
        private Button button_OK;
        private Button button_Cancel;
        private RadioButton radioButton_AsScreenSize;
        private RadioButton radioButton_CustomSize;
        private Label label_Width;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Width;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Height;
        private Label label_Height;
        /// <summary>
        /// Kept in the same order as the combo items, so a combo index is also an index here; null
        /// or empty when no screens were given.
        /// </summary>
        private List<ScreenInfo> _screenInfList;

        public Form_SetPageSize( List<ScreenInfo> screenInfoList )
        {
            InitializeComponent();

            // On a null or empty list the combo keeps no items and no selection, so PageSize falls
            // back to 320 by 240 in screen mode.
            if ( screenInfoList != null && screenInfoList.Count > 0 )
            {
                comboBox_ScreenSize.Items.Clear();
                for ( int i = 0; i < screenInfoList.Count; i++ )
                {
                    // A screen named S1 of 1920 by 1080 appears as S1(1920,1080).
                    string txt = screenInfoList[i].Name + "(" + screenInfoList[i].Width.ToString() + "," + screenInfoList[i].Height.ToString() + ")";
                    comboBox_ScreenSize.Items.Add( txt );
                }
                comboBox_ScreenSize.SelectedIndex = 0;
            }
            _screenInfList = screenInfoList;
        }

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        private void InitializeComponent()
        {
            this.label_Note = new System.Windows.Forms.Label();
            this.comboBox_ScreenSize = new System.Windows.Forms.ComboBox();
            this.button_OK = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.radioButton_AsScreenSize = new System.Windows.Forms.RadioButton();
            this.radioButton_CustomSize = new System.Windows.Forms.RadioButton();
            this.label_Width = new System.Windows.Forms.Label();
            this.numericUpDown_Width = new Nova.Control.NumericUpDownWithoutNull();
            this.numericUpDown_Height = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Height = new System.Windows.Forms.Label();
            ( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_Width ) ).BeginInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_Height ) ).BeginInit();
            this.SuspendLayout();
            // 
            // label_Note
            // 
            this.label_Note.AutoEllipsis = true;
            this.label_Note.Location = new System.Drawing.Point( 5, 5 );
            this.label_Note.Name = "label_Note";
            this.label_Note.Size = new System.Drawing.Size( 283, 28 );
            this.label_Note.TabIndex = 0;
            this.label_Note.Text = "请设置文件的页面尺寸大小:";
            this.label_Note.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // comboBox_ScreenSize
            // 
            this.comboBox_ScreenSize.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_ScreenSize.FormattingEnabled = true;
            this.comboBox_ScreenSize.Location = new System.Drawing.Point( 23, 61 );
            this.comboBox_ScreenSize.Name = "comboBox_ScreenSize";
            this.comboBox_ScreenSize.Size = new System.Drawing.Size( 261, 20 );
            this.comboBox_ScreenSize.TabIndex = 3;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.button_OK.Location = new System.Drawing.Point( 48, 179 );
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size( 75, 28 );
            this.button_OK.TabIndex = 4;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            // 
            // button_Cancel
            // 
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point( 167, 179 );
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size( 75, 28 );
            this.button_Cancel.TabIndex = 5;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // radioButton_AsScreenSize
            // 
            this.radioButton_AsScreenSize.AutoEllipsis = true;
            this.radioButton_AsScreenSize.Checked = true;
            this.radioButton_AsScreenSize.Location = new System.Drawing.Point( 8, 34 );
            this.radioButton_AsScreenSize.Name = "radioButton_AsScreenSize";
            this.radioButton_AsScreenSize.Size = new System.Drawing.Size( 280, 26 );
            this.radioButton_AsScreenSize.TabIndex = 6;
            this.radioButton_AsScreenSize.TabStop = true;
            this.radioButton_AsScreenSize.Text = "同显示屏大小:";
            this.radioButton_AsScreenSize.UseVisualStyleBackColor = true;
            this.radioButton_AsScreenSize.Click += new System.EventHandler( this.radioButton_AsScreenSize_Click );
            // 
            // radioButton_CustomSize
            // 
            this.radioButton_CustomSize.AutoEllipsis = true;
            this.radioButton_CustomSize.Location = new System.Drawing.Point( 8, 84 );
            this.radioButton_CustomSize.Name = "radioButton_CustomSize";
            this.radioButton_CustomSize.Size = new System.Drawing.Size( 280, 26 );
            this.radioButton_CustomSize.TabIndex = 7;
            this.radioButton_CustomSize.Text = "自定义大小:";
            this.radioButton_CustomSize.UseVisualStyleBackColor = true;
            this.radioButton_CustomSize.Click += new System.EventHandler( this.radioButton_CustomSize_Click );
            // 
            // label_Width
            // 
            this.label_Width.AutoEllipsis = true;
            this.label_Width.Location = new System.Drawing.Point( 26, 111 );
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new System.Drawing.Size( 59, 26 );
            this.label_Width.TabIndex = 8;
            this.label_Width.Text = "宽度:";
            this.label_Width.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_Width
            // 
            this.numericUpDown_Width.Enabled = false;
            this.numericUpDown_Width.Location = new System.Drawing.Point( 85, 114 );
            this.numericUpDown_Width.Maximum = new decimal( new int[] { 65535, 0, 0, 0 } );
            this.numericUpDown_Width.Minimum = new decimal( new int[] { 20, 0, 0, 0 } );
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size( 199, 21 );
            this.numericUpDown_Width.TabIndex = 9;
            this.numericUpDown_Width.Value = new decimal( new int[] { 200, 0, 0, 0 } );
            // 
            // numericUpDown_Height
            // 
            this.numericUpDown_Height.Enabled = false;
            this.numericUpDown_Height.Location = new System.Drawing.Point( 85, 141 );
            this.numericUpDown_Height.Maximum = new decimal( new int[] { 65535, 0, 0, 0 } );
            this.numericUpDown_Height.Minimum = new decimal( new int[] { 20, 0, 0, 0 } );
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size( 199, 21 );
            this.numericUpDown_Height.TabIndex = 11;
            this.numericUpDown_Height.Value = new decimal( new int[] { 200, 0, 0, 0 } );
            // 
            // label_Height
            // 
            this.label_Height.AutoEllipsis = true;
            this.label_Height.Location = new System.Drawing.Point( 26, 138 );
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size( 59, 26 );
            this.label_Height.TabIndex = 10;
            this.label_Height.Text = "高度:";
            this.label_Height.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Form_SetPageSize
            // 
            this.AcceptButton = this.button_OK;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb( 218, 234, 255 );
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size( 292, 212 );
            this.Controls.Add( this.numericUpDown_Height );
            this.Controls.Add( this.label_Height );
            this.Controls.Add( this.numericUpDown_Width );
            this.Controls.Add( this.label_Width );
            this.Controls.Add( this.radioButton_CustomSize );
            this.Controls.Add( this.radioButton_AsScreenSize );
            this.Controls.Add( this.button_Cancel );
            this.Controls.Add( this.button_OK );
            this.Controls.Add( this.comboBox_ScreenSize );
            this.Controls.Add( this.label_Note );
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SetPageSize";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "页面大小设置";
            this.TopMost = true;
            this.Load += new System.EventHandler( this.Form_SetPageSize_Load );
            ( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_Width ) ).EndInit();
            ( ( System.ComponentModel.ISupportInitialize )( this.numericUpDown_Height ) ).EndInit();
            this.ResumeLayout( false );
        }

        public Size PageSize
        {
            get
            {
                if ( radioButton_AsScreenSize.Checked )
                {
                    if ( comboBox_ScreenSize.SelectedIndex != -1 )
                    {
                        return new Size( _screenInfList[comboBox_ScreenSize.SelectedIndex].Width, _screenInfList[comboBox_ScreenSize.SelectedIndex].Height );
                    }
                    else
                        return new Size( 320, 240 );
                }
                else
                {
                    // The casts truncate the decimal spin values, which the designer limits to 20
                    // through 65535.
                    return new Size( ( int )numericUpDown_Width.Value, ( int )numericUpDown_Height.Value );
                }
            }
        }

        private void radioButton_AsScreenSize_Click( object sender, EventArgs e )
        {
            // Reuses the other handler because both buttons need the same refresh, driven by the
            // current checked states.
            radioButton_CustomSize_Click( sender, e );
        }

        private void radioButton_CustomSize_Click( object sender, EventArgs e )
        {
            comboBox_ScreenSize.Enabled = radioButton_AsScreenSize.Checked;
            numericUpDown_Width.Enabled = radioButton_CustomSize.Checked;
            numericUpDown_Height.Enabled = radioButton_CustomSize.Checked;
        }

        private void Form_SetPageSize_Load( object sender, EventArgs e )
        {
            MultiLanguageUtils.UpdateLanguage( FormMain.LangFilePath, this );
        }
    }
}
