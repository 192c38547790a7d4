/*
 * User control for how many days play logs are kept, held in a NumericUpDown with range 1 to 3650
 * and default 30.
 */
using System;
using System.Windows.Forms;

namespace GallaRex
{
    /// <summary>
    /// 播放日志设置: 日志保存天数
    /// </summary>
    public partial class UC_PlaySetting_Log : UserControl
    {
        public UC_PlaySetting_Log()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 播放日志的有效天数; 超出范围的值取最近的边界
        /// </summary>
        public int LogValidDays
        {
            get { return (int)this.numericUpDown_LogValidDays.Value; }
            set
            {
                // NumericUpDown.Value throws outside Minimum..Maximum, so the value is clamped
                // first: 0 becomes 1, 5000 becomes 3650.
                this.numericUpDown_LogValidDays.Value = Math.Max(this.numericUpDown_LogValidDays.Minimum,
                    Math.Min(this.numericUpDown_LogValidDays.Maximum, value));
            }
        }
    }
}
