/*
 * Handles screen tab switching, creating, opening and saving play programs, and play, pause and
 * stop control for the main form's screens. Per-screen state lives in parallel lists indexed by
 * screen number: _dspScreenInfList holds each screen's editor, dispatcher and sign player,
 * _screenFormList its display form, _uC_ViewSchule its schedule view, and _playProgramTab has one
 * tab per screen. SysConfig.sysData.PlayProgramMode selects the play engine. List and program
 * modes read PlayProgramDispatcher.DispatchType, and sign mode reads the SignPlaylistPlayer state
 * of a UC_PlayList editor. Opening a file suspends the soft-dog registration and player monitoring
 * for the whole dialog and load sequence, and a finally block restores both.
 */
using System;
using System.Windows.Forms;
using System.IO;
using DevComponents.DotNetBar;
using System.Diagnostics;

using Nova.Dispatch;
using Nova.MediaItem;
using Nova.Players;
using SelmeTro;
using SelmeTro.UI;

using Nova.Assistant;

using Nova.ProcessInteraction;
using Nova.LCT;
using SelmeTro.Common;
using System.Drawing;
using SelmeTro.Net;
using Nova.PlayLog;

using Nova.FilePlayers;
using Nova.Windows.Forms;
using System.Resources;

namespace GallaRex
{
    using Nova.Equipment;                                  // 设备包括的基本功能类
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// Answers a mode query arriving over TCP with the configured PlayProgramMode and marks the
        /// request successful without any further check.
        /// </summary>
        private void OnTCPReceiver_DoScreenPlayProgramModeEvent(object sender, ScreenPlayProgramModeArgs args)
        {
            args.PlayProgramMode = SysConfig.sysData.PlayProgramMode;
            args.IsSuc = true;
        }

