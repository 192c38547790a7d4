/*
 * Tip dialog that explains the three playback plan modes and offers a checkbox to stop further
 * tips. On load it reads the form's language section into the controls and the info section into a
 * hashtable. It then builds the tip text from that table. The caller presets or reads the checkbox
 * through NoShowTip, and the acknowledgement button only closes the form.
 */
using System;
using System.Drawing;
using System.Collections;
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.DotNetBar;
using Nova.Resource.Language;
using SelmeTro.Common;

namespace GallaRex
{
    public class Form_TipForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Filled by Updatelanguage through a ref argument; it stays null until Load runs.
        /// </summary>
        private System.Collections.Hashtable _hsLanTable;    //记载tips窗体里的语言信息
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label_YouKonw;
        private System.Windows.Forms.Button button_IKnow;
        private System.Windows.Forms.CheckBox checkBox_NotTip;
        private System.Windows.Forms.TextBox textBox_tips;

        /// <summary>
        /// 构造函数
        /// </summary>
        public Form_TipForm()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backed directly by the checkbox, so the value is whatever the user left ticked.
        /// </summary>
        public bool NoShowTip
        {
            set
            {
                checkBox_NotTip.Checked = value;
            }
            get
            {
                return checkBox_NotTip.Checked;
            }
        }

        /// <summary>
        /// 多语言化
        /// </summary>
        private void Updatelanguage()
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, "Form_TipForm", this);
            // The info section holds the separate tip strings used by Load, not control captions.
            MultiLanguageUtils.ReadLanguageResource(FormMain.LangFilePath, "Form_TipForm_Info", ref _hsLanTable);
        }

        /// <summary>
        /// 确定
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void button_IKnow_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 文本框内的tips
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form_TipForm_Load(object sender, EventArgs e)
        {
            // This call must come first, because the text below reads _hsLanTable, which this call
            // fills.
            Updatelanguage();

            // Each key comes with the same text that InitializeComponent places in the box, and
            // the five parts are joined with a blank line between each pair.
            textBox_tips.Text =    ResourceFromHashtable.GetLangText(_hsLanTable, "TipText",   "SelmeTro拥有三种播放方案模式：") + "\r\n\r\n" +
                                   ResourceFromHashtable.GetLangText(_hsLanTable, "TipTextFirst", "1. 无时段播放方案：结构为：页面-窗口-媒体；") + "\r\n\r\n" +
                                   ResourceFromHashtable.GetLangText(_hsLanTable, "TipTextSecond",  "2. 多时段播放方案：结构为：时段-页面-窗口-媒体；")+ "\r\n\r\n" +
                                   ResourceFromHashtable.GetLangText(_hsLanTable, "TipTextThird","3. 页面优先播放方案：结构为：复合媒体-复合媒体-复合媒体；")+ "\r\n\r\n" +
                                   ResourceFromHashtable.GetLangText(_hsLanTable, "TipTextFunction", "三种模式的切换请在主菜单“设置”下点击“切换播放方案模式”；");

        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region 窗体代码

        private void InitializeComponent()
        {
            this.label_YouKonw = new System.Windows.Forms.Label();
            this.button_IKnow = new System.Windows.Forms.Button();
            this.checkBox_NotTip = new System.Windows.Forms.CheckBox();
            this.textBox_tips = new System.Windows.Forms.TextBox();
            this.SuspendLayout();
            // 
            // label_YouKonw
            // 
            this.label_YouKonw.AutoEllipsis = true;
            this.label_YouKonw.BackColor = System.Drawing.Color.Transparent;
            this.label_YouKonw.Font = new System.Drawing.Font("宋体", 10.5F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.label_YouKonw.ForeColor = System.Drawing.Color.Blue;
            this.label_YouKonw.Location = new System.Drawing.Point(12, 19);
            this.label_YouKonw.Name = "label_YouKonw";
            this.label_YouKonw.Size = new System.Drawing.Size(466, 23);
            this.label_YouKonw.TabIndex = 2;
            this.label_YouKonw.Text = "您知道吗？";
            this.label_YouKonw.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_IKnow
            // 
            this.button_IKnow.Location = new System.Drawing.Point(393, 232);
            this.button_IKnow.Name = "button_IKnow";
            this.button_IKnow.Size = new System.Drawing.Size(85, 25);
            this.button_IKnow.TabIndex = 8;
            this.button_IKnow.Text = "我知道了";
            this.button_IKnow.UseVisualStyleBackColor = true;
            this.button_IKnow.Click += new System.EventHandler(this.button_IKnow_Click);
            // 
            // checkBox_NotTip
            // 
            this.checkBox_NotTip.AutoEllipsis = true;
            this.checkBox_NotTip.BackColor = System.Drawing.Color.Transparent;
            this.checkBox_NotTip.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.checkBox_NotTip.ForeColor = System.Drawing.Color.Blue;
            this.checkBox_NotTip.Location = new System.Drawing.Point(15, 237);
            this.checkBox_NotTip.Name = "checkBox_NotTip";
            this.checkBox_NotTip.Size = new System.Drawing.Size(202, 20);
            this.checkBox_NotTip.TabIndex = 7;
            this.checkBox_NotTip.Text = "不再提示";
            this.checkBox_NotTip.UseVisualStyleBackColor = false;
            // 
            // textBox_tips
            // 
            this.textBox_tips.Location = new System.Drawing.Point(15, 55);
            this.textBox_tips.Multiline = true;
            this.textBox_tips.Name = "textBox_tips";
            this.textBox_tips.Size = new System.Drawing.Size(463, 161);
            this.textBox_tips.TabIndex = 11;
            this.textBox_tips.Text = "SelmeTro拥有三种播放方案模式：\r\n\r\n1. 无时段播放方案：结构为：页面-窗口-媒体；\r\n\r\n2. 多时段播放方案：结构为：时段-页面-窗口-媒体；\r\n\r\n3. 页面优先播放方案：结构为：复合媒体-复合媒体-复合媒体；\r\n\r\n三种模式的切换请在主菜单“设置”下点击“切换播放方案模式”；";
            // 
            // Form_TipForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(194, 217, 247);
            this.ClientSize = new System.Drawing.Size(502, 273);
            this.Controls.Add(this.textBox_tips);
            this.Controls.Add(this.button_IKnow);
            this.Controls.Add(this.checkBox_NotTip);
            this.Controls.Add(this.label_YouKonw);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_TipForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "提示窗";
            this.Load += new System.EventHandler(this.Form_TipForm_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
