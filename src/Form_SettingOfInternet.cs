/*
 * Edits the TCP receive settings held in SysConfig.sysData. Load fills the IP list with this
 * computer's IPv4 addresses, copies the stored values into the controls and then syncs which
 * controls are enabled. OK checks the IP and only then writes all the control values back, so an
 * invalid IP changes nothing. Cancel writes nothing.
 */
using System;
using System.Collections;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Windows.Forms;
using Nova.Resource.Language;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace GallaRex
{
    /// <summary>
    /// 内网(网络接收)设置: 启用TCP接收、监听的IP和端口、连接密码.
    /// 以确定关闭时把设置写入 SysConfig.sysData(由调用者保存).
    /// </summary>
    public partial class Form_SettingOfInternet : DevComponents.DotNetBar.Office2007Form
    {
        #region 字段

        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public Form_SettingOfInternet()
        {
            InitializeComponent();
        }

        #endregion

        #region 事件处理

        private void Form_SettingOfInternet_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(CustomMessageBox.LangFileName, this);
            MultiLanguageUtils.ReadLanguageResource(CustomMessageBox.LangFileName, this.Name + "_Info", ref this._langTable);

            // The list offers this computer's IPv4 addresses; an empty IP listens on all of them.
            this.comboBox_ListenIP.Items.Clear();
            // No adapter is skipped because of its status or type, and the Contains check makes an
            // address found on two adapters appear only once.
            foreach (NetworkInterface adapter in NetworkInterface.GetAllNetworkInterfaces())
            {
                foreach (UnicastIPAddressInformation address in adapter.GetIPProperties().UnicastAddresses)
                {
                    if (address.Address.AddressFamily == AddressFamily.InterNetwork
                        && !this.comboBox_ListenIP.Items.Contains(address.Address.ToString()))
                    {
                        this.comboBox_ListenIP.Items.Add(address.Address.ToString());
                    }
                }
            }

            SysConfigData data = SysConfig.sysData;
            this.checkBox_EnableTCP.Checked = data.IsEnableTCPReceive;
            this.comboBox_ListenIP.Text = data.TCPListenIP;
            // A stored port outside 1..65535, such as 0, shows as 1, and it is saved as 1 if the
            // user then confirms.
            this.numericUpDown_Port.Value = Math.Max(this.numericUpDown_Port.Minimum, Math.Min(this.numericUpDown_Port.Maximum, data.TCPListenPort));
            this.textBox_Password.Text = data.Password;
            // Called directly because setting Checked to a value it already has raises no
            // CheckedChanged; with TCP stored as off, the fields would otherwise stay enabled.
            this.checkBox_EnableTCP_CheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Only enables or disables the fields; OK still saves their values when TCP is off.
        /// </summary>
        private void checkBox_EnableTCP_CheckedChanged(object sender, EventArgs e)
        {
            bool enable = this.checkBox_EnableTCP.Checked;
            this.comboBox_ListenIP.Enabled = enable;
            this.numericUpDown_Port.Enabled = enable;
            this.textBox_Password.Enabled = enable;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            string ip = this.comboBox_ListenIP.Text.Trim();
            IPAddress address;
            if (ip.Length != 0 && (!IPAddress.TryParse(ip, out address) || address.AddressFamily != AddressFamily.InterNetwork))
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("InvalidIP", "IP地址无效，请重新输入!"));
                return;
            }

            SysConfigData data = SysConfig.sysData;
            // Every field is written together, after validation, so no partial update can happen.
            data.IsEnableTCPReceive = this.checkBox_EnableTCP.Checked;
            data.TCPListenIP = ip;
            data.TCPListenPort = (int)this.numericUpDown_Port.Value;
            data.Password = this.textBox_Password.Text;
            this.DialogResult = DialogResult.OK;
        }

        #endregion
    }
}
