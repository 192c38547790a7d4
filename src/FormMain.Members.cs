/*
 * Holds FormMain's shared constants, static language and path settings and its service fields, and
 * runs start-up in two phases. FormMain_Load picks the language, creates the helper windows and
 * services, wires their events, makes sure at least one screen exists, starts network, timing-plan
 * and handshake work, and builds the menus. FormMain_Shown then runs once the window is visible.
 * It forces the editors to load in screen order, resumes or auto-starts playback through
 * ResumePlayPrograms, starts player monitoring and the sender-card query, and only then marks
 * loading as over. The rest are helpers shared with the other parts of the class: saving
 * per-screen play state, looking up the current media, backing up a program with its media,
 * feeding the recording window, and the timers and menu dialogs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Nova.ProcessInteraction;
using SelmeTro;
using SelmeTro.Common;
using SelmeTro.Player;
using SelmeTro.UI;
using Nova.Assistant;
using Nova.LCT;
using Nova.Message.Common;
using Nova.Net;
using Nova.Sender;
using Nova.Windows.Forms;
using Nova.Dispatch;
using Nova.Drawing;
using Nova.LCT.Message.Client;
using Nova.Players;
using Nova.Resource.Language;
using Nova.Xml;
using Nova.Xml.Files;
using Nova.MediaItem;
using Nova.FilePlayers;

namespace GallaRex
{
    /// <summary>
    /// FormMain's constants and statics, the fields of the services it uses, its start-up (Load and
    /// Shown) and the small handlers and helpers that the other files of the class call.
    /// </summary>
    public partial class FormMain : Office2007Form
    {
        #region 常量

        /// <summary>
        /// 常规播放列表文件
        /// </summary>
        public const string PLAYLIST_EXTENSION = ".pgst";

        /// <summary>
        /// 专业播放方案文件
        /// </summary>
        public const string PLAYFILE_EXTENSION = ".plym";

        /// <summary>
        /// 标牌播放方案文件
        /// </summary>
        public const string SIGNPLAYFILE_EXTENSION = ".splym";

        /// <summary>
        /// 系统标准箭头光标的编号(SetSystemCursor)
        /// </summary>
        public const uint OCR_NORMAL = 32512;

        /// <summary>
        /// Standard Windows message ids. They are sent when display settings change and when
        /// devices such as drives are added or removed.
        /// </summary>
        private const int WM_DISPLAYCHANGE = 0x007E;
        private const int WM_DEVICECHANGE = 0x0219;

        /// <summary>
        /// CoreAVC视频解码器的CLSID
        /// </summary>
        private const string CLSID_CoreAVCFilter = "{09571A4B-F1FE-4C60-9760-DE6D310C7C31}";

        /// <summary>
        /// 与虚拟发送卡服务的握手周期
        /// </summary>
        private const int HANDSHAKE_PERIOD = 2;

        /// <summary>
        /// 播放窗口多少毫秒不响应视为卡死
        /// </summary>
        private const int PLAYER_NORESPONSE_TIMEOUT = 30000;

        /// <summary>
        /// 皮肤列表文件
        /// </summary>
        private static readonly string SKIN_LISTFILE = SysConfigData.SKIN_PATH + "\\Skin.xml";

        #endregion

        #region 静态成员

        /// <summary>
        /// 主窗口的语言信息(FormMain_Info), 由LoadLangResource读入
        /// </summary>
        public static Hashtable InfoTable = null;

        /// <summary>
        /// 当前语言文件 Lang\GallaRex.&lt;语言&gt;.resources
        /// </summary>
        public static string LangFilePath = "";

        /// <summary>
        /// 播放日志的根目录, 每个显示屏一个子目录 ScreenN
        /// </summary>
        public static string PlayLogPath = SysConfigData.PLAYLOG_FOLDER;

        /// <summary>
        /// 窗口标题(产品名称)
        /// </summary>
        public static string FormTitle = "GallaRex";

        /// <summary>
        /// 已打开的实时监视窗口个数(0或1)
        /// </summary>
        public static int MonitorDisplayCount = 0;

        /// <summary>
        /// 当前操作系统
        /// </summary>
        public static Nova.system.OprationSystemType OperateSystemType = GetOperateSystemType();

        #endregion

        #region 嵌套类型

        /// <summary>
        /// 启动播放的结果
        /// </summary>
        public enum StartPlayResult
        {
            /// <summary>
            /// Playback started normally; ResumePlayPrograms enables emergency insertion only for
            /// this result.
            /// </summary>
            OK,
            /// <summary>
            /// 播放方案中没有媒体
            /// </summary>
            EmptyProgram,
            /// <summary>
            /// Any other start-up problem that is not an empty program.
            /// </summary>
            Failure
        }

        private delegate void MoveMainBoardDele(Point point);

        private delegate void AvoidCoverDele(Form dspForm);

        private delegate void ShowMessageDelegate(string info);

        private delegate void SetHandShakeResult(bool res);

        private delegate void LoadCurrentMediaInfoOfPageDelegate(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e);

        #endregion

        #region 启动参数及状态

        /// <summary>
        /// Start parameters keep these defaults unless they are set before Load runs, because Load
        /// reads them to choose the language, the oper mode and the restart behaviour.
        /// </summary>
        private StartModeType _startMode = StartModeType.Normal;
        private bool _bStartSetLang = false;
        private bool _bStartAndOpenFile = false;

        /// <summary>
        /// 由外部运营程序启动或重启
        /// </summary>
        private bool _bInOperMode = false;

        /// <summary>
        /// 窗口加载完成(Shown之后)
        /// </summary>
        private bool _formLoadOver = false;

        /// <summary>
        /// WndProc在窗口加载完成之前处理消息(DoEvents)时为true
        /// </summary>
        private bool _bInWndProcDoEvents = false;

        /// <summary>
        /// Reset again at the start of FormMain_Load, so the time actually recorded is the moment
        /// the window loads.
        /// </summary>
        private DateTime _softwareStartTime = DateTime.Now;
        private bool _bRestartWhenException = false;
        private bool _bExitWithoutSave = false;
        private bool _bOemLockLegal = false;
        private RunModeType _runModeType = RunModeType.Play;
        /// <summary>
        /// Initial run and screen-configuration modes; this part of the class only declares them.
        /// </summary>
        private ScreenConfigMode _screenConfigMode = ScreenConfigMode.UseVirtual;

        /// <summary>
        /// 外部运营程序的通信窗口
        /// </summary>
        private int _hOutPorcessWnd = 0;
        private Form _innerMessageForm = null;

        #endregion

        #region 播放方案文件

        /// <summary>
        /// 只在指定目录(_specificDir)中打开和保存播放方案
        /// </summary>
        private bool _bFileInSpecDir = false;

        /// <summary>
        /// 保存播放方案时写入媒体的MD5码
        /// </summary>
        private bool _bMd5CodeInPlayProgram = false;

        /// <summary>
        /// 播放前做媒体和页面背景的MD5校验
        /// </summary>
        private bool _bEnableMd5Check = false;

        private bool _bStartPlayFromUDisk = false;
        /// <summary>
        /// Starts as an empty array rather than null, so reading it before Load fills it is
        /// harmless.
        /// </summary>
        private string[] _lastLogicalDevices = new string[0];
        /// <summary>
        /// Stays null until FormMain_Load fills it with this machine's MAC addresses.
        /// </summary>
        private List<string> _curMacAddrList = null;

        #endregion

        #region 界面

        /// <summary>
        /// Defaults to the control font until GetFormFont runs during Load.
        /// </summary>
        private Font _formFont = Control.DefaultFont;
        private Image _screenNormalLayoutImg = null;
        /// <summary>
        /// Empty array until the screens are set up, so code that iterates it before then does
        /// nothing.
        /// </summary>
        private bool[] _currentScheduleView = new bool[0];
        private bool _bInitScreenInfo = false;
        private int _normalMainPanelHeight = 0;
        private Hashtable _exceptFormLangHash = null;
        private Hashtable _plugToolLangTable = null;
        private Process _fileProcess = null;
        private FileStream _TaskMgrStream = null;

        /// <summary>
        /// 菜单和工具栏的点击交互(编辑器经由它点击主窗口的菜单)
        /// </summary>
        private SelmeTro.UI.MenuToolStripClicker _menuToolStripClicker;

        #endregion

        #region 锁定

        private bool _bSetPasswordFromMessage = false;

        #endregion

        #region 播放日志及录制

        private Thread _saveLogThread = null;
        /// <summary>
        /// Volatile because the log-saving thread reads this flag while another thread sets it to
        /// ask that thread to finish.
        /// </summary>
        private volatile bool _bExitLogThread = false;

        /// <summary>
        /// 录制时等待开始播放的回调(由录制窗口传入)
        /// </summary>
        private EventHandler<PlaySpeciResultArgs> _playRecordPlayCompleted = null;

        #endregion

        #region 服务和控制窗口

        /// <summary>
        /// 通知控制窗口
        /// </summary>
        private SelmeTro.UI.NotificationUI.Form_NotificationControl _notifyCtrlFrm;

        /// <summary>
        /// 紧急插播控制窗口
        /// </summary>
        private SelmeTro.UI.Form_EmergencyInsertControl _emergencyInsertCtrlFrm;

        /// <summary>
        /// 远程屏幕管理窗口
        /// </summary>
        private SelmeTro.UI.Form_RemoteScreenManage _remoteScrManageFrm;

        /// <summary>
        /// 网络远程控制(TCP)接收
        /// </summary>
        private SelmeTro.Net.TcpReceiver _tcpReceiver;

        /// <summary>
        /// 播放窗口无响应监视
        /// </summary>
        private Nova.Players.PlayerMonitor _playerMonitor;

        /// <summary>
        /// 软件狗(看门狗)客户端
        /// </summary>
        private Nova.ProcessInteraction.SoftwareDogMonitor _monitorBySoftDog;

        /// <summary>
        /// 播放统计系统(LogPlat.exe)
        /// </summary>
        private Nova.PlayLog.CommunicateWithLogPlat.LogPlatCommunicator _logPlatCommunicator;

        /// <summary>
        /// 温湿度传感器读取
        /// </summary>
        private TemAndHumReader.HumitureReader _humitureReader;

        /// <summary>
        /// 大屏控制器探测
        /// </summary>
        private Nova.Sender.DetectNovaSender _detectSender = null;

        /// <summary>
        /// 接收卡网线插入检测
        /// </summary>
        private Nova.Systems.CheckNetConnect _checkNetConnect = null;

        /// <summary>
        /// 接收卡是否支持录制
        /// </summary>
        private WhetherSupportRecording _whetherSupportRecording = null;

        /// <summary>
        /// 定时开关机计划
        /// </summary>
        private ClassTimingDoPlan _timingDoPlan = null;

        /// <summary>
        /// 显示屏截屏(送往虚拟发送卡), [0]为第一个显示屏
        /// </summary>
        private List<SelmeTro.Screenshots> _screenPrinterList = new List<SelmeTro.Screenshots>();

        /// <summary>
        /// These dialog windows stay null until they are opened.
        /// </summary>
        private Form_MonitorDisplay _monitorDisplay = null;
        private Form_ConfigPlayPPT _pptLoadForm = null;
        private Form_RecordVideo _recordControlFrm = null;

        #endregion

        #region 启动

        /// <summary>
        /// 主窗口加载: 建立各个服务, 按配置恢复显示屏, 建立菜单
        /// </summary>
        private void FormMain_Load(object sender, EventArgs e)
        {
            // Records the start time when the window actually loads, which can be later than field
            // initialisation.
            _softwareStartTime = DateTime.Now;
            // Oper mode covers three start modes: launched by the operating program, restarted in
            // oper mode, or restarted by the watchdog in oper mode.
            _bInOperMode = (_startMode == StartModeType.StartByOper
                || _startMode == StartModeType.RestartInOper
                || _startMode == StartModeType.RestartByDogInOper);
            _hOutPorcessWnd = SysConfig.sysData.hOutProcessCommuWnd;

            #region 语言和字体
            // 安装程序选择的语言只用一次; 启动参数给出的语言优先
            string setupLang;
            if (GetSetupLang(out setupLang) && !string.IsNullOrEmpty(setupLang))
            {
                SysConfig.sysData.Lang = setupLang;
            }
            if (_bStartSetLang && !string.IsNullOrEmpty(_startSetLang))
            {
                SysConfig.sysData.Lang = _startSetLang;
            }
            // With Lang "en", for example, this gives LANG_PATH\GallaRex.en.resources. The path
            // therefore has to be built after both language overrides above.
            LangFilePath = SysConfigData.LANG_PATH + "\\GallaRex." + SysConfig.sysData.Lang + ".resources";
            // Fills the static InfoTable with the FormMain_Info section, so it has to run before
            // anything that reads the main window's language texts.
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "FormMain_Info", ref InfoTable);
            GetFormFont();
            _screenDefaultName = GetDefaultScreenName(SysConfig.sysData.Lang);
            #endregion

            LoadProductInfo();
            PlayLogPath = SysConfigData.PLAYLOG_FOLDER;
            this.Text = FormTitle;
            // Returns null when the background image is missing or cannot be read, so Load carries
            // on without it.
            _screenNormalLayoutImg = LoadImageFile(BACKGROUND_PATH);

            #region 控制窗口和服务
            _menuToolStripClicker = new SelmeTro.UI.MenuToolStripClicker();
            _notifyCtrlFrm = new SelmeTro.UI.NotificationUI.Form_NotificationControl();
            _emergencyInsertCtrlFrm = new SelmeTro.UI.Form_EmergencyInsertControl();
            _remoteScrManageFrm = new SelmeTro.UI.Form_RemoteScreenManage();
            _logPlatCommunicator = new Nova.PlayLog.CommunicateWithLogPlat.LogPlatCommunicator(SysConfigData.LOGPLAT_PATH);

            // The DogNoExist handler is attached before RegisterToDog, so an event raised during
            // registration is not missed.
            _monitorBySoftDog = new Nova.ProcessInteraction.SoftwareDogMonitor();
            _monitorBySoftDog.DogNoExist += new Nova.ProcessInteraction.SoftwareDogNoExistEventHandler(OnCurSoftware_DogNoExist);
            _monitorBySoftDog.RegisterToDog(SysConfigData.SOFTWAREDOG);

            // The monitor is given the screen form list and a 30000 ms no-response limit. It does
            // not start watching until FormMain_Shown calls StartMonitorPlayer.
            _playerMonitor = new Nova.Players.PlayerMonitor(_screenFormList, PLAYER_NORESPONSE_TIMEOUT);
            _playerMonitor.NoResponseEvent += new NoResponsePlayerEventHandler(OnPlayerMonitor_NoResponseEvent);

            _humitureReader = new TemAndHumReader.HumitureReader();
            // Reading starts only when a sensor is configured; otherwise the reader exists but
            // stays idle.
            if (SysConfig.sysData.HumitureSensor != null)
            {
                _humitureReader.Sensor = SysConfig.sysData.HumitureSensor;
                _humitureReader.BeginRead();
            }

            // 锁定时键盘和鼠标由钩子截获, Esc弹出解锁密码窗口
            _hook.KeyUp += new KeyEventHandler(Hook_KeyUp);
            _hook.KeyDown += new KeyEventHandler(Hook_KeyDown);
            _hook.KeyPress += new KeyPressEventHandler(Hook_KeyPress);
            _hook.MouseDown += new MouseEventHandler(Hook_MouseDown);
            _keyPasswordWindow.UnLockEvent += new EventHandler(OnUnLockEvent);

            // All remote-control events are wired before InitReceive is called further down, so a
            // command that arrives as soon as listening starts already has a handler.
            _tcpReceiver = new SelmeTro.Net.TcpReceiver();
            _tcpReceiver.PausePlayEvent += OnTcpReceiver_PausePlayEvent;
            _tcpReceiver.StopPlayEvent += OnTcpReceiver_StopPlayEvent;
            _tcpReceiver.StartPlayEvent += OnTcpReceiver_StartPlayEvent;
            _tcpReceiver.StartPlayProgarmEvent += OnTcpReceiver_StartPlayProgarmEvent;
            _tcpReceiver.SetTimeEvent += OnTcpReceiver_SetTimeEvent;
            _tcpReceiver.DoScreenShotEvent += OnTcpReceiver_DoScreenShotEvent;
            _tcpReceiver.DoScreenInfoEvent += OnTcpReceiver_DoScreenInfoEvent;
            _tcpReceiver.EmerInsertEvent += OnTcpReceiver_EmerInsertEvent;
            _tcpReceiver.SendNotifyEvent += OnTcpReceiver_SendNotifyEvent;
            _tcpReceiver.DoScreenPlayProgramModeEvent += OnTCPReceiver_DoScreenPlayProgramModeEvent;
            #endregion

            #region 显示屏
            // 没有配置过显示屏时建立一个, 显示窗设置里屏幕个数最少为1
            if (SysConfig.sysData.ScreenList == null)
            {
                SysConfig.sysData.ScreenList = new List<ScreenInfo>();
            }
            // These two checks guarantee ScreenList has at least one entry before SetScreenCount
            // and InitScreen build the screens.
            if (SysConfig.sysData.ScreenList.Count == 0)
            {
                SysConfig.sysData.ScreenList.Add(new ScreenInfo());
            }
            SetScreenCount(SysConfig.sysData.ScreenList.Count);
            InitScreen();
            // Only the first display screen gets a screenshot helper here; index 0 relies on
            // InitScreen having created at least one entry.
            _screenPrinterList.Add(new SelmeTro.Screenshots(_dspScreenInfList[0].DisplayScreen));
            #endregion

            #region 虚拟发送卡
            _virtualSenderHandshaker.MainForm = this;
            _virtualSenderHandshaker.ServerAndCardInfoReplyEvent += new EventHandler(VirtualSenderHandshaker_ServerAndCardInfoReplyEvent);
            _virtualSenderHandshaker.DVIInfoSettedEvent += new EventHandler(VirtualSenderHandshaker_DVIInfoSettedEvent);
            _virtualSenderHandshaker.FrameRateSettedEvent += new EventHandler(VirtualSenderHandshaker_FrameRateSettedEvent);
            // The handshake events are subscribed first so that replies to the connection are
            // handled.
            _virtualSenderHandshaker.ConnectServer(HANDSHAKE_PERIOD);
            // Recording support is queried only when the handshake gave a message proxy; otherwise
            // _whetherSupportRecording stays null.
            if (_virtualSenderHandshaker.MessageProxy != null)
            {
                _whetherSupportRecording = new WhetherSupportRecording(_virtualSenderHandshaker.MessageProxy);
                _whetherSupportRecording.IsSupportRecordingEvent += new WhetherSupportRecording.IsSupportRecordingDelegate(_whetherSupportRecording_IsSupportRecordingEvent);
                _whetherSupportRecording.IsSupportRecording();
            }
            #endregion

            #region 网络接收
            // The network status icon is shown when either TCP or FTP receiving is enabled. Only
            // TCP sets its image here.
            toolStripStatusLabel_NetStatus.Visible = (SysConfig.sysData.IsEnableTCPReceive || SysConfig.sysData.IsEnableFTPReceive);
            if (SysConfig.sysData.IsEnableTCPReceive)
            {
                int result = _tcpReceiver.InitReceive(SysConfig.sysData.TCPListenIP,
                                                      SysConfig.sysData.TCPListenPort,
                                                      string.Empty,
                                                      SysConfig.sysData.Password);
                // A result of 0 shows the NetOK icon; any other value shows NetAlert.
                toolStripStatusLabel_NetStatus.Image = (result == 0) ? GallaRex.Properties.Resources.NetOK : GallaRex.Properties.Resources.NetAlert;
            }
            #endregion

            #region 定时开关机计划
            // A null plan list is replaced with an empty one, and that same list object is handed
            // to ClassTimingDoPlan. The shutdown-plan dialog later edits it through _timingDoPlan.
            if (SysConfig.sysData.PlanList == null)
            {
                SysConfig.sysData.PlanList = new List<ShutDownObj>();
            }
            _timingDoPlan = new ClassTimingDoPlan(SysConfig.sysData.PlanList);
            _timingDoPlan.Start();
            #endregion

            #region 菜单
            SetupSystemMenu();
            InitLanguageMenu(toolStripMenuItem_Language, SysConfig.sysData.Lang);

            DeSerializeToolList(SysConfigData.TOOL_LISTFILE, ref _toolList);
            AddToolToMenu();
            DeSerializePlugToolList(SysConfigData.PLUGTOOL_DESPFILE, ref _plugToolList);
            InitPlugMenuItem();
            UpdatePlugMenuItemLanguage();
            try
            {
                // A broken skin list does not stop start-up: the list becomes empty, the error is
                // logged, and the skin menu is built from whatever the list holds.
                DeSerializeSkinList(SKIN_LISTFILE, out _skinFileInfList);
            }
            catch (Exception ex)
            {
                _skinFileInfList = new List<SkinFileInfo>();
                SaveApplicationLog("反序列化皮肤xml文件失败!" + ex.Message);
            }
            InitSkinMenuItem();
            RefreshRecentProgramMenu();
            InitDoubleOperMenuItem();
            #endregion

            // 本机MAC地址和当前的盘符(用于U盘即插即播); U盘授权清单解密到临时文件夹
            Directory.CreateDirectory(SysConfigData.TEMPORARY_PATH);
            _curMacAddrList = new List<string>();
            Nova.Computer.GetMacAddress(ref _curMacAddrList);
            // Records the drive roots present at start in _lastLogicalDevices.
            _lastLogicalDevices = Environment.GetLogicalDrives();

            // Starts the periodic deletion of overdue logs once everything else in Load is set up.
            timer_DeleteOverdueLog.Enabled = true;
        }

        /// <summary>
        /// 主窗口第一次显示之后: 加载所有编辑器, 恢复上次的播放或自动播放, 打开启动参数给出的文件
        /// </summary>
        private void FormMain_Shown(object sender, EventArgs e)
        {
            // 专业模式的编辑器在其标签页第一次显示时才加载(OnEditUCLoad), 而编辑器必须按屏幕序号依次加载
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                // Selecting every tab in ascending order makes each editor load in screen order.
                // The selection is then put back on the first tab so the first screen is the one
                // shown.
                for (int i = 0; i < _playProgramTab.TabCount; i++)
                {
                    _playProgramTab.SelectedIndex = i;
                }
                if (_playProgramTab.TabCount > 0)
                {
                    _playProgramTab.SelectedIndex = 0;
                }
            }

            // Runs after the editors are loaded, because it loads program files into them.
            ResumePlayPrograms();

            // A start-up file is opened only if it exists. The index from GetScreenCount(0) is
            // range-checked before it is used.
            if (_bStartAndOpenFile && File.Exists(_startOpenFilePath))
            {
                int screenIndex = GetScreenCount(0);
                if (screenIndex >= 0 && screenIndex < _dspScreenInfList.Count
                    && _dspScreenInfList[screenIndex].PlayProgramEditUC.LoadPlayProgram(_startOpenFilePath))
                {
                    // Thanks to the short-circuit &&, the file is added to the recent list only
                    // after LoadPlayProgram succeeds.
                    RecordPlayProgram(_startOpenFilePath);
                    RefreshRecentProgramMenu();
                }
            }

            SetCurrentUIFileInfo();
            // Watching for hung player windows starts only now that resumed playback has had its
            // chance to start.
            _playerMonitor.StartMonitorPlayer();
            // 读取发送卡的帧率、图像源和DVI区域(显示屏都已显示): 结果由ServerAndCardInfoReplyEvent送回
            _virtualSenderHandshaker.ReadServerConnectionAndCardInfo();

            // The lock is entered after resuming playback, so playback starts even on a machine
            // configured to start locked.
            if (SysConfig.sysData.IsComputerLock)
            {
                EnterLock();
            }
            if (!SysConfig.sysData.NotShowTip)
            {
                ShowTipForm();
            }
            // Set last, so anything that checks _formLoadOver sees false for the whole of Load and
            // Shown.
            _formLoadOver = true;
        }

        /// <summary>
        /// 恢复播放: 切换编辑模式重启时播放带过来的方案; 重启恢复(IsLoadUIInfo)时打开并播放上次的方案;
        /// 否则按启动设置自动播放(IsAutoPlay)
        /// </summary>
        private void ResumePlayPrograms()
        {
            // 只在开始前读一次: 一个显示屏开始播放时会置上它
            bool bLoadUIInfo = SysConfig.sysData.IsLoadUIInfo;
            // Each screen picks its source by precedence. First comes a restart with a program
            // received over the network, then restoring the saved UI state, then autoplay. For
            // example, in RestartMode with an empty LastNetRecvPlayProgram, the screen falls
            // through to the IsLoadUIInfo branch.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                IPlayProgramEditor editor = _dspScreenInfList[i].PlayProgramEditUC;
                if (editor == null)
                {
                    continue;
                }

                string filePath = "";
                string mediaDir = "";
                bool bPlay = false;
                // ScreenList is indexed by the same screen index, so it must have at least as many
                // entries as _dspScreenInfList.
                ScreenInfo screenInfo = SysConfig.sysData.ScreenList[i];
                if (_startMode == StartModeType.RestartMode && !string.IsNullOrEmpty(screenInfo.LastNetRecvPlayProgram))
                {
                    filePath = screenInfo.LastNetRecvPlayProgram;
                    mediaDir = screenInfo.RecvMediaDir;
                    bPlay = true;
                }
                else if (bLoadUIInfo)
                {
                    // Screens that have no saved entry, or whose entry has no file, are skipped by
                    // the existence check below.
                    if (SysConfig.sysData.PlayProgramInfoOfScreen != null && i < SysConfig.sysData.PlayProgramInfoOfScreen.Count)
                    {
                        PlayFileInfo fileInfo = SysConfig.sysData.PlayProgramInfoOfScreen[i];
                        if (fileInfo.IsHasFile)
                        {
                            filePath = fileInfo.FilePathName;
                            bPlay = fileInfo.IsPlaying;
                        }
                    }
                }
                else if (SysConfig.sysData.IsAutoPlay)
                {
                    filePath = GetAutoStartProgramPath(GetAutoPlaylistForScreen(i));
                    bPlay = true;
                }

                // Missing paths and files that no longer exist are skipped without logging.
                if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                {
                    continue;
                }

                // mediaDir is non-empty only in the restart branch, so only network-received
                // programs use the overload that takes a media folder.
                bool bLoaded = string.IsNullOrEmpty(mediaDir) ? editor.LoadPlayProgram(filePath) : editor.LoadPlayProgram(filePath, true, mediaDir);
                if (!bLoaded)
                {
                    // Log messages number screens from 1, so index 0 is logged as screen 1.
                    SaveApplicationLog("屏" + (i + 1).ToString() + "-播放方案加载失败:" + filePath);
                    continue;
                }
                if (bPlay)
                {
                    StartPlayResult result = StartPlay(i);
                    SaveApplicationLog("屏" + (i + 1).ToString() + "-启动播放方案结果:" + result.ToString());
                    if (result == StartPlayResult.OK)
                    {
                        // Only an OK start enables emergency insertion for that screen;
                        // EmptyProgram and Failure leave it unchanged.
                        _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(i, true);
                    }
                }
            }
        }

        /// <summary>
        /// 某个显示屏的自动播放设置: 专业模式每屏一个, 其他模式只有第一个显示屏
        /// </summary>
        private AutoPlaylistForScreenInfo GetAutoPlaylistForScreen(int screenIndex)
        {
            // In PlayProgram mode each screen has its own entry, and an index past the end of the
            // list gives null.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                if (SysConfig.sysData.AutoPlayprogramForScreen != null && screenIndex < SysConfig.sysData.AutoPlayprogramForScreen.Count)
                {
                    return SysConfig.sysData.AutoPlayprogramForScreen[screenIndex];
                }
                return null;
            }
            // In the other modes only screen 0 autoplays. For example, in PlayList mode screen 0
            // gets PlayListForScreen and screen 1 gets null; any mode other than PlayList gets
            // SignForScreen.
            if (screenIndex != 0)
            {
                return null;
            }
            return SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList ?
                SysConfig.sysData.PlayListForScreen : SysConfig.sysData.SignForScreen;
        }

        /// <summary>
        /// 当前操作系统
        /// </summary>
        private static Nova.system.OprationSystemType GetOperateSystemType()
        {
            // Called from the static field initializer, so it runs once when the class is first
            // used.
            OperatingSystem os = Environment.OSVersion;
            if (os.Platform == PlatformID.Win32NT)
            {
                // Version 10.x gives Windows10 and 6.2 or 6.3 gives Windows8. Version 6.1, or any
                // non-NT platform, gives the enum's default value.
                if (os.Version.Major >= 10)
                {
                    return Nova.system.OprationSystemType.Windows10;
                }
                if (os.Version.Major == 6 && os.Version.Minor >= 2)
                {
                    return Nova.system.OprationSystemType.Windows8;
                }
            }
            return default(Nova.system.OprationSystemType);
        }

        /// <summary>
        /// 读入图片文件(文件不存在或无法读入时为null)
        /// </summary>
        private static Image LoadImageFile(string path)
        {
            try
            {
                if (File.Exists(path))
                {
                    // The image is copied into a new Bitmap before the stream is closed, because
                    // an image created by Image.FromStream needs its stream to stay open for as
                    // long as it is used.
                    using (FileStream fs = File.OpenRead(path))
                    using (Image img = Image.FromStream(fs))
                    {
                        return new Bitmap(img);
                    }
                }
            }
            catch (Exception)
            {
            }
            return null;
        }

        #endregion

        #region 播放方案

        /// <summary>
        /// 记录某个显示屏的播放方案文件及播放状态, 以便重启后恢复(IsLoadUIInfo)
        /// </summary>
        private void SavePlayProgramUIFileInfo(int screenIndex, bool bHasPlayFile)
        {
            // The list is padded with empty entries up to screenIndex. With one entry and
            // screenIndex 2, for example, two entries are added. Indexing below therefore never
            // goes out of range.
            if (SysConfig.sysData.PlayProgramInfoOfScreen == null)
            {
                SysConfig.sysData.PlayProgramInfoOfScreen = new List<PlayFileInfo>();
            }
            while (SysConfig.sysData.PlayProgramInfoOfScreen.Count <= screenIndex)
            {
                SysConfig.sysData.PlayProgramInfoOfScreen.Add(new PlayFileInfo());
            }

            PlayFileInfo fileInfo = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            IPlayProgramEditor editor = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            // A null editor gives IsOnDisk false, so the path is left empty and the editor is
            // never dereferenced.
            fileInfo.IsOnDisk = (editor != null && editor.IsPlayProgramOnDisk);
            fileInfo.IsChanged = (editor != null && editor.IsPlayProgramChanged);
            fileInfo.FilePathName = fileInfo.IsOnDisk ? editor.PlayProgramName : "";
            fileInfo.IsHasFile = bHasPlayFile;
            // The playing flag simply mirrors bHasPlayFile; ResumePlayPrograms later uses it to
            // decide whether to start playback as well as load.
            fileInfo.IsPlaying = bHasPlayFile;
        }

        /// <summary>
        /// 显示屏上当前播放的媒体(远程查询)
        /// </summary>
        private bool GetCurrentPlayMedia(int screenIndex, out string fileNamePath)
        {
            fileNamePath = "";
            MediaInWindowOfPagePlayEventArgs playInfo;
            // Only the dictionary lookup is done under the lock; the entry it returns is read
            // afterwards without it.
            lock (_windowPlayInfoDic)
            {
                if (!_windowPlayInfoDic.TryGetValue(screenIndex, out playInfo))
                {
                    return false;
                }
            }
            if (playInfo == null || playInfo.MediaPlayEventArgs == null)
            {
                return false;
            }

            // A FileMedia reports its Path; otherwise a BasicMedia reports its Name. Any other
            // item type, a missing entry or null event data returns false.
            FileMedia fileMedia = playInfo.MediaPlayEventArgs.plyItem as FileMedia;
            if (fileMedia != null)
            {
                fileNamePath = fileMedia.Path;
                return true;
            }
            BasicMedia basicMedia = playInfo.MediaPlayEventArgs.plyItem as BasicMedia;
            if (basicMedia != null)
            {
                fileNamePath = basicMedia.Name;
                return true;
            }
            return false;
        }

        /// <summary>
        /// 把播放方案和它用到的全部媒体文件备份到一个文件夹(备份、导出到U盘): 方案文件写入该文件夹后,
        /// 其中的媒体、页面背景和背景音乐复制到该文件夹, 方案文件里的路径改为复制后的文件
        /// </summary>
        private void BackUpProgramToDisk(IPlayProgramEditor editor, string backupFolder, string renamePrex)
        {
            if (!Directory.Exists(backupFolder))
            {
                Directory.CreateDirectory(backupFolder);
            }

            // A screen index below 0 means the editor belongs to no screen, so the global program
            // mode chooses the default extension instead.
            int screenIndex = GetScreenIndexFromEditUC(editor);
            PlayProgramType type = (screenIndex >= 0) ? _dspScreenInfList[screenIndex].PlayEditorType : SysConfig.sysData.PlayProgramMode;
            string extension = PLAYLIST_EXTENSION;
            if (type == PlayProgramType.PlayProgram)
            {
                extension = PLAYFILE_EXTENSION;
            }
            else if (type == PlayProgramType.SignPlayProgram)
            {
                extension = SIGNPLAYFILE_EXTENSION;
            }
            // 已有文件的方案按文件的扩展名决定格式(常规模式下打开的.pgst转换为.plym)
            if (editor.IsPlayProgramOnDisk)
            {
                extension = Path.GetExtension(editor.PlayProgramName);
            }

            string backupFile;
            bool bSuc;
            // An unchanged, saved program whose file still exists is copied byte for byte.
            // Otherwise the editor's current content is written out, under the localized
            // NewPlayProgram text plus the extension if it was never saved.
            if (editor.IsPlayProgramOnDisk && !editor.IsPlayProgramChanged && File.Exists(editor.PlayProgramName))
            {
                // 已保存的方案直接复制, 编辑器仍对应原文件
                backupFile = backupFolder + "\\" + Path.GetFileName(editor.PlayProgramName);
                File.Copy(editor.PlayProgramName, backupFile, true);
                bSuc = true;
            }
            else
            {
                string fileName = editor.IsPlayProgramOnDisk ? Path.GetFileName(editor.PlayProgramName) :
                    GetLangInfoText("NewPlayProgram", "新建播放方案") + extension;
                backupFile = backupFolder + "\\" + fileName;
                // 编辑器仍对应用户的方案和它的修改状态
                bSuc = editor.WritePlayProgram(backupFile, _bMd5CodeInPlayProgram);
            }

            // 方案文件中的页面
            List<PageInfoOfPlaylist> pageList = new List<PageInfoOfPlaylist>();
            PlaylistData playlist = null;
            PlayProgramFile playProgram = null;
            SignPlayProgramFile signPlayProgram = null;
            if (bSuc)
            {
                // The extension decides which file class parses the copy. A .plym collects each
                // time segment's global page and pages, a .splym collects its pages, and anything
                // else is read as a playlist.
                if (extension == PLAYFILE_EXTENSION)
                {
                    playProgram = PlayProgramFile.Load(backupFile);
                    if (playProgram != null)
                    {
                        foreach (TimedPlaylistData timeSegment in playProgram.TimedPlaylistList)
                        {
                            if (timeSegment.GlobalPage != null)
                            {
                                pageList.Add(timeSegment.GlobalPage);
                            }
                            pageList.AddRange(timeSegment.PageList);
                        }
                    }
                }
                else if (extension == SIGNPLAYFILE_EXTENSION)
                {
                    signPlayProgram = SignPlayProgramFile.Load(backupFile);
                    if (signPlayProgram != null)
                    {
                        pageList.AddRange(signPlayProgram.PageList);
                    }
                }
                else
                {
                    playlist = PlaylistData.Load(backupFile);
                    if (playlist != null)
                    {
                        if (playlist.GlobalPage != null)
                        {
                            pageList.Add(playlist.GlobalPage);
                        }
                        pageList.AddRange(playlist.PageList);
                    }
                }
                // If the written copy cannot be parsed back, bSuc turns false and neither media
                // copying nor saving happens.
                bSuc = (playProgram != null || signPlayProgram != null || playlist != null);
            }

            // 复制媒体文件, 方案中的路径改为复制后的文件
            for (int i = 0; bSuc && i < pageList.Count; i++)
            {
                PagePropertyInfo propInf = pageList[i].PageProperty;
                bool bPropInfChanged;
                bSuc = BackupPageBackFile(ref propInf, backupFolder, renamePrex, out bPropInfChanged);
                // The page property is passed by ref and may be replaced, so it is stored back
                // into the page.
                pageList[i].PageProperty = propInf;
                foreach (WindowInfoOfPlaylist window in pageList[i].WindowList)
                {
                    foreach (BasicMedia media in window.MediaList)
                    {
                        bSuc = bSuc && BackupMedia(media, backupFolder, renamePrex);
                    }
                }
            }

            // Only the file that was parsed is saved, with its paths rewritten to the copies. When
            // bSuc is still true and the other two are null, playlist is the one that loaded.
            if (bSuc)
            {
                if (playProgram != null)
                {
                    bSuc = playProgram.Save(backupFile);
                }
                else if (signPlayProgram != null)
                {
                    bSuc = signPlayProgram.Save(backupFile);
                }
                else
                {
                    bSuc = playlist.Save(backupFile);
                }
            }
            // The UI file info is refreshed after the backup whether or not it succeeded.
            SetCurrentUIFileInfo();

            if (bSuc)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("BackupSuccess", "备份完成:") + backupFolder);
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("BackupFailed", "备份失败!"));
            }
        }

        #endregion

        #region 录制

        /// <summary>
        /// 各时段各页面的播放时长(时段名 -> 页面名 -> 时长), 供录制窗口选择录制的页面
        /// </summary>
        private Dictionary<string, Dictionary<string, TimeSpan>> GetTimeDurationDic()
        {
            Dictionary<string, Dictionary<string, TimeSpan>> timeDurationDic = new Dictionary<string, Dictionary<string, TimeSpan>>();
            // Only a UC_PlayProgram editor has time segments; for any other editor, or an
            // out-of-range screen, the dictionary comes back empty.
            int screenIndex = GetScreenCount(0);
            if (screenIndex < 0 || screenIndex >= _dspScreenInfList.Count)
            {
                return timeDurationDic;
            }
            UC_PlayProgram ucProgram = _dspScreenInfList[screenIndex].PlayProgramEditUC as UC_PlayProgram;
            if (ucProgram == null || ucProgram.PlayProgramData == null)
            {
                return timeDurationDic;
            }
            foreach (TimedPlaylistData timeSegment in ucProgram.PlayProgramData)
            {
                if (timeSegment == null || timeSegment.PageList == null)
                {
                    continue;
                }
                Dictionary<string, TimeSpan> pageDic = new Dictionary<string, TimeSpan>();
                foreach (PageInfoOfPlaylist page in timeSegment.PageList)
                {
                    PageTimeInfo pageTime = GetPageTotalTime(page);
                    // Null names become empty strings. A later page or segment with the same name
                    // overwrites the earlier one, so two pages called "A" leave only the second
                    // page's time.
                    pageDic[pageTime.pageName ?? ""] = pageTime.pageTheoryTime;
                }
                timeDurationDic[timeSegment.Name ?? ""] = pageDic;
            }
            return timeDurationDic;
        }

        /// <summary>
        /// 录制窗口要求播放指定的时段页面: 开始播放, 开始播放的画面出现后经由playCompleted回复
        /// </summary>
        private void form_Record_PlaySpeciPlaylistEvent(object sender, PlaySpeciResultArgs args, EventHandler<PlaySpeciResultArgs> playCompleted)
        {
            int screenIndex = GetScreenCount(0);
            // The recording screen is the display's ScreenNo, or -1 when the index is out of
            // range.
            _curRecordScreen = (screenIndex >= 0 && screenIndex < _dspScreenInfList.Count) ?
                _dspScreenInfList[screenIndex].DisplayScreen.ScreenNo : -1;
            _recordTag = (args.Tag as string) ?? "";

            string resStr;
            args.IsSetPlayFlag = StartRecordPlay(out resStr);
            args.PlayResult = resStr;
            // The completion callback is kept only when playback was actually started, so a failed
            // start never leaves a stale callback waiting.
            _playRecordPlayCompleted = args.IsSetPlayFlag ? playCompleted : null;
        }

        #endregion

        #region 定时器

        /// <summary>
        /// 标牌方案播放时按播放器状态刷新播放控制按钮; 没有标牌方案在播放时停止
        /// </summary>
        private void timer_UpdateSignPlayInfo_Tick(object sender, EventArgs e)
        {
            // The play-control buttons follow the sign player of the current screen only while
            // that screen is in sign mode.
            int screenIndex = GetScreenCount(0);
            if (screenIndex >= 0 && screenIndex < _dspScreenInfList.Count
                && _dspScreenInfList[screenIndex].PlayEditorType == PlayProgramType.SignPlayProgram
                && _dspScreenInfList[screenIndex].SignPlayerForList != null)
            {
                InitSignPlayControl(_dspScreenInfList[screenIndex].SignPlayerForList.StateOfPlayer);
            }

            bool bSignPlaying = false;
            // The timer keeps running while any sign-mode screen is Playing, PlayingInSendCard or
            // Paused. Once none is, it disables itself and must be re-enabled elsewhere.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                PlayerForPagePlaylistFile player = _dspScreenInfList[i].SignPlayerForList;
                if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.SignPlayProgram && player != null
                    && (player.StateOfPlayer == PlayerState.Playing
                        || player.StateOfPlayer == PlayerState.PlayingInSendCard
                        || player.StateOfPlayer == PlayerState.Paused))
                {
                    bSignPlaying = true;
                    break;
                }
            }
            if (!bSignPlaying)
            {
                timer_UpdateSignPlayInfo.Enabled = false;
            }
        }

        /// <summary>
        /// Mini模式的状态栏显示当前显示屏正在播放的媒体
        /// </summary>
        private void timer_UpdateMiniPlayInfo_Tick(object sender, EventArgs e)
        {
            string media;
            // A FixedDialog border is used as the test for mini mode. The status text changes only
            // when a current media name is found; otherwise it keeps its last value.
            if (this.FormBorderStyle == FormBorderStyle.FixedDialog && GetCurrentPlayMedia(GetScreenCount(0), out media))
            {
                toolStripStatusLabel_Info.Text = media;
            }
        }

        #endregion

        #region 菜单: 打开对话框

        /// <summary>
        /// 天气描述设置(Form_WetherInfoSeting自己保存并更新天气集合)
        /// </summary>
        private void ToolStripMenuItem_WeatherInfoSetting_Click(object sender, EventArgs e)
        {
            using (Form_WetherInfoSeting settingFrm = new Form_WetherInfoSeting())
            {
                UpdateFontInLangEnvir(settingFrm);
                settingFrm.UpdateFont(_formFont);
                settingFrm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 定时开关机计划列表(SysConfigData.PlanList, 由ClassTimingDoPlan执行): 添加、修改、删除
        /// </summary>
        private void toolStripMenuItem_ShutDownPlan_Click(object sender, EventArgs e)
        {
            using (Form_ShutDownPlanList planListFrm = new Form_ShutDownPlanList(_timingDoPlan))
            {
                UpdateFontInLangEnvir(planListFrm);
                planListFrm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 网络对时及自动对时设置(IsCycleAdjustTime, AdjustTimePeriod)
        /// </summary>
        private void toolStripMenuItem_GetTimeFromNet_Click(object sender, EventArgs e)
        {
            using (Form_GetTimeFromNet settingFrm = new Form_GetTimeFromNet())
            {
                settingFrm.IsAutoSetTime = SysConfig.sysData.IsCycleAdjustTime;
                settingFrm.SetTimePeriod = SysConfig.sysData.AdjustTimePeriod;
                UpdateFontInLangEnvir(settingFrm);
                // The settings are copied back and saved only when the dialog returns OK; Cancel
                // leaves the configuration untouched.
                if (settingFrm.ShowDialog(this) == DialogResult.OK)
                {
                    SysConfig.sysData.IsCycleAdjustTime = settingFrm.IsAutoSetTime;
                    SysConfig.sysData.AdjustTimePeriod = settingFrm.SetTimePeriod;
                    SysConfig.SaveInfo();
                }
            }
        }

        /// <summary>
        /// 网速查看
        /// </summary>
        private void toolStripMenuItem_NetSpeed_Click(object sender, EventArgs e)
        {
            using (GallaRex.SettingForm.Form_SpeedOfNetWork speedFrm = new GallaRex.SettingForm.Form_SpeedOfNetWork())
            {
                UpdateFontInLangEnvir(speedFrm);
                speedFrm.ShowDialog(this);
            }
        }

        /// <summary>
        /// 使用提示
        /// </summary>
        private void toolStripMenuItem_Tip_Click(object sender, EventArgs e)
        {
            ShowTipForm();
        }

        /// <summary>
        /// 显示使用提示; 关闭时记下"不再提示"(NotShowTip)
        /// </summary>
        private void ShowTipForm()
        {
            // The tip form is modeless, so it cannot be disposed by a using block. Instead, its
            // FormClosed handler saves the "do not show" choice and then disposes it.
            Form_TipForm tipFrm = new Form_TipForm();
            tipFrm.NoShowTip = SysConfig.sysData.NotShowTip;
            UpdateFontInLangEnvir(tipFrm);
            tipFrm.FormClosed += delegate
            {
                SysConfig.sysData.NotShowTip = tipFrm.NoShowTip;
                SysConfig.SaveInfo();
                tipFrm.Dispose();
            };
            // Show returns immediately, so FormMain_Shown does not wait for the tip form to close
            // before setting _formLoadOver.
            tipFrm.Show(this);
        }

        #endregion
    }
}
