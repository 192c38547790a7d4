/*
 * Dialog that lists the machine's Ethernet-type network adapters by description and shows the
 * chosen one's link speed in bps, Kbps, Mbps or Gbps. On load it collects the adapters, fills the
 * drop-down in the same order and selects the first, which triggers the speed display. The adapter
 * list and the drop-down items share indexes, and the selection handler depends on that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;


namespace GallaRex.SettingForm
{
    using System.Net.NetworkInformation;
    using Nova.Resource.Language;
    using DevComponents.DotNetBar;

    public class Form_SpeedOfNetWork : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox comboBox_Interfaces;
        private System.Windows.Forms.Label label_NetWorkCardName;
        private System.Windows.Forms.Label toolStripMenuItem_NetCardSpeed;
        private System.Windows.Forms.Label label_NetSpeed;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// DropDownList style blocks typed entries, so SelectedIndex always names a listed adapter
        /// or is -1. label_NetSpeed shows 0 Mbps until one is picked.
        /// </summary>
        private void InitializeComponent()
        {
            this.comboBox_Interfaces = new System.Windows.Forms.ComboBox();
            this.label_NetWorkCardName = new System.Windows.Forms.Label();
            this.toolStripMenuItem_NetCardSpeed = new System.Windows.Forms.Label();
            this.label_NetSpeed = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // comboBox_Interfaces
            // 
            this.comboBox_Interfaces.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.comboBox_Interfaces.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_Interfaces.FormattingEnabled = true;
            this.comboBox_Interfaces.Location = new System.Drawing.Point(12, 56);
            this.comboBox_Interfaces.Name = "comboBox_Interfaces";
            this.comboBox_Interfaces.Size = new System.Drawing.Size(384, 20);
            this.comboBox_Interfaces.TabIndex = 0;
            this.comboBox_Interfaces.SelectedIndexChanged += new System.EventHandler(this.comboBox_Interfaces_SelectedIndexChanged);
            // 
            // label_NetWorkCardName
            // 
            this.label_NetWorkCardName.AutoEllipsis = true;
            this.label_NetWorkCardName.Location = new System.Drawing.Point(12, 30);
            this.label_NetWorkCardName.Name = "label_NetWorkCardName";
            this.label_NetWorkCardName.Size = new System.Drawing.Size(384, 22);
            this.label_NetWorkCardName.TabIndex = 1;
            this.label_NetWorkCardName.Text = "网卡名称:";
            // 
            // toolStripMenuItem_NetCardSpeed
            // 
            this.toolStripMenuItem_NetCardSpeed.AutoEllipsis = true;
            this.toolStripMenuItem_NetCardSpeed.Location = new System.Drawing.Point(10, 87);
            this.toolStripMenuItem_NetCardSpeed.Name = "toolStripMenuItem_NetCardSpeed";
            this.toolStripMenuItem_NetCardSpeed.Size = new System.Drawing.Size(386, 24);
            this.toolStripMenuItem_NetCardSpeed.TabIndex = 2;
            this.toolStripMenuItem_NetCardSpeed.Text = "网卡速度:";
            // 
            // label_NetSpeed
            // 
            this.label_NetSpeed.AutoEllipsis = true;
            this.label_NetSpeed.Location = new System.Drawing.Point(12, 115);
            this.label_NetSpeed.Name = "label_NetSpeed";
            this.label_NetSpeed.Size = new System.Drawing.Size(384, 26);
            this.label_NetSpeed.TabIndex = 3;
            this.label_NetSpeed.Text = "0 Mbps";
            // 
            // Form_SpeedOfNetWork
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(194)))), ((int)(((byte)(217)))), ((int)(((byte)(247)))));
            this.ClientSize = new System.Drawing.Size(408, 183);
            this.Controls.Add(this.label_NetSpeed);
            this.Controls.Add(this.toolStripMenuItem_NetCardSpeed);
            this.Controls.Add(this.label_NetWorkCardName);
            this.Controls.Add(this.comboBox_Interfaces);
            this.DoubleBuffered = true;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_SpeedOfNetWork";
            this.ShowIcon = false;
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "查看网卡速度";
            this.Load += new System.EventHandler(this.Form_SpeedOfNetWork_Load);
            this.ResumeLayout(false);

        }

        #endregion

        /// <summary>
        /// 所有可用网卡的信息
        /// </summary>
        private List<NetworkInterface> _validInterfaces = new List<NetworkInterface>();

        public Form_SpeedOfNetWork()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 获取所有可用的网卡
        /// </summary>
        /// <returns></returns>
        public List<NetworkInterface> GetValidInterface()
        {
            // Keeps only the five Ethernet interface types, so wireless, loopback and tunnel
            // adapters are left out. The result is an empty list, not null, when none match.
            List<NetworkInterface> validInterfaces = new List<NetworkInterface>();

            NetworkInterface[] nics = NetworkInterface.GetAllNetworkInterfaces();
            if (nics != null)
            {
                for (int i = 0; i < nics.Length; i++)
                {
                    if (nics[i].NetworkInterfaceType == NetworkInterfaceType.Ethernet
                        || nics[i].NetworkInterfaceType == NetworkInterfaceType.Ethernet3Megabit
                        || nics[i].NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx
                        || nics[i].NetworkInterfaceType == NetworkInterfaceType.FastEthernetT
                        || nics[i].NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)
                    {
                        validInterfaces.Add(nics[i]);
                    }
                }
            }

            return validInterfaces;
        }

        private void Form_SpeedOfNetWork_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
            //获取可用网卡
            _validInterfaces = GetValidInterface();

            //显示可用网卡
            for (int i = 0; i < _validInterfaces.Count; i++)
            {
                // Added in list order, so item i describes _validInterfaces[i].
                this.comboBox_Interfaces.Items.Add(_validInterfaces[i].Description);
            }

            //默认选择第一张网卡
            if (this.comboBox_Interfaces.Items.Count > 0)
            {
                // Setting SelectedIndex raises SelectedIndexChanged, so the speed shows at once.
                // With no adapters, the label keeps its designer text.
                this.comboBox_Interfaces.SelectedIndex = 0;
            }
        }

        private void comboBox_Interfaces_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when nothing is chosen, which would otherwise index the list out
            // of range.
            if (this.comboBox_Interfaces.SelectedIndex >= 0 && this.comboBox_Interfaces.Items.Count > 0)
            {
                string szSpeed = "";
                // NetworkInterface.Speed is in bits per second. For 100000000, the Gbps step gives
                // 0.1, below 1, and the Mbps step gives 100, so the label reads "100.0Mbps".
                long speed = _validInterfaces[this.comboBox_Interfaces.SelectedIndex].Speed;
                double tmpSpeed = 0;
                // Divided as doubles, so the "f1" text keeps the fraction: 2500000000 gives "2.5Gbps".
                if ((tmpSpeed = speed / 1000000000.0) >= 1)
                {
                    szSpeed = tmpSpeed.ToString("f1") + "Gbps";
                }
                else if ((tmpSpeed = speed / 1000000.0) >= 1)
                {
                    szSpeed = tmpSpeed.ToString("f1") + "Mbps";
                }
                else if ((tmpSpeed = speed / 1000.0) >= 1)
                {
                    szSpeed = tmpSpeed.ToString("f1") + "Kbps";
                }
                else
                {
                    // Below 1000 the raw count is shown, and "f1" on a long still adds one
                    // decimal: 512 gives "512.0bps".
                    szSpeed = speed.ToString("f1") + "bps";
                }
                this.label_NetSpeed.Text = szSpeed;
            }
        }
    }
}
