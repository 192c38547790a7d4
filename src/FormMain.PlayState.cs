/*
 * Keeps the main form's play controls, prompts and window placement in step with playback on each
 * display screen. Before an action replaces or reloads a screen's play program, the save prompt
 * and the stop-play-and-preview prompt decide whether that action may go ahead. Toolbar and menu
 * items are switched by the dispatcher status for playlist and program editors, and by the player
 * state for sign editors. Loops over the screens report whether any of them is playing, previewing
 * or running an emergency insert, restart active dispatchers, and push player settings from
 * SysConfig. The rest moves the main window off the display screen forms, either by searching for
 * a free spot or by letting the user click a spot with a temporary system cursor and a mouse hook.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;

using DevComponents.DotNetBar;

using Nova.Dispatch;
using Nova.FilePlayers;
using Nova.Players;

using Nova.Runtime.InteropServices;
using SelmeTro;
using SelmeTro.Common;
using SelmeTro.UI;
using SelmeTro.Player;
using Nova.Windows.Forms;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        #region 成员函数

        #region 播放方案编辑界面关联函数
        /// <summary>
        /// 保存当前的播放方案，并继续进行下一步操作
        /// 如果点击了取消或保存失败，则返回false
        /// </summary>
        private bool SavePlaylistAndContinue(int screenIndex)
        {
            // Returns false when the user picks Cancel or the save fails, so the caller stops and
            // the program is kept. Answering No and cancelling the file dialog return true.
            IPlayProgramEditor ppEditUc = _dspScreenInfList[screenIndex].PlayProgramEditUC;

            // An unchanged program has nothing to save, so the caller may go ahead without asking.
            if (!ppEditUc.IsPlayProgramChanged)
            {
                return true;
            }

            // A new program that was never saved and has no content is dropped without asking.
            if (!ppEditUc.IsPlayProgramOnDisk && ppEditUc.IsPlayProgramEmtpy())
            {
                return true;
            }

            // Both messages start with the screen name from SysConfig.sysData.ScreenList at
            // screenIndex, so that list is expected to line up with _dspScreenInfList. A program
            // already on disk is named in the message. A new one only gets the question.
            string strWarning = "";
            if (ppEditUc.IsPlayProgramOnDisk)
            {
                strWarning = SysConfig.sysData.ScreenList[screenIndex].Name + "--" + GetLangInfoText("PlayProgram", "播放方案:") +
                                ppEditUc.PlayProgramName + "," + GetLangInfoText("IsSaveChange", "内容被更改，是否保存?");
            }
            else
            {
                strWarning = SysConfig.sysData.ScreenList[screenIndex].Name + "--" + GetLangInfoText("IsSaveNewPlayProgram", "是否保存当前新建播放方案:?");
            }

            // Yes saves, No skips the save and falls through to the final true, and Cancel stops
            // the caller.
            DialogResult result = CustomMessageBox.ShowTopMostCustomMessageBox(this, strWarning, "", MessageBoxButtons.YesNoCancel, MessageBoxIconType.Question);

            if (result == DialogResult.Cancel)
            {
                return false;
            }

            if (result == DialogResult.Yes)
            {
                // A program already on disk is written back under its current name. The
                // _bMd5CodeInPlayProgram flag is passed to every save in this method.
                if (ppEditUc.IsPlayProgramOnDisk)
                { 
                    //保存播放方案文件
                    if (!ppEditUc.SavePlayProgram(ppEditUc.PlayProgramName, _bMd5CodeInPlayProgram))
                    {
                        // The user sees the failure and the caller is stopped, so the unsaved
                        // changes stay in the editor.
                        CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                        return false;
                    }
                }
                else
                {
                    string strFileName = "";

                    // With _bFileInSpecDir set, the user only picks a name inside _specificDir,
                    // and the extension is PLAYFILE_EXTENSION whatever the play mode.
                    if (_bFileInSpecDir)
                    {
                        using (Form_SetFileName frm = new Form_SetFileName())
                        {
                            frm.SpecificDir = _specificDir;
                            frm.FileExtension = PLAYFILE_EXTENSION;

                            if (frm.ShowDialog() != DialogResult.OK)
                            {
                                return true;
                            }

                            strFileName = frm.FileFullName;
                        }
                    }
                    else
                    {
                        #region 弹出一个另存为对话框

                        // The form is top-most only while the save dialog is open, and it is reset
                        // on both the cancel path and the OK path.
                        this.TopMost = true;

                        // Clearing FileName keeps a name from an earlier save from being offered
                        // again.
                        this.saveFileDialog_Save.FileName = "";
                        // The filter follows the play mode: PlayList gives PLAYLIST_EXTENSION,
                        // PlayProgram gives PLAYFILE_EXTENSION, and any other mode gives
                        // SIGNPLAYFILE_EXTENSION. Each filter has the form "description|*ext;".
                        if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
                        {
                            this.saveFileDialog_Save.Filter = 
                                GetLangInfoText("SimplePlayProgramTitle", "播放方案(.pgst)") + "|*" + PLAYLIST_EXTENSION + ";";
                        }
                        else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                        {
                            this.saveFileDialog_Save.Filter =
                                GetLangInfoText("PlayProgramTitle", "播放方案(.plym)") + "|*" + PLAYFILE_EXTENSION + ";";
                        }
                        else
                        {
                            this.saveFileDialog_Save.Filter =
                                GetLangInfoText("SignPlayProgramTitle", "播放方案(.splym)") + "|*" + SIGNPLAYFILE_EXTENSION + ";";
                        }

                        if (this.saveFileDialog_Save.ShowDialog() != DialogResult.OK)
                        {
                            this.TopMost = false;
                            return true;
                        }

                        this.TopMost = false;

                        strFileName = this.saveFileDialog_Save.FileName;
                        #endregion
                    }

                    // The new program is saved under the chosen full path, with the same failure
                    // handling as the on-disk case.
                    if (!ppEditUc.SavePlayProgram(strFileName, _bMd5CodeInPlayProgram))
                    {
                        CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SaveFailed", "保存失败!"));
                        return false;
                    }
                }
            }

            // Reached after a successful save or after No.
            return true;
        }
          /// <summary>
        /// 初始化播放控制部件
        /// </summary>
        /// <param name="type"></param>
        private void InitPlayControl(DispatcherStatusType type)
        {
            // Status types other than these three leave the controls as they are. While dispatching
            // the play button is hidden and pause and stop are live. When paused the play button
            // shows and pause is disabled.
            switch (type)
            {
                // The Apply button is visible only while dispatching. Pause and stop hide it
                // again.
                case DispatcherStatusType.DispatchPlay:
                    {
                        toolStripButton_Play.Visible = false;
                        toolStripMenuItem_Play.Enabled = false;
                        toolStripButton_Apply.Visible = true;
                        toolStripButton_Pause.Enabled = true;
                        toolStripMenuItem_Pause.Enabled = true;
                        toolStripMenuItem_Stop.Enabled = true;
                        toolStripButton_Stop.Enabled = true;
                        break;
                    }
                // The stop button stays enabled so a paused dispatch can still be ended.
                case DispatcherStatusType.DispatchPause:
                    {
                        toolStripButton_Play.Visible = true;
                        toolStripButton_Apply.Visible = false;
                        toolStripMenuItem_Play.Enabled = true;
                        toolStripButton_Pause.Enabled = false;
                        toolStripMenuItem_Pause.Enabled = false;
                        toolStripMenuItem_Stop.Enabled = true;
                        toolStripButton_Stop.Enabled = true;
                        break;
                    }
                // Once stopped there is nothing to pause or stop, so play is the only action left
                // enabled.
                case DispatcherStatusType.DispatchStop:
                    {
                        toolStripButton_Play.Visible = true;
                        toolStripButton_Apply.Visible = false;
                        toolStripMenuItem_Play.Enabled = true;
                        toolStripButton_Pause.Enabled = false;
                        toolStripMenuItem_Pause.Enabled = false;
                        toolStripMenuItem_Stop.Enabled = false;
                        toolStripButton_Stop.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// 初始化签名机播放控制部件
        /// </summary>
        /// <param name="type"></param>
        private void InitSignPlayControl(PlayerState type)
        {
            // Refresh is made visible and hidden together with the play button, visible only in
            // the two playing states. States not listed leave every control unchanged.
            switch (type)
            {
                // Preview (button and menu item) is disabled in the two playing states, in which
                // Refresh is enabled, and enabled in the others.
                case PlayerState.Playing:
                    {
                        toolStripButton_Play.Visible = false;
                        toolStripButton_Refresh.Visible = true;
                        toolStripMenuItem_Play.Enabled = false;
                        toolStripButton_Pause.Enabled = true;
                        toolStripMenuItem_Pause.Enabled = true;
                        toolStripMenuItem_Stop.Enabled = true;
                        toolStripButton_Stop.Enabled = true;
                        toolStripButton_Preview.Enabled = false;
                        toolStripMenuItem_Preview.Enabled = false;
                        toolStripButton_Refresh.Enabled = true;
                        toolStripMenuItem_Refresh.Enabled = true;
                        break;
                    }
                // Playing on the sending card gets exactly the same controls as Playing.
                case PlayerState.PlayingInSendCard:
                    {
                        toolStripButton_Play.Visible = false;
                        toolStripButton_Refresh.Visible = true;
                        toolStripMenuItem_Play.Enabled = false;
                        toolStripButton_Pause.Enabled = true;
                        toolStripMenuItem_Pause.Enabled = true;
                        toolStripMenuItem_Stop.Enabled = true;
                        toolStripButton_Stop.Enabled = true;
                        toolStripButton_Preview.Enabled = false;
                        toolStripMenuItem_Preview.Enabled = false;
                        toolStripButton_Refresh.Enabled = true;
                        toolStripMenuItem_Refresh.Enabled = true;
                        break;
                    }
                // Paused differs from Stopped and Error only in leaving stop enabled.
                case PlayerState.Paused:
                    {
                        toolStripButton_Play.Visible = true;
                        toolStripButton_Refresh.Visible = false;
                        toolStripMenuItem_Play.Enabled = true;
                        toolStripButton_Pause.Enabled = false;
                        toolStripMenuItem_Pause.Enabled = false;
                        toolStripMenuItem_Stop.Enabled = true;
                        toolStripButton_Stop.Enabled = true;
                        toolStripButton_Preview.Enabled = true;
                        toolStripMenuItem_Preview.Enabled = true;
                        toolStripButton_Refresh.Enabled = false;
                        toolStripMenuItem_Refresh.Enabled = false;
                        break;
                    }
                case PlayerState.Stopped:
                    {
                        toolStripButton_Play.Visible = true;
                        toolStripButton_Refresh.Visible = false;
                        toolStripMenuItem_Play.Enabled = true;
                        toolStripButton_Pause.Enabled = false;
                        toolStripMenuItem_Pause.Enabled = false;
                        toolStripMenuItem_Stop.Enabled = false;
                        toolStripButton_Stop.Enabled = false;
                        toolStripButton_Preview.Enabled = true;
                        toolStripMenuItem_Preview.Enabled = true;
                        toolStripButton_Refresh.Enabled = false;
                        toolStripMenuItem_Refresh.Enabled = false;
                        break;
                    }
                // An error leaves the same controls as Stopped, so the user can try to play or
                // preview again.
                case PlayerState.Error:
                    {
                        toolStripButton_Play.Visible = true;
                        toolStripButton_Refresh.Visible = false;
                        toolStripMenuItem_Play.Enabled = true;
                        toolStripButton_Pause.Enabled = false;
                        toolStripMenuItem_Pause.Enabled = false;
                        toolStripMenuItem_Stop.Enabled = false;
                        toolStripButton_Stop.Enabled = false;
                        toolStripButton_Preview.Enabled = true;
                        toolStripMenuItem_Preview.Enabled = true;
                        toolStripButton_Refresh.Enabled = false;
                        toolStripMenuItem_Refresh.Enabled = false;
                        break;
                    }
            }
        }

        /// <summary>
        /// 设置按钮状态
        /// </summary>
        private void SetRefreshButtonState(int tabIndex)
        {
            // An index past the end of the list leaves the buttons unchanged. Negative indexes are
            // not checked.
            if (tabIndex >= _dspScreenInfList.Count) return;
            // Only playlist and program editors are handled here. For sign editors the refresh
            // controls are left as InitSignPlayControl set them.
            if (_dspScreenInfList[tabIndex].PlayEditorType == PlayProgramType.PlayList ||
                _dspScreenInfList[tabIndex].PlayEditorType == PlayProgramType.PlayProgram)
            {
                // A screen without an editor leaves the buttons unchanged.
                if (_dspScreenInfList[tabIndex].PlayProgramEditUC == null) return;
                // Refresh is enabled only for a program that has a file on disk. A new, unsaved
                // program gets it disabled.
                if (_dspScreenInfList[tabIndex].PlayProgramEditUC.IsPlayProgramOnDisk)
                {
                    toolStripButton_Refresh.Enabled = true;
                    toolStripMenuItem_Refresh.Enabled = true;
                }
                else
                {
                    toolStripButton_Refresh.Enabled = false;
                    toolStripMenuItem_Refresh.Enabled = false;
                }
            }
            return;
        }

        /// <summary>
        /// 检查当前是否正在播放播放方案
        /// </summary>
        /// <returns></returns>
        private bool IsHasPlayProgramInPlay()
        {
            // In PlayProgram mode this is the tab count. In any other mode it is 1, so only screen
            // 0 is checked.
            int nScreenCnt = GetScreenCount(1);

            for (int i = 0; i < nScreenCnt; i++)
            {
                // The first playing screen ends the search.
                if (IsProgramFileInPlay(i))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查当前是否预览
        /// </summary>
        /// <returns></returns>
        private bool IsHasPlayProgramInPreview()
        {
            // Uses the same screen count as IsHasPlayProgramInPlay: all tabs in PlayProgram mode,
            // otherwise only screen 0.
            int nScreenCnt = GetScreenCount(1);

            for (int i = 0; i < nScreenCnt; i++)
            {
                // The first previewing screen ends the search.
                if (IsPlayProgramInPreview(i))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 检查是否有紧急插播
        /// </summary>
        /// <returns></returns>
        private bool IsHasEmergencyInsertPlay()
        {
            // Uses the same screen count as the play and preview checks.
            int nScreenCnt = GetScreenCount(1);

            for (int i = 0; i < nScreenCnt; i++)
            {
                // The first screen with an emergency insert ends the search.
                if (IsEmergencyInsertInPlay(i))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// 获取屏幕个数
        /// </summary>
        private int GetScreenCount(int index)
        {
            int nScreenCnt = 0;

            //节目模式
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                // With 0 the selected tab's screen index; with 1 (the "any screen" loops) the
                // count of screens. In other modes the argument is returned, so a count of 1
                // checks only screen 0.
                nScreenCnt = index == 0 ? _playProgramTab.SelectedIndex : _playProgramTab.TabCount;
            }
            else
            {
                nScreenCnt = index;
            }

            return nScreenCnt;
        }
        /// <summary>
        /// 播放方案是否正在播放
        /// </summary>
        private bool IsProgramFileInPlay(int screenIndex)
        {
            // No bounds or null check here. The caller must pass an index below
            // _dspScreenInfList.Count whose editor is set.
            if (_dspScreenInfList[screenIndex].PlayProgramEditUC.IsPlaying)
            {
                return true;
            }
            return false;
        }

        private bool IsEmergencyInsertInPlay(int screenIndex)
        {
            // This check is bounds-guarded, so an index past the list returns false. Any emergency
            // player state other than Stop counts as playing.
            if (_dspScreenInfList.Count > screenIndex &&
                _dspScreenInfList[screenIndex].EmergencyPlayer.PlayState != EmergencyPlayState.Stop)
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// 播放方案在预览
        /// </summary>
        private bool IsPlayProgramInPreview(int screenIndex)
        {
            // Like IsProgramFileInPlay, this needs a valid index and a non-null editor.
            return _dspScreenInfList[screenIndex].PlayProgramEditUC.IsPreviewing;
        }

        /// <summary>
        /// 是否离开播放和预览状态
        /// </summary>
        private bool IsLeavePlayingAndContinue(int screenIndex, bool bRefresh, bool bStopWithOutAsk)
        {
            // Preview is handled first and playback second. If the user answers No to the playback
            // question, a preview stopped in the first step stays stopped even though the method
            // returns false.
            DisplayScreenInfo dspInfo = _dspScreenInfList[screenIndex];
            IPlayProgramEditor ppEditUc = dspInfo.PlayProgramEditUC;

            #region 是否在预览并在预览时是否继续进行后续操作
            string strWarning = "";
            // bRefresh only picks the wording, telling the user whether the preview will be
            // restarted after a refresh or simply stopped.
            if (ppEditUc.IsPreviewing)
            {
                if (bRefresh)
                {
                    strWarning = GetLangInfoText("SureToStopPreviewWhenRefresh", "刷新播放方案后会重新启动预览，确定要刷新吗?");
                }
                else
                {
                    strWarning = GetLangInfoText("SureToStopPreview", "确定要停止预览吗?");
                }

                // With bStopWithOutAsk set no dialog is shown, and the preview is stopped
                // unconditionally.
                if (!bStopWithOutAsk && CustomMessageBox.ShowTopMostCustomMessageBox(this, strWarning, "",
                    MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                {
                    return false;
                }
                ppEditUc.StopPreview();
            }
            #endregion

            #region 如果是在播放过程中，停止播放，否则弹出消息框

            // Playlist and program editors are judged by their dispatcher status, and sign editors
            // by their player state.
            if (dspInfo.PlayEditorType == PlayProgramType.PlayList || dspInfo.PlayEditorType == PlayProgramType.PlayProgram)
            {
                // Paused counts like dispatching here, in IsPlayingOrPreviewing and in
                // RestartCurrentPlay; both count as active playback.
                if (dspInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.DispatchPause ||
                    dspInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.DispatchPlay)
                {
                    // The same text is used for both editor kinds, chosen by bRefresh.
                    strWarning = SureToStopPlay(bRefresh);

                    if (!bStopWithOutAsk && CustomMessageBox.ShowTopMostCustomMessageBox(this, strWarning, "",
                        MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                    {
                        return false;
                    }

                    // Stopping goes through the Stop menu handler, called with null sender and
                    // args, so all screens stop the same way a user-issued Stop does.
                    this.toolStripMenuItem_Stop_Click(null, null);
                }
            }
            else if (dspInfo.PlayEditorType == PlayProgramType.SignPlayProgram)
            {
                // The sign editor's player is reached through UC_PlayList.
                UC_PlayList signEditUc = ppEditUc as UC_PlayList;
                SignPlaylistPlayer player = signEditUc.SignPlayListPlayer;

                // Paused, Playing and PlayingInSendCard count as active. Stopped and Error need no
                // stop and no question.
                if (player.StateOfPlayer == PlayerState.Paused ||
                    player.StateOfPlayer == PlayerState.Playing ||
                    player.StateOfPlayer == PlayerState.PlayingInSendCard)
                {
                    strWarning = SureToStopPlay(bRefresh);
                    if (!bStopWithOutAsk && CustomMessageBox.ShowTopMostCustomMessageBox(this, strWarning, "",
                        MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                    {
                        return false;
                    }

                    this.toolStripMenuItem_Stop_Click(null, null);
                }
            }
            #endregion

            // True when nothing was active, or when every needed stop was confirmed or forced.
            return true;
        }

        /// <summary>
        /// Makes the same preview, dispatcher and sign-player checks as IsLeavePlayingAndContinue,
        /// but shows no prompt and stops nothing.
        /// </summary>
        private bool IsPlayingOrPreviewing(int screenIndex)
        {
            DisplayScreenInfo dspInfo = _dspScreenInfList[screenIndex];
            IPlayProgramEditor ppEditUc = dspInfo.PlayProgramEditUC;

            // A preview alone is enough, whatever the play state.
            if (ppEditUc.IsPreviewing)
            {
                return true;
            }

            if (dspInfo.PlayEditorType == PlayProgramType.PlayList || dspInfo.PlayEditorType == PlayProgramType.PlayProgram)
            {
                if (dspInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.DispatchPause ||
                    dspInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.DispatchPlay)
                {
                    return true;
                }
            }
            else if (dspInfo.PlayEditorType == PlayProgramType.SignPlayProgram)
            {
                // The sign player is reached the same way as in IsLeavePlayingAndContinue.
                UC_PlayList signEditUc = ppEditUc as UC_PlayList;
                SignPlaylistPlayer player = signEditUc.SignPlayListPlayer;

                if (player.StateOfPlayer == PlayerState.Paused ||
                    player.StateOfPlayer == PlayerState.Playing ||
                    player.StateOfPlayer == PlayerState.PlayingInSendCard)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Picks the localized stop-play question. The refresh wording warns that playback will be
        /// restarted, and the plain wording only asks to stop. The second argument of
        /// GetLangInfoText is the fallback text for the key.
        /// </summary>
        private static string SureToStopPlay(bool bRefresh)
        {
            string strWarning = "";

            if (bRefresh)
            {
                strWarning = GetLangInfoText("SureToStopPlayWhenRefresh", "刷新播放方案后会重新启动播放，确定要刷新吗?");
            }
            else
            {
                strWarning = GetLangInfoText("SureToStopPlay", "确定要停止播放吗?");
            }
            return strWarning;
        }
        #endregion
        #region 设置播放界面相关函数（模式，播放等）
        /// <summary>
        /// 设置所有播放界面模式
        /// </summary>
        private void EnterAllScreenMode(ScreenModeType mode, bool bLock)
        {
            // Each screen is unlocked before EnterScreenMode and then given bLock, so every screen
            // ends in the same mode and lock state whatever its lock was before.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                _dspScreenInfList[i].DisplayScreen.IsLockScreenMode = false;
                _dspScreenInfList[i].DisplayScreen.EnterScreenMode(mode);
                _dspScreenInfList[i].DisplayScreen.IsLockScreenMode = bLock;
            }
        }
        #endregion

        #region 状态栏和窗体标题相关函数
        /// <summary>
        /// 设置当前播放文件状态
        /// </summary>
        private void SetCurrentUIFileInfo()
        {
            // In PlayProgram mode this returns the selected tab index, which is -1 when no tab is
            // selected. In other modes it returns 0, meaning screen 0.
            int screenIndex = GetScreenCount(0);

            // With no screens, or no selected tab, the status label and title are left unchanged.
            if (_dspScreenInfList.Count > 0 && screenIndex >= 0)
            {
                // For a saved program the status label shows the full stored name and the title
                // shows only the file-name part. For example, a name ending in "\show.plym" gives
                // the title FormTitle + " - " + the local-program label + ":show.plym".
                if (_dspScreenInfList[screenIndex].PlayProgramEditUC.IsPlayProgramOnDisk)
                {
                    this.toolStripStatusLabel_CurFileName.Text = _dspScreenInfList[screenIndex].PlayProgramEditUC.PlayProgramName;
                    this.Text = FormTitle + " - " + GetLangInfoText("LocalPlayProgram", "本地播放方案") + ":" +
                                    Path.GetFileName(this.toolStripStatusLabel_CurFileName.Text);
                }
                else
                {
                    // An unsaved program shows the localized new-program text in both the status
                    // label and the title.
                    this.toolStripStatusLabel_CurFileName.Text = GetLangInfoText("NewPlayProgram", "新建播放方案");
                    this.Text = FormTitle + " - " + this.toolStripStatusLabel_CurFileName.Text;
                }
            }
        }
        #endregion

        #region 获取屏幕相关信息，如个列表等
        /// <summary>
        /// Returns the names in ScreenList order, or an empty list when there are no screens.
        /// </summary>
        private List<string> GetScreenNameList()
        {
            List<string> strNameList = new List<string>();
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
            {
                strNameList.Add(SysConfig.sysData.ScreenList[i].Name);
            }
            return strNameList;
        }
        #endregion

        /// <summary>
        /// 重新播放
        /// </summary>
        private void RestartCurrentPlay()
        {
            DispatcherStatusType type;

            // Screens without a dispatcher are skipped. Stopped dispatchers stay stopped, so only
            // active playback is restarted.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].PlayProgramDispatcher == null)
                {
                    continue;
                }

                type = _dspScreenInfList[i].PlayProgramDispatcher.DispatchType;

                if (type == DispatcherStatusType.DispatchPause ||
                    type == DispatcherStatusType.DispatchPlay)
                {
                    // The sync setting is applied between Stop and Start, so the restarted
                    // dispatch uses the current SysConfig.sysData.IsSyncPlayMedia.
                    _dspScreenInfList[i].PlayProgramDispatcher.Stop();
                    _dspScreenInfList[i].PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);
                    _dspScreenInfList[i].PlayProgramDispatcher.Start();

                    // A dispatcher that was paused is paused again after Start, so each one goes
                    // back to the status it had. One that was dispatching is left started.
                    if (type == DispatcherStatusType.DispatchPause)
                    {
                        _dspScreenInfList[i].PlayProgramDispatcher.Pause();
                    }
                }
            }
        }

        /// <summary>
        /// 刷新播放属性
        /// </summary>
        private void UpdatePlayerProperty()
        {
            // For each screen, the anti-stuck video, vertical-sync effect drawing and normal
            // render flags are copied from SysConfig to the regular, insert and emergency players
            // and to the display screen. Null members are skipped. Nothing is restarted here,
            // unlike in RestartCurrentPlay.
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                if (_dspScreenInfList[i].RegularPlayerForList != null)
                {
                    _dspScreenInfList[i].RegularPlayerForList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    _dspScreenInfList[i].RegularPlayerForList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    _dspScreenInfList[i].RegularPlayerForList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                }

                if (_dspScreenInfList[i].PlayerForInsertList != null)
                {
                    _dspScreenInfList[i].PlayerForInsertList.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    _dspScreenInfList[i].PlayerForInsertList.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    _dspScreenInfList[i].PlayerForInsertList.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                }

                if (_dspScreenInfList[i].EmergencyPlayer != null)
                {
                    _dspScreenInfList[i].EmergencyPlayer.IsVideoPreventStuck = SysConfig.sysData.IsPreventVideoStuck;
                    _dspScreenInfList[i].EmergencyPlayer.IsDrawEffectVerticalSync = SysConfig.sysData.IsEffectVSyncDraw;
                    _dspScreenInfList[i].EmergencyPlayer.IsDShowRenderInNormalMode = SysConfig.sysData.IsNormalRender;
                }

                if (_dspScreenInfList[i].DisplayScreen != null)
                {
                    // SetPreviewProperty takes the flags in a different order from the player
                    // properties: vertical sync first, then anti-stuck, then normal render.
                    _dspScreenInfList[i].DisplayScreen.SetPreviewProperty(SysConfig.sysData.IsEffectVSyncDraw,
                        SysConfig.sysData.IsPreventVideoStuck,
                        SysConfig.sysData.IsNormalRender);
                }

                if (_dspScreenInfList[i].PlayProgramDispatcher != null)
                {
                    // Only the sync flag is set here. The dispatcher keeps its current status.
                    _dspScreenInfList[i].PlayProgramDispatcher.EnabletSyncPlayMedia(SysConfig.sysData.IsSyncPlayMedia);
                }
            }
        }

        /// <summary>
        /// 监控主窗口是否在显示屏上面
        /// </summary>
        /// <param name="wndRegion"></param>
        /// <returns></returns>
        private bool IsFormLocationvalid(Rectangle wndRegion)
        {
            // SystemInformation.WorkingArea is the primary display's working area. The test area
            // is that area inset by 10 pixels on each side; for example, 1920x1040 gives a
            // rectangle at (10,10) sized 1900x1020.
            Rectangle rectworkingArea = SystemInformation.WorkingArea;

            Rectangle rectFormRegion = new Rectangle(10, 10, rectworkingArea.Width - 20, rectworkingArea.Height - 20);

            // Any overlap at all with the inset area counts as valid, so a window mostly off
            // screen still passes.
            if (rectFormRegion.IntersectsWith(wndRegion))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// 移开窗口
        /// </summary>
        /// <param name="dspForm"></param>
        private void DoSingleAvoidCover(Form dspForm)
        {
            // This serialises runs that share _avoidCoverLock. MoveMainBoard marshals the actual move to the
            // UI thread.
            lock (_avoidCoverLock)
            {
                // Candidate positions must fit inside the primary screen's bounds, from (0,0) to
                // its width and height.
                Size displaySize = Screen.PrimaryScreen.Bounds.Size;

                // The rectangles of all display forms are collected, with dspForm's put first.
                // That makes dspForm the one used in the first overlap test and the first one
                // searched around.
                List<Rectangle> rectList = new List<Rectangle>();
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    Rectangle rect = new Rectangle(_dspScreenInfList[i].DisplayScreen.Location, _dspScreenInfList[i].DisplayScreen.Size);

                    if (_dspScreenInfList[i].DisplayScreen == dspForm)
                    {
                        rectList.Insert(0, rect);
                    }
                    else
                    {
                        rectList.Add(rect);
                    }
                }

                #region 
                bool bStopFind = false;
                bool bFound = false;
                bool bStart = false;
                bool bLoop = true;
                Point startPoint = Point.Empty;

                #region 窗口与显示屏上保险区域大小
                // topDec is how far a window placed above a screen may stick out past its top.
                // rightDec is how much window width must stay outside a screen, in both the second
                // search pass and the early-exit test.
                int topDec = 30;
                int rightDec = 20;
                #endregion

                Rectangle screenReg = rectList[0];
                Rectangle screenIsectedReg = new Rectangle();
                screenIsectedReg.Location = screenReg.Location;
                screenIsectedReg.Size = screenReg.Size;

                Rectangle wndReg = new Rectangle();
                wndReg.Location = this.Location;
                wndReg.Size = this.Size;

                // w is the window width minus 20. For example, an 800-pixel-wide window gives w =
                // 780.
                int w = wndReg.Size.Width - rightDec;

                Rectangle rectTemp = Rectangle.Intersect(wndReg, screenIsectedReg);
                // If the window does not overlap dspForm, nothing is moved.
                if (rectTemp == Rectangle.Empty || rectTemp.Width == 0 || rectTemp.Height == 0)
                {
                    return;
                }
                // An overlap no wider than w leaves at least 20 pixels of the window clear of
                // dspForm. The window then stays put unless IsCover finds the overlaps with all
                // screens hide nearly its whole width. With w = 780, an overlap 790 wide moves the
                // window at once, while one 500 wide depends on IsCover.
                if (rectTemp.Width <= w)
                {
                    if (!IsCover(rectList, wndReg))
                    {
                        return;
                    }
                }

                // There are at most two passes. The first places the window fully beside each
                // screen. The second (bStart) lets it cover that screen, leaving a 20-pixel strip
                // of the window outside it.
                while (bLoop)
                {
                    // Screens are tried in list order, dspForm first. For each one the candidates
                    // are right, below, left and above, and the first accepted candidate ends the
                    // search.
                    for (int i = 0; i < rectList.Count; i++)
                    {
                        screenIsectedReg = rectList[i];

                        #region 窗口放在右边
                        wndReg.Y = screenIsectedReg.Top;
                        if (!bStart)
                        {
                            // Pass one puts the window's left edge on the screen's right edge.
                            // Pass two moves it left by w, so only its last 20 pixels stick out
                            // past the screen.
                            wndReg.X = screenIsectedReg.Right;
                        }
                        else
                        {
                            wndReg.X = screenIsectedReg.Right - w;
                        }

                        // A candidate must fit in the primary screen bounds. It is accepted only
                        // if no screen other than i overlaps it. The screen beside which it is
                        // placed is skipped in the check, since pass two covers it on purpose.
                        // With a single screen, any candidate that fits is accepted.
                        if (wndReg.Right <= displaySize.Width && wndReg.Bottom <= displaySize.Height)
                        {
                            for (int j = 0; j < rectList.Count; j++)
                            {
                                if (i == j)
                                {
                                    bStopFind = true;
                                    continue;
                                }
                                else if (!IsTwoRectCover(rectList[j], wndReg))
                                {
                                    bStopFind = true;
                                    continue;
                                }
                                else
                                {
                                    bStopFind = false;
                                    break;
                                }
                            }
                        }
                        #endregion

                        #region 窗口放在下边
                        if (!bStopFind)
                        {
                            // Below uses the same left edge as the screen and starts at its
                            // bottom, in both passes.
                            wndReg.X = screenIsectedReg.Left;
                            wndReg.Y = screenIsectedReg.Bottom;

                            if (wndReg.Bottom <= displaySize.Height && wndReg.Right <= displaySize.Width)
                            {
                                for (int j = 0; j < rectList.Count; j++)
                                {
                                    if (i == j)
                                    {
                                        bStopFind = true;
                                        continue;
                                    }
                                    else if (!IsTwoRectCover(rectList[j], wndReg))
                                    {
                                        bStopFind = true;
                                        continue;
                                    }
                                    else
                                    {
                                        bStopFind = false;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion

                        #region 窗口放到左边
                        if (!bStopFind)
                        {
                            wndReg.Y = screenIsectedReg.Top;
                            // Pass one puts the window's right edge on the screen's left edge.
                            // Pass two puts the window 20 pixels left of the screen, so it covers
                            // the rest.
                            if (!bStart)
                            {
                                wndReg.X = screenIsectedReg.Left - wndReg.Width;
                            }
                            else
                            {
                                wndReg.X = screenIsectedReg.Left - rightDec;
                            }

                            // Only the left and bottom limits are checked for this side.
                            if (wndReg.Left >= 0 && wndReg.Bottom <= displaySize.Height)
                            {
                                for (int j = 0; j < rectList.Count; j++)
                                {
                                    if (i == j)
                                    {
                                        bStopFind = true;
                                        continue;
                                    }
                                    else if (!IsTwoRectCover(rectList[j], wndReg))
                                    {
                                        bStopFind = true;
                                        continue;
                                    }
                                    else
                                    {
                                        bStopFind = false;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion

                        #region 窗口放到上边
                        if (!bStopFind)
                        {
                            wndReg.X = screenIsectedReg.Left;
                            // Above puts the window 30 pixels higher than the screen's top in both
                            // passes, so the window covers the screen apart from that strip.
                            wndReg.Y = screenIsectedReg.Top - topDec;

                            if (wndReg.Top >= 0 && wndReg.Right <= displaySize.Width)
                            {
                                for (int j = 0; j < rectList.Count; j++)
                                {
                                    if (i == j)
                                    {
                                        bStopFind = true;
                                        continue;
                                    }
                                    else if (!IsTwoRectCover(rectList[j], wndReg))
                                    {
                                        bStopFind = true;
                                        continue;
                                    }
                                    else
                                    {
                                        bStopFind = false;
                                        break;
                                    }
                                }
                            }
                        }
                        #endregion

                        // bStopFind is true only when a candidate passed its checks, and its
                        // location becomes the new window position.
                        if (bStopFind)
                        {
                            startPoint = wndReg.Location;
                            bFound = true;
                            break;
                        }
                    }

                    #region 得到窗口正确位置后则离开，否则设定检测大小后继续监测
                    // A found spot moves the window and ends the search. A failed first pass
                    // starts the second pass. A failed second pass leaves the window where it was.
                    if (bFound)
                    {
                        MoveMainBoard(startPoint);
                        bLoop = false;
                    }
                    else if (!bStart)
                    {
                        bStart = true;
                        continue;
                    }
                    else
                    {
                        bLoop = false;
                    }
                    #endregion
                }
                #endregion
            }
        }

        /// <summary>
        /// 移动窗口
        /// </summary>
        /// <param name="point"></param>
        private void MoveMainBoard(Point point)
        {
            // Invoke blocks until the UI thread has moved the form. When called off the UI thread
            // from DoSingleAvoidCover, that wait happens while _avoidCoverLock is held. On the UI
            // thread the method calls itself again, and this time sets the location directly.
            if (this.InvokeRequired)
            {
                MoveMainBoardDele dele = new MoveMainBoardDele(MoveMainBoard);
                this.Invoke(dele, point);
            }
            else
            {
                this.Location = point;
            }
        }
        /// <summary>
        /// 是否遮挡
        /// </summary>
        /// <param name="dspFormList"></param>
        /// <param name="mainForm"></param>
        /// <returns></returns>
        private bool IsCover(List<Rectangle> dspFormList, Rectangle mainForm)
        {
            // w starts at the window width, and the width of each merged overlap is subtracted
            // from it. The window counts as covered when less than 20 pixels of its width is left.
            // Only widths are compared; heights do not matter.
            int w = mainForm.Width;
            List<Rectangle> rectListTemp = new List<Rectangle>();
            List<Rectangle> rectTotalList = new List<Rectangle>();

            // Screens that do not meet the window give Rectangle.Empty and are left out.
            for (int i = 0; i < dspFormList.Count; i++)
            {
                Rectangle rectTemp = Rectangle.Intersect(dspFormList[i], mainForm);
                if (rectTemp != Rectangle.Empty)
                {
                    rectListTemp.Add(rectTemp);
                }
            }

            // A bubble sort orders the overlaps by X, so the merge below only compares neighbours.
            for(int i = 1;i<rectListTemp.Count;i++)
            {
               for(int j=0;j<rectListTemp.Count-i;j++)
                {
                  if( rectListTemp[j].X > rectListTemp[j+1].X )
                  {
                      Rectangle temp = rectListTemp[j];
                      rectListTemp[j] = rectListTemp[j+1];
                      rectListTemp[j+1] = temp;
                  }
                }
            }

            #region 如果只有一组，则添加进整合列表
            // The merge loop below runs only with two or more overlaps, so a single one is added
            // here.
            if (rectListTemp.Count == 1)
            {
                rectTotalList.Add(rectListTemp[0]);
            }
            #endregion

            for (int i = 0; i < rectListTemp.Count - 1; i++)
            {
                // Neighbours are merged only when the left one contains the top-left corner of the
                // next. The merged overlap takes the next one's place, so it is counted once and
                // can merge again with the one after.
                if (rectListTemp[i].Contains(rectListTemp[i + 1].Location))
                {
                    Rectangle rectTemp = Rectangle.Union(rectListTemp[i], rectListTemp[i + 1]);
                    rectListTemp[i + 1] = rectTemp;
                }
                else
                {
                    rectTotalList.Add(rectListTemp[i]);
                }
                // On the last step the final element, merged or not, is added, so the rightmost
                // overlap is always counted. For example, an 800-wide window with overlaps at X 0
                // to 300 and X 200 to 500 in the same rows merges them into one 500 wide. That
                // leaves w = 300, so the window is not covered.
                if (i == rectListTemp.Count - 2)
                {
                    rectTotalList.Add(rectListTemp[i + 1]);
                }
            }

            for (int i = 0; i < rectTotalList.Count; i++)
            {
                w -= rectTotalList[i].Width;
            }

            if (w < 20)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// 判断两个矩形是否迭加
        /// </summary>
        /// <param name="rect1"></param>
        /// <param name="rect2"></param>
        /// <returns></returns>
        private bool IsTwoRectCover(Rectangle rect1, Rectangle rect2)
        {
            // Rectangle.Intersect returns a zero-width or zero-height rectangle for rectangles
            // that only touch at an edge. The second check stops such contact from counting, so
            // only overlap with a real area is true.
            Rectangle rectTemp = Rectangle.Intersect(rect1, rect2);
            if (rectTemp == Rectangle.Empty)
            {
                return false;
            }
            if (rectTemp.Width == 0 || rectTemp.Height == 0)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 设置菜单改窗口位置的方法
        /// </summary>
        private void SetCursor()
        {
            // The current cursor is copied into hOldCur before the system cursor is replaced, so
            // ReSetCursor can put it back.
            IntPtr m_OldCur = APISystem.GetCursor();

            hOldCur = APISystem.CopyIcon(m_OldCur);

            // The cursor bytes are written to AniCursor.dat in the current directory, because
            // LoadCursorFromFile needs a file. The file is deleted once the cursor is loaded.
            byte[] btIcon = GallaRex.Properties.Resources.cross;

            using (FileStream myStream = new FileStream("AniCursor.dat", FileMode.Create))
            {
                myStream.Write(btIcon, 0, btIcon.Length);
            }

            Cursor aniCursor = new Cursor(APISystem.LoadCursorFromFile("AniCursor.dat"));

            // SetSystemCursor replaces the system-wide normal arrow cursor, not just this form's
            // cursor, until ReSetCursor restores it.
            APISystem.SetSystemCursor(aniCursor.Handle, FormMain.OCR_NORMAL);

            if (File.Exists("AniCursor.dat"))
            {
                File.Delete("AniCursor.dat");
            }

            // The hook handler is attached before the hook starts. ReSetCursor stops the hook and
            // detaches the handler again.
            _mouseHook.MouseUp += new MouseEventHandler(MouseHook_MouseUp);
            _mouseHook.MouseHookStart();

            // The tooltip follows the cursor and shows the localized hint until ReSetCursor hides
            // it.
            _globalTooltip.Title = ResourceFromHashtable.GetLangText(InfoTable, "SetFormmainLocTipInfo", "点击左键，使主窗体移动到此处");
            _globalTooltip.FollowCursorStart();
            _globalTooltip.Show();
        }
        /// <summary>
        /// 鼠标点击事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void MouseHook_MouseUp(object sender, MouseEventArgs e)
        {
            // A left release moves the form's top-left corner to the hook's reported point and
            // leaves the mode. A right release only leaves the mode. Other buttons keep the hook
            // and cursor active.
            if (e.Button == MouseButtons.Left)
            {
                this.Location = e.Location;
                ReSetCursor();
            }
            else if (e.Button == MouseButtons.Right)
            {
                ReSetCursor();
            }
        }
        /// <summary>
        /// 重置鼠标
        /// </summary>
        private void ReSetCursor()
        {
            // The hook is stopped before the handler is removed. Removing a new delegate for the
            // same method and instance detaches the one added in SetCursor.
            _mouseHook.MouseHookStop();
            _mouseHook.MouseUp -= new MouseEventHandler(MouseHook_MouseUp);

            // The copy saved in SetCursor becomes the normal system cursor again.
            APISystem.SetSystemCursor(hOldCur, OCR_NORMAL);

            _globalTooltip.Hide();
        }

        /// <summary>
        /// 菜单改变窗口显示位置
        /// </summary>
        private void SetupSystemMenu()
        {
            //获取窗口系统菜单句柄
            _menu = APIMenu.GetSystemMenu(this.Handle, false);

            //添加分割线
            APIMenu.AppendMenu(_menu, (int)(APIMenu.MenuFlags.MF_SEPARATOR), 0, "");
            //设置重启布局窗口位置的方法，并将其添加到系统菜单中
            APIMenu.AppendMenu(_menu, (int)(APIMenu.MenuFlags.MF_ENABLED), 8, ResourceFromHashtable.GetLangText(InfoTable, "SetFormmainLoc", "设置主窗口位置"));
        }
        /// <summary>
        /// 设置菜单多语言显示
        /// </summary>
        private void SetSystemMenuLang()
        {
            // _menu is only set after SetupSystemMenu has run. Until then, relabelling the menu
            // item is skipped.
            if (_menu != IntPtr.Zero)
            {
                // Relabels the added menu item with the current language's text for the same key
                // used when it was appended.
                APIMenu.ModifyMenu(_menu, 8, (int)(APIMenu.MenuFlags.MF_BYPOSITION), 8,
                ResourceFromHashtable.GetLangText(InfoTable, "SetFormmainLoc", "设置主窗口位置"));
            }

            // The tooltip takes the form's current font, so the hint's title matches the rest of
            // the UI.
            if (_globalTooltip != null)
            {
                _globalTooltip.TipTitleFont = _formFont;
            }
        }

        #endregion
    }
}
