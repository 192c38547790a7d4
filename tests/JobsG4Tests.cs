using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GallaRex;
using Nova.Dispatch;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.LCT.Message.Client;
using Nova.Message.Common;
using SelmeTro.Player;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Jobs 15-17, 27, 28 run from the main window as the user runs them.</summary>
    [Collection("WinForms")]
    public class JobsG4Tests : TempFolderTests
    {
        private static T Get<T>(object obj, string field)
        {
            return (T)obj.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(obj);
        }

        private static void Raise(Control control, string method, EventArgs e)
        {
            typeof(Control).GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
        }

        /// <summary>Pumps messages until the condition holds (at most 5 s).</summary>
        private static void WaitFor(Func<bool> condition)
        {
            DateTime end = DateTime.Now.AddSeconds(5);
            while (!condition() && DateTime.Now < end)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(20);
            }
            Assert.True(condition());
        }

        private static string Note(DisplayScreenInfo screen)
        {
            return screen.EmergencyPlayNoteUC.Controls["label_IntoPlayNotice"].Text;
        }

        private static FormMain StartMain()
        {
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        /// <summary>Closes the main window without saving the new program.</summary>
        private static void Close(FormMain form)
        {
            MessageBoxes.Answer(form.Close, DialogResult.No);
        }

        private string Picture(string name)
        {
            string path = this.FilePath(name);
            using (Bitmap bmp = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(Color.Red);
                }
                bmp.Save(path);
            }
            return path;
        }

        /// <summary>Screen 0 plays a program of one picture, started from the toolbar.</summary>
        private DisplayScreenInfo PlayOnScreen0(FormMain form)
        {
            DisplayScreenInfo screen = Get<List<DisplayScreenInfo>>(form, "_dspScreenInfList")[0];
            ((UC_PlayProgram)screen.PlayProgramEditUC).MediaEditor.AddMediaFiles(new[] { this.Picture("a.png") });
            Get<ToolStripButton>(form, "toolStripButton_Play").PerformClick();
            Assert.True(screen.PlayProgramEditUC.IsPlaying);
            return screen;
        }

        [Fact]
        public void EmergencyInsertRunsFromItsWindowTheScreensKeysAndMenuWithTheNoteOnTheEditor()
        {
            using (FormMain form = StartMain())
            {
                Get<ToolStripMenuItem>(form, "toolStripMenuItem_EmergencyInsertPlay").PerformClick();
                Form_EmergencyInsertControl window = Get<Form_EmergencyInsertControl>(form, "_emergencyInsertCtrlFrm");
                Assert.True(window.Visible);
                // A screen that plays no program takes no insert.
                Assert.False(DialogTests.Find<Button>(window, "button_Start").Enabled);
                DisplayScreenInfo screen = this.PlayOnScreen0(form);
                DialogTests.Find<TextBox>(window, "textBox_MediaPath").Text = this.Picture("b.png");
                DialogTests.Click(window, "button_Start");

                // Normal play pauses and the editor gives way to the note.
                WaitFor(() => screen.EmergencyPlayNoteUC.Visible);
                Assert.Equal("正在播放紧急插播!", Note(screen));
                Assert.False(((Control)screen.PlayProgramEditUC).Visible);
                Assert.Equal(DispatcherStatusType.DispatchPause, screen.PlayProgramDispatcher.DispatchType);

                // Ctrl+P on the screen pauses the insert.
                Raise(screen.DisplayScreen, "OnKeyDown", new KeyEventArgs(Keys.Control | Keys.P));
                Assert.Equal(EmergencyPlayState.Pause, screen.EmergencyPlayer.PlayState);
                WaitFor(() => Note(screen) == "紧急插播被暂停!");

                // A right click on the screen opens the menu that resumes it.
                Raise(screen.DisplayScreen, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                ContextMenuStrip menu = Get<ContextMenuStrip>(form, "contextMenuStrip_Play");
                Assert.True(menu.Visible);
                Assert.True(Get<ToolStripMenuItem>(form, "toolStripMenuItem_ResumeEmerInsertPlay").Enabled);
                Assert.False(Get<ToolStripMenuItem>(form, "toolStripMenuItem_PauseEmerInsertPlay").Enabled);
                Get<ToolStripMenuItem>(form, "toolStripMenuItem_ResumeEmerInsertPlay").PerformClick();
                menu.Close();
                Assert.Equal(EmergencyPlayState.Playing, screen.EmergencyPlayer.PlayState);
                // While it plays the menu offers Pause, not Resume.
                Raise(screen.DisplayScreen, "OnMouseUp", new MouseEventArgs(MouseButtons.Right, 1, 5, 5, 0));
                Assert.True(Get<ToolStripMenuItem>(form, "toolStripMenuItem_PauseEmerInsertPlay").Enabled);
                Assert.False(Get<ToolStripMenuItem>(form, "toolStripMenuItem_ResumeEmerInsertPlay").Enabled);
                menu.Close();

                // Stop from the window: normal play resumes in front of the editor.
                DialogTests.Click(window, "button_Stop");
                WaitFor(() => !screen.EmergencyPlayNoteUC.Visible);
                Assert.True(((Control)screen.PlayProgramEditUC).Visible);
                Assert.Equal(DispatcherStatusType.DispatchPlay, screen.PlayProgramDispatcher.DispatchType);
                Close(form);
            }
        }
    
        /// <summary>Another client of the LED service writes a 2-byte DVI register.</summary>
        internal static PackageRequestWriteData DviWrite(uint address, int value, bool isBroadcast)
        {
            return new PackageRequestWriteData
            {
                PortName = "COM3", HighAddr = (ushort)(address >> 16), LowAddr = (ushort)address,
                DataLength = 2, Data = new[] { (byte)value, (byte)(value >> 8) }, IsBroadcast = isBroadcast
            };
        }

        [Fact]
        public void TheMainWindowLinksToTheSenderCardFollowsItsDviAreaAndFrameRateAndRecords()
        {
            MarsServerProvider.Start();
            MarsServerProvider.SetCard("COM3", 0x4101, 0x9108);     // VQ600 with an MT300 behind it
            LCTServerMessageProxy tool = new LCTServerMessageProxy();
            tool.Initalize();
            string version;
            Assert.True(tool.Register("tool", out version));
            tool.SendRequestWriteData(DviWrite(AddressMapping.DviWidthAddr, 320, false));
            tool.SendRequestWriteData(DviWrite(AddressMapping.DviHeightAddr, 160, false));
            tool.SendRequestWriteData(TGProtocolParser.SetVirtualFrameRate("COM3", 0, 1000, "", false, 25, null, null));
            try
            {
                using (FormMain form = StartMain())
                {
                    Form screen0 = Get<List<Form>>(form, "_screenFormList")[0];
                    ToolStripButton connect = Get<ToolStripButton>(form, "toolStripButton_connect");
                    WaitFor(() => connect.Text == "已连接");
                    Assert.Equal(new Size(320, 160), screen0.Size);
                    Assert.True(Get<ToolStripButton>(form, "toolStripButton_RecordControl").Available);
                    SelmeTro.Screenshots printer = Get<List<SelmeTro.Screenshots>>(form, "_screenPrinterList")[0];
                    Assert.Equal(25, printer.ScreenShotFrameRate);

                    // The card's DVI area and frame rate change: screen 0 and the capture follow.
                    tool.SendRequestWriteData(DviWrite(AddressMapping.DviWidthAddr, 640, true));
                    WaitFor(() => screen0.Width == 640);
                    tool.SendRequestWriteData(TGProtocolParser.SetVirtualFrameRate("COM3", 0xFF, 1000, "", true, 15, null, null));
                    WaitFor(() => printer.ScreenShotFrameRate == 15);
                    // Job 5: the rate chosen in 显示窗设置 is kept, and screen 0's capture follows it.
                    Modal.Answer(() => Get<ToolStripMenuItem>(form, "toolStripMenuItem_DispWindowSetting").PerformClick(), dlg =>
                    {
                        DialogTests.Find<ComboBox>(dlg, "comboBox_SenderFrameRate").SelectedIndex = 2;     // 20
                        DialogTests.Click(dlg, "button_OK");
                    });
                    WaitFor(() => printer.ScreenShotFrameRate == 20);

                    // Job 28: the record window records screen 0's program once its play shows.
                    this.PlayOnScreen0(form);
                    bool recorded = false;
                    Modal.Answer(() => Get<ToolStripButton>(form, "toolStripButton_RecordControl").PerformClick(), record =>
                    {
                        Assert.Equal("Form_RecordVideo", record.GetType().Name);
                        Assert.NotEqual(0, DialogTests.Find<ComboBox>(record, "comboBox_Time").Items.Count);
                        Label state = DialogTests.Find<Label>(record, "label_State");
                        DialogTests.Click(record, "button_Start");
                        WaitFor(() => state.Text == "正在录像");
                        DialogTests.Click(record, "button_Stop");
                        WaitFor(() => state.Text == "录像已停止");
                        recorded = true;
                        record.Close();
                    });
                    Assert.True(recorded);
                    Close(form);
                }
            }
            finally
            {
                tool.Terminate();
                MarsServerProvider.SetCard(null, 0, 0);
            }
        }
    
        [Fact]
        public void NotificationWindowPlaysATextBannerOnAScreenOfTheMainWindow()
        {
            using (FormMain form = StartMain())
            {
                Get<ToolStripMenuItem>(form, "toolStripMenuItem_Notification").PerformClick();
                SelmeTro.UI.NotificationUI.Form_NotificationControl window =
                    Get<SelmeTro.UI.NotificationUI.Form_NotificationControl>(form, "_notifyCtrlFrm");
                Assert.True(window.Visible);
                ComboBox screens = DialogTests.Find<ComboBox>(window, "comboBox_Screen");
                Assert.Equal(Get<List<Form>>(form, "_screenFormList")[0].Text, screens.Items[0]);
                screens.SelectedIndex = 0;
                DialogTests.Find<ComboBox>(window, "comboBox_Position").SelectedIndex = 2;
                Assert.Equal(new[] { "请输入通知内容!" }, MessageBoxes.Answer(() => DialogTests.Click(window, "button_Play")));
                DialogTests.Find<TextBox>(window, "textBox_Text").Text = "Closing at 18:00";
                DialogTests.Click(window, "button_Play");
                Assert.True(window.NotifyPlayerlist[0].IsPlaying);
                DialogTests.Click(window, "button_Stop");
                Assert.False(window.NotifyPlayerlist[0].IsPlaying);
                Close(form);
            }
        }

        /// <summary>The colour the monitor window shows at the middle of a tile.</summary>
        private static Color TileCentre(Control tile)
        {
            using (Bitmap bmp = new Bitmap(1, 1))
            using (Graphics g = Graphics.FromImage(bmp))
            {
                g.CopyFromScreen(tile.PointToScreen(new Point(tile.Width / 2, tile.Height / 2)), Point.Empty, new Size(1, 1));
                return bmp.GetPixel(0, 0);
            }
        }

        [Fact]
        public void MonitorWindowShowsThePlayingScreenAgainAfterTheUserClosedIt()
        {
            using (FormMain form = StartMain())
            {
                this.PlayOnScreen0(form);
                for (int round = 0; round < 2; round++)
                {
                    Get<ToolStripMenuItem>(form, "toolStripMenuItem_Monitor").PerformClick();
                    Form_MonitorDisplay monitor = Get<Form_MonitorDisplay>(form, "_monitorDisplay");
                    Assert.True(monitor.Visible);
                    List<UC_SingleDisplayWindow> tiles = Get<List<UC_SingleDisplayWindow>>(monitor, "_displayList");
                    Assert.Single(tiles);
                    // At the first start the screen's default name is on its tile.
                    Assert.Equal("显示屏1", tiles[0].DisplayName);
                    WaitFor(() => TileCentre(tiles[0].DisplayControl).ToArgb() == Color.Red.ToArgb());
                    monitor.Close();
                    Assert.False(monitor.Visible);
                }
                Close(form);
            }
        }
    }
}
