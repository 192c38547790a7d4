/*
 * Dialog that sets the machine clock from a time value scraped from a web page, and holds the
 * auto-sync switch with its period in minutes. The immediate-sync button shows a progress dialog
 * while a thread-pool worker fetches the page up to three times. The worker parses the epoch
 * seconds found after baidu_time( and converts them to local time. It then hands the result back
 * to the UI thread, which closes the progress dialog, sets the clock and reports success or
 * failure. The static fetch and set methods do not depend on the form.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.Net;
using System.Text.RegularExpressions;
using System.IO;
using Nova.Runtime.InteropServices;
using SelmeTro.UI;
using Nova.Control;
using Nova.Windows.Forms;
using DevComponents.DotNetBar;
using Nova.Resource.Language;

namespace GallaRex
{
    public class Form_GetTimeFromNet : Office2007Form
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Button button_SetTime;
        private System.Windows.Forms.Button button_Cancel;
        private System.Windows.Forms.CheckBox checkBox_PeriodSetTime;
        private System.Windows.Forms.Label label_TimeUnit;
        private Nova.Control.NumericUpDownWithoutNull numericUpDown_TimePeriod;
        private System.Windows.Forms.Label label_Period;
        private System.Windows.Forms.Button button_OK;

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
        /// Enter starts immediate sync, since AcceptButton is button_SetTime, and Escape cancels.
        /// The period box starts disabled with range 5 to 360 and value 60 until the checkbox is
        /// ticked.
        /// </summary>
        private void InitializeComponent()
        {
            this.button_SetTime = new System.Windows.Forms.Button();
            this.button_Cancel = new System.Windows.Forms.Button();
            this.checkBox_PeriodSetTime = new System.Windows.Forms.CheckBox();
            this.label_TimeUnit = new System.Windows.Forms.Label();
            this.numericUpDown_TimePeriod = new Nova.Control.NumericUpDownWithoutNull();
            this.label_Period = new System.Windows.Forms.Label();
            this.button_OK = new System.Windows.Forms.Button();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimePeriod)).BeginInit();
            this.SuspendLayout();
            // 
            // button_SetTime
            // 
            this.button_SetTime.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_SetTime.AutoEllipsis = true;
            this.button_SetTime.Location = new System.Drawing.Point(8, 74);
            this.button_SetTime.Name = "button_SetTime";
            this.button_SetTime.Size = new System.Drawing.Size(108, 28);
            this.button_SetTime.TabIndex = 1;
            this.button_SetTime.Text = "立即对时";
            this.button_SetTime.UseVisualStyleBackColor = true;
            this.button_SetTime.Click += new System.EventHandler(this.button_SetTime_Click);
            // 
            // button_Cancel
            // 
            this.button_Cancel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.button_Cancel.AutoEllipsis = true;
            this.button_Cancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.button_Cancel.Location = new System.Drawing.Point(247, 74);
            this.button_Cancel.Name = "button_Cancel";
            this.button_Cancel.Size = new System.Drawing.Size(75, 28);
            this.button_Cancel.TabIndex = 2;
            this.button_Cancel.Text = "取消";
            this.button_Cancel.UseVisualStyleBackColor = true;
            // 
            // checkBox_PeriodSetTime
            // 
            this.checkBox_PeriodSetTime.AutoEllipsis = true;
            this.checkBox_PeriodSetTime.Location = new System.Drawing.Point(10, 6);
            this.checkBox_PeriodSetTime.Name = "checkBox_PeriodSetTime";
            this.checkBox_PeriodSetTime.Size = new System.Drawing.Size(323, 25);
            this.checkBox_PeriodSetTime.TabIndex = 5;
            this.checkBox_PeriodSetTime.Text = "自动对时";
            this.checkBox_PeriodSetTime.UseVisualStyleBackColor = true;
            this.checkBox_PeriodSetTime.Click += new System.EventHandler(this.checkBox_PeriodSetTime_Click);
            // 
            // label_TimeUnit
            // 
            this.label_TimeUnit.AutoEllipsis = true;
            this.label_TimeUnit.Location = new System.Drawing.Point(177, 36);
            this.label_TimeUnit.Name = "label_TimeUnit";
            this.label_TimeUnit.Size = new System.Drawing.Size(145, 25);
            this.label_TimeUnit.TabIndex = 8;
            this.label_TimeUnit.Text = "分";
            this.label_TimeUnit.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // numericUpDown_TimePeriod
            // 
            this.numericUpDown_TimePeriod.Enabled = false;
            this.numericUpDown_TimePeriod.Location = new System.Drawing.Point(103, 38);
            this.numericUpDown_TimePeriod.Maximum = new decimal(new int[] {
            360,
            0,
            0,
            0});
            this.numericUpDown_TimePeriod.Minimum = new decimal(new int[] {
            5,
            0,
            0,
            0});
            this.numericUpDown_TimePeriod.Name = "numericUpDown_TimePeriod";
            this.numericUpDown_TimePeriod.Size = new System.Drawing.Size(69, 21);
            this.numericUpDown_TimePeriod.TabIndex = 7;
            this.numericUpDown_TimePeriod.Value = new decimal(new int[] {
            60,
            0,
            0,
            0});
            // 
            // label_Period
            // 
            this.label_Period.AutoEllipsis = true;
            this.label_Period.Location = new System.Drawing.Point(28, 36);
            this.label_Period.Name = "label_Period";
            this.label_Period.Size = new System.Drawing.Size(81, 25);
            this.label_Period.TabIndex = 6;
            this.label_Period.Text = "对时周期:";
            this.label_Period.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // button_OK
            // 
            this.button_OK.AutoEllipsis = true;
            this.button_OK.Location = new System.Drawing.Point(144, 74);
            this.button_OK.Name = "button_OK";
            this.button_OK.Size = new System.Drawing.Size(75, 28);
            this.button_OK.TabIndex = 9;
            this.button_OK.Text = "确定";
            this.button_OK.UseVisualStyleBackColor = true;
            this.button_OK.Click += new System.EventHandler(this.button_OK_Click);
            // 
            // Form_GetTimeFromNet
            // 
            this.AcceptButton = this.button_SetTime;
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(218)))), ((int)(((byte)(234)))), ((int)(((byte)(255)))));
            this.CancelButton = this.button_Cancel;
            this.ClientSize = new System.Drawing.Size(334, 107);
            this.Controls.Add(this.button_OK);
            this.Controls.Add(this.label_TimeUnit);
            this.Controls.Add(this.numericUpDown_TimePeriod);
            this.Controls.Add(this.label_Period);
            this.Controls.Add(this.checkBox_PeriodSetTime);
            this.Controls.Add(this.button_Cancel);
            this.Controls.Add(this.button_SetTime);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "Form_GetTimeFromNet";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "网络对时";
            this.TopMost = true;
            this.Load += new System.EventHandler(this.Form_GetTimeFromNet_Load);
            this.Click += new System.EventHandler(this.Form_GetTimeFromNet_Click);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDown_TimePeriod)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        ///<summary>
        /// 自动对时
        /// </summary>
        public bool IsAutoSetTime
        {
            get { return this.checkBox_PeriodSetTime.Checked; }
            set 
            {
                this.checkBox_PeriodSetTime.Checked = value;
                // Setting Checked from code raises no Click, so the setter enables the period box
                // itself to keep both in step.
                this.numericUpDown_TimePeriod.Enabled = value;
            }
        }


        /// <summary>
        /// 自动对时周期
        /// </summary>
        public Int32 SetTimePeriod
        {
            // The decimal value is cast to Int32, dropping any fraction.
            get { return (Int32)this.numericUpDown_TimePeriod.Value; }
            set
            {
                // Any exception from the control, such as for a value outside 5 to 360, is
                // swallowed, so a rejected value leaves the setter quietly.
                try
                {
                    this.numericUpDown_TimePeriod.Value = value;
                }
                catch
                {
                }
            }
        }

        /// <summary>
        /// 网络中获取的当前时间
        /// </summary>
        private DateTime _curTimeFromNet;

        public Form_GetTimeFromNet()
        {
            InitializeComponent();

        }

        /// <summary>
        /// 从网络上获取时间
        /// </summary>
        /// <param name="netTime"></param>
        /// <returns></returns>
        public static bool GetNetStandardTime(out DateTime netTime)
        {
            // Gives the out parameter a value even when every attempt fails, so callers must check
            // the return value before using it.
            netTime = DateTime.Now;
            HttpWebRequest httpWebRequest = null;
            HttpWebResponse httpWebResponse = null;
            // Up to three attempts. Each exception is traced and the loop moves on, and false is
            // returned only after the third failure.
            for (int i = 0; i < 3; i++)
            {
                try
                {
                    //网络标准北京时间(GetBeiJingTime already gives local time)
                    netTime = GetBeiJingTime();

                    if (httpWebResponse != null)
                    {
                        httpWebResponse.Close();
                    }
                    if (httpWebRequest != null)
                    {
                        httpWebRequest.Abort();
                    }

                    Trace.WriteLine("时间获得：" + netTime.ToShortDateString());
                    return true;
                }
                catch (Exception e)
                {
                    Trace.WriteLine("GetNetStandardTime:" + e.Message);
                    continue;
                }
            }
            return false;
        }

        /// <summary>
        /// 根据网络时间校正系统时间
        /// </summary>
        /// <returns>false when the clock was not set</returns>
        public static bool AdjustLocalTime(DateTime time)
        {
            try
            {
                DateTime localTime = DateTime.Now.AddHours(0);
                localTime = localTime.AddMinutes(0);
                localTime = localTime.AddSeconds(2);
                APISystem.SystemTime dt = new APISystem.SystemTime();
                dt.wYear = (ushort)localTime.Year;
                dt.wMonth = (ushort)localTime.Month;
                dt.wDay = (ushort)localTime.Day;
                dt.wHour = (ushort)localTime.Hour;
                dt.wMinute = (ushort)localTime.Minute;
                dt.wSecond = (ushort)localTime.Second;

                APISystem.SystemTime t = new APISystem.SystemTime();
                APISystem.GetSystemTime(ref t);

                // Only the fields of time reach the native call, with milliseconds left at zero
                // and the value taken as local time. Its boolean result is returned as is, and any
                // exception gives false.
                APISystem.SystemTime sysTime = new APISystem.SystemTime();
                sysTime.wYear = (ushort)time.Year;
                sysTime.wMonth = (ushort)time.Month;
                sysTime.wDay = (ushort)time.Day;
                sysTime.wHour = (ushort)time.Hour;
                sysTime.wMinute = (ushort)time.Minute;
                sysTime.wSecond = (ushort)time.Second;
                return APISystem.SetLocalTime(ref sysTime);
            }
            catch 
            {
                return false;
            }
        }


        /// <summary>
        /// 获得北京在线时间
        /// </summary>
        /// <returns>北京在线时间</returns>
        public static DateTime GetBeiJingTime()
        {
            // 时间页地址: 环境变量GALLAREX_TIME_URL, 未设置时为百度时间页
            string timeUrl = Environment.GetEnvironmentVariable("GALLAREX_TIME_URL") ?? "https://open.baidu.com/special/time/";
            // The URL comes from the GALLAREX_TIME_URL environment variable when set.
            HttpWebRequest httpWebRequest = (HttpWebRequest)WebRequest.Create(timeUrl);

            //声明正式内容头
            httpWebRequest.Headers.Add("content", "text/html; charset=utf-8");
            // GetResponse throws on a network failure or an HTTP error status. The exception
            // leaves this method and counts as one failed attempt in GetNetStandardTime.
            HttpWebResponse httpWebResponse = (HttpWebResponse)httpWebRequest.GetResponse();//得到目标地址的内容
            Stream stream = httpWebResponse.GetResponseStream();//得到请求流
            //声明一个Stream流

            //用于接收数据
            StreamReader streamReader = new StreamReader(stream, System.Text.Encoding.GetEncoding("utf-8"));
            string tmpResponseText = streamReader.ReadToEnd();
            //关闭stream用于节省趟内存 
            stream.Dispose();
            //关闭streamReader
            streamReader.Dispose();
            //获取服务器返回的数据
            string timestampStr = GetRegexStr(tmpResponseText, "(?<=baidu_time\\().*?(?=\\))");
            // The regex returns only what lies between baidu_time( and the next ), e.g.
            // baidu_time(1234567890123) yields 1234567890123. Substring then keeps the first ten
            // digits, the whole seconds, and throws if the match is shorter.
            string dateStr = timestampStr.Substring(0, 10);


            DateTime dt = TimeZone.CurrentTimeZone.ToLocalTime(new DateTime(1970, 1, 1));
            // Appending seven zeros multiplies by 10^7, turning seconds into 100 ns ticks:
            // 1234567890 becomes 12345678900000000 ticks, i.e. 1234567890 s added to the
            // local-time epoch.
            long lTime = long.Parse(dateStr + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            return dt.Add(toNow);
        }

        /// <summary>
        /// 获得正则表达式搜索数据
        /// </summary>
        /// <param name="html">源码</param>
        /// <param name="regex">正则表达式</param>
        /// <returns></returns>
        private static string GetRegexStr(string html, string regex)
        {
            Regex regEngin = new Regex(regex);
            // Indexing [0] throws when the pattern is absent, so a page without the marker fails
            // that attempt.
            return regEngin.Matches(html)[0].Value;
        }

        #region 从互联网获取当前时间并对时
        /// <summary>
        /// 从网络获取时间
        /// </summary>
        /// <param name="processFrm"></param>
        /// <returns></returns>
        delegate void GetTimeFromNetDelegate(Form processFrm);

        /// <summary>
        /// 从网络获取时间
        /// </summary>
        private void GetTimeFromNet(Form processFrm)
        {
            // Runs on the worker thread. The out argument writes _curTimeFromNet before
            // SetTimeGotResult reads it, and after a failed fetch the value is ignored.
            SetTimeGotResult(processFrm, GetNetStandardTime(out _curTimeFromNet));
        }

        delegate void SetTimeGotResultDelegate(Form processFrm, bool bRes);

        /// <summary>
        /// 设置时间获取结果
        /// </summary>
        /// <param name="bRes"></param>
        private void SetTimeGotResult(Form processFrm, bool bRes)
        {
            // Called on the worker thread, this is false, so the method re-enters itself on the UI
            // thread through Invoke below.
            if (!InvokeRequired)
            {
                // Setting DialogResult on the modal progress dialog makes its ShowDialog in
                // button_SetTime_Click return, after which the using block disposes it.
                processFrm.DialogResult = DialogResult.OK;
                // Short-circuit: the clock is set only when the fetch succeeded.
                if (bRes && AdjustLocalTime(_curTimeFromNet))
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("SetTimeSucceed", "对时完成!"));
                }
                else
                {
                    CustomMessageBox.ShowCustomMessageBox(this, FormMain.GetLangInfoText("SetTimeFailed", "对时失败!"));
                }
            }
            else
            {
                try
                {
                    SetTimeGotResultDelegate d = SetTimeGotResult;
                    // Invoke blocks the worker until the UI thread has run this method.
                    // Exceptions, e.g. when the form's handle no longer exists, are dropped, and
                    // no message appears.
                    Invoke(d, processFrm, bRes);
                }
                catch
                {
                }
            }
        }
        #endregion

        /// <summary>
        /// 立即对时
        /// </summary>
        private void button_SetTime_Click(object sender, EventArgs e)
        {
            using (Form_ShowProcess processFrm = new Form_ShowProcess())
            {
                processFrm.TopMost = true;
                processFrm.ProcessInfo = FormMain.GetLangInfoText("SettingTime", "正在获取时间，请稍后......");
                processFrm.Font = this.Font;
                //从网络中获取时间信息
                GetTimeFromNetDelegate d = GetTimeFromNet;
                // BeginInvoke runs GetTimeFromNet on a thread-pool thread. The worker's Invoke is
                // served only once this handler reaches ShowDialog and the UI pumps messages
                // again, so the close request cannot arrive before the dialog is shown.
                d.BeginInvoke(processFrm, null, null);
                processFrm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 切换自动对时
        /// </summary>
        private void checkBox_PeriodSetTime_Click(object sender, EventArgs e)
        {
            // Keeps the period box usable only while auto sync is ticked.
            this.numericUpDown_TimePeriod.Enabled = this.checkBox_PeriodSetTime.Checked;
        }

        private void button_OK_Click(object sender, EventArgs e)
        {
            // Unlike button_Cancel, this button has no DialogResult set in the designer, so it
            // closes the dialog here.
            this.DialogResult = DialogResult.OK;
        }

        private void Form_GetTimeFromNet_Click(object sender, EventArgs e)
        {
            this.label_Period.Focus();
        }

        private void Form_GetTimeFromNet_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
