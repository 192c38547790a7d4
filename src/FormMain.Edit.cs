/*
 * Connects each screen's program editor controls to the form's playback and scheduling handlers
 * when they load, and removes that wiring again. It also keeps the display windows and the saved
 * screen settings in step, and switches the editing mode. OnEditUCLoad looks up the editor's
 * screen slot with GetScreenIndexFromEditUC. It subscribes handlers to the editor's players, and
 * to its dispatcher for the regular editors. It then inserts those players into per-screen lists
 * at that same index. RemoveRegularEditUI and RemoveSignEditUI undo those subscriptions and list
 * entries, so a screen's position in _dspScreenInfList must match its position in
 * SysConfig.sysData.ScreenList, the player lists and the editor tab pages. ReloadScreenFormInfo
 * copies window bounds into the config, UpdateScreenLocation and UpdateScreenInfo copy the config
 * back to the windows, and changing to a different program mode saves the config and restarts the
 * process through ReStartSoftware.
 */
using System;
using System.Windows.Forms;
using Nova.Control;
using Nova.Net;
using Nova.MediaItem;
using Nova.FilePlayers;
using Nova.Runtime;
using Nova.Resource.Language;
using SelmeTro.UI;
using SelmeTro;
using SelmeTro.Common;
using Nova.Xml;
using ProgressControls;

