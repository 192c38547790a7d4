/*
 * Runs one recording at a time as a small state machine whose state only ShowState sets. Start
 * checks the inputs, makes sure the service runs and the card port is known, and fixes the
 * duration. It then asks the main window to play the content under a fresh tag. The play
 * completion, or its absence, starts the delay timer, and the delay tick writes "start" to every
 * card and reads each card back. Read results arrive off the UI thread, are counted in one shared
 * CardStateReading, and the last one is marshalled to the UI to decide the shown state. Reaching
 * Recording arms the duration timer, which calls StopRecord.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Windows.Forms;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.LCT.Message.Client;
using Nova.Message.Common;
using Nova.Resource.Language;
using Nova.Systems;
using Nova.Windows.Forms;
using SelmeTro.Common;

namespace Nova.LCT
{
    /// <summary>
    /// 录像控制: 录像由LED服务后的MT300/MT310接收卡完成. 用户选择录制一个时段(按时段)或一个时段中的
    /// 一个页面(按页面); 开始时先请主窗口播放所选内容, 画面出现并经过录像延时后, 经LED服务写接收卡的录像
    /// 寄存器开始录像, 读回卡的录像状态并显示; 到所选内容的时长或用户停止时停止录像.
    /// </summary>
    public partial class Form_RecordVideo : DevComponents.DotNetBar.Office2007Form
    {
        #region 常量

        /// <summary>
        /// Passed as the timeout of every card write and read request.
        /// </summary>
        private const int WaitTime = 1000;                      // 读写接收卡的超时(毫秒)
        private const string RecordTag = "SelmeTro#Record";     // 录像寄存器读写的tag

        #endregion

        #region 类型

        /// <summary>
        /// Normal path: Idle, WaitingForPlay, Starting, Recording, Stopping, Stopped. Failed can be
        /// entered from any step, and a new Start is allowed again once the state is not busy.
        /// </summary>
        private enum RecordState
        {
            Idle,
            WaitingForPlay,
            Starting,
            Recording,
            Stopping,
            Stopped,
            Failed
        }

        /// <summary>
        /// 一次对各接收卡录像状态的读取(写开始/停止后, 或单独刷新)
        /// </summary>
        private class CardStateReading
        {
            /// <summary>
            /// Null for a refresh that only reads; otherwise the value written to every card before
            /// reading.
            /// </summary>
            public bool? SetRecording;
            /// <summary>
            /// Starts at the card count and is decremented once per completed read, under a lock on
            /// this object; the completion that brings it to 0 shows the result.
            /// </summary>
            public int Pending;
            /// <summary>
            /// Compared with the card count: only all cards recording counts as recording.
            /// </summary>
            public int RecordingCount;
            /// <summary>
            /// Set by any read that fails or cannot be parsed, and it takes precedence over the
            /// counts.
            /// </summary>
            public bool Failed;
        }

        /// <summary>
        /// The handler fills in the args before returning; playCompleted may be called later,
        /// possibly from another thread, or even before the handler returns.
        /// </summary>
        public delegate void PlaySpeciPlaylistDelegate(object sender, PlaySpeciResultArgs args, EventHandler<PlaySpeciResultArgs> playCompleted);

        /// <summary>
        /// Passed by ref so the handler can fill in Result and SegmentTime for the caller.
        /// </summary>
        public delegate void GetTimeSegmentTimeDelegate(object sender, ref TimeSegmentTimeArgs args);

        #endregion

        #region 字段

        private readonly LCTServerMessageProxy _serverProxy;
        private readonly string _serverExePath;
        private readonly int _playWaitSeconds;
        /// <summary>
        /// Empty until ReadRecordPort finds a port or a network notification supplies one; Start
        /// refuses to record while it stays empty.
        /// </summary>
        private string _comName = "";
        private Hashtable _langTable;
        /// <summary>
        /// Key order also defines the segment index sent to the main window, and the order of the
        /// time combo box.
        /// </summary>
        private Dictionary<string, Dictionary<string, TimeSpan>> _timeDurationDic = new Dictionary<string, Dictionary<string, TimeSpan>>();
        private RecordState _state = RecordState.Idle;
        /// <summary>
        /// RecordTag followed by the request number, so each Start has its own tag.
        /// </summary>
        private string _playTag = "";
        /// <summary>
        /// Incremented on every Start, so a late completion from an earlier request carries another
        /// tag and is ignored.
        /// </summary>
        private int _requestNo;
        /// <summary>
        /// Set by Start's parsing; cards are addressed with indices 0 to count minus 1.
        /// </summary>
        private int _scanerCount = 1;
        /// <summary>
        /// Zero means no automatic stop: recording continues until the user stops it or the window
        /// closes.
        /// </summary>
        private TimeSpan _recordDuration;

        #endregion

        #region 事件

        /// <summary>
        /// 请主窗口播放所选内容: 处理者填入 IsSetPlayFlag/PlayResult, 画面出现后调用 playCompleted
        /// </summary>
        public event PlaySpeciPlaylistDelegate PlaySpeciPlaylistEvent;

        /// <summary>
        /// 向主窗口查询一个时段的时长
        /// </summary>
        public event GetTimeSegmentTimeDelegate GetTimeSegmentTimeEvent;

        #endregion

        #region 构造函数

        /// <param name="serverProxy">连接LED服务的代理</param>
        /// <param name="serverExePath">LED服务程序</param>
        /// <param name="playWaitSeconds">请求播放后等待画面出现的秒数</param>
        public Form_RecordVideo(LCTServerMessageProxy serverProxy, string serverExePath, int playWaitSeconds)
        {
            // Must run first, because the saved settings below are written into the controls it
            // creates.
            InitializeComponent();
            this._serverProxy = serverProxy;
            this._serverExePath = serverExePath;
            this._playWaitSeconds = playWaitSeconds;

            // The log settings are kept in the system settings; the main window stores them back when this window closes.
            GallaRex.RecordConfigInfo recordInfo = GallaRex.SysConfig.sysData == null ? null : GallaRex.SysConfig.sysData.RecordInfo;
            // Without saved settings the designer defaults stay in the controls (delay 1000 ms, 2
            // cards).
            if (recordInfo != null)
            {
                this.checkBox_WriteToLog.Checked = recordInfo.IsWriteToLog;
                this.textBox_LogPath.Text = recordInfo.LogPath;
                this.textBox_ScanerCount.Text = recordInfo.LogScanerCount;
                this.textBox_DelayTime.Text = recordInfo.RecordDelayTime;
            }
            // Called directly so the dependent controls are enabled correctly even when loading
            // the settings raised no change event.
            this.radioButton_RecordType_CheckedChanged(this, EventArgs.Empty);
            this.checkBox_WriteToLog_CheckedChanged(this, EventArgs.Empty);
            // An early attempt only; if it finds nothing, Start tries again.
            this.ReadRecordPort();
        }

        #endregion

        #region 属性

        /// <summary>
        /// 录制的显示屏(显示屏列表中的序号)
        /// </summary>
        public int ScreenIndex { get; set; }

        public RecordTypeEnum RecordType
        {
            // Anything other than page mode counts as recording the whole time segment.
            get { return this.radioButton_RecordPage.Checked ? RecordTypeEnum.RecordPage : RecordTypeEnum.RecordPlayProgram; }
        }

        /// <summary>
        /// 录制的时段名
        /// </summary>
        public string RecordTimeName
        {
            get { return this.comboBox_Time.Text.Trim(); }
        }

        /// <summary>
        /// 录制的页面名(标牌方案为从1开始的页号)
        /// </summary>
        public string RecordPageName
        {
            get { return this.comboBox_Page.Text.Trim(); }
        }

        /// <summary>
        /// 各时段各页面的时长(时段名 -> 页面名 -> 时长)
        /// </summary>
        public Dictionary<string, Dictionary<string, TimeSpan>> TimeDurationDic
        {
            get { return this._timeDurationDic; }
            set
            {
                // Null becomes an empty dictionary, so later lookups never meet null.
                this._timeDurationDic = value ?? new Dictionary<string, Dictionary<string, TimeSpan>>();
                this.comboBox_Time.Items.Clear();
                foreach (string timeName in this._timeDurationDic.Keys)
                {
                    this.comboBox_Time.Items.Add(timeName);
                }
                if (this.comboBox_Time.Items.Count > 0)
                {
                    // Setting the index raises SelectedIndexChanged, which fills the page list for
                    // that segment.
                    this.comboBox_Time.SelectedIndex = 0;
                }
                else
                {
                    this.comboBox_Time.Text = "";
                    this.comboBox_Page.Items.Clear();
                }
            }
        }

        /// <summary>
        /// 画面出现后到开始录像的延时(毫秒)
        /// </summary>
        public string RecordDelayTime
        {
            get { return this.textBox_DelayTime.Text.Trim(); }
            set { this.textBox_DelayTime.Text = value; }
        }

        public bool IsWriteToLogFile
        {
            get { return this.checkBox_WriteToLog.Checked; }
        }

        /// <summary>
        /// 录像日志文件
        /// </summary>
        public string LogPath
        {
            get { return this.textBox_LogPath.Text.Trim(); }
        }

        /// <summary>
        /// 录像的接收卡数(网口上从第一张起)
        /// </summary>
        public string ScanerCount
        {
            get { return this.textBox_ScanerCount.Text.Trim(); }
        }

        #endregion

        #region 公共方法

        public void UpdateLanguage(string langFileName)
        {
            MultiLanguageUtils.UpdateLanguage(langFileName, this);
            // Reloads the texts used by ShowState, which then rewrites the state label in the new
            // language.
            MultiLanguageUtils.ReadLanguageResource(langFileName, this.Name + "_Info", ref this._langTable);
            this.ShowState(this._state, "");
        }

        /// <summary>
        /// 网线重新接通: 记下接收卡所在的串口, 从卡上重新读取录像状态
        /// </summary>
        public void SetNetStateNewCommonData(CommonData e)
        {
            if (e == null)
            {
                return;
            }
            // Network notifications arrive on another thread, so the work is queued onto the
            // window thread.
            this.RunOnUI(delegate
            {
                if (!string.IsNullOrEmpty(e.ComName))
                {
                    this._comName = e.ComName;
                }
                // A start or stop that is still waiting for its own card replies is left alone, so
                // a refresh result is not applied in the middle of it.
                if (this._state == RecordState.Recording || this._state == RecordState.Idle || this._state == RecordState.Stopped)
                {
                    // Null writes nothing and only reads the cards' current recording state.
                    this.SendCardRequests(null);
                }
            });
        }

        #endregion

        #region 事件处理

        private void Form_RecordVideo_Load(object sender, EventArgs e)
        {
            // UpdateLanguage may already have been called by the owner before the window was
            // shown; only otherwise is the default language file used.
            if (this._langTable == null)
            {
                this.UpdateLanguage(CustomMessageBox.LangFileName);
            }
        }

        private void radioButton_RecordType_CheckedChanged(object sender, EventArgs e)
        {
            this.comboBox_Page.Enabled = this.radioButton_RecordPage.Checked;
        }

        private void checkBox_WriteToLog_CheckedChanged(object sender, EventArgs e)
        {
            this.textBox_LogPath.Enabled = this.checkBox_WriteToLog.Checked;
        }

        private void comboBox_Time_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Cleared even when the segment is unknown, so pages from the previous segment never
            // stay listed.
            this.comboBox_Page.Items.Clear();
            Dictionary<string, TimeSpan> pages;
            if (this._timeDurationDic.TryGetValue(this.RecordTimeName, out pages))
            {
                foreach (string pageName in pages.Keys)
                {
                    this.comboBox_Page.Items.Add(pageName);
                }
            }
            if (this.comboBox_Page.Items.Count > 0)
            {
                this.comboBox_Page.SelectedIndex = 0;
            }
        }

        private void button_Start_Click(object sender, EventArgs e)
        {
            int delay;
            // The delay is checked first; 0 is accepted and later becomes a 1 ms timer.
            if (!int.TryParse(this.RecordDelayTime, out delay) || delay < 0)
            {
                this.ShowMessage("DelayTimeInvalid", "录像延时须为不小于0的毫秒数!");
                return;
            }
            // Parsed straight into the field used by every card loop; the upper bound keeps the
            // highest index, count minus 1, within the ushort card index.
            if (!int.TryParse(this.ScanerCount, out this._scanerCount) || this._scanerCount < 1 || this._scanerCount > ushort.MaxValue)
            {
                this.ShowMessage("ScanerCountInvalid", "接收卡数须为大于0的整数!");
                return;
            }
            if (this.RecordType == RecordTypeEnum.RecordPage && this.RecordPageName.Length == 0)
            {
                this.ShowMessage("SelectPage", "请选择录制的页面!");
                return;
            }
            if (this.IsWriteToLogFile && this.LogPath.Length == 0)
            {
                this.ShowMessage("LogPathEmpty", "请输入录像日志文件!");
                return;
            }
            // Tries to start the service if it is not running, and gives up only if that fails.
            if (!MarsServerProvider.IsRunning && !MarsServerProvider.Start())
            {
                CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText("ServiceNotRunning", "LED服务未运行:") + " " + this._serverExePath);
                return;
            }
            // The port is looked up again only when it is still unknown.
            if (this._comName.Length == 0 && !this.ReadRecordPort())
            {
                this.ShowMessage("NoRecordCard", "没有连接录像接收卡!");
                return;
            }

            // The duration is fixed here, so changing the selection during recording does not
            // affect when it stops.
            this._recordDuration = this.GetRecordDuration();
            // A timer interval must be positive, so a delay of 0 becomes 1 ms.
            this.timer_Delay.Interval = Math.Max(1, delay);
            this._requestNo++;
            this._playTag = RecordTag + this._requestNo;

            PlaySpeciPlaylistDelegate handler = this.PlaySpeciPlaylistEvent;
            if (handler == null)
            {
                // Nothing to play first: the recording starts after the delay.
                this.ShowState(RecordState.WaitingForPlay, "");
                this.timer_Delay.Start();
                return;
            }

            PlaySpeciResultArgs args = new PlaySpeciResultArgs();
            args.Tag = this._playTag;
            // The state is set before the handler runs, because the handler may call the
            // completion at once, and OnRecordPlayCompleted accepts only while waiting.
            this.ShowState(RecordState.WaitingForPlay, "");
            handler(this, args, new EventHandler<PlaySpeciResultArgs>(this.OnRecordPlayCompleted));
            // The handler did not accept the play request, so nothing will appear and the attempt
            // fails at once.
            if (!args.IsSetPlayFlag)
            {
                this.ShowState(RecordState.Failed, string.IsNullOrEmpty(args.PlayResult) ?
                    this._langTable.GetLangText("PlayFailed", "无法播放录制的内容") : args.PlayResult);
                return;
            }
            // If the completion already came synchronously, the delay timer is running and no wait
            // is needed. Otherwise a play-wait limit is set, for example 5 seconds gives 5000 ms,
            // and 0 or less gives 1000 ms.
            if (this._state == RecordState.WaitingForPlay && !this.timer_Delay.Enabled)
            {
                this.timer_PlayWait.Interval = Math.Max(1, this._playWaitSeconds) * 1000;
                this.timer_PlayWait.Start();
            }
        }

        private void button_Stop_Click(object sender, EventArgs e)
        {
            this.StopRecord();
        }

        /// <summary>
        /// 主窗口报告所请求的播放已出现在屏上(结果可为空); 只接受本次请求的回复
        /// </summary>
        private void OnRecordPlayCompleted(object sender, PlaySpeciResultArgs result)
        {
            this.RunOnUI(delegate
            {
                // A missing result or missing tag is accepted; a different tag belongs to an
                // earlier Start and is dropped, as is any reply after the state has left
                // WaitingForPlay.
                if (this._state != RecordState.WaitingForPlay || (result != null && result.Tag != null && !this._playTag.Equals(result.Tag)))
                {
                    return;
                }
                // Stopped first so the wait limit cannot mark a play that did appear as timed out.
                this.timer_PlayWait.Stop();
                this.timer_Delay.Start();
            });
        }

        private void timer_PlayWait_Tick(object sender, EventArgs e)
        {
            // Used as a one-shot timer: it is stopped on its first tick.
            this.timer_PlayWait.Stop();
            // A stop or the play completion may already have moved the state on, so it only fails
            // a request still waiting.
            if (this._state == RecordState.WaitingForPlay)
            {
                this.ShowState(RecordState.Failed, this._langTable.GetLangText("PlayTimeout", "等待播放画面超时"));
            }
        }

        private void timer_Delay_Tick(object sender, EventArgs e)
        {
            // One-shot, and the state check covers a StopRecord that raced the tick.
            this.timer_Delay.Stop();
            if (this._state == RecordState.WaitingForPlay)
            {
                this.ShowState(RecordState.Starting, "");
                // False means a request could not be sent; a true result still waits for the read
                // replies to confirm recording.
                if (!this.SendCardRequests(true))
                {
                    this.ShowState(RecordState.Failed, this._langTable.GetLangText("CardNoAnswer", "录像接收卡无应答"));
                }
            }
        }

        private void timer_Duration_Tick(object sender, EventArgs e)
        {
            // StopRecord also stops this timer, so it fires at most once per recording.
            this.StopRecord();
        }

        private void Form_RecordVideo_FormClosing(object sender, FormClosingEventArgs e)
        {
            // A recording does not outlive its window.
            this.StopRecord();
        }

        #endregion

        #region 接收卡读写

        /// <summary>
        /// 录像卡所在的串口: 其后接有设备的发送卡(最后一个)
        /// </summary>
        private bool ReadRecordPort()
        {
            try
            {
                // Every entry with devices attached overwrites the previous one, so the last such
                // port in the table's order is used.
                foreach (KeyValuePair<string, EquipmentInfo> equipment in this._serverProxy.EquipmentTable)
                {
                    if (equipment.Value.EquipTypeCount > 0)
                    {
                        this._comName = equipment.Key;
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure is only traced; any port found earlier stays in _comName.
                Trace.WriteLine("Form_RecordVideo: " + ex.Message);
            }
            return this._comName.Length != 0;
        }

        /// <summary>
        /// 向各接收卡写开始(true)或停止(false)录像(null 为不写), 然后读回各卡的录像状态
        /// </summary>
        private bool SendCardRequests(bool? setRecording)
        {
            // One reading object is shared by all cards' read requests of this round.
            CardStateReading reading = new CardStateReading();
            reading.SetRecording = setRecording;
            reading.Pending = this._scanerCount;
            try
            {
                for (int i = 0; i < this._scanerCount; i++)
                {
                    ushort scanIndex = (ushort)i;
                    // The write is skipped for a refresh; with a value, each card is written
                    // before it is read.
                    if (setRecording.HasValue
                        && !this._serverProxy.SendRequestWriteData(TGProtocolParser.SetScanCardRecord(this._comName, 0, 0, scanIndex, WaitTime, RecordTag,
                                                                                                         setRecording.Value, null, null)))
                    {
                        // The first send failure ends the round and returns false; requests
                        // already queued still complete on their own.
                        return false;
                    }
                    // The reading is attached as user data and comes back with each completion.
                    if (!this._serverProxy.SendRequestReadData(TGProtocolParser.ReadScanCardRecord(this._comName, 0, 0, scanIndex, WaitTime, RecordTag,
                                                                                                   reading, new CompletePackageRequestEventHandler(this.ReadRecordStateCompleted))))
                    {
                        return false;
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine("Form_RecordVideo: " + ex.Message);
                return false;
            }
            // True only means every request was queued; the cards' answers arrive later through
            // ReadRecordStateCompleted.
            return true;
        }

        private void ReadRecordStateCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            // Completions whose user data is not a reading are ignored.
            CardStateReading reading = e.Request.UserData as CardStateReading;
            if (reading == null)
            {
                return;
            }
            bool isRecording = false;
            // A card counts only if the package and the communication succeeded, the acknowledge
            // code is 0, and the reply parses.
            bool ok = e.Request.PackResult == PackageResults.Success && e.Request.CommResult == CommResults.SUCCESS && e.Request.AckCode == 0
                      && TGProtocolParser.ParseScanCardRecord((PackageRequestReadData)e.Request, out isRecording);
            // Replies for several cards can complete concurrently, so all counting happens under
            // the reading's lock.
            lock (reading)
            {
                if (!ok)
                {
                    reading.Failed = true;
                }
                else if (isRecording)
                {
                    reading.RecordingCount++;
                }
                reading.Pending--;
                // Only the completion that brings Pending to 0 goes on to show the result.
                if (reading.Pending > 0)
                {
                    return;
                }
            }
            this.RunOnUI(delegate { this.ShowCardState(reading); });
        }

        /// <summary>
        /// 所有接收卡的状态已读回: 都在录像时为正在录像
        /// </summary>
        private void ShowCardState(CardStateReading reading)
        {
            // For example, with 2 cards where only 1 reports recording, the result is not
            // recording.
            bool isRecording = !reading.Failed && reading.RecordingCount == this._scanerCount;
            if (reading.Failed)
            {
                this.ShowState(RecordState.Failed, this._langTable.GetLangText("CardNoAnswer", "录像接收卡无应答"));
            }
            else if (reading.SetRecording == true && !isRecording)
            {
                // The start was written but not every card confirmed it.
                this.ShowState(RecordState.Failed, this._langTable.GetLangText("CardNotRecording", "接收卡未开始录像"));
            }
            else if (isRecording)
            {
                // The duration timer is armed only on entering Recording, so later refresh reads
                // do not restart the countdown; a zero duration arms nothing.
                if (this._state != RecordState.Recording && this._recordDuration > TimeSpan.Zero)
                {
                    // Clamped to at least 1 ms and to the int range of a timer interval; a
                    // 90-second page gives 90000 ms.
                    this.timer_Duration.Interval = (int)Math.Min(int.MaxValue, Math.Max(1, this._recordDuration.TotalMilliseconds));
                    this.timer_Duration.Start();
                }
                this.ShowState(RecordState.Recording, "");
            }
            else if (this._state == RecordState.Stopping || this._state == RecordState.Recording)
            {
                this.ShowState(RecordState.Stopped, "");
            }
            else if (this._state != RecordState.WaitingForPlay && this._state != RecordState.Starting)
            {
                this.ShowState(RecordState.Idle, "");
            }
        }

        private void StopRecord()
        {
            // All timers are stopped first, so none can fire after the stop.
            this.timer_PlayWait.Stop();
            this.timer_Delay.Stop();
            this.timer_Duration.Stop();
            // Nothing has been written to the cards yet, so returning to Idle is enough.
            if (this._state == RecordState.WaitingForPlay)
            {
                this.ShowState(RecordState.Idle, "");
            }
            else if (this._state == RecordState.Recording || this._state == RecordState.Starting)
            {
                this.ShowState(RecordState.Stopping, "");
                if (!this.SendCardRequests(false))
                {
                    this.ShowState(RecordState.Failed, this._langTable.GetLangText("CardNoAnswer", "录像接收卡无应答"));
                }
            }
        }

        #endregion

        #region 辅助函数

        /// <summary>
        /// 录制内容的时长: 按页面取页面时长, 按时段向主窗口查询时段时长; 不知道时为0(录到用户停止)
        /// </summary>
        private TimeSpan GetRecordDuration()
        {
            Dictionary<string, TimeSpan> pages;
            // An unknown segment gives zero, which means no automatic stop.
            if (!this._timeDurationDic.TryGetValue(this.RecordTimeName, out pages))
            {
                return TimeSpan.Zero;
            }
            if (this.RecordType == RecordTypeEnum.RecordPage)
            {
                TimeSpan pageTime;
                // In page mode the page's own duration is used, or zero if that page is not
                // listed.
                return pages.TryGetValue(this.RecordPageName, out pageTime) ? pageTime : TimeSpan.Zero;
            }

            GetTimeSegmentTimeDelegate handler = this.GetTimeSegmentTimeEvent;
            if (handler == null)
            {
                return TimeSpan.Zero;
            }
            TimeSegmentTimeArgs args = new TimeSegmentTimeArgs();
            args.Screenindex = this.ScreenIndex + 1;         // ScreenNo counts from 1
            // The index follows the dictionary key order, the same order the time combo box was
            // filled in; the lookup above guarantees the name is present.
            args.SegmentIndex = new List<string>(this._timeDurationDic.Keys).IndexOf(this.RecordTimeName);
            handler(this, ref args);
            // Only a Result of 0 makes the reported segment time count.
            return args.Result == 0 ? args.SegmentTime : TimeSpan.Zero;
        }

        private void ShowState(RecordState state, string reason)
        {
            // The only place _state changes, so enabling controls and logging always follow the
            // state.
            this._state = state;
            string text;
            switch (state)
            {
                case RecordState.WaitingForPlay:
                    text = this._langTable.GetLangText("StateWaitingForPlay", "等待播放画面...");
                    break;
                case RecordState.Starting:
                    text = this._langTable.GetLangText("StateStarting", "正在开始录像...");
                    break;
                case RecordState.Recording:
                    text = this._langTable.GetLangText("StateRecording", "正在录像");
                    break;
                case RecordState.Stopping:
                    text = this._langTable.GetLangText("StateStopping", "正在停止录像...");
                    break;
                case RecordState.Stopped:
                    text = this._langTable.GetLangText("StateStopped", "录像已停止");
                    break;
                case RecordState.Failed:
                    text = this._langTable.GetLangText("StateFailed", "录像失败");
                    break;
                default:
                    text = this._langTable.GetLangText("StateIdle", "未录像");
                    break;
            }
            if (!string.IsNullOrEmpty(reason))
            {
                text += ": " + reason;
            }
            // Logging only when the text changes keeps repeated refreshes from writing duplicate
            // lines; Idle is never logged.
            if (this.label_State.Text != text)
            {
                this.label_State.Text = text;
                if (state != RecordState.Idle)
                {
                    this.WriteLog(text);
                }
            }

            // While busy only Stop is usable, and the selection cannot change under a running
            // recording.
            bool busy = state == RecordState.WaitingForPlay || state == RecordState.Starting || state == RecordState.Recording || state == RecordState.Stopping;
            this.button_Start.Enabled = !busy;
            this.button_Stop.Enabled = busy;
            this.radioButton_RecordPlayProgram.Enabled = !busy;
            this.radioButton_RecordPage.Enabled = !busy;
            this.comboBox_Time.Enabled = !busy;
            // The page box also depends on the mode, matching
            // radioButton_RecordType_CheckedChanged.
            this.comboBox_Page.Enabled = !busy && this.radioButton_RecordPage.Checked;
        }

        private void WriteLog(string text)
        {
            if (!this.IsWriteToLogFile || this.LogPath.Length == 0)
            {
                return;
            }
            try
            {
                // Each line holds the local time, the segment name, the page name in page mode
                // only, and the state text.
                File.AppendAllText(this.LogPath, DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + this.RecordTimeName + " "
                                   + (this.RecordType == RecordTypeEnum.RecordPage ? this.RecordPageName + " " : "") + text + Environment.NewLine);
            }
            catch (Exception ex)
            {
                // A log write failure is only traced and never interrupts recording.
                Trace.WriteLine("Form_RecordVideo: " + ex.Message);
            }
        }

        private void ShowMessage(string key, string defaultText)
        {
            CustomMessageBox.ShowCustomMessageBox(this, this._langTable.GetLangText(key, defaultText));
        }

        /// <summary>
        /// 服务线程和网络检测线程的通知在窗口线程上处理
        /// </summary>
        private void RunOnUI(MethodInvoker action)
        {
            try
            {
                if (this.InvokeRequired)
                {
                    // Queued, not run at once: the caller returns before the action runs.
                    this.BeginInvoke(action);
                }
                else if (!this.IsDisposed)
                {
                    action();
                }
            }
            catch (InvalidOperationException)
            {
                // the window is gone
            }
        }

        #endregion
    }
}
