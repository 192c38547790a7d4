/*
 * Holds FormMain's toolbar, menu and key handlers for preview, the schedule view, the monitor
 * window, the settings dialogs and closing the main window. Most handlers share one pattern: they
 * fill a dialog from SysConfig.sysData, call ShowDialog, and on OK copy the values back and
 * persist them with SysConfig.SaveInfo. Per-screen state comes from _dspScreenInfList, indexed by
 * screen number, together with the parallel lists _uC_ViewSchule, _screenFormList and
 * _monitorScreenPrintList. The monitor window is built once and reused, and its layout is written
 * back to the configuration when the form closes. FormClosing first saves every screen's play list
 * and can cancel the close; only after that does it release timers, players, network helpers and
 * threads.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Drawing;
using System.Windows.Forms;
using System.Diagnostics;
using System.Security.Principal;

using Microsoft.Win32;
using SelmeTro;
using SelmeTro.UI;
using Nova.Message.Common;
using SelmeTro.Player;
using Nova.Dispatch;
using Nova.Sender;
using Nova.LCT;
using Nova.Xml;
using Nova.Resource.Language;
using Nova.Drawing;
using Nova.Runtime.InteropServices;
using Nova.Assistant;
using Nova.Hook;
using Nova.Players;
using Nova.Systems;
using Nova.PlayLog;
using System.ServiceProcess;
using System.Net;
using System.Net.NetworkInformation;
using Nova.Windows.Forms;
using System.Reflection.Emit;
using DevComponents.DotNetBar;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {

        /// <summary>
        /// 重新刷新播放界面
        /// </summary>
        private void toolStripButton_Preview_Click(object sender, EventArgs e)
        {
            // GetScreenCount(0) is used here as the index of the current screen in
            // _dspScreenInfList.
            int index = GetScreenCount(0);

            //这里要把焦点在该前先找个地方 不然 会toolStripButton_Preview_Click两次
            ActiveControl = button_GetFocus;
            DisplayScreenInfo curEditor = _dspScreenInfList[index];
            IPlayProgramEditor playProEditor = curEditor.PlayProgramEditUC;

            // In sign mode the editor is cast to UC_PlayList and used without a null check, so
            // this branch relies on the editor being that type. After the preview starts, the
            // display window is put in full-screen mode, locked there, and its background image is
            // cleared.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
            {
                UC_PlayList playlist = playProEditor as UC_PlayList;
                playlist.StartPreview();
                curEditor.DisplayScreen.EnterScreenMode(ScreenModeType.FullScreenMode);
                curEditor.DisplayScreen.IsLockScreenMode = true;
                curEditor.DisplayScreen.BackgroundImage = null;
            }

            // This is outside the mode check, so the cached per-window play info is emptied on
            // every preview in every mode.
            _windowPlayInfoDic.Clear();

            // The refresh button and its menu item are enabled together, so that both stay in the
            // same state.
            toolStripButton_Refresh.Enabled = true;
            toolStripMenuItem_Refresh.Enabled = true;
        }

        /// <summary>
        /// 编辑播放表
        /// </summary>
        private void toolStripButton_EditSign_Click(object sender, EventArgs e)
        {
            int curIndex = 0;
            // Only play program mode has one tab per screen. In every other mode the sign list
            // always belongs to screen 0.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                curIndex = _playProgramTab.SelectedIndex;
            }
            else
            {
                curIndex = 0;
            }

            // This hides the schedule view that toolStripButton_Schedul_Click showed for the same
            // index, so the sign list can take its place.
            _uC_ViewSchule[curIndex].Visible = false;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                // On every other screen the sign list is hidden and stops tracking the preview
                // window size, so only one screen's list follows the preview.
                if (i != curIndex)
                {
                    if (_dspScreenInfList[i].SignPlayList != null)
                    {
                        _dspScreenInfList[i].SignPlayList.Visible = false;
                        _dspScreenInfList[i].SignPlayList.IsUpdatePreviewWinSize = false;
                    }
                }
                else if (_dspScreenInfList[i].SignPlayList != null
                    && !_dspScreenInfList[i].EmergencyPlayNoteUC.Visible)
                {
                    _dspScreenInfList[i].SignPlayList.IsUpdatePreviewWinSize = true;
                    _dspScreenInfList[i].SignPlayList.Visible = true;
                }
            }

            // This handler passes true and the schedule handler passes false, so the schedule and
            // edit buttons swap state each time the view changes.
            SchedulButtonEnable(true);
        }

        /// <summary>
        /// 排期视图: 当前显示屏的排期视图代替它的播放表
        /// </summary>
        private void toolStripButton_Schedul_Click(object sender, EventArgs e)
        {
            // This does the reverse of the edit handler for the current screen: the sign list is
            // hidden and stops tracking size, and the schedule view is filled from that list's
            // program name and program. SignPlayList is dereferenced directly, so the current
            // screen must have one.
            int curIndex = GetScreenCount(0);
            _dspScreenInfList[curIndex].SignPlayList.Visible = false;
            _dspScreenInfList[curIndex].SignPlayList.IsUpdatePreviewWinSize = false;
            _uC_ViewSchule[curIndex].Visible = true;
            _uC_ViewSchule[curIndex].ShowSchedule(_dspScreenInfList[curIndex].SignPlayList.PlayProgramName, _dspScreenInfList[curIndex].SignPlayList.PlayProgram);
            SchedulButtonEnable(false);
        }

        /// <summary>
        /// 监视器,窗口创建
        /// </summary>
        private void toolStripMenuItem_Monitor_Click(object sender, EventArgs e)
        {
            // MonitorDisplayCount works as a build-once guard. The window and its controllers are
            // created only while the count is 0, and it is set to 1 below. Later clicks only
            // restore and raise the existing window.
            if (MonitorDisplayCount == 0)
            {
                // When MonitorInfo is set, the defaults below are written into that same object in
                // memory. When it is null, a new object is used and sysData is left unchanged.
                DisplayMonitorInfo tempTDisplayMonitorInfo = SysConfig.sysData.MonitorInfo;
                if (tempTDisplayMonitorInfo == null)
                {
                    tempTDisplayMonitorInfo = new DisplayMonitorInfo();
                }

                // A non-positive column count or refresh period falls back to 3 columns and 500.
                // FormClosing stores the window's PicCol and RefreshPeriod back into MonitorInfo,
                // so the next window starts from the saved layout.
                if (tempTDisplayMonitorInfo.MaxColCount <= 0)
                {
                    tempTDisplayMonitorInfo.MaxColCount = 3;
                }

                if (tempTDisplayMonitorInfo.RefreshPeriod <= 0)
                {
                    tempTDisplayMonitorInfo.RefreshPeriod = 500;
                }

                // One controller is built per entry in _dspScreenInfList and wired to that
                // screen's display form and players. _notifyCtrlFrm.NotifyPlayerlist is read by
                // the same index, so it needs at least as many entries as there are screens.
                _monitorScreenPrintList.Clear();
                for (int screenIndex = 0; screenIndex < _dspScreenInfList.Count; screenIndex++)
                {
                    SelmeTro.MonitorDisplayControler _printer = new SelmeTro.MonitorDisplayControler(this, screenIndex);
                    _printer.DisplayFrm = _dspScreenInfList[screenIndex].DisplayScreen;
                    _printer.FilePlayer = _dspScreenInfList[screenIndex].RegularPlayerForList;
                    _printer.NofityPlayer = _notifyCtrlFrm.NotifyPlayerlist[screenIndex];
                    _printer.PlayerForInsertList = _dspScreenInfList[screenIndex].PlayerForInsertList;
                    _printer.SignPlayerForList = _dspScreenInfList[screenIndex].SignPlayerForList;
                    _printer.EmerInsertPlayer = _dspScreenInfList[screenIndex].EmergencyPlayer;
                    _monitorScreenPrintList.Add(_printer);
                }

                // In play program mode each loop index is its own screen. In the other modes
                // tempPlaySN stays 0, so screen 0 is checked and, while it plays, StartMonitor(0)
                // is called once per loop pass.
                int tempPlaySN = 0;
                // The two branches build the window the same way and differ only in the loop
                // bound: the backup screen list when backup play is on, otherwise the configured
                // screen list.
                if (SysConfig.sysData.IsBackupPlay)
                {
                    _monitorDisplay = new Form_MonitorDisplay(tempTDisplayMonitorInfo);
                    _monitorDisplay.UpdateLanguage(LangFilePath);
                    UpdateFontInLangEnvir(_monitorDisplay);

                    _monitorDisplay.AddAllMonitorDisplay(_monitorScreenPrintList);
                    for (int screenIndex = 0; screenIndex < _backUpScreenList.Count; screenIndex++)
                    {
                        if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                            tempPlaySN = screenIndex;
                        else
                            tempPlaySN = 0;

                        if (IsScreenPlay(tempPlaySN))
                        {
                            _monitorDisplay.StartMonitor(tempPlaySN);
                        }
                    }
                }
                else
                {
                    _monitorDisplay = new Form_MonitorDisplay(tempTDisplayMonitorInfo);
                    _monitorDisplay.UpdateLanguage(LangFilePath);
                    UpdateFontInLangEnvir(_monitorDisplay);

                    _monitorDisplay.AddAllMonitorDisplay(_monitorScreenPrintList);
                    for (int screenIndex = 0;
                        screenIndex < SysConfig.sysData.ScreenList.Count;
                        screenIndex++)
                    {
                        if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                            tempPlaySN = screenIndex;
                        else
                            tempPlaySN = 0;

                        if (IsScreenPlay(tempPlaySN))
                        {
                            _monitorDisplay.StartMonitor(tempPlaySN);
                        }
                    }
                }
                // This centres the monitor window over the main form. For example, with Left 100,
                // Width 1000 and a monitor 400 wide, Left becomes 100 + (1000 - 400) / 2 = 400.
                _monitorDisplay.Left = this.Left + (this.Width - _monitorDisplay.Width) / 2;
                _monitorDisplay.Top = this.Top + (this.Height - _monitorDisplay.Height) / 2;

                MonitorDisplayCount = 1;
                _monitorDisplay.Show();
            }

            // This runs on every click, including the one that just built the window. A minimized
            // window is restored before it is brought to the front.
            if (_monitorDisplay != null)
            {
                if (_monitorDisplay.WindowState == FormWindowState.Minimized)
                {
                    _monitorDisplay.WindowState = FormWindowState.Normal;
                }

                _monitorDisplay.BringToFront();
            }
        }

        /// <summary>
        /// Reports whether a screen is previewing or playing. The index goes straight into the
        /// _dspScreenInfList indexer, so it must be in range. A missing entry, editor or player
        /// counts as not playing.
        /// </summary>
        private bool IsScreenPlay(int screenIndex)
        {
            DisplayScreenInfo curEditor = _dspScreenInfList[screenIndex];
            if (curEditor == null)
            {
                return false;
            }

            IPlayProgramEditor playProEditor = curEditor.PlayProgramEditUC;
            if (playProEditor == null)
            {
                return false;
            }

            // A running preview counts as playing in every editor type, before any player is
            // looked at.
            if (playProEditor.IsPreviewing)
            {
                return true;
            }
            // List and program editors share the regular list player. Sign editors use the player
            // held by their UC_PlayList. Every other editor type is judged by the emergency
            // player's PlayState instead of StateOfPlayer.
            if ((curEditor.PlayEditorType == PlayProgramType.PlayList) || (curEditor.PlayEditorType == PlayProgramType.PlayProgram))
            {
                if (curEditor.RegularPlayerForList == null)
                {
                    return false;
                }
                if (curEditor.RegularPlayerForList.StateOfPlayer == PlayerState.Playing)
                {
                    return true;
                }
            }
            else if (curEditor.PlayEditorType == PlayProgramType.SignPlayProgram)
            {
                UC_PlayList signList = curEditor.PlayProgramEditUC as UC_PlayList;
                if (signList == null)
                {
                    return false;
                }
                Nova.FilePlayers.SignPlaylistPlayer tempPlayer = signList.SignPlayListPlayer;
                if (tempPlayer == null)
                {
                    return false;
                }
                if (tempPlayer.StateOfPlayer == PlayerState.Playing)
                {
                    return true;
                }
            }
            else
            {
                if (curEditor.EmergencyPlayer == null)
                {
                    return false;
                }
                if (curEditor.EmergencyPlayer.PlayState == EmergencyPlayState.Playing)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Runs in a fixed order: save, then persist settings, then tear down. The close can be
        /// cancelled only in the save step, before any resource is released.
        /// </summary>
        private void FormMain_FormClosing(object sender, FormClosingEventArgs e)
        {
            //为了干掉存储点播节目单时标题前面参加的编辑符号
            ActiveControl = button_GetFocus;

            //不能修改的话，直接退出
            if (!_bExitWithoutSave && _bFileCanEdit)
            {
                // Screens are saved in index order. The first one for which
                // SavePlaylistAndContinue returns false cancels the close and returns at once, so
                // later screens are not saved and nothing below runs.
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (!SavePlaylistAndContinue(i))
                    {
                        e.Cancel = true;
                        return;
                    }
                }

                // The last media folder is stored only when saving was attempted and
                // FileMediaCreator has a default directory.
                if (SelmeTro.Common.FileMediaCreator.FileDefaultDir != null)
                {
                    SysConfig.sysData.LoadFileFolder = SelmeTro.Common.FileMediaCreator.FileDefaultDir;
                    SysConfig.SaveInfo();
                }
            }

            // 主窗口位置, 下次启动时恢复
            if (this.WindowState == FormWindowState.Normal)
            {
                // The location is stored only in the Normal state, so closing while minimized or
                // maximized keeps the previously saved position.
                SysConfig.sysData.MainFormLocation = this.Location;
                SysConfig.sysData.IsMainFormLocationValid = true;
                SysConfig.SaveInfo();
            }

            // The timers are stopped only once the close can no longer be cancelled.
            timer_UpdateSignPlayInfo.Enabled = false;
            timer_UpdateMiniPlayInfo.Enabled = false;
            timer_WindowFront.Enabled = false;
            //优化退出时间，timer处于启动状态点“重启计算机”，如果不停止timer无法重启

            if (_monitorDisplay != null)
            {
                // The monitor layout is saved before the window's resources are released. The
                // monitor click handler reads these values back as its column count and refresh
                // period.
                if (SysConfig.sysData.MonitorInfo == null)
                {
                    SysConfig.sysData.MonitorInfo = new DisplayMonitorInfo();
                }
                SysConfig.sysData.MonitorInfo.MaxColCount = _monitorDisplay.PicCol;
                SysConfig.sysData.MonitorInfo.RefreshPeriod = _monitorDisplay.RefreshPeriod;
                SysConfig.SaveInfo();
                _monitorDisplay.DisposeResource();
            }

            // This disconnect runs before the null check further down that unsubscribes and
            // disposes the same handshaker, so it relies on _virtualSenderHandshaker being set.
            _virtualSenderHandshaker.DisConnectServer();

            if (_checkNetConnect != null)
            {
                // The handler is detached before Dispose so that no net-connect event reaches this
                // closing form.
                _checkNetConnect.ReticleInsertEvent -= new ReticleInsertEventHandler(CheckNetConnect_ReticleInsertEvent);
                _checkNetConnect.Dispose();
                _checkNetConnect = null;
            }

            if (_screenPrinterList != null)
            {
                // Each screen printer is stopped before it is disposed, and its slot is set to
                // null. Null slots are skipped.
                for (int dispInex = 0; dispInex < _screenPrinterList.Count; dispInex++)
                {
                    if (_screenPrinterList[dispInex] != null)
                    {
                        _screenPrinterList[dispInex].EndPrintScreen();
                        _screenPrinterList[dispInex].Dispose();
                        _screenPrinterList[dispInex] = null;
                    }
                }
            }

            if (_monitorScreenPrintList != null)
            {
                // Monitor controllers are stopped and disposed here, before _monitorDisplay.Close
                // below. The list keeps its length, with null entries.
                for (int disIndex = 0; disIndex < _monitorScreenPrintList.Count; disIndex++)
                {
                    _monitorScreenPrintList[disIndex].EndPrintScreen();
                    _monitorScreenPrintList[disIndex].Dispose();
                    _monitorScreenPrintList[disIndex] = null;
                }
            }

            // The tray icon is hidden explicitly so that it does not linger in the notification
            // area after exit.
            notifyIcon_Main.Visible = false;
            if (_monitorDisplay != null)
            {
                _monitorDisplay.Close();
                _monitorDisplay = null;
            }
            DisposeAllScreen();

            if (_humitureReader != null)
            {
                _humitureReader.Dispose();
                _humitureReader = null;
            }

            if (_screenNormalLayoutImg != null)
            {
                _screenNormalLayoutImg.Dispose();
                _screenNormalLayoutImg = null;
            }

            if (_notifyCtrlFrm.NotificationControlUC != null)
            {
                _notifyCtrlFrm.NotificationControlUC.Dispose();
            }
            // This message is sent only in operation mode, to the window handle held in
            // _hOutPorcessWnd.
            if (_bInOperMode)
                APIMessage.SendSimplyMessage(_hOutPorcessWnd, 1121, 0, 0);

            // The flag is cleared and saved on every close except a Windows shutdown, so only a
            // shutdown leaves IsLoadUIInfo set for the next start.
            if (SysConfig.sysData.IsLoadUIInfo
                && e.CloseReason != CloseReason.WindowsShutDown)
            {
                SysConfig.sysData.IsLoadUIInfo = false;
                SysConfig.SaveInfo();
            }

            if (_pptLoadForm != null)
            {
                _pptLoadForm.Dispose();
            }

            _logPlatCommunicator.StopLogPlat();
            CloseSoftwareDog();

            if (_detectSender != null)
            {
                _detectSender.TerminateDetect();
                _detectSender = null;
            }
            // TCP receiving is ended unconditionally, whether or not it was started in the
            // internet settings.
            _tcpReceiver.EndReceive();

            if (_remoteScrManageFrm != null)
            {
                // IsHideWhenUserClose is turned off first, so Close actually closes the remote
                // screen form instead of hiding it.
                _remoteScrManageFrm.IsHideWhenUserClose = false;
                _remoteScrManageFrm.Close();
                _remoteScrManageFrm = null;
            }

            if (_recordControlFrm != null)
            {
                // The record window's log settings are copied into RecordInfo, creating it when
                // missing, and saved before that window is closed.
                if (SysConfig.sysData.RecordInfo == null)
                {
                    SysConfig.sysData.RecordInfo = new RecordConfigInfo();
                }
                SysConfig.sysData.RecordInfo.IsWriteToLog = _recordControlFrm.IsWriteToLogFile;
                SysConfig.sysData.RecordInfo.LogPath = _recordControlFrm.LogPath;
                SysConfig.sysData.RecordInfo.LogScanerCount = _recordControlFrm.ScanerCount;
                SysConfig.sysData.RecordInfo.RecordDelayTime = _recordControlFrm.RecordDelayTime;
                SysConfig.SaveInfo();

                _recordControlFrm.Close();
                _recordControlFrm = null;
            }

            if (_playerMonitor != null)
            {
                // The no-response handler is removed before monitoring stops, so the monitor
                // cannot call back into the form during teardown.
                _playerMonitor.NoResponseEvent -= new NoResponsePlayerEventHandler(OnPlayerMonitor_NoResponseEvent);
                _playerMonitor.StopMonitorPlayer();
                _playerMonitor = null;
            }

            if (null != _virtualSenderHandshaker)
            {
                // The three handshaker event handlers are removed before Dispose. The handshaker
                // field itself is not cleared.
                _virtualSenderHandshaker.ServerAndCardInfoReplyEvent -= new EventHandler(VirtualSenderHandshaker_ServerAndCardInfoReplyEvent);
                _virtualSenderHandshaker.DVIInfoSettedEvent -= new EventHandler(VirtualSenderHandshaker_DVIInfoSettedEvent);
                _virtualSenderHandshaker.FrameRateSettedEvent -= new EventHandler(VirtualSenderHandshaker_FrameRateSettedEvent);

                _virtualSenderHandshaker.Dispose();
            }

            // An unstarted thread is skipped because Join on it throws ThreadStateException. A
            // started one is signalled through _bExitLogThread, given 500 ms to finish, and
            // aborted if it is still running.
            if (_saveLogThread != null && _saveLogThread.ThreadState != System.Threading.ThreadState.Unstarted)
            {
                _bExitLogThread = true;
                if (!_saveLogThread.Join(500))
                {
                    _saveLogThread.Abort();
                }
            }
        }

        /// <summary>
        /// 显示参数设置界面
        /// </summary>
        private void toolStripMenuItem_DispWindowSetting_Click(object sender, EventArgs e)
        {
            Form_SettingOfDispScreen settingFrm = new Form_SettingOfDispScreen();
            // PlayList and PlayProgram map to themselves. Any other mode opens the dialog as
            // SignPlayProgram.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
            {
                settingFrm.Type = PlayProgramType.PlayList;
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                settingFrm.Type = PlayProgramType.PlayProgram;
            }
            else
            {
                settingFrm.Type = PlayProgramType.SignPlayProgram;
            }

            // A read-only file locks both screen count and size. An editable file unlocks only the
            // count, and the size option keeps the dialog's own default.
            if (!_bFileCanEdit)
            {
                settingFrm.IsScreenCountCanChange = false;
                settingFrm.IsScreenSizeCanChange = false;
            }
            else
            {
                settingFrm.IsScreenCountCanChange = true;
            }

            ReloadScreenFormInfo();

            // While virtual sending runs, the dialog shows the current frame rate, and the DVI
            // offset and size form the screen rectangle.
            if (_virtualSenderHandshaker.IsVirtualSendingRuning())
            {
                settingFrm.EnableFrameRate = true;
                settingFrm.FrameRate = _virtualSenderHandshaker.FrameRate;
                Rectangle tempScreenRect = new Rectangle(_virtualSenderHandshaker.DviOffsetX,
                                                         _virtualSenderHandshaker.DviOffsetY,
                                                         _virtualSenderHandshaker.DviWidth,
                                                         _virtualSenderHandshaker.DviHeight);
                // With source 1 the screen fields are disabled, and screen 0's size in sysData is
                // overwritten with the DVI size before SetScreenList hands the list to the dialog.
                // Source 0 enables the screen fields. Any other value leaves EnableScreen
                // unchanged.
                if (_virtualSenderHandshaker.ImageDataSource == 1)//Sender1
                {
                    settingFrm.EnableScreen = false;
                    settingFrm.ScreenRect = tempScreenRect;
                    SysConfig.sysData.ScreenList[0].Width = tempScreenRect.Width;
                    SysConfig.sysData.ScreenList[0].Height = tempScreenRect.Height;
                }
                else if (_virtualSenderHandshaker.ImageDataSource == 0)  //Sender2     虚拟屏
                {
                    settingFrm.EnableScreen = true;
                }
            }
            else
            {
                settingFrm.EnableFrameRate = false;
            }
            settingFrm.SetScreenList(SysConfig.sysData.ScreenList);

            UpdateFontInLangEnvir(settingFrm);

            if (settingFrm.ShowDialog() == DialogResult.OK)
            {
                _virtualSenderHandshaker.SetSenderFrameRete(settingFrm.FrameRate);//设置FrameRate

                List<ScreenInfo> tempScreenList = new List<ScreenInfo>();
                // The edited screens come back as a new list, which replaces sysData's list
                // further down.
                settingFrm.GetScreenList(ref tempScreenList);

                // When the new list is shorter, each screen about to be dropped is saved if its
                // editor has changes. The return value is ignored, so the removal goes ahead even
                // when the save does not complete.
                if (_dspScreenInfList.Count > tempScreenList.Count)
                {
                    for (int i = tempScreenList.Count; i < _dspScreenInfList.Count; i++)
                    {
                        if (_dspScreenInfList[i].PlayProgramEditUC.IsPlayProgramChanged)
                        {
                            SavePlaylistAndContinue(i);
                        }
                    }
                }

                int screenAddCount = 0;
                // Counts the added screens. For example, 2 configured and 4 returned gives 2. When
                // the count shrinks or stays the same, it remains 0.
                if (SysConfig.sysData.ScreenList.Count < tempScreenList.Count)//more screen
                {
                    screenAddCount = tempScreenList.Count - SysConfig.sysData.ScreenList.Count;
                }

                // SetScreenCount is called only in play program mode, where each screen has its
                // own tab and editor.
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    SetScreenCount(tempScreenList.Count);
                }

                // Monitoring is stopped for every controller while the screen list is swapped and
                // restarted after the update below.
                if (_monitorDisplay != null)
                {
                    for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                    {
                        _monitorDisplay.StopMonitor(i);
                    }
                }
                // The old list is emptied before the reference is replaced, and the new list is
                // saved at once.
                SysConfig.sysData.ScreenList.Clear();
                SysConfig.sysData.ScreenList = tempScreenList;
                SysConfig.SaveInfo();

                if (screenAddCount > 0)
                {
                    // New screens are initialised from the last index down to the first new one.
                    // For example, 4 screens with 2 added gives j = 3, then 2.
                    for (int j = tempScreenList.Count - 1; j >= tempScreenList.Count - screenAddCount; j--)
                    {
                        InitEachScreen(j);
                    }
                    // 新显示窗的编辑器在其标签页第一次显示时才加载(OnEditUCLoad), 须按屏幕序号依次加载
                    for (int j = tempScreenList.Count - screenAddCount; j < _playProgramTab.TabCount; j++)
                    {
                        // Each new tab is selected in turn, from the first new index up to
                        // TabCount - 1. Selecting a tab is what loads its editor.
                        _playProgramTab.SelectedIndex = j;
                    }
                }
                // The screens that were there before take the new settings, also when screens
                // were added by the same OK.
                for (int i = 0; i < _dspScreenInfList.Count - screenAddCount; i++)
                {
                    // For example, 4 screens with 2 added updates indexes 0 and 1. When no screens
                    // are added, every entry of _dspScreenInfList is updated.
                    UpdateScreenInfo(i);
                }

                if (_monitorDisplay != null)
                {
                    for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                    {
                        _monitorDisplay.StartMonitor(i);
                    }
                }

                if (_virtualSenderHandshaker != null)
                {
                    // The frame rate is applied again with the dialog's value after the screens
                    // are rebuilt and monitoring has restarted.
                    _virtualSenderHandshaker.SetSenderFrameRete(settingFrm.FrameRate);//设置FrameRate
                }
            }
            settingFrm.Dispose();
            settingFrm = null;
        }

        /// <summary>
        /// 启动设置界面
        /// </summary>
        private void toolStripMenuItem_StartSetting_Click(object sender, EventArgs e)
        {
            // The dialog is built from the current screen list and mode. The auto-run state is
            // read through IsAutoRun() rather than from sysData.
            Form_SettingOfRun settingFrm = new Form_SettingOfRun(SysConfig.sysData.ScreenList, SysConfig.sysData.PlayProgramMode);
            settingFrm.IsAutoRun = IsAutoRun();
            settingFrm.IsAutoPlay = SysConfig.sysData.IsAutoPlay;
            settingFrm.IsRestartAtTime = SysConfig.sysData.IsRestartAtTime;
            settingFrm.RestartTime = SysConfig.sysData.RestartTime;
            settingFrm.RestartTimeList = SysConfig.sysData.RestartTimeList;
            settingFrm.RestartDayUnit = SysConfig.sysData.RestartDayUnit;
            settingFrm.IsUDiskPlay = SysConfig.sysData.IsUDiskPlay;
            settingFrm.IsAutoExitAtTime = SysConfig.sysData.IsAutoExit;
            settingFrm.ExitTime = SysConfig.sysData.ExitTime;
            // Only one auto-play source is shown. Program mode passes one entry per stored screen.
            // List mode passes PlayListForScreen as screen 0. Any other case, including list mode
            // with a null PlayListForScreen, falls through to SignForScreen when it is set.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                if (SysConfig.sysData.AutoPlayprogramForScreen != null && SysConfig.sysData.AutoPlayprogramForScreen.Count > 0)
                {
                    for (int i = 0; i < SysConfig.sysData.AutoPlayprogramForScreen.Count; i++)
                    {
                        settingFrm.SetScreenPlaylist(i, SysConfig.sysData.AutoPlayprogramForScreen[i]);
                    }
                }
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                && SysConfig.sysData.PlayListForScreen != null)
            {
                settingFrm.SetScreenPlaylist(0, SysConfig.sysData.PlayListForScreen);
            }
            else if (SysConfig.sysData.SignForScreen != null)
            {
                settingFrm.SetScreenPlaylist(0, SysConfig.sysData.SignForScreen);
            }

            UpdateFontInLangEnvir(settingFrm);

            if (settingFrm.ShowDialog() == DialogResult.OK)
            {
                SysConfig.sysData.IsAutoPlay = settingFrm.IsAutoPlay;
                SysConfig.sysData.IsRestartAtTime = settingFrm.IsRestartAtTime;
                SysConfig.sysData.RestartTime = settingFrm.RestartTime;
                SysConfig.sysData.RestartTimeList = settingFrm.RestartTimeList;
                SysConfig.sysData.RestartDayUnit = settingFrm.RestartDayUnit;
                SysConfig.sysData.IsUDiskPlay = settingFrm.IsUDiskPlay;
                SysConfig.sysData.IsAutoExit = settingFrm.IsAutoExitAtTime;
                SysConfig.sysData.ExitTime = settingFrm.ExitTime;
                // In program mode the per-screen list is rebuilt with one entry for each
                // configured screen. AutoPlayprogramForScreen[0] is then used, so at least one
                // screen must exist.
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    if (SysConfig.sysData.AutoPlayprogramForScreen != null)
                    {
                        SysConfig.sysData.AutoPlayprogramForScreen.Clear();
                    }
                    else
                    {
                        SysConfig.sysData.AutoPlayprogramForScreen = new List<AutoPlaylistForScreenInfo>();
                    }
                    for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
                    {
                        SysConfig.sysData.AutoPlayprogramForScreen.Add(settingFrm.GetScreenPlaylist(i));
                    }
                    // Screen 0's entry is passed to CopyAutoPlaylistForScreenInfo together with
                    // the list-mode and sign-mode entries.
                    CopyAutoPlaylistForScreenInfo(SysConfig.sysData.PlayListForScreen, SysConfig.sysData.AutoPlayprogramForScreen[0]);
                    CopyAutoPlaylistForScreenInfo(SysConfig.sysData.SignForScreen, SysConfig.sysData.AutoPlayprogramForScreen[0]);
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
                {
                    // In list mode the dialog's screen 0 entry becomes PlayListForScreen, which is
                    // then paired with SignForScreen. The per-screen list is only made non-null,
                    // not filled.
                    SysConfig.sysData.PlayListForScreen = settingFrm.GetScreenPlaylist(0);
                    CopyAutoPlaylistForScreenInfo(SysConfig.sysData.SignForScreen, SysConfig.sysData.PlayListForScreen);
                    if (SysConfig.sysData.AutoPlayprogramForScreen == null)
                    {
                        SysConfig.sysData.AutoPlayprogramForScreen = new List<AutoPlaylistForScreenInfo>();
                    }
                }
                else
                {
                    // The sign-mode branch mirrors the list-mode one, with SignForScreen taking
                    // the dialog's value and then being paired with PlayListForScreen.
                    SysConfig.sysData.SignForScreen = settingFrm.GetScreenPlaylist(0);
                    if (SysConfig.sysData.AutoPlayprogramForScreen == null)
                    {
                        SysConfig.sysData.AutoPlayprogramForScreen = new List<AutoPlaylistForScreenInfo>();
                    }
                    CopyAutoPlaylistForScreenInfo(SysConfig.sysData.PlayListForScreen, SysConfig.sysData.SignForScreen);
                }

                // The settings are saved before the auto-run registration is changed, so the
                // stored values do not depend on that call.
                SysConfig.SaveInfo();
                //设置开机自动运行
                AutoRunWhenStart(settingFrm.IsAutoRun);
            }
            settingFrm.Dispose();
            settingFrm = null;
        }

        /// <summary>
        /// 播放设置界面
        /// </summary>
        private void toolStripMenuItem_PlaySetting_Click(object sender, EventArgs e)
        {
            Form_SettingOfPlay playSettingFrm = new Form_SettingOfPlay();
            playSettingFrm.LogSettingUC.LogValidDays = SysConfig.sysData.ValidLogDays;
            playSettingFrm.PlaySettingUC.IsPreventVideoStuck = SysConfig.sysData.IsPreventVideoStuck;
            playSettingFrm.PlaySettingUC.IsNormalRender = SysConfig.sysData.IsNormalRender;
            playSettingFrm.PlaySettingUC.IsSyncPlayMedia = SysConfig.sysData.IsSyncPlayMedia;
            playSettingFrm.PlaySettingUC.IsAdvancedMode = SysConfig.sysData.IsAdvancedMode;
            playSettingFrm.PlaySettingUC.IsSmooth = SysConfig.sysData.IsSmoothing;
            // When the main form is minimized, the dialog is centred on the screen instead of
            // using its default start position.
            if (WindowState == FormWindowState.Minimized)
            {
                playSettingFrm.StartPosition = FormStartPosition.CenterScreen;
            }

            UpdateFontInLangEnvir(playSettingFrm);

            if (playSettingFrm.ShowDialog() == DialogResult.OK)
            {
                bool bRestart = false;
                // These four options are taken at once. Render and sync settings below may need a
                // restart first; all are saved together after them.
                SysConfig.sysData.IsPreventVideoStuck = playSettingFrm.PlaySettingUC.IsPreventVideoStuck;
                SysConfig.sysData.ValidLogDays = playSettingFrm.LogSettingUC.LogValidDays;
                SysConfig.sysData.IsAdvancedMode = playSettingFrm.PlaySettingUC.IsAdvancedMode;
                SysConfig.sysData.IsSmoothing = playSettingFrm.PlaySettingUC.IsSmooth;//图片平滑
                // The render mode counts as changed only when the dialog's value differs from the
                // stored one.
                bool isRenderChanged = false;
                if (SysConfig.sysData.IsNormalRender != playSettingFrm.PlaySettingUC.IsNormalRender)
                {
                    isRenderChanged = true;
                }
                // With a play program running, the render change needs confirmation. If the user
                // declines, IsNormalRender keeps its old value and the four options above still
                // change.
                if (isRenderChanged && IsHasPlayProgramInPlay())
                {
                    // Accepting sets bRestart, which also decides the sync question below.
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("NeedToRestart", "更改渲染模式需要重新启动播放,确定要更改吗?"), "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.Yes)
                    {
                        bRestart = true;
                        SysConfig.sysData.IsNormalRender = playSettingFrm.PlaySettingUC.IsNormalRender;
                    }
                }
                else
                {
                    // With nothing playing, or no render change, the dialog's value is taken
                    // without asking.
                    SysConfig.sysData.IsNormalRender = playSettingFrm.PlaySettingUC.IsNormalRender;
                }
                

                // The sync setting is confirmed only when no restart is already planned. After the
                // user accepts the render restart, this condition is false, so the else branch
                // applies the sync value without a second prompt because the restart covers it.
                if (!bRestart &&
                    SysConfig.sysData.IsSyncPlayMedia != playSettingFrm.PlaySettingUC.IsSyncPlayMedia &&
                    IsHasPlayProgramInPlay())
                {
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("NeedToRestartForPlayByTime", "更改媒体同步播放设置需要重新启动播放,确定要更改吗?"), "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.Yes)
                    {
                        bRestart = true;
                        SysConfig.sysData.IsSyncPlayMedia = playSettingFrm.PlaySettingUC.IsSyncPlayMedia;
                    }
                }
                else
                {
                    SysConfig.sysData.IsSyncPlayMedia = playSettingFrm.PlaySettingUC.IsSyncPlayMedia;
                }
                // All accepted values are saved together, before UpdatePlayerProperty pushes them
                // to the players.
                SysConfig.SaveInfo();

                UpdatePlayerProperty();

                // These are static player settings, so the draw type and smoothing apply to every
                // MediaItemPlayer.
                if (SysConfig.sysData.IsAdvancedMode)
                {
                    //高速优先
                    Nova.Players.MediaItemPlayer.PictureScrollDrawType = Nova.Players.PictureDrawType.DrawToDispBuf;
                }
                else
                {
                    //画质优先
                    Nova.Players.MediaItemPlayer.PictureScrollDrawType = Nova.Players.PictureDrawType.DrawToRBuffer;
                }
                Nova.Players.MediaItemPlayer.IsSmoothing = SysConfig.sysData.IsSmoothing;//图片平滑
                // The restart runs last, after every new setting is saved and applied, so playback
                // restarts with the new values.
                if (bRestart)
                {
                    RestartCurrentPlay();
                }
            }
            playSettingFrm.Dispose();
        }
        /// <summary>
        /// 媒体预览设置界面
        /// </summary>
        private void toolStripMenuItem_MediaPreviewSetting_Click(object sender, EventArgs e)
        {
            // The using block disposes the dialog on every path.
            using (Form_SettingOfPreview settingFrm = new Form_SettingOfPreview())
            {
                settingFrm.MediaSettingUC.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
                settingFrm.MediaSettingUC.IsKeepLastShow = SysConfig.sysData.IsKeepLastShowAfterPreview;

                UpdateFontInLangEnvir(settingFrm);

                if (settingFrm.ShowDialog() == DialogResult.OK)
                {
                    SysConfig.sysData.IsMediaCyclePreview = settingFrm.MediaSettingUC.IsCyclePreview;
                    SysConfig.sysData.IsKeepLastShowAfterPreview = settingFrm.MediaSettingUC.IsKeepLastShow;
                    SysConfig.SaveInfo();
                    // Each display form in _screenFormList is cast with as and used directly, so
                    // every entry must be a SelmeTro.UI.DisplayForm.
                    for (int i = 0; i < _screenFormList.Count; i++)
                    {
                        SelmeTro.UI.DisplayForm tempDispWin = _screenFormList[i] as SelmeTro.UI.DisplayForm;
                        tempDispWin.IsKeepLastFrameAfterStop = SysConfig.sysData.IsKeepLastShowAfterPreview;
                        tempDispWin.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
                    }
                }
            }
        }

        /// <summary>
        /// 锁定设置界面
        /// </summary>
        private void toolStripMenuItem_LockSetting_Click(object sender, EventArgs e)
        {
            SetPasswordWindow passwordFrm = new SetPasswordWindow();
            passwordFrm.Password = SysConfig.sysData.UnLockPassword;
            // A stored null password is shown in the dialog as an empty string.
            if (passwordFrm.Password == null)
            {
                passwordFrm.Password = string.Empty;
            }
            UpdateFontInLangEnvir(passwordFrm);

            if (passwordFrm.ShowDialog() == DialogResult.OK)
            {
                SysConfig.sysData.UnLockPassword = passwordFrm.Password;
                SysConfig.SaveInfo();
            }
            passwordFrm.Dispose();
        }

        /// <summary>
        /// 内网设置
        /// </summary>
        private void toolStripMenuItem_InternetSetting_Click(object sender, EventArgs e)
        {
            // After OK, the receive flags, IP, port and password are read straight from
            // SysConfig.sysData, not from the dialog.
            using (Form_SettingOfInternet settingFrm = new Form_SettingOfInternet())
            {
                UpdateFontInLangEnvir(settingFrm);

                if (settingFrm.ShowDialog() == DialogResult.OK)
                {
                    // The status icon is visible when either TCP or FTP receiving is enabled.
                    toolStripStatusLabel_NetStatus.Visible = (SysConfig.sysData.IsEnableTCPReceive || SysConfig.sysData.IsEnableFTPReceive);
                    if (SysConfig.sysData.IsEnableTCPReceive)
                    {
                        // InitReceive returns 0 on success, which shows the OK icon. Any other
                        // result shows the alert icon.
                        int result = _tcpReceiver.InitReceive(SysConfig.sysData.TCPListenIP,
                                                              SysConfig.sysData.TCPListenPort,
                                                              string.Empty,
                                                              SysConfig.sysData.Password);
                        Image oldImg = toolStripStatusLabel_NetStatus.Image;
                        if (result == 0)
                        {
                            toolStripStatusLabel_NetStatus.Image = GallaRex.Properties.Resources.NetOK;
                        }
                        else
                        {
                            toolStripStatusLabel_NetStatus.Image = GallaRex.Properties.Resources.NetAlert;
                        }
                        // The previous image is disposed only after the new one is assigned, so
                        // the label never shows a disposed image.
                        if (oldImg != null)
                        {
                            oldImg.Dispose();
                            oldImg = null;
                        }
                    }
                    else
                    {
                        // Turning TCP off ends receiving. The status icon is left as it is and
                        // only shown or hidden by the line above.
                        _tcpReceiver.EndReceive();
                    }
                    SysConfig.SaveInfo();
                }
            }
        }
        /// <summary>
        /// 温湿度探头设置
        /// </summary>
        private void toolStripMenuItem_HumitureSensorSetting_Click(object sender, EventArgs e)
        {
            using (Form_HumitureSensorSetting settingFrm = new Form_HumitureSensorSetting())
            {
                UpdateFontInLangEnvir(settingFrm);

                settingFrm.TempAndHumSensor = SysConfig.sysData.HumitureSensor;
                if (settingFrm.ShowDialog() == DialogResult.OK)
                {
                    // The new sensor is saved, handed to the running reader, and reading is
                    // restarted with it.
                    SysConfig.sysData.HumitureSensor = settingFrm.TempAndHumSensor;
                    SysConfig.SaveInfo();
                    _humitureReader.Sensor = settingFrm.TempAndHumSensor;
                    _humitureReader.BeginRead();
                }
            }
        }

        /// <summary>
        /// 启动播放统计系统
        /// </summary>
        private void toolStripMenuItem_PlayLog_Click(object sender, EventArgs e)
        {
            // The host name for ClientName is taken by resolving the loopback address 127.0.0.1.
            System.Net.IPHostEntry localHost = System.Net.Dns.GetHostByAddress("127.0.0.1");

            // Log folders are PlayLogPath\ScreenN with N counted from 1. Screen index 0 maps to
            // Screen1, which is also set here as the default path.
            _logPlatCommunicator.PlaylogPath = PlayLogPath + "\\Screen1";
            _logPlatCommunicator.SetScreenCount(_screenPlyInfList.Count);
            // The count comes from _screenPlyInfList, but the names come from _screenFormList[i],
            // so that list must have at least as many forms.
            for (int i = 0; i < _screenPlyInfList.Count; i++)
            {
                _logPlatCommunicator.SetScreenNameAndLogPath(i, _screenFormList[i].Text, PlayLogPath + "\\Screen" + (i + 1));
            }
            _logPlatCommunicator.Lang = SysConfig.sysData.Lang;
            _logPlatCommunicator.LogPlatFont = Font;
            if (localHost != null)
            {
                _logPlatCommunicator.ClientName = localHost.HostName;
            }

            _logPlatCommunicator.StartLogPlat();
        }

        /// <summary>
        /// 获取本机Mac地址
        /// </summary>
        private void toolStripMenuItem_LocalMAC_Click(object sender, EventArgs e)
        {
            if (_curMacAddrList != null && _curMacAddrList.Count > 0)
            {
                // Only the first address in _curMacAddrList is shown.
                CustomMessageBox.ShowCustomMessageBox(this, _curMacAddrList[0]);
            }
            else
            {
                CustomMessageBox.ShowCustomMessageBox(this, GetLangInfoText("CanNotGetMac", "无法获取本机的MAC地址!"));
            }
        }

        private void FormMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Shift+H runs the same handler as the show-display-window menu item.
            if (e.Shift && e.KeyCode == Keys.H)
            {
                toolStripMenuItem_ShowDispWindow_Click(this, EventArgs.Empty);
            }
            // Because && binds tighter than ||, this means Ctrl+Left or Ctrl+Right. Only those two
            // combinations are suppressed, and Shift+H is left to continue normally.
            if (e.Control && e.KeyCode == Keys.Left || e.Control && e.KeyCode == Keys.Right)
            {                 
                e.SuppressKeyPress = true;//截获按键并且结束该按键的消息处理            
            }
        }
    }
}
