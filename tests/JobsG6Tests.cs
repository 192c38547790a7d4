/*
 * Drives the main window the way a user does. Each test starts FormMain through StartMainWindow
 * and clicks menu items found by their private field names. It answers the dialogs and message
 * boxes they open through Modal.Answer and MessageBoxes.Answer, then checks private fields, files
 * on disk and SysConfig.sysData. Settings are static and shared by every test, so StartMainWindow
 * reloads defaults first, and tests that repoint SysConfigData paths restore them in finally
 * blocks. Work that must wait on the window, such as a TCP client, runs through Pump so the UI
 * thread keeps handling messages meanwhile.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Nova.Runtime.InteropServices;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Jobs 26, 29-34 run from the main window as a user runs them.</summary>
    public class JobsG6Tests : TempFolderTests
    {
        #region 帮助

        /// <summary>
        /// Returns a shown window whose settings were reset before it was constructed; mode
        /// defaults to PlayList and only Job26 asks for PlayProgram.
        /// </summary>
        private static FormMain StartMainWindow(PlayProgramType mode = PlayProgramType.PlayList)
        {
            // Reset first so values changed by an earlier test, such as NotShowTip cleared in
            // Job34, do not carry into this window.
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            SysConfig.sysData.PlayProgramMode = mode;
            FormMain form = new FormMain();
            form.Show();
            // Show posts some of its work, such as the Shown event, as messages; one DoEvents lets
            // them run before the test touches the window.
            Application.DoEvents();
            return form;
        }

        /// <summary>
        /// Reads a private instance field of FormMain by name. A misspelt name makes GetField
        /// return null and the call throw NullReferenceException; a wrong T throws
        /// InvalidCastException.
        /// </summary>
        private static T Get<T>(FormMain form, string field)
        {
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Clicks a menu item through the ToolStripItem held in the named private field, so its
        /// Click handlers run on the calling thread.
        /// </summary>
        private static void Click(FormMain form, string menuItem)
        {
            Get<ToolStripItem>(form, menuItem).PerformClick();
        }

        /// <summary>Runs <paramref name="work"/> on another thread while the window's messages are pumped.</summary>
        private static T Pump<T>(Func<T> work)
        {
            // The UI thread must not block on the task: if it did, the window could not handle the
            // requests the worker is waiting on.
            Task<T> task = Task.Run(work);
            // Polls every 10 ms for at most 20 seconds; an unfinished task fails the test rather
            // than hanging it.
            DateTime end = DateTime.Now.AddSeconds(20);
            while (!task.IsCompleted && DateTime.Now < end)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            Assert.True(task.IsCompleted, "timed out");
            // Result rethrows a failure inside work as an AggregateException, so assertion errors
            // from the worker still fail the test.
            return task.Result;
        }

        private static int FreePort()
        {
            // Binding to port 0 makes the system choose an unused port; the listener is stopped at
            // once so the window can bind the same number.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>
        /// Writes a blank 16 x 16 PNG at FilePath(name) and returns that path; the bitmap is
        /// disposed once saved.
        /// </summary>
        private string Picture(string name)
        {
            string path = this.FilePath(name);
            using (Bitmap bmp = new Bitmap(16, 16))
            {
                bmp.Save(path, System.Drawing.Imaging.ImageFormat.Png);
            }
            return path;
        }

        #endregion

        [Fact]
        public void Job26RemoteControlOnThePortSetInTheNetworkSettings()
        {
            int port = FreePort();
            using (FormMain form = StartMainWindow(PlayProgramType.PlayProgram))
            {
                // Enables the TCP listener on loopback with the port found above and the password
                // the client later sends with login.
                Modal.Answer(() => Click(form, "toolStripMenuItem_InternetSetting"), dlg =>
                {
                    DialogTests.Find<CheckBox>(dlg, "checkBox_EnableTCP").Checked = true;
                    DialogTests.Find<ComboBox>(dlg, "comboBox_ListenIP").Text = "127.0.0.1";
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_Port").Value = port;
                    DialogTests.Find<TextBox>(dlg, "textBox_Password").Text = "pw";
                    DialogTests.Click(dlg, "button_OK");
                });

                // A second screen added in the display-window settings is controlled at once.
                Modal.Answer(() => Click(form, "toolStripMenuItem_DispWindowSetting"), dlg =>
                {
                    // The count is applied by button_SetScreenCnt before OK confirms it; this adds
                    // ScreenList[1], which the commands address as screen 1.
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_ScreenCnt").Value = 2;
                    DialogTests.Click(dlg, "button_SetScreenCnt");
                    DialogTests.Click(dlg, "button_OK");
                });

                // A program of one picture saved from the screen's editor, then a new empty one.
                UC_PlayProgram editor = (UC_PlayProgram)((DisplayScreenInfo)Get<System.Collections.IList>(form, "_dspScreenInfList")[1]).PlayProgramEditUC;
                // The editor belongs to index 1 of _dspScreenInfList, the screen just added, and
                // its one-picture program is saved to remote.plym.
                string picture = this.Picture("a.png");
                editor.MediaEditor.AddMediaFiles(new[] { picture });
                string program = this.FilePath("remote.plym");
                Assert.True(editor.SavePlayProgram(program, false));
                // A new empty program replaces the saved one in the editor, so whatever plays
                // afterwards comes from the play command.
                editor.CreateSimplyNewPlayProgram();

                // Sent after login in this order; each line gets exactly one reply line, so
                // answers[0] is the login reply and answers[1] to answers[10] follow these
                // commands.
                string[] commands =
                {
                    "play 1 " + program, "pause 1", "start 1", "screeninfo 1",
                    "emergency 1 5 " + picture, "notify 1 FromTopToDown 40 BreakDirectOff 1 5 hello",
                    "mode", "settime 2031-02-03 04:05:06", "screenshot", "stop 1",
                };
                List<string> answers = Pump(() =>
                {
                    List<string> lines = new List<string>();
                    // AutoFlush sends every command at once, without which ReadLine would wait on
                    // a command still buffered; NewLine makes each end with a single LF.
                    using (TcpClient client = new TcpClient("127.0.0.1", port))
                    using (StreamReader reader = new StreamReader(client.GetStream()))
                    using (StreamWriter writer = new StreamWriter(client.GetStream()) { AutoFlush = true, NewLine = "\n" })
                    {
                        foreach (string line in new[] { "login pw" }.Concat(commands))
                        {
                            writer.WriteLine(line);
                            lines.Add(reader.ReadLine());
                            // The pause after play gives the screen time to start the program
                            // before pause, start and screeninfo are sent.
                            if (line.StartsWith("play"))
                            {
                                Thread.Sleep(1000);
                            }
                        }
                    }
                    return lines;
                });
                // The first nine replies are fixed: screeninfo reports the picture now shown and
                // mode reports PlayProgram. The screenshot reply at index 9 carries a path that
                // differs per run and is checked apart.
                Assert.Equal(new[] { "OK", "OK", "OK", "OK", "OK " + picture, "OK", "OK", "OK PlayProgram", "OK" }, answers.Take(9));
                Assert.StartsWith("OK ", answers[9]);
                // Substring(3) drops "OK "; backslashes in the reply are turned to slashes before
                // looking for the file.
                Assert.True(File.Exists(answers[9].Substring(3).Replace('\\', '/')));
                Assert.Equal("OK", answers[10]);
                // settime is checked through APISystem.LastSetLocalTime, which holds the time
                // parsed from the command's text.
                Assert.Equal(new DateTime(2031, 2, 3, 4, 5, 6), APISystem.LastSetLocalTime);
                Assert.Equal(program, SysConfig.sysData.ScreenList[1].LastNetRecvPlayProgram);
                form.Close();
            }
        }

        [Fact]
        public void Job29PlayStatisticsGetTheLogFoldersAndTheWatchdogRegistration()
        {
            // Declared outside the using block so the registration can still be checked after the
            // window is disposed.
            Nova.ProcessInteraction.SoftwareDogMonitor dog;
            using (FormMain form = StartMainWindow())
            {
                dog = Get<Nova.ProcessInteraction.SoftwareDogMonitor>(form, "_monitorBySoftDog");
                Assert.Equal(SysConfigData.SOFTWAREDOG, dog.DogName);

                // Opening the play log starts _logPlatCommunicator for the single default screen,
                // with its folder named Screen1 under PlayLogPath.
                Click(form, "toolStripMenuItem_PlayLog");
                Nova.PlayLog.CommunicateWithLogPlat.LogPlatCommunicator logPlat =
                    Get<Nova.PlayLog.CommunicateWithLogPlat.LogPlatCommunicator>(form, "_logPlatCommunicator");
                Assert.Equal(FormMain.PlayLogPath + "\\Screen1", logPlat.PlaylogPath);
                Assert.Equal(new[] { FormMain.PlayLogPath + "\\Screen1" }, logPlat.ScreenLogPaths);
                Assert.Equal(new[] { Get<List<Form>>(form, "_screenFormList")[0].Text }, logPlat.ScreenNames);
                Assert.False(string.IsNullOrEmpty(logPlat.ClientName));
                Assert.True(logPlat.IsLogPlatRunning);

                // A missing dog is started again.
                string dogPath = SysConfigData.SOFTWAREDOG_PATH;
                string marker = this.FilePath("dog");
                // The dog path points at a shell script that only touches the marker file, so the
                // marker appearing proves the monitor started the program at that path.
                SysConfigData.SOFTWAREDOG_PATH = this.FilePath("dog.sh");
                File.WriteAllText(SysConfigData.SOFTWAREDOG_PATH, "#!/bin/sh\ntouch " + marker + "\n");
                // chmod must finish before the monitor tries to run the script, hence WaitForExit.
                System.Diagnostics.Process.Start("chmod", "+x " + SysConfigData.SOFTWAREDOG_PATH).WaitForExit();
                try
                {
                    dog.Period = 100;
                    dog.RegisterToDog(SysConfigData.SOFTWAREDOG);
                    // Waits at most 100 x 50 ms = 5 seconds for the script to run.
                    for (int i = 0; i < 100 && !File.Exists(marker); i++)
                    {
                        Thread.Sleep(50);
                    }
                    Assert.True(File.Exists(marker));
                    form.Close();
                }
                finally
                {
                    // SOFTWAREDOG_PATH is static, so it is put back even when an assertion above
                    // fails.
                    SysConfigData.SOFTWAREDOG_PATH = dogPath;
                }
            }
            // Leaving unregisters from the dog.
            Assert.Null(dog.DogName);
        }

        [Fact]
        public void Job30PptWindowShowsOnAScreenAndKeepsItsPlaceAndRemoteManageWindowReopens()
        {
            string file = this.FilePath("show.pptx");
            File.WriteAllText(file, "");
            using (FormMain form = StartMainWindow())
            {
                Click(form, "toolStripMenuItem_DisplayPPT");
                Form_ConfigPlayPPT ppt = Get<Form_ConfigPlayPPT>(form, "_pptLoadForm");
                Assert.True(ppt.Visible);
                DialogTests.Find<TextBox>(ppt, "textBox_PPTFile").Text = file + ".missing";
                // The missing file produces exactly one message box.
                Assert.Single(MessageBoxes.Answer(() => DialogTests.Click(ppt, "button_Play")));
                DialogTests.Find<TextBox>(ppt, "textBox_PPTFile").Text = file;
                DialogTests.Find<ComboBox>(ppt, "comboBox_Screen").SelectedIndex = 0;
                DialogTests.Click(ppt, "button_Play");
                // The slide show on screen 0 is sized from that screen's form: three quarters of
                // its Width.
                PowerPoint.SlideShowWindow show = Assert.Single(new PowerPoint.ApplicationClass().SlideShowWindows);
                Assert.Equal(Get<List<Form>>(form, "_screenFormList")[0].Width * 0.75f, show.Width);
                ppt.Location = new Point(40, 50);
                // Moving the window writes its location into the settings at once, without closing
                // it.
                Assert.Equal(new Point(40, 50), SysConfig.sysData.PPTFrmLocation);
                DialogTests.Click(ppt, "button_Stop");
                Assert.Empty(new PowerPoint.ApplicationClass().SlideShowWindows);

                Click(form, "toolStripMenuItem_RemoteScreenManage");
                Form manage = Get<Form>(form, "_remoteScrManageFrm");
                Assert.True(manage.Visible);
                manage.Location = new Point(30, 40);
                Assert.Equal(new Point(30, 40), SysConfig.sysData.ScreenManageFormLocation);
                // Closing only hides the manage window: the same instance, still held in
                // _remoteScrManageFrm, is shown again by the next click.
                manage.Close();
                Assert.False(manage.Visible);
                Click(form, "toolStripMenuItem_RemoteScreenManage");
                Assert.True(manage.Visible);
                form.Close();
            }
        }

        [Fact]
        public void Job31ToolAddedInToolManagementRunsFromTheToolsMenuAsDoPlugInsAndSkins()
        {
            // The script writes its arguments to the marker, so the marker shows both that a tool
            // ran and what it was given.
            string marker = this.FilePath("ran");
            string tool = this.FilePath("tool.sh");
            File.WriteAllText(tool, "#!/bin/sh\necho \"$@\" > " + marker + "\n");
            System.Diagnostics.Process.Start("chmod", "+x " + tool).WaitForExit();
            // These statics are repointed at the test folder and restored in finally.
            string plugPath = SysConfigData.PLUGTOOL_PATH, plugFile = SysConfigData.PLUGTOOL_DESPFILE;
            string skinDir = Path.Combine(Application.StartupPath, "UISkin");
            SysConfigData.PLUGTOOL_PATH = this.FilePath("");
            SysConfigData.PLUGTOOL_DESPFILE = this.FilePath("PlugTool.xml");
            // The plug-in list holds one entry whose exe path is the bare name tool.sh, found in
            // PLUGTOOL_PATH, with tag T.
            using (StreamWriter plugList = File.CreateText(SysConfigData.PLUGTOOL_DESPFILE))
            {
                new System.Xml.Serialization.XmlSerializer(typeof(List<PlugToolInfo>)).Serialize(plugList,
                    new List<PlugToolInfo> { new PlugToolInfo { PlugToolName = "Plug", PlugToolExePath = "tool.sh", PlugToolTag = "T" } });
            }
            Directory.CreateDirectory(skinDir);
            // The skin list names Blue.ssk, which is never created, so choosing the skin must
            // report a missing file.
            File.WriteAllText(Path.Combine(skinDir, "Skin.xml"), "<ArrayOfSkinFileInfo><SkinFileInfo><NameTag>Blue</NameTag><FullName>Blue.ssk</FullName></SkinFileInfo></ArrayOfSkinFileInfo>");
            try
            {
                using (FormMain form = StartMainWindow())
                {
                    // Declared first so the lambda can pass itself to the nested Modal.Answer.
                    Action<Form> answer = null;
                    answer = dlg =>
                    {
                        // The tool-management dialog opens first; its Add button opens
                        // Form_OneTool modally, which this same handler fills in and confirms
                        // before the outer dialog is closed.
                        if (dlg is Form_OneTool)
                        {
                            DialogTests.Find<TextBox>(dlg, "textBox_ToolName").Text = "Tool A";
                            DialogTests.Find<TextBox>(dlg, "textBox_ToolExePathName").Text = tool;
                            DialogTests.Click(dlg, "button_Add");
                        }
                        else
                        {
                            Modal.Answer(() => DialogTests.Click(dlg, "button_Add"), answer);
                            dlg.Close();
                        }
                    };
                    Modal.Answer(() => Click(form, "toolStripMenuItem_AddTools"), answer);
                    ToolStripItemCollection tools = Get<ToolStripMenuItem>(form, "toolStripMenuItem_Tools").DropDownItems;
                    // The Tools menu then holds 8 items with the added tool at index 5.
                    Assert.Equal(8, tools.Count);
                    Assert.Equal("Tool A", tools[5].Text);
                    tools[5].PerformClick();
                    // Run with no arguments, echo writes just a newline: one byte, enough for
                    // WaitForText, and "" after Trim.
                    Assert.Equal("", WaitForText(marker));
                    File.Delete(marker);

                    // The plug-in gets the language, its tag and the font.
                    ToolStripItem plug = Assert.Single(Get<ToolStripMenuItem>(form, "toolStripMenuItem_PlugTool").DropDownItems.Cast<ToolStripItem>());
                    plug.PerformClick();
                    // The plug-in's arguments read back as the language, the tag T and the
                    // window's font name joined by '#'.
                    Assert.Equal(SysConfig.sysData.Lang + "#T#" + form.Font.Name, WaitForText(marker));

                    // A skin whose file is missing is reported.
                    ToolStripItem skin = Assert.Single(Get<ToolStripMenuItem>(form, "toolStripMenuItem_Skin").DropDownItems.Cast<ToolStripItem>());
                    Assert.Equal(new[] { "皮肤资源不存在!" }, MessageBoxes.Answer(() => skin.PerformClick()));
                    form.Close();
                }
            }
            finally
            {
                SysConfigData.PLUGTOOL_PATH = plugPath;
                SysConfigData.PLUGTOOL_DESPFILE = plugFile;
                // The tool list file is deleted, with backslashes in its path turned to slashes,
                // and the skin folder is removed from the startup path so later windows see
                // neither.
                File.Delete(SysConfigData.TOOL_LISTFILE.Replace('\\', '/'));
                Directory.Delete(skinDir, true);
            }
        }

        /// <summary>
        /// Polls up to 200 x 25 ms = 5 seconds for the file to exist and be non-empty; if it never
        /// does, ReadAllText throws and fails the test. Trim removes the newline echo adds.
        /// </summary>
        private static string WaitForText(string file)
        {
            for (int i = 0; i < 200 && !(File.Exists(file) && new FileInfo(file).Length > 0); i++)
            {
                Thread.Sleep(25);
            }
            return File.ReadAllText(file).Trim();
        }

        [Fact]
        public void Job32OfficeDocumentsAreSizedToTheChosenScreen()
        {
            using (FormMain form = StartMainWindow())
            {
                // Answers the size dialog: size as a screen, the first screen in its list.
                Action<Form> chooseScreen = dlg =>
                {
                    DialogTests.Find<RadioButton>(dlg, "radioButton_AsScreenSize").Checked = true;
                    DialogTests.Find<ComboBox>(dlg, "comboBox_ScreenSize").SelectedIndex = 0;
                    DialogTests.Click(dlg, "button_OK");
                };
                ScreenInfo screen = SysConfig.sysData.ScreenList[0];
                // Exactly one dialog, the size dialog, is answered for a new presentation.
                Assert.Single(Modal.Answer(() => Click(form, "toolStripMenuItem_NewPPT"), chooseScreen));
                PowerPoint.Presentation presentation = Assert.Single(new PowerPoint.ApplicationClass().Presentations);
                // The slide size is three quarters of ScreenList[0]'s Width and Height, and the
                // new presentation has one slide.
                Assert.Equal(new[] { screen.Width * 0.75f, screen.Height * 0.75f },
                    new[] { presentation.PageSetup.SlideWidth, presentation.PageSetup.SlideHeight });
                Assert.Single(presentation.Slides);
                // Quit ends the presentation application before Word and Excel are tried.
                new PowerPoint.ApplicationClass().Quit();

                // Word and Excel open without the "not installed" message.
                Assert.Single(Modal.Answer(() => Click(form, "toolStripMenuItem_Word"), chooseScreen));
                // Excel opens with no dialog to answer; an empty list means no message box at all.
                Assert.Empty(MessageBoxes.Answer(() => Click(form, "toolStripMenuItem_Excel")));
                form.Close();
            }
        }

        [Fact]
        public void Job33BackupAndUDiskExportCopyTheMediaAndAnAuthorisedUDiskPlays()
        {
            using (FormMain form = StartMainWindow())
            {
                UC_PlayProgram editor = (UC_PlayProgram)((DisplayScreenInfo)Get<System.Collections.IList>(form, "_dspScreenInfList")[0]).PlayProgramEditUC;
                editor.MediaEditor.AddMediaFiles(new[] { this.Picture("a.png") });

                List<string> messages = new List<string>();
                // Backs up into FilePath("") under the given folder name; every dialog other than
                // the folder chooser is a message box whose label_Text is collected before it is
                // dismissed with OK.
                Action<string> backup = folder => Modal.Answer(() => Click(form, "toolStripMenuItem_BackUp"), dlg =>
                {
                    if (dlg is Form_ChooseBackupFolder)
                    {
                        DialogTests.Find<TextBox>(dlg, "textBox_BackupPath").Text = this.FilePath("");
                        DialogTests.Find<TextBox>(dlg, "textBox_BackupFolder").Text = folder;
                        DialogTests.Click(dlg, "button_OK");
                        return;
                    }
                    messages.Add(dlg.Controls["label_Text"].Text);
                    dlg.DialogResult = DialogResult.OK;
                });
                backup("Backup");
                // One message, the backup-complete text, and the folder holds the picture and one
                // .pgst program.
                Assert.StartsWith("备份完成:", Assert.Single(messages));
                Assert.True(File.Exists(this.FilePath("Backup/a.png")));
                Assert.Single(Directory.GetFiles(this.FilePath("Backup"), "*.pgst"));
                // The editor stays on the user's new, changed program.
                Assert.False(editor.IsPlayProgramOnDisk);
                Assert.True(editor.IsPlayProgramChanged);

                // The first MAC of this machine, upper-cased when added to the dialog's authorised
                // list.
                string mac = Get<List<string>>(form, "_curMacAddrList").First();
                Directory.CreateDirectory(this.FilePath("udisk"));
                Modal.Answer(() => Click(form, "toolStripMenuItem_Export"), dlg =>
                {
                    if (!(dlg is Form_ExportToUDisk))
                    {
                        messages.Add(dlg.Controls["label_Text"].Text);
                        dlg.DialogResult = DialogResult.OK;
                        return;
                    }
                    ComboBox disks = DialogTests.Find<ComboBox>(dlg, "comboBox_Disk");
                    // The test folder is added as a disk and chosen, so the export writes into
                    // udisk.
                    disks.Items.Add(this.FilePath("udisk"));
                    disks.SelectedIndex = disks.Items.Count - 1;
                    DialogTests.Find<ListBox>(dlg, "listBox_Mac").Items.Add(mac.ToUpper());
                    DialogTests.Click(dlg, "button_OK");
                });
                // The export writes the media and authr.cng into udisk/PlayProgram.
                Assert.True(File.Exists(this.FilePath("udisk/PlayProgram/a.png")));
                Assert.True(File.Exists(this.FilePath("udisk/PlayProgram/authr.cng")));

                // A drive that comes or goes is told from the drive lists.
                MethodInfo changed = typeof(FormMain).GetMethod("GetAddedOrRemovedDisk", BindingFlags.Instance | BindingFlags.NonPublic);
                // The third argument is an out parameter; Invoke writes its value back into
                // args[2]. Here E:\ is only in the second list and is returned.
                object[] args = { new[] { "C:\\" }, new[] { "C:\\", "E:\\" }, null };
                Assert.True((bool)changed.Invoke(form, args));
                Assert.Equal("E:\\", args[2]);
                // With the lists the other way round, F:\ is only in the first and is returned, so
                // one method tells both arrival and removal.
                args = new object[] { new[] { "C:\\", "F:\\" }, new[] { "C:\\" }, null };
                Assert.True((bool)changed.Invoke(form, args));
                Assert.Equal("F:\\", args[2]);

                // The U-disk arrives: its authorised program plays on screen 1.
                editor.CreateSimplyNewPlayProgram();
                // The editor was just given a new empty program, so the one found playing must
                // come from the disk.
                MethodInfo arrival = typeof(FormMain).GetMethod("UDiskArrival", BindingFlags.Instance | BindingFlags.NonPublic);
                Assert.True((bool)arrival.Invoke(form, new object[] { this.FilePath("udisk") }));
                Assert.True(editor.IsPlaying);
                // The editor plays the single .pgst that the export wrote.
                Assert.Equal(Directory.GetFiles(this.FilePath("udisk/PlayProgram"), "*.pgst").Single(), editor.PlayProgramName.Replace('\\', '/'));

                // An old .pgst opened in regular mode is converted to .plym: its backup keeps that format.
                Assert.True(UC_PlayProgram.PgstToPlayProgram(editor.PlayProgramName, this.FilePath("old.plym")));
                Assert.True(editor.LoadPlayProgram(this.FilePath("old.plym")));
                messages.Clear();
                backup("Backup2");
                Assert.StartsWith("备份完成:", Assert.Single(messages));
                Assert.True(File.Exists(this.FilePath("Backup2/old.plym")));
                Assert.True(File.Exists(this.FilePath("Backup2/a.png")));
                form.Close();
            }
        }

        /// <summary>
        /// A network card whose only given member is Speed, 2,500,000,000 bit/s, inserted into the
        /// speed dialog's list.
        /// </summary>
        private class Nic : NetworkInterface
        {
            public override long Speed
            {
                get { return 2500000000; }
            }
        }

        [Fact]
        public void Job34AboutMacNetworkSpeedAndTips()
        {
            using (FormMain form = StartMainWindow())
            {
                string aboutTitle = null;
                Modal.Answer(() => Click(form, "toolStripMenuItem_About"), dlg => { aboutTitle = dlg.Text; dlg.Close(); });
                Assert.Equal("关于 " + FormMain.FormTitle, aboutTitle);

                List<string> macs = Get<List<string>>(form, "_curMacAddrList");
                // The MAC menu shows the first MAC found, or the fallback text when
                // _curMacAddrList is empty.
                Assert.Equal(new[] { macs.Count > 0 ? macs[0] : "无法获取本机的MAC地址!" }, MessageBoxes.Answer(() => Click(form, "toolStripMenuItem_LocalMAC")));

                // The chosen card's speed is shown in the largest unit it reaches (a card of 2.5 Gbit/s
                // stands in for this machine's, which may have none).
                string speed = null;
                Modal.Answer(() => Click(form, "toolStripMenuItem_NetSpeed"), dlg =>
                {
                    ComboBox cards = DialogTests.Find<ComboBox>(dlg, "comboBox_Interfaces");
                    // _validInterfaces and the combo items are kept in step, one card per item;
                    // the test checks that before inserting its own card at index 0 of both.
                    List<NetworkInterface> nics = (List<NetworkInterface>)dlg.GetType().GetField("_validInterfaces", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(dlg);
                    Assert.Equal(nics.Count, cards.Items.Count);
                    nics.Insert(0, new Nic());
                    cards.Items.Insert(0, "2.5G");
                    // Setting -1 first makes the change to 0 raise SelectedIndexChanged even if 0
                    // was already selected.
                    cards.SelectedIndex = -1;
                    cards.SelectedIndex = 0;
                    speed = DialogTests.Find<Label>(dlg, "label_NetSpeed").Text;
                    dlg.Close();
                });
                // 2,500,000,000 reaches the giga unit: 2.5 followed by Gbps.
                Assert.Equal("2.5Gbps", speed);

                // The tip window's "don't show again" is kept in the settings.
                Click(form, "toolStripMenuItem_Tip");
                Form tip = Application.OpenForms.OfType<Form_TipForm>().Single();
                DialogTests.Find<CheckBox>(tip, "checkBox_NotTip").Checked = false;
                tip.Close();
                // StartMainWindow set NotShowTip to true, so false shows the unchecked box was
                // saved when the tip window closed.
                Assert.False(SysConfig.sysData.NotShowTip);
                form.Close();
            }
        }
    }
}