namespace GallaRex
{
    public partial class FormMain
    {
        /// <summary>
        /// Load handler for the editor controls, the counterpart of the Load unsubscription in the
        /// two Remove methods. A UC_PlayProgram sender gets a regular player, an insert player and
        /// a dispatcher, while a UC_PlayList sender is treated as the sign editor and gets one
        /// player. When the sender is not registered in any screen slot, the lookup returns -1 and
        /// nothing is wired.
        /// </summary>
        private void OnEditUCLoad(object sender, EventArgs e)
        {
            if (sender is UC_PlayProgram)
            {
                UC_PlayProgram ucEditor = sender as UC_PlayProgram;

                // GetScreenIndexFromEditUC takes an IPlayProgramEditor, so the editor is matched
                // by reference against the PlayList, PlayProgram and SignPlayList slots of every
                // screen.
                int screenIndex = GetScreenIndexFromEditUC(ucEditor);
                if (screenIndex != -1)
                {
                    DisplayScreenInfo dspScreenInfo = _dspScreenInfList[screenIndex];
                    // The editor type stored on the screen decides which editor's time segment
                    // player is used; if it is neither PlayList nor PlayProgram,
                    // RegularPlayerForList keeps whatever value it already had.
                    if (dspScreenInfo.PlayEditorType == PlayProgramType.PlayList)
                    {
                        dspScreenInfo.RegularPlayerForList = dspScreenInfo.PlayList.TimeSegmentPlyer;
                    }
                    else if (dspScreenInfo.PlayEditorType == PlayProgramType.PlayProgram)
                    {
                        dspScreenInfo.RegularPlayerForList = dspScreenInfo.PlayProgram.TimeSegmentPlyer;
                    }
                    // Global and basic page events go to separate play and next-media handlers,
                    // but both prepare-play events share PlayerForList_PreparePlayMediaEvent.
                    dspScreenInfo.RegularPlayerForList.GlobalPagePreparePlayMediaEvent
                        += new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.RegularPlayerForList.GlobalMediaPlayEvent
                        += new MediaInWindowOfPagePlayEventHandler(PlayerForList_GlobalPageMediaPlayEvent);
                    dspScreenInfo.RegularPlayerForList.GlobaPageNextMediaEvent
                        += new NextMediaInWindowOfPageEventHandler(PlayerForList_GlobaPageNextMediaEvent);

                    dspScreenInfo.RegularPlayerForList.BasicPagePreparePlayMediaEvent
                        += new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.RegularPlayerForList.BasicMediaPlayEvent
                        += new MediaInWindowOfPagePlayEventHandler(PlayerForList_BasicPageMediaPlayEvent);
                    dspScreenInfo.RegularPlayerForList.BasicPageNextMediaEvent
                        += new NextMediaInWindowOfPageEventHandler(PlayerForList_BasicPageNextMediaEvent);
                    dspScreenInfo.RegularPlayerForList.PlayerStatusChanged
                        += new Nova.Players.PlayStatusChangedEventHandle(PlayerForList_PlayerStatusChanged);
                    dspScreenInfo.RegularPlayerForList.BasicPagePlayEvent
                        += new PagePlayEventHandler(PlayerForList_BasicPagePlayEvent);
                    dspScreenInfo.RegularPlayerForList.GlobalPagePlayEvent
                        += new PagePlayEventHandler(PlayerForList_GlobalPagePlayEvent);
                    //增加响应鼠标事件
                    dspScreenInfo.RegularPlayerForList.MouseUpOnScreenEvent 
                        += new MouseEventInPlayScreenEventHandler(PlayerForList_MouseUpOnScreenEvent);

                    // Rendering options are copied from SysConfig once, at load; a later change to
                    // these settings is not passed to the player by this method.
                    dspScreenInfo.RegularPlayerForList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    dspScreenInfo.RegularPlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    dspScreenInfo.RegularPlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;

                    // The player is inserted at the screen's index rather than appended, so entry
                    // n belongs to screen n. List.Insert throws if screenIndex is greater than the
                    // list's Count, so lower-indexed screens must already have their entries.
                    _playlistFilePlayerList.Insert(screenIndex, dspScreenInfo.RegularPlayerForList);

                    if (dspScreenInfo.PlayEditorType == PlayProgramType.PlayList)
                    {
                        // The insert segment player is chosen by the same editor type rule and
                        // gets exactly the same handler set as the regular player, so the form
                        // reacts to both the same way.
                        dspScreenInfo.PlayerForInsertList = dspScreenInfo.PlayList.InsertSegmentPlayer;
                    }
                    else if (dspScreenInfo.PlayEditorType == PlayProgramType.PlayProgram)
                    {
                        dspScreenInfo.PlayerForInsertList = dspScreenInfo.PlayProgram.InsertSegmentPlayer;
                    }
                    dspScreenInfo.PlayerForInsertList.GlobalPagePreparePlayMediaEvent
                        += new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.PlayerForInsertList.GlobalMediaPlayEvent
                        += new MediaInWindowOfPagePlayEventHandler(PlayerForList_GlobalPageMediaPlayEvent);
                    dspScreenInfo.PlayerForInsertList.GlobaPageNextMediaEvent
                        += new NextMediaInWindowOfPageEventHandler(PlayerForList_GlobaPageNextMediaEvent);

                    dspScreenInfo.PlayerForInsertList.BasicPagePreparePlayMediaEvent
                        += new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.PlayerForInsertList.BasicMediaPlayEvent
                        += new MediaInWindowOfPagePlayEventHandler(PlayerForList_BasicPageMediaPlayEvent);
                    dspScreenInfo.PlayerForInsertList.BasicPageNextMediaEvent
                        += new NextMediaInWindowOfPageEventHandler(PlayerForList_BasicPageNextMediaEvent);
                    dspScreenInfo.PlayerForInsertList.PlayerStatusChanged
                        += new Nova.Players.PlayStatusChangedEventHandle(PlayerForList_PlayerStatusChanged);
                    dspScreenInfo.PlayerForInsertList.BasicPagePlayEvent
                        += new PagePlayEventHandler(PlayerForList_BasicPagePlayEvent);
                    dspScreenInfo.PlayerForInsertList.GlobalPagePlayEvent
                        += new PagePlayEventHandler(PlayerForList_GlobalPagePlayEvent);
                    //增加响应鼠标事件
                    dspScreenInfo.PlayerForInsertList.MouseUpOnScreenEvent
                        += new MouseEventInPlayScreenEventHandler(PlayerForList_MouseUpOnScreenEvent);

                    dspScreenInfo.PlayerForInsertList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    dspScreenInfo.PlayerForInsertList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    dspScreenInfo.PlayerForInsertList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                    // Kept index-aligned with the screens by the same Insert-by-index rule as
                    // _playlistFilePlayerList.
                    _insertPlayerList.Insert(screenIndex, dspScreenInfo.PlayerForInsertList);
                    
                    //节目调度处理(常规节目单和节目)  [7/21/2010]
                    if (dspScreenInfo.PlayEditorType == PlayProgramType.PlayList)
                    {
                        // Two separate checks are used here rather than else-if; the types are
                        // exclusive, so at most one assignment runs, and with neither type the
                        // dispatcher keeps its earlier value.
                        dspScreenInfo.PlayProgramDispatcher = dspScreenInfo.PlayList.PlayProgramDpter;
                    }
                    if (dspScreenInfo.PlayEditorType == PlayProgramType.PlayProgram)
                    {
                        dspScreenInfo.PlayProgramDispatcher = dspScreenInfo.PlayProgram.PlayProgramDpter;
                    }
                    // The sync-playback option is applied to the dispatcher before its events are
                    // subscribed.
                    dspScreenInfo.PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);
                    dspScreenInfo.PlayProgramDispatcher.PlaylistOperEvent +=
                        new Nova.Dispatch.PlaylistOperEventHandler(dispatcher_PlaylistOperEvent);
                    dspScreenInfo.PlayProgramDispatcher.NextPlaylistEvent +=
                        new Nova.Dispatch.NextPlaylistEventHandler(dispatcher_NextPlaylistEvent);
                    dspScreenInfo.PlayProgramDispatcher.DispatchStatusChangedEvent +=
                        new Nova.Dispatch.DispatchStatusEventHandler(PlayProgramDispatcher_DispatchStatusChangedEvent);
                    // The blank program is created only after every subscription is in place, so
                    // any player or dispatcher event raised while it is created already reaches
                    // the form's handlers.
                    ucEditor.CreateSimplyNewPlayProgram();
                    ucEditor.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                }
            }
            else if (sender is UC_PlayList)
            {
                // Sign editor branch: only the basic page events are wired, and no insert player
                // or dispatcher is set up.
                UC_PlayList ucSignPlayProgram = sender as UC_PlayList;

                int screenIndex = GetScreenIndexFromEditUC(ucSignPlayProgram);
                if (screenIndex != -1)
                {
                    DisplayScreenInfo dspScreenInfo = _dspScreenInfList[screenIndex];
					// The player comes straight from SignPlayList without checking the editor
					// type, so this screen's SignPlayList slot is expected to be filled.
					dspScreenInfo.SignPlayerForList = dspScreenInfo.SignPlayList.TimeSegmentPlyer;
                    dspScreenInfo.SignPlayerForList.BasicPagePreparePlayMediaEvent
                        += new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.SignPlayerForList.BasicMediaPlayEvent
                        += new MediaInWindowOfPagePlayEventHandler(PlayerForList_BasicPageMediaPlayEvent);
                    dspScreenInfo.SignPlayerForList.BasicPageNextMediaEvent
                        += new NextMediaInWindowOfPageEventHandler(PlayerForList_BasicPageNextMediaEvent);
                    dspScreenInfo.SignPlayerForList.PlayerStatusChanged
                        += new Nova.Players.PlayStatusChangedEventHandle(PlayerForList_PlayerStatusChanged);
                    dspScreenInfo.SignPlayerForList.BasicPagePlayEvent
                        += new PagePlayEventHandler(PlayerForList_BasicPagePlayEvent);
                    //增加响应鼠标事件
                    dspScreenInfo.SignPlayerForList.MouseUpOnScreenEvent 
                        += new MouseEventInPlayScreenEventHandler(PlayerForList_MouseUpOnScreenEvent);

                    dspScreenInfo.SignPlayerForList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    dspScreenInfo.SignPlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    dspScreenInfo.SignPlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;

                    // Same Insert-by-index rule, applied to _signPlaylistFilePlayerList.
                    _signPlaylistFilePlayerList.Insert(screenIndex, dspScreenInfo.SignPlayerForList);

                    ucSignPlayProgram.CreateSimplyNewPlayProgram();
                    ucSignPlayProgram.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                    // Unlike the regular editor branch, the sign editor is also given the form's
                    // font.
                    ucSignPlayProgram.UpdateFont(_formFont);
                }
            }
        }

