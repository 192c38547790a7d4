/*
 * Edits a serial humiture sensor's port name, baud rate and device address. After construction the
 * caller assigns TempAndHumSensor to fill the controls, shows the dialog, and after an OK close
 * reads the property back. The OK handler keeps the dialog open until a port is entered and the
 * baud rate parses as a positive integer, so the getter's conversion is known to succeed after an
 * OK close.
 */
using System;
using System.Collections;
using System.IO.Ports;
using System.Windows.Forms;
using Nova.Class;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 温湿度探头设置: 串口、波特率和设备地址
    /// </summary>
    public partial class Form_HumitureSensorSetting : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        /// <summary>
        /// Filled in Load and used by the OK handler for its warning text, so it is set before any
        /// click can reach that handler.
        /// </summary>
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_HumitureSensorSetting()
        {
            InitializeComponent();
            // The list shows only the ports present at construction; a port attached later is not
            // offered until the dialog is created again.
            this.comboBox_PortName.Items.AddRange(SerialPort.GetPortNames());
        }

        #endregion

        #region 属性

        /// <summary>
        /// 传感器设置. 赋值时显示其设置(空或其他类型时显示默认设置); 读取时返回界面上的设置.
        /// </summary>
        public ITemerAndHumiditySensor TempAndHumSensor
        {
            get
            {
                // Each read builds a new object from the controls, so changing the returned sensor
                // has no effect on the dialog.
                SerialHumitureSensor sensor = new SerialHumitureSensor();
                sensor.PortName = this.comboBox_PortName.Text.Trim();
                sensor.BaudRate = Convert.ToInt32(this.comboBox_BaudRate.Text);
                sensor.Address = (int)this.numericUpDown_Address.Value;
                return sensor;
            }
            set
            {
                SerialHumitureSensor sensor = value as SerialHumitureSensor;
                if (sensor == null)
                {
                    sensor = new SerialHumitureSensor();
                }
                this.comboBox_PortName.Text = sensor.PortName;
                this.comboBox_BaudRate.Text = sensor.BaudRate.ToString();
                // The address is clamped to the control's range, because a NumericUpDown rejects a
                // value outside Minimum..Maximum; an address above Maximum shows as Maximum.
                this.numericUpDown_Address.Value = Math.Max(this.numericUpDown_Address.Minimum,
                    Math.Min(this.numericUpDown_Address.Maximum, sensor.Address));
            }
        }

        #endregion

        #region 事件处理

        private void Form_HumitureSensorSetting_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            int baudRate;
            // For example "9600" passes, while a blank port, or a baud text of "0", "-1" or "abc",
            // shows the warning and leaves DialogResult unset.
            if (this.comboBox_PortName.Text.Trim().Length == 0
                || !int.TryParse(this.comboBox_BaudRate.Text, out baudRate) || baudRate <= 0)
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidSetting", "请选择串口并输入有效的波特率!"));
                return;
            }
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
