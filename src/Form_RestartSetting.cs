/*
 * Dialog that edits a timed restart: a checkbox turns it on and a time picker holds the time of
 * day. The caller sets both properties before showing it and reads them back after OK. The
 * designer gives OK and Cancel their dialog results and wires the checkbox to the handler below.
 */
using System;
using System.Windows.Forms;

namespace GallaRex
{
    public partial class Form_RestartSetting : DevComponents.DotNetBar.Office2007Form
    {
        #region 构造函数

        public Form_RestartSetting()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        public bool IsRestartAtTime
        {
            set
            {
                this.checkBox_RestartSomeTime.Checked = value;
                // The time picker is enabled only while restart at time is on.
                this.dateTimePicker_RetartTime.Enabled = value;
            }
            get
            {
                return this.checkBox_RestartSomeTime.Checked;
            }
        }
        public TimeSpan RestartTime
        {
            set
            {
                // Only hours, minutes and seconds are copied onto a fixed day, and the getter
                // returns TimeOfDay, so a value of 1 day 2:30:00 comes back as 02:30:00.
                this.dateTimePicker_RetartTime.Value = new DateTime(2011, 1, 1,
                    value.Hours, value.Minutes, value.Seconds);
            }
            get
            {
                return this.dateTimePicker_RetartTime.Value.TimeOfDay;
            }
        }

        #endregion

        #region 事件处理

        private void checkBox_RestartSomeTime_CheckedChanged(object sender, EventArgs e)
        {
            // Keeps the picker's enabled state in step when the user toggles the box, as the
            // setter does in code.
            this.dateTimePicker_RetartTime.Enabled = this.checkBox_RestartSomeTime.Checked;
        }

        #endregion
    }
}
