/*
 * Main window code that reads the start-up arguments, puts the window back where it was, checks
 * the decoder and COM registrations, and builds and removes display screens. Each screen is a
 * DisplayScreenInfo with a DisplayForm, an emergency insert player and an editor control. Several
 * lists run alongside it, and AddScreen and RemoveScreen keep them at the same index as
 * _dspScreenInfList. SetScreenCount changes the count only at the end of the list, and InitScreen
 * then sets up each existing screen. AddScreen must put a screen into _dspScreenInfList before
 * calling CreateEditUI, because CreateEditUI ignores any index not yet in that list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Net.Sockets;
using System.Diagnostics;
using System.IO;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using Nova.Message.Common;
using SelmeTro;
using SelmeTro.Common;
using SelmeTro.UI;
using SelmeTro.Player;
using Nova.Dispatch;
using Nova.MediaItem;
using Nova.FilePlayers;
using Nova.Xml;
using Nova.Player.Effect;
using Nova.Runtime;
using Nova.Players;
using Nova.Hook;
using Nova.ProcessInteraction;
using Nova.LCT.GigabitSystem.Common;
using Nova.PlayLog.CommunicateWithLogPlat;
using Nova.LCT;
using Nova.Sender;
using Nova.Assistant;

using Nova.Net;
using System.Net.NetworkInformation;

using Nova.Control;

using Nova.Equipment.Protocol.TGProtocol;


using SelmeTro;


namespace GallaRex
{
	/// <summary>
	/// Studio软件的主窗口
	/// </summary>
    public partial class FormMain : Office2007Form
	{
        #region "多语言"
        /// <summary>
        /// Both overloads pass straight to ResourceFromHashtable.GetLangText. This one looks up
        /// infoName in the form's InfoTable, the other in a table the caller gives.
        /// </summary>
        public static string GetLangInfoText(string infoName, string defaultInfoText)
        {
            return ResourceFromHashtable.GetLangText(InfoTable, infoName, defaultInfoText);
        }

        public static string GetLangInfoText(Hashtable langTable, string infoName, string defaultInfoText)
        {
            return ResourceFromHashtable.GetLangText(langTable, infoName, defaultInfoText);
        }
        #endregion

        #region 变量

        #region "常量"

        private readonly int MAX_RECONNECTSERVER_TIMES = 6;

        private readonly string SELMETRO_MESSAGEFORM_TEXT = "900E00D7-69C2-41a7-8958-8635DDAAABD9";
        private readonly string OPERATOR_MESSAGEFORM_TEXT = "2E6FEA27-C47C-4ec9-B831-755378774C81";

        private readonly string AUTHOR_TAG = "selmetro";
        private readonly string DEFAULTTITLE = "SelmeTro V3.2";
        private readonly string M3SERVERLOWVERSION = "2.0.1501.3001";
        //文件路径
        private readonly string LOGO_PATH = Application.StartupPath + "\\Resource\\logo.ico";
        private readonly string ABOUTIMAGE_PATH = Application.StartupPath + "\\Resource\\AboutImage.png";
        private readonly string BACKGROUND_PATH = Application.StartupPath + "\\Resource\\BackGroundImage.JPG";
        private readonly string STARTINGPIC_PATH = Application.StartupPath + "\\Resource\\main.jpg";
        private readonly string OEMFILE_PATH = Application.StartupPath + "\\Resource\\OemLock.oem";
        private readonly string CONFIG_PATH = Application.StartupPath + "\\config.dat";
        /// <summary>
        /// FormMain(string[]) compares these start-up tags with param[0] by exact match.
        /// OUTER_START_TAG is instead matched by containment, and only after all of them have
        /// failed.
        /// </summary>
        private readonly string RESTART_TAG = "rst";
        private readonly string RESTART_INOPER_TAG = "prst";
        private readonly string OUTER_START_TAG = "pst";
        private readonly string DOG_RESTART_TAG = "dogrst";
        private readonly string DOG_RESTART_INOPER_TAG = "dogprst";
        private readonly string RESTART_TAG_ATTIME = "timerst";
        private readonly string RESTARTMODE_TAG = "mrst";
        private readonly string RegisteBatFile = Application.StartupPath + "\\RegisterFile.bat";

        private string[] ResourceFileName = new string[] { "AboutImage.png", "BackGroundImage.jpg", "logo.ico", "CopyRight.xml", "Plym.ico", "main.jpg" };

        //OEM相关变量
        private byte[] _oemSpliter = new byte[] { 0x2a, 0x23, 0x2a, 0x23, 0x2a, 0x2a, 0x23 };

        #endregion

        #region 播放相关局部变量
        /// <summary>
        /// These player lists are indexed by screen. CreateEditUI only ever adds null entries to
        /// them, one at a time.
        /// </summary>
        private List<PlayerForPagePlaylistFile> _playlistFilePlayerList = new List<PlayerForPagePlaylistFile>();
        private List<PlayerForPagePlaylistFile> _signPlaylistFilePlayerList = new List<PlayerForPagePlaylistFile>();
        private List<PlayerForPagePlaylistFile> _insertPlayerList = new List<PlayerForPagePlaylistFile>();

        /// <summary>
        /// At any index both lists hold the same DisplayForm. AddScreen inserts into both and
        /// RemoveScreen removes from both.
        /// </summary>
        private List<DisplayScreenInfo> _dspScreenInfList = new List<DisplayScreenInfo>();
        private List<Form> _screenFormList = new List<Form>();
        private int _curPlayerIndexForCMenu = -1;
        private DateTime _lastLogDetectTime = DateTime.Now;
        #endregion

        #region 窗体上的控件相对应的类的实例化
        private List<ToolInfo> _toolList = new List<ToolInfo>();
        private List<PlugToolInfo> _plugToolList = new List<PlugToolInfo>();
        private List<SkinFileInfo> _skinFileInfList = new List<SkinFileInfo>();
        #endregion

        #region 钩子相关
        private Nova.Hook.KeyboardHook _hook = new KeyboardHook();
        private readonly string TASKMGR_NAME = "taskmgr.exe";
        #endregion

        #region "控制信息及描述"
        private ToolTipWindow _toolTip_Mouse = new ToolTipWindow();
        private KeyPasswordWindow _keyPasswordWindow = new KeyPasswordWindow();
        #endregion

        #region
        private string _productCompany = "Example Display Corp";
        private string _productCopyRight = "CopyRight (C) Example Display Corp 2012";
        private string _companyURLAddress = "www.vendor.example";
        private string _debugTag = "";
        private string _errorTag = "";
        private string _screenDefaultName = "";//屏幕默认的名称
        #endregion

        #region "无视频信号"
        private readonly int DETECT_PERIOD = 360;//检测的周期
        private readonly int DETECT_MAXFAILTIMES = 10;
        private bool _bDetectSender = true;//监测接收卡是否接入
        /// <summary>
        /// One Form_Notify per screen. AddScreen pads or inserts it at the screen's index, and
        /// RemoveScreen removes it at that index.
        /// </summary>
        private List<Form_Notify> _noSenderNotifyFormList = new List<Form_Notify>();
        #endregion

        #region 使用外部程序加载

        /// <summary>
        /// 能否进行操作：修改播放内容、屏幕设置
        /// </summary>
        private bool _bFileCanEdit = true;

        #endregion

        #region 使用外部加载文件时，需要指定具体的文件存放位置
        private string _specificDir = "D:\\";
        #endregion

        #region 检测是否有正在进行Md5码检测
        //各个窗口是否可以MD5检测
        private List<bool> _playProgramCanMd5Check = new List<bool>();
        #endregion

        #region "播放交互及录制相关内容"
        private string _unLockPasswordFromMessage = "";
        /// <summary>
        /// 存储播放交互的信息及关系
        /// </summary>
        private List<ScreenPlayInfo> _screenPlyInfList = new List<ScreenPlayInfo>();


        /// <summary>
        /// 区分U盘或外部加载时，是否允许插播,为true时，允许插播
        /// 为false时，不允许插播
        /// </summary>
        private bool _bEnableIntoPlay = true;

        /// <summary>
        /// 区分U盘或外部加载时，是否允许通知
        /// </summary>
        private bool _bEnableNotification = true;

        private object _playInteractionLock = new object();

        private List<SelmeTro.Player.NotificationPlayer> _notificationPlayerList = new List<NotificationPlayer>();

        /// <summary>
        /// 启动时设定的语言信息
        /// </summary>
        private string _startSetLang = "";

        /// <summary>
        /// 打开文件路径
        /// </summary>
        private string _startOpenFilePath = "";

        /// <summary>
        /// 记录不参与多语言更新的控件
        /// </summary>
        private List<Control> _notUpdateLangCtrlList = new List<Control>();
        #endregion

        private object _monitorLock = new object();//监视器（实时监看）创建和销毁时的锁

        #region 虚拟发送卡的处理
        /// <summary>
        /// 虚拟发送卡握手器
        /// </summary>
        private VirtualSenderHandshaker _virtualSenderHandshaker = new VirtualSenderHandshaker();

        private object _avoidCoverLock = new object();
        #endregion

        private Nova.Hook.KeyboardHook _mouseHook = new KeyboardHook();
        public IntPtr hOldCur = IntPtr.Zero;
        private Nova.Control.CustomGlobalToolTip _globalTooltip = new Nova.Control.CustomGlobalToolTip();
        private IntPtr _menu = IntPtr.Zero;

        #region "录制相关"
        private int _curRecordScreen = -1;
        private ManualResetEvent _playStateChangedEvent = new ManualResetEvent(false);
        private PlayerState _playerState = PlayerState.Stopped;
        private int _detectBlackTimeOut = 2000;
        private bool _bRecordOver = true;
        private string _recordTag = "";
        private PlayerState _playState = PlayerState.Closed;
        #endregion

        private List<ScreenInfo> _backUpScreenList = new List<ScreenInfo>();
        private List<SelmeTro.MonitorDisplayControler> _monitorScreenPrintList = new List<SelmeTro.MonitorDisplayControler>();
        /// <summary>
        /// Filled only in SignPlayProgram mode, with one schedule view appended per added screen.
        /// RemoveScreen disposes the entry at the removed index whenever the list is not empty.
        /// </summary>
        private List<UC_ViewSchule> _uC_ViewSchule = new List<UC_ViewSchule>();
        private Dictionary<int, MediaInWindowOfPagePlayEventArgs> _windowPlayInfoDic = new Dictionary<int, MediaInWindowOfPagePlayEventArgs>();
        private object _logFileLockObj = new object();
        private int _netConnectPeriod = 1000;
        private Form_FormClosedTactics _closedTacticsForm = new Form_FormClosedTactics();

        #region "启动模式"
        private readonly string CHECKMODEFAG = "NotFirstSetup";
        private readonly string PLAYLISTMODE = "PlayList";
        private readonly string PLAYPROGRAMMODE = "PlayProgram";
        private readonly string SIGNMODE = "Sign";
        private bool _bFirstSetup = true;
        #endregion

        private List<PlayLogInfo> _playLogInfoList = new List<PlayLogInfo>();
        #endregion

        #region "构造"
        public FormMain()
		{
            InitializeComponent();
            FormInit();
		}

        /// <summary>
        /// 带启动参数的主窗体构造函数
        /// <param name="param">param[0]:启动模式标识；param[1]:包含设定的语言
        /// 注意：软件工具栏的打开文件操作也归类到此构造函数中。param[0] SysConfigData.OPENFILE_TAG +" "+ 真正的打开文件文件名</param>
        public FormMain(string[] param)
        {
            // An exception while reading param[0], such as an empty array, lands in the catch,
            // which leaves _bStartSetLang false. The form is still initialised afterwards.
            try
            {
                // The exact tags are tried first, so a tag that equals one of them never reaches
                // the containment test below.
                if (param[0] == RESTART_TAG)
                {
                    this._startMode = StartModeType.Restart;
                }
                else if (param[0] == DOG_RESTART_TAG)
                {
                    this._startMode = StartModeType.ReStartByDog;
                }
                else if (param[0] == RESTART_INOPER_TAG)
                {
                    this._startMode = StartModeType.RestartInOper;
                }
                else if (param[0] == DOG_RESTART_INOPER_TAG)
                {
                    this._startMode = StartModeType.RestartByDogInOper;
                }
                else if (param[0] == RESTART_TAG_ATTIME)
                {
                    this._startMode = StartModeType.RestartAtTime;
                }
                else if (param[0] == RESTARTMODE_TAG)
                {
                    this._startMode = StartModeType.RestartMode;
                }
                else
                {
                    // Every occurrence of the tag is removed and the rest is taken as the
                    // language. For example, "pstabc" gives "abc" and StartByOper mode.
                    if (param[0].Contains(OUTER_START_TAG))
                    {
                        this._startMode = StartModeType.StartByOper;
                        string lang = param[0].Replace(OUTER_START_TAG, "");
                        this._bStartSetLang = true;
                        this._startSetLang = lang;
                    }
                    else if (File.Exists(param[0]))//启动参数传入的是文件
                    {
                        this._bStartAndOpenFile = true;
                        this._startOpenFilePath = param[0];
                    }
                    else
                    { 
                        // Any other argument is kept in _startSetLang, but _bStartSetLang stays
                        // false.
                        this._bStartSetLang = false;
                        this._startSetLang = param[0];
                    }

                }
            }
            catch 
            {
                this._bStartSetLang = false;
            }



            // The same set-up as the parameterless constructor, run after the start-up fields have
            // been set.
            InitializeComponent();
            FormInit();
        }

        private void FormInit()
        {
            UseEffectCollection.LoadDefaultEffect();
            // 主窗口回到上次关闭时的位置(该位置仍在可用的屏幕上时); 在窗口建立之前设置
            if (SysConfig.sysData.IsMainFormLocationValid
                && IsFormLocationvalid(new Rectangle(SysConfig.sysData.MainFormLocation, this.Size)))
            {
                // Location is applied only with a Manual start position; the default start
                // position would place the window itself.
                this.StartPosition = FormStartPosition.Manual;
                this.Location = SysConfig.sysData.MainFormLocation;
            }
        } 
        #endregion



        private bool GetPublishDateFromVersion(string version, out DateTime date)
        {
            // Every false return leaves date at Now.
            date = System.DateTime.Now;

            // Removing spaces makes "2, 0, 1204, 0701" and "2,0,1204,0701" parse the same way.
            version = version.Replace(" ", "");

            string[] versionSeg = version.Split(',');

            // Expects exactly four comma-separated parts once spaces are removed. The third part
            // holds year and month, and the fourth holds the day followed by two more digits.
            // Example: "2, 0, 1204, 0701" gives yearStr "12", monthStr "04" and dayStr "07", so
            // new DateTime(2000 + 12, 4, 7). Any other part count returns false with date left at
            // Now, and so does a third or fourth part shorter than two characters.
            if (versionSeg.Length == 4 && versionSeg[2].Length >= 2 && versionSeg[3].Length >= 2)//versionSeg[3]记录发布日期信息
            {
                // The last two characters of the segment are dropped.
                string dayStr = versionSeg[3].Remove(versionSeg[3].Length - 2, 2);
                int day;
                // A fourth part of exactly two characters leaves dayStr empty, so TryParse fails
                // and false is returned.
                if (!int.TryParse(dayStr, out day))
                {
                    return false;
                }
                string yearStr = versionSeg[2].Remove(versionSeg[2].Length - 2, 2);
                // monthStr is always the last two characters of the third part. A third part "204"
                // gives yearStr "2" and monthStr "04", so the year is 2002.
                string monthStr = versionSeg[2].Remove(0, yearStr.Length);
                int month;

                if (!int.TryParse(monthStr, out month))
                {
                    return false;
                }
                int year;
                // A third part of exactly two characters leaves yearStr empty. It fails here,
                // after the month has already parsed.
                if (!int.TryParse(yearStr, out year))
                {
                    return false;
                }

                date = new DateTime(2000 + year, month, day);

                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Runs the decoder uninstaller only if that file exists, passing lang followed by
        /// "#UninstallSoft" and waiting with a limit of 1000*60*5 = 300000. Any exception is
        /// swallowed, so a failure never reaches the caller.
        /// </summary>
        private void DetectDecoderAndUnInstall(string lang)
        {
            //如果存在解码器软件卸载软件存在则执行卸载操作
            int hProcess;
            try
            {
                if (File.Exists(SysConfigData.DECODER_UNINSTALLER))
                {
                    RaisePrivilege.RunProcessAndWait(1000 * 60 * 5,
                                            SysConfigData.DECODER_UNINSTALLER, lang + "#UninstallSoft", out hProcess);
                }
            }
            catch
            {
            }
        }

        private void RegisteDecoderAndCOM()
        {
            string rePath = null, videoFilePath = null;
            SystemAssistanter.IsDecoderRegistered(CLSID_CoreAVCFilter);
            // av and dc are the registration results for the media player and device capture
            // CLSIDs. rePath and videoFilePath receive the paths of the registered files, which
            // are read for their version info below.
            bool av = SystemAssistanter.IsDecoderRegistered(SystemAssistanter.CLSID_MediaPlayer, out rePath);
            bool dc = SystemAssistanter.IsDecoderRegistered(SystemAssistanter.CLSID_DeviceCapture, out videoFilePath);//是否有视频捕捉激活器
            // If any of the three checks reports the component as not registered, the batch file
            // is run and the method returns without comparing versions.
            if ((!SystemAssistanter.IsDecoderRegistered(CLSID_CoreAVCFilter)) || (!av) || (!dc))
            {
                //在没有注册且 "register外部程序启动"
                //启动"解码器+Com注册"
                RaisePrivilege.RegisterFileAndWait(1000 * 60 * 5,
                                        RegisteBatFile);
                return;
            }
            // The copies shipped next to the executable, whose versions are compared against the
            // registered files.
            string curAvPath = Application.StartupPath + "\\MediaPlayer.dll";
            string curDcPath = Application.StartupPath + "\\Nova.DirectShow.DeviceCapture.dll";

            FileVersionInfo ofv, ndfv;
            bool bReg = false, bDcReg = false;

            ofv = FileVersionInfo.GetVersionInfo(rePath);
            ndfv = FileVersionInfo.GetVersionInfo(curAvPath);
            DateTime odt, ndt;

            if (this.GetPublishDateFromVersion(ofv.FileVersion, out odt))
            {
                if (this.GetPublishDateFromVersion(ndfv.FileVersion, out ndt))
                {
                    // Re-registration is wanted only when the local copy's publish date is
                    // strictly later. If either version string fails to parse, this component
                    // counts as up to date.
                    if (ndt.CompareTo(odt) > 0)
                    {
                        bReg = true;
                    }
                }
            }

            //视频捕捉激活器
            ofv = FileVersionInfo.GetVersionInfo(videoFilePath);
            ndfv = FileVersionInfo.GetVersionInfo(curDcPath);

            if (this.GetPublishDateFromVersion(ofv.FileVersion, out odt))
            {
                if (this.GetPublishDateFromVersion(ndfv.FileVersion, out ndt))
                {
                    if (ndt.CompareTo(odt) > 0)
                    {
                        bDcReg = true;
                    }
                }
            }

            // A single batch run covers both components when either is older. Here the limit
            // passed is -1, not 1000*60*5.
            if (bReg || bDcReg)
            {
                RaisePrivilege.RegisterFileAndWait(-1,
                                         RegisteBatFile);
            }
        }




        /// <summary>
        /// Works only at the end of the list: removal always takes the last index and addition
        /// always appends. For example, going from 3 screens to 1 removes index 2, then index 1.
        /// </summary>
        private void SetScreenCount(int screenCnt)
        {
            int dis = 0;
            if (_dspScreenInfList.Count > screenCnt)
            {
                dis = _dspScreenInfList.Count - screenCnt;
                for (int i = 0; i < dis; i++)
                {
                    RemoveScreen(_dspScreenInfList.Count - 1);
                }
            }
            else if (_dspScreenInfList.Count < screenCnt)
            {
                dis = screenCnt - _dspScreenInfList.Count;
                for (int i = 0; i < dis; i++)
                {
                    AddScreen(_dspScreenInfList.Count);
                }
            }

            // Reallocated after every call, even when the count did not change, so every
            // schedule-view flag is reset to false.
            _currentScheduleView = new bool[_dspScreenInfList.Count];
        }
        /// <summary>
        ///  添加Screen
        /// </summary>
        /// <param name="addPos">以0为基准，添加到指定Screen index前面</param>
        /// <returns>screen index</returns>
        private int AddScreen(int addPos)
        {
            // An addPos past the end is clamped to Count. With 2 screens, AddScreen(10) inserts at
            // 2.
            int screenIndex = addPos;
            if (screenIndex > _dspScreenInfList.Count)
            {
                screenIndex = _dspScreenInfList.Count;
            }
            int addCount = 0;

            DisplayScreenInfo dspInfo = new DisplayScreenInfo();

            var displayForm = new DisplayForm();
            displayForm.TopMost = false;

            displayForm.Font = this._formFont;
            //emergency note init
            dspInfo.EmergencyPlayNoteUC = new UC_EmergencyIntoPlayNote();
            dspInfo.EmergencyPlayNoteUC.Dock = DockStyle.Fill;
            dspInfo.EmergencyPlayNoteUC.Visible = false;
            dspInfo.PlayEditorType = SysConfig.sysData.PlayProgramMode;

            // In PlayProgram mode each screen gets its own tab, inserted at screenIndex. The
            // caption uses the count before the insert, so the first screen's tab reads "播放窗0".
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                this._playProgramTab.Visible = true;
                TabPage newTab = new TabPage("播放窗" + this._dspScreenInfList.Count.ToString());
                newTab.ImageIndex = 1;
                newTab.BackColor = Color.FromArgb(218, 234, 255);
                newTab.Controls.Add(dspInfo.EmergencyPlayNoteUC);
                this._playProgramTab.TabPages.Insert(screenIndex, newTab);
                // The new tab is given image 1, then whatever tab is currently selected is given
                // image 0.
                this._playProgramTab.SelectedTab.ImageIndex = 0;

            }
            else
            {
                // In SignPlayProgram mode a schedule view is appended for the screen, hidden, and
                // set to the configured language.
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    UC_ViewSchule scheduleUc = new UC_ViewSchule();
                    scheduleUc.SelectSignVisible = false;
                    scheduleUc.Dock = DockStyle.Fill;
                    this._uC_ViewSchule.Add(scheduleUc);

                    scheduleUc.Parent = this._playProgramPanel;
                    scheduleUc.Visible = false;

                    scheduleUc.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                }

                // The non-tab modes share _playProgramPanel, so the emergency note of every screen
                // is added to that one panel.
                this._playProgramPanel.Visible = true;
                this._playProgramPanel.Controls.Add(dspInfo.EmergencyPlayNoteUC);

            }
            dspInfo.DisplayScreen = displayForm;
            UpdateFontInLangEnvir(dspInfo.DisplayScreen);

            // Set from the count before the insert, for example 2 when one screen already exists.
            dspInfo.DisplayScreen.ScreenNo = this._dspScreenInfList.Count + 1;
            dspInfo.DisplayScreen.NormalTileBackImage = _screenNormalLayoutImg;
            dspInfo.DisplayScreen.ScreenRegionChanged += this.DisplayScreen_ScreenRegionChanged;
            dspInfo.DisplayScreen.ScreenEditMouseDownEvent += this.DisplayScreen_MouseClickEvent;
            dspInfo.DisplayScreen.KeyDown += this.DisplayScreen_KeyDown;
            dspInfo.DisplayScreen.VisibleChanged += this.DisplayScreen_VisibleChanged;
            //Player Setting
            dspInfo.DisplayScreen.SetPreviewProperty(
            SysConfig.sysData.IsEffectVSyncDraw,
            SysConfig.sysData.IsPreventVideoStuck,
            SysConfig.sysData.IsNormalRender);

            dspInfo.DisplayScreen.WindowBorderStyleChangedEvent += this.DisplayScreen_WindowBorderStyleChangedEvent;

            // The notification and emergency controls get the screen at screenIndex before the
            // local lists change.
            this._notifyCtrlFrm.NotificationControlUC.InsertScreenForm(screenIndex, dspInfo.DisplayScreen);

            //初始化急插播数据源
            dspInfo.EmergencyPlayer = new EmergencyInsertPlayer(dspInfo.DisplayScreen);
            dspInfo.EmergencyPlayer.EmergencyInsertStartedEvent += this.EmergencyPlayer_EmergencyInsertStartedEvent;
            dspInfo.EmergencyPlayer.EmergencyInsertStoppedEvent += this.EmergencyPlayer_EmergencyInsertStoppedEvent;
            dspInfo.EmergencyPlayer.EmergencyInsertPausedEvent += this.EmergencyPlayer_EmergencyInsertPausedEvent;
            dspInfo.EmergencyPlayer.RealPlayer.MouseUpOnScreenEvent += this.EmergencyRealPlayer_MouseUpOnScreenEvent;
            this._emergencyInsertCtrlFrm.AllEmergencyControlUC.InsertEmergencyInsertPlay(screenIndex,
                        dspInfo.EmergencyPlayer, dspInfo.DisplayScreen.Text);

            // These inserts must come before CreateEditUI, which returns without doing anything
            // for an index not yet in _dspScreenInfList.
            this._dspScreenInfList.Insert(screenIndex, dspInfo);
            this._screenFormList.Insert(screenIndex, displayForm);
            // A screen with settings (start-up) is sized first, so that its editor's first page fills it.
            if (screenIndex < SysConfig.sysData.ScreenList.Count)
            {
                UpdateScreenLocation(screenIndex);
            }

            // In PlayProgram mode CreateEditUI puts the editor into TabPages[screenIndex], the tab
            // inserted above.
            CreateEditUI(screenIndex, SysConfig.sysData.PlayProgramMode);//screenIndex为新窗口的序号

            if (SysConfig.sysData.PlayProgramInfoOfScreen == null)
            {
                SysConfig.sysData.PlayProgramInfoOfScreen = new List<PlayFileInfo>();
            }

            List<PlayFileInfo> playProgramInfoOfScreenList = SysConfig.sysData.PlayProgramInfoOfScreen;
            // Padding example: a list with Count 1 and screenIndex 3 gets 3 new defaults, reaching
            // Count 4, so the new screen's slot exists. addCount is always at least 1 in this
            // branch.
            if (playProgramInfoOfScreenList.Count <= screenIndex)
            {
                addCount = screenIndex - playProgramInfoOfScreenList.Count + 1;
                if (addCount > 0)
                {
                    for (int i = 0; i < addCount; i++)
                    {
                        playProgramInfoOfScreenList.Add(new PlayFileInfo());
                    }//for
                }
            }
            else if (playProgramInfoOfScreenList.Count < this._dspScreenInfList.Count)
            {
                playProgramInfoOfScreenList.Insert(screenIndex, new PlayFileInfo());
            }
            //--------------------------
            //	无视频接入窗口(窗口序号,和dspScreen保持一致)
            if (this._noSenderNotifyFormList.Count <= screenIndex)
            {
                addCount = screenIndex - this._noSenderNotifyFormList.Count + 1;
                if (addCount > 0)
                {
                    for (int i = 0; i < addCount; i++)
                    {
                        this._noSenderNotifyFormList.Add(new Form_Notify());
                    }//for
                }
            }
            else
            {
                this._noSenderNotifyFormList.Insert(screenIndex, new Form_Notify());
            }
            //--------------------------
            //flag can PlayProgramCanMd5Check
            if (this._playProgramCanMd5Check.Count <= screenIndex)
            {
                addCount = screenIndex - this._playProgramCanMd5Check.Count + 1;
                if (addCount > 0)
                {
                    for (int i = 0; i < addCount; i++)
                    {
                        this._playProgramCanMd5Check.Add(false);
                    }
                }
            }
            else
            {
                this._playProgramCanMd5Check.Insert(screenIndex, false);
            }
            //--------------------------
            if (_screenPlyInfList.Count <= screenIndex)
            {
                addCount = screenIndex - this._screenPlyInfList.Count + 1;
                if (addCount > 0)
                {
                    for (int i = 0; i < addCount; i++)
                    {
                        this._screenPlyInfList.Add(new ScreenPlayInfo());
                    }//for
                }
            }
            else
            {
                this._screenPlyInfList.Insert(screenIndex, new ScreenPlayInfo());
            }

            // The index actually used, which may differ from addPos after clamping.
            return screenIndex;
        }

        private bool RemoveScreen(int removeIndex)
        {
            // An index at or past Count returns false and changes nothing.
            if (removeIndex >= this._dspScreenInfList.Count)
            {
                return false;
            }

            // The selection, and with it the focus, leaves the page first, while every per-screen
            // list still holds the screen: under Mono the tab control moves the focus while its
            // selected index still points at the removed page.
            if (this._playProgramTab.SelectedIndex == removeIndex && this._playProgramTab.TabCount > 1)
            {
                // For example, removing the selected tab 0 of 3 selects tab 1, and removing the
                // selected tab 2 selects tab 1.
                this._playProgramTab.SelectedIndex = removeIndex > 0 ? removeIndex - 1 : 1;
            }

            // _screenFormList[removeIndex] is the same DisplayForm as dspInfo.DisplayScreen,
            // because AddScreen puts one object into both lists.
            this._notifyCtrlFrm.NotificationControlUC.RemoveAttachedScreenForm(this._screenFormList[removeIndex]);

            DisplayScreenInfo dspInfo = this._dspScreenInfList[removeIndex];

            RemoveRegularEditUI(removeIndex);
            RemoveSignEditUI(removeIndex);
            if (dspInfo.EmergencyPlayer != null)
            {
                // The handlers are detached before Dispose, so this form gets no more events from
                // the player being removed.
                dspInfo.EmergencyPlayer.EmergencyInsertStartedEvent -= this.EmergencyPlayer_EmergencyInsertStartedEvent;
                dspInfo.EmergencyPlayer.EmergencyInsertStoppedEvent -= this.EmergencyPlayer_EmergencyInsertStoppedEvent;
                dspInfo.EmergencyPlayer.EmergencyInsertPausedEvent -= this.EmergencyPlayer_EmergencyInsertPausedEvent;

                if (null != dspInfo.EmergencyPlayer.RealPlayer)
                {
                    dspInfo.EmergencyPlayer.RealPlayer.MouseUpOnScreenEvent -= this.EmergencyRealPlayer_MouseUpOnScreenEvent;
                }

                dspInfo.EmergencyPlayer.Dispose();
                this._emergencyInsertCtrlFrm.AllEmergencyControlUC.RemoveEmergencyInsertPlay(dspInfo.EmergencyPlayer);
            }

            if (dspInfo.DisplayScreen != null)
            {
                dspInfo.DisplayScreen.Dispose();
                dspInfo.DisplayScreen.ScreenEditMouseDownEvent -= this.DisplayScreen_MouseClickEvent;
                dspInfo.DisplayScreen.ScreenRegionChanged -= this.DisplayScreen_ScreenRegionChanged;
            }

            if (_screenFormList.Count != 0)
            {
                this._screenFormList[removeIndex].Close();
            }

            if (this._dspScreenInfList.Count != 0)
            {
                this._dspScreenInfList.RemoveAt(removeIndex);
            }

            if (this._screenFormList.Count != 0)
            {
                this._screenFormList.RemoveAt(removeIndex);
            }
            // The schedule views exist only in SignPlayProgram mode and the tabs only in
            // PlayProgram mode, hence the checks for an empty list.
            if (this._uC_ViewSchule.Count != 0)
            {
                this._uC_ViewSchule[removeIndex].Dispose();
                this._uC_ViewSchule.RemoveAt(removeIndex);
            }
            if (this._playProgramTab.TabCount != 0)
            {
                this._playProgramTab.TabPages.RemoveAt(removeIndex);
            }


            // Each remaining list loses its entry at removeIndex only when it is long enough to
            // have one.
            if (SysConfig.sysData.PlayProgramInfoOfScreen != null)
            {
                if (SysConfig.sysData.PlayProgramInfoOfScreen.Count > removeIndex)
                {
                    SysConfig.sysData.PlayProgramInfoOfScreen.RemoveAt(removeIndex);
                }
            }

            if (this._noSenderNotifyFormList.Count > removeIndex)
            {
                this._noSenderNotifyFormList.RemoveAt(removeIndex);
            }

            if (this._playProgramCanMd5Check.Count > removeIndex)
            {
                this._playProgramCanMd5Check.RemoveAt(removeIndex);
            }

            if (this._screenPlyInfList.Count > removeIndex)
            {
                this._screenPlyInfList.RemoveAt(removeIndex);
            }
            return true;
        }

        private void DisposeAllScreen()
        {
            // Removes every screen from the last down to index 0 through SetScreenCount, which
            // also leaves _currentScheduleView empty.
            this.SetScreenCount(0);
        }

        /// <summary>
        /// 初始化Screen信息
        /// </summary>
        private void InitScreen()
        {
            // Set-up runs for the screens that already exist. InitDoubleOperMenuItem runs once,
            // after all of them.
            for (int screenIndex = 0; screenIndex < _dspScreenInfList.Count; screenIndex++)
            {
                InitEachScreen(screenIndex);
            }

            this.InitDoubleOperMenuItem();
        }

        /// <summary>
        /// 初始化单个Screen信息
        /// </summary>
        /// <param name="screenIndex"></param>
        private void InitEachScreen(int screenIndex)
        {
            this.UpdateScreenInfo(screenIndex);

            // The type comes from the global PlayProgramMode, so every screen gets the same one,
            // and SignButtonEnable is true only in SignPlayProgram mode. Any other mode value
            // skips all three branches.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
            {
                this.SetScreenEditType(screenIndex, PlayProgramType.PlayList);
                _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramType.PlayList;
                this.SignButtonEnable(false);
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
            {
                this.SetScreenEditType(screenIndex, PlayProgramType.SignPlayProgram);
                _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramType.SignPlayProgram;
                this.SignButtonEnable(true);
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                this.SetScreenEditType(screenIndex, PlayProgramType.PlayProgram);
                _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramType.PlayProgram;
                this.SignButtonEnable(false);
            }

            this.SupportMedia(true);
        }

        /// <summary>
        /// create EditUIControl and create PlayerInstanse
        /// </summary>
        /// <param name="screenIndex"></param>
        private void CreateEditUI(int screenIndex, PlayProgramType type)
        {
            // Indexes outside the screen list are ignored. This is why AddScreen inserts the
            // screen before calling here.
            if (screenIndex < 0 || screenIndex >= _dspScreenInfList.Count)
            {
                return;
            }

            DisplayScreenInfo dspInfo = this._dspScreenInfList[screenIndex];

            DisplayForm displayWindow = dspInfo.DisplayScreen;
            // Each branch builds its editor only when its slot is null, so repeated calls for the
            // same screen and type keep the existing control.
            if (type == PlayProgramType.PlayList)
            {
                if (dspInfo.PlayList == null)
                {
                    dspInfo.PlayList = new UC_PlayProgram(screenIndex, PlayProgramUIMode.PlayList, displayWindow);
                    dspInfo.PlayList.Load += this.OnEditUCLoad;
                    dspInfo.PlayList.ToolStripClicker = _menuToolStripClicker;
                    dspInfo.PlayList.Dock = DockStyle.Fill;
                    // PlayList and SignPlayList editors are parented to the shared panel and
                    // created hidden.
                    dspInfo.PlayList.Parent = _playProgramPanel;
                    dspInfo.PlayList.screenSettingEvent += this.RegularPlayProgram_screenSettingEvent;
 
                    // Each editor created here is added to the set of controls that the language
                    // update leaves out.
                    this._notUpdateLangCtrlList.Add(dspInfo.PlayList);
                    dspInfo.PlayList.Visible = false;
                }
            }
            else if (type == PlayProgramType.PlayProgram)
            {
                if (dspInfo.PlayProgram == null)
                {
                    // TabPages[screenIndex] must already exist, and AddScreen makes sure of this
                    // by inserting the tab first.
                    TabPage tabPage = this._playProgramTab.TabPages[screenIndex];
                    dspInfo.PlayProgram = new UC_PlayProgram(screenIndex, PlayProgramUIMode.PlayProgram, displayWindow);
                    dspInfo.PlayProgram.Load += this.OnEditUCLoad;

                    dspInfo.PlayProgram.ToolStripClicker = _menuToolStripClicker;

                    dspInfo.PlayProgram.Dock = DockStyle.Fill;
  
                    dspInfo.PlayProgram.screenSettingEvent += this.RegularPlayProgram_screenSettingEvent;
 
                    this._notUpdateLangCtrlList.Add(dspInfo.PlayProgram);
                    tabPage.Controls.Add(dspInfo.PlayProgram);
                    dspInfo.PlayProgram.Visible = false;
                }
            }
            else if (type == PlayProgramType.SignPlayProgram)
            {
                if (dspInfo.SignPlayList == null)
                {
                    // The sign editor is given _formLoadOver only when it is created, and it does
                    // not follow later changes to that value.
                    dspInfo.SignPlayList = new UC_PlayList(displayWindow, this._formLoadOver);
                    dspInfo.SignPlayList.SelectSignVisible = false;
                    dspInfo.SignPlayList.Load += this.OnEditUCLoad;
                    dspInfo.SignPlayList.Parent = _playProgramPanel;
                    dspInfo.SignPlayList.IsPlayInWinCE = false;
                    dspInfo.SignPlayList.ToolStripClicker = _menuToolStripClicker;
 

                    this._notUpdateLangCtrlList.Add(dspInfo.SignPlayList);
                    dspInfo.SignPlayList.Visible = false;
                    dspInfo.SignPlayList.IsUpdatePreviewWinSize = false;
                    dspInfo.SignPlayList.Dock = DockStyle.Fill;

                }
            }

            // Each player list grows by at most one null per call, and always at the end. The slot
            // at screenIndex exists afterwards only if the list already held screenIndex entries,
            // as it does when screens are added as 0, 1 and 2 in order.
            if (_insertPlayerList.Count <= screenIndex)
            {
                _insertPlayerList.Add(null);
            }

            if (_playlistFilePlayerList.Count <= screenIndex)
            {
                _playlistFilePlayerList.Add(null);
            }

            if (_signPlaylistFilePlayerList.Count <= screenIndex)
            {
                _signPlaylistFilePlayerList.Add(null);
            }

        }
	}
}
