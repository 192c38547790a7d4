/*
 * Part of the main form that reacts to playback events: it updates menus, toolbar buttons and
 * per-screen play info on the UI thread, runs optional MD5 checks on pages and media, and writes
 * dispatcher and play logs. Several handlers map a player sender to a screen index by searching
 * the regular, insert and sign player lists in that order, and that index selects entries in
 * _screenPlyInfList, _dspScreenInfList and the log data. Media events are recorded in
 * _windowPlayInfoDic and queued in _playLogInfoList, which a background thread started on the
 * first media event drains into the play log file. Screen window moves and resizes are written
 * back to SysConfig.sysData and saved.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Threading;
using System.IO;
using System.IO.Ports;
using System.Timers;
using System.Xml.Schema;
using System.Xml.Serialization;

using System.Security.Cryptography;

using System.Resources;

using DevComponents.DotNetBar;
using Nova.Control;
using Nova.Xml;
using Nova.Xml.Files;
using SelmeTro.UI;
using Nova.LCT;
using Nova.MediaItem;
using Nova.ProcessInteraction;
using Nova.Message.Common;
using Nova.Message.Common.PlayControll;
using Nova.PlayLog;
using Nova.Windows.Forms;
using Nova.Hook;
using Nova.FilePlayers;
using Nova.Dispatch;
using Nova.Net;
using Nova.Players;
using Microsoft.Win32;
using Nova.Runtime;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        #region 录制状态

        /// <summary>
        /// SetRecordState does not show or hide the record controls directly: it passes the inverse
        /// to VirtualButtonEnable, so true shows the record, connect and closed-tac items and hides
        /// the stretch-zone item, and false does the opposite.
        /// </summary>
        delegate void SetRecordStateDelegate(bool visible);
        void SetRecordState(bool visible)
        {
            // A call from another thread is re-sent through Invoke, which waits until the UI
            // thread has run the same method with the same argument.
            if (this.InvokeRequired)
            {
                SetRecordStateDelegate method = new SetRecordStateDelegate(SetRecordState);
                this.Invoke(method, new object[] { visible });
            }
            else
            {
                VirtualButtonEnable(!visible);
            }
        }

        /// <summary>
        /// Unlike SetRecordState, this sets the record menu item and toolbar button to the given
        /// visibility directly, again marshalled onto the UI thread.
        /// </summary>
        delegate void SetRecordButtonStateDelegate(bool visible);
        void SetRecordButtonState(bool visible)
        {
            if (this.InvokeRequired)
            {
                SetRecordButtonStateDelegate method = new SetRecordButtonStateDelegate(SetRecordButtonState);
                this.Invoke(method, new object[] { visible });
            }
            else
            {
                this.toolStripMenuItem_RecordControl.Visible = visible;
                this.toolStripButton_RecordControl.Visible = visible;
            }
        }
        #endregion

        /// <summary>
        /// Sets the connect toolbar button's image and caption together; calls from worker threads
        /// block until the UI thread has applied both.
        /// </summary>
        delegate void SetConnectStateDelegate(Image img, String text);
        void SetConnectState(Image img, String text)
        {
            if (this.InvokeRequired)
            {
                SetConnectStateDelegate method = new SetConnectStateDelegate(SetConnectState);
                this.Invoke(method, new object[] { img, text });
            }
            else
            {
                this.toolStripButton_connect.Image = img;
                this.toolStripButton_connect.Text = text;
            }
        }


        delegate void SetDisplaySizeDelegate();
        /// <summary>
        /// 根据虚拟发送，重新设置显示屏大小
        /// </summary>
        void SetDisplaySize()
        {
            if (this.InvokeRequired)
            {
                SetDisplaySizeDelegate method = new SetDisplaySizeDelegate(SetDisplaySize);
                this.Invoke(method, new object[] { });
            }
            else
            {
                // The virtual sender handshaker reports the DVI area; only its width and height
                // are applied below, and only to the first display screen.
                Rectangle rectScreen = new Rectangle(_virtualSenderHandshaker.DviOffsetX,
                    _virtualSenderHandshaker.DviOffsetY,
                    _virtualSenderHandshaker.DviWidth,
                    _virtualSenderHandshaker.DviHeight);

                _dspScreenInfList[0].DisplayScreen.Width = rectScreen.Width;
                _dspScreenInfList[0].DisplayScreen.Height = rectScreen.Height;

                // Screen form info is reloaded before screen 0's info is updated, so
                // UpdateScreenInfo runs against the reloaded state.
                ReloadScreenFormInfo();
                ScreenInfo screenInfo = SysConfig.sysData.ScreenList[0];
                Form_OneDisplaySetting settingFrm = new Form_OneDisplaySetting(screenInfo);
                UpdateScreenInfo(0);
            }
        }

        /// <summary>
        /// The record, connect and closed-tac items always take the opposite visibility to the
        /// stretch-zone item: true shows only the stretch-zone item among these, false hides it and
        /// shows the rest.
        /// </summary>
        void VirtualButtonEnable(bool enable)
        {
            toolStripMenuItem_RecordControl.Visible = !enable;
            toolStripButton_RecordControl.Visible = !enable;

            toolStripButton_connect.Visible = !enable;
            toolStripMenuItem_ClosedTac.Visible = !enable;
            toolStripMenuItem_LEDStretchZone.Visible = enable;
        }

        /// <summary>
        /// 是否是虚拟发送图像
        /// </summary>
        /// <returns></returns>
        bool IsSendImageMode()
        {
            // Returns true whenever virtual send is enabled, and also when it is off but the
            // screen config mode is UsePhysics; false only when virtual send is off and the mode
            // is anything else.
            if (_virtualSenderHandshaker.VirtualSendEnable)
            {
                return true;
            }
            else if (!_virtualSenderHandshaker.VirtualSendEnable
                    && _screenConfigMode == ScreenConfigMode.UsePhysics)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Gives one visibility value to a fixed set of play-control, lock, record, monitor, codec
        /// and plug-tool items plus the listed separators and numbered menu items, so they are
        /// shown or hidden as a group.
        /// </summary>
        void ChangeModeButtonEnable (bool visible)
        {
            this.toolStripMenuItem_PlayAll.Visible = visible;
            this.toolStripMenuItem_PauseAll.Visible = visible;
            this.toolStripMenuItem_StopAll.Visible = visible;
            this.toolStripMenuItem_DisplayPPT.Visible = visible;
            this.toolStripMenuItem_Notification.Visible = visible;
            this.toolStripMenuItem_EmergencyInsertPlay.Visible = visible;
            this.ToolStripMenuItem_Lock.Visible = visible;
            this.toolStripMenuItem_RecordControl.Visible = visible;
            this.toolStripMenuItem_LockSetting.Visible = visible;
            this.toolStripMenuItem_Monitor.Visible = visible;
            this.toolStripMenuItem_RegisterCodec.Visible = visible;
            this.toolStripButton_RecordControl.Visible = visible;
            this.toolStripMenuItem_PlugTool.Visible = visible;

            this.toolStripSeparator26.Visible = visible;
            this.toolStripMenuItem4.Visible = visible;
            this.toolStripMenuItem8.Visible = visible;
            this.toolStripMenuItem5.Visible = visible;
            this.toolStripMenuItem6.Visible = visible;
        }

        /// <summary>
        /// 从配置文ini中得到编辑模式
        /// 如果找不到配置文件，那么还是默认普通节目单模式
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        void ReadEditModeFromInitFile(string fileName, out bool bFirstSetup, out PlayProgramType type)
        {
            // Outputs start as not-first-setup and PlayList, so a missing file, an empty file or a
            // file with no mode line returns these defaults.
            StreamReader sr = null;
            string strLine = "";
            bFirstSetup = false;
            type = PlayProgramType.PlayList;
            try
            {
                if ( !File.Exists(fileName))
                {
                    bFirstSetup = false;
                    return;
                }
                  
                sr = new StreamReader(fileName);
                // Lines are checked in order; the check-mode flag is tested before the mode keys,
                // so a line holding both counts as the flag. Each mode line overwrites the type,
                // so the last one before the flag wins, e.g. a PLAYLISTMODE line then a SIGNMODE
                // line gives SignPlayProgram.
                while ((strLine = sr.ReadLine()) != null)
                {
                    // Meeting the flag ends the scan and clears bFirstSetup but keeps any type
                    // already read, so a PLAYPROGRAMMODE line followed by the flag returns
                    // PlayProgram with bFirstSetup false.
                    if (strLine.Contains(CHECKMODEFAG))
                    {
                        bFirstSetup = false;
                        break;
                    }
                    if (strLine.Contains(PLAYLISTMODE))
                    {
                        bFirstSetup = true;
                        type = PlayProgramType.PlayList;
                    }
                    else if (strLine.Contains(PLAYPROGRAMMODE))
                    {
                        bFirstSetup = true;
                        type = PlayProgramType.PlayProgram;
                    }
                    else if (strLine.Contains(SIGNMODE))
                    {
                        bFirstSetup = true;
                        type = PlayProgramType.SignPlayProgram;
                    }
                }
                sr.Close();
                sr.Dispose();
            }
            catch
            {
                // Any read failure reports not-first-setup while keeping whatever type had been
                // read so far, and closes the reader if it was opened.
                bFirstSetup = false;

                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }

            // The flag is written only after a mode line was found without it; since the scan
            // stops at the flag, a file that then holds it yields bFirstSetup false on later
            // reads.
            if ( bFirstSetup )
            {
                // 在本次窗体打开后把记录读取模式的标志存储下来
                SaveInfoToTxtFile(fileName, CHECKMODEFAG, false);
            }
        }

        /// <summary>
        /// 把列表复制到另一个列表。
        /// </summary>
        /// <param name="dstPlayList"></param>
        /// <param name="srcPlaylist"></param>
        void CopyAutoPlaylistForScreenInfo(AutoPlaylistForScreenInfo dstPlayList, 
            AutoPlaylistForScreenInfo srcPlaylist)
        {
            // Only the two selection flags are copied; a null destination is ignored, while a null
            // source with a non-null destination throws.
            if (dstPlayList != null)
            {
                dstPlayList.IsSelectProgram = srcPlaylist.IsSelectProgram;
                dstPlayList.IsPlayPreProgram = srcPlaylist.IsPlayPreProgram;
            }
        }

        /// <summary>
        /// 看节目单名称，以及文件的编辑类型（普通节目单、sg节目单）是什么类型的
        /// </summary>
        /// <param name="filePath"></param>
        /// <returns></returns>
        PlayProgramType GetProgramFileType( string filePath )
        {
            // A missing file, or a path matching none of the extension strings, gives PlayList.
            PlayProgramType type = PlayProgramType.PlayList;
            if ( System.IO.File.Exists(filePath))
            {
                // The match uses Contains on the whole path, not the ending, so the checks run in
                // a fixed order and the first hit wins; an extension string inside a folder name
                // also counts.
                if ( filePath.Contains(PLAYFILE_EXTENSION))
                {
                    type = PlayProgramType.PlayProgram;
                }
                else if (filePath.Contains(SIGNPLAYFILE_EXTENSION))
                {
                    type = PlayProgramType.SignPlayProgram;
                }
                else if (filePath.Contains(PLAYLIST_EXTENSION))
                {
                    type = PlayProgramType.PlayList;
                }
            }
            return type;
        }

        #region Helper function

        /// <summary>
        /// tag: 获取页面定时信息
        /// </summary>
        /// <param name="pageInfoOfPlay"></param>
        /// <returns></returns>
        public PageTimeInfo GetPageTotalTime(PageInfoOfPlaylist pageInfoOfPlay)
        {
            PageTimeInfo pageTimeInfo = new PageTimeInfo();

            TimeSpan totalTime = TimeSpan.Zero;
            TimeSpan total_actual_time = TimeSpan.Zero;

            // Only TimePlay and CountPlay derive the time from window contents; LengthOfTime uses
            // the page's fixed duration, and any other play type leaves both time fields as a new
            // PageTimeInfo has them.
            if (pageInfoOfPlay.PageProperty.PagePlayType == PagePlayType.TimePlay
                || pageInfoOfPlay.PageProperty.PagePlayType == PagePlayType.CountPlay)
            {
                int times;
                List<int> playQueueIndex;

                times = 1;
                // TimePlay repeats the page PlayTimes times, while CountPlay is treated as a
                // single pass with a multiplier of 1.
                if (pageInfoOfPlay.PageProperty.PagePlayType == PagePlayType.TimePlay)
                {
                    times = Convert.ToInt32(pageInfoOfPlay.PageProperty.PlayTimes);
                }
                else if (pageInfoOfPlay.PageProperty.PagePlayType == PagePlayType.CountPlay)
                {
                    times = 1;
                }

                // Each window's media are ordered into a play queue and timed; the page time is
                // the longest window, not the sum. Example: windows of 30 s and 45 s with
                // PlayTimes 2 give 45 s × 2 = 90 s.
                for (int i = 0; i < pageInfoOfPlay.WindowList.Count; i++)
                {
                    WindowInfoOfPlaylist winInfo;
                    TimeSpan curTotalTime;
                    TimeSpan curTotalActualTime;

                    curTotalTime = TimeSpan.Zero;
                    curTotalActualTime = TimeSpan.Zero;

                    winInfo = pageInfoOfPlay.WindowList[i];
                    MediaDispatchAnalyser.GetMediaPlayQueue(winInfo.MediaList, out playQueueIndex);
                    MediaDispatchAnalyser.CaculateTotalTime(winInfo.MediaList, winInfo.Region.Size,
                        playQueueIndex, out curTotalTime);
                    // A window's media play for their own durations, so its actual time is its
                    // queue's time.
                    curTotalActualTime = curTotalTime;
                    // The comparison is strict, so a later window of equal length does not replace
                    // the earlier one; a page with no windows keeps zero.
                    if (curTotalTime.CompareTo(totalTime) > 0)
                    {
                        totalTime = curTotalTime;
                        total_actual_time = curTotalActualTime;
                    }
                }

                // Scaling is done on ticks, so the multiplier applies exactly to both the
                // theoretical and actual time.
                totalTime = new TimeSpan(totalTime.Ticks * times);
                total_actual_time = new TimeSpan(total_actual_time.Ticks * times);

                pageTimeInfo.pageTheoryTime = totalTime;
                pageTimeInfo.pageActualTime = total_actual_time;
            }

            else if (pageInfoOfPlay.PageProperty.PagePlayType == PagePlayType.LengthOfTime)
            {
                totalTime = pageInfoOfPlay.PageProperty.Duration;
                pageTimeInfo.pageTheoryTime = totalTime;
                pageTimeInfo.pageActualTime = totalTime;
            }

            // The page name is filled in for every play type, including those that get no time.
            pageTimeInfo.pageName = pageInfoOfPlay.PageProperty.Name;

            return pageTimeInfo;
        }

        
        #endregion



        #region Md5 Control
        void DoMediaMd5Check(PreparePlayMediaOfPageEventArgs e)
        {
            bool match;
            // Compares the media against its stored MD5 code; the only effect of a mismatch here
            // is the line written by SaveMd5CheckInfoToFile.
            match = SelmeTro.Codec.MediaMd5Caculator.IsMd5CodeMatch(e.Media,
                false, "");

            if (!match)
            {
                String str = "媒体(" + ((BasicMedia)e.Media).Name + ")md5校验不匹配!取消其播放.";
                SaveMd5CheckInfoToFile(str);
            }
        }

        void DoPageMd5Check(object sender, PagePlayEventArgs e)
        {
            // Only play start, page change and page end trigger the check; stop and no-file
            // statuses are skipped.
            if (e.PageStatus == PageStatus.PageChanged 
                || e.PageStatus == PageStatus.PagePlayEnd 
                || e.PageStatus == PageStatus.PlayStart)
            {
                int screenIndex;

                // The sender must be a PlayerForPagePlaylistFile or the cast throws; its position
                // in the first list that contains it becomes the index, and a sender in none of
                // the three lists ends the check.
                screenIndex = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (screenIndex == -1)
                {
                    screenIndex = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                    if ( screenIndex == -1 )
                    {
                        screenIndex = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                        if ( screenIndex == -1 )
                        {
                            return;
                        }
                    }
   
                }

                bool match = false;
                // _playProgramCanMd5Check is indexed by that same position, so its length must
                // cover every list it may come from.
                if (_playProgramCanMd5Check[screenIndex])
                {
                    // 如果时段节目单可以MD5校验，那不用再校验
                    match = true;
                }

                if (!match)
                {
                    String pageString;

                    // The MD5 string of the background image and background music list is compared
                    // with the value stored in the page's CustomObjString; any difference,
                    // including a missing stored value, is logged.
                    SelmeTro.Codec.PageMd5Caculator.GetPageMd5String(e.PagePropertyInf.BackgroundImagePath,
                        e.PagePropertyInf.BackMusicList, false, "", out pageString);

                    if (pageString != e.PagePropertyInf.CustomObjString)
                    {
                        String str = "页面(" + e.PagePropertyInf.Name + ")背景文件md5校验不匹配，-将不允许播放该背景!";
                        SaveMd5CheckInfoToFile(str);
                    }
                }
            }
        }
        #endregion

        #region Log Helper Function

        /// <summary>
        /// 时段列表切换的事件记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcher_NextPlaylistEvent(object sender, NextPlaylistEventArgs e)
        {
            // A null next-playlist logs that none was found; info that is not
            // PlaylistDataDispatchInfo, or has no playlist data, logs nothing.
            if (e.NextPlaylistInfo != null)
            {
                PlaylistDataDispatchInfo data = e.NextPlaylistInfo as PlaylistDataDispatchInfo;                
                if (data != null && data.PlaylistData != null)
                {
                    string str = "下一时段:名称-" + data.PlaylistData.Name + ",时段:" + data.StartTime.ToString()
                        + " 到 " + data.StopTime.ToString();
                    SaveApplicationLog(str);
                }
            }

            else
            {
                SaveApplicationLog("未获取到下一个时段");
            }
        }

        /// <summary>
        /// 时段正常启动事件记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void dispatcher_PlaylistOperEvent(object sender, PlaylistOperEventArgs e)
        {
            // Logs the screen index, playlist name, operation type and time span; a null playlist
            // info or one without data writes nothing.
            if (e.PlaylistInfo != null)
            {
                PlaylistDataDispatchInfo data = e.PlaylistInfo as PlaylistDataDispatchInfo;
                if (data != null && data.PlaylistData != null)
                {
                    string str = "显示屏" + e.ScreenIndex.ToString() + "," + data.PlaylistData.Name + "-" + e.OperType.ToString()
                        + ",时段:" + data.StartTime.ToString() + " 到 " + data.StopTime.ToString();
                    SaveApplicationLog(str);
                }
            }
        }
        #endregion

        #region 手动切换时段事件Log

        void PlayProgramDispatcher_DispatchStatusChangedEvent(object sender, DispatchStatusEventArgs e)
        {
            // The handler runs its body only on the UI thread; from any other thread it re-sends
            // itself through Invoke and waits.
            if (!this.InvokeRequired)
            {
                // The as cast turns a sender that is not a PlayProgramDispatcher into null, which
                // then matches any screen whose dispatcher is null.
                PlayProgramDispatcher dispatcher = sender as PlayProgramDispatcher;
                for (int i = 0; i < _dspScreenInfList.Count; i++ )
                {
                    // In PlayProgram mode controls are rebuilt only for the dispatcher of the tab
                    // currently selected; in PlayList mode any screen owning the dispatcher
                    // triggers it, once per matching screen; other modes change nothing.
                    if ( SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                    {
                        if (_dspScreenInfList[i].PlayProgramDispatcher == dispatcher && _playProgramTab.SelectedIndex == i)
                        {
                            InitPlayControl(e.DispatchType);
                        }
                    }

                    else if ( SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList 
                        && _dspScreenInfList[i].PlayProgramDispatcher == dispatcher ) 
                    {
                        InitPlayControl(e.DispatchType);
                    }
                }
            }
            else
            {
                DispatchStatusEventHandler method = new DispatchStatusEventHandler(PlayProgramDispatcher_DispatchStatusChangedEvent);
                this.Invoke(method, new object[] { sender, e });
            }
        }
        #endregion

        #region 把当前播放的信息记录到弹出的界面


        delegate void LoadPageInfoDelegate(int screenIndex, bool bGlobalPage, PagePlayEventArgs e);
        void LoadPageInfo(int screenIndex, bool bGlobalPage, PagePlayEventArgs e)
        {
            if (!InvokeRequired)
            {
                // An index of -1 means the sender was not found, so the play info is left
                // untouched.
                if (screenIndex == -1)
                {
                    return;
                }
                ScreenPlayInfo ply = _screenPlyInfList[screenIndex];
                // Stop-type statuses mark the global or basic page as absent and empty; the play
                // statuses mark it present and rename it; any other status changes nothing.
                if (e.PageStatus == PageStatus.NoPlaylistFile
                    || e.PageStatus == PageStatus.NoPagePlaylistFile || e.PageStatus == PageStatus.Stop
                    || e.PageStatus == PageStatus.PlayProcessStopped)
                {
                    if (bGlobalPage)
                    {
                        ply.IsHasGlobalPage = false;
                        ply.GlobalPage.IsPageEmpty = true;

                    }
                    else
                    {
                        ply.IsHasBasicPage = false;
                        ply.BasicPage.IsPageEmpty = true;
                    }
                }
                else if (e.PageStatus == PageStatus.PlayStart || e.PageStatus == PageStatus.PageChanged ||
                    e.PageStatus == PageStatus.PagePlayEnd)
                {
                    if (bGlobalPage)
                    {
                        ply.IsHasGlobalPage = true;
                        ply.GlobalPage.PageName = e.PagePropertyInf.Name;
                        // The window list is rebuilt only when the count differs, so a page change
                        // from 3 windows to 3 windows keeps the old entries until media events
                        // overwrite them.
                        if (ply.GlobalPage.PlayWindowList.Count != e.PlayWindowCount)
                        {
                            ply.GlobalPage.PlayWindowList.Clear();
                            for (int i = 0; i < e.PlayWindowCount; i++)
                            {
                                ply.GlobalPage.PlayWindowList.Add(new WindowPlayInfo());
                            }
                        }
                    }
                    else
                    {
                        ply.IsHasBasicPage = true;
                        ply.BasicPage.PageName = e.PagePropertyInf.Name;
                        if (ply.BasicPage.PlayWindowList.Count != e.PlayWindowCount)
                        {
                            ply.BasicPage.PlayWindowList.Clear();
                            for (int i = 0; i < e.PlayWindowCount; i++)
                            {
                                ply.BasicPage.PlayWindowList.Add(new WindowPlayInfo());
                            }
                        }
                    }
                }
            }
            else
            {
                LoadPageInfoDelegate method = new LoadPageInfoDelegate(LoadPageInfo);
                this.Invoke(method, new object[] { screenIndex, bGlobalPage, e });
            }
        }

        void PlayerForList_BasicPagePlayEvent(object sender, PagePlayEventArgs e)
        {
            // Page events are used here only for the MD5 check, and only when checking is turned
            // on.
            if (_bEnableMd5Check)
            {
                 DoPageMd5Check(sender, e);
            }
        }

        void PlayerForList_GlobalPagePlayEvent(object sender, PagePlayEventArgs e)
        {
            // Same handling as basic pages; the global and basic variants differ only in which
            // event they are attached to.
            if (_bEnableMd5Check)
            {
                DoPageMd5Check(sender, e);
            }
        }
        #endregion

        #region Sign操作
        private void PlayerForList_PlayerStatusChanged(object sender, PlayerState plyState)
        {
            // Sign play controls are updated for every status, before the sender is resolved or
            // filtered.
            SignPlayControlChanged(sender, plyState);
           
            int screenIndex = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            if (screenIndex == -1)
            {
                screenIndex = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (screenIndex == -1)
                {
                    screenIndex = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                    if (screenIndex == -1)
                    {
                        return;
                    }
                }
            }
            // Only Playing and Stopped go on to change monitoring and the screen mode; pause and
            // other states stop here.
            if (plyState != PlayerState.Playing && plyState != PlayerState.Stopped)
            {
                return;
            }

            if ( _dspScreenInfList == null )
            {
                return;
            }
            // A position taken from the regular or insert list can exceed the screen count; then
            // the sender's position in the sign list is used instead, and if it is not there
            // nothing more happens.
            if (screenIndex >= _dspScreenInfList.Count || screenIndex < 0)
            {
                screenIndex = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (screenIndex == -1)
                {
                    return;
                }
            }

            // Monitoring for the screen stops only when none of the regular, sign or emergency
            // players is playing; a missing player counts as not playing.
            if (_dspScreenInfList[screenIndex].RegularPlayerForList == null ||
                (_dspScreenInfList[screenIndex].RegularPlayerForList != null
                && _dspScreenInfList[screenIndex].RegularPlayerForList.StateOfPlayer != PlayerState.Playing))
            {
                if (_dspScreenInfList[screenIndex].SignPlayerForList == null ||
                (_dspScreenInfList[screenIndex].SignPlayerForList != null
                && _dspScreenInfList[screenIndex].SignPlayerForList.StateOfPlayer != PlayerState.Playing))
                {
                    if (_dspScreenInfList[screenIndex].EmergencyPlayer == null
                    || (_dspScreenInfList[screenIndex].EmergencyPlayer != null
                       && _dspScreenInfList[screenIndex].EmergencyPlayer.PlayState != SelmeTro.Player.EmergencyPlayState.Playing))
                    {
                        // 正常播放器停止状态,且应急插播播放器停止状态：停止报时
                        if (_monitorDisplay != null)
                        {
                            _monitorDisplay.StopMonitor(screenIndex);
                        }
                    }
                }
            }
            // This test is the exact opposite of the one above, so for a given screen either
            // monitoring stops or it starts, never both.
            if ((_dspScreenInfList[screenIndex].RegularPlayerForList != null && _dspScreenInfList[screenIndex].RegularPlayerForList.StateOfPlayer == PlayerState.Playing)
                || (_dspScreenInfList[screenIndex].SignPlayerForList != null && _dspScreenInfList[screenIndex].SignPlayerForList.StateOfPlayer == PlayerState.Playing)
                || (_dspScreenInfList[screenIndex].EmergencyPlayer != null && _dspScreenInfList[screenIndex].EmergencyPlayer.PlayState == SelmeTro.Player.EmergencyPlayState.Playing))
            {
                //  正常播放器播放状态：启动报时
                if (_monitorDisplay != null)
                {
                    _monitorDisplay.StartMonitor(screenIndex);
                }
            }

            // The screen enters the locked-background mode first, then DoSingleAvoidCover runs
            // through the delegate's BeginInvoke on a pool thread so the handler returns without
            // waiting for it.
            Form form = _dspScreenInfList[screenIndex].DisplayScreen;
            _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.LockBackground);
            if (form != null)
            {
                AvoidCoverDele del = new AvoidCoverDele(this.DoSingleAvoidCover);
                del.BeginInvoke(form, null, null);
            }
        }


        void SignPlayControlChanged(object sender, PlayerState plyState)
        {
            if (!InvokeRequired)
            {
                // Outside SignPlayProgram mode nothing happens; inside it the sign controls are
                // initialised once per display screen with the same state, and the sender is not
                // used.
                for (int i = 0; i < _dspScreenInfList.Count; i++ )
                {
                    if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                    {
                        InitSignPlayControl( plyState );
                    }
                }
                
            }
            else
            {
                PlayStatusChangedEventHandle method = new PlayStatusChangedEventHandle(SignPlayControlChanged);
                this.Invoke(method, new object[] { sender, plyState });
            }
        }

        #endregion

        #region  curr media play control

        void RemoveMd5CheckErrorTagOfMedia(MediaInWindowOfPagePlayEventArgs e)
        {
            // 如果当前媒体开始播或继续播时，
            // 去掉文件名字前面的标记

            if (e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Ready
                || e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Updated)
            {
                
                {
                    BasicMedia mediaBasic;
                    mediaBasic = e.MediaPlayEventArgs.plyItem as BasicMedia;
                    if (mediaBasic != null)
                    {
                        if (mediaBasic.BackImagePath != null &&
                            mediaBasic.BackImagePath.Contains("**"))
                        {
                            mediaBasic.BackImagePath = mediaBasic.BackImagePath.Replace(
                                "**", "");
                        }

                        // Static file media also carry a music path, which gets the same marker
                        // removal.
                        StaticFileMedia staticMedia = mediaBasic as StaticFileMedia;
                        if (staticMedia != null)
                        {
                            if (staticMedia.MusicPath != null &&
                            staticMedia.MusicPath.Contains("**"))
                            {
                                staticMedia.MusicPath = staticMedia.MusicPath.Replace(
                                    "**", "");
                            }
                        }
                    }
                }
            }
        }

        void LoadCurrentMediaInfoOfPage(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e)
        {
            if (!InvokeRequired)
            {
                // The window is picked by WindowIndex, which must be below the window count
                // LoadPageInfo set from PlayWindowCount; plyItem must be a BasicMedia or the cast
                // throws.
                if (screenIndex != -1)
                {
                    ScreenPlayInfo ply = _screenPlyInfList[screenIndex];

                    WindowPlayInfo winply = null;
                    if (bGlobalPage)
                    {
                        if (ply.GlobalPage != null)
                        {
                            winply = ply.GlobalPage.PlayWindowList[e.WindowIndex];
                        }
                    }
                    else
                    {
                        if (ply.BasicPage != null)
                        {
                            winply = ply.BasicPage.PlayWindowList[e.WindowIndex];
                        }
                    }
                    if (winply != null)
                    {
                        winply.WindowName = e.WindowName;
                        winply.WindowRect = e.WindowRegion;
                        winply.CurrentMediaName = ((BasicMedia)e.MediaPlayEventArgs.plyItem).Name;
                    }
                }
            }
            else
            {
                LoadCurrentMediaInfoOfPageDelegate method = new LoadCurrentMediaInfoOfPageDelegate(LoadCurrentMediaInfoOfPage);
                this.Invoke(method, new object[] { screenIndex, bGlobalPage, e });
            }
        }

        void DealCurrentMediaPlayEventOfPage(bool bGlobalPage, object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            // The index is the sender's position in the first of the regular, insert or sign
            // player lists holding it; senders in none are ignored.
            int index = _playlistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
            if (index == -1)
            {
                index = _insertPlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                if (index == -1)
                {
                    index = _signPlaylistFilePlayerList.IndexOf((PlayerForPagePlaylistFile)sender);
                    if (index == -1)
                    {
                        return;
                    }
                }
            }


            // The marker is stripped before the event is queued, so the log thread later sees the
            // media paths without it.
            RemoveMd5CheckErrorTagOfMedia(e);


            // The log thread is created on the first media event and the exit flag is cleared
            // first so its loop does not end at once.
            if (_saveLogThread == null)
            {
                _bExitLogThread = false;
                _saveLogThread = new Thread(new ThreadStart(this.SaveLogThreadProc));
                _saveLogThread.Start();
            }

            // Only the newest event per screen index is kept in the dictionary, under its lock
            // because other threads read it.
            lock (_windowPlayInfoDic) { _windowPlayInfoDic[index] = e; }
            PlayLogInfo info = new PlayLogInfo(index, bGlobalPage, e);
            // Every event is also queued for the log thread, so the file keeps the full history in
            // arrival order.
            _playLogInfoList.Add(info);
        }
        void SaveLogThreadProc()
        {
            // Runs until _bExitLogThread is set, sleeping 50 ms whenever the queue is empty.
            while (!_bExitLogThread)
            {
                if (_playLogInfoList.Count== 0 )
                {
                    Thread.Sleep(50);
                }
                else
                {
                    // Entries are taken from the head and removed before writing, so the log keeps
                    // first-in first-out order.
                    PlayLogInfo playInfo = _playLogInfoList[0];
                    if (playInfo != null)
                    {
                        if (_playLogInfoList.Contains(playInfo))
                        {
                            _playLogInfoList.Remove(playInfo);
                        }
                        SaveItemToPlayLogFile(playInfo.ScreenIndex, playInfo.BGlobalPage, playInfo.PlayInfo);
                    }
                }
            }
        }
        
        void PlayerForList_BasicPageMediaPlayEvent(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            // The play log is handled before the record status, and both receive the same event.
            DealCurrentMediaPlayEventOfPage(false, sender, e);
            InvokeRecordPlayStatus(sender, e);       // 接通机房设备连线

        }

        /// <summary>
        /// 接通机房设备连线
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void InvokeRecordPlayStatus(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            int index = -1;
            // The sender is matched against each screen's regular player; a screen's sign player
            // is checked only when it has no regular player. The matched window's ScreenNo is
            // used, and the last match wins.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i] != null)
                {
                    if (_dspScreenInfList[i].RegularPlayerForList != null)
                    {
                         if (_dspScreenInfList[i].RegularPlayerForList == sender
                            && _dspScreenInfList[i].DisplayScreen != null)
                        {
                            index = _dspScreenInfList[i].DisplayScreen.ScreenNo;
                        }
                    }
                    else if (_dspScreenInfList[i].SignPlayerForList != null)
                    {
                        if ( _dspScreenInfList[i].SignPlayerForList == sender
                            && _dspScreenInfList[i].DisplayScreen != null)
                        {
                            index = _dspScreenInfList[i].DisplayScreen.ScreenNo;
                        }
                    }
                }
            } // end of for;
            if (index < 0)
            {
                return;
            }

            // Without the record-play completion callback set, no record status is built.
            if (_playRecordPlayCompleted == null)
            {
                return;
            }

            // Status is reported only for the screen currently being recorded.
            if (index == _curRecordScreen)
            {
                PlaySpeciResultArgs argForPlayRecord = new PlaySpeciResultArgs();
                argForPlayRecord.IsSetPlayFlag = false;
                argForPlayRecord.PlayResult = "";

                argForPlayRecord.Tag = _recordTag;

                // It_Is_Ready (started) maps to BeginToPlay, It_Is_Invalid (stopped) to Stop and
                // It_Is_Running (playing) to Playing. Every other process maps to PlayPause.
                if (e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Ready)
                {
                    argForPlayRecord.State = PlayState.BeginToPlay;
                }

                else if (e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Invalid)
                {
                    argForPlayRecord.State = PlayState.Stop;
                }

                else if (e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Running)
                {
                    argForPlayRecord.State = PlayState.Playing;
                }
                else
                {
                    argForPlayRecord.State = PlayState.PlayPause;
                }

                // Only printer 0 is used, whatever the screen; while its DetectBmpIsBlack is true,
                // later BeginToPlay events are dropped rather than queued.
                if ( _playRecordPlayCompleted != null && argForPlayRecord.State == PlayState.BeginToPlay
                    && this._screenPrinterList[0] != null && !_screenPrinterList[0].DetectBmpIsBlack )
                {
                    // 已经申请过一定不要再申请图片打印，连续申请图片打印，
                    // 中间10秒钟有空白，容易形成黑屏时间过长。
                    _screenPrinterList[0].Tag = argForPlayRecord;
                    _screenPrinterList[0].DetectBmpIsBlack = true;
                }
            }
        }

        private void timer_DetectBlack_Tick(object sender, EventArgs e)
        {
            
        }

        void PlayerForList_GlobalPageMediaPlayEvent(object sender, MediaInWindowOfPagePlayEventArgs e)
        {
            DealCurrentMediaPlayEventOfPage(true, sender, e);
            InvokeRecordPlayStatus(sender, e);       // 接通机房设备连线
        }


        void LoadNextMediaInfoOfPage(int screenIndex, bool bGlobalPage, NextMediaInWindowOfPageEventArgs e)
        {
            // Same lookup as for the current media but runs on the calling thread without
            // marshalling; a null next media gives an empty name.
            if (screenIndex != -1)
            {
                ScreenPlayInfo ply = _screenPlyInfList[screenIndex];

                WindowPlayInfo winply = null;
                if (bGlobalPage) 
                {
                    if (ply.GlobalPage != null)
                    {
                        winply = ply.GlobalPage.PlayWindowList[e.WindowIndex];
                    }
                }
                else
                {
                    if (ply.BasicPage != null)
                    {
                        winply = ply.BasicPage.PlayWindowList[e.WindowIndex];
                    }
                }

                if (winply != null)
                {
                    winply.WindowName = e.WindowName;
                    winply.WindowRect = e.WindowRegion;
                    if (e.NextMedia == null)
                    {
                        winply.NextMediaName = "";
                    }
                    else
                    {
                        winply.NextMediaName = ((BasicMedia)e.NextMedia).Name;
                    }
                }
            }
        }

      

        void PlayerForList_BasicPageNextMediaEvent(object sender, NextMediaInWindowOfPageEventArgs e)
        {
           
        }

        void PlayerForList_GlobaPageNextMediaEvent(object sender, NextMediaInWindowOfPageEventArgs e)
        {
           
        }

        #endregion

        #region OnClickEvent
        private void DisplayScreen_ScreenRegionChanged(object sender, RegionChangedEventArgs e)
        {
            // Region changes during screen info setup are not saved, so only user moves and
            // resizes reach the configuration.
            if (!_bInitScreenInfo)
            {
                // Every screen's window bounds are copied to the config entry at the same index,
                // and the configuration is saved once after the loop.
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    // In backup play the window sits one primary screen to the right (as in
                    // ReloadScreenFormInfo), so that offset is not saved.
                    SysConfig.sysData.ScreenList[i].X = _dspScreenInfList[i].DisplayScreen.Left -
                        (SysConfig.sysData.IsBackupPlay ? Screen.PrimaryScreen.Bounds.Width : 0);
                    SysConfig.sysData.ScreenList[i].Y = _dspScreenInfList[i].DisplayScreen.Top;
                    SysConfig.sysData.ScreenList[i].Width = _dspScreenInfList[i].DisplayScreen.Width;
                    SysConfig.sysData.ScreenList[i].Height = _dspScreenInfList[i].DisplayScreen.Height;
                }
                SysConfig.SaveInfo();
            }
        }

        private void DisplayScreen_MouseClickEvent(object sender, MouseEventArgs e)
        {
        }

        #endregion
    }
}
