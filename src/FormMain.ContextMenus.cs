/*
 * Keeps the main window's language, menus and display screens in step with the configuration held
 * in SysConfig.sysData, which most handlers change and then persist with SysConfig.SaveInfo.
 * LoadLangResource reloads language tables and reapplies fonts and texts to this form, the screen
 * forms, each screen's editor, the plugin menu, the context menus and the tool windows, and
 * renames screens that still carry the default name. Screen add, edit and delete handlers keep
 * _dspScreenInfList, SysConfig.sysData.ScreenList, the monitor view and the tabs aligned by screen
 * index. The context menu on a player drives its emergency insert playback through
 * _curPlayerIndexForCMenu. The record dialog reads time segments from the screen editors and gets
 * screenshot results back through _playRecordPlayCompleted.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Imaging;
using System.Diagnostics;
using System.Threading;
using System.Windows.Forms;
using System.Collections;
using System.Collections.Generic;

using DevComponents.DotNetBar;
using DevComponents.DotNetBar.Controls;
using ColorButton;

using Nova.ProcessInteraction;
using SelmeTro;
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
using Nova.Control.Clock;
using Nova.LCT.Message.Client;
using Nova.Players;
using Nova.Resource.Language;
using Nova.Xml.Files;
using Nova.FilePlayers;


namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// 切换语言函数
        /// </summary>
        /// <param name="language"></param>
        public void ChangeLanguage(string language)
        {
            // Selects a language by reusing the menu's own click handler. The first item in menu
            // order whose Text contains the given string wins, so "en" matches any item whose text
            // contains those letters. When no item matches, nothing changes.
            foreach (ToolStripMenuItem item in toolStripMenuItem_Language.DropDownItems)
            {
                if (item.Text.Contains(language))
                {
                    // The matched item is passed as sender, just as a real click on it would pass
                    // it.
                    ChangeLanguageMenuItemMark(item, EventArgs.Empty);
                    break;
                }
            }
        }

        /// <summary>
        /// 读取语言资源
        /// </summary>
        public void LoadLangResource()
        {
            // Runs first so that _formFont holds the new font before the message box and the font
            // updates below read it.
            GetFormFont();
            // Lunar dates need an exact "zh-CN" match; "zh-TW" or "zh" turns them off.
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                UC_AngClockMedia.IsEnableLunar = true;                  //添加中文农历标志
                UC_DigitalClock.IsEnableLunar = true;                   //数字钟添加农历
            }
            else
            {
                UC_AngClockMedia.IsEnableLunar = false;
                UC_DigitalClock.IsEnableLunar = false;
            }
            // Message boxes get the same font, and AutoScaleMode.None stops them rescaling it.
            CustomMessageBox.WindowFont = _formFont;
            CustomMessageBox.WindowAutoScaleMode = AutoScaleMode.None;
            // The main form is updated through UpdateFontInLangEnvir, while each screen form only
            // has its control fonts replaced.
            UpdateFontInLangEnvir(this);
            for (int i = 0; i < _screenFormList.Count; i++)
            {
                FontAdjuster.UpdateCtrlFont(_screenFormList[i], _formFont);
            }

            if (SysConfig.sysData.Lang == "zh-CN")
            {
                UC_AngClockMedia.IsEnableLunar = true;                  //添加中文农历标志
                UC_DigitalClock.IsEnableLunar = true;                   //数字钟添加农历
            }
            else
            {
                UC_AngClockMedia.IsEnableLunar = false;
                UC_DigitalClock.IsEnableLunar = false;
            }
            // Error notice texts go into _exceptFormLangHash; then this form's controls are
            // relabelled from the section named after the form, leaving out the controls in
            // _notUpdateLangCtrlList.
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "Form_ErrorNotice",
                                                                        ref _exceptFormLangHash);
            MultiLanguageUtils.UpdateLanguage(LangFilePath, this.Name, this, _notUpdateLangCtrlList);

            // InfoTable is filled here, before the context menus further down are relabelled from
            // it.
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "FormMain_Info",
                                                                        ref InfoTable);

            Hashtable pictureEffectTable = null;
            MultiLanguageUtils.ReadLanguageResource(LangFilePath, "PictureEffect",
                                                                        ref pictureEffectTable);

            // Each screen updates only the editor matching its PlayEditorType. Sign screens also
            // take the new font, and so does the _uC_ViewSchule entry at the same index, so that
            // list has to line up with _dspScreenInfList for sign screens.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayList)
                {
                    _dspScreenInfList[i].PlayList.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                }
                else if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayProgram)
                {
                    _dspScreenInfList[i].PlayProgram.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                }
                else if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.SignPlayProgram)
                {
                    _dspScreenInfList[i].SignPlayList.UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                    _dspScreenInfList[i].SignPlayList.UpdateFont(_formFont);
                    _uC_ViewSchule[i].UpdateLanguage(SysConfig.sysData.Lang, LangFilePath);
                }
                // Every screen is repainted, whatever its editor type, so that text drawn on it
                // picks up the new language.
                _dspScreenInfList[i].DisplayScreen.Invalidate();
            }

            CustomMessageBox.LangFileName = LangFilePath;
            // For Lang "en" the plugin file is PLUGTOOL_LANGPATH\PlugTool.en.resources; its
            // "PlutoToolName" section then renames the plugin menu items.
            string plugLangPath = SysConfigData.PLUGTOOL_LANGPATH + @"\" + "PlugTool." + SysConfig.sysData.Lang + ".resources";
            MultiLanguageUtils.ReadLanguageResource(plugLangPath, "PlutoToolName", ref _plugToolLangTable);
            UpdatePlugMenuItemLanguage();
            ColorButton.ColorButton.MoreColors = GetLangInfoText("MoreColor", "更多...");
            // The status bar icon and text are picked from IsSendImageMode, using the connected or
            // disconnected resource image.
            if (IsSendImageMode())
            {
                SetConnectState(Properties.Resources.connect, GetLangInfoText("Connect", "已连接"));
            }
            else
            {
                SetConnectState(Properties.Resources.disconnect, GetLangInfoText("Disconnect", "已断开"));
            }
            // All four context menus read InfoTable, so this must stay after the
            // ReadLanguageResource call that fills it.
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Main);
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Screen);
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_UIMode);
            ContextMenuStripLanguage.UpdateContextMenuStripLanguage(InfoTable, contextMenuStrip_Play);
            SetSystemMenuLang();

            // _screenDefaultName holds the default screen name in the previous language; an empty
            // value skips the renaming. Any title containing it is changed, not only generated
            // ones. With the old name "显示屏" and a new "Screen", "显示屏2" becomes "Screen2" in the
            // form title, in the tab (in PlayProgram mode) and in ScreenList, all at index i.
            if (_screenDefaultName != "")
            {
                string dispScrDefaultName = GetLangInfoText("DispScreenDefaultName", "显示屏");
                for (int i = 0; i < _screenFormList.Count; i++)
                {
                    if (_screenFormList[i].Text.Contains(_screenDefaultName))
                    {
                        string tempname = _screenFormList[i].Text.Replace(_screenDefaultName, dispScrDefaultName);
                        _screenFormList[i].Text = tempname;
                        if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                        {
                            _playProgramTab.TabPages[i].Text = tempname;
                        }
                        SysConfig.sysData.ScreenList[i].Name = tempname;
                    }
                }
                // Storing the new default lets the next language switch find the names this pass
                // produced.
                _screenDefaultName = dispScrDefaultName;
            }

            //更新当前的UI文件信息信息              
            SetCurrentUIFileInfo();
            // Only English ("en", "en-US") shows temperatures in Fahrenheit. Every other language uses Celsius.
            MediaItemPlayer.WeatherLang = SysConfig.sysData.Lang;
            // The test uses a prefix, so "en-GB" also gets Fahrenheit, while "es" or "zh-CN" gets
            // Celsius.
            if (SysConfig.sysData.Lang == "en" || SysConfig.sysData.Lang.StartsWith("en-"))
            {
                MediaItemPlayer.IsFahrenheitTemperature = true;
            }
            else
            {
                MediaItemPlayer.IsFahrenheitTemperature = false;
            }
            InitDoubleOperMenuItem();
            // The emergency window is relabelled first, then given each screen's title by index.
            // This has to follow the renaming above so it shows the renamed titles.
            _emergencyInsertCtrlFrm.UpdateLanguage(LangFilePath);
            for (int i = 0; i < _screenFormList.Count; i++)
            {
                _emergencyInsertCtrlFrm.AllEmergencyControlUC.UpdateScreenName(i, _screenFormList[i].Text);
            }

            _notifyCtrlFrm.UpdateLanguage(LangFilePath);
            // Saving here persists the new language state, including the screen names changed in
            // ScreenList above.
            SysConfig.SaveInfo();
        }

        #region 语言菜单
        
        //注册文件
        private void toolStripMenuItem_RegisterCodec_Click(object sender, EventArgs e)
        {
            // Runs RegisterFile.bat from the application folder through
            // RaisePrivilege.RegisterFile.
            RaisePrivilege.RegisterFile(Application.StartupPath + @"\RegisterFile.bat");
        }
        #endregion

        #region 菜单弹出事件

        #region 帮助文档
        //帮助文档
        private void toolStripMenuItem_HelpDoc_Click(object sender, EventArgs e)
        {
            // A help viewer that is still running is killed before a new one starts, so at most
            // one is open from this menu. The same Process object is then reused with new
            // StartInfo.
            if (_fileProcess != null)
            {
                if (!_fileProcess.HasExited)
                {
                    _fileProcess.Kill();
                }
            }
            if (_fileProcess == null)
            {
                _fileProcess = new Process();
            }
            try
            {
                // The manual file name starts with the language code, for example "en-SelmeTro
                // User Manual.chm" for "en".
                _fileProcess.StartInfo.FileName = Application.StartupPath + @"\Help\" + SysConfig.sysData.Lang + @"-SelmeTro User Manual.chm";
                // With a .chm path as FileName, Start opens the file in the viewer the system
                // associates with that file type.
                _fileProcess.Start();
            }
            catch (Exception ex)
            {
                // On failure (for example, no manual for this language), the object is dropped so
                // that the next click builds a fresh Process; the message is traced with
                // _errorTag.
                _fileProcess = null;
                Trace.WriteLine(_errorTag + ex.Message);
            }
        }
        #endregion
        #endregion

        #region 屏幕右键菜单相关
        private void contextMenuStrip_Screen_Opening(object sender, CancelEventArgs e)
        {
            // The font and enabled states are refreshed on every opening, so screens can be added
            // or deleted only while _bFileCanEdit is true.
            contextMenuStrip_Screen.Font = _formFont;
            toolStripMenuItem_AddScreen.Enabled = _bFileCanEdit;
            toolStripMenuItem_DeleteScreen.Enabled = _bFileCanEdit;
        }

        private void toolStripMenuItem_AddScreen_Click(object sender, EventArgs e)
        {
            int displayCount = GetScreenCount(0);

            ScreenInfo screenInfo = new ScreenInfo();   //确认新增时才真正添加显示窗
            // The default name is the localized screen text plus Count + 1, so with two screens
            // the new one gets the suffix 3.
            screenInfo.Name = GetLangInfoText("DispScreenDefaultName", "显示屏") + (_dspScreenInfList.Count + 1);
            using (Form_OneDisplaySetting dlg = new Form_OneDisplaySetting(screenInfo))
            {
                UpdateFontInLangEnvir(dlg);
                int screenCount = _dspScreenInfList.Count;
                // A cancelled dialog returns before any list changes, and the unused ScreenInfo is
                // discarded.
                if (dlg.ShowDialog() != DialogResult.OK)
                {
                    return;
                }

                // The screen is appended, as the monitor controller below is; the index
                // returned by AddScreen is used to insert into ScreenList,
                // which keeps the configuration list aligned with _dspScreenInfList.
                int screenIndex = AddScreen(_dspScreenInfList.Count);
                SysConfig.sysData.ScreenList.Insert(screenIndex, screenInfo);

                // The monitor view gets a controller only when it exists. It takes this screen's
                // players and the NotifyPlayerlist entry at screenIndex, so that list needs an
                // entry at that index by now.
                if (_monitorDisplay != null)
                {
                    MonitorDisplayControler ctrl = new MonitorDisplayControler(this, screenIndex);
                    ctrl.DisplayFrm = _dspScreenInfList[screenIndex].DisplayScreen;
                    ctrl.FilePlayer = _dspScreenInfList[screenIndex].RegularPlayerForList;
                    ctrl.NofityPlayer = _notifyCtrlFrm.NotifyPlayerlist[screenIndex];
                    ctrl.PlayerForInsertList = _dspScreenInfList[screenIndex].PlayerForInsertList;
                    ctrl.SignPlayerForList = _dspScreenInfList[screenIndex].SignPlayerForList;
                    ctrl.EmerInsertPlayer = _dspScreenInfList[screenIndex].EmergencyPlayer;
                    _monitorDisplay.AddMonitorDisplay(ctrl);
                }
                // The new screen gets an editor of the global PlayProgramMode, and its
                // PlayEditorType is set to the same value; any other mode leaves it without an
                // editor.
                UpdateScreenInfo(screenIndex);
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
                {
                    CreateEditUI(screenIndex, PlayProgramType.PlayList);
                    SetScreenEditType(screenIndex, PlayProgramType.PlayList);
                    _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramType.PlayList;
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    CreateEditUI(screenIndex, PlayProgramType.PlayProgram);
                    SetScreenEditType(screenIndex, PlayProgramType.PlayProgram);
                    _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramType.PlayProgram;
                    _playProgramTab.SelectedIndex = screenIndex;
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    CreateEditUI(screenIndex, PlayProgramType.SignPlayProgram);
                    SetScreenEditType(screenIndex, PlayProgramType.SignPlayProgram);
                    _dspScreenInfList[screenIndex].PlayEditorType = PlayProgramType.SignPlayProgram;
                }
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    _playProgramTab.SelectedIndex = screenIndex;
                }
            }
        }

        /// <summary>
        /// 设置显示窗参数
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_SetScreenInfo_Click(object sender, EventArgs e)
        {
            // The screen to edit is the selected tab in PlayProgram mode; with no tab selected,
            // nothing happens. In every other mode it is always screen 0.
            int screenIndex = 0;
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                if (this._playProgramTab.SelectedTab == null) return;
                screenIndex = _playProgramTab.SelectedIndex;
            }
            else screenIndex = 0;
            ReloadScreenFormInfo();

            // The dialog is given the configuration's own ScreenInfo entry for this index, and
            // UpdateScreenInfo applies the screen only on OK.
            ScreenInfo screenInfo = SysConfig.sysData.ScreenList[screenIndex];
            using (Form_OneDisplaySetting dlg = new Form_OneDisplaySetting(screenInfo))
            {
                UpdateFontInLangEnvir(dlg);
                // Resizing is controlled only for screen 0 while virtual sending runs.
                // ImageDataSource 1 locks the size, 0 follows _bFileCanEdit, and any other value
                // leaves the dialog's own default.
                if (_virtualSenderHandshaker.IsVirtualSendingRuning() && screenIndex == 0)
                {
                    if (_virtualSenderHandshaker.ImageDataSource == 1)
                    {
                        dlg.IsScreenCanChangeSize = false;
                    }
                    else if (_virtualSenderHandshaker.ImageDataSource == 0)
                    {
                        dlg.IsScreenCanChangeSize = _bFileCanEdit;
                    }
                }
                else
                { dlg.IsScreenCanChangeSize = _bFileCanEdit; }
            
                if (dlg.ShowDialog() == DialogResult.OK)
                {
                    this.UpdateScreenInfo(screenIndex);
                }
            }
        }

        /// <summary>
        /// 删除显示窗
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_DeleteScreen_Click(object sender, EventArgs e)
        {
            // The index returned by GetScreenCount(0) is the screen deleted below.
            int screenIndex = GetScreenCount(0);

            if (CustomMessageBox.ShowCustomMessageBox(this, GetLangInfoText("SureToDeleteScreen",
                                                                     "确定要删除该显示屏吗?"), "",
                                                                     MessageBoxButtons.YesNo) ==
                DialogResult.No)
                return;

            // Related lists are trimmed only when RemoveScreen succeeds, always at the same index,
            // so they stay aligned with _dspScreenInfList.
            if (RemoveScreen(screenIndex))
            {
                if (this._monitorDisplay != null)
                {
                    _monitorDisplay.RemoveMonitorDisplay(screenIndex);
                }
                SysConfig.sysData.ScreenList.RemoveAt(screenIndex);
                // AutoPlayprogramForScreen may be null or shorter than the screen list, so an
                // entry is removed only when one exists at that index.
                if (SysConfig.sysData.AutoPlayprogramForScreen != null &&
                    SysConfig.sysData.AutoPlayprogramForScreen.Count > screenIndex)
                {
                    SysConfig.sysData.AutoPlayprogramForScreen.RemoveAt(screenIndex);
                }
                SysConfig.SaveInfo();
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    // If the deleted tab was the last one, the selection moves to the first tab.
                    // With three tabs, deleting index 2 leaves TabCount 2, so tab 0 is selected.
                    if (screenIndex >= _playProgramTab.TabCount)
                    {
                        _playProgramTab.SelectedIndex = 0;
                    }
                }
            }
        }

        private void contextMenuStrip_Main_Opening(object sender, CancelEventArgs e)
        {
            // One visible screen is enough to offer "hide all". An empty ScreenList or all screens
            // hidden offers "show all".
            bool bHasVisibleScreen = false;
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
            {
                if (SysConfig.sysData.ScreenList[i].IsVisible)
                {
                    bHasVisibleScreen = true;
                    break;
                }
            }
            toolStripMenuItem_ShowHideDisplay.Text = bHasVisibleScreen ? GetLangInfoText("HideAllWindow", "隐藏全部窗口") : GetLangInfoText("ShowAllWindow", "显示全部窗口");
            bool bHasPlayProgramInPlay = IsHasPlayProgramInPlay();
            // Viewing play info is enabled only while IsHasPlayProgramInPlay reports something
            // playing.
            toolStripMenuItem_ViewPlayInfo.Enabled = bHasPlayProgramInPlay;
        }
        #endregion

        private void toolStripMenuItem_ViewPlayInfo_Click(object sender, EventArgs e)
        {

        }
        private void toolStripMenuItem_ShowHideDisplay_Click(object sender, EventArgs e)
        {
            // Shares the behaviour of the main menu's show/hide display item.
            toolStripMenuItem_ShowDispWindow_Click(sender, e);
        }

        private void toolStripMenuItem_PlayParamSetting_Click(object sender, EventArgs e)
        {
            // Shares the behaviour of the main menu's play setting item.
            toolStripMenuItem_PlaySetting_Click(sender, e);
        }

        private void toolStripMenuItem_RestartSetting_Click(object sender, EventArgs e)
        {
            // The restart settings are copied back and saved only on OK. The dialog is disposed in
            // both cases.
            // With a day unit of 1 the timer restarts at the time list's points: the dialog edits
            // the first of them.
            if (SysConfig.sysData.RestartTimeList == null)
            {
                SysConfig.sysData.RestartTimeList = new List<TimeSpan>();
            }
            // When dailyTimes is set it refers to the configuration's own list, so the writes
            // below change the saved list. With day unit 1 and times [08:00, 20:00], the dialog
            // shows 08:00, and choosing 06:30 gives [06:30, 20:00]. With day unit 2 only
            // RestartTime is used.
            List<TimeSpan> dailyTimes = SysConfig.sysData.RestartDayUnit <= 1 ? SysConfig.sysData.RestartTimeList : null;
            Form_RestartSetting dlg = new Form_RestartSetting();
            dlg.IsRestartAtTime = SysConfig.sysData.IsRestartAtTime;
            // An empty daily list falls back to RestartTime for the time shown.
            dlg.RestartTime = (dailyTimes != null && dailyTimes.Count > 0) ? dailyTimes[0] : SysConfig.sysData.RestartTime;
            UpdateFontInLangEnvir(dlg);
            if (dlg.ShowDialog() == DialogResult.OK)
            {
                SysConfig.sysData.IsRestartAtTime = dlg.IsRestartAtTime;
                SysConfig.sysData.RestartTime = dlg.RestartTime;
                if (dailyTimes != null)
                {
                    // An empty list first gets an entry, so the assignment to index 0 below cannot
                    // go out of range.
                    if (dailyTimes.Count == 0)
                    {
                        dailyTimes.Add(dlg.RestartTime);
                    }
                    dailyTimes[0] = dlg.RestartTime;
                }
                SysConfig.SaveInfo();
            }
            dlg.Dispose();
        }

        private void contextMenuStrip_Play_Opening(object sender, CancelEventArgs e)
        {
            // The buttons follow the emergency player of the screen under the context menu: while
            // playing it can be paused or stopped, and while paused it can be resumed or stopped.
            if (_curPlayerIndexForCMenu != -1)  //界面数组个数为0时为-1
            {
                // States other than Playing and Pause leave the menu items as they were.
                switch (_dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PlayState)
                {
                    case EmergencyPlayState.Playing:
                        {
                            toolStripMenuItem_ResumeEmerInsertPlay.Enabled = false;
                            toolStripMenuItem_PauseEmerInsertPlay.Enabled = true;
                            toolStripMenuItem_StopEmerInsertStop.Enabled = true;
                        }
                        break;
                    case EmergencyPlayState.Pause:
                        {
                            toolStripMenuItem_ResumeEmerInsertPlay.Enabled = true;
                            toolStripMenuItem_PauseEmerInsertPlay.Enabled = false;
                            toolStripMenuItem_StopEmerInsertStop.Enabled = true;
                        }
                        break;
                }
            }
        }

        private void toolStripMenuItem_CMS_Hide_Click(object sender, EventArgs e)
        {
            // Hiding also clears IsVisible in the configuration and saves it, so the screen stays
            // hidden after a restart. InitDoubleOperMenuItem then refreshes the related menu
            // items.
            if (_curPlayerIndexForCMenu >= 0)
            {
                _screenFormList[_curPlayerIndexForCMenu].Visible = false;
                SysConfig.sysData.ScreenList[_curPlayerIndexForCMenu].IsVisible = false;
                SysConfig.SaveInfo();
                InitDoubleOperMenuItem();
            }
        }

        private void toolStripMenuItem_StopEmerInsertStop_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)  //界面数组个数为0时为-1
            {
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.StopEmergencyInsertPlay();
            }
        }

        private void toolStripMenuItem_PauseEmerInsertPlay_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)  //界面数组个数为0时为-1
            {
                //为了修复菜单关闭不及时的问题
                contextMenuStrip_Play.Hide();
                // The 200 ms sleep runs on the UI thread, giving the hidden menu time to close
                // before the pause call runs.
                Thread.Sleep(200);
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.PauseEmergencyInsertPlay();
            }
        }

        private void toolStripMenuItem_ResumeEmerInsertPlay_Click(object sender, EventArgs e)
        {
            if (_curPlayerIndexForCMenu != -1)  //界面数组个数为0时为-1
            {
                // Resume calls StartEmergencyInsertPlay on the same player the pause stopped.
                _dspScreenInfList[_curPlayerIndexForCMenu].EmergencyPlayer.StartEmergencyInsertPlay();
            }
        }


        #region 主界面的大小变化事件
        private void menuStrip_Main_SizeChanged(object sender, EventArgs e)
        {
            // Acts only while the central panel has collapsed to zero height in a FixedDialog
            // window. The form is then resized so its client area fits the menu, tool and status
            // strips exactly.
            if (doubleBufferPanel_Main.Height == 0 && this.FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                // Strips of 24, 25 and 22 pixels give 71. With a client height of 60, Height grows
                // by 11; with 80, it shrinks by 9; at exactly 71, nothing changes.
                int temHeight = menuStrip_Main.Height + toolStrip_Main.Height + statusStrip_Main.Height;
                if (temHeight > this.ClientSize.Height)
                {
                    this.Height += temHeight - this.ClientSize.Height;
                    return;
                }

                if (temHeight < this.ClientSize.Height)
                {
                    this.Height -= this.ClientSize.Height - temHeight;
                    return;
                }
            }
        }
        #endregion

        private void toolStripMenuItem_Notification_Click(object sender, EventArgs e)
        {
            // The saved position is used only when flagged valid and when a rectangle of that
            // point and the form's current size passes IsFormLocationvalid. Otherwise the form
            // opens wherever its StartPosition puts it.
            if (SysConfig.sysData.IsNotificationFormLocationValid)
            {
                Rectangle formLocation = new Rectangle(SysConfig.sysData.NotificationFormLocation, _notifyCtrlFrm.Size);
                if (IsFormLocationvalid(formLocation))
                {
                    _notifyCtrlFrm.StartPosition = FormStartPosition.Manual;
                    _notifyCtrlFrm.Location = SysConfig.sysData.NotificationFormLocation;
                }
            }
            // A minimized window is restored before Show and BringToFront so the user can see it.
            if (_notifyCtrlFrm.WindowState == FormWindowState.Minimized)
            {
                this._notifyCtrlFrm.WindowState = FormWindowState.Normal;
            }
            UpdateFontInLangEnvir(_notifyCtrlFrm);
            _notifyCtrlFrm.Show();
            _notifyCtrlFrm.BringToFront();
        }

        private void toolStripMenuItem_EmergencyInsertPlay_Click(object sender, EventArgs e)
        {
            if (SysConfig.sysData.IsEmergencyFormLocationValid)
            {
                // Same placement rule as the notification window, using the saved emergency window
                // position.
                Rectangle formLocation = new Rectangle(SysConfig.sysData.EmergencyFormLocation, _emergencyInsertCtrlFrm.Size);
                if (IsFormLocationvalid(formLocation))
                {
                    _emergencyInsertCtrlFrm.StartPosition = FormStartPosition.Manual;
                    _emergencyInsertCtrlFrm.Location = SysConfig.sysData.EmergencyFormLocation;
                }
            }

            if (_emergencyInsertCtrlFrm.WindowState == FormWindowState.Minimized)
            {
                this._emergencyInsertCtrlFrm.WindowState = FormWindowState.Normal;
            }
            // Before showing, each screen is marked as able to take emergency playback only if
            // IsProgramFileInPlay reports a program file playing on it.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(i, IsProgramFileInPlay(i));
            }
            UpdateFontInLangEnvir(_emergencyInsertCtrlFrm);
            _emergencyInsertCtrlFrm.Show();
            _emergencyInsertCtrlFrm.BringToFront();
        }

        private void toolStripMenuItem_RemoteScreenManage_Click(object sender, EventArgs e)
        {
            if (SysConfig.sysData.IsScreenManageFormLocValid)
            {
                // Same placement rule as the other tool windows, using the saved screen manage
                // position.
                Rectangle formLocation = new Rectangle(SysConfig.sysData.ScreenManageFormLocation, _remoteScrManageFrm.Size);
                if (IsFormLocationvalid(formLocation))
                {
                    _remoteScrManageFrm.StartPosition = FormStartPosition.Manual;
                    _remoteScrManageFrm.Location = SysConfig.sysData.ScreenManageFormLocation;
                }
            }

            if (_remoteScrManageFrm.WindowState == FormWindowState.Minimized)
            {
                this._remoteScrManageFrm.WindowState = FormWindowState.Normal;
            }
            // The language and font are reapplied on every opening. OpenBackForm is called last,
            // after the window is shown.
            this._remoteScrManageFrm.UpdateLanguage(LangFilePath);
            this.UpdateFontInLangEnvir(_remoteScrManageFrm);
            this._remoteScrManageFrm.Show();
            this._remoteScrManageFrm.BringToFront();
            this._remoteScrManageFrm.OpenBackForm();    //远程屏幕管理框打开入口
        }

        //录象控制打开接口
        private List<DisplayTimeSegmentInfo> GetDisplayInfoForRecord()
        {
            // Only screens whose editor is a UC_PlayProgram with non-null PlayProgramData are
            // listed; play list screens give a null ucProgram and are left out. Each non-null
            // segment records its name, or "" when null, and its position j in PlayProgramData.
            List<DisplayTimeSegmentInfo> displayInfoList = new List<DisplayTimeSegmentInfo>();
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                DisplayTimeSegmentInfo displayInfo = new DisplayTimeSegmentInfo();
                DisplayScreenInfo screenInfo = _dspScreenInfList[i];

                if (screenInfo != null)
                {
                    DisplayForm displayForm = (screenInfo.DisplayScreen);
                    if (displayForm != null)
                    {
                        displayInfo.DisplayName = displayForm.Text;
                        displayInfo.DisplayIndex = displayForm.ScreenNo;
                        displayInfo.Region = new Rectangle(displayForm.Location, displayForm.Size);

                        UC_PlayProgram ucProgram = null;
                        UC_PlayList ucPlaylist = null;
                        if (screenInfo.PlayProgramEditUC.PlayEditorType == PlayProgramEidtorType.PlayList)//电子屏播放
                        {
                            ucPlaylist = screenInfo.PlayProgramEditUC as UC_PlayList;
                        }
                        else//媒体文件播放
                        {
                            ucProgram = screenInfo.PlayProgramEditUC as UC_PlayProgram;
                        }

                        if (ucProgram != null)
                        {
                            List<TimedPlaylistData> timePlaylistList = ucProgram.PlayProgramData;
                            if (timePlaylistList != null)
                            {
                                List<TimeSegmentTimeInfo> timeSegmentInfoList = new List<TimeSegmentTimeInfo>();
                                for (int j = 0; j < timePlaylistList.Count; j++)
                                {
                                    TimedPlaylistData timeSegment = timePlaylistList[j];
                                    if (timeSegment != null)
                                    {
                                        TimeSegmentTimeInfo segmentInfo = new TimeSegmentTimeInfo();
                                        // A segment counts as regular only when its TimeInf is a
                                        // TimeSegmentInfoOfPlaylist; any other TimeInf marks it
                                        // not regular.
                                        if (timeSegment.TimeInf is TimeSegmentInfoOfPlaylist)
                                        {
                                            segmentInfo.IsRegularSegment = true;
                                        }
                                        else
                                        {
                                            segmentInfo.IsRegularSegment = false;
                                        }

                                        segmentInfo.TimeSegment = timeSegment.Name;
                                        if (segmentInfo.TimeSegment == null)
                                        {
                                            segmentInfo.TimeSegment = "";
                                        }
                                        // j counts null entries too, so a segment keeps its
                                        // original position; with data [A, null, B], B gets index
                                        // 2.
                                        segmentInfo.TimeSegmentIndex = j;
                                        timeSegmentInfoList.Add(segmentInfo);

                                        // TimeSegmentInfoList is assigned only once a non-null
                                        // segment is found, so a screen whose segments are all
                                        // null keeps the list the new object started with.
                                        displayInfo.TimeSegmentInfoList = timeSegmentInfoList;
                                    }
                                }

                                displayInfoList.Add(displayInfo);
                            }
                        }
                    }
                }
            }

            return displayInfoList;
        }

        //录象控制菜单菜单
        private void toolStripMenuItem_RecordControl_Click(object sender, EventArgs e)
        {
            // A new record dialog is built on every click from the virtual sender's message proxy
            // and server path. It is disposed at the end of this handler.
            _recordControlFrm = new Form_RecordVideo(_virtualSenderHandshaker.MessageProxy, VirtualSenderHandshaker.ServerPath,
                                                        20);

            _recordControlFrm.PlaySpeciPlaylistEvent += new Form_RecordVideo.PlaySpeciPlaylistDelegate(form_Record_PlaySpeciPlaylistEvent);

            _recordControlFrm.GetTimeSegmentTimeEvent += new Form_RecordVideo.GetTimeSegmentTimeDelegate(form_Record_GetTimeSegmentTimeEvent);

            // The record dialog targets the screen index returned by GetScreenCount(0).
            _recordControlFrm.ScreenIndex = GetScreenCount(0);

            _recordControlFrm.UpdateLanguage(LangFilePath);

            _recordControlFrm.TimeDurationDic = GetTimeDurationDic();   //获取视频时长
            UpdateFontInLangEnvir(_recordControlFrm);

            // When virtual sending is not running, screenshots come from the first monitor
            // printer. The handler is removed before it is added, so repeated openings leave a
            // single subscription.
            bool bMonitorPrint = !_virtualSenderHandshaker.IsVirtualSendingRuning();
            if (bMonitorPrint)
            {
                _monitorScreenPrintList[0].BmploadCompletedEvent -= new Screenshots.BmploadCompletedDelegate(FormMain_BmploadCompletedEvent);
                _monitorScreenPrintList[0].BmploadCompletedEvent += new Screenshots.BmploadCompletedDelegate(FormMain_BmploadCompletedEvent);
                _monitorScreenPrintList[0].BeginPrintScreen();
            }
           
            // A saved record delay is restored only when RecordInfo exists; otherwise the dialog
            // keeps its own default.
            if (SysConfig.sysData.RecordInfo != null)
            {
                _recordControlFrm.RecordDelayTime = SysConfig.sysData.RecordInfo.RecordDelayTime;
            }

            // The dialog is modal, so everything below runs only after it closes.
            DialogResult dlgResult = _recordControlFrm.ShowDialog(this);
            // The pending play callback is cleared once the dialog closes, so a capture that
            // finishes later reports to no one; the capture begun above stops unless a monitor
            // view needs the monitor printer.
            _playRecordPlayCompleted = null;
            if (bMonitorPrint && _monitorDisplay == null)
            {
                _monitorScreenPrintList[0].EndPrintScreen();
            }
            // The record delay and the log settings are stored even if the dialog was cancelled,
            // so the next record window opens with them. RecordInfo is created on first use.
            if (SysConfig.sysData.RecordInfo == null)
            {
                SysConfig.sysData.RecordInfo = new RecordConfigInfo();
            }
            // The delay, the log flag, the log path and the scanner count are copied from the
            // dialog, whatever button closed it.
            SysConfig.sysData.RecordInfo.RecordDelayTime = _recordControlFrm.RecordDelayTime;
            SysConfig.sysData.RecordInfo.IsWriteToLog = _recordControlFrm.IsWriteToLogFile;
            SysConfig.sysData.RecordInfo.LogPath = _recordControlFrm.LogPath;
            SysConfig.sysData.RecordInfo.LogScanerCount = _recordControlFrm.ScanerCount;
            SysConfig.SaveInfo();
            // Both handlers are detached before Dispose, so the disposed dialog no longer holds
            // references to this form.
            _recordControlFrm.PlaySpeciPlaylistEvent -= new Form_RecordVideo.PlaySpeciPlaylistDelegate(form_Record_PlaySpeciPlaylistEvent);

            _recordControlFrm.GetTimeSegmentTimeEvent -= new Form_RecordVideo.GetTimeSegmentTimeDelegate(form_Record_GetTimeSegmentTimeEvent);
            _recordControlFrm.Dispose();
        }

        void FormMain_BmploadCompletedEvent()
        {
            // Does nothing unless a play callback is pending, so a screenshot finishing after the
            // record dialog cleared it is ignored.
            if (_playRecordPlayCompleted != null)
            {
                PlaySpeciResultArgs playerResult = null;
                // The printer whose Tag carries the result follows the sending mode: the screen
                // printer while virtual sending runs, otherwise the monitor printer. Black-image
                // detection is switched off on whichever is used.
                if (_virtualSenderHandshaker.IsVirtualSendingRuning())
                {
                    _screenPrinterList[0].DetectBmpIsBlack = false;

                    playerResult = _screenPrinterList[0].Tag as PlaySpeciResultArgs;
                }
                else 
                {
                    _monitorScreenPrintList[0].DetectBmpIsBlack = false;
                    // The monitor capture is ended here only when no monitor view needs it, the
                    // same rule used when the record dialog closes.
                    if (_monitorDisplay == null)
                    {
                        _monitorScreenPrintList[0].EndPrintScreen();
                    }
                    // The as cast gives null when Tag holds anything other than a
                    // PlaySpeciResultArgs, and that null is passed on.
                    playerResult = _monitorScreenPrintList[0].Tag as PlaySpeciResultArgs;
                }


                _playRecordPlayCompleted(null, playerResult);
                // Clearing after the call makes each pending callback fire at most once.
                _playRecordPlayCompleted = null;
            }
        }

        private void form_Record_GetTimeSegmentTimeEvent(object sender, ref TimeSegmentTimeArgs args)
        {
            // Screens are matched by their DisplayScreen.ScreenNo, not by list position. The loop
            // does not stop at a match, so if several screens share a number, the last one sets
            // the result.
            bool isFound = false;
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].DisplayScreen.ScreenNo == args.Screenindex)
                {
                    DisplayScreenInfo screenInfo = _dspScreenInfList[i];

                    if (screenInfo != null)
                    {
                        // Only in PlayList or PlayProgram mode is the editor used as a
                        // UC_PlayProgram. It returns the result and fills args.SegmentTime through
                        // the ref argument.
                        if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList || 
                            SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)//媒体文件播放
                        {
                            isFound = true;
                            UC_PlayProgram ucProgram = screenInfo.PlayProgramEditUC as UC_PlayProgram;
                            args.Result = ucProgram.GetTimeSegmentTime(args.SegmentIndex, ref args.SegmentTime);
                        }
                    }
                }
            }

            if (!isFound)
            {
                // -1 is reported when no screen has that number, or when the mode is
                // SignPlayProgram.
                args.Result = -1;
            }
        }
    }
}
