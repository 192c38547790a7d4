/*
 * Answers remote controller requests and reacts to events from the player monitor, the virtual
 * sender handshaker, the network checker and the file transfer server on behalf of the main
 * window. Handlers that touch the UI check InvokeRequired and re-enter themselves on the UI thread
 * through Invoke, and every request handler reports its outcome by setting IsSuc on the event
 * args. Emergency inserts and notifications are checked against _dspScreenInfList and passed to
 * the emergency and notification control forms. The handshaker reply switches screen 0 between
 * screenshot capture and normal drawing, keeping draw mode, screen printer, record state and
 * network checking in step. An unresponsive player makes the program save its UI state and restart
 * itself.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Timers;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using GallaRex.Properties;
using Nova.Xml;
using Nova.Players;
using Nova.Hook;
using SelmeTro.Player;
using SelmeTro.UI;
using SelmeTro;
using Nova.FilePlayers;
using SelmeTro.Net;
using Nova.Message.Common;
using Nova.Runtime.InteropServices;
using Nova.Dispatch;
using Nova.MediaItem;

namespace GallaRex
{
    /// <summary>
    /// 主窗口
    /// </summary>
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        #region 接收通信事件
        /// <summary>
        /// 接收控制器事件--暂停播放
        /// </summary>
        void OnTcpReceiver_PausePlayEvent(object sender, ScreenIndexEventArgs args)
        {
            // Controller events may arrive on a non-UI thread. Invoke runs this same handler on
            // the UI thread and blocks until it returns, so args.IsSuc is set before the sender
            // reads it.
            if (this.InvokeRequired)
            {
                SelmeTro.Net.ScreenCommandEventHandler eventhandler = new SelmeTro.Net.ScreenCommandEventHandler(
                    OnTcpReceiver_PausePlayEvent);
                this.Invoke(eventhandler, sender, args);
            }
            else
            {
                // The result of PausePlay for the requested screen becomes the reply status.
                args.IsSuc = PausePlay(args.ScreenIndex);
            }
        }

        /// <summary>
        /// 接收校返回的时间消息并设置
        /// </summary>
        /// <param name="args"></param>
        void OnTcpReceiver_SetTimeEvent(object sender, DateTimeEventArgs args) 
        {
            // This handler does not marshal to the UI thread. Only year through second are copied
            // into the struct, so milliseconds are not set.
            APISystem.SystemTime sysTime = new APISystem.SystemTime();
            sysTime.wYear = (ushort)args.Time.Year;
            sysTime.wMonth = (ushort)args.Time.Month;
            sysTime.wDay = (ushort)args.Time.Day;
            sysTime.wHour = (ushort)args.Time.Hour;
            sysTime.wMinute = (ushort)args.Time.Minute;
            sysTime.wSecond = (ushort)args.Time.Second;
            // Whatever SetLocalTime returns is reported back as the success flag.
            args.IsSuc = APISystem.SetLocalTime(ref sysTime);
        }

        /// <summary>
        /// 处理截屏请求
        /// </summary>
        /// <param name="args"></param>
        void OnTcpReceiver_DoScreenShotEvent(object sender, ScreenShotEventArgs args)
        {
            // The name is built from unpadded time parts, so hour 9, minute 7, second 2 appear as
            // "9.7.2" rather than "09.07.02".
            string strTime = System.DateTime.Now.Year.ToString() + "-" + System.DateTime.Now.Month + "-" +
                System.DateTime.Now.Day + " " + System.DateTime.Now.Hour + "." +
                System.DateTime.Now.Minute + "." + System.DateTime.Now.Second + "." +
                System.DateTime.Now.Millisecond;
            string imagepath = SysConfigData.TEMPORARY_PATH + @"\" + strTime + ".jpg";
            // Only the primary screen is captured, starting at its origin (0,0) and using its full
            // bounds.
            int width = Screen.PrimaryScreen.Bounds.Width;
            int height = Screen.PrimaryScreen.Bounds.Height;
            ScreenCapture sc = new ScreenCapture();
            try
            {
                // The temporary folder is created first, so writing the image cannot fail because
                // the directory is missing.
                if (!Directory.Exists(SysConfigData.TEMPORARY_PATH))
                {
                    Directory.CreateDirectory(SysConfigData.TEMPORARY_PATH);
                }

                sc.CaptrueScreenRegionToFile(0, 0, width,height,imagepath);
                // The path is returned only after the capture succeeds. On any exception the
                // message is traced with _errorTag and IsSuc is false.
                args.ScreenShotFile = imagepath;
                args.IsSuc = true;
            }
            catch (Exception error) 
            {
                Trace.WriteLine(_errorTag + error.Message);
                args.IsSuc = false;
            }
        }

        /// <summary>
        /// 处理获取屏幕信息请求
        /// </summary>
        /// <param name="args"></param>
        void OnTcpReceiver_DoScreenInfoEvent(object sender, ScreenInfoEventArgs args)
        {
            string fileNamePath;
            // GetCurrentPlayMedia fills the path for the given screen. IsSuc is set true no matter
            // what path comes back.
            GetCurrentPlayMedia(args.ScreenIndex, out fileNamePath);
            args.NowPlayName = fileNamePath;
            args.IsSuc = true;
        }

        /// <summary>
        /// 处理播放紧急插播请求
        /// </summary>
        /// <param name="args"></param>
        void OnTcpReceiver_EmerInsertEvent(object sender, EmergencyInsertEventArgs args)
        {
            if (this.InvokeRequired)
            {
                SelmeTro.Net.EmergencyInsertEventHandler eventhandler = new SelmeTro.Net.EmergencyInsertEventHandler(OnTcpReceiver_EmerInsertEvent);
                this.Invoke(eventhandler, sender, args);
            }
            else
            {
                FileMedia media = args.EmerMedia;
                // The request is refused unless the media is present and ScreenIndex is a valid
                // index into _dspScreenInfList. The same index is later used for the emergency
                // control list.
                if (media != null && args.ScreenIndex >= 0 && args.ScreenIndex < _dspScreenInfList.Count)
                {
                    // The cast depends on the mode. PlayList and PlayProgram use UC_PlayProgram, and
                    // SignPlayProgram uses UC_PlayList. Any other mode is refused.
                    if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                    {
                        UC_PlayProgram list = (UC_PlayProgram)_dspScreenInfList[args.ScreenIndex].PlayProgramEditUC;

                        // An insert is only accepted while the program dispatcher is not in the
                        // PlayError state.
                        if (list.PlayProgramDpter.DispatchType != DispatcherStatusType.PlayError)
                        {
                            // The emergency control for the same screen index adds and starts the
                            // insert, and its boolean result is the reply.
                            var empCtrl = _emergencyInsertCtrlFrm.AllEmergencyControlUC.EmPlayCtrlUCList[args.ScreenIndex];
                            args.IsSuc = empCtrl.AddAndPlayEmergencyInsert(media, args.Duration);
                        }
                        else
                        {
                            args.IsSuc = false;
                        }
                    }
                    else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                    {
                        UC_PlayList list = (UC_PlayList)_dspScreenInfList[args.ScreenIndex].PlayProgramEditUC;
                        // In sign mode the list player must be neither Closed nor Stopped before
                        // an insert is accepted.
                        if (list.SignPlayListPlayer.StateOfPlayer != PlayerState.Closed && list.SignPlayListPlayer.StateOfPlayer != PlayerState.Stopped)
                        {
                            var empCtrl = _emergencyInsertCtrlFrm.AllEmergencyControlUC.EmPlayCtrlUCList[args.ScreenIndex];
                            args.IsSuc = empCtrl.AddAndPlayEmergencyInsert(media, args.Duration);
                        }
                        else
                        {
                            args.IsSuc = false;
                        }
                    }
                    else
                    {
                        args.IsSuc = false;
                    }
                }
                else
                {
                    // A null media or an out-of-range screen index both end here with a failure
                    // reply.
                    args.IsSuc = false;
                }
            }
        }

        /// <summary>
        /// 发送通知事件
        /// </summary>
        /// <param name="args"></param>
        void OnTcpReceiver_SendNotifyEvent(object sender, SelmeTro.Net.SendNotifyEventArgs args)
        {
            if (this.InvokeRequired)
            {
                SelmeTro.Net.SendNotifyEventHandler eventhandler = new SelmeTro.Net.SendNotifyEventHandler(OnTcpReceiver_SendNotifyEvent);
                this.Invoke(eventhandler, sender, args);
            }
            else
            {
                // The index is checked first, because it is used directly on _screenFormList and
                // by the notification control.
                if (args.ScreenIndex >= 0 && args.ScreenIndex < _dspScreenInfList.Count)
                {
                    IMedia media = args.TextMedia;
                    SelmeTro.Net.NotificationProperty noitfyProp = args.NotificationProp;
                    if (media != null && noitfyProp != null)
                    {
                        Rectangle displayRect = new Rectangle();
                        DisplayForm dspScr = _screenFormList[args.ScreenIndex] as DisplayForm;
                        // Only BreakDirectOff maps to BreakDirectOff. Every other remote mode
                        // becomes BreakAlwaysDisplay.
                        NotificationPlayModeType playMode = noitfyProp.PlayMode == SelmeTro.Net.RemoteNotificationPlayModeType.BreakDirectOff ?
                            NotificationPlayModeType.BreakDirectOff : NotificationPlayModeType.BreakAlwaysDisplay;

                        // The rectangle is in the display form's own coordinates, and
                        // WidthOrHeight is clamped to the form size. For a 1920x1080 form,
                        // FromDownToTop with 200 gives Y=880 and Height=200. With 2000 the height
                        // clamps to 1080 and Y becomes 0.
                        switch (noitfyProp.PlayPosition)
                        {
                            case SelmeTro.Net.PlayPosition.FullScreen:
                                displayRect = new Rectangle(0, 0, dspScr.Width, dspScr.Height);
                                break;
                            case SelmeTro.Net.PlayPosition.FromTopToDown:
                                displayRect = new Rectangle(0, 0, dspScr.Width, Math.Min(dspScr.Height, noitfyProp.WidthOrHeight));
                                break;
                            case SelmeTro.Net.PlayPosition.FromDownToTop:
                                displayRect.Height = Math.Min(dspScr.Height, noitfyProp.WidthOrHeight);
                                displayRect.X = 0;
                                displayRect.Width = dspScr.Width;
                                displayRect.Y = dspScr.Height - displayRect.Height;
                                break;
                            case SelmeTro.Net.PlayPosition.FromLeftToRight:
                                displayRect = new Rectangle(0, 0, Math.Min(dspScr.Width, noitfyProp.WidthOrHeight), dspScr.Height);
                                break;
                            case SelmeTro.Net.PlayPosition.FromRightToLeft:
                                displayRect.Height = dspScr.Height;
                                displayRect.Y = 0;
                                displayRect.Width = Math.Min(dspScr.Width, noitfyProp.WidthOrHeight);
                                displayRect.X = dspScr.Width - displayRect.Width;
                                break;
                            // An unrecognised position leaves an empty rectangle at the origin,
                            // and the notification is still queued with it.
                            default:
                                break;
                        }
                        SelmeTro.Player.NotificationInfo notifyInfo = new SelmeTro.Player.NotificationInfo(media,
                            displayRect, playMode, noitfyProp.PlayTimes, noitfyProp.Duration);
                        // The notification control plays the item on the given screen. IsSuc
                        // becomes true without any result from that call.
                        _notifyCtrlFrm.NotificationControlUC.AddAndPlayOneNotification(args.ScreenIndex, notifyInfo);
                        args.IsSuc = true;
                    }
                    else
                    {
                        args.IsSuc = false;
                    }
                }
                else
                {
                    args.IsSuc = false;
                }
            }
        }
        #endregion
        #region 播放器监控事件

        /// <summary>
        /// 播放器等待响应超时事件
        /// </summary>
        /// <param name="e"></param>
        void OnPlayerMonitor_NoResponseEvent(object sender, Nova.Players.NoResponsePlayerEventArgs e)
        {
            // The lock keeps two no-response reports from running the save-and-restart sequence at
            // the same time.
            lock (_monitorLock)
            {
                if (e.Player != null)
                {
                    //播放窗口ID
                    string sourceName = e.Player.Name;
                    //播放窗口相对于屏幕的坐标,尺寸
                    string windowPosition = e.Player.Left + "," + e.Player.Top + "," + e.Player.Width + "," + e.Player.Height;
                    // The log entry records the player's name and its window as
                    // Left,Top,Width,Height.
                    SaveApplicationLog("有播放窗口不响应:" + sourceName + "-(" + windowPosition + ")");

                    // This handler is detached and the monitor stopped before the restart begins,
                    // so the monitor is not used again by this process.
                    if (_playerMonitor != null)
                    {
                        _playerMonitor.NoResponseEvent -= new NoResponsePlayerEventHandler(OnPlayerMonitor_NoResponseEvent);
                        _playerMonitor.StopMonitorPlayer();
                        _playerMonitor = null;
                    }



                    // Current UI file info is saved, and IsLoadUIInfo is set and persisted before
                    // the new process is launched.
                    SaveCurrentAllUIFileInfo();
                    SysConfig.sysData.IsLoadUIInfo = true;
                    SysConfig.SaveInfo();

                    //把狗的关闭放到重启动之前，防止死锁，引起监控程序监听不到,引起监听狗消失报错
                    CloseSoftwareDog();

                    // A new instance is started with RESTART_TAG as its argument before this
                    // process ends itself.
                    Process.Start(Application.ExecutablePath, RESTART_TAG);
                    Process process = Process.GetCurrentProcess();
                    // The current process is ended through TerminateProcess with exit code 0. Kill
                    // follows as a second attempt, and any exception from it is ignored.
                    Nova.Assistant.FunctionAPI.TerminateProcess(Process.GetCurrentProcess().Handle.ToInt32(), 0);
                    try
                    {
                        process.Kill();
                    }
                    catch { }
                  
                }
            }
        }

        #endregion
        /// <summary>
        /// 层叠显示器设置事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void RegularPlayProgram_screenSettingEvent(object sender, EventArgs e)
        {
            // This forwards the layered display setting request to the display window setting menu
            // handler.
            this.toolStripMenuItem_DispWindowSetting_Click(this, e);
        }

        /// <summary>
        /// 网络检测插入事件(重新连接控制器)
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void CheckNetConnect_ReticleInsertEvent(object sender, Nova.Systems.CommonData e)
        {
            // On a network insert the controller is reconnected only when a handshaker exists. An
            // open record control form then gets the new network data so its state display
            // refreshes.
            if (_virtualSenderHandshaker != null)
            {
                _virtualSenderHandshaker.ConnectControler();
                //如果录像控件窗体已显示,当网络断开重连需要调新刷状态
                if (_recordControlFrm != null)
                {
                    _recordControlFrm.SetNetStateNewCommonData(e);
                }
            }
        }
        /// <summary>
        /// 接收到校返回的服务器信息及发送卡信息事件
        /// 如果当前是虚拟模式，且分组检测通过则进行截屏操作
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VirtualSenderHandshaker_ServerAndCardInfoReplyEvent(object sender, EventArgs e)
        {
            // The scan card model is read before the branches and is later used to decide whether
            // the receiving card supports recording.
            int nScanCardModle = _virtualSenderHandshaker.ScanCardModle;

            // There are three outcomes. If virtual sending is not running, or is running without a
            // model ID, capture ends: OpenAeroD3D drawing, screen printer stopped and recording
            // off. Only a running sender with a model ID enters capture mode.
            if (_virtualSenderHandshaker.IsVirtualSendingRuning())
            {
                if (!_virtualSenderHandshaker.IsGetModelID)
                {
                    MediaItemPlayer.DrawMerryGoRoundTpe = DrawMerryGoRoundType.OpenAeroD3D;
                    _screenPrinterList[0].EndPrintScreen();
                    SetRecordState(false);
                }
                else
                {                   
                    _virtualSenderHandshaker.EnableSendImageMode(true);
                    {
                        #region 创建网络检测类并启动检测

                        // Any previous checker is unsubscribed and disposed before a new one is
                        // made. Repeated replies therefore leave a single checker raising
                        // ReticleInsertEvent.
                        if (_checkNetConnect != null)
                        {
                            _checkNetConnect.ReticleInsertEvent -= new Nova.Systems.ReticleInsertEventHandler(CheckNetConnect_ReticleInsertEvent);
                            _checkNetConnect.Dispose();
                            _checkNetConnect = null;
                        }

                        // The new checker watches the handshaker's ComName with the configured
                        // _netConnectPeriod.
                        _checkNetConnect = new Nova.Systems.CheckNetConnect(this._virtualSenderHandshaker.ComName);
                        _checkNetConnect.Period = _netConnectPeriod;
                        _checkNetConnect.ReticleInsertEvent += new Nova.Systems.ReticleInsertEventHandler(CheckNetConnect_ReticleInsertEvent);

                        #endregion
                    }             
                    // Capture mode uses AeroMode drawing while screen 0's printer produces
                    // screenshots.
                    MediaItemPlayer.DrawMerryGoRoundTpe = DrawMerryGoRoundType.AeroMode;
                    _screenPrinterList[0].BeginPrintScreen();
                    // Removing and then adding the handler keeps exactly one subscription even
                    // when this reply arrives more than once.
                    _screenPrinterList[0].BmploadCompletedEvent -= new Screenshots.BmploadCompletedDelegate(FormMain_BmploadCompletedEvent);
                    _screenPrinterList[0].BmploadCompletedEvent += new Screenshots.BmploadCompletedDelegate(FormMain_BmploadCompletedEvent);

                    // If capture window mode cannot be enabled, the same fallback as the
                    // non-capture branches is applied.
                    if (_virtualSenderHandshaker.EnableCaptureWindowMode(true))
                    {
                        // Recording is turned on, and the display size applied, only when the
                        // receiving card for the scanned model supports recording.
                        if (_virtualSenderHandshaker.IsRecordRecvCard(nScanCardModle))
                        {
                            SetRecordState(true);
                            SetDisplaySize();
                        }
                        else
                        {
                            SetRecordState(false);
                        }
                        // A WindowBmpTimeoutSet of zero sets IsCaptureDesk true on the closing
                        // tactics form, and any other value sets it false. Nothing is set when
                        // that form is absent.
                        if (_virtualSenderHandshaker.WindowBmpTimeoutSet == 0)
                        {
                            if (_closedTacticsForm != null)
                                _closedTacticsForm.IsCaptureDesk = true;
                        }
                        else
                        {
                            if (_closedTacticsForm != null)
                                _closedTacticsForm.IsCaptureDesk = false;
                        }

                        // The status bar icon and text reflect IsSendImageMode, with localized
                        // text and Chinese fallbacks.
                        if (IsSendImageMode())
                        {
                            SetConnectState(Properties.Resources.connect, GetLangInfoText("Connect", "已连接"));
                        }
                        else
                        {
                            SetConnectState(Properties.Resources.disconnect, GetLangInfoText("Disconnect", "已断开"));
                        }
                    }
                    else
                    {
                        MediaItemPlayer.DrawMerryGoRoundTpe = DrawMerryGoRoundType.OpenAeroD3D;
                        _screenPrinterList[0].EndPrintScreen();
                        SetRecordState(false);
                    }
                   
                        // The printer's frame rate follows the handshaker whether or not capture
                        // window mode was enabled.
                        if (_screenPrinterList[0] != null)
                        {
                            _screenPrinterList[0].ScreenShotFrameRate = _virtualSenderHandshaker.FrameRate;
                        }
        
                    ((DisplayForm)_screenFormList[0]).IsMouseCanChangeSize = false;
                }
            }
            else
            {
                // Outside virtual sending, capture is stopped and screen 0 can be resized with the
                // mouse unless its ScreenInfo is locked.
                MediaItemPlayer.DrawMerryGoRoundTpe = DrawMerryGoRoundType.OpenAeroD3D;
                _screenPrinterList[0].EndPrintScreen();
                SetRecordState(false);

                ScreenInfo scrInfo = SysConfig.sysData.ScreenList[0];
                ((DisplayForm)_screenFormList[0]).IsMouseCanChangeSize = scrInfo.IsLocked ? false : true;
            }
        }

        /// <summary>
        /// This is a one-shot handler that unsubscribes itself at the end whatever the result. A
        /// monitor for screen 0 is created only if none exists yet, wired to that screen's display
        /// form, file player, notification player, insert list player and emergency player.
        /// </summary>
        void _whetherSupportRecording_IsSupportRecordingEvent(bool isSupportRecording)
        {
            if (isSupportRecording)
            {
                if (_monitorScreenPrintList.Count == 0)
                {
                    MonitorDisplayControler monitorDisplay = new MonitorDisplayControler(this, 0);
                    monitorDisplay.DisplayFrm = this._dspScreenInfList[0].DisplayScreen;
                    monitorDisplay.FilePlayer = this._dspScreenInfList[0].RegularPlayerForList;
                    monitorDisplay.NofityPlayer = this._notifyCtrlFrm.NotifyPlayerlist[0];
                    monitorDisplay.PlayerForInsertList = this._dspScreenInfList[0].PlayerForInsertList;
                    monitorDisplay.EmerInsertPlayer = this._dspScreenInfList[0].EmergencyPlayer;

                    this._monitorScreenPrintList.Add(monitorDisplay);

                }

                SetRecordState(true);
            }
            _whetherSupportRecording.IsSupportRecordingEvent -= new WhetherSupportRecording.IsSupportRecordingDelegate(_whetherSupportRecording_IsSupportRecordingEvent);
        }
        /// <summary>
        /// 设置显示屏幕大小
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VirtualSenderHandshaker_DVIInfoSettedEvent(object sender, EventArgs e)
        {
            // The display size is reapplied whenever the handshaker reports new DVI settings.
            SetDisplaySize();
        }
        /// <summary>
        /// 设置帧率
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void VirtualSenderHandshaker_FrameRateSettedEvent(object sender, EventArgs e)
        {
            // Both references are checked before the new frame rate is copied to screen 0's
            // printer.
            if (_virtualSenderHandshaker != null && _screenPrinterList[0] != null)
            {
                _screenPrinterList[0].ScreenShotFrameRate = _virtualSenderHandshaker.FrameRate;
            }
        }
        /// <summary>
        /// 获取自动启动程序路径(为空则表示未设置自动启动)
        /// </summary>
        /// <param name="autoStartInfo"></param>
        /// <returns></returns>
        private string GetAutoStartProgramPath(AutoPlaylistForScreenInfo autoStartInfo)
        {
            // An empty string means no auto start program. It is returned for a null info object
            // or when neither option is chosen.
            string autoProPath = "";

            if (autoStartInfo != null)
            {
                // IsSelectProgram takes precedence over IsPlayPreProgram when both are set.
                if (autoStartInfo.IsSelectProgram)
                {
                    autoProPath = autoStartInfo.selectPath;
                }
                else if (autoStartInfo.IsPlayPreProgram)
                {
                    autoProPath = autoStartInfo.preProgramPath;
                }
                else
                {
                    autoProPath = "";
                }
            }

            return autoProPath;
        }

        /// <summary>
        /// 传输完成事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        void NetSiteServer_CompleteFileSendedEvent(object sender, Nova.Net.FileTransferInfoEventArgs args)
        {
            // The file is deleted once its transfer completes. A failed delete is ignored and the
            // file stays on disk.
            try
            {
                File.Delete(args.FileName);
            }
            catch { }
        }
    }
}