        /// <summary>
        /// Undoes the UC_PlayProgram branch of OnEditUCLoad for one screen. Nothing is done when
        /// both PlayList and PlayProgram are null. When PlayList is set, PlayProgram is not
        /// unhooked even if it is also set. Each -= builds a new delegate, and because delegates
        /// compare equal by target and method, it removes the one added at load.
        /// </summary>
        private void RemoveRegularEditUI(int screenIndex)
        {
            DisplayScreenInfo dspScreenInfo = _dspScreenInfList[screenIndex];

            if(dspScreenInfo.PlayList != null || dspScreenInfo.PlayProgram != null)
            {
                //处理卸载节目单和节目操作的UI
                if (dspScreenInfo.PlayList != null)
                {
                    // Removing the Load handler stops OnEditUCLoad from wiring this control again
                    // if it raises Load later.
                    dspScreenInfo.PlayList.Load -= new EventHandler(OnEditUCLoad);
                    dspScreenInfo.PlayList.screenSettingEvent -= new EventHandler(RegularPlayProgram_screenSettingEvent);
                    dspScreenInfo.PlayList.DisposeResource();
                }
                else
                {
                    dspScreenInfo.PlayProgram.Load -= new EventHandler(OnEditUCLoad);
                    dspScreenInfo.PlayProgram.screenSettingEvent -= new EventHandler(RegularPlayProgram_screenSettingEvent);
                    dspScreenInfo.PlayProgram.DisposeResource();
                }
                
                //移除节目单，节目主播放器的相关事件
                if (dspScreenInfo.RegularPlayerForList != null)
                {
                    // The regular player loses every handler added at load, and is then disposed.
                    dspScreenInfo.RegularPlayerForList.BasicPagePlayEvent -= new PagePlayEventHandler(PlayerForList_BasicPagePlayEvent);
                    dspScreenInfo.RegularPlayerForList.GlobalPagePlayEvent -= new PagePlayEventHandler(PlayerForList_GlobalPagePlayEvent);
                    dspScreenInfo.RegularPlayerForList.PlayerStatusChanged -= new Nova.Players.PlayStatusChangedEventHandle(PlayerForList_PlayerStatusChanged);
                    dspScreenInfo.RegularPlayerForList.GlobalPagePreparePlayMediaEvent -= new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.RegularPlayerForList.GlobalMediaPlayEvent -= new MediaInWindowOfPagePlayEventHandler(PlayerForList_GlobalPageMediaPlayEvent);
                    dspScreenInfo.RegularPlayerForList.GlobaPageNextMediaEvent -= new NextMediaInWindowOfPageEventHandler(PlayerForList_GlobaPageNextMediaEvent);
                    dspScreenInfo.RegularPlayerForList.BasicPagePreparePlayMediaEvent -= new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.RegularPlayerForList.BasicMediaPlayEvent -= new MediaInWindowOfPagePlayEventHandler(PlayerForList_BasicPageMediaPlayEvent);
                    dspScreenInfo.RegularPlayerForList.BasicPageNextMediaEvent -= new NextMediaInWindowOfPageEventHandler(PlayerForList_BasicPageNextMediaEvent);
                    //增加响应鼠标事件
                    dspScreenInfo.RegularPlayerForList.MouseUpOnScreenEvent -= new MouseEventInPlayScreenEventHandler(PlayerForList_MouseUpOnScreenEvent);
                    dspScreenInfo.RegularPlayerForList.Dispose();
                }

                //移除插播节目主播放器相关事件
                if (dspScreenInfo.PlayerForInsertList != null)
                {
                    dspScreenInfo.PlayerForInsertList.BasicPagePlayEvent -= new PagePlayEventHandler(PlayerForList_BasicPagePlayEvent);
                    dspScreenInfo.PlayerForInsertList.GlobalPagePlayEvent -= new PagePlayEventHandler(PlayerForList_GlobalPagePlayEvent);
                    dspScreenInfo.PlayerForInsertList.PlayerStatusChanged -= new Nova.Players.PlayStatusChangedEventHandle(PlayerForList_PlayerStatusChanged);
                    dspScreenInfo.PlayerForInsertList.GlobalPagePreparePlayMediaEvent -= new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.PlayerForInsertList.GlobalMediaPlayEvent -= new MediaInWindowOfPagePlayEventHandler(PlayerForList_GlobalPageMediaPlayEvent);
                    dspScreenInfo.PlayerForInsertList.GlobaPageNextMediaEvent -= new NextMediaInWindowOfPageEventHandler(PlayerForList_GlobaPageNextMediaEvent);
                    dspScreenInfo.PlayerForInsertList.BasicPagePreparePlayMediaEvent -= new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.PlayerForInsertList.BasicMediaPlayEvent -= new MediaInWindowOfPagePlayEventHandler(PlayerForList_BasicPageMediaPlayEvent);
                    dspScreenInfo.PlayerForInsertList.BasicPageNextMediaEvent -= new NextMediaInWindowOfPageEventHandler(PlayerForList_BasicPageNextMediaEvent);
                    //增加响应鼠标事件
                    dspScreenInfo.PlayerForInsertList.MouseUpOnScreenEvent -= new MouseEventInPlayScreenEventHandler(PlayerForList_MouseUpOnScreenEvent);
                }

                //移除播放调度相关事件
                if (dspScreenInfo.PlayProgramDispatcher != null)
                {
                    dspScreenInfo.PlayProgramDispatcher.PlaylistOperEvent -=
                        new Nova.Dispatch.PlaylistOperEventHandler(dispatcher_PlaylistOperEvent);
                    dspScreenInfo.PlayProgramDispatcher.NextPlaylistEvent -=
                        new Nova.Dispatch.NextPlaylistEventHandler(dispatcher_NextPlaylistEvent);
                    dspScreenInfo.PlayProgramDispatcher.DispatchStatusChangedEvent -=
                        new Nova.Dispatch.DispatchStatusEventHandler(PlayProgramDispatcher_DispatchStatusChangedEvent);
                }

                // The same editor slot that was unhooked above is taken off the list of controls
                // skipped during language updates.
                if (_notUpdateLangCtrlList.Count > 0)
                {
                    if (dspScreenInfo.PlayList != null)
                    {
                        _notUpdateLangCtrlList.Remove(dspScreenInfo.PlayList);
                    }
                    else
                    {
                        _notUpdateLangCtrlList.Remove(dspScreenInfo.PlayProgram);
                    }
                }

                // Guarded RemoveAt calls skip a screen whose player was never inserted instead of
                // throwing. A removal shifts every later entry down by one, so the lists stay
                // aligned only if the matching screen entry is removed as well.
                if (_playlistFilePlayerList.Count > screenIndex)
                {
                    _playlistFilePlayerList.RemoveAt(screenIndex);
                }
                if (_insertPlayerList.Count > screenIndex)
                {
                    _insertPlayerList.RemoveAt(screenIndex);
                }
            }
            
        }

