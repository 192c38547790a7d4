/*
 * Controls playback on each screen and runs the related menu features of the main form. It starts,
 * pauses and stops the play program held in each entry of _dspScreenInfList, and it locks input.
 * It checks and registers autorun, writes per-screen play logs, and builds the tools, plug-in,
 * skin and recent-program menus. It also copies media files into a backup folder. Settings live in
 * SysConfig.sysData, and most changes are written to disk at once with SysConfig.SaveInfo. Each
 * menu item carries a name or text that its click handler matches back against a loaded list, so
 * every list and its menu must stay in step.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Drawing;
using System.Threading;
using System.Xml;
using System.Xml.Serialization;
using System.Windows.Forms;
using System.Runtime.InteropServices;

using Nova.Windows.Forms;
using Nova.Drawing;
using SelmeTro.UI;
using Nova.Players;
using Nova.Xml;
using Nova.Xml.Files;
using Nova.MediaItem;
using Nova.FilePlayers;

namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        #region 播放方案相关函数
        /// <summary>
        /// 按下播放方案播放按钮时的响应函数
        /// </summary>
        private StartPlayResult StartPlay(int screenIndex)
        {
            // The per-screen methods index _dspScreenInfList directly. Unlike PausePlay and
            // StopPlay, StartPlay does not range-check screenIndex, so callers must pass a valid
            // index.
            IPlayProgramEditor playProgramEditor= this._dspScreenInfList[screenIndex].PlayProgramEditUC;
            Form disform = this._dspScreenInfList[screenIndex].DisplayScreen;
            // The window region is recorded before any check, so it is updated even when play
            // returns EmptyProgram or Failure.
            this._dspScreenInfList[screenIndex].FormRegion = new Rectangle(disform.Location, disform.Size);
            // An empty program is reported as EmptyProgram without asking the editor to start.
            if (!playProgramEditor.IsPlayProgramHasMedia())
            {
                return StartPlayResult.EmptyProgram;
            }
            // The editor reports whether playback really began. A false result becomes
            // StartPlayResult.Failure and skips every settings write below.
            bool bstart = playProgramEditor.StartPlay();
            if (!bstart)
            {
                return StartPlayResult.Failure;
            }
            // The separator line goes to the application log only once playback has started.
            this.SaveApplicationLog("------------------------StartPlay-----------------------------");

            // Marks that UI info should be loaded on restart. StopPlay later resets this flag to
            // whether any screen is still playing.
            SysConfig.sysData.IsLoadUIInfo = true;
            SavePlayProgramUIFileInfo(screenIndex, true);
            // 播放的方案文件记作该屏上次的播放方案(启动设置: 未指定时播放上次的播放方案)
            while (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram && SysConfig.sysData.AutoPlayprogramForScreen.Count <= screenIndex)
            {
                // Adds one empty entry for each missing slot, and only in PlayProgram mode, so
                // that index screenIndex exists. With 1 entry and screenIndex 2, two entries are
                // added.
                SysConfig.sysData.AutoPlayprogramForScreen.Add(new AutoPlaylistForScreenInfo());
            }
            // The null check covers a screen without an entry. The path is recorded only for a
            // program saved on disk, so an unsaved program leaves the previous path in place.
            AutoPlaylistForScreenInfo autoPlayInfo = GetAutoPlaylistForScreen(screenIndex);
            if (autoPlayInfo != null && playProgramEditor.IsPlayProgramOnDisk)
            {
                autoPlayInfo.preProgramPath = playProgramEditor.PlayProgramName;
            }
            // Writes the load flag and any recorded path to disk immediately.
            SysConfig.SaveInfo();

            // A sign program switches the display into sign mode, locks that mode and drops the
            // background image. StopPlay undoes the lock and the mode in reverse order.
            if (this._dspScreenInfList[screenIndex].PlayEditorType == PlayProgramType.SignPlayProgram)
            {
                this._dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.SignMode);
                this._dspScreenInfList[screenIndex].DisplayScreen.IsLockScreenMode = true;
                this._dspScreenInfList[screenIndex].DisplayScreen.BackgroundImage = null;
                this.timer_UpdateSignPlayInfo.Enabled = true;
                // Calling the tick handler directly shows the sign play info at once, instead of
                // after the first timer interval.
                this.timer_UpdateSignPlayInfo_Tick(null, null);
            }
            return StartPlayResult.OK;
        }


        /// <summary>
        /// 按下播放方案暂停按钮时的响应函数，以及页面播放过程完成后恢复按钮状态
        /// </summary>
        /// <param name="screenIndex"></param>
        private bool PausePlay(int screenIndex)
        {
            // Returns false both for an out-of-range index and for a screen that is not playing.
            // True means the editor was asked to pause and the UI status was set to not playing.
            if (this._dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                IPlayProgramEditor playProgramEditor = this._dspScreenInfList[screenIndex].PlayProgramEditUC;
                if (playProgramEditor.IsPlaying)
                {
                    playProgramEditor.PausePlay();
                    this.UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, false);
                    return true;
                }
            }
            return false;

        }

        /// <summary>
        /// Uses the same bounds check. It acts only while the editor reports IsPlaying: it restarts
        /// the editor with StartPlay and sets the UI status back to playing.
        /// </summary>
        private void ResumePlay(int screenIndex)
        {
            if (this._dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                IPlayProgramEditor playProgramEditor = this._dspScreenInfList[screenIndex].PlayProgramEditUC;
                if (playProgramEditor.IsPlaying)
                {
                    playProgramEditor.StartPlay();
                    this.UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, true);
                }
            }

        }
        /// <summary>
        /// 按下播放方案停止时的响应函数，以及页面播放过程完成后恢复按钮状态
        /// </summary>
        /// <returns></returns>
        private bool StopPlay(int screenIndex)
        {
            // Returns true for any valid index, even when nothing was playing. Only a playing
            // screen is actually stopped and cleaned up.
            if (this._dspScreenInfList.Count > screenIndex && screenIndex >= 0)
            {
                IPlayProgramEditor playProgramEditor = this._dspScreenInfList[screenIndex].PlayProgramEditUC;
                if (playProgramEditor.IsPlaying)
                {
                    playProgramEditor.StopPlay();
                    // The file-existence markers in the UI are reset to false and the screen's
                    // play status is set to not playing.
                    SetFileExistingStatusOfPlayProgramUI(screenIndex, false);
                    UpdatePlayStatusOfPlayProgramUIInfo(screenIndex, false);
                    // The flag is recomputed from all screens, so it stays true while another
                    // screen is still playing.
                    SysConfig.sysData.IsLoadUIInfo = this.IsHasPlayProgramInPlay();
                    SysConfig.SaveInfo();
                    // Clears this screen's slot in _playProgramCanMd5Check, which is indexed by
                    // screen just like _dspScreenInfList.
                    _playProgramCanMd5Check[screenIndex] = false;
                    if (this._dspScreenInfList[screenIndex].PlayEditorType == PlayProgramType.SignPlayProgram)
                    {
                        this._dspScreenInfList[screenIndex].DisplayScreen.IsLockScreenMode = false;
                        this._dspScreenInfList[screenIndex].DisplayScreen.EnterScreenMode(ScreenModeType.NormalMode);
                    }
                    this.SaveApplicationLog("------------------------Stopped-----------------------------");
                }
                return true;
            }
            return false;
        }
        #endregion

        #region 锁定的函数
        /// <summary>
        /// Opens the file named by TASKMGR_NAME in the system folder with FileShare.None and keeps
        /// the stream in _TaskMgrStream. No other open of that file succeeds until LeaveLock closes
        /// it. If the open fails, the stream stays null, the error is traced, and locking continues
        /// with the hooks only.
        /// </summary>
        private void EnterLock()
        {
            try
            {
                this._TaskMgrStream = File.Open(Environment.GetFolderPath(System.Environment.SpecialFolder.System)
                    + "\\" + this.TASKMGR_NAME, FileMode.Open, FileAccess.Read, FileShare.None);
            }
            catch (Exception ex)
            {
                this._TaskMgrStream = null;
                Trace.WriteLine(_errorTag + "EnterLock:" + ex.Message);
            }
            // The keyboard and mouse hooks start after the file is held. The menu item then shows
            // the locked state, and IsComputerLock is saved as true.
            this._hook.KeyboardHookStart();
            this._hook.MouseHookStart();
            this.ToolStripMenuItem_Lock.BackColor = System.Drawing.Color.Red;
            this.ToolStripMenuItem_Lock.Text = GetLangInfoText("Locked", "已锁定");
            SysConfig.sysData.IsComputerLock = true;
            SysConfig.SaveInfo();
        }

        /// <summary>
        /// Reverses EnterLock: it resets the menu item, closes the held file if one was opened,
        /// stops both hooks in the opposite order and saves IsComputerLock as false.
        /// </summary>
        private void LeaveLock()
        {
            this.ToolStripMenuItem_Lock.BackColor = System.Drawing.Color.Transparent;
            this.ToolStripMenuItem_Lock.Text = GetLangInfoText("Lock","锁定");
            if (this._TaskMgrStream != null)
            {
                this._TaskMgrStream.Close();
            }
            this._hook.MouseHookStop();
            this._hook.KeyboardHookStop();
            SysConfig.sysData.IsComputerLock = false;
            SysConfig.SaveInfo();
        }
        #endregion

        #region 自启动设置函数

        /// <summary>
        /// 判断是否自启动
        /// </summary>
        /// <returns></returns>
        private bool IsAutoRun()
        {
            try
            {
                string appPath = Application.ExecutablePath;
                string appName = Path.GetFileNameWithoutExtension(appPath);
                // The checker receives the executable's base name followed by its full path in
                // quotes.
                string cmdLine = appName + " \"" + appPath + "\"";
                Process p = new Process();
                ProcessStartInfo info = new ProcessStartInfo();
                info.Arguments = cmdLine;
                info.FileName = SysConfigData.CHECKAUTORUN_EXE;
                info.UseShellExecute = true;
                info.CreateNoWindow = true;
                info.WindowStyle = ProcessWindowStyle.Hidden;
                int ret = -1;
                // Runs the checker through RaisePrivilege with 10000 as the wait limit and reads
                // the outcome from ret. Only 1 means autorun is on. If ret is never set it stays
                // -1, and any exception also gives false.
                int nRet = Nova.Assistant.RaisePrivilege.RunProcessAndWait(10000, SysConfigData.CHECKAUTORUN_EXE, info, ref ret);
                if (ret == 1)
                {
                    return true;
                }
            }
            catch { }
            return false;

        }

        /// <summary>
        /// 自启动作相关的设置和操作
        /// </summary>
        /// <param name="bAutoRun"></param>
        private void AutoRunWhenStart(bool bAutoRun)
        {
            // The registration changes only when the wanted state differs from what the checker
            // reports. Calling again with the same value therefore does nothing beyond the check.
            bool bRealAutoRun = IsAutoRun();
            if (bRealAutoRun != bAutoRun)
            {
                string appPath = Application.ExecutablePath;
                // ApplicateRegister receives the executable path and the wanted on/off state.
                Nova.Assistant.RaisePrivilege.ApplicateRegister(appPath, bAutoRun);
                if (bAutoRun)
                {
                    // After autorun is enabled on Windows 8 or 10, a note dialog opens modally
                    // with the current language's font. Disabling autorun shows nothing.
                    if (FormMain.OperateSystemType == Nova.system.OprationSystemType.Windows8
                        || FormMain.OperateSystemType == Nova.system.OprationSystemType.Windows10)
                    {
                        using (Form_RemoveWin8MotroNote notefrm = new Form_RemoveWin8MotroNote(SysConfig.sysData.Lang))
                        {
                            this.UpdateFontInLangEnvir(notefrm);
                            notefrm.ShowDialog();
                        }
                    }
                }
            }
        }
        #endregion
        /// <summary>
        /// Writes one entry for each finished media play into an XML log kept per screen and per
        /// day. The lock on _logFileLockObj ensures that only one caller at a time opens, repairs
        /// or writes a log file.
        /// </summary>
        private void SaveItemToPlayLogFile(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs e)
        {
            lock (_logFileLockObj)
            {
                // An event without play args or without a played item is ignored before any file
                // is touched.
                if (e == null || e.MediaPlayEventArgs == null || e.MediaPlayEventArgs.plyItem == null)
                {
                    return;
                }
                //只有解析错误，播放结束，打断，播放错误才需要记录日志
                if (e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Ready
                    || e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Updated
                    || e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_Running
                    || e.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_None)
                {
                    return;
                }

                // The folder is "Screen" plus the one-based screen number, so screen index 0 logs
                // under Screen1.
                string logPathStr = FormMain.PlayLogPath + "\\Screen" + (screenIndex + 1).ToString();
                // The file name is the play date as Year-Month-Day with no zero padding, so
                // single-digit months and days get one digit. Each day gets its own .plylog file.
                string datestr = e.MediaPlayEventArgs.PlayTime.Year.ToString() +
                    "-" + e.MediaPlayEventArgs.PlayTime.Month.ToString() + "-" + e.MediaPlayEventArgs.PlayTime.Day.ToString();
                string logFilePath = logPathStr + "\\" + datestr + ".plylog";
                if (!Directory.Exists(logPathStr))
                {
                    Directory.CreateDirectory(logPathStr);
                }
                // PagePlaylistLogFile reports through bCreateSuc whether the file could be opened
                // or created.
                bool bCreateSuc = false;
                PagePlaylistLogFile plyLogFile = new PagePlaylistLogFile(logFilePath,
                    XmlFile.XmlFileFlag.NothingFlag, ref bCreateSuc);
                if (!bCreateSuc)
                {
                    bool bRepairSuc = false;
                    // The repair writes into a new GUID-named file in the same folder, so the
                    // damaged file stays untouched until the swap below.
                    string repairFile = logPathStr + "\\" + Guid.NewGuid().ToString() + ".plylog";
                    if (PlaylistLogFileRepair.RepairPlaylistLogFile(logFilePath, repairFile))
                    {
                        try
                        {
                            Thread.Sleep(50);
                            // The damaged file is kept under a backup name made from the date plus
                            // the current hour, minute and second. The repaired copy then takes
                            // the original name, with short sleeps between the moves. If either
                            // move throws, bRepairSuc stays false.
                            string backFileName = logPathStr + "\\" + datestr + "backup-" +
                                DateTime.Now.Hour.ToString() + "-" + DateTime.Now.Minute.ToString() + "-" +
                                DateTime.Now.Second.ToString() + ".plylog";
                            File.Move(logFilePath, backFileName);
                            Thread.Sleep(50);
                            File.Move(repairFile, logFilePath);
                            bRepairSuc = true;
                        }
                        catch { }
                    }

                    if (!bRepairSuc)
                    {
                        // Without a repaired file, up to ten alternate names, date-0 through
                        // date-9, are tried in order and the first one that opens is used. If all
                        // ten fail, the method traces an error and returns without writing.
                        int nTryCount = 10;
                        for (int i = 0; i < nTryCount; i++)
                        {
                            logFilePath = logPathStr + "\\" + datestr + "-" + i.ToString() + ".plylog";
                            plyLogFile = new PagePlaylistLogFile(logFilePath,
                                XmlFile.XmlFileFlag.NothingFlag, ref bCreateSuc);
                            if (bCreateSuc)
                            {
                                break;
                            }
                            if (i + 1 >= nTryCount)
                            {
                                Trace.WriteLine(_errorTag + "无法写入日志!");
                                return;
                            }
                        }
                    }
                    else
                    {
                        // After a successful swap, the log is reopened under its original name.
                        // bCreateSuc from this attempt decides whether the entry is written.
                        Thread.Sleep(50);
                        plyLogFile = new PagePlaylistLogFile(logFilePath,
                            XmlFile.XmlFileFlag.NothingFlag, ref bCreateSuc);
                    }
                }
                if (bCreateSuc)
                {
                    // The entry takes the duration and name from the played item as BasicMedia.
                    // Page and window index, name and region come from the event.
                    BasicMedia playMedia = e.MediaPlayEventArgs.plyItem as BasicMedia;
                    PlaylogItemInfo logItem = new PlaylogItemInfo();
                    logItem.CurPageType = bGlobalPage ? PageType.GlobalPage : PageType.SelfPage;
                    logItem.MediaDuration = playMedia.PlayDuration.TimeSpan;
                    logItem.MediaName = playMedia.Name;
                    logItem.PageID = e.PageIndex;
                    logItem.PageName = e.PageName;
                    logItem.StartTime = e.MediaPlayEventArgs.PlayTime;
                    logItem.StopTime = e.MediaPlayEventArgs.ProcessTime;
                    logItem.WindowID = e.WindowIndex;
                    logItem.WindowName = e.WindowName;
                    logItem.WindowRect = e.WindowRegion;
                    // Maps the mission outcome to the logged result type. It_Is_OK and It_Is_Over
                    // both count as a normal play.
                    switch (e.MediaPlayEventArgs.plyProcess)
                    {
                        case SingleMissionProcess.It_Is_Invalid: //打断
                            logItem.PlayResType = PlayResultType.PlayInvalid;
                            break;
                        case SingleMissionProcess.It_Is_Error: //播放错误
                            logItem.PlayResType = PlayResultType.PlayCuteShort;
                            break;
                        case SingleMissionProcess.It_Is_Slice_Error: //播放断片层出错
                            logItem.PlayResType = PlayResultType.PlaySliceError;
                            break;
                        case SingleMissionProcess.It_Is_Slice_Miss: //丢帧
                            logItem.PlayResType = PlayResultType.PlaySliceMiss;
                            break;
                        case SingleMissionProcess.It_Is_Script_Esc: //Script中断
                            logItem.PlayResType = PlayResultType.PlayScriptEsc;
                            break;
                        case SingleMissionProcess.It_Is_CD:     //媒体时间计数中
                            logItem.PlayResType = PlayResultType.PlayCountDown;
                            break;
                        case SingleMissionProcess.It_Is_OK: //播放完
                        case SingleMissionProcess.It_Is_Over: //播放结束
                            logItem.PlayResType = PlayResultType.PlayOK;
                            break;
                    }
                    // A normal play lasting 500 ms or less is skipped, while any other result is
                    // kept whatever its length. A PlayOK lasting 300 ms is not logged; an
                    // interruption lasting 300 ms is.
                    TimeSpan ts = logItem.StopTime.Subtract(logItem.StartTime);
                    if (ts.TotalMilliseconds > 500 || logItem.PlayResType != PlayResultType.PlayOK)
                    {
                        plyLogFile.AddPlaylogItem(logItem);
                    }
                }
                // The file is closed on every path that reaches this point, including when no
                // entry was added.
                plyLogFile.CloseXmlFile();
            }
        }

        private void SaveErrorToErrorLogFile()
        {
        }

        private void SavePlaylistSchedualLogFile()
        {
        }

        #region 工具相关函数
        /// <summary>
        /// 序列化工具列表
        /// </summary>
        /// <param name="toolList"></param>
        /// <param name="filePathName"></param>
        private void SerializeToolList(List<ToolInfo> toolList, string filePathName)
        {
            // Serializes the list through a StringWriter, reloads the text into an XmlDocument
            // that preserves whitespace, and saves that document after creating the target folder.
            // Errors are not caught here and reach the caller, and an existing file at the path is
            // overwritten.
            Type toolInfoType = toolList.GetType();
            XmlSerializer serializer = new XmlSerializer(toolInfoType);
            TextWriter writer = new StringWriter();
            serializer.Serialize(writer, toolList);
            writer.Flush();
            string xml = writer.ToString();
            writer.Close();
            writer.Dispose();
            writer = null;
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.PreserveWhitespace = true;
            xmlDoc.LoadXml(xml);
            if (!Directory.Exists(Path.GetDirectoryName(filePathName)))
                Directory.CreateDirectory(Path.GetDirectoryName(filePathName));
            xmlDoc.Save(filePathName);
        }

        /// <summary>
        /// 反序列化工具列表
        /// </summary>
        /// <param name="toolFileName"></param>
        /// <param name="toolList"></param>
        private void DeSerializeToolList(string toolFileName, ref List<ToolInfo> toolList)
        {
            // A missing file leaves toolList as the caller passed it. Any error is logged and
            // leaves the list unchanged. This includes a null toolList, because GetType is called
            // on it.
            try
            {
                if (!System.IO.File.Exists(toolFileName))
                {
                    return;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(toolFileName);
                // The loaded document is turned back into a string through InnerXml and read from
                // a StringReader.
                string xmlstr = xmldoc.InnerXml;

                Type toolInfoType = toolList.GetType();

                XmlSerializer deserializer = new XmlSerializer(toolInfoType);
                TextReader reader = new StringReader(xmlstr);
                toolList = (List<ToolInfo>)deserializer.Deserialize(reader);
                reader.Close();
                reader.Dispose();
                reader = null;
            }
            catch (System.Exception e)
            {
                SaveApplicationLog("反序列化工具xml文件失败!" + e.Message);
            }
        }

        /// <summary>
        /// 添加工具到菜单
        /// </summary>
        private void AddToolToMenu()
        {
            // The Tools drop-down keeps five fixed items before the tool entries and two after
            // them, so count - 2 - 5 is the number of tool entries from the last build. With 10
            // items, 3 are removed from index 5, and each has its click handler detached first.
            int nToolCount = this.toolStripMenuItem_Tools.DropDownItems.Count - 2 - 5;
            for (int i = 0; i < nToolCount; i++)
            {
                this.toolStripMenuItem_Tools.DropDownItems[5].Click -= new System.EventHandler(this.ToolMenuItem_Click);
                this.toolStripMenuItem_Tools.DropDownItems.RemoveAt(5);
            }

            // New entries go in at index 5 onward, in _toolList order. Each shows its
            // ToolDespName, which ToolMenuItem_Click later matches by text.
            for (int i = 0; i < this._toolList.Count; i++)
            {
                ToolStripMenuItem tsmiToolItem = new ToolStripMenuItem(this._toolList[i].ToolDespName);
                tsmiToolItem.Click += new System.EventHandler(this.ToolMenuItem_Click);
                this.toolStripMenuItem_Tools.DropDownItems.Insert(5 + i, tsmiToolItem);
            }
            // The tools separator is shown only when at least one tool is listed.
            if (_toolList.Count > 0)
            {
                this.toolStripSeparator_Tool.Visible = true;
            }
            else
            {
                this.toolStripSeparator_Tool.Visible = false;
            }
        }

        /// <summary>
        /// Finds the path by comparing the clicked item's text with ToolDespName, and the first
        /// match wins when names repeat. If nothing matches, the path stays empty, File.Exists is
        /// false and the click does nothing. A missing executable is also ignored silently.
        /// </summary>
        private void ToolMenuItem_Click(object sender, System.EventArgs e)
        {
            ToolStripMenuItem toolSeletctMenu = ((ToolStripMenuItem)sender);
            string strName = toolSeletctMenu.Text;

            string strToolPath = "";
            for (int i = 0; i < this._toolList.Count; i++)
            {
                if (this._toolList[i].ToolDespName == strName)
                {
                    strToolPath = this._toolList[i].ToolExePath;
                    break;
                }
            }
            if (File.Exists(strToolPath))
            {
                try
                {
                    System.Diagnostics.Process proc = Process.Start(strToolPath);
                }
                catch (Exception ex)
                {
                    // A start failure shows a topmost warning that includes the exception message.
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("StartToolFailed", "启动工具失败!") + ex.Message,
                        "", MessageBoxButtons.OK, MessageBoxIconType.Warning);
                }

            }
        }
        #endregion
        #region 插件相关函数
        /// <summary>
        /// Lets UpdateProcessWindowFont run asynchronously through BeginInvoke.
        /// </summary>
        private delegate void UpdateProcessWindowFontDelegate(System.Diagnostics.Process proc, Font font);

        /// <summary>
        /// Runs on a worker thread. It waits 2000 ms so the started process can create its main
        /// window, then sends the font to that window's handle. Any error, such as the process
        /// having already exited, is swallowed.
        /// </summary>
        private void UpdateProcessWindowFont(System.Diagnostics.Process proc, Font font)
        {
            try
            {
                System.Threading.Thread.Sleep(2000);
                Nova.FontUpdate.WindowFontUpdate wfUpdate = new Nova.FontUpdate.WindowFontUpdate();
                wfUpdate.SendFontMessage((int)proc.MainWindowHandle, font);
            }
            catch { }
        }
        /// <summary>
        /// Follows the same load pattern as DeSerializeToolList, for plug-in entries. A missing
        /// file or any failure leaves the passed list unchanged, and failures are logged.
        /// </summary>
        private void DeSerializePlugToolList(string toolFileName, ref List<PlugToolInfo> toolList)
        {
            try
            {
                if (!System.IO.File.Exists(toolFileName))
                {
                    return;
                }
                XmlDocument xmldoc = new XmlDocument();
                xmldoc.Load(toolFileName);
                string xmlstr = xmldoc.InnerXml;

                Type toolInfoType = toolList.GetType();

                XmlSerializer deserializer = new XmlSerializer(toolInfoType);
                TextReader reader = new StringReader(xmlstr);
                toolList = (List<PlugToolInfo>)deserializer.Deserialize(reader);
                reader.Close();
                reader.Dispose();
                reader = null;
            }
            catch (Exception e)
            {
                SaveApplicationLog("反序列化插件xml文件失败!" + e.Message);
            }
        }

        /// <summary>
        /// 初始化插件菜单
        /// </summary>
        private void InitPlugMenuItem()
        {
            // Appends one item per plug-in without clearing the drop-down first, so it expects the
            // drop-down to hold no plug-in items yet.
            for (int i = 0; i < this._plugToolList.Count; i++)
            {
                string strMenuText = this._plugToolList[i].PlugToolName;
                // The display text is looked up in _plugToolLangTable by the lower-cased name and
                // falls back to the raw name. The item's Name keeps the untranslated PlugToolName
                // for the click handler and for the language refresh.
                if (this._plugToolLangTable != null)
                {
                    if (this._plugToolLangTable.Contains(strMenuText.ToLower()))
                        strMenuText = (string)this._plugToolLangTable[strMenuText.ToLower()];
                }

                ToolStripMenuItem tsmiPlugToolItem = new ToolStripMenuItem(strMenuText);
                tsmiPlugToolItem.Name = this._plugToolList[i].PlugToolName;
                tsmiPlugToolItem.Click += new System.EventHandler(this.PlugToolMenuItem_Click);
                this.toolStripMenuItem_PlugTool.DropDownItems.Add(tsmiPlugToolItem);
            }
        }

        /// <summary>
        /// Re-translates the existing plug-in items using their Name, and an item with no table
        /// entry keeps its current text. Every item in the drop-down must be a ToolStripMenuItem,
        /// because foreach casts each one.
        /// </summary>
        private void UpdatePlugMenuItemLanguage()
        {
            foreach (ToolStripMenuItem tsmiPlugStrip in this.toolStripMenuItem_PlugTool.DropDownItems)
            {
                if (this._plugToolLangTable != null)
                {
                    if (this._plugToolLangTable.Contains(tsmiPlugStrip.Name.ToLower()))
                        tsmiPlugStrip.Text = (string)this._plugToolLangTable[tsmiPlugStrip.Name.ToLower()];
                }
            }
        }


        /// <summary>
        /// 点击菜单中的插件菜单启动相应插件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void PlugToolMenuItem_Click(object sender, EventArgs e)
        {
            // nPlugIndex starts at 0 and is set to the index of the first entry whose PlugToolName
            // equals the clicked item's Name.
            int nPlugIndex = 0;

            ToolStripMenuItem tsmiPlugToolItem = sender as ToolStripMenuItem;
            if (tsmiPlugToolItem != null)
            {
                for (int i = 0; i < this._plugToolList.Count; i++)
                {
                    if (this._plugToolList[i].PlugToolName == tsmiPlugToolItem.Name)
                    {
                        nPlugIndex = i;
                        break;
                    }
                }
            }

            try
            {
                // The executable path is relative to PLUGTOOL_PATH. The argument string is the
                // language, the plug-in tag and the form's font name, joined with '#'.
                string plugExe = SysConfigData.PLUGTOOL_PATH + "\\" + this._plugToolList[nPlugIndex].PlugToolExePath;
                System.Diagnostics.Process proc = System.Diagnostics.Process.Start(plugExe,
                    SysConfig.sysData.Lang + "#" + this._plugToolList[nPlugIndex].PlugToolTag + "#" + this._formFont.Name);
                // The font update starts through BeginInvoke, so its two-second wait runs off the
                // UI thread. A start failure shows a warning instead.
                UpdateProcessWindowFontDelegate deleg = new UpdateProcessWindowFontDelegate(UpdateProcessWindowFont);
                deleg.BeginInvoke(proc, this._formFont, null, null);

            }
            catch (Exception ex)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("StartPlugToolFailed", "启动插件失败!") + ex.Message,
                    "", MessageBoxButtons.OK, MessageBoxIconType.Warning);
            }
        }

        #endregion

        #region 皮肤相关
        /// <summary>
        /// skinList is always assigned, and stays empty when the file is missing. Unlike the tool
        /// loaders there is no try block, so load and parse errors reach the caller.
        /// </summary>
        private void DeSerializeSkinList(string skinXml, out List<SkinFileInfo> skinList)
        {
            skinList = new List<SkinFileInfo>();
            if (!System.IO.File.Exists(skinXml))
            {
                return;
            }
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(skinXml);
            string xmlstr = xmldoc.InnerXml;

            Type skinListType = skinList.GetType();

            XmlSerializer deserializer = new XmlSerializer(skinListType);
            TextReader reader = new StringReader(xmlstr);
            skinList = (List<SkinFileInfo>)deserializer.Deserialize(reader);
            reader.Close();
            reader.Dispose();
            reader = null;
        }

        private void InitSkinMenuItem()
        {
            // Rebuilds the menu from scratch and uses NameTag both as the text and as the Name, so
            // the click handler can find the matching entry.
            this.toolStripMenuItem_Skin.DropDownItems.Clear();
            for (int i = 0; i < this._skinFileInfList.Count; i++)
            {
                ToolStripMenuItem tsmiSkinItem = new ToolStripMenuItem(this._skinFileInfList[i].NameTag);
                tsmiSkinItem.Name = this._skinFileInfList[i].NameTag;
                tsmiSkinItem.Click += new System.EventHandler(this.SkinMenuItem_Click);
                this.toolStripMenuItem_Skin.DropDownItems.Add(tsmiSkinItem);
            }
        }

        private void SkinMenuItem_Click(object sender, EventArgs e)
        {
            // Finds the clicked skin by Name in the same way as plug-ins, builds its path under
            // SKIN_PATH, and warns when that file does not exist.
            int nSkinIndex = 0;

            ToolStripMenuItem tsmiSkinItem = sender as ToolStripMenuItem;
            if (tsmiSkinItem != null)
            {
                for (int i = 0; i < this._skinFileInfList.Count; i++)
                {
                    if (this._skinFileInfList[i].NameTag == tsmiSkinItem.Name)
                    {
                        nSkinIndex = i;
                        break;
                    }
                }
            }
            string skinFile = SysConfigData.SKIN_PATH + "\\" + this._skinFileInfList[nSkinIndex].FullName;
            if (!System.IO.File.Exists(skinFile))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("SkinFileNoExist", "皮肤资源不存在!")
                    , "", MessageBoxButtons.OK, MessageBoxIconType.Warning);
            }

        }
        #endregion

        #region 最近播放方案相关函数
        /// <summary>
        /// 记录最近打开的播放方案
        /// </summary>
        /// <param name="filePathName"></param>
        private void RecordPlayProgram(string filePathName)
        {
            // Creates the list on first use. A path already in the list stays where it is. A new
            // path goes to the end, and entries at index 0 are dropped until the count is at most
            // MAX_RECENTFILE_COUNT; with a limit of 5, adding a sixth path removes the first.
            if (SysConfig.sysData.RecentPlaylistFile == null)
            {
                SysConfig.sysData.RecentPlaylistFile = new List<string>();
            }
            if (!SysConfig.sysData.RecentPlaylistFile.Contains(filePathName))
            {
                SysConfig.sysData.RecentPlaylistFile.Add(filePathName);
                while (SysConfig.sysData.RecentPlaylistFile.Count > SysConfigData.MAX_RECENTFILE_COUNT)
                {
                    SysConfig.sysData.RecentPlaylistFile.RemoveAt(0);
                }
            }
        }

        /// <summary>
        /// 刷新最近播放方案菜单
        /// </summary>
        private void RefreshRecentProgramMenu()
        {
            // Click handlers are detached before the items are cleared, so the discarded items
            // hold no reference to the handler.
            for (int i = 0; i < this.toolStripMenuItem_RencentPlyProgram.DropDownItems.Count; i++)
            {
                this.toolStripMenuItem_RencentPlyProgram.DropDownItems[i].Click -= new System.EventHandler(this.RecentPlayProgramMenuItem_Click);
            }
            this.toolStripMenuItem_RencentPlyProgram.DropDownItems.Clear();
            if (SysConfig.sysData.RecentPlaylistFile == null)
            {
                return;
            }
            int nFileCount = SysConfig.sysData.RecentPlaylistFile.Count;
            // Walks from the end so the most recently added path is listed first. Only files whose
            // extension matches the current PlayProgramMode are shown, compared by plain string
            // equality, so case matters.
            for (int i = nFileCount - 1; i >= 0; i--)
            {
                string fileName = SysConfig.sysData.RecentPlaylistFile[i];
                if ((SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList && Path.GetExtension(fileName) == PLAYLIST_EXTENSION)
                    || (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram && Path.GetExtension(fileName) == PLAYFILE_EXTENSION)
                    || (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram && Path.GetExtension(fileName) == SIGNPLAYFILE_EXTENSION))
                {
                    ToolStripMenuItem tsmiRecentItem = new ToolStripMenuItem(fileName);
                    tsmiRecentItem.Click += new System.EventHandler(this.RecentPlayProgramMenuItem_Click);
                    this.toolStripMenuItem_RencentPlyProgram.DropDownItems.Add(tsmiRecentItem);
                }
            }
        }

        /// <summary>
        /// 点击最近播放方案菜单时加载相应的播放方案
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void RecentPlayProgramMenuItem_Click(object sender, EventArgs e)
        {
            // The item text is the full path stored by RecordPlayProgram. Loading stops when
            // IsLeavePlayingAndContinue or SavePlaylistAndContinue returns false.
            int screenIndex = GetScreenCount(0);
            string fileName = ((ToolStripMenuItem)sender).Text;
            string extension = Path.GetExtension(fileName);
            if (!IsLeavePlayingAndContinue(screenIndex, false, false))
            {
                return;
            }
            if (!SavePlaylistAndContinue(screenIndex))
            {
                return;
            }
            // Sign buttons are enabled only for sign play files, and all three known extensions
            // turn media support on. Any other extension leaves both settings as they were.
            if (extension.Equals(PLAYLIST_EXTENSION))
            {
                SignButtonEnable(false);
                SupportMedia(true);
            }
            else if (extension.Equals(PLAYFILE_EXTENSION))
            {
                SignButtonEnable(false);
                SupportMedia(true);
            }
            else if (extension.Equals(SIGNPLAYFILE_EXTENSION))
            {
                SignButtonEnable(true);
                SupportMedia(true);
            }
            IPlayProgramEditor playProgramEditor = this._dspScreenInfList[screenIndex].PlayProgramEditUC;
            // If loading fails, a message is shown and the current UI file info is not updated.
            if (!playProgramEditor.LoadPlayProgram(fileName))
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramLoadFailed", "播放方案加载失败!"));
                return;
            }
            SetCurrentUIFileInfo();
        }
        #endregion

        /// <summary>
        /// 备份方案相关的某个媒体文件
        /// </summary>
        /// <param name="media"></param>
        /// <param name="backupFolder"></param>
        /// <returns></returns>
        private bool BackupMedia(IMedia media, string backupFolder, string prex)
        {
            // Copies each local file a media item uses into backupFolder and rewrites the item's
            // paths to the copies, so afterwards the item points into the backup. Returns false at
            // the first failed copy, and paths rewritten before that stay rewritten.
            if (media == null)
            {
                return false;
            }
            BasicMedia basicMedia = media as BasicMedia;
            if (basicMedia == null)
            {
                return false;
            }

            string backupFile;
            // The back image is optional and is copied only when it exists.
            if (File.Exists(basicMedia.BackImagePath))
            {
                if (!BackupFile(basicMedia.BackImagePath, backupFolder, prex, out backupFile))
                {
                    return false;
                }
                basicMedia.BackImagePath = backupFile;
            }

            // For file media the main file must exist, otherwise an error is shown; the music file
            // of static file media is optional. File media return here, so the web image and
            // database branches apply only to other media.
            FileMedia fileMedia = media as FileMedia;
            if (fileMedia != null)
            {
                if (!File.Exists(fileMedia.Path))
                {
                    this.ShowErrorMessage(GetLangInfoText("CanNotFindMedia", "无法找到媒体文件:") + fileMedia.Path);
                    return false;
                }
                if (!BackupFile(fileMedia.Path, backupFolder, prex, out backupFile))
                {
                    return false;
                }
                fileMedia.Path = backupFile;

                StaticFileMedia staticFileMedia = media as StaticFileMedia;
                if (staticFileMedia != null)
                {
                    if (File.Exists(staticFileMedia.MusicPath))
                    {
                        if (!BackupFile(staticFileMedia.MusicPath, backupFolder, prex, out backupFile))
                        {
                            return false;
                        }
                        staticFileMedia.MusicPath = backupFile;
                    }
                }

                return true;
            }
            // A web image is copied only when its UrlAddress is an existing local file. An address
            // that is not a file is left as it is.
            if (media.Type == MediaType.WEBIMAGE)
            {
                URLMedia urlImageMedia = media as URLMedia;
                if (File.Exists(urlImageMedia.UrlAddress))
                {
                    if (!BackupFile(urlImageMedia.UrlAddress, backupFolder, prex, out backupFile))
                    {
                        return false;
                    }
                    urlImageMedia.UrlAddress = backupFile;
                }
            }
            else if (media.Type == MediaType.DATABASE)
            {
                DataBaseMedia batabaeMedia = media as DataBaseMedia;
                if (batabaeMedia != null)
                {
                    // Only file databases are copied. The old DBFilePath inside the connection
                    // string is replaced by the copy's path, and DBFilePath is then set to the
                    // copy as well.
                    if (batabaeMedia.IsFileDataBase)
                    {
                        if (!File.Exists(batabaeMedia.Path))
                        {
                            this.ShowErrorMessage(GetLangInfoText("CanNotFindMedia", "无法找到媒体文件:") + batabaeMedia.Path);
                            return false;
                        }
                        if (!BackupFile(batabaeMedia.Path, backupFolder, prex, out backupFile))
                        {
                            return false;
                        }
                        batabaeMedia.Path = backupFile;
                        string connectStr = batabaeMedia.DbConnectionInfo.ConnectionString;
                        if (batabaeMedia.DbConnectionInfo.DBFilePath != null)
                        {
                            connectStr = connectStr.Replace(batabaeMedia.DbConnectionInfo.DBFilePath, backupFile);
                        }
                        batabaeMedia.DbConnectionInfo.DBFilePath = backupFile;
                        batabaeMedia.DbConnectionInfo.ConnectionString = connectStr;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// 备份文件到指定文件夹
        /// </summary>
        /// <param name="backupFile"></param>
        /// <param name="backupFolder"></param>
        /// <returns></returns>
        private bool BackupFile(string backupFile, string backupFolder, string prex, out string desFileFullName)
        {
            // Picks a destination name in backupFolder. If a file of that name exists with the
            // same length and MD5, it is reused without copying; otherwise prex is put in front
            // and the check repeats. With prex "a_" and a different "clip.mp4" already there, the
            // copy becomes "a_clip.mp4", then "a_a_clip.mp4". Callers in this file check that the
            // source exists first.
            desFileFullName = "";
            try
            {
                bool bNeedBackup = true;
                string desFileName = Path.GetFileName(backupFile);
                if (File.Exists(backupFile))
                {
                    while (true)
                    {
                        desFileFullName = backupFolder + "\\" + desFileName;
                        if (File.Exists(desFileFullName))
                        {
                            FileInfo fileInfoSrc = new FileInfo(backupFile);
                            FileInfo fileInfoDes = new FileInfo(desFileFullName);
                            if (fileInfoSrc.Length == fileInfoDes.Length)
                            {
                                string strMd5Src = null;
                                // An error from either MD5 computation returns false without any
                                // message.
                                if (Nova.Algorithms.CheckCodes.MD5Helper.CreateMD5(backupFile,
                                    Nova.Algorithms.CheckCodes.MD5Helper.CaculateMode.MASSMODE, 2097152L, ref strMd5Src)
                                        != Nova.Algorithms.CheckCodes.MD5Helper.FileMD5ErrorMode.NONE)
                                {
                                    return false;
                                }
                                string strMd5Des = null;
                                if (Nova.Algorithms.CheckCodes.MD5Helper.CreateMD5(desFileFullName,
                                    Nova.Algorithms.CheckCodes.MD5Helper.CaculateMode.MASSMODE, 2097152L, ref strMd5Des)
                                        != Nova.Algorithms.CheckCodes.MD5Helper.FileMD5ErrorMode.NONE)
                                {
                                    return false;
                                }
                                if (strMd5Src == strMd5Des)
                                {
                                    bNeedBackup = false;
                                    break;
                                }
                                else
                                {
                                    bNeedBackup = true;
                                    desFileName = prex + desFileName;
                                }
                            }
                            else
                            {
                                bNeedBackup = true;
                                desFileName = prex + desFileName;
                            }
                        }
                        else
                        {
                            bNeedBackup = true;
                            break;
                        }
                    }
                }
                // File.Copy is called without overwrite, and the loop only ends needing a copy
                // once the chosen name is free. Any exception shows a localized export error and
                // returns false.
                if (bNeedBackup)
                {
                    File.Copy(backupFile, desFileFullName);
                }
                return true;
            }
            catch (System.Exception)
            {
                this.ShowErrorMessage(GetLangInfoText("BackupFile", "媒体文件导出失败！"));
            }
            return false;
        }

        /// <summary>
        /// 备份相关某个页面背景文件
        /// </summary>
        /// <param name="propInf"></param>
        /// <param name="backupFolder"></param>
        /// <returns></returns>
        private bool BackupPageBackFile(ref PagePropertyInfo propInf, string backupFolder, string prex
            , out bool bPropInfChanged)
        {
            // Copies the page background image and each background music file that exists,
            // rewriting propInf to point at the copies. bPropInfChanged tells the caller whether
            // any path changed. Stops at the first failure and keeps the paths already rewritten.
            bPropInfChanged = false;
            string backupFile;
            if (File.Exists(propInf.BackgroundImagePath))
            {
                if (!BackupFile(propInf.BackgroundImagePath, backupFolder, prex, out backupFile))
                {
                    return false;
                }
                propInf.BackgroundImagePath = backupFile;
                bPropInfChanged = true;
            }
            if (propInf.BackMusicList.Count > 0)
            {
                for (int i = 0; i < propInf.BackMusicList.Count; i++)
                {
                    if (File.Exists(propInf.BackMusicList[i]))
                    {
                        if (!BackupFile(propInf.BackMusicList[i], backupFolder, prex, out backupFile))
                        {
                            return false;
                        }
                        propInf.BackMusicList[i] = backupFile;
                        bPropInfChanged = true;
                    }
                }
            }
            return true;
        }

        #region 显示一些附加的国际化的信息
        /// <summary>
        /// Delegate used to call SetInfoToForm again on the progress form's own thread.
        /// </summary>
        private delegate void SetInfoToFormDelegate(Form_ShowProcess processInfFrm, string info);
        /// <summary>
        /// When called from another thread, it calls itself again through Invoke, which blocks
        /// until the UI thread has run it. On the UI thread it sets ProcessInfo and calls Refresh
        /// so the new text paints at once.
        /// </summary>
        private void SetInfoToForm(Form_ShowProcess processInfFrm, string info)
        {
            if (processInfFrm.InvokeRequired)
            {
                SetInfoToFormDelegate s2f = new SetInfoToFormDelegate(this.SetInfoToForm);
                processInfFrm.Invoke(s2f, new object[] { processInfFrm, info });
            }
            else
            {
                processInfFrm.ProcessInfo = info;
                processInfFrm.Refresh();
            }
        }
        #endregion
    }
}
