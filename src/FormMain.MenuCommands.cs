/*
 * Handles FormMain's menu and toolbar commands: showing or hiding the playback screens, the PPT
 * and tool dialogs, starting Paint or new Word, Excel and PowerPoint documents through COM
 * interop, backing up or exporting the current play program, the About box, Mini mode, refresh,
 * lock, backup-play toggling and language selection. Several handlers read and write the shared
 * SysConfig.sysData settings and persist them with SysConfig.SaveInfo. Many index
 * _dspScreenInfList and SysConfig.sysData.ScreenList in parallel, so both lists must stay aligned
 * by screen index. Two timer handlers do housekeeping: scheduled restart and exit, overdue log
 * cleanup, and periodic network time correction. InitLanguageMenu builds the language menu from
 * resource files and passes the chosen item to ChangeLanguageMenuItemMark, which loads that
 * language.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.Linq;

using DevComponents.DotNetBar;
using TemAndHumReader;
using SelmeTro;
using Nova.Assistant;
using Nova.Windows.Forms;
using Nova.Resource.Language;
using Nova.Xml;
using Nova.Drawing;
using Nova.Control.Clock;

using SelmeTro;
using SelmeTro.Player;
using SelmeTro.UI;
using SelmeTro.Common;
using Nova.PlayLog;
using Nova.Hook;
using Nova.Systems;
using Nova.Assistant;
using Nova.Equipment.Protocol;

using Nova.LCT;
using Nova.Net;
using Nova.Dispatch;


namespace GallaRex
{
    /// <summary>
    ///
    /// </summary>
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// 显示/隐藏播放窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_ShowDispWindow_Click(object sender, EventArgs e)
        {
            _menuToolStripClicker.IsPauseDeal = true;      //菜单操作会视图交互，进行暂停，防止死锁
            // Any single visible screen counts as shown. A mixed state is therefore resolved by
            // hiding every screen, and only when all screens are hidden does the click show them
            // all.
            bool isAnyScreenVisible = false;
            for (int k = 0; k < _dspScreenInfList.Count; k++)
            {
                if (_dspScreenInfList[k].DisplayScreen.Visible)
                {
                    isAnyScreenVisible = true;
                    break;
                }
            }
            bool doVisible = !isAnyScreenVisible;

            for (int k = 0; k < _dspScreenInfList.Count; k++)
            {
                _dspScreenInfList[k].DisplayScreen.Visible = doVisible;
                // The new visibility is also stored in the ScreenList entry with the same index,
                // so ScreenList must hold at least as many entries as _dspScreenInfList.
                SysConfig.sysData.ScreenList[k].IsVisible = doVisible;
            }

            //Focus the form after hide/show screen
            this.Focus();

            //监控是否隐藏主播放屏或设定预览类型
            bool isMainScreenVisible = _dspScreenInfList[0].DisplayScreen.Visible;
            // Only the printer of screen 0 is switched: OuterCapture while the main screen is
            // shown, InnerCapture while it is hidden.
            if (isMainScreenVisible)
            {
                _screenPrinterList[0].CaptureType = CaptureType.OuterCapture;
            }
            else
            {
                _screenPrinterList[0].CaptureType = CaptureType.InnerCapture;
            }
            // Rebuilds the double-operation menu items so they match the new visibility before
            // interaction resumes.
            InitDoubleOperMenuItem();
            _menuToolStripClicker.IsPauseDeal = false;      //继续处理交互
        }

        /// <summary>
        /// 打开PPT播放配置窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_PPT_Click(object sender, EventArgs e)
        {
            // The form is reused across clicks. A new one is created only on first use or after it
            // has been disposed, and a reused form just receives the current screen list.
            if (_pptLoadForm == null || _pptLoadForm.IsDisposed)
            {
                _pptLoadForm = new Form_ConfigPlayPPT(_screenFormList);
                // The handler is attached only when the form is created, so a reused form is never
                // subscribed twice.
                _pptLoadForm.LocationChanged += new EventHandler(OnpptLoadForm_LocationChanged);
            }
            else
            {
                _pptLoadForm.DspScreenList = _screenFormList;
            }

            // A saved position is applied only when it was stored earlier and the rectangle it
            // would cover passes IsFormLocationvalid. Otherwise the form keeps its default start
            // position.
            if (SysConfig.sysData.IsPPTFrmLocValid)
            {
                Rectangle rectScreen = new Rectangle(SysConfig.sysData.PPTFrmLocation, _pptLoadForm.Size);
                if (IsFormLocationvalid(rectScreen))
                {
                    _pptLoadForm.StartPosition = FormStartPosition.Manual;
                    _pptLoadForm.Location = SysConfig.sysData.PPTFrmLocation;
                }
            }
            UpdateFontInLangEnvir(_pptLoadForm);
            // Language text is applied after Show, using the current LangFilePath.
            _pptLoadForm.Show();
            _pptLoadForm.UpdateLanguage(LangFilePath);
        }
        /// <summary>
        /// 保存位置
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void OnpptLoadForm_LocationChanged(Object sender, EventArgs e)
        {
            // Each move is written to disk at once and marks the location valid, so the next open
            // in toolStripMenuItem_PPT_Click restores it.
            if (SysConfig.sysData != null)
            {
                SysConfig.sysData.PPTFrmLocation = _pptLoadForm.Location;
                SysConfig.sysData.IsPPTFrmLocValid = true;
                SysConfig.SaveInfo();
            }
        }

        /// <summary>
        /// 启动画图
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_DrawPic_Click(object sender, EventArgs e)
        {
            // Starts Paint from the Windows system folder.
            System.Diagnostics.Process.Start(Environment.GetFolderPath(Environment.SpecialFolder.System) + "\\mspaint.exe");
        }
        /// <summary>
        /// 启动word
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_Word_Click(object sender, EventArgs e)
        {
            // The page-size dialog is filled from the configured screens, and the size picked
            // there in pixels drives the new document's page.
            Form_SetPageSize setSizeForm = new Form_SetPageSize(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(setSizeForm);
            if (setSizeForm.ShowDialog() == DialogResult.OK)
            {
                int pageWid = setSizeForm.PageSize.Width;
                int pageHeigth = setSizeForm.PageSize.Height;
                // The dialog is disposed as soon as its size has been read; the cancel branch
                // below disposes it too.
                setSizeForm.Dispose();
                Word.ApplicationClass wordApp = null;
                Word.Document wordDoc = null;
                object OMissing = System.Reflection.Missing.Value;
                object OFalse = false;
                try
                {
                    wordApp = new Word.ApplicationClass();
                    wordDoc = wordApp.Documents.Add(ref OMissing, ref OMissing, ref OMissing, ref OMissing);
                    // A custom paper size with zero margins makes the printable area exactly the
                    // picked size.
                    wordDoc.PageSetup.PaperSize = Word.WdPaperSize.wdPaperCustom;
                    wordDoc.PageSetup.LeftMargin = 0;
                    wordDoc.PageSetup.RightMargin = 0;
                    wordDoc.PageSetup.TopMargin = 0;
                    wordDoc.PageSetup.BottomMargin = 0;
                    // Word measures pages in points, and 0.75 converts pixels at 96 DPI to points.
                    // For example, a 1920 x 1080 screen gives a 1440 x 810 point page.
                    wordDoc.PageSetup.PageWidth = pageWid * 0.75f;
                    wordDoc.PageSetup.PageHeight = pageHeigth * 0.75f;
                    wordApp.Visible = true;
                }
                catch
                {
                    // On any failure, a partly created document is closed without saving and Word
                    // is asked to quit. The user is then told that Word may not be installed.
                    if (wordDoc != null)
                    {
                        wordDoc.Close(ref OFalse, ref OMissing, ref OMissing);
                    }
                    // An InvalidCastException from Quit is swallowed so that the error message is
                    // still shown.
                    try
                    {
                        if (wordApp != null)
                        {
                            wordApp.Quit(ref OFalse, ref OMissing, ref OMissing);
                        }
                    }
                    catch (InvalidCastException)
                    {

                    }
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("CreateWordFailed", "无法新建word文件,请确定是否安装word!"), "Error", MessageBoxButtons.OK, MessageBoxIconType.Error);
                }
            }
            else
            {
                setSizeForm.Dispose();
            }
        }
        /// <summary>
        /// 启动excel
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_Excel_Click(object sender, EventArgs e)
        {
            Excel.ApplicationClass excelApp = null;
            Excel.Workbook excelbk = null;
            object MissObj = System.Type.Missing;
            try
            {
                // Creating the application object throws when Excel cannot be started, and control
                // passes to the catch below.
                excelApp = new Excel.ApplicationClass();
                // A workbook with a single worksheet is created and Excel is made visible, leaving
                // the user to work in it.
                excelbk = excelApp.Workbooks.Add(Excel.XlWBATemplate.xlWBATWorksheet);
                excelApp.Visible = true;
            }
            catch
            {
                // Cleanup closes the workbook without saving and quits Excel, ignoring any error
                // from Quit, before reporting the failure.
                if (excelbk != null)
                {
                    object CheckSave = false;
                    excelbk.Close(CheckSave, MissObj, MissObj);
                }
                try
                {
                    if (excelApp != null)
                    {
                        excelApp.Quit();
                    }

                }
                catch
                { }
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("CreateExcelFailed", "无法新建excel文件,请确定是否安装excel!"), "Error", MessageBoxButtons.OK, MessageBoxIconType.Error);
            }

        }
        /// <summary>
        /// 启动PPT
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_NewPPT_Click(object sender, EventArgs e)
        {
            // Follows the same flow as the Word command: the user picks a page size, then the new
            // presentation is sized to it.
            Form_SetPageSize setSizeForm = new Form_SetPageSize(SysConfig.sysData.ScreenList);
            UpdateFontInLangEnvir(setSizeForm);

            if (setSizeForm.ShowDialog() == DialogResult.OK)
            {

                int pageWid = setSizeForm.PageSize.Width;
                int pageHeigth = setSizeForm.PageSize.Height;
                setSizeForm.Dispose();
                PowerPoint.Application pptApp = null;
                PowerPoint.Presentation pptPs = null;
                try
                {
                    pptApp = new PowerPoint.ApplicationClass();
                    pptPs = pptApp.Presentations.Add(Microsoft.Office.Core.MsoTriState.msoTrue);
                    // A title-layout slide is added at position 1, so the presentation opens with
                    // one page.
                    pptPs.Slides.Add(1, PowerPoint.PpSlideLayout.ppLayoutTitle);
                    // Pixels become points with the same 0.75 factor. For example, 1024 x 768
                    // gives 768 x 576.
                    pptPs.PageSetup.SlideWidth = pageWid * 0.75f;
                    pptPs.PageSetup.SlideHeight = pageHeigth * 0.75f;
                    pptApp.Visible = Microsoft.Office.Core.MsoTriState.msoTrue;
                }
                catch
                {
                    // On failure the presentation is closed and PowerPoint quit, with errors from
                    // Quit ignored, and then the error is shown.
                    if (pptPs != null)
                    {
                        pptPs.Close();
                    }
                    try
                    {
                        if (pptApp != null)
                        {
                            pptApp.Quit();
                        }

                    }
                    catch
                    { }
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("CreatePPTFailed", "无法新建power point文件,请确定是否安装power point!"), "Error", MessageBoxButtons.OK, MessageBoxIconType.Error);
                }
            }
        }
        /// <summary>
        /// 打开工具管理窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_AddTools_Click(object sender, EventArgs e)
        {
            // The dialog edits _toolList. Afterwards the list is saved to the tool file and the
            // tool menu is rebuilt, whatever result the dialog returned.
            Form_ToolManagement toolMangerFrm = new Form_ToolManagement(_toolList);
            UpdateFontInLangEnvir(toolMangerFrm);
            toolMangerFrm.ShowDialog();
            //序列化至临时工具文件
            SerializeToolList(_toolList, SysConfigData.TOOL_LISTFILE);
            //将工具在菜单上更新
            AddToolToMenu();
        }

        /// <summary>
        /// 备份播放内容至硬盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_BackUp_Click(object sender, EventArgs e)
        {
            // The screen index comes from GetScreenCount(0), and that screen's play program editor
            // is the source of the backup.
            int curindex = GetScreenCount(0);
            // Focus is moved to button_GetFocus before the editor is read.
            ActiveControl = button_GetFocus;
            IPlayProgramEditor currProgramEditUC = _dspScreenInfList[curindex].PlayProgramEditUC;

            // An empty play program stops here with a notice, and nothing is written.
            if (currProgramEditUC.IsPlayProgramEmtpy())
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请先编辑播放方案!"), "", MessageBoxButtons.OK);
                return;
            }

            using (Form_ChooseBackupFolder formObj = new Form_ChooseBackupFolder())
            {
                UpdateFontInLangEnvir(formObj);
                if (formObj.ShowDialog() == DialogResult.OK)
                {
                    // The target folder is BackupPath joined with BackupFolder.
                    string backUpFolder = formObj.BackupPath + "\\" + formObj.BackupFolder;
                    if (Directory.Exists(backUpFolder))
                    {
                        // Answering No leaves an existing folder untouched and cancels the backup.
                        if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("BackupFolderExisted", "当前备份的文件夹已存在,继续备份将先清空该文件夹的内容,是否继续?"), "",
                            MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    try
                    {
                        // ClearFolder runs whether or not the folder already existed. If it
                        // throws, the error text is shown and no backup is made.
                        SystemAssistanter.ClearFolder(backUpFolder);
                    }
                    catch (Exception exp)
                    {
                        CustomMessageBox.ShowCustomMessageBox(this, exp.Message, "", MessageBoxButtons.OK, MessageBoxIconType.Error); //清空文件夹失败
                        return;
                    }

                    // Copies the current program into the emptied folder, passing along RenamePrex
                    // from the dialog.
                    BackUpProgramToDisk(currProgramEditUC, backUpFolder, formObj.RenamePrex);
                }
            }

        }

        /// <summary>
        /// 导出播放内容至U盘
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_Export_Click(object sender, EventArgs e)
        {
            // Export applies the same checks as backup, but the target is a folder on the disk
            // chosen in the dialog.
            int curindex = GetScreenCount(0);
            ActiveControl = button_GetFocus;
            IPlayProgramEditor currProgramEditUC = _dspScreenInfList[curindex].PlayProgramEditUC;

            if (currProgramEditUC.IsPlayProgramEmtpy())
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramEmpty", "播放方案为空，请先编辑播放方案!"), "", MessageBoxButtons.OK);
                return;
            }

            using (Form_ExportToUDisk formObj = new Form_ExportToUDisk())
            {
                UpdateFontInLangEnvir(formObj);
                if (formObj.ShowDialog() == DialogResult.OK)
                {
                    // The target is DiskName joined with DiskFolder.
                    string UDiskFolder = formObj.DiskName + "\\" + formObj.DiskFolder;
                    if (Directory.Exists(UDiskFolder))
                    {
                        if (CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("UDiskFolderExisted", "当前U盘中存在同名的文件夹,继续导出将先清空该文件夹的内容,是否继续?"), "",
                            MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.No)
                        {
                            return;
                        }
                    }

                    try
                    {
                        SystemAssistanter.ClearFolder(UDiskFolder);
                    }
                    catch (Exception exp)
                    {
                        CustomMessageBox.ShowCustomMessageBox(this, exp.Message, "", MessageBoxButtons.OK, MessageBoxIconType.Error);
                        return;
                    }
                    try
                    {
                        // The MAC list from the dialog is written into the folder first. If that
                        // throws, the program copy is skipped and the error text is shown.
                        SaveMacListToFile(UDiskFolder + "\\authr.cng", formObj.MACList); //存入认证清单
                        BackUpProgramToDisk(currProgramEditUC, UDiskFolder, formObj.RenamePrex);
                    }
                    catch (Exception exp)
                    {
                        CustomMessageBox.ShowCustomMessageBox(this, exp.Message, "", MessageBoxButtons.OK, MessageBoxIconType.Error);
                    }
                }
            }
        }

        /// <summary>
        /// Show Help dlg
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_About_Click(object sender, EventArgs e)
        {
            using (AboutDialog formObj = new AboutDialog())
            {
                formObj.ShowInTaskbar = false;
                formObj.TopMost = true;
                formObj.Size = new System.Drawing.Size(357, 285);
                // _bOemLockLegal picks the picture: the image file at ABOUTIMAGE_PATH when true,
                // otherwise the built-in AboutImage resource.
                if (_bOemLockLegal)
                {
                    formObj.AboutPicturePath = ABOUTIMAGE_PATH;
                }
                else
                {
                    formObj.AboutPicture = Properties.Resources.AboutImage;
                }

                formObj.CompanyName = _productCompany;
                formObj.CompanyURLAddress = _companyURLAddress;
                formObj.CopyRight = _productCopyRight;
                // The start mode is shown as the description only for these three modes; any other
                // mode leaves the description unset.
                if (_startMode == StartModeType.RestartByDogInOper || _startMode == StartModeType.RestartInOper || _startMode == StartModeType.StartByOper)
                {
                    formObj.Description = _startMode.ToString();
                }

                Hashtable hashTable = null;
                // Texts come from the AboutBox section of the current language file, and the given
                // Chinese strings are used when a key is missing.
                MultiLanguageUtils.ReadLanguageResource(LangFilePath, "AboutBox", ref hashTable);
                formObj.FormTextTitle = GetLangInfoText(hashTable, "AboutBox", "关于") + " " + FormTitle;
                formObj.OkButtonText = GetLangInfoText(hashTable, "okButton", "确定");
                formObj.ProductName = FormTitle;
                formObj.UpdateFont(_formFont);
                formObj.ShowDialog();
            }
        }

        /// <summary>
        /// 换台时删除时间超过有效时间的日志文件及内存文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void timer_DeleteOverdueLog_Tick(object sender, EventArgs e)
        {
            //定时开关机时间到，则退出程序，下次恢复上次退出时窗口信息
            //执行重启的条件
            if (SysConfig.sysData.IsRestartAtTime)
            {
                // Counts whole calendar days between the start date and today. Adding 24 hours
                // makes the start day itself count as day 1.
                TimeSpan sspan = DateTime.Now.Date.Subtract(_softwareStartTime.Date);

                //软件启动时间加一天后在进行比较计算
                sspan = sspan.Add(new TimeSpan(24, 0, 0));
                // With a unit above 1, a restart is attempted on days whose count is a multiple of
                // the unit. For example, a program started on a Monday with unit 3 counts Monday
                // as 1 and Wednesday as 3, so it restarts on Wednesday at RestartTime, and next on
                // Saturday at 6.
                if (SysConfig.sysData.RestartDayUnit > 1)
                {
                    if (sspan.Days >= 0 && sspan.Days % SysConfig.sysData.RestartDayUnit == 0)
                    {
                        // RestartProgram checks the clock itself, so the restart happens only when
                        // a tick falls in the exact RestartTime second.
                        RestartProgram(SysConfig.sysData.RestartTime);
                    }
                }
                else if (SysConfig.sysData.RestartDayUnit == 1)
                {
                    // With a daily unit, each time in RestartTimeList is checked. A missing list
                    // is replaced by an empty one, which leaves the loop nothing to do.
                    if (SysConfig.sysData.RestartTimeList == null)
                    {
                        SysConfig.sysData.RestartTimeList = new List<TimeSpan>();
                    }
                    foreach (TimeSpan ts in SysConfig.sysData.RestartTimeList)
                    {
                        RestartProgram(ts);
                    }
                }
            }
            if (SysConfig.sysData.IsAutoExit)
            {
                // Exit fires only on a tick that lands in the same hour, minute and second as
                // ExitTime. _bExitWithoutSave is set before Close so that the closing path can
                // read it.
                if (SysConfig.sysData.ExitTime.Hours == DateTime.Now.Hour)
                {
                    if (SysConfig.sysData.ExitTime.Seconds == DateTime.Now.Second)
                    {
                        if (SysConfig.sysData.ExitTime.Minutes == DateTime.Now.Minute)
                        {
                            _bExitWithoutSave = true;
                            Close();
                        }
                    }
                }
            }

            // Cleanup runs at most once every 600 seconds, because _lastLogDetectTime is moved
            // forward only after a run.
            if (DateTime.Now.Subtract(_lastLogDetectTime).TotalSeconds > 600)
            {

                DirectoryInfo fileFolder = new DirectoryInfo(PlayLogPath);
                try
                {
                    int DeleteNum = 0;
                    // Each subfolder of PlayLogPath is pruned to ValidLogDays. A folder that loses
                    // files gets a line in the application log with its name and the count.
                    DirectoryInfo[] vdirs = fileFolder.GetDirectories();
                    foreach (DirectoryInfo dir in vdirs)
                    {
                        DeleteNum = DeleteOverdueLog(dir.FullName, SysConfig.sysData.ValidLogDays);
                        if (DeleteNum > 0)
                        {
                            SaveApplicationLog(dir.Name + "-删除过期日志个数:" + DeleteNum.ToString());
                        }
                    }
                }
                catch (Exception exp)
                {
                    // Any error, such as a missing PlayLogPath, ends this loop and is only traced;
                    // the remaining cleanup steps still run.
                    Trace.WriteLine(_errorTag + "timer_DeleteOverdueLog_Tick-" + exp.Message);
                }

                //删除存储于应用程序文件的文件

                fileFolder = new DirectoryInfo(SysConfigData.APP_FOLDER);
                try
                {
                    // Files in the application folder use a fixed 30-day limit instead of
                    // ValidLogDays.
                    DeleteOverdueLog(fileFolder.FullName, 30);
                }
                catch (Exception exp)
                {
                    Trace.WriteLine(_errorTag + "timer_DeleteOverdueLog_Tick-" + exp.Message);
                }

                //删除Temporary文件夹，该文件夹存储之前导出的播放包
                DeleteFolder(SysConfigData.TEMPORARY_PATH, 30);
                // Stamped after all three cleanups, so the next run starts at least 600 seconds
                // after this one finished.
                _lastLogDetectTime = DateTime.Now;
            }
        }

        /// <summary>
        /// 自动对时开启后经过的分钟数
        /// </summary>
        private int _adjustTimeMinutes;

        /// <summary>
        /// 自动对时: 每分钟计数, 每AdjustTimePeriod分钟从网络获取时间并校正本机时间(在线程池中, 不阻塞界面)
        /// </summary>
        private void timer_AdjustTime_Tick(object sender, EventArgs e)
        {
            // Turning the feature off resets the count, so re-enabling it waits a full period.
            if (!SysConfig.sysData.IsCycleAdjustTime)
            {
                _adjustTimeMinutes = 0;
                return;
            }
            // For example, with AdjustTimePeriod 5, ticks 1 to 4 return here, and tick 5 resets
            // the count and starts the sync. A period of 0 or 1 syncs on every tick.
            if (++_adjustTimeMinutes < SysConfig.sysData.AdjustTimePeriod)
            {
                return;
            }
            _adjustTimeMinutes = 0;
            // The network time is fetched on a pool thread so the UI timer is not blocked, and the
            // local clock is changed only when the fetch succeeds.
            System.Threading.ThreadPool.QueueUserWorkItem(delegate
            {
                DateTime netTime;
                if (Form_GetTimeFromNet.GetNetStandardTime(out netTime))
                {
                    Form_GetTimeFromNet.AdjustLocalTime(netTime);
                }
            });
        }

        /// <summary>
        /// 判断程序是否重启
        /// </summary>
        /// <param name="time">指定的时间</param>
        private void RestartProgram(TimeSpan time)
        {
            // Matches only in the exact second of time, so the calling timer must tick within that
            // second for a restart to happen.
            if (time.Hours == DateTime.Now.Hour)
            {
                if (time.Seconds == DateTime.Now.Second)
                {
                    if (time.Minutes == DateTime.Now.Minute)
                    {

                        // The order matters: UI file info is saved and IsLoadUIInfo is set before
                        // the new process starts, so the new instance finds the saved state.
                        CloseSoftwareDog();//关闭软件狗
                        SaveInfoToTxtFile(SysConfigData.EXCEPTION_FILE, DateTime.Now + "--------------------Restart-----------------", true);
                        SaveCurrentAllUIFileInfo();
                        SysConfig.sysData.IsLoadUIInfo = true;
                        SysConfig.SaveInfo();
                        Trace.WriteLine("保存配置文件" + Environment.TickCount);
                        System.Threading.Thread.Sleep(4000);
                        // The argument is RESTART_INOPER_TAG in operation mode and
                        // RESTART_TAG_ATTIME otherwise.
                        if (_bInOperMode)
                        {
                            System.Diagnostics.Process.Start(Application.ExecutablePath, RESTART_INOPER_TAG);
                        }
                        else
                        {
                            System.Diagnostics.Process.Start(Application.ExecutablePath, RESTART_TAG_ATTIME);
                        }
                        // Kill ends this process at once, so no form closing or other shutdown
                        // code runs after the new instance is launched.
                        System.Diagnostics.Process.GetCurrentProcess().Kill();
                    }

                }
            }
        }
        /// <summary>
        /// 转换Mini模式
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripButton_Mini_Click(object sender, EventArgs e)
        {
            Image temImage;

            // The current button image is kept so it can be disposed after the new one has been
            // assigned.
            temImage = toolStripButton_Mini.Image;
            // A zero-height main panel or a FixedDialog border means Mini mode is active, so this
            // branch restores the full window.
            if (doubleBufferPanel_Main.Height == 0 || this.FormBorderStyle == FormBorderStyle.FixedDialog)
            {
                // Adds back the panel height saved when Mini mode was entered. For example, a
                // 300-high mini form that lost 600 returns to 900.
                this.Height += _normalMainPanelHeight;
                toolStripStatusLabel_Info.Text = "";
                this.FormBorderStyle = FormBorderStyle.Sizable;
                this.MaximizeBox = true;
                SetCurrentUIFileInfo();
                toolStripButton_Mini.Image = Properties.Resources.Mini222;
                // On each screen, the editor that matches the global play mode is shown again, and
                // the sign-play list also gets preview resizing turned back on.
                for (int screenInd = 0; screenInd < _dspScreenInfList.Count; screenInd++)
                {
                    //菜单的切换ui控制，会依赖SysConfig.SsysData.PlayProgramMode这个全局变量
                    //播放模式未修改，菜单会跟按钮不同步
                    if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram && !_uC_ViewSchule[screenInd].Visible)
                    {
                        _dspScreenInfList[screenInd].SignPlayList.IsUpdatePreviewWinSize = true;
                        _dspScreenInfList[screenInd].SignPlayList.Visible = true;
                    }
                    else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList)
                    {
                        _dspScreenInfList[screenInd].PlayList.Visible = true;
                    }
                    else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                    {
                        _dspScreenInfList[screenInd].PlayProgram.Visible = true;
                    }
                }

                //mini模式控件隐藏后，表格容器的焦点需要下移
                this.Focus();
            }
            else
            {
                // Entering Mini mode hides each screen's editor according to its own
                // PlayEditorType, and turns off preview resizing for sign-play lists.
                for (int screenInd = 0; screenInd < _dspScreenInfList.Count; screenInd++)
                {
                    if (_dspScreenInfList[screenInd].PlayEditorType == PlayProgramType.SignPlayProgram)
                    {
                        _dspScreenInfList[screenInd].SignPlayList.Visible = false;
                        _dspScreenInfList[screenInd].SignPlayList.IsUpdatePreviewWinSize = false;
                    }
                    else if (_dspScreenInfList[screenInd].PlayEditorType == PlayProgramType.PlayList)
                    {
                        _dspScreenInfList[screenInd].PlayList.Visible = false;
                    }
                    else if (_dspScreenInfList[screenInd].PlayEditorType == PlayProgramType.PlayProgram)
                    {
                        _dspScreenInfList[screenInd].PlayProgram.Visible = false;
                    }
                }

                // The window is set to Normal before the panel height is saved and subtracted, so
                // the height change applies to a normal-state window.
                this.WindowState = FormWindowState.Normal;

                // Saved for the restore branch. For example, a 900-high form with a 600-high panel
                // shrinks to 300.
                _normalMainPanelHeight = doubleBufferPanel_Main.Height;
                this.Height -= _normalMainPanelHeight;
                this.FormBorderStyle = FormBorderStyle.FixedDialog;
                this.MaximizeBox = false;
                toolStripStatusLabel_Info.Text = GetLangInfoText("MiniUI", "编辑/收起");
                // Starts the timer that updates the mini play info while the editors are hidden.
                timer_UpdateMiniPlayInfo.Enabled = true;
                toolStripButton_Mini.Image = Properties.Resources.Mini111;
            }
            // The old image is disposed only after the button holds the new one.
            if (temImage != null)
            {
                temImage.Dispose();
                temImage = null;
            }
        }

        #region 菜单事件 ☆☆☆*******************************************
        /// <summary>
        /// Update"视图 如下位置是否双屏操作”菜单中的“备播状态控制”菜单项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void toolStripMenuItem_Set_DropDownOpened(object sender, EventArgs e)
        {
            InitDoubleOperMenuItem();
            // Each time the menu opens, the weather setting is hidden for zh-CN and zh-CHT and
            // shown for every other language.
            if (SysConfig.sysData.Lang.CompareTo("zh-CN") == 0 || SysConfig.sysData.Lang.CompareTo("zh-CHT") == 0)//外侧设备暂时屏蔽天气设置
            {
                ToolStripMenuItem_WeatherInfoSetting.Visible = false;
            }
            else
            {
                ToolStripMenuItem_WeatherInfoSetting.Visible = true;
            }
        }
        #endregion

        #region 命令按钮事件 ☆☆☆*********************************************************


        /// <summary>
        /// 刷新播放内容文件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripButton_Refresh_Click(object sender, EventArgs e)
        {
            //刷新加载只针对播放方案
            int curIndex = 0;
            // Only in PlayProgram mode does the selected tab choose the screen; every other mode
            // uses screen 0.
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                curIndex = _playProgramTab.SelectedIndex;
            }
            else
            {
                curIndex = 0;
            }

            // Focus is moved to button_GetFocus before the editor is read.
            ActiveControl = button_GetFocus;

            _menuToolStripClicker.IsPauseDeal = true;      //菜单操作会视图交互，进行暂停，防止死锁
            string programName = "";
            DisplayScreenInfo currentScreenInfo = _dspScreenInfList[curIndex];
            if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList ||
                SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
            {
                // Refresh reloads only a program saved on disk. An editor that is not a
                // UC_PlayProgram, or whose program is not on disk, ends the command after clearing
                // the pause flag.
                UC_PlayProgram currPlayProgram = currentScreenInfo.PlayProgramEditUC as UC_PlayProgram;

                if (currPlayProgram != null && currPlayProgram.IsPlayProgramOnDisk)
                {
                    programName = currPlayProgram.PlayProgramName;
                }
                else
                {
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }

                //刷新之前判断是否在预览，如是则恢复
                bool bPreview = false;
                bool bPlaying = false;
                // The preview and play states are captured before reloading so they can be
                // restored afterwards.
                if (currPlayProgram.IsPreviewing)
                {
                    bPreview = true;
                }
                else
                {
                    bPreview = false;
                }

                // Dispatching (playing a segment or waiting for the next one) counts as playing.
                if (currentScreenInfo.PlayProgramDispatcher.DispatchType == DispatcherStatusType.DispatchPlay
                    )
                {
                    bPlaying = true;
                }
                else
                {
                    bPlaying = false;
                }

                //判断当前播放方案是否在播放,如果在播则提示
                if (!IsLeavePlayingAndContinue(curIndex, true, false))
                {
                    // Stops here when IsLeavePlayingAndContinue returns false; each early return
                    // clears the pause flag first.
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }

                //判断播放列表是否有未保存，如有则提示保存
                if (!SavePlaylistAndContinue(curIndex))
                {
                    // Stops here when SavePlaylistAndContinue returns false.
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }

                // The program is reloaded from disk by name. On failure an error is shown, and the
                // captured preview and play states are not restored.
                if (!currPlayProgram.LoadPlayProgram(programName))
                {
                    CustomMessageBox.ShowTopMostCustomMessageBox(this, GetLangInfoText("PlayProgramLoadFailed", "播放方案加载失败!"));
                    _menuToolStripClicker.IsPauseDeal = false;
                    return;
                }
                // After a successful load, the program is recorded as recent, and both the
                // recent-program menu and the UI file info are refreshed.
                RecordPlayProgram(programName);
                RefreshRecentProgramMenu();
                SetCurrentUIFileInfo();
                // Preview is restarted first, then playback, by calling the Play menu handler with
                // a null sender and null arguments.
                if (bPreview)
                {
                    currPlayProgram.StartPreview();
                }
                if (bPlaying)
                {
                    toolStripMenuItem_Play_Click(null, null);
                }
                _menuToolStripClicker.IsPauseDeal = false;
            }
            else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
            {
                // In sign-play mode, the screen's editor is cast to UC_PlayList and asked to
                // refresh its playback instead.
                UC_PlayList signPlayList = _dspScreenInfList[curIndex].PlayProgramEditUC as UC_PlayList;
                signPlayList.RefreshPlay();
                _menuToolStripClicker.IsPauseDeal = false;
            }
            try
            {
                // Reactivates the playing notification for this screen. Any error, such as there
                // being no notifier at this index, is ignored.
                _notifyCtrlFrm.NotificationControlUC.NotifyPlayerlist[curIndex].ActivePlayingNotification();
            }
            catch
            {
            }
        }

        /// <summary>
        /// 锁机
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void ToolStripMenuItem_Lock_Click(object sender, EventArgs e)
        {
            TipLockWindow clickDailog = new TipLockWindow();
            UpdateFontInLangEnvir(clickDailog);
            // The lock is entered only when the confirmation dialog returns OK.
            if (clickDailog.ShowDialog() == DialogResult.OK)
            {
                EnterLock();
            }
        }
        #endregion
        #region 菜单事件
        /// <summary>
        /// 改变播放备播状态（监控状态切换）
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        void toolStripMenuItem_BackPlay_Click(object sender, EventArgs e)
        {
            // Toggles the setting and then rebuilds monitoring from scratch: every monitor is
            // stopped, each screen's info is refreshed, the menu is updated and the settings are
            // saved.
            SysConfig.sysData.IsBackupPlay = !SysConfig.sysData.IsBackupPlay;
            if (_monitorDisplay != null)
            {
                for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                {
                    _monitorDisplay.StopMonitor(i);
                }
            }
            for (int i = 0; i < _dspScreenInfList.Count; i++)
            {
                UpdateScreenInfo(i);
            }
            InitDoubleOperMenuItem();
            SysConfig.SaveInfo();
            // _backUpScreenList is rebuilt from clones of the configured screens, and X and Y are
            // then overwritten with each display window's current position. This requires
            // ScreenList to have at least as many entries as _dspScreenInfList.
            _backUpScreenList.Clear();
            for (int k = 0; k < SysConfig.sysData.ScreenList.Count; k++)
            {
                _backUpScreenList.Add(this.Clone(SysConfig.sysData.ScreenList[k]));
            }
            for (int k = 0; k < _dspScreenInfList.Count; k++)
            {
                _backUpScreenList[k].X = _dspScreenInfList[k].DisplayScreen.Left;
                _backUpScreenList[k].Y = _dspScreenInfList[k].DisplayScreen.Top;
            }
            if (_monitorDisplay != null)
            {

                // Monitoring restarts only for the screens that IsScreenPlay reports as playing.
                if (SysConfig.sysData.IsBackupPlay)
                {
                    for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                    {
                        if (IsScreenPlay(i))
                        {
                            _monitorDisplay.StartMonitor(i);
                        }
                    }
                }
                else
                {
                    for (int i = 0; i < _monitorScreenPrintList.Count; i++)
                    {
                        if (IsScreenPlay(i))
                        {
                            _monitorDisplay.StartMonitor(i);
                        }
                    }
                }
            }
        }
        #endregion
        #region 编辑菜单事件 ☆☆☆*****************************************************

        #endregion
        #region 文件菜单事件 ☆☆☆*****************************************************
        /// <summary>
        /// 初始化语言菜单项
        /// </summary>
        /// <param name="langMenu"></param>
        /// <param name="curLanguage"></param>
        private void InitLanguageMenu(ToolStripMenuItem langMenu, string curLanguage)
        {
            ToolStripMenuItem defaultItem = null;
            bool bExistItem = false;
            List<string> langClassList = new List<string>();

            try
            {
                // Scans LANG_PATH for .resources files whose names contain GallaRex. Each one
                // becomes a menu item labelled with the language's native name and its code.
                string[] fileList = Directory.GetFileSystemEntries(SysConfigData.LANG_PATH);
                foreach (string file in fileList)
                {
                    if (Path.GetExtension(file) == ".resources" && Path.GetFileName(file).Contains("GallaRex"))
                    {
                        string tempName = Path.GetFileNameWithoutExtension(file);
                        // The culture code is the text after the last dot of the file name:
                        // "GallaRex.en-US.resources" gives "en-US".
                        tempName = tempName.Remove(0, tempName.LastIndexOf('.') + 1);

                        // The CultureInfo constructor throws for an unknown code. The catch then
                        // shows the message, and any remaining files are not scanned.
                        CultureInfo info = new CultureInfo(tempName);
                        // For example, code en-US gives a label of the form NativeName(en-US),
                        // from which ChangeLanguageMenuItemMark later cuts the code back out.
                        string strLang = info.NativeName + '(' + tempName + ')';
                        ToolStripMenuItem labelLangItem = new ToolStripMenuItem(strLang);
                        labelLangItem.Click += ChangeLanguageMenuItemMark;

                        langMenu.DropDownItems.Add(labelLangItem);

                        // Korean and Simplified Chinese items get fonts able to show their
                        // scripts; all other items use Arial.
                        if (tempName == "ko-KR")
                        {

                            labelLangItem.Font = new System.Drawing.Font("batang", 8.5f);
                        }
                        else if (tempName == "zh-CN")
                        {

                            labelLangItem.Font = new System.Drawing.Font("宋体", 9f);
                        }
                        else
                        {

                            labelLangItem.Font = new System.Drawing.Font("Arial", 8f);
                        }

                        // The item whose code equals curLanguage becomes the one to select.
                        if (tempName == curLanguage)
                        {
                            defaultItem = labelLangItem;
                            bExistItem = true;
                        }
                        langClassList.Add(tempName);
                    }

                }
            }
            catch (Exception error)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, error.Message);
            }

            if (!bExistItem)
            {
                // If curLanguage was not found, the first drop-down item is selected. When no
                // resource file exists at all, an item labelled DEFAULT_lANGUAGE is added and
                // selected instead.
                if (langClassList.Count > 0)
                {
                    //在List列表中找不到和目录中匹配的语言名则采取第一个并设置为默认语言
                    defaultItem = (ToolStripMenuItem)langMenu.DropDownItems[0];
                }
                else
                {
                    //影藏界面的中文标示
                    defaultItem = new ToolStripMenuItem(SysConfigData.DEFAULT_lANGUAGE);
                    defaultItem.CheckOnClick = false;
                    defaultItem.Click += ChangeLanguageMenuItemMark;
                    langMenu.DropDownItems.Add(defaultItem);
                }
            }

            // Passing the item to the click handler applies the language just as a user click
            // would.
            ChangeLanguageMenuItemMark(defaultItem, new EventArgs());
        }

        /// <summary>
        /// 切换语言菜单的选项
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void ChangeLanguageMenuItemMark(object sender, EventArgs e)
        {
            // A null sender is ignored, leaving the check marks and the language unchanged.
            if (sender == null)
            {
                return;
            }
            // Only one language item stays checked: all items are cleared, then the sender is
            // checked.
            foreach (ToolStripMenuItem langMenuItem in toolStripMenuItem_Language.DropDownItems)
            {
                langMenuItem.Checked = false;
            }

            ((ToolStripMenuItem)sender).Checked = true;
            {

                string strLabel = ((ToolStripMenuItem)sender).Text;
                // The default label is stored directly as Lang, and no resource file or weather
                // data is loaded for it.
                if (strLabel == SysConfigData.DEFAULT_lANGUAGE)          //如果是中文标志的话则将语言文件标志改为空
                {
                    SysConfig.sysData.Lang = strLabel;
                    return;
                }

                // LastIndexOf is used because a native name can contain its own parentheses. For
                // example, in English (United States)(en-US), removing everything through the last
                // '(' leaves en-US), and removing from the last ')' leaves en-US.
                strLabel = strLabel.Remove(0, strLabel.LastIndexOf('(') + 1);
                strLabel = strLabel.Remove(strLabel.LastIndexOf(')'));
                   
                {

                    XmlSerialize serial = new XmlSerialize();

                    {
                        try
                        {
                            // Makes sure the custom weather file exists in WEATHERXML_FOLDER by
                            // copying the template from the startup folder when it is missing. Any
                            // error here is ignored, and the deserialization below still runs.
                            serial.StrFile = SysConfigData.WEATHERXML_FOLDER + "\\CustomWeatherInfo.xml";
                            //判断用户自定义城市文件是否存在 
                            if (!File.Exists(serial.StrFile))
                            {
                                //天气信息文件夹是否存在
                                if (!Directory.Exists(SysConfigData.WEATHERXML_FOLDER))
                                {
                                    Directory.CreateDirectory(SysConfigData.WEATHERXML_FOLDER);
                                }
                                FileInfo templateFile = new FileInfo(Application.StartupPath + "\\WeatherFile\\Info\\CustomWeatherInfo.xml");
                                templateFile.CopyTo(serial.StrFile, true);
                            }
                        }
                        catch
                        {
                        }
                        // The language code is set on FromLanguageGetCustomerWea before the
                        // weather lookup runs, and a null deserialization result is replaced by an
                        // empty WeatherInfoList.
                        FromLanguageGetCustomerWea.lang = strLabel;
                        Nova.Net.WeatherFromYahoo.WeatherInfoDic =
                        new FromLanguageGetCustomerWea().GetCustomersWeatherInfo(serial.DeSerialize() ?? new WeatherInfoList());

                        // The new language is saved to the configuration before its resources are
                        // loaded.
                        SysConfig.sysData.Lang = strLabel;
                        SysConfig.SaveInfo();
                        // The clock separator is Char58 for zh-CN and Char46 for every other
                        // language.
                        if (strLabel == "zh-CN")
                        {
                            DigAngClock.GSeperateChar = SeperateCharType.Char58;
                        }
                        else
                        {
                            DigAngClock.GSeperateChar = SeperateCharType.Char46;
                        }
                        // Builds the same GallaRex.<code>.resources file name that InitLanguageMenu
                        // scans for.
                        LangFilePath = SysConfigData.LANG_PATH + "\\GallaRex." + strLabel + ".resources";


                        // Loads the resources from the LangFilePath that was just set.
                        LoadLangResource();
                    }
                }
            }
        }
        #endregion
    }
}