        /// <summary>
        /// Sign counterpart of RemoveRegularEditUI. It runs only when the screen has a
        /// SignPlayList, and it unhooks Load, releases the editor, removes and disposes the sign
        /// player, and drops the player's index entry.
        /// </summary>
        private void RemoveSignEditUI(int screenIndex)
        {
            DisplayScreenInfo dspScreenInfo = _dspScreenInfList[screenIndex];

            if(dspScreenInfo.SignPlayList != null)
            {
                dspScreenInfo.SignPlayList.Load -= new EventHandler(OnEditUCLoad);
                dspScreenInfo.SignPlayList.DisposeResource();
			
                if (dspScreenInfo.SignPlayerForList != null)
                {
                    dspScreenInfo.SignPlayerForList.BasicPagePreparePlayMediaEvent -= new PreparePlayMediaOfPageEventHandler(PlayerForList_PreparePlayMediaEvent);
                    dspScreenInfo.SignPlayerForList.BasicMediaPlayEvent -= new MediaInWindowOfPagePlayEventHandler(PlayerForList_BasicPageMediaPlayEvent);
                    dspScreenInfo.SignPlayerForList.BasicPageNextMediaEvent -= new NextMediaInWindowOfPageEventHandler(PlayerForList_BasicPageNextMediaEvent);
                    dspScreenInfo.SignPlayerForList.PlayerStatusChanged -= new Nova.Players.PlayStatusChangedEventHandle(PlayerForList_PlayerStatusChanged);
                    dspScreenInfo.SignPlayerForList.BasicPagePlayEvent -= new PagePlayEventHandler(PlayerForList_BasicPagePlayEvent);
                    //增加响应鼠标事件
                    dspScreenInfo.SignPlayerForList.MouseUpOnScreenEvent -= new MouseEventInPlayScreenEventHandler(PlayerForList_MouseUpOnScreenEvent);
                    dspScreenInfo.SignPlayerForList.Dispose();
                }

                if (_notUpdateLangCtrlList.Count > 0)
                {
                    _notUpdateLangCtrlList.Remove(dspScreenInfo.SignPlayList);
                }
                if (_signPlaylistFilePlayerList.Count > screenIndex)
                {
                    _signPlaylistFilePlayerList.RemoveAt(screenIndex);
                }
            }
            
        }

