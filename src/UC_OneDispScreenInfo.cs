/*
 * Edits the settings of one display screen: name, position, size, topmost mode, visibility, window
 * lock and frame rate. Most properties read and write the child controls directly, with no stored
 * copy. The screen name and the frame rate are also mirrored in fields. The name field serves as
 * the fallback when the name box is emptied, and the frame rate field is kept in step with the
 * combo's index. The constructor fills the frame-rate combo from _frameRateArray, selects an entry
 * and then applies the language file. ScreenNameChanged fires whenever the name box gets non-empty
 * text, whether the user typed it or code assigned it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

using SelmeTro.UI;
using Nova.Resource.Language;

namespace GallaRex
{
    public class UC_OneDispScreenInfo : UserControl
    {
        #region private field

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 显示屏的名称
        /// </summary>
        private string _screenName = "Screen";

        private System.Windows.Forms.Label label_X;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_StartX;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_StartY;
        private System.Windows.Forms.Label label_StartY;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Width;
        private System.Windows.Forms.Label label_Width;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_Height;
        private System.Windows.Forms.Label label_Height;
        private CheckBox checkBox_Visible;
        private Label label_TopMostSetting;
        private RadioButton radioButton_Never;
        private RadioButton radioButton_Always;
        private RadioButton radioButton_Playing;
        private CheckBox checkBox_LockWnd;
        private Label label_LockNote;
        private Label label_ScreenName;
        private TextBox textBox_ScreenName;
        private ComboBox comboBox_SenderFrameRate;
        /// <summary>
        /// Starts at 20, but the constructor selects index 0. That fires the SelectedIndexChanged
        /// handler, so right after construction the value is 30.
        /// </summary>
        private int _frameRate = 20;
        private Label label_FrameRate;
        private Label label_FrameRateHZ;
        /// <summary>
        /// The combo's index order is this array's order. The switches in FrameRate and
        /// comboBox_SenderFrameRate_SelectedIndexChanged hard-code the same order (30, 25, 20, 15,
        /// 10), so reordering the array means changing both switches too.
        /// </summary>
        public int[] _frameRateArray = new int[] { 30, 25, 20, 15, 10 };
        #endregion

        #region protected method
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
        #endregion
     

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label_X = new System.Windows.Forms.Label();
            this.numericUpDown_StartX = new Nova.Control.NumericUpDownWithoutNull();
            this.numericUpDown_StartY = new Nova.Control.NumericUpDownWithoutNull();
            this.label_StartY = new System.Windows.Forms.Label();
            this.numericUpDown_Width = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Width = new System.Windows.Forms.Label();
            this.numericUpDown_Height = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Height = new System.Windows.Forms.Label();
            this.checkBox_Visible = new System.Windows.Forms.CheckBox();
            this.label_TopMostSetting = new System.Windows.Forms.Label();
            this.radioButton_Never = new System.Windows.Forms.RadioButton();
            this.radioButton_Always = new System.Windows.Forms.RadioButton();
            this.radioButton_Playing = new System.Windows.Forms.RadioButton();
            this.checkBox_LockWnd = new System.Windows.Forms.CheckBox();
            this.label_LockNote = new System.Windows.Forms.Label();
            this.label_ScreenName = new System.Windows.Forms.Label();
            this.textBox_ScreenName = new System.Windows.Forms.TextBox();
            this.comboBox_SenderFrameRate = new System.Windows.Forms.ComboBox();
            this.label_FrameRate = new System.Windows.Forms.Label();
            this.label_FrameRateHZ = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).BeginInit();
            this.SuspendLayout();
            // 
            // label_X
            // 
            this.label_X.AutoEllipsis = true;
            this.label_X.Location = new System.Drawing.Point(1, 29);
            this.label_X.Name = "label_X";
            this.label_X.Size = new System.Drawing.Size(66, 25);
            this.label_X.TabIndex = 0;
            this.label_X.Text = "起始X:";
            this.label_X.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_StartX
            // 
            this.numericUpDown_StartX.Location = new System.Drawing.Point(61, 33);
            this.numericUpDown_StartX.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDown_StartX.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.numericUpDown_StartX.Name = "numericUpDown_StartX";
            this.numericUpDown_StartX.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_StartX.TabIndex = 1;
            // 
            // numericUpDown_StartY
            // 
            this.numericUpDown_StartY.Location = new System.Drawing.Point(61, 60);
            this.numericUpDown_StartY.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDown_StartY.Minimum = new decimal(new int[] {
            99999,
            0,
            0,
            -2147483648});
            this.numericUpDown_StartY.Name = "numericUpDown_StartY";
            this.numericUpDown_StartY.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_StartY.TabIndex = 3;
            // 
            // label_StartY
            // 
            this.label_StartY.AutoEllipsis = true;
            this.label_StartY.Location = new System.Drawing.Point(1, 57);
            this.label_StartY.Name = "label_StartY";
            this.label_StartY.Size = new System.Drawing.Size(66, 25);
            this.label_StartY.TabIndex = 2;
            this.label_StartY.Text = "起始Y:";
            this.label_StartY.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_Width
            // 
            this.numericUpDown_Width.Location = new System.Drawing.Point(188, 33);
            this.numericUpDown_Width.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDown_Width.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown_Width.Name = "numericUpDown_Width";
            this.numericUpDown_Width.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_Width.TabIndex = 5;
            this.numericUpDown_Width.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label_Width
            // 
            this.label_Width.AutoEllipsis = true;
            this.label_Width.Location = new System.Drawing.Point(134, 31);
            this.label_Width.Name = "label_Width";
            this.label_Width.Size = new System.Drawing.Size(58, 25);
            this.label_Width.TabIndex = 4;
            this.label_Width.Text = "宽度:";
            this.label_Width.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_Height
            // 
            this.numericUpDown_Height.Location = new System.Drawing.Point(188, 60);
            this.numericUpDown_Height.Maximum = new decimal(new int[] {
            99999,
            0,
            0,
            0});
            this.numericUpDown_Height.Minimum = new decimal(new int[] {
            16,
            0,
            0,
            0});
            this.numericUpDown_Height.Name = "numericUpDown_Height";
            this.numericUpDown_Height.Size = new System.Drawing.Size(72, 21);
            this.numericUpDown_Height.TabIndex = 7;
            this.numericUpDown_Height.Value = new decimal(new int[] {
            20,
            0,
            0,
            0});
            // 
            // label_Height
            // 
            this.label_Height.AutoEllipsis = true;
            this.label_Height.Location = new System.Drawing.Point(134, 58);
            this.label_Height.Name = "label_Height";
            this.label_Height.Size = new System.Drawing.Size(58, 25);
            this.label_Height.TabIndex = 6;
            this.label_Height.Text = "高度:";
            this.label_Height.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // checkBox_Visible
            // 
            this.checkBox_Visible.AutoEllipsis = true;
            this.checkBox_Visible.Location = new System.Drawing.Point(6, 160);
            this.checkBox_Visible.Name = "checkBox_Visible";
            this.checkBox_Visible.Size = new System.Drawing.Size(271, 16);
            this.checkBox_Visible.TabIndex = 8;
            this.checkBox_Visible.Text = "显示窗口(Shift+H)";
            this.checkBox_Visible.UseVisualStyleBackColor = true;
            // 
            // label_TopMostSetting
            // 
            this.label_TopMostSetting.AutoEllipsis = true;
            this.label_TopMostSetting.Location = new System.Drawing.Point(1, 99);
            this.label_TopMostSetting.Name = "label_TopMostSetting";
            this.label_TopMostSetting.Size = new System.Drawing.Size(59, 12);
            this.label_TopMostSetting.TabIndex = 9;
            this.label_TopMostSetting.Text = "置顶显示:";
            // 
            // radioButton_Never
            // 
            this.radioButton_Never.AutoSize = true;
            this.radioButton_Never.Location = new System.Drawing.Point(65, 98);
            this.radioButton_Never.Name = "radioButton_Never";
            this.radioButton_Never.Size = new System.Drawing.Size(47, 16);
            this.radioButton_Never.TabIndex = 10;
            this.radioButton_Never.TabStop = true;
            this.radioButton_Never.Text = "从不";
            this.radioButton_Never.UseVisualStyleBackColor = true;
            // 
            // radioButton_Always
            // 
            this.radioButton_Always.AutoSize = true;
            this.radioButton_Always.Location = new System.Drawing.Point(128, 99);
            this.radioButton_Always.Name = "radioButton_Always";
            this.radioButton_Always.Size = new System.Drawing.Size(47, 16);
            this.radioButton_Always.TabIndex = 11;
            this.radioButton_Always.TabStop = true;
            this.radioButton_Always.Text = "始终";
            this.radioButton_Always.UseVisualStyleBackColor = true;
            // 
            // radioButton_Playing
            // 
            this.radioButton_Playing.AutoSize = true;
            this.radioButton_Playing.Checked = true;
            this.radioButton_Playing.Location = new System.Drawing.Point(198, 99);
            this.radioButton_Playing.Name = "radioButton_Playing";
            this.radioButton_Playing.Size = new System.Drawing.Size(59, 16);
            this.radioButton_Playing.TabIndex = 12;
            this.radioButton_Playing.TabStop = true;
            this.radioButton_Playing.Text = "播放时";
            this.radioButton_Playing.UseVisualStyleBackColor = true;
            // 
            // checkBox_LockWnd
            // 
            this.checkBox_LockWnd.AutoEllipsis = true;
            this.checkBox_LockWnd.Location = new System.Drawing.Point(6, 187);
            this.checkBox_LockWnd.Name = "checkBox_LockWnd";
            this.checkBox_LockWnd.Size = new System.Drawing.Size(268, 16);
            this.checkBox_LockWnd.TabIndex = 13;
            this.checkBox_LockWnd.Text = "锁定窗口(Shift+L)";
            this.checkBox_LockWnd.UseVisualStyleBackColor = true;
            // 
            // label_LockNote
            // 
            this.label_LockNote.AutoEllipsis = true;
            this.label_LockNote.Location = new System.Drawing.Point(3, 214);
            this.label_LockNote.Name = "label_LockNote";
            this.label_LockNote.Size = new System.Drawing.Size(269, 43);
            this.label_LockNote.TabIndex = 14;
            this.label_LockNote.Text = "注:显示屏窗口锁定后,无法用鼠标改变窗口大小和位置";
            // 
            // label_ScreenName
            // 
            this.label_ScreenName.AutoEllipsis = true;
            this.label_ScreenName.Location = new System.Drawing.Point(1, 4);
            this.label_ScreenName.Name = "label_ScreenName";
            this.label_ScreenName.Size = new System.Drawing.Size(60, 25);
            this.label_ScreenName.TabIndex = 15;
            this.label_ScreenName.Text = "名称:";
            this.label_ScreenName.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // textBox_ScreenName
            // 
            this.textBox_ScreenName.Location = new System.Drawing.Point(61, 6);
            this.textBox_ScreenName.Name = "textBox_ScreenName";
            this.textBox_ScreenName.Size = new System.Drawing.Size(199, 21);
            this.textBox_ScreenName.TabIndex = 16;
            this.textBox_ScreenName.TextChanged += new System.EventHandler(this.textBox_ScreenName_TextChanged);
            // 
            // comboBox_SenderFrameRate
            // 
            this.comboBox_SenderFrameRate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SenderFrameRate.Enabled = false;
            this.comboBox_SenderFrameRate.FormattingEnabled = true;
            this.comboBox_SenderFrameRate.Location = new System.Drawing.Point(62, 129);
            this.comboBox_SenderFrameRate.Name = "comboBox_SenderFrameRate";
            this.comboBox_SenderFrameRate.Size = new System.Drawing.Size(137, 20);
            this.comboBox_SenderFrameRate.TabIndex = 38;
            this.comboBox_SenderFrameRate.SelectedIndexChanged += new System.EventHandler(this.comboBox_SenderFrameRate_SelectedIndexChanged);
            // 
            // label_FrameRate
            // 
            this.label_FrameRate.AutoEllipsis = true;
            this.label_FrameRate.Location = new System.Drawing.Point(1, 123);
            this.label_FrameRate.Name = "label_FrameRate";
            this.label_FrameRate.Size = new System.Drawing.Size(59, 33);
            this.label_FrameRate.TabIndex = 40;
            this.label_FrameRate.Text = "帧频设置:";
            this.label_FrameRate.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label_FrameRateHZ
            // 
            this.label_FrameRateHZ.AutoEllipsis = true;
            this.label_FrameRateHZ.Location = new System.Drawing.Point(204, 132);
            this.label_FrameRateHZ.Name = "label_FrameRateHZ";
            this.label_FrameRateHZ.Size = new System.Drawing.Size(68, 16);
            this.label_FrameRateHZ.TabIndex = 41;
            this.label_FrameRateHZ.Text = "HZ";
            // 
            // UC_OneDispScreenInfo
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.label_FrameRateHZ);
            this.Controls.Add(this.label_FrameRate);
            this.Controls.Add(this.comboBox_SenderFrameRate);
            this.Controls.Add(this.textBox_ScreenName);
            this.Controls.Add(this.label_ScreenName);
            this.Controls.Add(this.label_LockNote);
            this.Controls.Add(this.checkBox_LockWnd);
            this.Controls.Add(this.radioButton_Playing);
            this.Controls.Add(this.radioButton_Always);
            this.Controls.Add(this.radioButton_Never);
            this.Controls.Add(this.label_TopMostSetting);
            this.Controls.Add(this.checkBox_Visible);
            this.Controls.Add(this.numericUpDown_Height);
            this.Controls.Add(this.label_Height);
            this.Controls.Add(this.numericUpDown_Width);
            this.Controls.Add(this.label_Width);
            this.Controls.Add(this.numericUpDown_StartY);
            this.Controls.Add(this.label_StartY);
            this.Controls.Add(this.numericUpDown_StartX);
            this.Controls.Add(this.label_X);
            this.ImeMode = System.Windows.Forms.ImeMode.KatakanaHalf;
            this.Name = "UC_OneDispScreenInfo";
            this.Size = new System.Drawing.Size(277, 267);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_StartY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Width)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_Height)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Public Events
        /// <summary>
        /// Raised from textBox_ScreenName_TextChanged only for non-empty text, including text set
        /// through ScreenName.
        /// </summary>
        public event EventHandler ScreenNameChanged;
        #endregion

        #region Public Properties

        /// <summary>
        /// 设置或者读取显示屏的置顶类型
        /// </summary>
        public TopMostType TopmostType
        {
            get
            {
                // Always is tested before Never, then Playing (AutoChoose). With none checked (a
                // BottomMost screen left as it was) the result is BottomMost.
                if (radioButton_Always.Checked == true)
                {
                    return TopMostType.Topmost;
                }

                if (radioButton_Never.Checked == true)
                {
                    return TopMostType.NeverTopmost;
                }

                if (radioButton_Playing.Checked == true)
                {
                    return TopMostType.AutoChoose;
                }
                return TopMostType.BottomMost;
            }
            set
            {
                // UnDefine leaves the buttons unchanged.
                switch (value)
                {
                    // Each case sets all three buttons explicitly, not relying on the radio group,
                    // so the state is fully defined.
                    case TopMostType.Topmost:
                        radioButton_Always.Checked = true;
                        radioButton_Never.Checked = false;
                        radioButton_Playing.Checked = false;
                        break;
                    case TopMostType.NeverTopmost:
                        radioButton_Always.Checked = false;
                        radioButton_Never.Checked = true;
                        radioButton_Playing.Checked = false;
                        break;
                    case TopMostType.AutoChoose:
                        radioButton_Always.Checked = false;
                        radioButton_Never.Checked = false;
                        radioButton_Playing.Checked = true;
                        break;
                    // Clears all three buttons, which the getter then reads back as BottomMost.
                    case TopMostType.BottomMost:
                        radioButton_Always.Checked = false;
                        radioButton_Never.Checked = false;
                        radioButton_Playing.Checked = false;
                        break;
                }
            }
        }

        /// <summary>
        /// 设置或者读取显示窗口的X位置
        /// </summary>
        public int StartX
        {
            get
            {
                // Converts the decimal value to int; the designer range is -99999 to 99999.
                return (int)numericUpDown_StartX.Value;
            }
            set
            {
                // Unlike ScreenWidth and ScreenHeight, any exception from this assignment reaches
                // the caller.
                numericUpDown_StartX.Value = value;
            }
        }

        /// <summary>
        /// 设置或者读取显示窗口的Y位置
        /// </summary>
        public int StartY
        {
            get
            {
                return (int)numericUpDown_StartY.Value;
            }
            set
            {
                numericUpDown_StartY.Value = value;
            }
        }
        /// <summary>
        /// 设置或者读取显示窗口的宽度
        /// </summary>
        public int ScreenWidth
        {
            get
            {
                return (int)numericUpDown_Width.Value;
            }
            set
            {
                try
                {
                    // The designer range is 16 to 99999.
                    numericUpDown_Width.Value = value;
                }
                catch
                {
                    // If the assignment throws, for example for a value of 10 below the minimum of
                    // 16, the box falls back to 20, its designer default.
                    numericUpDown_Width.Value = 20;
                }
            }
        }

        /// <summary>
        /// 设置或者读取显示窗口的高度
        /// </summary>
        public int ScreenHeight
        {
            get
            {
                return (int)numericUpDown_Height.Value;
            }
            set
            {
                try
                {
                    numericUpDown_Height.Value = value;
                }
                catch
                {
                    numericUpDown_Height.Value = 20;
                }
            }
        }

        /// <summary>
        /// 获取或设置显示屏是否可见
        /// </summary>
        public bool IsScreenVisible
        {
            get
            {
                return checkBox_Visible.Checked;
            }
            set
            {
                checkBox_Visible.Checked = value;
            }
        }

        /// <summary>
        /// 显示屏对象是否锁定（锁定后，不能通过鼠标移动显示屏位置，显示屏大小-不可更改）
        /// </summary>
        public bool IsScreenLock
        {
            get
            {
                return checkBox_LockWnd.Checked;
            }
            set
            {
                checkBox_LockWnd.Checked = value;
            }
        }

        /// <summary>
        /// 读取或者设置显示屏的名称
        /// </summary>
        public string ScreenName
        {
            get
            {
                return textBox_ScreenName.Text;
            }
            set
            {
                // Assigning Text runs textBox_ScreenName_TextChanged right away, so a changed,
                // non-empty name also raises ScreenNameChanged from here. An empty name keeps the
                // last non-empty one as the fallback, as the box does.
                this.textBox_ScreenName.Text = value;

                if (!string.IsNullOrEmpty(value))
                {
                    _screenName = value;
                }
            }
        }

        /// <summary>
        /// 设置显示屏大小是否可修改
        /// </summary>
        public bool IsScreenSizeCanChange
        {
            set
            {
                // Writes the same two controls as the EnableScreen setter, so EnableScreen's
                // getter also reflects this setting.
                numericUpDown_Height.Enabled = value;
                numericUpDown_Width.Enabled = value;
            }
        }

        /// <summary>
        /// 实现桥接时的数据帧频
        /// </summary>
        public int FrameRate
        {
            get
            {
                return _frameRate;
            }
            set
            {
                // The value is stored even when it is not in the list. For example, 24 matches no
                // case, so the combo keeps its old selection while FrameRate returns 24. A listed
                // value selects its entry, and the change handler then writes the same number
                // back.
                _frameRate = value;
                switch (_frameRate)
                {
                    case 30:

                        comboBox_SenderFrameRate.SelectedIndex = 0;
                        break;
                    case 25:
                        comboBox_SenderFrameRate.SelectedIndex = 1;
                        break;
                    case 20:
                        comboBox_SenderFrameRate.SelectedIndex = 2;
                        break;
                    case 15:
                        comboBox_SenderFrameRate.SelectedIndex = 3;
                        break;
                    case 10:
                        comboBox_SenderFrameRate.SelectedIndex = 4;
                        break;
                }
            }
        }
        #endregion

        /// <summary>
        /// 设置或者读取显示屏幕矩形信息
        /// </summary>
        public Rectangle ScreenRect
        {
            get
            {
                // Built from the four boxes, each converted to int.
                return new Rectangle((int)numericUpDown_StartX.Value, (int)numericUpDown_StartY.Value, (int)numericUpDown_Width.Value, (int)numericUpDown_Height.Value);
            }
            set
            {
                // Assigned in the order X, Y, width, height with no fallback. If the width or
                // height assignment throws, X and Y have already been applied.
                numericUpDown_StartX.Value = value.X;
                numericUpDown_StartY.Value = value.Y;
                numericUpDown_Width.Value = value.Width;
                numericUpDown_Height.Value = value.Height;
            }
        }

        /// <summary>
        /// 屏幕使能
        /// </summary>
        public bool EnableScreen
        {
            get
            {
                // Reads only the width box; the setter and IsScreenSizeCanChange always set both
                // boxes together.
                return this.numericUpDown_Width.Enabled;
            }
            set
            {
                this.numericUpDown_Width.Enabled = value;
                this.numericUpDown_Height.Enabled = value;
            }

        }
        /// <summary>
        /// 屏幕的帧频设置是否有效
        /// </summary>
        public bool EnableFrameRate
        {
            get
            {
                return this.comboBox_SenderFrameRate.Enabled;
            }
            set
            {
                // The designer starts the combo disabled.
                this.comboBox_SenderFrameRate.Enabled = value;
            }

        }
        public UC_OneDispScreenInfo()
        {
            InitializeComponent();


            // Right after InitializeComponent the combo has no items, so the index is -1 and
            // becomes 0, which selects 30.
            int index = comboBox_SenderFrameRate.SelectedIndex;
            if (index == -1)
            {
                index = 0;
            }
            comboBox_SenderFrameRate.Items.Clear();
            for (int i = 0; i < _frameRateArray.Length; i++)
            {
                this.comboBox_SenderFrameRate.Items.Add(_frameRateArray[i]);
            }
            comboBox_SenderFrameRate.SelectedIndex = index;
            // Runs last, after the combo has been filled and its selection set.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }

        private void textBox_ScreenName_TextChanged(object sender, EventArgs e)
        {
            // Emptying the box puts back the last non-empty name. That assignment re-enters this
            // handler with non-empty text: clearing "Screen" restores "Screen", stores it again
            // and raises ScreenNameChanged.
            if (textBox_ScreenName.Text == "" || textBox_ScreenName.Text == null)
            {
                textBox_ScreenName.Text = _screenName;
            }
            else
            {
                _screenName = textBox_ScreenName.Text;
                if (ScreenNameChanged != null)
                {
                    ScreenNameChanged(this, e);
                }
            }
        }

        private void comboBox_SenderFrameRate_SelectedIndexChanged(object sender, EventArgs e)
        {

            // An index of -1 or any index outside 0 to 4 leaves _frameRate unchanged.
            switch (comboBox_SenderFrameRate.SelectedIndex)
            {
                case 0:
                    _frameRate = 30;
                    break;
                case 1:
                    _frameRate = 25;
                    break;
                case 2:
                    _frameRate = 20;
                    break;
                case 3:
                    _frameRate = 15;
                    break;
                case 4:
                    _frameRate = 10;
                    break;
            }
        }
    }
}