        private void playProgramTab_SelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedIndex is -1 when no tab is selected. The range check below then skips all
            // toolbar updates, but SetCurrentUIFileInfo at the end still runs.
            int index = _playProgramTab.SelectedIndex;
            // Mono selects a first tab as AddScreen inserts it, before the screen's lists hold it.
            if (index >= 0 && index < _screenFormList.Count)
            {
                // Every tab is reset to image 1 and only the selected tab gets image 0, so exactly
                // one tab carries the selected-screen image.
                for (int i = 0; i < _playProgramTab.TabPages.Count; i++)
                {
                    _playProgramTab.TabPages[i].ImageIndex = 1;
                }
                _playProgramTab.TabPages[index].ImageIndex = 0;
                // The loop acts only where i equals the selected index, so it syncs the toolbar to
                // that one screen's editor type and player state.
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (index == i)
                    {
                        // List and program editors turn the sign buttons off and build the play
                        // controls from the dispatcher's DispatchType.
                        if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayList
                            || _dspScreenInfList[i].PlayEditorType == PlayProgramType.PlayProgram)
                        {
                            SignButtonEnable(false);
                            InitPlayControl(_dspScreenInfList[index].PlayProgramDispatcher.DispatchType);
                        }
                        else if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.SignPlayProgram
                            && !_uC_ViewSchule[i].Visible
                            && !_dspScreenInfList[i].EmergencyPlayNoteUC.Visible)
                        {
                            // Sign editors turn the sign buttons on and build the play controls
                            // from the sign player's StateOfPlayer. Both sign branches make the
                            // same calls and differ only in the visibility conditions they test.
                            SignButtonEnable(true);
                            InitSignPlayControl(_dspScreenInfList[i].SignPlayerForList.StateOfPlayer);
                        }
                        else if (_dspScreenInfList[i].PlayEditorType == PlayProgramType.SignPlayProgram
                            && _uC_ViewSchule[i].Visible
                            || _dspScreenInfList[i].EmergencyPlayNoteUC.Visible)
                        {
                            SignButtonEnable(true);
                            InitSignPlayControl(_dspScreenInfList[i].SignPlayerForList.StateOfPlayer);

                        }
                        
                    }
                }
                // This count check protects against a schedule-view list that is shorter than the
                // screen list.
                if (_uC_ViewSchule.Count > index)
                {
                    // The schedule buttons follow the selected screen's schedule view.
                    if (_uC_ViewSchule[index].Visible)
                    {
                        SchedulButtonEnable(false);
                    }

                    else
                    {
                        SchedulButtonEnable(true);
                    }
                }
               
                SupportMedia(true);
                // The Play button is forced off while IsEmergencyInsertInPlay reports an emergency
                // insertion on this screen.
                if (IsEmergencyInsertInPlay(index))
                {
                    toolStripButton_Play.Enabled = false;
                }
                SetRefreshButtonState(index);
                // Brings the selected screen's display form to the front, then takes focus back to
                // the main form.
                _screenFormList[index].BringToFront();
                Focus();
            }
            SetCurrentUIFileInfo();
        }

        private void playProgramTab_MouseDown(object sender, MouseEventArgs e)
        {
            // The context menu opens only for a right-click on the tab that is already selected. A
            // right-click on another tab does not select it and shows no menu.
            if (e.Button == MouseButtons.Right && _playProgramTab.SelectedTab != null)					// 右击鼠标，弹出菜单
            {
                int selectIndex;
                Point tabPoint = new Point(e.X, e.Y);
                for (int i = 0; i < _playProgramTab.TabCount; i++)
                {
                    // Hit-tests each tab rectangle against the click point in tab-control
                    // coordinates.
                    if (_playProgramTab.GetTabRect(i).Contains(tabPoint))
                    {
                        selectIndex = i;
                        Trace.WriteLine(i.ToString());
                        if (selectIndex == _playProgramTab.SelectedIndex)
                        {
                            // With a single tab, Delete is hidden so at least one screen always
                            // remains.
                            if (_playProgramTab.TabCount < 2)
                            {
                                toolStripMenuItem_DeleteScreen.Visible = false;
                            }
                            else
                            {
                                toolStripMenuItem_DeleteScreen.Visible = true;
                            }

                            // Add is offered only below ten tabs. For example, 9 tabs show Add and
                            // 10 tabs hide it.
                            if (_playProgramTab.TabCount < 10)
                            {
                                toolStripMenuItem_AddScreen.Visible = true;
                            }
                            else
                            {
                                toolStripMenuItem_AddScreen.Visible = false;
                            }
                            contextMenuStrip_Screen.Show(_playProgramTab, e.Location);
                        }
                        Trace.WriteLine(e.Location.X + "," + e.Location.Y);
                    }
                }

            }

        }

        private void ToolStripMenuItem_NewSign_Click(object sender, EventArgs e)
        {
            // Each of the three New items passes a fixed program type to NewPlayProgram regardless
            // of the configured mode. The New split button uses SysConfig.sysData.PlayProgramMode
            // instead.
            NewPlayProgram(PlayProgramType.SignPlayProgram);
        }

        private void ToolStripMenuItem_Regular_Click(object sender, EventArgs e)
        {
            NewPlayProgram(PlayProgramType.PlayList);
        }

        private void ToolStripMenuItem_Profession_Click(object sender, EventArgs e)
        {
            NewPlayProgram(PlayProgramType.PlayProgram);
        }

        private void ToolStripMenuItem_EditModeSetting_Click(object sender, EventArgs e)
        {               
            #region 选择编辑模式

            Form_ConfigEditMode formEditMode = new Form_ConfigEditMode();
            UpdateFontInLangEnvir(formEditMode);

            // The dialog opens with the radio button for the current mode already selected.
            formEditMode.SetRadioButtonState(SysConfig.sysData.PlayProgramMode);
            if (formEditMode.ShowDialog() == DialogResult.OK)
            {
                PlayProgramType mode;
                // Maps the checked radio button to a mode. If none is checked, the mode falls back
                // to PlayProgram.
                if (formEditMode.radioButton_SimPlayProgram.Checked)
                {
                    mode = PlayProgramType.PlayList;
                }
                else if (formEditMode.radioButton_ProPlayProgram.Checked)
                {
                    mode = PlayProgramType.PlayProgram;
                }
                else if (formEditMode.radioButton_SignPlaylist.Checked)
                {
                    mode = PlayProgramType.SignPlayProgram;
                }
                else
                {
                    mode = PlayProgramType.PlayProgram;
                }

                // Choosing the mode already configured does nothing. Any change needs a confirmed
                // restart before it takes effect.
                if (mode != SysConfig.sysData.PlayProgramMode)
                {
                    if (CustomMessageBox.ShowCustomMessageBox(this,
                        GetLangInfoText("IsOkReStart", "确定要重启Studio?"),
                        GetLangInfoText("ThisNeedReStart", "此操作需要重启Studio"),
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        //询问是否存储
                        if (!_bExitWithoutSave && _bFileCanEdit)
                        {
                            // Each screen is offered a save in turn. A false result from any
                            // screen aborts the whole change, so the new mode is never written and
                            // no restart happens.
                            for (int i = 0; i < _dspScreenInfList.Count; ++i)
                            {
                                if (!SavePlaylistAndContinue(i))
                                    return;
                            }
                            SysConfig.sysData.LoadFileFolder = FileMediaCreator.FileDefaultDir;
                        }
                        // The new mode is written and persisted with SaveInfo before
                        // ReStartSoftware, so the restarted process can read it from the saved
                        // configuration.
                        SysConfig.sysData.PlayProgramMode = mode;
                        SysConfig.SaveInfo();
                        ReStartSoftware(mode, "");
                    }
                }
            }

            #endregion
        }

        private void toolStripSplitButton_New_ButtonClick(object sender, EventArgs e)
        {
            // Creates a new program of the type set in the configured mode.
            NewPlayProgram(SysConfig.sysData.PlayProgramMode);
        }

        private void toolStripButton_Open_Click(object sender, EventArgs e)
        {
            //设置焦点
            this.ActiveControl = button_GetFocus;
            // Menu/toolbar click handling is paused while the open sequence runs. Every return
            // inside the try block resets this flag to false first.
            _menuToolStripClicker.IsPauseDeal = true;

            IPlayProgramEditor playUC;
            //打开文件
            string fullName = "";
            // The target screen is the index from GetScreenCount(0). Its editor later receives the
            // loaded file.
            int screenIndex = GetScreenCount(0);

            // The soft dog and player monitoring are suspended during the dialogs and the load.
            // The finally block re-registers and restarts them on every exit path, early returns
            // included.
            if (_monitorBySoftDog != null)
            {
                _monitorBySoftDog.UnRegisterFromDog();
            }

            //暂停文件缩略图监控

            _playerMonitor.StopMonitorPlayer();
            try
            {
                //是否离开当前播放
                if (IsLeavePlayingAndContinue(screenIndex, false, false) == false)
                {
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }
                //是否保存当前的播放方案
                if (SavePlaylistAndContinue(screenIndex) == false)
                {
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }
                if (_bFileInSpecDir == true)                        // 如果只从指定的目录打开文件
                {
                    // In specific-directory mode, only files with PLAYFILE_EXTENSION from
                    // _specificDir are offered, whatever the configured mode.
                    using (Form_OpenFileInSpecificDir FormOpenFile = new Form_OpenFileInSpecificDir())
                    {
                        FormOpenFile.SpecificDir = _specificDir;      // 设置指定文件夹目录
                        FormOpenFile.FileExtension = PLAYFILE_EXTENSION;
                        if (FormOpenFile.ShowDialog() != DialogResult.OK)
                        {
                            _menuToolStripClicker.IsPauseDeal = false;
                            return;
                        }
                        fullName = FormOpenFile.SelectFileName;
                    }
                }
                else
                {
                    // The form is kept topmost while the dialog is shown and reset on both the
                    // cancel path and the OK path.
                    TopMost = true;
                    // List mode offers list files plus .sch, and program mode offers program files
                    // plus .sch. Sign mode offers only sign files. If the mode matches none of
                    // these, the filter set by an earlier call stays.
                    if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
                    {
                        openFileDialog_Open.Filter = GetLangInfoText("OpenFileType", "播放方案文件(或清单、排期)") + "|*" + PLAYLIST_EXTENSION + ";*.sch;";
                    }
                    else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                    {
                        openFileDialog_Open.Filter = GetLangInfoText("OpenFileType", "播放方案文件(或清单、排期)") + "|*" + PLAYFILE_EXTENSION + ";*.sch;";
                    }
                    else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                    {
                        openFileDialog_Open.Filter = GetLangInfoText("OpenFileType", "播放方案文件(或清单、排期)") + "|*" + SIGNPLAYFILE_EXTENSION + ";";
                    }
                    if (Directory.Exists(SysConfig.sysData.SaveFolder))
                    {
                        openFileDialog_Open.InitialDirectory = SysConfig.sysData.SaveFolder;
                    }

                    if (openFileDialog_Open.ShowDialog() != DialogResult.OK)
                    {
                        _menuToolStripClicker.IsPauseDeal = false;
                        TopMost = false;
                        return;
                    }
                    TopMost = false;
                    fullName = openFileDialog_Open.FileName;
                    // The chosen folder becomes the initial directory for later open and save
                    // dialogs, and it is persisted right away.
                    SysConfig.sysData.SaveFolder = Path.GetDirectoryName(fullName);
                    SysConfig.SaveInfo();
                }

                #region 读取文件

                string fileExt = Path.GetExtension(fullName);

                // 兼容旧版本
                bool bOldVersion = false;
                // Old-version handling applies only when the screen's editor is a UC_PlayProgram
                // in OldVersion UI mode. Any other editor type counts as not old.
                UC_PlayProgram tmpPrPlayUc = _dspScreenInfList[screenIndex].PlayProgramEditUC as UC_PlayProgram;
                if (tmpPrPlayUc != null)
                {
                    bOldVersion = (tmpPrPlayUc.UIMode == PlayProgramUIMode.OldVersion);
                }

                // In the current UI, any extension other than the program or sign extension needs
                // conversion into a new file the user names. For example, a .sch file is converted
                // by SchToPlayProgram into the chosen path, and that path is then loaded.
                if (!bOldVersion              
                    && fileExt != FormMain.PLAYFILE_EXTENSION
                    && fileExt != FormMain.SIGNPLAYFILE_EXTENSION)
                {
                    if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("FileNeedToConvert", "将要打开的为旧版本的文件,需要转换为当前格式，是否继续?"), "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                    {
                        _menuToolStripClicker.IsPauseDeal = false;
                        return;
                    }
                  
                    // 将要转成的格式
                    using (Form_ChooseFilePath FormChoosePath = new Form_ChooseFilePath())
                    {
                        UpdateFontInLangEnvir(FormChoosePath);
                        if (FormChoosePath.ShowDialog() != DialogResult.OK)
                        {
                            _menuToolStripClicker.IsPauseDeal = false;
                            return;
                        }

                        // Resets the sign buttons and media support for list and program editors
                        // before the conversion starts.
                        if (_dspScreenInfList[screenIndex].PlayEditorType == PlayProgramType.PlayList)
                        {
                            SignButtonEnable(false);
                            SupportMedia(true);
                        }
                        else if (_dspScreenInfList[screenIndex].PlayEditorType == PlayProgramType.PlayProgram)
                        {
                            SignButtonEnable(false);
                            SupportMedia(true);
                        }

                        
                        if (fileExt == PLAYLIST_EXTENSION)
                        {
                            // A list file is converted with PgstToPlayProgram. A failed conversion
                            // shows a message and cancels the open.
                            if (UC_PlayProgram.PgstToPlayProgram(fullName, FormChoosePath.FileName) == false)
                            {
                                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("ConvertFailed", "转存失败!"));
                                _menuToolStripClicker.IsPauseDeal = false;
                                return;
                            }
                        }
                       
                        if (fileExt == ".sch")
                        {

                            if (UC_PlayProgram.SchToPlayProgram(screenIndex, fullName, FormChoosePath.FileName) == false)
                            {
                                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("ConvertFailed", "转存失败!"));
                                _menuToolStripClicker.IsPauseDeal = false;
                                return;
                            }
                        }
                        // From here on, fullName points at the converted file, so the load below
                        // reads the new-format copy.
                        fullName = FormChoosePath.FileName;
                    }
                }
                else if (fileExt == ".sch" || fileExt == SIGNPLAYFILE_EXTENSION)
                {
                    // The old UI cannot load .sch or sign files and rejects them. It loads list
                    // and program files directly.
                    if (bOldVersion)
                    {
                        CustomMessageBox.ShowTopMostCustomMessageBox(this,
                                 GetLangInfoText("NotSupportFile", "不支持该格式!"));
                        _menuToolStripClicker.IsPauseDeal = false;
                        return;
                    }
                }

                // fileExt still holds the extension of the file the user picked, not of a
                // converted copy, so the button states follow the original file type.
                if (fileExt.Equals(PLAYLIST_EXTENSION))
                {
                    SignButtonEnable(false);
                    SupportMedia(true);
                }
                else if (fileExt.Equals(PLAYFILE_EXTENSION))
                {
                    SignButtonEnable(false);
                    SupportMedia(true);
                }
                else if (fileExt.Equals(SIGNPLAYFILE_EXTENSION))
                {
                    SignButtonEnable(true);
                    SupportMedia(true);
                }

                playUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
                // A failed load shows a message and returns. The finally block still restores
                // monitoring.
                if (playUC.LoadPlayProgram(fullName) == false)
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramLoadFailed", "播放方案加载失败!"));
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }
                
                // After a successful load, the screen location is updated, the file is added to
                // the recent list and menu, and the file info and refresh-button state are updated
                // for this screen.
                UpdateScreenLocation(screenIndex);

                RecordPlayProgram(fullName);
                RefreshRecentProgramMenu();
                SetCurrentUIFileInfo();

                SetRefreshButtonState(screenIndex);

                _menuToolStripClicker.IsPauseDeal = false;

                #endregion
            }
            finally
            {
                if (_monitorBySoftDog != null)
                {
                    _monitorBySoftDog.RegisterToDog((SysConfigData.SOFTWAREDOG));
                }

                _playerMonitor.StartMonitorPlayer();
            }
        }

        private void toolStripButton_Save_Click(object sender, EventArgs e)
        {
            //设置焦点
            this.ActiveControl = button_GetFocus;
            // Save targets the screen from GetScreenCount(0), while Save As picks its screen by
            // mode.
            int screenIndex = GetScreenCount(0);
            IPlayProgramEditor playEditUc = _dspScreenInfList[screenIndex].PlayProgramEditUC;

            // Only a program that already exists on disk is saved in place under its current name,
            // with the MD5 option. An unsaved program goes to Save As so the user can choose a
            // path.
            if (playEditUc.IsPlayProgramOnDisk)
            {
                if (playEditUc.SavePlayProgram(playEditUc.PlayProgramName, _bMd5CodeInPlayProgram))
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, SysConfig.sysData.ScreenList[screenIndex].Name + "--" +
                        GetLangInfoText("SavePlayProgramOK", "成功保存播放方案:")
                        + playEditUc.PlayProgramName);
                }
                else
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, SysConfig.sysData.ScreenList[screenIndex].Name + "--" +
                        GetLangInfoText("SavePlayProgramFailed", "保存播放方案失败!"));
                }
                // Refresh is enabled only in list and program modes. Sign mode leaves those
                // controls as they are.
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                    || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    toolStripButton_Refresh.Enabled = true;
                    toolStripMenuItem_Refresh.Enabled = true;
                }
                // Resets LoadFileFolder to the file media default directory and persists the
                // configuration.
                SysConfig.sysData.LoadFileFolder = FileMediaCreator.FileDefaultDir;
                SysConfig.SaveInfo();
            }
            else
            {
                toolStripButton_SaveAs_Click(sender, e);
            }
        }

        /// <summary>
        /// Saves one screen's program to a path the user chooses. In list and sign modes this is
        /// always screen 0. Program mode saves the selected tab's screen.
        /// </summary>
        private void toolStripButton_SaveAs_Click(object sender, EventArgs e)
        {
            //设置焦点
            this.ActiveControl = button_GetFocus;
            string fullName = "";
            int screenIndex = 0;

            // The specific-directory path uses GetScreenCount(0) as the screen and always
            // PLAYFILE_EXTENSION, whatever the mode.
            if (_bFileInSpecDir == true)                        // 如果只从指定的目录打开文件
            {
                screenIndex = GetScreenCount(0);
                using (Form_SetFileName FormOpenFile = new Form_SetFileName())
                {
                    FormOpenFile.SpecificDir = _specificDir;      // 设置指定文件夹目录
                    FormOpenFile.FileExtension = PLAYFILE_EXTENSION;
                    if (FormOpenFile.ShowDialog() != DialogResult.OK)
                    {
                        return;
                    }
                    fullName = FormOpenFile.FileFullName;
                }
            }
            else
            {
                // Each mode sets its own filter and default extension and clears the previous file
                // name. If the mode matches none of them, the screen stays 0 and the dialog keeps
                // its earlier filter.
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
                {
                    screenIndex = 0;
                    saveFileDialog_Save.Filter = GetLangInfoText("PlayListTitle", "播放方案(.pgst)") + "|*.pgst;";
                    saveFileDialog_Save.FileName = "";
                    saveFileDialog_Save.DefaultExt = "pgst";
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    screenIndex = _playProgramTab.SelectedIndex;
                    saveFileDialog_Save.Filter = GetLangInfoText("PlayProgramTitle", "播放方案(.plym)") + "|*" + PLAYFILE_EXTENSION + ";";
                    saveFileDialog_Save.FileName = "";
                    saveFileDialog_Save.DefaultExt = "plym";
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    screenIndex = 0;
                    saveFileDialog_Save.Filter = "播放方案(.splym)|*" + SIGNPLAYFILE_EXTENSION + ";";
                    saveFileDialog_Save.FileName = "";
                    saveFileDialog_Save.DefaultExt = "splym";
                }
                TopMost = true;
                if (Directory.Exists(SysConfig.sysData.SaveFolder))
                {
                    saveFileDialog_Save.InitialDirectory = SysConfig.sysData.SaveFolder;
                }

                if (saveFileDialog_Save.ShowDialog() != DialogResult.OK)
                {
                    TopMost = false;
                    return;
                }
                TopMost = false;
                fullName = saveFileDialog_Save.FileName;

                // The folder is remembered and persisted before the save is attempted, so a failed
                // save still changes the next dialog's initial directory.
                SysConfig.sysData.SaveFolder = Path.GetDirectoryName(fullName);
                SysConfig.SaveInfo();
            }

            IPlayProgramEditor playUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            // The MD5 flag is passed through so the editor can embed the code as configured.
            if (playUC.SavePlayProgram(fullName, _bMd5CodeInPlayProgram))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, SysConfig.sysData.ScreenList[screenIndex].Name + "--" +
                   GetLangInfoText("SavePlayProgramOK", "成功保存播放方案:")
                    + fullName);
                // Only a successful save adds the file to the recent list and enables Refresh in
                // list and program modes.
                RecordPlayProgram(fullName);
                RefreshRecentProgramMenu();
                SetCurrentUIFileInfo();

                //更新节目单可以刷新按钮状态
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                    || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    toolStripButton_Refresh.Enabled = true;
                    toolStripMenuItem_Refresh.Enabled = true;
                }
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, SysConfig.sysData.ScreenList[screenIndex].Name + "--" +
                    GetLangInfoText("SavePlayProgramFailed", "保存播放方案失败!"));
            }
        }

        private void toolStripMenuItem_Play_Click(object sender, EventArgs e)
        {
            int screenIndex = GetScreenCount(0);
            this.ActiveControl = button_GetFocus;
            IPlayProgramEditor playUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            bool bResume = false;
            bool bStart = false;

            // A preview must end before real playback. If the user declines, the preview keeps
            // running and the click does nothing.
            if (playUC.IsPreviewing)
            {
                if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SureToStopPreview", "确定要停止当前预览?"), "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                {
                    return;
                }
                playUC.StopPreview();
            }

            //播控模式
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                PlayProgramDispatcher playDispatch = _dspScreenInfList[screenIndex].PlayProgramDispatcher;
                if (playDispatch.DispatchType == DispatcherStatusType.DispatchPause)
                {
                    bResume = true;
                }
                else if (playDispatch.DispatchType == DispatcherStatusType.DispatchStop)
                {
                    bStart = true;
                }
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
            {
                // Sign mode reads the sign player of the UC_PlayList editor. Preview counts as
                // stopped, so playing from a preview starts fresh.
                UC_PlayList tmpPlayUC = playUC as UC_PlayList;
                SignPlaylistPlayer signPlayer = tmpPlayUC.SignPlayListPlayer;
                if (signPlayer.StateOfPlayer == PlayerState.Paused)
                {
                    bResume = true;
                }
                else if (signPlayer.StateOfPlayer == PlayerState.Stopped
                    || signPlayer.StateOfPlayer == PlayerState.Preview)
                {
                    bStart = true;
                }
            }
            if (bResume)	//播放方案暂停了
            {
                ResumePlay(screenIndex);
            }
            else if (bStart)
            {

                StartPlayResult result = StartPlay(screenIndex);
                // An empty program gets its own message, and any other non-OK result shows the
                // enum name as the reason. Both return before the timer and emergency settings
                // change.
                if (result == StartPlayResult.EmptyProgram)//方案为空
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
	                        GetLangInfoText("PlayProgramEmpty", "播放方案为空，请添加页面和媒体!"));
                    return;
                }
                else if (result != StartPlayResult.OK)
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("PlayProgramStartFailed", "播放启动失败!原因:") + result.ToString());

                    return;
                }
            }
            // The mini play-info timer runs only while playing; Pause and Stop turn it off.
            timer_UpdateMiniPlayInfo.Enabled = true;
            //重新获取所设置文件播放信息
            _windowPlayInfoDic.Clear();

            // Emergency insertion is allowed for this screen once playback runs. Stop withdraws
            // the permission.
            _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(screenIndex, true);
        }

        //页面设计时直接播放
        private bool StartRecordPlay(out string resStr)
        {
            resStr = "";
            this.ActiveControl = button_GetFocus;
            int screenIndex = GetScreenCount(0);
            IPlayProgramEditor playUC = _dspScreenInfList[screenIndex].PlayProgramEditUC;
            bool bResume = false;                               // 是否恢复播放
            bool bStart = false;                                // 是否启动播放

            // 如果就是预览，则先停止预览
            if (playUC.IsPreviewing)
            {
                // Unlike the Play button, this stops a running preview without asking.
                playUC.StopPreview();
            }

            //播控模式
            StartPlayResult result = StartPlayResult.Failure;


            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                UC_PlayProgram tmpPlayUC = (UC_PlayProgram)_dspScreenInfList[screenIndex].PlayProgramEditUC;
                // Recording a single page plays a temporary playlist. The page's duration is
                // looked up first by time caption and then by page caption, and a total of 0 ms
                // means the page has no content, so the call aborts.
                if (_recordControlFrm.RecordType == RecordTypeEnum.RecordPage)
                {
                    tmpPlayUC.BPlayTempPlylist = true;
                    string sTimeCaption = _recordControlFrm.RecordTimeName;
                    string sPageCaption = _recordControlFrm.RecordPageName;
                    if (_recordControlFrm.TimeDurationDic[sTimeCaption][sPageCaption].TotalMilliseconds == 0)
                    {
                        CustomMessageBox.ShowTopMostCustomMessageBox(this,
                          GetLangInfoText("PlayRecordPageEmpty", "录制页面无播放内容，请添加播放媒体!"));
                        return false;
                    }
                    // Builds the temporary playlist from that time and page before dispatcher
                    // state is checked.
                    tmpPlayUC.GetTemptimePlylistDataList(sTimeCaption, sPageCaption);
                }
                PlayProgramDispatcher playDispatch = _dspScreenInfList[screenIndex].PlayProgramDispatcher;
                if (playDispatch.DispatchType == DispatcherStatusType.DispatchPause)
                {
                    bResume = true;
                }
                else if (playDispatch.DispatchType == DispatcherStatusType.DispatchStop)
                {
                    bStart = true;
                }
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
            {
                UC_PlayList tmpPlayUC = (UC_PlayList)_dspScreenInfList[screenIndex].PlayProgramEditUC;
                if (_recordControlFrm.RecordType == RecordTypeEnum.RecordPage)
                {
                    tmpPlayUC.BPlayTempPlylist = true;
                    // In sign mode, the record page name is a 1-based page number. For example,
                    // "3" gives TempPlayPageIndex 2. Convert.ToInt32 throws on text that is not a
                    // number.
                    tmpPlayUC.TempPlayPageIndex = Convert.ToInt32(_recordControlFrm.RecordPageName) - 1;
                }

                UC_PlayList playList = playUC as UC_PlayList;
                SignPlaylistPlayer signPlayer = playList.SignPlayListPlayer;
                if (signPlayer.StateOfPlayer == PlayerState.Paused)
                {
                    bResume = true;
                }
                else if (signPlayer.StateOfPlayer == PlayerState.Stopped
                    || signPlayer.StateOfPlayer == PlayerState.Preview)
                {
                    bStart = true;
                }
            }
            // Resume and start follow the same rules as the Play button. The method also returns
            // true when neither applies, and it leaves emergency permission unchanged.
            if (bResume)	//播放方案暂停了
            {
                ResumePlay(screenIndex);
            }
            else if (bStart)
            {
                result = StartPlay(screenIndex);
                if (result == StartPlayResult.EmptyProgram)	//方案为空
                {

                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("PlayProgramEmpty", "播放方案为空，请添加页面和媒体!"));

                    return false;
                }
                else if (result != StartPlayResult.OK)
                {
                    // Unlike the Play button, a failed start reports no reason here and returns
                    // false to the caller.
                    CustomMessageBox.ShowTopMostCustomMessageBox(this,
                        GetLangInfoText("PlayProgramStartFailed", "播放启动失败!"));
                    return false;
                }
            }
            timer_UpdateMiniPlayInfo.Enabled = true;
            //重新获取所设置文件播放信息
            _windowPlayInfoDic.Clear();
            return true;
        }

        private void toolStripMenuItem_Pause_Click(object sender, EventArgs e)
        {
            int screenIndex = GetScreenCount(0);
            PausePlay(screenIndex);
            // Stops the mini play-info timer so it does not update while paused.
            timer_UpdateMiniPlayInfo.Enabled = false;
        }

        private void toolStripMenuItem_Stop_Click(object sender, EventArgs e)
        {
            int screenIndex = GetScreenCount(0);
            this.ActiveControl = button_GetFocus;
            StopPlay(screenIndex);
            timer_UpdateMiniPlayInfo.Enabled = false;

            // Withdraws emergency insertion for this screen, then repaints the form.
            _emergencyInsertCtrlFrm.AllEmergencyControlUC.SetIsCanEmergencyPlay(screenIndex, false);
            Refresh();
        }

        private void toolStripButton_Apply_Click(object sender, EventArgs e)
        {
            // Apply stops the current screen and then plays it, so the screen leaves pause or
            // playback and starts again. The preview prompt in Play can still appear.
            toolStripMenuItem_Stop_Click(this, e);
            toolStripMenuItem_Play_Click(this, e);
        }

        private void toolStripMenuItem_PlayAll_Click(object sender, EventArgs e)
        {
            bool bResume = false;                               // 是否恢复播放
            bool bStart = false;                                // 是否启动播放
            for (int i = 0; i < _dspScreenInfList.Count; ++i)
            {
                // The flags are reset for each screen so one screen's state cannot trigger a
                // resume or start on the next.
                bResume = false;
                bStart = false;
                IPlayProgramEditor playUC = _dspScreenInfList[i].PlayProgramEditUC;
                //播控模式
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                    || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    PlayProgramDispatcher playDispatch = _dspScreenInfList[i].PlayProgramDispatcher;
                    // Screens without a dispatcher, or in sign mode without a sign player, are
                    // skipped.
                    if (playDispatch != null)
                    {
                        if (playDispatch.DispatchType == DispatcherStatusType.DispatchPause)
                        {
                            bResume = true;
                        }
                        else if (playDispatch.DispatchType == DispatcherStatusType.DispatchStop)
                        {
                            bStart = true;
                        }
                    }
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    SignPlaylistPlayer signPlayer = ((UC_PlayList)_dspScreenInfList[i].PlayProgramEditUC).SignPlayListPlayer;
                    if (signPlayer != null)
                    {
                        // Paused and stopped are separate states, so at most one of these two
                        // flags is set even with independent ifs.
                        if (signPlayer.StateOfPlayer == PlayerState.Paused)
                        {
                            bResume = true;
                        }
                        if (signPlayer.StateOfPlayer == PlayerState.Stopped
                            || signPlayer.StateOfPlayer == PlayerState.Preview)
                        {
                            bStart = true;
                        }
                    }

                }
                if (bResume)	//播放方案暂停了
                {
                    ResumePlay(i);
                }
                else if (bStart)
                {
                    // Previews are stopped without asking, and StartPlay results are not reported.
                    // The timer and emergency permission are not changed here.
                    if (playUC.IsPreviewing)
                    {
                        playUC.StopPreview();
                    }
                    StartPlay(i);
                }
            }
        }

        private void toolStripMenuItem_PauseAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _dspScreenInfList.Count; ++i)
            {
                PlayProgramDispatcher playDispatch = _dspScreenInfList[i].PlayProgramDispatcher;
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                    || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    if (playDispatch != null)
                    {
                        // Only screens that are currently playing are paused, so paused or stopped
                        // screens are left as they are. The mini-info timer is not touched.
                        if (playDispatch.DispatchType == DispatcherStatusType.DispatchPlay)
                        {
                            PausePlay(i);
                        }
                    }
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    SignPlaylistPlayer signPlayer = ((UC_PlayList)_dspScreenInfList[i].PlayProgramEditUC).SignPlayListPlayer;
                    if (signPlayer != null)
                    {
                        if (signPlayer.StateOfPlayer == PlayerState.Playing)
                        {
                            PausePlay(i);
                        }
                    }
                }
            }
        }

        private void toolStripMenuItem_StopAll_Click(object sender, EventArgs e)
        {
            for (int i = 0; i < _dspScreenInfList.Count; ++i)
            {
                PlayProgramDispatcher playDispatch = _dspScreenInfList[i].PlayProgramDispatcher;
                #region 判断

                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList
                    || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    if (playDispatch != null)
                    {
                        // Any list or program screen whose dispatcher is not already stopped is
                        // stopped, paused ones included.
                        if (playDispatch.DispatchType != DispatcherStatusType.DispatchStop)
                        {
                            StopPlay(i);
                        }
                    }
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    SignPlaylistPlayer signPlayer = ((UC_PlayList)_dspScreenInfList[i].PlayProgramEditUC).SignPlayListPlayer;
                    if (signPlayer != null)
                    {
                        // Sign screens count as stopped in both Stopped and Preview, so a preview
                        // is left running. Unlike Stop, this handler does not change the timer or
                        // emergency permission.
                        if ((signPlayer.StateOfPlayer != PlayerState.Stopped) &&
                            (signPlayer.StateOfPlayer != PlayerState.Preview))
                        {
                            StopPlay(i);
                        }
                    }
                }

                #endregion
            }
        }
    }
}
