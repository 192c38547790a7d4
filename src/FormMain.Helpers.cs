/*
 * Gathers helper routines of the main form: message display from any thread, daily text logs and
 * pruning of date-named log files and folders, branding and path setup, per-screen play-state
 * bookkeeping, version comparison, shell switching and USB-drive playback. UDiskArrival calls
 * DetectUDisk, which accepts a play file only when its folder's encrypted MAC list, read through
 * GetMacListOfPlayProgram, names this computer; it then loads and starts that file on the first
 * screen or restarts in the matching mode, while UDiskRemoved stops screens whose drive has gone.
 * The log helpers write under the SysConfigData paths that LoadProductInfo sets, and
 * SaveInfoToTxtFile swallows its own errors, so a failed write never reaches a caller. Shared
 * state lives in SysConfig.sysData and in form fields such as _dspScreenInfList and
 * _curMacAddrList.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Text;
using System.IO;
using System.Web;
using System.Diagnostics;
using System.Net.NetworkInformation; //用于获取系统发送的接受的网络字节数
using System.Runtime.Serialization;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

using Nova.Runtime.InteropServices;
using Microsoft.Win32;
using System.Data;

using DevComponents.DotNetBar;
using Nova.Windows.Forms;
using Nova.Drawing;
using Nova.Resource.Language;

using SelmeTro.Common;
using SelmeTro.Player;
using SelmeTro.UI;
using Nova.LCT;
using Nova.Assistant;
using Nova.Message;


using Nova.Equipment.Protocol.TGProtocol;
using Nova.Equipment.Protocol;
using System.Drawing.Imaging;
using System.Runtime.InteropServices.ComTypes;
using System.Security.Cryptography;
using SelmeTro;
using System.Xml.Serialization;
using Nova.Sender;
using Nova.Hook;
using Nova.ProcessInteraction;
using Nova.Players;
using Nova.Dispatch;
using System.Security;
using System.Security.Principal;
using System.Linq;
using Nova.Net;
using System.Data.Common;

using Nova.Control;
using Nova.Systems;
using Process = System.Diagnostics.Process;
using Nova.Net;

namespace GallaRex
{
    public partial class FormMain : Office2007Form
    {
        /// <summary>
        /// 用于对话框显示(需考虑控件单线程处理)
        /// </summary>
        /// <param name="info">信息</param>
        private void ShowErrorMessage(string info)
        {
            // Controls may only be touched on the thread that created the form, so a call from any
            // other thread is sent back through Invoke into this same method, which then takes the
            // direct branch.
            if (this.InvokeRequired == false)
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, info);
                return;
            }
            else
            {
                // Invoke blocks the calling thread until the UI thread has run the call and
                // returned, so a worker thread waits here while the box is shown.
                ShowMessageDelegate messageHandle = new ShowMessageDelegate(ShowErrorMessage);
                this.Invoke(messageHandle, info);
            }
        }

        /// <summary>
        /// 删除过期的log
        /// </summary>
        /// <param name="folderPath"></param>
        /// <param name="logValidDays"></param>
        private int DeleteOverdueLog(string folderPath,int logValidDays)
        {
            // Counts only files that were actually deleted; files skipped by name or left in place
            // after a failed delete are not counted.
            int deleteLogFileNum = 0;

            if (Directory.Exists(folderPath))
            {
                DirectoryInfo diLogFolder = new DirectoryInfo(folderPath);
                FileInfo[] drLogFiles = diLogFolder.GetFiles();
                foreach (FileInfo drLogFile in drLogFiles)
                {
                    // Only files whose name without extension is a date in the "yyyy-M-d" form are
                    // considered, which matches the unpadded Year-Month-Day names
                    // SaveApplicationLog writes; any other file in the folder is left alone.
                    string tempDate = Path.GetFileNameWithoutExtension(drLogFile.FullName);
                    DateTime dateCreate = new DateTime();    //文件创建的日期
                    if (!DateTime.TryParseExact(tempDate, "yyyy-M-d", null, System.Globalization.DateTimeStyles.None, out dateCreate)) 
                    {
                        continue;
                    }

                    DateTime dateToDay = DateTime.Now;   //当前的日期
                    // Ages are compared on whole calendar days, so the time of day plays no part:
                    // with logValidDays 7, a file dated seven days before today gives tsTemp.Days
                    // 7 and is deleted, while one dated six days back stays.
                    TimeSpan tsTemp = dateToDay.Date.Subtract(dateCreate.Date);
                    if (tsTemp.Days >= logValidDays)
                    {
                        // A file that cannot be deleted, for example because it is open, is
                        // skipped silently and the loop goes on to the next file.
                        try
                        {
                            // log is overdue, delete it
                            File.Delete(drLogFile.FullName);
                            ++deleteLogFileNum;
                        }
                        catch
                        {
                        }
                    }
                }   //foreach
            }   //if
            return deleteLogFileNum;
        }

        /// <summary>
        /// 初始化与播放相关的内容
        /// </summary>
        private void InitDoubleOperMenuItem()
        {
            // A single visible screen is enough to make the controls offer "hide all"; only when
            // no screen is visible do they offer "show all".
            bool bShowAllScreen = false;
            for (int i = 0; i < SysConfig.sysData.ScreenList.Count; i++)
            {
                if (SysConfig.sysData.ScreenList[i].IsVisible)
                {
                    bShowAllScreen = true;
                    break;
                }
            }

            if (bShowAllScreen)
            {
                // The old image is held so it can be disposed after the new one is assigned, which
                // keeps the button from ever showing a disposed image.
                System.Drawing.Image img = toolStripButton_ShowScreen.Image;
                toolStripButton_ShowScreen.Image = GallaRex.Properties.Resources.Hide;
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
            }
            else
            {
                System.Drawing.Image img = toolStripButton_ShowScreen.Image;
                toolStripButton_ShowScreen.Image = GallaRex.Properties.Resources.display;
                if (img != null)
                {
                    img.Dispose();
                    img = null;
                }
            }

            //显示全部窗口
            string strMenuText = "";
            if (bShowAllScreen)
            {
                // Appending "(&H)" makes H the menu item's access key; the toolbar button below
                // gets the same text without it.
                strMenuText = GetLangInfoText("HideAllWindow", "隐藏全部窗口") + "(&H)";
            }
            else
            {
                strMenuText = GetLangInfoText("ShowAllWindow", "显示全部窗口") + "(&H)";
            }
            toolStripMenuItem_ShowDispWindow.Text = strMenuText;

            string strBtnText = "";
            if (bShowAllScreen)
            {
                strBtnText = GetLangInfoText("HideAllWindow", "隐藏全部窗口");
            }
            else
            {
                strBtnText = GetLangInfoText("ShowAllWindow", "显示全部窗口");
            }
            toolStripButton_ShowScreen.Text = strBtnText;


            //前(后)台播放
            if (SysConfig.sysData.IsBackupPlay)
            {
                toolStripMenuItem_BackPlay.Text = GetLangInfoText("FrontPlay", "前台播放")+"(&B)";
            }
            else
            {
                toolStripMenuItem_BackPlay.Text = GetLangInfoText("BackPlay", "后台播放")+"(&B)";
            }
        }

        /// <summary>
        /// 加载指定产品的版权信息
        /// </summary>
        private void LoadProductInfo()
        {
            // Any exception, such as a missing table, a short row or an unreadable icon file, ends
            // the method silently, leaving every later step, including the icon, undone.
            try
            {
                // Without a legal OEM lock, fixed defaults and a "GallaRex" folder under My
                // Documents are used.
                if (!_bOemLockLegal)
                {
                    FormTitle = DEFAULTTITLE;
                    _productCompany = "Sample Vendor";
                    _productCopyRight = "CopyRight (C) Sample Vendor 2015";
                    _companyURLAddress = "www.sample-vendor.example";

                    string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\GallaRex";
                    SysConfig.sysData.NetRecvPath = localFolder + "\\Recv";
                    SysConfigData.PLAYLOG_FOLDER = localFolder + "\\Log\\PlayLog";                      //播放日志
                    SysConfigData.APP_FOLDER = localFolder + "\\Log\\Application";                      //软件应用日志
                    SysConfigData.RECOVERY_FOLDER = localFolder + "\\Log\\RecoveryInfo.txt";           //软件恢复信息日志
                    SysConfigData.EXCEPTION_FILE = localFolder + "\\Log\\Error\\Exception.txt";         //软件运行出现异常日志
                    SysConfigData.MD5CHECK_FILE = localFolder + "\\Log\\Error\\CodecCheck.txt";         //Codec拷贝异常日志
                    SysConfigData.HANDSHAKE_FILE = localFolder + "\\Log\\Detect\\HandShake.txt";        //探测软件握手信息日志

                    UC_PlayProgram.DEFAULT_RSS_ADDR = "http://tech.qq.com/web/it/telerss.xml";
                    UC_PlayProgram.DEFAULT_STREAMING_ADDR = "";
                }
                else
                {
                    //此文件里面存着本产品版权信息(省份、公司、版权类信息)
                    if (File.Exists(SysConfigData.PRODUCT_INFOFILE))
                    {
                        DataSet dataProductInfo = new DataSet();
                        dataProductInfo.ReadXml(SysConfigData.PRODUCT_INFOFILE);

                        FormTitle = (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[0];
                        _productCompany = (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[1];
                        _productCopyRight = (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[2];
                        _companyURLAddress = (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[3];

                        //本地文件夹路径名称
                        if (dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray.Length > 4)
                        {
                            // The folder is placed under the user's Personal (My Documents)
                            // folder, so with a name "X" the play log goes to
                            // Personal\X\Log\PlayLog.
                            string localFolder = Environment.GetFolderPath(Environment.SpecialFolder.Personal) + "\\" + (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[4];

                            SysConfig.sysData.NetRecvPath = localFolder + "\\Recv";
                            SelmeTro.UI.UC_SelectFiles.NetRecvPath = localFolder + "\\Recv";
						    SysConfigData.PLAYLOG_FOLDER = localFolder + "\\Log\\PlayLog";                      //播放日志
                            SysConfigData.APP_FOLDER = localFolder + "\\Log\\Application";                      //软件应用日志
                            SysConfigData.RECOVERY_FOLDER = localFolder + "\\Log\\RecoveryInfo.txt";           //软件恢复信息日志
                            SysConfigData.EXCEPTION_FILE = localFolder + "\\Log\\Error\\Exception.txt";         //软件运行出现异常日志
                            SysConfigData.MD5CHECK_FILE = localFolder + "\\Log\\Error\\CodecCheck.txt";         //Codec拷贝异常日志
                            SysConfigData.HANDSHAKE_FILE = localFolder + "\\Log\\Detect\\HandShake.txt";        //探测软件握手信息日志
						}

                        // Both addresses are read only when a seventh column exists, so a row with
                        // exactly six columns leaves both defaults in place.
                        if (dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray.Length > 6)
                        {
                            UC_PlayProgram.DEFAULT_RSS_ADDR = (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[5];
                            UC_PlayProgram.DEFAULT_STREAMING_ADDR = (string)dataProductInfo.Tables["CopyRightInfo"].Rows[0].ItemArray[6];
                        }
                    }
                }

                //设置图标
                if (_bOemLockLegal)
                {
                    this.Icon = new Icon(LOGO_PATH, 16, 16);
                }
                else
                {
                    this.Icon = GallaRex.Properties.Resources.logo;
                }

            }
            catch (Exception)
            {
            }
        }

        //获取到当前所有UI界面的文件信息，以便保存
        private void SaveCurrentAllUIFileInfo()
        {
            // Each screen gets a flag telling SavePlayProgramUIFileInfo whether a program is
            // currently active on it; the flag starts false, so a screen with no dispatcher or
            // player, or in any other mode, is saved as having nothing active.
            for (int i = 0; i < _dspScreenInfList.Count; ++i)
            {
                bool bHasPlayFile = false;

                IPlayProgramEditor dataHandler = _dspScreenInfList[i].PlayProgramEditUC;

                // In play-list and program modes the screen's dispatcher decides: playing or
                // paused counts as active, any other dispatch state does not.
                if (SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayList || SysConfig.sysData.PlayProgramMode == PlayProgramType.PlayProgram)
                {
                    if (_dspScreenInfList[i].PlayProgramDispatcher != null)
                    {
                        DispatcherStatusType status = _dspScreenInfList[i].PlayProgramDispatcher.DispatchType;
                        if (status == DispatcherStatusType.DispatchPlay || status == DispatcherStatusType.DispatchPause)
                        {
                            bHasPlayFile = true;
                        }
                        else
                        {
                            bHasPlayFile = false;
                        }
                    }
                }
                else if (SysConfig.sysData.PlayProgramMode == PlayProgramType.SignPlayProgram)
                {
                    // In sign-play mode the editor control is cast to UC_PlayList and its player
                    // decides; Stoping is counted as active together with Playing and Paused.
                    UC_PlayList ucSingPlaylist = dataHandler as UC_PlayList;
                    if (ucSingPlaylist.SignPlayListPlayer != null)
                    {
                        PlayerState status = ucSingPlaylist.SignPlayListPlayer.StateOfPlayer;
                        if (status == PlayerState.Playing || status == PlayerState.Paused || status == PlayerState.Stoping)
                        {
                            bHasPlayFile = true;
                        }
                        else
                        {
                            bHasPlayFile = false;
                        }
                    }
                }

                SavePlayProgramUIFileInfo(i, bHasPlayFile);

            }
        }


        //改变界面显示方案播放信息的状态
        private void UpdatePlayStatusOfPlayProgramUIInfo(int screenIndex, bool bPlaying)
        {
            // screenIndex must lie within PlayProgramInfoOfScreen, otherwise the indexer throws to
            // the caller.
            PlayFileInfo tempInfo = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            tempInfo.IsPlaying = bPlaying;
        }

        //设置文件是否存在
        private void SetFileExistingStatusOfPlayProgramUI(int screenIndex, bool bHasFile)
        {
            // Sets IsHasFile on the entry for screenIndex; as above, an index outside the list
            // throws to the caller.
            PlayFileInfo tempInfo = SysConfig.sysData.PlayProgramInfoOfScreen[screenIndex];
            tempInfo.IsHasFile = bHasFile;     
        }

        #region"软加密狗"

        /// <summary>
        /// 关闭软加密狗
        /// </summary>
        private  void CloseSoftwareDog()
        {
            try
            {
                #region"检测软件狗"
                // The handler is detached before the monitor unregisters and is released, so
                // OnCurSoftware_DogNoExist is no longer subscribed to this monitor once the field
                // is null.
                if (_monitorBySoftDog != null)
                {
                    _monitorBySoftDog.DogNoExist -= new SoftwareDogNoExistEventHandler(OnCurSoftware_DogNoExist);
                    _monitorBySoftDog.UnRegisterFromDog();
                    _monitorBySoftDog = null;
                }

                // Every running process with the SOFTWAREDOG name is terminated with exit code 0,
                // not just the first one found.
                Process[] processrInSystem = System.Diagnostics.Process.GetProcessesByName(SysConfigData.SOFTWAREDOG);
                if (processrInSystem != null && processrInSystem.Length > 0)
                {
                    for (int i = 0; i < processrInSystem.Length; i++)
                    {
                        FunctionAPI.TerminateProcess(processrInSystem[i].Handle.ToInt32(), 0);
                    }
                }
                #endregion
            }
            catch
            {
            }
        }

        #endregion

        /// <summary>
        /// 将信息存储到TXT文件里面
        /// </summary>
        /// <param name="info"></param>
        private void SaveInfoToTxtFile(string fileName, string info, bool bAppend)
        {
            // The writer is held outside the try so the catch block can close it if WriteLine
            // throws after the file was opened.
            StreamWriter sw = null;
            try
            {
                // The parent folder is created on demand, so the first write to a fresh log path
                // also builds the directory tree.
                if (!Directory.Exists(Path.GetDirectoryName(fileName)))
                {
                    Directory.CreateDirectory(Path.GetDirectoryName(fileName));
                }
                // bAppend true adds the line to the end of an existing file; false replaces the
                // file's contents with this single line.
                sw = new StreamWriter(fileName, bAppend);
                sw.WriteLine(info);
                sw.Close();
                sw.Dispose();
            }
            catch
            {
                if (sw != null)
                {
                    sw.Close();
                    sw.Dispose();
                }
            }

        }

        /// <summary>
        /// 保存MD5值失败基本信息到文件
        /// </summary>
        /// <param name="info">基本信息</param>
        private void SaveMd5CheckInfoToFile(string info)
        {
            // Each entry is the current time in the default culture format, two spaces, then the
            // text, appended to the codec-check log.
            SaveInfoToTxtFile(SysConfigData.MD5CHECK_FILE, DateTime.Now.ToString() + "  " + info, true);
        }

        /// <summary>
        /// 保存软件每日运行日志。
        /// </summary>
        /// <param name="info">基本信息</param>
        private void SaveApplicationLog(string info)
        {
            // One file per day with unpadded parts, so month 3 day 9 ends in "-3-9.txt"; entries
            // of the same day are appended to the same file.
            string fileName = SysConfigData.APP_FOLDER + "\\" + DateTime.Now.Year.ToString() + "-" + DateTime.Now.Month.ToString() + "-" + DateTime.Now.Day.ToString() + ".txt";
            SaveInfoToTxtFile(fileName, DateTime.Now.ToString() + "  " + info, true);
        }

        /// <summary>
        /// 关闭窗体
        /// </summary>
        /// <param name="frm">窗体</param>
        private void CloseForm(Form frm)
        {
            // A null or already disposed form is skipped, so calling this twice on the same form
            // is harmless.
            if (frm != null && !frm.IsDisposed)
            {
                frm.Close();
                frm.Dispose();
                frm = null;
            }
        }

        /// <summary>
        /// 从TXT文件里面读取信息
        /// </summary>
        /// <param name="fileName">文件名</param>
        /// <param name="recoveryNum">当前计数</param>
        private void ReadInfoFromTxtFile(string fileName, out int recoveryNum)
        {
            StreamReader strRead = null;
            string strInfo = "";
            // recoveryNum is set before reading, so a missing file yields 0 and a failure partway
            // through keeps the count reached so far.
            recoveryNum = 0;
            try
            {
                strRead = new StreamReader(fileName);
                while ((strInfo = strRead.ReadLine()) != null)
                {
                    // Each line holds a time before the first '*'; lines with an empty first field
                    // are skipped.
                    string[] parts = strInfo.Split('*');
                    if (parts[0] != null && parts[0] != "")
                    {
                        // A first field that cannot be read as a date throws, which ends the whole
                        // read in the catch block.
                        DateTime dateOfRecovery = Convert.ToDateTime(parts[0].Trim());                  // 恢复发生的时间
                        TimeSpan tsOfRenoveryToNow = DateTime.Now - dateOfRecovery;                   // 距离发生恢复的时间
                        double seconds = tsOfRenoveryToNow.TotalSeconds;
                        // Only entries from the last 60 seconds count; a time in the future gives
                        // a negative span and is not counted, so three lines written 10, 40 and 90
                        // seconds ago give a count of 2.
                        if (seconds <= 60 && seconds >= 0)
                        {
                            recoveryNum = recoveryNum + 1;
                        }
                    }  
                }
                strRead.Close();
                strRead.Dispose();
            }
            catch
            {
                if (strRead != null)
                {
                    strRead.Close();
                    strRead.Dispose();
                }
            }
        }

        /// <summary>
        /// 比较两个版本的大小
        /// </summary>
        /// <param name="version1">版本号1</param>
        /// <param name="version2">版本号2</param>
        /// <param name="IsFirstNewOrEqualThanSecond">如果前者新于等于后者为true</param>
        /// <returns>解析成功返回true,否则返回false</returns>
        private bool CompareVersionInfo(string version1, string version2, out bool IsFirstNewOrEqualThanSecond)
        {
            // Starts false so that a parse failure, which returns false, also reports "not newer".
            IsFirstNewOrEqualThanSecond = false;
            VersionInfo verInfo1;
            if (!ParseVersionInfo(version1, out verInfo1))
            {
                return false;
            }
            VersionInfo verInfo2;
            if (!ParseVersionInfo(version2, out verInfo2))
            {
                return false;
            }

            // Fields are compared in order Major, SecondMajor, Year, Month, Day, CompileCnt and
            // the first field that differs decides, so 4.0 beats 3.9 whatever the later parts
            // hold.
            if (verInfo1.Major != verInfo2.Major)
            {
                IsFirstNewOrEqualThanSecond = (verInfo1.Major > verInfo2.Major);
            }
            else if (verInfo1.SecondMajor != verInfo2.SecondMajor)
            {
                IsFirstNewOrEqualThanSecond = (verInfo1.SecondMajor > verInfo2.SecondMajor);
            }
            else if (verInfo1.Year != verInfo2.Year)
            {
                IsFirstNewOrEqualThanSecond = (verInfo1.Year > verInfo2.Year);
            }
            else if (verInfo1.Month != verInfo2.Month)
            {
                IsFirstNewOrEqualThanSecond = (verInfo1.Month > verInfo2.Month);
            }
            else if (verInfo1.Day != verInfo2.Day)
            {
                IsFirstNewOrEqualThanSecond = (verInfo1.Day > verInfo2.Day);
            }
            else if (verInfo1.CompileCnt != verInfo2.CompileCnt)
            {
                IsFirstNewOrEqualThanSecond = (verInfo1.CompileCnt > verInfo2.CompileCnt);
            }
            else
            {
                //两个版本相等
                IsFirstNewOrEqualThanSecond = true;
            }

            return true;
        }

        /// <summary>
        /// 解析版本号
        /// </summary>
        /// <param name="version">输入版本号串,格式为3.1.10301.01</param>
        /// <param name="verInfo">输出版本号串件细信息</param>
        private bool ParseVersionInfo(string version, out VersionInfo verInfo)
        {
            // A string with fewer than four dot-separated parts still returns true, leaving
            // verInfo as the new VersionInfo built here.
            verInfo = new VersionInfo();
            try
            {
                // Each of the last two parts must have at least four characters, or Substring
                // throws and the method returns false; for example "3.1.1203.1502" gives Major 3,
                // SecondMajor 1, Year 2012, Month 3, Day 15 and CompileCnt 2.
                string[] digits = version.Split(new string[] { "." }, StringSplitOptions.None);

                if (digits.Length >= 4)
                {
                    verInfo.Major = int.Parse(digits[0]);                           // SelmeTro 2012 项目
                    verInfo.SecondMajor = int.Parse(digits[1]);                     // 第二版本号部分

                    // Only two digits of the year are stored in the string and 2000 is added, so
                    // "12" becomes 2012.
                    verInfo.Year = 2000 + int.Parse(digits[2].Substring(0, 2));     // 年
                    verInfo.Month = int.Parse(digits[2].Substring(2, 2));           // 月
                    verInfo.Day = int.Parse(digits[3].Substring(0, 2));             // 日
                    verInfo.CompileCnt = int.Parse(digits[3].Substring(2, 2));		// 每天编译的次数
                }
            }
            catch (Exception ex)
            {
                // A null string, a part that is not a number or a part that is too short all land
                // here and give false.
                Trace.WriteLine(_errorTag + "转换版本号 " + version + " 出错：" + ex.Message);
                return false;
            }

            return true;

        }

        #region 与播放互动功能相关
        /// <summary>
        /// 获取物理网卡设备描述列表
        /// </summary>
        /// <returns>物理网卡设备描述列表</returns>
        public static List<string> GetEthernetDevice()
        {
            // Each adapter's Connection subkey under this registry path is read, using the
            // adapter's Id as the subkey name.
            List<string> deviceDescriptions = new List<string>();

            string keyName = @"SYSTEM\CurrentControlSet\Control\Network\{4D36E972-E325-11CE-BFC1-08002BE10318}\";
            NetworkInterface[] interfaces = NetworkInterface.GetAllNetworkInterfaces();
            if (interfaces != null)
            {
                for (int i = 0; i < interfaces.Length; i++)
                {
                    // Only the five wired Ethernet interface types are considered; wireless,
                    // loopback, tunnel and other types are skipped.
                    if (interfaces[i].NetworkInterfaceType == NetworkInterfaceType.Ethernet ||
                        interfaces[i].NetworkInterfaceType == NetworkInterfaceType.Ethernet3Megabit ||
                        interfaces[i].NetworkInterfaceType == NetworkInterfaceType.FastEthernetFx ||
                        interfaces[i].NetworkInterfaceType == NetworkInterfaceType.FastEthernetT ||
                        interfaces[i].NetworkInterfaceType == NetworkInterfaceType.GigabitEthernet)
                    {
                        // Adapters that report an empty hardware address are skipped before the
                        // registry is read.
                        if (interfaces[i].GetPhysicalAddress().ToString().Length != 0)
                        {
                            string productKeyFullName = keyName + interfaces[i].Id + @"\Connection";
                            // The key is opened read-only; an adapter without a Connection subkey
                            // is left out of the list.
                            RegistryKey productKey = Registry.LocalMachine.OpenSubKey(productKeyFullName, false);
                            if(productKey != null)
                            {
                                //存有设备的ID
                                string pnpInstanceID = productKey.GetValue("PnpInstanceID", "").ToString();

                                int mediaSubType = Convert.ToInt32(productKey.GetValue("MediaSubType", 0));

                                // Only adapters whose PnpInstanceID begins with "PCI" are taken as
                                // physical cards; virtual adapters typically use another prefix
                                // and are excluded, and an ID of three characters or fewer is
                                // excluded as well.
                                if (pnpInstanceID.Length > 3 && pnpInstanceID.Substring(0, 3) == "PCI")
                                {
                                    deviceDescriptions.Add(interfaces[i].Description);
                                }
                                productKey.Close();
                            }
                        }
                    }
                }
            }

            return deviceDescriptions;  
        }

        /// <summary>
        /// 进入互动模式
        /// </summary>
        private void EnterInteractionMode()
        {
            _bEnableNotification = false;                       //互动状态下禁止播放插播节目
            _bEnableIntoPlay = false;                           //禁止进入台前播放
            toolStripMenuItem_Notification.Visible = false;     //公告菜单不可用
        }

        /// <summary>
        /// Marks the screen as playing its scheduled file and clears every flag about current or
        /// next playlists and basic or global pages, so later checks see none of them as present.
        /// </summary>
        private void ResetScreenPlayInfo(int screenIndex)
        {
            _screenPlyInfList[screenIndex].IsPlaySchedualFile = true;
            _screenPlyInfList[screenIndex].IsHasCurrentPlaylist = false;		     
            _screenPlyInfList[screenIndex].IsCurPlaylistOK = false;			    
            _screenPlyInfList[screenIndex].IsHasBasicPage = false;			    
            _screenPlyInfList[screenIndex].IsHasNextPlaylist = false;		        
            _screenPlyInfList[screenIndex].IsHasGlobalPage = false;
        }

        /// <summary>
        /// 发送重启消息给操作节目
        /// </summary>
        /// <param name="operatorWnd"></param>
        /// <returns></returns>
        private bool SendRestartMessageToOperator(out int operatorWnd)
        {
            // operatorWnd ends as the handle of the window that answered with 1, or 0 when no
            // window with that title exists or none answered with 1.
            operatorWnd = 0;
            // FindWindowEx with parent 0 searches top-level windows by title only; passing the
            // previous match as the second argument continues the search after it.
            operatorWnd = APISystem.FindWindowEx(0, 0, null, OPERATOR_MESSAGEFORM_TEXT);
            while(operatorWnd!=0)
            {
                // The form's inner message window handle is passed as the message's first
                // parameter; a reply of exactly 1 stops the search with success.
                int processRet = APIMessage.SendSimplyMessage(operatorWnd, 1281, this._innerMessageForm.Handle.ToInt32(), 0);
                if (processRet == 1)
                {
                    return true;
                }
                operatorWnd = APISystem.FindWindowEx(0, operatorWnd, null, OPERATOR_MESSAGEFORM_TEXT);

            }

            return false;
        }
        #endregion

        private void SaveMacListToFile(string filePathName, List<string> macList)
        {
            try
            {
                // The plain list is first written next to the target file as "tempSor", one
                // address per line, and then encrypted into filePathName.
                string filetempname = Path.GetDirectoryName(filePathName) + "\\tempSor";
                //写入临时文件
                for (int i = 0; i < macList.Count; i++)
                {
                    SaveInfoToTxtFile(filetempname, macList[i], true);
                   
                }
                //加密该文件
                Nova.Codec.KeyCodec.DataFileKeyCodec._CustomEncryptKey = "UDISK_PLAY_KEY_PLACEHOLDER";//使用加密类进行比较敏感数据的加密
                Nova.Codec.KeyCodec.DataFileKeyCodec.EncryptFile(filetempname, filePathName);
                // The plain-text temporary file is removed after encryption; a failure to delete
                // it is only traced.
                try{File.Delete(filetempname);}catch(Exception ex){Trace.WriteLine(ex.Message.ToString());}
            }
            catch (Exception ex)
            {
                Trace.WriteLine(ex.Message.ToString());
                return;
            }
        }

        /// <summary>
        /// 从节目单文件中获取MAC地址列表
        /// </summary>
        /// <param name="filePathName"></param>
        private List<string> GetMacListOfPlayProgram(string filePathName)
        {
            // An empty list is returned when the file is missing, cannot be decrypted or fails to
            // read, and callers treat an empty list as no authorisation.
            List<string> macList = new List<string>();
            StreamReader sr = null;
            try
            {
                if (File.Exists(filePathName))
                {
                    // The file is decrypted into a temporary file under TEMPORARY_PATH and the
                    // plain lines are read from there.
                    string sourceTempName = SysConfigData.TEMPORARY_PATH + "\\temp";
                    Nova.Codec.KeyCodec.DataFileKeyCodec._CustomEncryptKey = "UDISK_PLAY_KEY_PLACEHOLDER";
                    if (Nova.Codec.KeyCodec.DataFileKeyCodec.DecryptFile(filePathName, sourceTempName))
                    {
                        sr = new StreamReader(sourceTempName);
                        string readline = sr.ReadLine();
                        while (readline != null)
                        {
                            // Every address is upper-cased so comparisons do not depend on the
                            // case used when the list was written.
                            readline = readline.ToUpper();
                            macList.Add(readline);
                            readline = sr.ReadLine();
                        }
                        sr.Close();
                        sr.Dispose();
                    }
                }
            }
            catch 
            {
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
            return macList;
        }

        /// <summary>
        /// 判断专用授权文件中是否含有MAC地址
        /// </summary>
        /// <param name="cngFileName"></param>
        /// <returns></returns>
        private bool IsComputerAuthoredInMacFile(string cngFileName)
        {
            // An empty or unreadable list returns false without looking up the local addresses.
            List<string> authedMacList = GetMacListOfPlayProgram(cngFileName);
            if (authedMacList.Count > 0)
            {
                //查找MAC地址列表
                if (_curMacAddrList == null)
                {
                    // The local MAC list is fetched only on first use and kept in _curMacAddrList
                    // for later drives.
                    Nova.Computer.GetMacAddress(ref _curMacAddrList);
                }

                //判断是否控制授权MAC列表
                if (this._curMacAddrList != null)
                {
                    for (int i = 0; i < this._curMacAddrList.Count; ++i )
                    {
                        // Entries read from the file are upper-cased, so the local address is
                        // upper-cased for the comparison.
                        if (authedMacList.Contains(_curMacAddrList[i].ToUpper()))
                            return true;
                    }
                }
            }

            return false;
        }
        /// <summary>
        /// 检查移动设备中是否含有播放方案文件
        /// </summary>
        /// <param name="uDisk"></param>
        private bool DetectUDisk(string uDisk, out string playProgramFilePath, out string mediaSaveDir)
        {
            // Both outputs start empty so callers get empty strings when nothing authorised is
            // found.
            playProgramFilePath = "";
            mediaSaveDir = "";

            try
            {
                // Starts at the smallest time so the first authorised folder always becomes the
                // current choice.
                DateTime newestFolderTime = DateTime.MinValue;               

                bool bNeedStartPlay = false;

                DirectoryInfo diUDisk = new DirectoryInfo(uDisk);
                if (uDisk != null)
                {
                    // Only first-level folders on the drive are scanned; files in the drive root
                    // or in deeper folders are not looked at.
                    DirectoryInfo[] diFolders = diUDisk.GetDirectories();
                    if (diFolders != null)
                    {
                        for (int i = 0; i < diFolders.Length; i++)
                        {
                            FileInfo[] fiFiles = diFolders[i].GetFiles();
                            for (int j = 0; j < fiFiles.Length; j++)
                            {
                                string extension = fiFiles[j].Extension.ToLower();
                                // The extension is lower-cased before comparing, so a match relies
                                // on the three extension constants being lower case.
                                if (extension == PLAYFILE_EXTENSION || extension == SIGNPLAYFILE_EXTENSION || extension == PLAYLIST_EXTENSION)
                                {
                                    // Each folder carries its own authr.cng list, so one drive can
                                    // hold programs for several computers and only folders naming
                                    // this one are used.
                                    string cngPathName = diFolders[i].FullName + "\\authr.cng";
                                    if (IsComputerAuthoredInMacFile(cngPathName))
                                    {
                                        DateTime curFolderTime = diFolders[i].CreationTimeUtc;
                                        // When several folders qualify, the one created most
                                        // recently (UTC) wins; within one folder the first
                                        // matching file is kept, since an equal time does not
                                        // replace it.
                                        if (curFolderTime.CompareTo(newestFolderTime) > 0)
                                        {
                                            newestFolderTime = curFolderTime;
                                            playProgramFilePath = fiFiles[j].FullName;
                                            mediaSaveDir = diFolders[i].FullName;
                                        }

                                        // true means at least one authorised file was found; the
                                        // outputs then describe the newest one.
                                        bNeedStartPlay = true;
                                    }
                                }
                            }
                        }
                    }
                }

                return bNeedStartPlay;
            }
            catch (Exception ex)
            {
                // Any I/O error, such as a drive that is not ready, is traced and reported as
                // nothing found.
                Trace.WriteLine(_errorTag + "DetectUDisk-" + ex.Message);
            }

            return false;
        }

        /// <summary>
        /// 到来一个新的U盘，判断并启动播放
        /// </summary>
        /// <param name="uDisk"></param>
        /// <returns></returns>
        private bool UDiskArrival(string uDisk)
        {
            string strPlayProgramFileName = "";
            string strMediaSaveDir = "";
            if (DetectUDisk(uDisk, out strPlayProgramFileName, out strMediaSaveDir))
            {
                Trace.WriteLine(_debugTag + "找到U盘待播放清单:" + strPlayProgramFileName);

                // The type comes from the file's extension, compared without regard to case;
                // PlayProgram is kept if none of the three matches.
                IPlayProgramEditor dataHandler;
                PlayProgramType playProgramType = PlayProgramType.PlayProgram;
                if (Path.GetExtension(strPlayProgramFileName).Equals(PLAYLIST_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    playProgramType = PlayProgramType.PlayList;
                }
                else if (Path.GetExtension(strPlayProgramFileName).Equals(PLAYFILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    playProgramType = PlayProgramType.PlayProgram;
                }
                else if (Path.GetExtension(strPlayProgramFileName).Equals(SIGNPLAYFILE_EXTENSION, StringComparison.OrdinalIgnoreCase))
                {
                    playProgramType = PlayProgramType.SignPlayProgram;
                }

                //如果类型相符，则可以直接进行播放
                if (SysConfig.sysData.PlayProgramMode == playProgramType)
                {
                    // A drive's program is always loaded into the first screen's editor, with the
                    // drive folder given as the media directory.
                    dataHandler = _dspScreenInfList[0].PlayProgramEditUC;
                    if (dataHandler.LoadPlayProgram(strPlayProgramFileName, true,strMediaSaveDir))
                    {
                        FormMain.StartPlayResult startPlayResult = StartPlay(0);
                        Trace.WriteLine(_debugTag + "启动U盘播放方案结果:" + startPlayResult.ToString());
                        SaveApplicationLog("屏1-" + "启动U盘播放方案结果:" + startPlayResult.ToString());

                        if (startPlayResult == FormMain.StartPlayResult.OK)
                        {
                            // This flag lets UDiskRemoved stop playback later when the drive is
                            // taken out.
                            this._bStartPlayFromUDisk = true;
                            SetCurrentUIFileInfo();
                            return true;
                        }
                    }
                    else
                    {
                        Trace.WriteLine(_errorTag + "U盘播放方案加载失败！");
                        SaveApplicationLog("屏1-" + "盘播放方案加载失败:" + strPlayProgramFileName);
                    }
                }
                else
                {
                    if (CustomMessageBox.ShowCustomMessageBox(this,
                        GetLangInfoText("ThisNeedUDiskReStart", "当前编辑模式无法播放U盘方案，需要切换编辑模式并重启程序，是否重启?"),
                        GetLangInfoText("ThisNeedReStart", "提示"),
                        MessageBoxButtons.YesNo) == DialogResult.Yes)
                    {
                        // Before restarting, the open playlists are saved unless the user chose to
                        // exit without saving or editing is not allowed; cancelling any save
                        // aborts the restart and returns false.
                        if (!_bExitWithoutSave)
                        {
                            if (_bFileCanEdit)
                            {
                                for (int i = 0; i < _dspScreenInfList.Count;i++)
                                {
                                    if (!SavePlaylistAndContinue(i))
                                    {
                                        //用户取消保存
                                        return false;
                                    }
                                }

                                SysConfig.sysData.LoadFileFolder = FileMediaCreator.FileDefaultDir;
                            }
                        }

                        // The restart flag and the new mode are written to the config before
                        // ReStartSoftware so the next start picks up the drive's file in the right
                        // mode.
                        SysConfig.sysData.IsUdiskRestart = true;
                        SysConfig.sysData.PlayProgramMode = playProgramType;
                        SysConfig.SaveInfo();
                        ReStartSoftware(playProgramType, strPlayProgramFileName);
                    }	
                }
            }
            else
            {
                Trace.WriteLine(_debugTag + "无法找到授权的播放方案!");
                SaveApplicationLog("屏1-" + "无法找到授权的播放方案!");
            }
            
            // Only a successful direct start returns true; a mode mismatch, a declined or
            // completed restart, a load failure and a failed start all return false.
            return false;
        }

        /// <summary>
        /// U盘设备被移除
        /// </summary>
        private void UDiskRemoved()
        {
            //从U盘启动的软件运行到此，证明U盘已经被拔除
            //由于这种情况一般是在无人情况下。为禁止节目中只用到了U盘中的素材出现黑屏
            //因此此处提前关闭播放
            if (_bStartPlayFromUDisk)
            {
                // Only screens whose program was loaded from a disk are checked; others keep
                // playing.
                for (int i = 0; i < _dspScreenInfList.Count; i++)
                {
                    if (_dspScreenInfList[i].PlayProgramEditUC.IsPlayProgramOnDisk)
                    {
                        // A program whose file still exists is left running, so playback stops
                        // only when the file is gone.
                        string strFullPathFile = _dspScreenInfList[i].PlayProgramEditUC.PlayProgramName;
                        //检查文件是否被占用，如果占用手动关闭方案，不占用则释放视频文件
                        if (!File.Exists(strFullPathFile))
                        {
                            //获取驱动名
                            string sDrive = strFullPathFile.Substring(0, strFullPathFile.IndexOf('\\') + 1);
                            DriveInfo dfUDisk = new DriveInfo(sDrive);
                            // Playback stops only if the drive is also not ready, which tells a
                            // removed drive apart from a file deleted on a drive still present.
                            if (dfUDisk == null || !dfUDisk.IsReady)
                            {
                                Trace.WriteLine(_debugTag + "屏" + (i + 1).ToString() + "播放的U盘文件不存在，将停止播放!");
                                SaveApplicationLog(_debugTag + "屏" + (i + 1).ToString() + "播放的U盘文件不存在，将停止播放!");
                                StopPlay(i);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Compares two drive-letter snapshots. If the previous list is longer, it returns a drive
        /// that has gone; otherwise it returns a drive that is new. Lists of equal length return
        /// false, so one drive removed and another added between two polls is not reported.
        /// </summary>
        private bool GetAddedOrRemovedDisk(string[] lastDevices, string[] curDevices, out string device)
        {
            device = "";
            if (lastDevices.Length == curDevices.Length)
            {
                return false;
            }

            // The arrays are copied into lists so List.Contains can be used for the membership
            // tests below.
            List<string> lastDeviceList = new List<string>();
            List<string> curDeviceList = new List<string>();
            for (int i = 0; i < lastDevices.Length; i++)
            {
                lastDeviceList.Add(lastDevices[i]);
            }
            for (int i = 0; i < curDevices.Length; i++)
            {
                curDeviceList.Add(curDevices[i]);
            }

            if (lastDeviceList.Count > curDeviceList.Count)
            {
                // With last {C:, D:, E:} and current {C:, D:}, E: is the first entry missing from
                // the current list and is returned.
                for (int i = 0; i < lastDeviceList.Count; i++)
                {
                    if (!curDeviceList.Contains(lastDeviceList[i]))
                    {
                        device = lastDeviceList[i];
                        return true;
                    }
                }
            }
            else
            {
                // With last {C:} and current {C:, F:, G:}, F: is returned because it comes first;
                // only one new drive is reported per call.
                for (int i = 0; i < curDeviceList.Count; i++)
                {
                    if (!lastDeviceList.Contains(curDeviceList[i]))
                    {
                        device = curDeviceList[i];
                        return true;
                    }
                }
            }

            // Reached when every entry of the longer list also appears in the shorter one, which
            // only happens if the longer list holds a duplicate.
            return false;
        }

        private bool IsHasAuthorDog()
        {
            byte[] myarr = null;
            try
            {
                // Logs in to the key with feature 0, then reads AUTHOR_TAG.Length bytes from
                // read-only memory at offset 0.
                Nova.EncodeDog.HaspAPI hasp = new Nova.EncodeDog.HaspAPI();

                if (hasp.Loginhasp(0))
                {
                    hasp.ReadHaspFromReadOnlyMemory(0, AUTHOR_TAG.Length, ref myarr);
                    string csRead = Encoding.ASCII.GetString(myarr, 0, myarr.Length);
                    // Trailing and leading NUL bytes are trimmed so a stored tag shorter than the
                    // read length can still match exactly.
                    string authorTag = csRead.Trim('\0');
                    if (authorTag.Equals(AUTHOR_TAG))
                    {
                        // The session is logged out on both outcomes of the comparison before
                        // returning.
                        hasp.LogoutHasp();		//用户退出Hasp
                        return true;
                    }
                    else
                    {
                        hasp.LogoutHasp();		//用户退出Hasp
                    }
                }
            }
            catch (Exception ex)
            {
                // A missing driver, a failed read or any other exception is traced and treated as
                // no authorising key.
                Trace.WriteLine(_errorTag + ex.Message);
            }        

            return false;
        }

        private void DeleteFolder(string dir,int overDueDays)
        {
            // Only subfolders named in the zero-padded "yyyy-MM-dd" form are considered; files and
            // other folders are left alone.
            if (Directory.Exists(dir))
            {
                DirectoryInfo di = new DirectoryInfo(dir);
                DirectoryInfo[] folders = di.GetDirectories();
                if (folders != null)
                {
                    for (int i = 0; i < folders.Length; i++)
                    {
                        DateTime folderDate = new DateTime();
                        if (DateTime.TryParseExact(folders[i].Name, "yyyy-MM-dd", null, System.Globalization.DateTimeStyles.None, out folderDate))
                        {
                            DateTime dateToday = DateTime.Now;
                            TimeSpan tsTemp = dateToday.Date.Subtract(folderDate.Date);
                            // As with the log files, whole days decide: with overDueDays 30, a
                            // folder dated exactly 30 days back is deleted with all its contents.
                            if (tsTemp.Days >= overDueDays)
                            {
                                // A folder that cannot be deleted, for example because a file in
                                // it is open, is skipped silently.
                                try
                                {
                                    Directory.Delete(folders[i].FullName, true);
                                }
                                catch
                                {
                                }
                            }
                        }	
                    }
                }
            }
        }

        /// <summary>
        /// 获取语言设置临时文件
        /// </summary>
        /// <param name="lang"></param>
        /// <returns></returns>
        private bool GetSetupLang(out string lang)
        {
            // true means the file existed and its first line was read; an empty file still gives
            // true with lang null, since ReadLine returns null at end of file.
            bool bRet = false;
            lang = "";
            if (File.Exists(SysConfigData.SETUP_LANGFILE))
            {
                StreamReader sr = null;
                try
                {
                    if (!Directory.Exists(Path.GetDirectoryName(SysConfigData.SETUP_LANGFILE)))
                    {
                        Directory.CreateDirectory(Path.GetDirectoryName(SysConfigData.SETUP_LANGFILE));
                    }
                    sr = new StreamReader(SysConfigData.SETUP_LANGFILE);
                    lang = sr.ReadLine();
                    bRet = true;
                }
                catch
                {
                }

                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }

                // The file is deleted whether or not reading worked, so the setup language is
                // taken at most once.
                File.Delete(SysConfigData.SETUP_LANGFILE);
            }

            return bRet;
        }

        /// <summary>
        /// 更新控件字体,为语言处理(主要针对韩文)
        /// </summary>
        /// <param name="ctrl"></param>
        private void UpdateFontInLangEnvir(Control ctrl)
        {
            // Applies the font chosen by GetFormFont to the control and its children; for an
            // Office2007Form the caption font is set as well.
            FontAdjuster.UpdateCtrlFont(ctrl, _formFont, AutoScaleMode.None);
            Office2007Form form = ctrl as Office2007Form;
            if (form != null)
            {
                form.CaptionFont = _formFont;
            }
        }

        private void GetFormFont()
        {
            // The font depends only on the configured language: a Chinese font for zh-CN, a Korean
            // font for ko-KR and Arial 8 for every other language.
            if (SysConfig.sysData.Lang == "zh-CN")
            {
                this._formFont = new System.Drawing.Font("宋体", 9);
            }
            else if (SysConfig.sysData.Lang == "ko-KR")
            {
                this._formFont = new System.Drawing.Font("batang", 8.5f);
            }
            else
            {
                this._formFont = new System.Drawing.Font("Arial", 8);
            }
        }

        /// <summary>
        /// 判断是否需要外壳Explorer.exe
        /// </summary>
        /// <returns></returns>
        ///需要返回true，不需要返回false
        private bool IsWindows8HasMetro()
        {
            try
            {
                // Reads the per-user Winlogon "shell" value; true means the standard shell is
                // needed, false means a replacement shell file is in place.
                RegistryKey key = Registry.CurrentUser.OpenSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Winlogon");
                if (key != null)
                {
                    string shellPath = (string)key.GetValue("shell");
                    // A shell value naming an existing file returns false; a missing value gives
                    // null, which File.Exists reports as false, so the result is true.
                    if (File.Exists(shellPath))
                    {
                        return false;
                    }
                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }

            // Also reached when the Winlogon key itself is missing or cannot be read, so any doubt
            // results in needing the standard shell.
            return true;
        }

        /// <summary>
        /// 更换外壳为explorer.exe
        /// </summary>
        /// <param name="bEnable"></param>
        /// <returns></returns>
        private bool EnableWindows8Metro(bool bEnable)
        {
            try
            {
                // CreateSubKey opens the key writable, creating it if needed; it is closed on
                // every way out of the if below, a throw included.
                RegistryKey key = Registry.CurrentUser.CreateSubKey(@"Software\Microsoft\Windows NT\CurrentVersion\Winlogon");
                using (key)
                if (key != null)
                {
                    // true removes the per-user shell value so the system default shell applies
                    // again; false points it at the explorer.exe in the Explorer folder under the
                    // program's start folder, which IsWindows8HasMetro then sees as an existing
                    // shell file.
                    if (bEnable)
                    {
                        // DeleteValue throws when no shell value exists, which the catch turns
                        // into a false return.
                        key.DeleteValue("shell");
                    }
                    else
                    {
                        key.SetValue("shell", Application.StartupPath + @"\Explorer\explorer.exe");
                    }

                    return true;
                }
            }
            catch (Exception ex)
            {
                Trace.WriteLine(_errorTag + ex.Message);
            }

            return false;
        }

        private string GetDefaultScreenName(string lang)
        {
            // For lang "en-US" the path ends in "\GallaRex.en-US.resources" under LANG_PATH.
            var filePath = SysConfigData.LANG_PATH+"\\GallaRex."+lang+".resources";

            Hashtable ht = null;
            MultiLanguageUtils.ReadLanguageResource(filePath, "langFile", ref ht);
            // The fallback text is used when the resource file or its "DispScreenDefaultName"
            // entry cannot be found.
            return GetLangInfoText(ht, "DispScreenDefaultName", "显示屏");
        }

        private T Clone<T>(T RealObject)
        {
            // Makes a deep copy by binary serialising the object into memory and reading it back,
            // so the copy shares no object graph with the source; T and every object it references
            // must be serializable, or Serialize throws.
            using (Stream objectStream = new MemoryStream())
            {
                //利用 System.Runtime.Serialization序列化与反序列化完成引用对象的复制
                IFormatter formatter = new BinaryFormatter();
                formatter.Serialize(objectStream, RealObject);
                // The stream is rewound to its start because Deserialize reads from the current
                // position, which is at the end after writing.
                objectStream.Seek(0, SeekOrigin.Begin);
                return (T)formatter.Deserialize(objectStream);
            }
        }
    }
}
