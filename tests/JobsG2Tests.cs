/*
 * Drives the display windows around FormMain: the screen settings dialog, the screen menu, keys
 * and mouse drags on the windows, hide-all, background play, mini mode and the main window moving
 * off a playing screen. Start resets SysConfig and adds one visible 200x100 screen at (10,10) for
 * each name before the window is built, so every test knows where its windows begin. Input is
 * simulated by invoking the controls' protected On* handlers through Raise, followed by DoEvents,
 * rather than by posting messages. Assertions read both the live forms in _screenFormList and
 * SysConfig.sysData.ScreenList, and the two must agree.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GallaRex;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.LCT.Message.Client;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Jobs 5-8: the display windows, their settings, keys and the main window around them.</summary>
    [Collection("WinForms")]
    public class JobsG2Tests
    {
        private static T Get<T>(FormMain form, string field)
        {
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static FormMain Start(PlayProgramType mode, params string[] screens)
        {
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            SysConfig.sysData.PlayProgramMode = mode;
            foreach (string name in screens)
            {
                // Every screen starts at (10,10), 200x100 and visible. Expected positions come
                // from these values; for example, a drag of 30 from X 10 gives 40.
                SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = name, X = 10, Y = 10, Width = 200, Height = 100, IsVisible = true });
            }
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Click(ToolStripItem item)
        {
            item.PerformClick();
            // DoEvents after the click lets work queued on the message loop finish before the
            // asserts.
            Application.DoEvents();
        }

        [Fact]
        public void ScreenSettingsDialogAddsAScreenWithItsPositionNameAndLock()
        {
            // An LED card whose DVI area (320x160) another client of the LED service has set.
            MarsServerProvider.Start();
            // A card is registered with the test service before the main window connects.
            MarsServerProvider.SetCard("COM3", 0x4101, 0x9108);
            LCTServerMessageProxy tool = new LCTServerMessageProxy();
            tool.Initalize();
            string version;
            // A second client registers with the service and writes the DVI width and height, so
            // the card has a known 320x160 area before the main window starts.
            tool.Register("tool", out version);
            tool.SendRequestWriteData(JobsG4Tests.DviWrite(AddressMapping.DviWidthAddr, 320, false));
            tool.SendRequestWriteData(JobsG4Tests.DviWrite(AddressMapping.DviHeightAddr, 160, false));
            using (FormMain form = Start(PlayProgramType.PlayProgram, "LED-1"))
            {
                // Polls until the connect button reads "已连接" ("connected"). The DoEvents inside
                // the poll lets connection updates reach the UI.
                PlayerTests.WaitFor(() => { Application.DoEvents(); return Get<ToolStripButton>(form, "toolStripButton_connect").Text == "已连接"; });
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DispWindowSetting")), dlg =>
                {
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_ScreenCnt").Value = 2;
                    // Raising the count to 2 and pressing the set button gives the dialog a second
                    // tab page for the new screen.
                    DialogTests.Click(dlg, "button_SetScreenCnt");
                    TabControl tabs = DialogTests.Find<TabControl>(dlg, "tabControl_DispScreen");
                    TabPage page = tabs.TabPages[1];
                    // With an LED card, only screen 0 has the card's size and frame rate (its capture follows the rate).
                    Assert.True(DialogTests.Find<NumericUpDown>(page, "numericUpDown_Width").Enabled);
                    Assert.False(DialogTests.Find<ComboBox>(page, "comboBox_SenderFrameRate").Enabled);
                    DialogTests.Find<ComboBox>(tabs.TabPages[0], "comboBox_SenderFrameRate").SelectedIndex = 2;     // 20
                    // The same OK also changes the screen that was there before.
                    DialogTests.Find<TextBox>(tabs.TabPages[0], "textBox_ScreenName").Text = "Front";
                    DialogTests.Find<NumericUpDown>(tabs.TabPages[0], "numericUpDown_StartX").Value = 60;
                    DialogTests.Find<TextBox>(page, "textBox_ScreenName").Text = "LED-2";
                    DialogTests.Find<NumericUpDown>(page, "numericUpDown_StartX").Value = 400;
                    DialogTests.Find<NumericUpDown>(page, "numericUpDown_Width").Value = 320;
                    DialogTests.Find<CheckBox>(page, "checkBox_Visible").Checked = true;
                    DialogTests.Find<CheckBox>(page, "checkBox_LockWnd").Checked = true;
                    // One OK applies both pages: screen 0 is renamed and moved to X 60, and the
                    // new screen 1 is placed at X 400 with width 320, shown and locked.
                    DialogTests.Click(dlg, "button_OK");
                });

                List<Form> screens = Get<List<Form>>(form, "_screenFormList");
                Assert.Equal(2, screens.Count);
                // The main window keeps one editor tab per screen, so the tab count follows the
                // screen count and tab 0 takes screen 0's new name.
                Assert.Equal(2, Get<TabControl>(form, "_playProgramTab").TabCount);
                Assert.Equal("LED-2", screens[1].Text);
                Assert.Equal("Front", screens[0].Text);
                Assert.Equal("Front", Get<TabControl>(form, "_playProgramTab").TabPages[0].Text);
                Assert.Equal(60, screens[0].Left);
                Assert.Equal(400, screens[1].Left);
                Assert.Equal(320, screens[1].Width);
                Assert.True(screens[1].Visible);
                // A locked window reports that the mouse cannot move it, and the lock is stored in
                // the settings as well.
                Assert.False(((SelmeTro.UI.DisplayForm)screens[1]).IsMouseCanChangeLoation);
                Assert.True(SysConfig.sysData.ScreenList[1].IsLocked);
                // The new frame rate reaches the first screenshot worker later, so it is polled
                // rather than read once.
                PlayerTests.WaitFor(() => Get<List<SelmeTro.Screenshots>>(form, "_screenPrinterList")[0].ScreenShotFrameRate == 20);

                // Lowering the count while a control in the removed screen's tab has the focus.
                TabControl mainTabs = Get<TabControl>(form, "_playProgramTab");
                // SelectNextControl puts the focus inside the second tab, which the next dialog
                // then removes.
                Assert.True(mainTabs.TabPages[1].SelectNextControl(null, true, true, true, false));
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DispWindowSetting")), dlg =>
                {
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_ScreenCnt").Value = 1;
                    DialogTests.Click(dlg, "button_SetScreenCnt");
                    DialogTests.Click(dlg, "button_OK");
                });
                // screens is the same list object the window holds, so its count drops to one
                // along with the tab count.
                Assert.Equal(1, mainTabs.TabCount);
                Assert.Single(screens);
                form.Close();
            }
            // Unregistering the tool and clearing the card leaves the service empty for other
            // tests.
            tool.Terminate();
            MarsServerProvider.SetCard(null, 0, 0);
        }

        [Fact]
        public void ScreenMenuAddsEditsDeletesAndHidesAScreen()
        {
            using (FormMain form = Start(PlayProgramType.PlayProgram, "LED-1", "LED-2"))
            {
                // The two auto-play entries line up with the two screens by index; deleting the
                // second screen must drop the second entry.
                SysConfig.sysData.AutoPlayprogramForScreen.Add(new AutoPlaylistForScreenInfo { selectPath = "a.plym" });
                SysConfig.sysData.AutoPlayprogramForScreen.Add(new AutoPlaylistForScreenInfo { selectPath = "b.plym" });
                TabControl tabs = Get<TabControl>(form, "_playProgramTab");
                List<Form> screens = Get<List<Form>>(form, "_screenFormList");
                tabs.SelectedIndex = 0;
                // With tab 0 selected, the add command still appends the new screen after the last
                // one and then selects its tab, index 2.
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_AddScreen")), dlg =>
                {
                    DialogTests.Find<TextBox>(dlg, "textBox_ScreenName").Text = "LED-3";
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.Equal(new[] { "LED-1", "LED-2", "LED-3" }, screens.Select(f => f.Text));
                Assert.Equal("LED-3", SysConfig.sysData.ScreenList[2].Name);
                Assert.Equal(2, tabs.SelectedIndex);

                tabs.SelectedIndex = 0;
                // The edit command works on the selected tab's screen, so X 77 lands on screen 0
                // and in its settings entry.
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_SetScreenInfo")), dlg =>
                {
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_StartX").Value = 77;
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.Equal(77, screens[0].Left);
                Assert.Equal(77, SysConfig.sysData.ScreenList[0].X);

                // Deleting screen 2 takes its auto-play choice with it.
                tabs.SelectedIndex = 1;
                // Deleting asks for confirmation; Yes removes LED-2 from the windows, from the
                // settings and from the auto-play list.
                MessageBoxes.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DeleteScreen")), DialogResult.Yes);
                Assert.Equal(new[] { "LED-1", "LED-3" }, screens.Select(f => f.Text));
                Assert.Equal(new[] { "LED-1", "LED-3" }, SysConfig.sysData.ScreenList.Select(i => i.Name));
                Assert.Equal(new[] { "a.plym" }, SysConfig.sysData.AutoPlayprogramForScreen.Select(i => i.selectPath));

                // Playing the selected screen 2 counts as "a program is playing" (the main menu).
                string picture = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".jpg");
                // The file holds three bytes under a .jpg name; the test goes on to assert that
                // playing starts with it.
                System.IO.File.WriteAllBytes(picture, new byte[] { 1, 2, 3 });
                tabs.SelectedIndex = 1;
                // After the deletion the list holds LED-1 and LED-3, so Last() is the screen on
                // tab 1.
                DisplayScreenInfo screen2 = Get<IList>(form, "_dspScreenInfList").Cast<DisplayScreenInfo>().Last();
                screen2.PlayProgram.MediaEditor.AddMediaFiles(new[] { picture });
                Click(Get<ToolStripButton>(form, "toolStripButton_Play"));
                Assert.True(screen2.PlayProgramEditUC.IsPlaying);
                // Opening the main context menu recomputes its items; View Play Info is enabled
                // because the selected screen is playing.
                Raise(Get<ContextMenuStrip>(form, "contextMenuStrip_Main"), "OnOpening", new CancelEventArgs());
                Assert.True(Get<ToolStripMenuItem>(form, "toolStripMenuItem_ViewPlayInfo").Enabled);

                // The screen's own menu (a right click on it) hides it.
                typeof(FormMain).GetField("_curPlayerIndexForCMenu", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 1);
                // The screen context menu acts on the index in _curPlayerIndexForCMenu, which is
                // set to 1 above in place of a right click, so Hide targets the second window.
                Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_CMS_Hide"));
                Assert.False(screens[1].Visible);
                Assert.False(SysConfig.sysData.ScreenList[1].IsVisible);

                // Deleting the selected first of two screens; the question closed by its X keeps it.
                tabs.SelectedIndex = 0;
                // Closing the confirmation by its X deletes nothing; only an explicit Yes on the
                // next try removes LED-1.
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DeleteScreen")), box => box.Close());
                Assert.Equal(2, tabs.TabCount);
                MessageBoxes.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DeleteScreen")), DialogResult.Yes);
                Assert.Equal(new[] { "LED-3" }, screens.Select(f => f.Text));
                Assert.Equal(1, tabs.TabCount);
                Assert.Equal(new[] { "LED-3" }, SysConfig.sysData.ScreenList.Select(i => i.Name));
                MessageBoxes.Answer(() => form.Close(), DialogResult.No);
            }
        }

        private static void Raise(Control control, string handler, EventArgs e)
        {
            // The handler is found by name and by the exact runtime type of e; for example, a
            // MouseEventArgs selects OnMouseDown(MouseEventArgs). DoEvents then lets the resulting
            // work run.
            control.GetType().GetMethod(handler, BindingFlags.Instance | BindingFlags.NonPublic, null, new[] { e.GetType() }, null)
                .Invoke(control, new object[] { e });
            Application.DoEvents();
        }

        /// <summary>Drags a display window by the mouse from (20, 20) by (dx, dy).</summary>
        private static void Drag(Form screen, int dx, int dy)
        {
            // The sequence is down at (20,20), a move to (20+dx, 20+dy) and an up there. For dx 30
            // the window's left edge goes from 10 to 40.
            Raise(screen, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 20, 20, 0));
            Raise(screen, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, 20 + dx, 20 + dy, 0));
            Raise(screen, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, 20 + dx, 20 + dy, 0));
        }

        [Fact]
        public void KeysOnADisplayWindowLockAndHideItAndAMovedWindowIsSaved()
        {
            using (FormMain form = Start(PlayProgramType.PlayProgram, "LED-1", "LED-2"))
            {
                List<Form> screens = Get<List<Form>>(form, "_screenFormList");
                Drag(screens[1], 30, 40);
                Assert.Equal(40, screens[1].Left);
                // A window at (10,10) dragged by (30,40) ends at (40,50). LoadInfo rereads the
                // file to prove the move was saved and not only applied.
                SysConfig.LoadInfo();
                Assert.Equal(40, SysConfig.sysData.ScreenList[1].X);
                Assert.Equal(50, SysConfig.sysData.ScreenList[1].Y);

                // Shift+L locks the window: it no longer moves.
                Raise(screens[1], "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.L));
                Assert.True(SysConfig.sysData.ScreenList[1].IsLocked);
                Drag(screens[1], 30, 40);
                // After locking, the same drag leaves Left at 40.
                Assert.Equal(40, screens[1].Left);

                // Shift+H hides it, and that is kept.
                Raise(screens[1], "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.H));
                Assert.False(screens[1].Visible);
                // Reloading shows that the hidden state was written to the file.
                SysConfig.LoadInfo();
                Assert.False(SysConfig.sysData.ScreenList[1].IsVisible);
                Assert.True(screens[0].Visible);

                // Shift+H in the main window hides all windows, and shows them all again.
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.H));
                // Shift+H on the main window toggles all windows. The second press shows both
                // again, including the window hidden on its own before.
                Assert.False(screens[0].Visible);
                Raise(form, "OnKeyDown", new KeyEventArgs(Keys.Shift | Keys.H));
                Assert.True(screens[0].Visible && screens[1].Visible);
                form.Close();
            }
        }

        [Fact]
        public void ShowHideAllBackgroundPlayMiniModeAndTheMainWindowOffTheScreens()
        {
            using (FormMain form = Start(PlayProgramType.PlayList, "LED-1"))
            {
                List<Form> screens = Get<List<Form>>(form, "_screenFormList");
                ContextMenuStrip menu = Get<ContextMenuStrip>(form, "contextMenuStrip_Main");
                ToolStripMenuItem showHide = Get<ToolStripMenuItem>(form, "toolStripMenuItem_ShowHideDisplay");
                // The item's text is read after each menu opening: "隐藏全部窗口" (hide all windows)
                // while shown, and "显示全部窗口" (show all windows) after hiding.
                Raise(menu, "OnOpening", new CancelEventArgs());
                Assert.Equal("隐藏全部窗口", showHide.Text);
                Click(showHide);
                // Hiding all clears both the live window's visibility and its saved IsVisible
                // flag.
                Assert.False(screens[0].Visible || SysConfig.sysData.ScreenList[0].IsVisible);
                Raise(menu, "OnOpening", new CancelEventArgs());
                Assert.Equal("显示全部窗口", showHide.Text);
                Click(Get<ToolStripButton>(form, "toolStripButton_ShowScreen"));
                Assert.True(screens[0].Visible);

                // Background play moves the windows one primary screen to the right; a window
                // moved there keeps its place in the settings without that offset.
                ToolStripMenuItem backPlay = Get<ToolStripMenuItem>(form, "toolStripMenuItem_BackPlay");
                Click(backPlay);
                // Background play adds the primary screen's width to X, so the window at 10 moves
                // to 10 plus that width.
                Assert.Equal(10 + Screen.PrimaryScreen.Bounds.Width, screens[0].Left);
                Drag(screens[0], 5, 0);
                // Dragging by 5 while offset stores 15, the position without the offset; turning
                // background play off then puts the window at 15.
                Assert.Equal(15, SysConfig.sysData.ScreenList[0].X);
                Click(backPlay);
                Assert.Equal(15, screens[0].Left);

                // Mini mode folds the editor away and back; its status bar shows what plays.
                int height = form.Height;
                ((SelmeTro.UI.UC_PlayProgram)Get<List<DisplayScreenInfo>>(form, "_dspScreenInfList")[0].PlayProgramEditUC).MediaEditor.MediaList.Add(PlayerTests.Text("mini", 60));
                Click(Get<ToolStripButton>(form, "toolStripButton_Play"));
                Click(Get<ToolStripButton>(form, "toolStripButton_Mini"));
                Assert.True(form.Height < height);
                ToolStripStatusLabel info = Get<ToolStripStatusLabel>(form, "toolStripStatusLabel_Info");
                // The label is updated later, so it is polled for up to three seconds, pumping
                // messages every 20 ms.
                for (DateTime end = DateTime.Now.AddSeconds(3); info.Text != "mini" && DateTime.Now < end; System.Threading.Thread.Sleep(20))
                {
                    Application.DoEvents();
                }
                Assert.Equal("mini", info.Text);
                Click(Get<ToolStripButton>(form, "toolStripButton_Stop"));
                Click(Get<ToolStripButton>(form, "toolStripButton_Mini"));
                // Stopping and leaving mini mode gives back the original height.
                Assert.Equal(height, form.Height);

                // A screen that starts playing moves the main window off it when it covers it.
                screens[0].Bounds = new Rectangle(0, 0, 600, 400);
                // The screen at (0,0) sized 600x400 covers the main window at (50,50) sized
                // 300x200 entirely, so DoSingleAvoidCover must move the main window until the
                // rectangles no longer intersect.
                form.Bounds = new Rectangle(50, 50, 300, 200);
                typeof(FormMain).GetMethod("DoSingleAvoidCover", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { screens[0] });
                Assert.False(form.Bounds.IntersectsWith(screens[0].Bounds));

                // "Set main window position" in the system menu: the next left click places it.
                Message command = Message.Create(form.Handle, 0x0112, (IntPtr)8, IntPtr.Zero);
                // 0x0112 is the Windows WM_SYSCOMMAND message; here it carries the command value 8
                // and is sent straight to WndProc.
                typeof(FormMain).GetMethod("WndProc", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, new object[] { command });
                // 0x0202 is WM_LBUTTONUP, whose lParam holds x in the low word and y in the high
                // word. (7 << 16) | 5 therefore means point (5, 7) in the screen window's client
                // area.
                Message up = Message.Create(screens[0].Handle, 0x0202, IntPtr.Zero, (IntPtr)((7 << 16) | 5));
                // The message is handed straight to the window's mouse hook filter. The window's
                // top-left then goes to that point converted to screen coordinates.
                Get<Nova.Hook.KeyboardHook>(form, "_mouseHook").PreFilterMessage(ref up);
                Assert.Equal(screens[0].PointToScreen(new Point(5, 7)), form.Location);
                form.Close();
            }
        }
    }
}
