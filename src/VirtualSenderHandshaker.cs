/*
 * Keeps a connection to the local device service through LCTServerMessageProxy and reads settings
 * from the port whose card model maps to VQ600. The service is restarted unless a running copy
 * registers and reports a version other than "1.0" or "2.0". Reading is a chain of asynchronous
 * requests: each completion callback checks status and tag, stores its value in a backing field
 * and issues the next read. ServerAndCardInfoReplyEvent is raised at the end of the chain, or when
 * the first two steps fail. _comName, found first, is shared by every later request. Write packets
 * seen in broadcast replies update the DVI and frame-rate fields and raise their events.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Nova.LCT.Message.Client;
using Nova.LCT.GigabitSystem.Common;
using Nova.Message.Common;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.Players;
using Nova.Runtime.InteropServices;
using TGProtocol = Nova.Equipment.Protocol.TGProtocol;

namespace GallaRex
{
    /// <summary>
    /// Use order: set MainForm before any service event can arrive, because the reconnect handlers
    /// marshal through it. Then call ConnectServer, then ReadServerConnectionAndCardInfo, and
    /// subscribe to ServerAndCardInfoReplyEvent before reading. When finished, call
    /// DisConnectServer before Dispose, since Dispose does not disconnect.
    /// </summary>
    public class VirtualSenderHandshaker
    {
        /// <summary>
        /// Absolute path built from the folder of the running executable, so it does not depend on
        /// the current working directory.
        /// </summary>
        public static string ServerPath = Application.StartupPath + @"\Server\MarsServerProvider.exe";//服务所在目录
        public static string ServerProcessName = "MarsServerProvider";      //服务进程的名字
        /// <summary>
        /// Compared with Process.ProcessName in IsProcessExist. That property carries no file
        /// extension, so the name is written without ".exe".
        /// </summary>
        public static string BrightToolProcessName = "BrightAdjustTool";    //亮度软件进程的名字
        /// <summary>
        /// A relative path, so SaveInfoToTxtFile appends to a file in the process's current working
        /// directory, which need not be the executable's folder.
        /// </summary>
        public static string LogFilePath = "VirtualSenderHandshake.txt";    //日志文件

        #region 标签生成工厂
        /// <summary>
        /// Each tag is passed into one read request, and that request's completion callback
        /// compares e.Request.Tag with the same field. A reply whose tag differs is traced and the
        /// chain stops there.
        /// </summary>
        private static string ReadDVIOffsetXTag = "SelmeTro#ReadDVIOffsetX";
        private static string ReadDVIOffsetYTag = "SelmeTro#ReadDVIOffsetY";
        private static string ReadDVIWidthTag = "SelmeTro#ReadDVIOffsetWidth";
        private static string ReadDVIHeightTag = "SelmeTro#ReadDVIOffsetHeight";
        private static string ReadScanerModelIDTag = "SelmeTro#ReadScanerModekID";
        private static string ReadVirtualDataSourceTag = "SelmeTro#ReadVirtualDataSource";
        private static string ReadVirtualSendEnableTag = "SelmeTro#ReadVirtualSendEnable";
        private static string ReadVirtualDataTimeoutStrategyTag = "SelmeTro#ReadVirtualDataTimeoutStrategy";
        private static string ReadVirtualSenderFrameRateTag = "SelmeTro#ReadVirtualSenderFrameRate";
        #endregion

        /// <summary>
        /// Model IDs compared with the value read into _scanCardModle. MT300CardModelID equals
        /// 0x9108, and its high byte is MTSeriesCardMeodelID (0x91), so IsRecordRecvCard accepts it
        /// too. ReadDVIHeightCompleted, however, tests MT300CardModelID exactly.
        /// </summary>
        private const int NoSenderCardModelID = 16641;
        private const int MT300CardModelID = 37128;
        private const int MTSeriesCardMeodelID = 0x91;

        #region 成员变量
        /// <summary>
        /// Each public event wraps a private delegate, and add and remove lock on the instance so
        /// concurrent subscriptions do not overwrite each other. Raising uses BeginInvoke on the
        /// delegate, so subscribers run on a thread-pool thread with a null sender, not on the UI
        /// thread.
        /// </summary>
        private EventHandler ServerAndCardInfoReplyEventHandler;        //读取到信息后通知给主进程的事件    
        public event EventHandler ServerAndCardInfoReplyEvent
        {
            add { lock (this) { ServerAndCardInfoReplyEventHandler += value; } }
            remove { lock (this) { ServerAndCardInfoReplyEventHandler -= value; } }
        }

        /// <summary>
        /// Raised from messageProxy_BroadcastRecvedReplyEvent once a write to one of the four DVI
        /// registers has been decoded into its field.
        /// </summary>
        private EventHandler DVIInfoRecvedReplyEventHandler;            //DVI被设置事件
        public event EventHandler DVIInfoSettedEvent
        {
            add { lock (this) { DVIInfoRecvedReplyEventHandler += value; } }
            remove { lock (this) { DVIInfoRecvedReplyEventHandler -= value; } }
        }

        /// <summary>
        /// Raised from messageProxy_BroadcastRecvedReplyEvent once a write to the frame-rate
        /// register has been decoded into _frameRate. It is separate from the DVI event.
        /// </summary>
        private EventHandler FrameRateSettedEventHandler;               //帧频被设置事件
        public event EventHandler FrameRateSettedEvent
        {
            add { lock (this) { FrameRateSettedEventHandler += value; } }
            remove { lock (this) { FrameRateSettedEventHandler -= value; } }
        }

        /// <summary>
        /// Filled by ReadScanCardModleCompleted. ReadDVIHeightCompleted compares it with
        /// MT300CardModelID to choose between the long read chain and the short one.
        /// </summary>
        private int _scanCardModle;                             //智屏接收卡的卡类型
        public int ScanCardModle
        {
            get { return _scanCardModle; }
            set { _scanCardModle = value; }
        }

        /// <summary>
        /// Set by ReadVirtualImageDataSourceCompleted, where a read of 0xFF is stored as 0. Also
        /// set by EnableCaptureWindowMode, but only after its write has been accepted.
        /// </summary>
        private int _imageDataSource;                           //数据源：0截屏，1窗体
        public int ImageDataSource
        {
            get { return _imageDataSource; }
            set { _imageDataSource = value; }
        }

        /// <summary>
        /// Set by ReadVirtualSendDataEnableCompleted, which runs only for MT300 cards, and by
        /// EnableSendImageMode. EnableNoSenderDrawAndCaptureWindow reads it to decide whether to
        /// switch on desktop drawing.
        /// </summary>
        private bool _virtualSendEnable;                        //启用/禁用送卡
        public bool VirtualSendEnable
        {
            get { return _virtualSendEnable; }
            set { _virtualSendEnable = value; }
        }

        /// <summary>
        /// EnableCaptureDesktopAfterTimeout stores the inverted value: enabling the desktop
        /// fallback stores 0, and disabling it stores 1. A read of 0xFF is stored as 0.
        /// </summary>
        private int _winsowBmpTimeoutSet;                       //窗体截图e超时设置：1无限期等待，0超时策略
        public int WindowBmpTimeoutSet
        {
            get { return _winsowBmpTimeoutSet; }
            set { _winsowBmpTimeoutSet = value; }
        }

        /// <summary>
        /// The four DVI fields are written both by the read-chain callbacks and by the broadcast
        /// handler, so whichever reply arrived last wins. Read them after
        /// ServerAndCardInfoReplyEvent or DVIInfoSettedEvent.
        /// </summary>
        private int _dviOffsetX;                                //DVIOffsetX
        public int DviOffsetX
        {
            get { return _dviOffsetX; }
            set { _dviOffsetX = value; }
        }

        private int _dviOffsetY;                                //DVIOffsetY
        public int DviOffsetY
        {
            get { return _dviOffsetY; }
            set { _dviOffsetY = value; }
        }

        private int _dviWidth;                                  //DVIWidth
        public int DviWidth
        {
            get { return _dviWidth; }
            set { _dviWidth = value; }
        }

        private int _dviHeight;                                 //DVIHeight
        public int DviHeight
        {
            get { return _dviHeight; }
            set { _dviHeight = value; }
        }
        /// <summary>
        /// 30 is the starting value. It is also the value put back, and written to the card, when
        /// the card reports a frame rate of 0.
        /// </summary>
        private int _frameRate = 30;                             //送卡帧频
        public int FrameRate
        {
            get { return _frameRate; }
            set { _frameRate = value; }
        }

        /// <summary>
        /// Set true when a model ID reply is parsed. Cleared only when the model request could not
        /// be sent, so a reply that fails later leaves the previous value in place.
        /// </summary>
        private bool _bGetModelID = false;                       //是否进行的读取接收卡操作
        public bool IsGetModelID
        {
            get { return _bGetModelID; }
            set { _bGetModelID = value; }
        }

        /// <summary>
        /// Disposed and cleared in DisConnectServer.
        /// </summary>
        private Process _serverProcess;                         //服务的进程实例
        /// <summary>
        /// Disposed first in DisConnectServer, so no further handshake callbacks are queued while
        /// the proxy is torn down.
        /// </summary>
        private System.Threading.Timer _handshakeTimer;         //握手定时器
        private LCTServerMessageProxy _messageProxy;            //连接服务的代理
        /// <summary>
        /// Created in the constructor and closed in Dispose.
        /// </summary>
        private ManualResetEvent _readInfoResetEvent;           //通信时事件
        /// <summary>
        /// Starts false, so the first successful handshake is logged; after that, CompleteHandshake
        /// logs only changes.
        /// </summary>
        private bool _bLastOK = false;                          //上次握手状态

        /// <summary>
        /// Needed by InvokeConnectServer and InvokeDisConnectServer. If it is null when a service
        /// event arrives, those calls throw.
        /// </summary>
        private Form _mainForm;                          //主窗体实例，用户与其他进程通信
        public Form MainForm
        {
            get { return _mainForm; }
            set { _mainForm = value; }
        }

        /// <summary>
        /// Passed as the card-number argument of the four DVI read requests.
        /// </summary>
        private byte _sendingCardNo;
        private byte _portIndex;                                //与主机连接的网口索引，如果连接的无法送卡序列的话此索引恒为0
        private bool _isGetDVIXSucceed = false;                 //是否读取到DVI-X信息
        private bool _isGetDVIYSucceed = false;                 //是否读取到DVI-Y信息
        private bool _isGetDVIWidthSucceed = false;             //是否读取到DVI-Width信息
        private bool _isGetDVIHeightSucceed = false;            //是否读取到DVI-Height信息
        #endregion

        #region 属性成员接口
        /// <summary>
        /// Empty until ReadVirtualSenderCardPort finds a qualifying port. If a later scan finds
        /// none, it keeps the last value found.
        /// </summary>
        public string ComName                                   //接收卡所在的串口号
        {
            get { return _comName; }
        }

        /// <summary>
        /// Null before ConnectServer and after DisConnectServer, and null after a failed
        /// ConnectServer, which tears down what it built.
        /// </summary>
        public LCTServerMessageProxy MessageProxy                                //连接服务的代理(存储串口号，存储设备列表：串口和串口下面接收卡modelID的对应关系)
        {
            get { return _messageProxy; }
        }
        #endregion

        /// <summary>
        /// Held by both timer callbacks, HandShakeWithVirtualSender and DetectConnectAndSetFlag, so
        /// they never run at the same time.
        /// </summary>
        private object _timeObj = new object();                 //线程锁
        /// <summary>
        /// Overwritten by every ConnectServer call. The reconnect handlers pass it back to
        /// ConnectServer, so a restart keeps the caller's value.
        /// </summary>
        private int _period = 2;                                //握手周期默认为2s
        private int _detectConnect = 5000;                      //启用定时器，检查服务是不是与无法送卡序列连接上了
        /// <summary>
        /// Both prefixes include the AppDomain friendly name, so trace lines from several programs
        /// writing to one listener can be told apart.
        /// </summary>
        private string _normalTag = AppDomain.CurrentDomain.FriendlyName + "-VirtualSenderHandshaker:>>>>>>";//正常输出标记
        private string _errorTag = AppDomain.CurrentDomain.FriendlyName + "-VirtualSenderHandshaker:@@@@@@";//错误输出标记

        /// <summary>
        /// Multiplies DviOccupancy in the constructor's address computation. It is still at its
        /// default of 0 there, so the base DVI addresses are used.
        /// </summary>
        private int index;
        /// <summary>
        /// The 16-bit halves of each register address. messageProxy_BroadcastRecvedReplyEvent
        /// matches them against HighAddr and LowAddr of write packets.
        /// </summary>
        private ushort registerXHighAddr;
        private ushort registerXLowAddr;
        private ushort registerYHighAddr;
        private ushort registerYLowAddr;
        private ushort registerWHighAddr;
        private ushort registerWLowAddr;
        private ushort registerHHighAddr;
        private ushort registerHLowAddr;
        private ushort registerFrameHighAddr;
        private ushort registerFrameLowAddr;

        /// <summary>
        /// Passed as the timeout of every read request and of the frame-rate write.
        /// </summary>
        private int _waitTime = 3000;                           //通信等待最大时间
        /// <summary>
        /// Port name chosen by ReadVirtualSenderCardPort. Every later read, and the frame-rate
        /// write, uses it, so it must be set before GetScanCardModle runs.
        /// </summary>
        private string _comName = "";                           //串口号
        private int _readWaitTime = 1000;                       //读取JTAG最大时间

        /// <summary>
        /// 构造函数
        /// </summary>
        public VirtualSenderHandshaker()
        {
            _readInfoResetEvent = new ManualResetEvent(false);
            // Each 32-bit address is split into two halves: ">> 16" keeps the top 16 bits and "&
            // 0x0000FFFF" keeps the bottom 16. For example, 0x00120034 gives a high half of 0x0012
            // and a low half of 0x0034. The frame-rate address below has no per-DVI offset added.
            registerXHighAddr = (ushort)((TGProtocol.AddressMapping.DviOffsetXAddr + TGProtocol.AddressMapping.DviOccupancy * index) >> 16);
            registerXLowAddr = (ushort)((TGProtocol.AddressMapping.DviOffsetXAddr + TGProtocol.AddressMapping.DviOccupancy * index) & 0x0000FFFF);
            registerYHighAddr = (ushort)((TGProtocol.AddressMapping.DviOffsetYAddr + TGProtocol.AddressMapping.DviOccupancy * index) >> 16);
            registerYLowAddr = (ushort)((TGProtocol.AddressMapping.DviOffsetYAddr + TGProtocol.AddressMapping.DviOccupancy * index) & 0x0000FFFF);
            registerWHighAddr = (ushort)((TGProtocol.AddressMapping.DviWidthAddr + TGProtocol.AddressMapping.DviOccupancy * index) >> 16);
            registerWLowAddr = (ushort)((TGProtocol.AddressMapping.DviWidthAddr + TGProtocol.AddressMapping.DviOccupancy * index) & 0x0000FFFF);
            registerHHighAddr = (ushort)((TGProtocol.AddressMapping.DviHeightAddr + TGProtocol.AddressMapping.DviOccupancy * index) >> 16);
            registerHLowAddr = (ushort)((TGProtocol.AddressMapping.DviHeightAddr + TGProtocol.AddressMapping.DviOccupancy * index) & 0x0000FFFF);
            registerFrameHighAddr = (ushort)(TGProtocol.AddressMapping.VirtualFrameRateAddr >> 16);
            registerFrameLowAddr = (ushort)(TGProtocol.AddressMapping.VirtualFrameRateAddr & 0x0000FFFF);
        }

        /// <summary>
        /// 析构函数
        /// </summary>
        public void Dispose()
        {
            // Releases only the wait handle. The proxy, timer and service process are left to
            // DisConnectServer.
            _readInfoResetEvent.Close();
        }

        /// <summary>
        /// 连接服务
        /// </summary>
        public bool ConnectServer(int handshakeMinutePeriod)
       {
            // Stored before the null check, so calling this while already connected still updates
            // the period and then returns true without touching the service.
            _period = handshakeMinutePeriod;
            try
            {
                // Connection work happens only when no proxy exists. DisConnectServer sets the
                // proxy back to null, which is what lets the reconnect handlers start over.
                if (null == _messageProxy)
                {
                    SaveInfoToTxtFile("------------------------------------------------------------");

                    bool bNewServer = true;
                    bool bBrightTool = false;
                    string brightToolPath = "";

                    // Handlers are attached before any registration, so events raised during
                    // start-up already reach this instance.
                    _messageProxy = new LCTServerMessageProxy();
                    _messageProxy.Initalize();

                    _messageProxy.NotifyRegisterErrEvent += new NotifyRegisterErrEventHandler(messageProxy_NotifyRegisterErrEvent);
                    _messageProxy.ServerProcessChanged += new EventHandler(messageProxy_ServerProcessChanged);
                    _messageProxy.CompleteConnectAllController += new EventHandler(messageProxy_CompleteConnectAllController);
                    _messageProxy.CompleteConnectEquipment += new ConnectEquipmentEventHandler(messageProxy_CompleteConnectEquipment);
                    _messageProxy.EquipmentChangeEvent += new EventHandler(messageProxy_EquipmentChangeEvent);
                    _messageProxy.BroadcastRecvedReplyEvent+= new CompletePackageRequestEventHandler(messageProxy_BroadcastRecvedReplyEvent);
                    
                    //检进程中是否有服务
                    if (MarsServerProvider.IsRunning)
                    {
                        SaveInfoToTxtFile(@"检测到进程中有MarsServerProvider.exe");

                        bool bKillAndRestart = true;
                        string servUIVer="";
                        // The same registration key is used here and for the new service below.
                        // The returned version string is the only thing that decides whether the
                        // running service is kept.
                        if (_messageProxy.Register("A7F89E4D-04F4-46a6-9754-A334B3E8FEE5", out servUIVer))
                        {
                            SaveInfoToTxtFile("向服务注册返回的服务版本号:" + servUIVer);
                            if (servUIVer != "1.0" && servUIVer != "2.0")//发现版本不符合
                            {
                                SaveInfoToTxtFile("版本号支持无发送卡的接收卡序列!");
                                bNewServer = false;
                                bKillAndRestart = false;
                            }
                        }
                        else
                        {
                            SaveInfoToTxtFile("向已有服务注册失败!");
                        }

                        //关闭服务
                        if (bKillAndRestart == true)
                        {
                            SaveInfoToTxtFile("当前服务不支持网口直连的无法送卡的接收卡序列! 关闭服务......");

                            //先结束亮度软件
                            Process brightToolProcess;
                            // The brightness tool is ended before the service. Its executable path
                            // is read with GetModuleFileNameEx while the process is still alive,
                            // so the tool can be relaunched once the new service has accepted
                            // registration.
                            if (IsProcessExist(BrightToolProcessName, out brightToolProcess))
                            {
                                bBrightTool = true;
                                StringBuilder path = new StringBuilder(100, 1024);
                                APISystem.GetModuleFileNameEx((brightToolProcess.Handle).ToInt32(), 0, path, 1024);
                                brightToolPath = path.ToString();
                                APISystem.TerminateProcess((brightToolProcess.Handle).ToInt32(), 0);
                                brightToolProcess.Dispose();
                                brightToolProcess = null;

                                SaveInfoToTxtFile("存在亮度调节小软件，关闭亮度调节小软件!");
                            }

                            // Runs when registration failed or when the version was "1.0" or
                            // "2.0"; bNewServer stays true in both cases, so a new service is
                            // started next.
                            MarsServerProvider.Stop();

                            SaveInfoToTxtFile("关闭服务!");
                        }
                    }

                    // Also reached when no service was running at all, because bNewServer starts
                    // true.
                    if (bNewServer)
                    {
                        SaveInfoToTxtFile("准备启动新服务......");
                        // A failed start is only logged. The registration attempt below decides
                        // whether ConnectServer succeeds.
                        if (!MarsServerProvider.Start())
                        {
                            SaveInfoToTxtFile("启动失败!");
                        }
                        SaveInfoToTxtFile("向服务注册......");
                        // Starting returns once the service is created, not once it accepts
                        // registrations, hence the one-second pause before registering.
                        Thread.Sleep(1000);
                        string serverUiVer;
                        // A failed registration with the new service tears everything down through
                        // DisConnectServer and returns false, as a failure that throws does.
                        if (!_messageProxy.Register("A7F89E4D-04F4-46a6-9754-A334B3E8FEE5", out serverUiVer))
                        {
                            SaveInfoToTxtFile("注册失败!");
                            DisConnectServer();
                            return false;
                        }
                        SaveInfoToTxtFile("注册成功!");

                        // Only a tool that was ended above is relaunched, from the path saved
                        // before ending it. A null result from Process.Start is not treated as an
                        // error.
                        if (bBrightTool)
                        {
                            Process brightProcess = Process.Start(brightToolPath);
                            if (brightProcess != null)
                            {
                                SaveInfoToTxtFile("重新启动亮度调节小软件成功!");
                                brightProcess.Dispose();
                                brightProcess = null;
                            }
                        }

                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Any exception tears down what was built and leaves _messageProxy null, so a
                // later ConnectServer call starts from scratch.
                Trace.WriteLine(_errorTag + ex.Message);
                DisConnectServer();
                return false;
            }

            return true;
        }

        /// <summary>
        /// 断开服务
        /// </summary>
        public void DisConnectServer()
        {
            try
            {
                // Does nothing when not connected, so calling it twice, or after a failed
                // ConnectServer, is harmless.
                if (null != _messageProxy)
                {
                    SaveInfoToTxtFile("准备断开与服务的连接......");

                    // The timer is stopped before the proxy goes away, so no handshake callback is
                    // queued against a proxy that is being torn down.
                    if (_handshakeTimer != null)
                    {
                        _handshakeTimer.Dispose();
                        _handshakeTimer = null;
                    }

                    // Removing with a new delegate works because C# delegates compare equal when
                    // target and method match. Handlers are removed before Terminate, so events
                    // the proxy raises while shutting down no longer reach the reconnect handlers.
                    _messageProxy.NotifyRegisterErrEvent -= new NotifyRegisterErrEventHandler(messageProxy_NotifyRegisterErrEvent);
                    _messageProxy.ServerProcessChanged -= new EventHandler(messageProxy_ServerProcessChanged);
                    _messageProxy.CompleteConnectAllController -= new EventHandler(messageProxy_CompleteConnectAllController);
                    _messageProxy.CompleteConnectEquipment -= new ConnectEquipmentEventHandler(messageProxy_CompleteConnectEquipment);
                    _messageProxy.EquipmentChangeEvent -= new EventHandler(messageProxy_EquipmentChangeEvent);
                    _messageProxy.BroadcastRecvedReplyEvent -= new CompletePackageRequestEventHandler(messageProxy_BroadcastRecvedReplyEvent);
                    
                    // Unregistering before Terminate reverses the Initalize-then-Register order of
                    // ConnectServer.
                    _messageProxy.UnRegister();
                    _messageProxy.Terminate();
                    _messageProxy = null;

                    if (_serverProcess != null)
                    {
                        _serverProcess.Dispose();
                        _serverProcess = null;
                    }

                    SaveInfoToTxtFile("断开与服务的连接!");
                    SaveInfoToTxtFile("------------------------------------------------------------");
                }
            }
            catch (Exception ex)
            {
                // Errors during teardown are only traced. The caller is not told whether the
                // disconnect completed.
                Trace.WriteLine(_errorTag + ex.Message);
            }
        }
              
        /// <summary>
        /// 启用/禁用窗体截图
        /// </summary>
        /// <param name="bEnableWinCapture"></param>
        /// <returns></returns>
        public bool EnableCaptureWindowMode(bool bEnableWinCapture)
        {
            try
            {
                // Only the first port whose model maps to VQ600 receives the write, and the method
                // returns right after it. Unlike IsVirtualSendingRuning, it does not require
                // EquipTypeCount > 0. With a null proxy the loop throws, and the catch turns that
                // into false.
                foreach (string com in _messageProxy.EquipmentTable.Keys)
                {
                    if (_messageProxy.EquipmentTable.ContainsKey(com))
                    {
                        // 1 selects window capture and 0 selects screen capture, the values
                        // documented on _imageDataSource.
                        int dataSource = bEnableWinCapture ? 1 : 0;
                        int modelID = _messageProxy.EquipmentTable[com].ModuleID;

                        if (NSCardType.VQ600 == CustomTransform.ModelIdToNSCarType(modelID))
                        {
                            PackageRequestWriteData writePack = TGProtocol.TGProtocolParser.SetVirtualImageDataSource(com,
                                                                                    0,
                                                                                    CommandTimeOut.SENDER_SAVEPARAMS_TIMEOUT,
                                                                                    "SelmeTroHandshake",
                                                                                    false,
                                                                                    dataSource,
                                                                                    null,
                                                                                    null);
                            // True here only means the proxy accepted the request. No completion
                            // callback is attached, so the card's acknowledgement is never
                            // checked.
                            if (!_messageProxy.SendRequestWriteData(writePack))
                            {
                                SaveInfoToTxtFile("无法发送图像模式切换命令!");
                                return false;
                            }

                            // Updated only after a successful send, so a failed send leaves the
                            // previous mode recorded.
                            _imageDataSource = dataSource;

                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 启用/禁用窗体截图超时请求自动切换为桌面截图
        /// </summary>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        public bool EnableCaptureDesktopAfterTimeout(bool bEnable)
        {
            try
            {
                // Same first-VQ600-port rule and same false results for no port, a null proxy or a
                // failed send as in EnableCaptureWindowMode.
                foreach (string com in _messageProxy.EquipmentTable.Keys)
                {
                    if (_messageProxy.EquipmentTable.ContainsKey(com))
                    {
                        // Inverted mapping: bEnable true writes 0, meaning switch to desktop
                        // capture after a timeout, and false writes 1, meaning wait indefinitely,
                        // as documented on _winsowBmpTimeoutSet.
                        int dataStrategy = bEnable ? 0 : 1;
                        int modelID = _messageProxy.EquipmentTable[com].ModuleID;

                        if (NSCardType.VQ600 == CustomTransform.ModelIdToNSCarType(modelID))
                        {
                            PackageRequestWriteData writePack = TGProtocol.TGProtocolParser.SetVirtualWindowBmpTimeoutSet(com,
                                                                                    0,
                                                                                    CommandTimeOut.SENDER_SAVEPARAMS_TIMEOUT,
                                                                                    "SelmeTroHandshake",
                                                                                    false,
                                                                                    dataStrategy,
                                                                                    null,
                                                                                    null);
                            if (!_messageProxy.SendRequestWriteData(writePack))
                            {
                                SaveInfoToTxtFile("无法发送图像模式切换命令!");
                                return false;
                            }

                            // Stored only after the proxy accepts the write. No card
                            // acknowledgement is awaited.
                            _winsowBmpTimeoutSet = dataStrategy;

                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 启用/禁用送内部显示程序内容
        /// </summary>
        /// <param name="bEnableSendImage"></param>
        /// <returns></returns>
        public bool EnableSendImageMode(bool bEnableSendImage)
        {
            try
            {
                // Same first-VQ600-port rule as EnableCaptureWindowMode. The bool is written to
                // the card unchanged and stored in _virtualSendEnable only after the send is
                // accepted.
                foreach (string com in _messageProxy.EquipmentTable.Keys)
                {
                    if (_messageProxy.EquipmentTable.ContainsKey(com))
                    {
                        int modelID = _messageProxy.EquipmentTable[com].ModuleID;

                        if (NSCardType.VQ600 == CustomTransform.ModelIdToNSCarType(modelID))
                        {
                            PackageRequestWriteData writePack = TGProtocol.TGProtocolParser.SetVirtualSendEnable(com,
                                                                                0,
                                                                                CommandTimeOut.SENDER_SAVEPARAMS_TIMEOUT,
                                                                                "SelmeTroHandshake",
                                                                                false,
                                                                                bEnableSendImage,
                                                                                null,
                                                                                null);
                            if (!_messageProxy.SendRequestWriteData(writePack))
                            {
                                SaveInfoToTxtFile("无法发送图像模式切换命令!");
                                return false;
                            }

                            _virtualSendEnable = bEnableSendImage;
                            return true;
                        }
                    }
                }

                return false;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 检查是否存在运轨的无发送卡序列，如果没有的话窗体截图和内容绘制不工作
        /// </summary>
        /// <returns></returns>
        public bool IsVirtualSendingRuning()
        {
            bool bExist = false;

            try
            {
                // Checks every port and reports true if any VQ600-mapped port has EquipTypeCount
                // above 0. Unlike ReadVirtualSenderCardPort, it changes no state. Any exception,
                // including one from a null proxy, yields false.
                foreach (string com in _messageProxy.EquipmentTable.Keys)
                {
                    if (_messageProxy.EquipmentTable.ContainsKey(com))
                    {
                        int modelID = _messageProxy.EquipmentTable[com].ModuleID;

                        if (NSCardType.VQ600 == CustomTransform.ModelIdToNSCarType(modelID) && _messageProxy.EquipmentTable[com].EquipTypeCount > 0)
                        {
                            bExist = true;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                bExist = false;
            }

            return bExist;
        }

        #region 新流程：读取DVI等信息
        /// <summary>
        /// 读取服务和连接情况：从表格检查是否有无法送卡序列->检查发送卡的ModelID->检查发送卡的数据源
        /// </summary>
        public void ReadServerConnectionAndCardInfo()
        {
            //检查无法送卡序列是否接入系统
            if (!ReadVirtualSenderCardPort())//读取失败
            {
                // Failures of these first two steps are reported through the same event as a
                // finished read, so subscribers cannot tell success from the event alone. When
                // both steps succeed, the method returns at once, and reading continues
                // asynchronously in ReadScanCardModleCompleted and the callbacks after it.
                OutputTraceInfo("未检测到连接有无法送卡系统！");
                if (ServerAndCardInfoReplyEventHandler != null)
                {
                    OutputTraceInfo("通知主程序读取结果");
                    // No port name was found, so the model read is not attempted.
                    ServerAndCardInfoReplyEventHandler.BeginInvoke(null, EventArgs.Empty, null, null);
                }
                return;
            }
            else
            {
                //检查发送卡类型
                if (!GetScanCardModle())
                {
                    // The model request could not be sent, so no callback will follow. The event
                    // is raised here instead.
                    _bGetModelID = false;
                    OutputTraceInfo("未获取到ModelID");

                    if (ServerAndCardInfoReplyEventHandler != null)
                    {
                        OutputTraceInfo("通知主程序读取结果");
                        ServerAndCardInfoReplyEventHandler.BeginInvoke(null, EventArgs.Empty, null, null);
                    }
                    return;
                }
            }

        }

        /// <summary>
        /// Compares only the high byte of the model ID with MTSeriesCardMeodelID. For 0x9108,
        /// 0x9108 &gt;&gt; 8 = 0x91 gives true; for 0x4101 the high byte is 0x41, giving false.
        /// </summary>
        public bool IsRecordRecvCard(int modelID)
        {
            if ((modelID >> 8) == MTSeriesCardMeodelID)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 设置发送卡帧频
        /// </summary>
        /// <param name="frameRate"></param>
        /// <returns></returns>
        public bool SetSenderFrameRete(int frameRate)
        {

            // Writes to the sender broadcast address on _comName with an empty tag and no
            // callback, so only acceptance by the proxy is reported.
            // ReadVirtualSenderFrameRateCompleted uses it to write 30 when the card reports 0.
            PackageRequestWriteData writePack = null;

            writePack = TGProtocol.TGProtocolParser.SetVirtualFrameRate(_comName, SystemAddress.SENDER_BROADCAST_ADDRESS, _waitTime, "",
                                     false,
                                     frameRate, null, null);
            if (writePack == null)
            {
                OutputTraceInfo("SelmeTro#SetSenderFrameRate-writePack为空");
                return false;
            }
            // The packet is built before this check, so a null proxy returns false instead of
            // throwing.
            if (_messageProxy == null)
            {
                return false;
            }
            if (!_messageProxy.SendRequestWriteData(writePack))
            {
                OutputTraceInfo("SelmeTro#SetSenderFrameRate-SendRequestWriteData失败");
                return false;
            }
            return true;
        }
        /// <summary>
        /// 读取发送卡帧频
        /// </summary>
        /// <returns></returns>
        public bool ReadSenderFrameRate()
        {
            // Second link of the read chain, started by ReadScanCardModleCompleted. Its reply goes
            // to ReadVirtualSenderFrameRateCompleted, which starts the data-source read.
            PackageRequestReadData readData = null;

            readData = TGProtocol.TGProtocolParser.ReadVirtualFrameRate(_comName, SystemAddress.SENDER_BROADCAST_ADDRESS, _waitTime, ReadVirtualSenderFrameRateTag, null,
                                                                        ReadVirtualSenderFrameRateCompleted);
            if (readData == null)
            {
                OutputTraceInfo("SelmeTro#ReadSenderFrameRate-readData为空");

                return false;
            }
            if (_messageProxy == null)
            {
                return false;
            }
            if (!_messageProxy.SendRequestReadData(readData))
            {
                OutputTraceInfo("SelmeTro#ReadSenderFrameRate-SendRequestReadData失败");

                return false;
            }
            return true;
        }
        /// <summary>
        /// 连接控制器（主要做一些设置）
        /// </summary>
        public bool ConnectControler()
        {
            // Returns false without a call when no proxy exists.
            return (null != _messageProxy && _messageProxy.ConnectController());
        }
        #endregion

        #region 辅助函数
        delegate void ConnectServerDele(int handShakeMinutePeriod);
        /// <summary>
        /// 调用连接服务（解决跨线程访问问题）
        /// </summary>
        private void InvokeConnectServer(int handShakeMinutePeriod)
        {
            // Control.Invoke blocks until the UI thread has run the call. In the reconnect
            // handlers, the disconnect therefore finishes before the connect starts, and both
            // finish before reading begins. ConnectServer's bool result is dropped.
            if (_mainForm.InvokeRequired)
            {
                ConnectServerDele dele = new ConnectServerDele(InvokeConnectServer);
                _mainForm.Invoke(dele, handShakeMinutePeriod);
            }
            else
            {
                ConnectServer(handShakeMinutePeriod);
            }
        }

        delegate void DisConnectServerDele();
        /// <summary>
        /// 调用断开服务（解决跨线程访问问题）
        /// </summary>
        private void InvokeDisConnectServer()
        {
            // Same marshalling as InvokeConnectServer. The caller's thread waits until the UI
            // thread has finished the disconnect.
            if (_mainForm.InvokeRequired)
            {
                DisConnectServerDele dele = new DisConnectServerDele(InvokeDisConnectServer);
                _mainForm.Invoke(dele);
            }
            else
            {
                DisConnectServer();
            }
        }

        /// <summary>
        /// 检查某进程是不是已经存在
        /// </summary>
        /// <param name="processName"></param>
        /// <returns></returns>
        private bool IsProcessExist(string processName, out Process proc)
        {
            bool bExist = false;
            proc = null;

            try
            {
                // Returns the first process whose name matches exactly. Every other Process object
                // from GetProcesses is disposed, and the returned one is left for the caller to
                // dispose, as ConnectServer does. Exceptions are swallowed, and the result then
                // reflects whatever was found before the failure.
                Process[] processes = Process.GetProcesses();
                for (int i = 0; i < processes.Length; i++)
                {
                    if (processes[i].ProcessName == processName)
                    {
                        bExist = true;
                        proc = processes[i];
                        break;
                    }
                }

                for (int i = 0; i < processes.Length; i++)
                {
                    if (proc != processes[i])
                    {
                        processes[i].Dispose();
                        processes[i] = null;
                    }
                }
            }
            catch{}

            return bExist;
        }
        
        /// <summary>
        /// 保存字符到TXT
        /// </summary>
        /// <param name="info"></param>
        private void SaveInfoToTxtFile(string info)
        {
            // Every message also goes to Trace with the normal tag, even when writing the file
            // fails.
            Trace.WriteLine(_normalTag + info);

            StreamWriter sw = null;
            try
            {
                // Path.GetDirectoryName of a bare file name is empty, so with the default
                // LogFilePath no directory is created. A path with a folder part gets that folder
                // created on first use.
                if (!string.IsNullOrEmpty(Path.GetDirectoryName(LogFilePath)) && !Directory.Exists(Path.GetDirectoryName(LogFilePath)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(LogFilePath));
                }
                // Opens in append mode and closes after each line, so no file handle stays open
                // between calls.
                sw = new StreamWriter(LogFilePath, true);
                // The timestamp is followed directly by the message, with no separator in between.
                sw.WriteLine(DateTime.Now.ToString()+info);
                sw.Close();
                sw.Dispose();
            }
            catch
            {
                // File errors are swallowed; the writer is closed only if it was created before
                // the failure.
                if (null != sw)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }
        }

        /// <summary>
        /// 完成握手
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CompleteHandshake(object sender, CompletePackageRequestEventArgs e)
        {
            bool bCurrOk = false;
            // A handshake counts as successful only when the transport result, the card's
            // acknowledgement code and the packet result are all good.
            if (e.Request.CommResult == CommResults.SUCCESS
                && e.Request.AckCode == 0x0
                && e.Request.PackResult == PackageResults.Success)
            {
                bCurrOk = true;
            }

            // Logs only when the result changes. Starting from false, the results success,
            // success, failure, failure produce one "success" line and one "failure" line.
            if (bCurrOk != _bLastOK)
            {
                if (bCurrOk)
                    SaveInfoToTxtFile("握手成功!");
                else
                    SaveInfoToTxtFile("握手失败!");
            }

            _bLastOK = bCurrOk;
        }

        /// <summary>
        /// 调用到服务端
        /// </summary>
        /// <param name="obj"></param>
        private void HandShakeWithVirtualSender(object obj)
        {
            // Takes the same lock as DetectConnectAndSetFlag, so a handshake never overlaps a
            // connection check.
            lock (_timeObj)
            {
                try
                {
                    // Unlike the Enable methods, this loop does not stop at the first match. Every
                    // VQ600-mapped port receives a capture-enable write, and a failed send is
                    // logged without stopping the loop.
                    foreach (string com in _messageProxy.EquipmentTable.Keys)
                    {
                        if (_messageProxy.EquipmentTable.ContainsKey(com))
                        {
                            int modelID = _messageProxy.EquipmentTable[com].ModuleID;

                            if (NSCardType.VQ600 == CustomTransform.ModelIdToNSCarType(modelID))
                            {
                                PackageRequestWriteData writePack = TGProtocol.TGProtocolParser.SetVirtualCaptureEnable(com,
                                                                                    0,
                                                                                    CommandTimeOut.SENDER_SAVEPARAMS_TIMEOUT,
                                                                                    "SelmeTroHandshake",
                                                                                    false,
                                                                                    true,
                                                                                    null,
                                                                                    null);
                                if (!_messageProxy.SendRequestWriteData(writePack))
                                {
                                    SaveInfoToTxtFile("无法发送握手命令包!");
                                }
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // An exception, including one from a null proxy, ends this handshake round.
                    // The next timer tick tries again.
                    Trace.WriteLine(_errorTag + ex.Message);
                    return;
                }
            }
        }

        /// <summary>
        /// 定时检查是不是断开了连接
        /// </summary>
        /// <param name="obj"></param>
        private void DetectConnectAndSetFlag(object obj)
        {
            lock (_timeObj)
            {
                // Runs under the timer lock, so its EnableCaptureWindowMode writes cannot
                // interleave with a handshake round.
                EnableNoSenderDrawAndCaptureWindow();
            }
        }

        /// <summary>
        /// 解析X/Y/Width/Height
        /// </summary>
        /// <param name="pack"></param>
        /// <param name="data"></param>
        private static void ParseData(PackageRequestWriteData pack, out int data)
        {
            // Assembles the data bytes little-endian: byte i is shifted left by 8 * i. With
            // DataLength 2 and Data {0x80, 0x07}, the result is 0x80 + (0x07 << 8) = 1920. A
            // DataLength of 0 gives 0.
            data = 0;
            int shifting = 0;
            for (int i = 0; i < pack.DataLength; i++)
            {
                data += pack.Data[i] << shifting;
                shifting += 8;
            }
        }
        #endregion

        #region Debug函数
        private void OutputDebugInfo(string info)
        {
            info = _normalTag + ": >>>>" + info;
        }

        private void OutputTraceInfo(string info)
        {
            // Every message, success messages included, carries the error tag.
            info = _errorTag + ":@@@@@@@@" + info;
            Trace.WriteLine(info);
        }
        #endregion

        /// <summary>
        /// 读取连接的无法送卡序列
        /// </summary>
        /// <returns></returns>
        private bool ReadVirtualSenderCardPort()
        {
            bool bSenderExist = false;

            try
            {
                // Checks every port, so when several qualify, the last one enumerated ends up in
                // _comName. When none qualifies, _comName keeps its previous value and false is
                // returned. A null proxy throws inside the try, which also yields false.
                foreach (string com in _messageProxy.EquipmentTable.Keys)
                {
                    if (_messageProxy.EquipmentTable.ContainsKey(com))
                    {
                        int modelID = _messageProxy.EquipmentTable[com].ModuleID;

                        if (NSCardType.VQ600 == CustomTransform.ModelIdToNSCarType(modelID) && _messageProxy.EquipmentTable[com].EquipTypeCount > 0)
                        {
                            bSenderExist = true;
                            _comName = com;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }

            return bSenderExist;
        }

        /// <summary>
        /// 获取接收卡ModelID
        /// </summary>
        /// <returns></returns>
        private bool GetScanCardModle()
        {
            try
            {
                PackageRequestReadData readData = null;

                // First request of the chain, sent to the sender and port broadcast addresses on
                // _comName. Its reply goes to ReadScanCardModleCompleted, which stores the model
                // and starts the frame-rate read.
                readData = TGProtocol.TGProtocolParser.ReadScanCardModle(
                                          _comName,
                                          SystemAddress.SENDER_BROADCAST_ADDRESS,
                                          SystemAddress.PORT_BROADCAST_ADDRESS,
                                          0,
                                          _waitTime,
                                          ReadScanerModelIDTag,
                                          null,
                                          ReadScanCardModleCompleted);

                if (!_messageProxy.SendRequestReadData(readData))
                {
                    OutputTraceInfo("SelmeTro#ReadVirtualDataSource失败");
                    return false;
                }

            }
            catch (Exception ex)
            {
                // Exceptions, including a null proxy, give false, and
                // ReadServerConnectionAndCardInfo then raises the reply event itself.
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取数据源
        /// </summary>
        /// <returns></returns>
        private bool GetVirtualImageDataSource()
        {
            try
            {
                PackageRequestReadData readData = null;

                // Third link, started by ReadVirtualSenderFrameRateCompleted. Its reply goes to
                // ReadVirtualImageDataSourceCompleted, which starts the DVI reads.
                readData = TGProtocol.TGProtocolParser.ReadVirtualImageDataSource(_comName,
                                                                                    SystemAddress.SENDER_BROADCAST_ADDRESS,
                                                                                    _waitTime,
                                                                                    ReadVirtualDataSourceTag,
                                                                                    null,
                                                                                    ReadVirtualImageDataSourceCompleted);
                if (!_messageProxy.SendRequestReadData(readData))
                {
                    OutputTraceInfo("SelmeTro#ReadVirtualDataSource失败");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }
        }

        //获得DVIOffsetX
        private bool ReadSenderDVIOffsetX()
        {
            PackageRequestReadData readData = null;

            // Fourth link. The DVI reads target sender address 0 rather than the broadcast address
            // and pass _sendingCardNo. A null packet returns false, which, like any send failure
            // in the chain, ends reading without raising ServerAndCardInfoReplyEvent.
            readData = TGProtocol.TGProtocolParser.ReadDviOffsetX(_comName, 0, _waitTime, ReadDVIOffsetXTag, _sendingCardNo, null, ReadDVIOffsetXCompleted);

            if (null == readData)
                return false;

            if (!_messageProxy.SendRequestReadData(readData))
            {
                OutputTraceInfo("SelmeTro#ReadDVIOffsetX 发送获取命令失败");
                return false;
            }

            return true;
        }

        //获得DVIOffsetY
        private bool ReadSenderDVIOffsetY()
        {
            PackageRequestReadData readData = null;

            // Fifth link, started from ReadDVIOffsetXCompleted. It has the same addressing and the
            // same null-packet rule as the X read.
            readData = TGProtocol.TGProtocolParser.ReadDviOffsetY(_comName, 0, _waitTime, ReadDVIOffsetYTag, _sendingCardNo, null, ReadDVIOffsetYCompleted);

            if (null == readData)
                return false;

            if (!_messageProxy.SendRequestReadData(readData))
            {
                OutputTraceInfo("SelmeTro#ReadDVIOffsetY 发送获取命令失败");
                return false;
            }

            return true;
        }

        //获得DVIWidth
        private bool ReadSenderDVIWidth()
        {

            PackageRequestReadData readData = null;

            // Sixth link, started from ReadDVIOffsetYCompleted.
            readData = TGProtocol.TGProtocolParser.ReadDviWidth(_comName, 0, _waitTime, ReadDVIWidthTag, _sendingCardNo, null, ReadDVIWidthCompleted);

            if (null == readData)
                return false;

            if (!_messageProxy.SendRequestReadData(readData))
            {
                OutputTraceInfo("SelmeTro#ReadDVIOffsetWidth 发送获取命令失败");
                return false;
            }

            return true;

        }

        //获得DVIHeight
        private bool ReadSenderDVIHeight()
        {

            PackageRequestReadData readData = null;

            // Seventh link, started from ReadDVIWidthCompleted. Its callback decides whether the
            // chain ends or continues with the MT300-only reads.
            readData = TGProtocol.TGProtocolParser.ReadDviHeight(_comName, 0, _waitTime, ReadDVIHeightTag, _sendingCardNo, null, ReadDVIHeightCompleted);

            if (null == readData)
                return false;

            if (!_messageProxy.SendRequestReadData(readData))
            {
                OutputTraceInfo("SelmeTro#ReadDVIOffsetHeight 发送获取命令失败");
                return false;
            }

            return true;

        }

        /// <summary>
        /// 获得是否向内部显示程序发送数据
        /// </summary>
        /// <returns></returns>
        private bool GetVirtualSendDataEnable()
        {
            try
            {
                PackageRequestReadData readData = null;

                // Reached only for cards whose model equals MT300CardModelID, from
                // ReadDVIHeightCompleted. Its reply continues with the timeout-strategy read.
                readData = TGProtocol.TGProtocolParser.ReadVirtualSendDataEnable(_comName,
                                                                                 SystemAddress.SENDER_BROADCAST_ADDRESS,
                                                                                 _waitTime,
                                                                                 ReadVirtualSendEnableTag,
                                                                                 null,
                                                                                 ReadVirtualSendDataEnableCompleted);
                if (!_messageProxy.SendRequestReadData(readData))
                {
                    OutputTraceInfo("SelmeTro#ReadVirtualSendEnable失败");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 获得窗体截图超时策略(1：无限期等待，0：超时策略)
        /// </summary>
        /// <returns></returns>
        private bool GetWindowBmpTimeoutSet()
        {
            try
            {
                PackageRequestReadData readData = null;

                // Last read of the MT300 branch. Its callback raises ServerAndCardInfoReplyEvent.
                readData = TGProtocol.TGProtocolParser.ReadWindowBmpTimeoutSet(_comName,
                                                                               SystemAddress.SENDER_BROADCAST_ADDRESS,
                                                                               _waitTime,
                                                                               ReadVirtualDataTimeoutStrategyTag,
                                                                               null,
                                                                               ReadWindowBmpTimeoutSetCompleted);
                if(!_messageProxy.SendRequestReadData(readData))
                {
                    OutputTraceInfo("SelmeTro#ReadVirtualDataTimeoutStrategy失败");
                    return false;
                }

                return true;
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
                return false;
            }
        }

        /// <summary>
        /// 如果没有无法送卡的设备的话，禁用窗体截图和送显示内存图像的功能
        /// </summary>
        private void EnableNoSenderDrawAndCaptureWindow()
        {
            // When a running VQ600 port exists, desktop drawing and window capture are switched on
            // only if _virtualSendEnable is true; otherwise nothing changes. When none exists,
            // drawing is set to Null and window capture is switched off. That write is sent only
            // if a VQ600-mapped port is still listed, even with EquipTypeCount 0.
            if (IsVirtualSendingRuning())  //检查内存中是不是存在运行中的无法送卡
            {
                if (_virtualSendEnable)     //发送卡启用，即连接无法送卡
                {
                    //如果连接的话，就显示桌面图像
                    MediaItemPlayer.DrawMerryGoRoundTpe = DrawMerryGoRoundType.Desktop;
                    EnableCaptureWindowMode(true);
                }
            }
            else
            {
                MediaItemPlayer.DrawMerryGoRoundTpe = DrawMerryGoRoundType.Null;
                EnableCaptureWindowMode(false);
            }
        }

        #region 获取发送卡数据CallBack
        //获得接收卡或者无法送卡类型回调函数
        private void ReadScanCardModleCompleted(object sender, CompletePackageRequestEventArgs e)   
        {
            // Each callback first requires PackResult Success, CommResult SUCCESS and AckCode 0,
            // and then the expected tag. Any mismatch is only traced, so the chain stops there and
            // ServerAndCardInfoReplyEvent is not raised.
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadScanerModelIDTag))
                {
                    // Parses straight into the backing field, so ScanCardModle changes before the
                    // rest of the chain has finished.
                    TGProtocol.TGProtocolParser.ParseScanCardModle((PackageRequestReadData)e.Request, out _scanCardModle);
                    OutputTraceInfo("读取卡类型成功：卡类型为：0x" + _scanCardModle.ToString("x"));

                    _bGetModelID = true;
                    // A failed frame-rate send ends the chain here; _bGetModelID stays true.
                    if (!ReadSenderFrameRate())//读取不成功
                    {
                        return;
                    }
                }
                else
                {
                    OutputTraceInfo("接收卡ModelID标签不匹配");
                    return;
                }
            }
            else
            {
                OutputTraceInfo("接收卡ModelID回调函数返回结果为：失败");
            }
        }

        //获得发送卡帧频
        private void ReadVirtualSenderFrameRateCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadVirtualSenderFrameRateTag))
                {
                    // Parsed straight into _frameRate, so FrameRate already reflects the card
                    // before the zero check below.
                    TGProtocol.TGProtocolParser.ParseVirtualMap((PackageRequestReadData)e.Request, out _frameRate);
                    OutputTraceInfo("读取发送卡帧频成功，帧频为：" + _frameRate.ToString());
                    // 0 is treated as unset: 30 is stored and written back to the card. The chain
                    // continues whether or not that write is accepted.
                    if (_frameRate == 0)
                    {
                        _frameRate = 30;
                        SetSenderFrameRete(_frameRate);
                    }
                    if (!GetVirtualImageDataSource())    //开始读取数据源类型
                    {
                        return;
                    }
                }
                else
                {
                    OutputTraceInfo("帧频读取回调函数标签不匹配");
                    return;
                }
            }
            else
            {
                OutputTraceInfo("帧频读取回调函数结果返回为失败");
            }
        }

        //获取数据源回调函数
        private void ReadVirtualImageDataSourceCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadVirtualDataSourceTag))
                {
                    TGProtocol.TGProtocolParser.ParseVirtualImageDataSource((PackageRequestReadData)e.Request, out _imageDataSource);
                    // 0xFF is stored as 0, the screen-capture value, before the value is logged or
                    // exposed.
                    if (_imageDataSource == 0xFF)
                    {
                        _imageDataSource = 0;
                    }
                    OutputTraceInfo("读取数据源成功，数据源为(0为截屏)：" + _imageDataSource.ToString());

                    // Starts the DVI reads. Their order is X, Y, width, then height, each started
                    // from the previous callback.
                    if (!ReadSenderDVIOffsetX())  //读取DVI-X
                    {
                        return;
                    }  
                }
                else
                {
                    OutputTraceInfo("数据源读取回调函数标签不匹配");
                    return;
                }
            }
            else
            {
                OutputTraceInfo("数据源读取回调函数结果返回为失败");
            }
        }
       
        //获取是否数据发送到内部显示程序回调函数
        private void ReadVirtualSendDataEnableCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadVirtualSendEnableTag))
                {
                    // Parsed straight into _virtualSendEnable, which
                    // EnableNoSenderDrawAndCaptureWindow later reads.
                    TGProtocol.TGProtocolParser.ParseVirtualSendEnable((PackageRequestReadData)e.Request, out _virtualSendEnable);
                    OutputTraceInfo("读取服务断开/连接命令成功(0为断开)：" + _virtualSendEnable.ToString());

                    // Next, and last, read of the MT300 branch.
                    if (!GetWindowBmpTimeoutSet())
                    {
                        return;
                    }
                }
                else
                {
                    OutputTraceInfo("服务断开/连命令回调函数标签匹配失败");
                    return;
                }
            }
            else
            {
                OutputTraceInfo("服务断开/连接类型回调函数结果为：失败");
            }
        }

        //获取窗体截图超时时间回调函数
        private void ReadWindowBmpTimeoutSetCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadVirtualDataTimeoutStrategyTag))
                {
                    TGProtocol.TGProtocolParser.ParseVirtualWindowBmpTimeoutSet((PackageRequestReadData)e.Request, out _winsowBmpTimeoutSet);
                    // 0xFF is stored as 0, the timeout-strategy value, as with the data source.
                    if (_winsowBmpTimeoutSet == 0xFF)
                    {
                        _winsowBmpTimeoutSet = 0;
                    }
                    OutputTraceInfo("读取超时策略成功(0为超时后截屏)： " + _winsowBmpTimeoutSet.ToString());
                    // Normal end of the MT300 branch: by now every field of the chain has been
                    // refreshed.
                    if (null != ServerAndCardInfoReplyEventHandler)
                    {
                        OutputTraceInfo("通知主程序读取结果");
                        ServerAndCardInfoReplyEventHandler.BeginInvoke(null, EventArgs.Empty, null, null);
                    }
                }
                else
                {
                    OutputTraceInfo("读取超时策略返回标签匹配失败");
                    return;
                }
            }
            else
            {
                OutputTraceInfo("读取超时策略返回结果为失败");
            }
        }

        #region 获得DVIOffsetXYWH回调函数
        private void ReadDVIOffsetXCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadDVIOffsetXTag))
                {
                    int dviIndex;
                    // ParseDviOffsetX also returns a DVI index, which is discarded. A false return
                    // stops the chain without notifying subscribers.
                    if (TGProtocol.TGProtocolParser.ParseDviOffsetX((PackageRequestReadData)e.Request, out dviIndex, out _dviOffsetX))
                    {
                        OutputTraceInfo("解析X成功：" + _dviOffsetX.ToString());

                        if (!ReadSenderDVIOffsetY())   //读取Y
                        {
                            return;
                        }
                    }
                    else
                    {
                        OutputTraceInfo("解析X失败");

                        return;
                    }
                }
                else
                {
                    OutputTraceInfo("获取X回调函数标签不匹配");

                    return;
                }
            }
            else
            {
                OutputTraceInfo("获取X回调函数返回结果为失败");
            }

        }

        private void ReadDVIOffsetYCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadDVIOffsetYTag))
                {
                    int dviIndex;
                    // Same checks as the X callback. On success, the width read follows.
                    if (TGProtocol.TGProtocolParser.ParseDviOffsetY((PackageRequestReadData)e.Request, out dviIndex, out _dviOffsetY))
                    {
                        OutputTraceInfo("解析Y成功：" + _dviOffsetY.ToString());

                        if (!ReadSenderDVIWidth())   //读取宽度
                        {
                            return;
                        }
                    }
                    else
                    {
                        OutputTraceInfo("解析Y失败");

                        return;
                    }
                }
                else
                {
                    OutputTraceInfo("获取Y回调函数标签不匹配");

                    return;
                }
            }
            else
            {
                OutputTraceInfo("获取Y回调函数返回结果为失败");
            }
        }

        private void ReadDVIWidthCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadDVIWidthTag))
                {
                    int dviIndex;
                    // Same checks as the X callback. On success, the height read follows.
                    if (TGProtocol.TGProtocolParser.ParseDDviWidth((PackageRequestReadData)e.Request, out dviIndex, out _dviWidth))
                    {
                        OutputTraceInfo("解析Width成功：" + _dviWidth.ToString());

                        if (!ReadSenderDVIHeight())  //读取高度
                        {
                            return;
                        }
                    }
                    else
                    {
                        OutputTraceInfo("解析Width失败");

                        return;
                    }
                }
                else
                {
                    OutputTraceInfo("获取Width回调函数标签不匹配");

                    return;
                }
            }
            else
            {
                OutputTraceInfo("获取Width回调函数返回结果为失败");
            }
        }

        private void ReadDVIHeightCompleted(object sender, CompletePackageRequestEventArgs e)
        {
            if (PackageResults.Success == e.Request.PackResult && CommResults.SUCCESS == e.Request.CommResult && 0x0 == e.Request.AckCode)
            {
                if (e.Request.Tag.Equals(ReadDVIHeightTag))
                {
                    int dviIndex;
                    // Last DVI value. What happens next depends on the card model read at the
                    // start of the chain.
                    if (TGProtocol.TGProtocolParser.ParseDviHeight((PackageRequestReadData)e.Request, out dviIndex, out _dviHeight))
                    {
                        OutputTraceInfo("解析Height成功：" + _dviHeight.ToString());

                        //判断是不是支持录制功能的卡
                        if (_scanCardModle == MT300CardModelID)
                        {
                            if (!GetVirtualSendDataEnable()) //送卡的使能
                            {
                                return;
                            }
                        }
                        else
                        {
                            //读取点读完成
                            if (this.ServerAndCardInfoReplyEventHandler != null)
                            {
                                OutputTraceInfo("通知主程序读取结果");
                                this.ServerAndCardInfoReplyEventHandler.BeginInvoke(null, EventArgs.Empty, null, null);
                            }
                            OutputTraceInfo("不是录制功能的无法送卡，读取结束");
                            return;
                        }

                    }
                    else
                    {
                        OutputTraceInfo("解析Height失败");

                        return;
                    }

                }
                else
                {
                    OutputTraceInfo("获取Height回调函数标签不匹配");

                    return;
                }
            }
            else
            {
                OutputTraceInfo("获取Height回调函数返回结果为失败");
            }
        }
        #endregion

        #endregion

        #region 消息分发函数
        //注册服务失败,连接新的服务，并且获取信息
        private void messageProxy_NotifyRegisterErrEvent(object sender, NotifyRegisterErrorEventArgs e)
        {
            // Tears down and rebuilds the connection on the UI thread, then starts a fresh read.
            // If reconnecting fails, the proxy stays null, ReadVirtualSenderCardPort catches the
            // resulting exception and returns false, and subscribers get the event with no port
            // found.
            SaveInfoToTxtFile("服务退出!重新启动......");

            InvokeDisConnectServer();
            InvokeConnectServer(_period);
            ReadServerConnectionAndCardInfo();
        }

        //点灯进程改变，连接新的服务，并且获取信息
        private void messageProxy_ServerProcessChanged(object sender, EventArgs e)
        {
            // Handled the same way as a registration error: full disconnect, reconnect with the
            // stored period, then a fresh read.
            Trace.WriteLine(_normalTag + "服务进程变更事件");

            InvokeDisConnectServer();
            InvokeConnectServer(_period);
            ReadServerConnectionAndCardInfo();
        }

        //接收卡变化,获取信息
        private void messageProxy_EquipmentChangeEvent(object sender, EventArgs e)
        {
            Trace.WriteLine(_normalTag + "设备变更");
            // Re-reads over the existing connection without reconnecting, so a changed port list
            // updates _comName and every chained value.
            ReadServerConnectionAndCardInfo();
        }

        //单个设备连接
        private void messageProxy_CompleteConnectEquipment(object sender, ConnectEquipmentEventArgs e)
        {
            // Only traced; connection events for single devices start no reading.
            Trace.WriteLine(_normalTag + "单个设备完成连接");
        }

        //所有设备连接完成
        private void messageProxy_CompleteConnectAllController(object sender, EventArgs e)
        {
            // Only traced. Reading starts from ReadServerConnectionAndCardInfo or from the
            // equipment-change and reconnect handlers.
            Trace.WriteLine(_normalTag + "所有设备完成连接");
        }

        //接收到DVI变化
        private void messageProxy_BroadcastRecvedReplyEvent(object sender, CompletePackageRequestEventArgs e)
        {
            // Only successful write packets are inspected. The address pairs are tested in order,
            // so at most one field is updated per packet, and writes to other addresses are
            // ignored.
            if (PackageResults.Success == e.Request.PackResult && 
                CommResults.SUCCESS == e.Request.CommResult && 
                0x0 == e.Request.AckCode)
            {
                bool dviSetted = false;
                bool frameSetted = false;
                if (e.Request.PackageType == PackTypes.Write)
                {
                    if (e.Request.HighAddr == registerXHighAddr && e.Request.LowAddr == registerXLowAddr)
                    {
                        OutputTraceInfo("检测到DVI-X被设置");
                        // Decoded by ParseData as little-endian bytes and stored straight into the
                        // backing field, replacing any value from the read chain.
                        ParseData((PackageRequestWriteData)e.Request, out _dviOffsetX);
                        dviSetted = true;
                    }
                    else if (e.Request.HighAddr == registerYHighAddr && e.Request.LowAddr == registerYLowAddr)
                    {
                        OutputTraceInfo("检测到DVI-Y被设置");
                        ParseData((PackageRequestWriteData)e.Request, out _dviOffsetY);
                        dviSetted = true;
                    }
                    else if (e.Request.HighAddr == registerWHighAddr && e.Request.LowAddr == registerWLowAddr)
                    {
                        OutputTraceInfo("检测到DVI-Width被设置");
                        ParseData((PackageRequestWriteData)e.Request, out _dviWidth);
                        dviSetted = true;
                    }
                    else if (e.Request.HighAddr == registerHHighAddr && e.Request.LowAddr == registerHLowAddr)
                    {
                        OutputTraceInfo("检测到DVI-Height被设置");
                        ParseData((PackageRequestWriteData)e.Request, out _dviHeight);
                        dviSetted = true;
                    }
                    else if (e.Request.HighAddr == registerFrameHighAddr && e.Request.LowAddr == registerFrameLowAddr)
                    {
                        OutputTraceInfo("检测到帧频被设置");
                        ParseData((PackageRequestWriteData)e.Request, out _frameRate);
                        frameSetted = true;
                    }
                }
                // The two flags are independent. A frame-rate write raises only
                // FrameRateSettedEvent, and a DVI write raises only DVIInfoSettedEvent, each
                // asynchronously with a null sender.
                if (dviSetted)
                {
                    if (null != DVIInfoRecvedReplyEventHandler)
                    {
                        DVIInfoRecvedReplyEventHandler.BeginInvoke(null, EventArgs.Empty, null, null);
                    }
                }
                if (frameSetted)
                {
                    if (null != FrameRateSettedEventHandler)
                    {
                        FrameRateSettedEventHandler.BeginInvoke(null, EventArgs.Empty, null, null);
                    }
                }
            }
        }
        #endregion
    }
}