        /// <summary>
        /// Linear search by reference over the three editor slots of each screen, in index order,
        /// so the first screen holding the editor wins. For example, an editor stored as the
        /// SignPlayList of the third screen returns 2, and an unknown editor returns -1.
        /// </summary>
        private int GetScreenIndexFromEditUC(IPlayProgramEditor editorUC)
        {
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (editorUC == _dspScreenInfList[i].PlayList ||
                    editorUC == _dspScreenInfList[i].PlayProgram ||
                    editorUC == _dspScreenInfList[i].SignPlayList)
                {
                    return i;
                }
            }

            return -1;
        }

        /// <summary>
        /// Copies each display window's current bounds and visibility into the saved screen list,
        /// entry n from window n, so ScreenList needs at least as many entries as
        /// _dspScreenInfList.
        /// </summary>
        private void ReloadScreenFormInfo()
        {
            for (int n = 0; n < _dspScreenInfList.Count; ++n)
            {
                // In backup-play mode the windows sit one primary-screen width to the right, so
                // that width is taken off before storing X. For example, with a primary width of
                // 1920 and a window Left of 2020, the stored X is 100.
                if(SysConfig.sysData.IsBackupPlay)
                {
                    Screen screen = Screen.PrimaryScreen;
                    SysConfig.sysData.ScreenList[n].X = _dspScreenInfList[n].DisplayScreen.Left - screen.Bounds.Width;
                }
                else
                {
                    SysConfig.sysData.ScreenList[n].X = _dspScreenInfList[n].DisplayScreen.Left;
                }
                SysConfig.sysData.ScreenList[n].Y = _dspScreenInfList[n].DisplayScreen.Top;
                SysConfig.sysData.ScreenList[n].Width = _dspScreenInfList[n].DisplayScreen.Width;
                SysConfig.sysData.ScreenList[n].Height = _dspScreenInfList[n].DisplayScreen.Height;
                SysConfig.sysData.ScreenList[n].IsVisible = _dspScreenInfList[n].DisplayScreen.Visible;
            }
        }

        /// <summary>
        /// Applies the saved bounds of one screen to its display window, the inverse of
        /// ReloadScreenFormInfo.
        /// </summary>
        private void UpdateScreenLocation(int screenIndex)
        {
            DisplayForm displayForm = _dspScreenInfList[screenIndex].DisplayScreen;
            Screen screen = Screen.PrimaryScreen;

            ScreenInfo screenInfo = SysConfig.sysData.ScreenList[screenIndex];
            // A saved size below the window minimum is raised to that minimum and written back to
            // the config before it is applied, so a width under MIN_SCREEN_WIDTH becomes exactly
            // MIN_SCREEN_WIDTH.
            if(screenInfo.Width < DisplayForm.MIN_SCREEN_WIDTH)
            {
                screenInfo.Width = DisplayForm.MIN_SCREEN_WIDTH;
                SysConfig.sysData.ScreenList[screenIndex].Width = DisplayForm.MIN_SCREEN_WIDTH;
            }
            if (screenInfo.Height < DisplayForm.MIN_SCREEN_HEIGHT)
            {
                screenInfo.Height = DisplayForm.MIN_SCREEN_HEIGHT;
                SysConfig.sysData.ScreenList[screenIndex].Height = DisplayForm.MIN_SCREEN_HEIGHT;
            }
            // Backup play adds the primary screen's width back, so a stored X of 100 with a
            // 1920-wide primary screen places the window at Left 2020.
            displayForm.Left = SysConfig.sysData.IsBackupPlay ? screen.Bounds.Width + screenInfo.X : screenInfo.X;
            displayForm.Top = screenInfo.Y;
            displayForm.Width = screenInfo.Width;
            displayForm.Height = screenInfo.Height;
        }

        /// <summary>
        /// Pushes the whole saved configuration for one screen onto its window: bounds, preview
        /// options, border, name, visibility, topmost mode and mouse move/resize rights.
        /// _bInitScreenInfo is set for the length of the update and cleared at the end.
        /// </summary>
        private void UpdateScreenInfo(int screenIndex)
        {
            _bInitScreenInfo = true;
            DisplayForm displayForm = _dspScreenInfList[screenIndex].DisplayScreen;
            Screen screen = Screen.PrimaryScreen;

            ScreenInfo screenInfo = SysConfig.sysData.ScreenList[screenIndex];

            // 更新屏幕的位置尺寸信息
            UpdateScreenLocation(screenIndex);

            // 更新屏幕的其他信息
			displayForm.IsCyclePreview = SysConfig.sysData.IsMediaCyclePreview;
			displayForm.IsKeepLastFrameAfterStop = SysConfig.sysData.IsKeepLastShowAfterPreview;

            // The border type and name are read from the list entry, while the default name below
            // is written through screenInfo, the entry fetched at the top of the method.
            displayForm.WndBorderType = SysConfig.sysData.ScreenList[screenIndex].BorderType;
            if (String.IsNullOrEmpty(screenInfo.Name))
            {
                // An empty or null name gets the localized default text, or the built-in fallback,
                // followed by the 1-based screen number, so screen index 0 ends with "1".
                screenInfo.Name = GetLangInfoText("DispScreenDefaultName", "显示屏") + (screenIndex + 1).ToString();
            }
            displayForm.Name = SysConfig.sysData.ScreenList[screenIndex].Name;
            displayForm.Text = screenInfo.Name;

            // 是否需要修改编辑tab窗口中窗口名称
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                // Tab pages are indexed like the screens, and their titles are only kept in sync
                // in PlayProgram mode.
                _playProgramTab.TabPages[screenIndex].Text = displayForm.Text;
            }
            // The emergency-play control gets the new screen name whatever the current mode is.
            _emergencyInsertCtrlFrm.AllEmergencyControlUC.UpdateScreenName(screenIndex, displayForm.Text);// 应急播放

            // A visible window is hidden when the config marks it invisible and is otherwise left
            // alone. A hidden window is shown only when the config marks it visible, and its
            // bounds are applied again right after Show.
            if (displayForm.Visible)            
            {
                // 正在播放的节目或者节目单需不需要隐藏
                if (!screenInfo.IsVisible)
                {
                    displayForm.Hide();
                }
            }
            else
            {
                if (!screenInfo.IsVisible)
                {
                    displayForm.Hide();
                }
                else
                {
                    displayForm.Show();
                    displayForm.Left = SysConfig.sysData.IsBackupPlay ? screen.Bounds.Width + screenInfo.X : screenInfo.X;
                    displayForm.Top = screenInfo.Y;
                    displayForm.Width = screenInfo.Width;
                    displayForm.Height = screenInfo.Height;
                }
            }

            // A locked screen cannot be moved by the mouse.
            displayForm.TopmostType = screenInfo.TopmostType;
            displayForm.IsMouseCanChangeLoation = !screenInfo.IsLocked;
            // Mouse resizing is allowed only when the file can be edited, no virtual sending is
            // running and the screen is unlocked. When there is no handshaker,
            // IsMouseCanChangeSize keeps its earlier value.
            if (_virtualSenderHandshaker != null)
            {
                if (_bFileCanEdit && !_virtualSenderHandshaker.IsVirtualSendingRuning())
                {
                    displayForm.IsMouseCanChangeSize = !screenInfo.IsLocked;
                }
                else
                {
                    displayForm.IsMouseCanChangeSize = false;
                }
            }
            
            _bInitScreenInfo = false;
        }

        /// <summary>
        /// Shows or hides the preview, scheduling and sign-edit menu items. Preview and
        /// media-preview-setting are always opposite. The sign-edit button is inverted in sign
        /// mode, so passing true hides it in sign mode and shows it in the other modes.
        /// </summary>
        private void SignButtonEnable(bool btnEnable)
        {
            toolStripMenuItem_Preview.Visible = btnEnable;
            toolStripMenuItem_MediaPreviewSetting.Visible = !btnEnable;

            ToolStripMenuItem_SchedulingView.Visible = btnEnable;
            toolStripButton_Schedul.Visible = btnEnable;

            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
            {
                toolStripButton_EditSign.Visible = !btnEnable;
            }
            else
            {
                toolStripButton_EditSign.Visible = btnEnable;
            }
        }

        /// <summary>
        /// Scheduling and sign-edit buttons are shown in opposition: passing true shows scheduling
        /// and hides sign-edit.
        /// </summary>
        private void SchedulButtonEnable(bool btnEnable)
        {
            toolStripButton_Schedul.Visible = btnEnable;
            toolStripButton_EditSign.Visible = !btnEnable;
        }

        /// <summary>
        /// Sets the static media-support flags of FileMediaCreator, which hold for every screen at
        /// once. In PlayList or PlayProgram mode all four follow btnEnable. In any other mode,
        /// flash and picture follow it while audio and file take the opposite, so passing true in
        /// sign mode turns audio and file off.
        /// </summary>
        private void SupportMedia(bool btnEnable)
        {
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList ||
                SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                FileMediaCreator.IsSupportAudio = btnEnable;
                FileMediaCreator.IsSupportFile = btnEnable;
                FileMediaCreator.IsSupportFlash = btnEnable;
                FileMediaCreator.IsSupportPic = btnEnable;
            }
            else
            {
                FileMediaCreator.IsSupportAudio = !btnEnable;
                FileMediaCreator.IsSupportFile = !btnEnable;
                FileMediaCreator.IsSupportFlash = btnEnable;
                FileMediaCreator.IsSupportPic = btnEnable;
            }
        }

        /// <summary>
        /// Makes exactly one editor visible on a screen and hides the others that exist. The chosen
        /// editor is used without a null check, so it must already exist. The sign editor's
        /// preview-size updating is switched on only while it is the visible editor. Each branch
        /// refreshes the chosen editor's language and puts the display window back into normal
        /// mode.
        /// </summary>
        private void SetScreenEditType(int screenIndex, PlayProgramType type)
        {
            if (type == PlayProgramType.PlayList)
            {
                _dspScreenInfList[screenIndex].PlayList.Visible = true;

                if (_dspScreenInfList[screenIndex].SignPlayList != null)
                {
                    _dspScreenInfList[screenIndex].SignPlayList.Visible = false;
                    _dspScreenInfList[screenIndex].SignPlayList.IsUpdatePreviewWinSize = false;
                }
                if (_dspScreenInfList[screenIndex].PlayProgram != null)
                {
                    _dspScreenInfList[screenIndex].PlayProgram.Visible = false;
                }

                _dspScreenInfList[screenIndex].PlayList.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);

                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.NormalMode);
            }
            else if (type == PlayProgramType.SignPlayProgram)
            {
                _dspScreenInfList[screenIndex].SignPlayList.IsUpdatePreviewWinSize = true;
				//添加节目只时，播放器可见
                _dspScreenInfList[screenIndex].SignPlayList.Visible = true;
                if (_dspScreenInfList[screenIndex].PlayList != null)
                {
                    _dspScreenInfList[screenIndex].PlayList.Visible = false;
                }
                if (_dspScreenInfList[screenIndex].PlayProgram != null)
                {
                    _dspScreenInfList[screenIndex].PlayProgram.Visible = false;
                }
                _dspScreenInfList[screenIndex].SignPlayList.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                _dspScreenInfList[screenIndex].SignPlayList.UpdateFont(_formFont);

                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.NormalMode);
            }
            else if (type == PlayProgramType.PlayProgram)
            {
                _dspScreenInfList[screenIndex].PlayProgram.Visible = true;
                if (_dspScreenInfList[screenIndex].SignPlayList != null)
                {
                    _dspScreenInfList[screenIndex].SignPlayList.Visible = false;
                    _dspScreenInfList[screenIndex].SignPlayList.IsUpdatePreviewWinSize = false;
                }
                if (_dspScreenInfList[screenIndex].PlayList != null)
                {
                    _dspScreenInfList[screenIndex].PlayList.Visible = false;
                }
                _dspScreenInfList[screenIndex].PlayProgram.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);

                _dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.NormalMode);
            }
        }

        /// <summary>
        /// Starts a new empty program of the given type on the screen index returned by
        /// GetScreenCount(0). Focus is first moved to button_GetFocus. Then the two guards may
        /// cancel, either by leaving playback or by saving the current playlist.
        /// </summary>
        private void NewPlayProgram(PlayProgramType type)
        {
            int curScreenIndex = GetScreenCount(0);
            ActiveControl = button_GetFocus;
            if (!IsLeavePlayingAndContinue(curScreenIndex, false, false))
            {
                return;
            }
            if (!SavePlaylistAndContinue(curScreenIndex))
            {
                return;
            }
            // For each type, if the configured mode differs, the program restarts in that mode.
            // Otherwise the matching editor creates a blank program and the buttons and media
            // support are set up for it.
            if (type == PlayProgramType.SignPlayProgram)
            {
                if (SysConfig.sysData.PlayProgramMode != PlayProgramType.SignPlayProgram)
                {
                    ReStartSoftware(PlayProgramType.SignPlayProgram, "");
                }
                else
                {
                    _dspScreenInfList[curScreenIndex].SignPlayList.CreateSimplyNewPlayProgram();
                    _dspScreenInfList[curScreenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.NormalMode);
                    SignButtonEnable(true);

                    SupportMedia(true);
                }
            }
            else if (type == PlayProgramType.PlayList)
            {
                if (SysConfig.sysData.PlayProgramMode != PlayProgramType.PlayList)
                {
                    ReStartSoftware(PlayProgramType.PlayList, "");
                }
                else
                {
                    _dspScreenInfList[curScreenIndex].PlayList.CreateSimplyNewPlayProgram();

                    SignButtonEnable(false);

                    SupportMedia(true);
                }
            }
            else if (type == PlayProgramType.PlayProgram)
            {
                if (SysConfig.sysData.PlayProgramMode != PlayProgramType.PlayProgram)
                {
                    ReStartSoftware(PlayProgramType.PlayProgram, "");
                }
                else
                {
                    _dspScreenInfList[curScreenIndex].PlayProgram.CreateSimplyNewPlayProgram();

                    SignButtonEnable(false);

                    SupportMedia(true);
                }
            }

            // 更新编辑状态
            SetCurrentUIFileInfo();
            // 确保窗口位置和尺寸正确
            UpdateScreenLocation(curScreenIndex);

            // 设置刷新菜单不可用
            toolStripButton_Refresh.Enabled = false;
            toolStripMenuItem_Refresh.Enabled = false;
        }

        /// <summary>
        /// Switches the saved mode for the program and for every screen, and stores the given path
        /// as each screen's last received program, an empty string from NewPlayProgram. It then
        /// saves the config, so the new instance started with RESTARTMODE_TAG reads the new mode.
        /// The order matters: saving must come before the new process starts.
        /// </summary>
        private void ReStartSoftware(PlayProgramType type, string playProgramPath)
        {
            SysConfig.sysData.PlayProgramMode = type;
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; ++i)
            {
                SysConfig.sysData.ScreenList[i].PlayEditorType = type;
                SysConfig.sysData.ScreenList[i].LastNetRecvPlayProgram = playProgramPath;
            }
            SysConfig.SaveInfo();
            CloseSoftwareDog();
            System.Diagnostics.Process.Start(Application.ExecutablePath, RESTARTMODE_TAG);
            // The current process object is captured before the terminate call. Kill is a second
            // attempt to end the process, and any exception it throws is ignored.
            System.Diagnostics.Process objProc = System.Diagnostics.Process.GetCurrentProcess();
            Nova.Assistant.FunctionAPI.TerminateProcess(System.Diagnostics.Process.GetCurrentProcess().Handle.ToInt32(), 0);
            try
            {
                objProc.Kill();
            }
            catch
            {
            }
        }
    }
}
