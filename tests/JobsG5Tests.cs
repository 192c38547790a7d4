/*
 * Runs the main window's settings jobs end to end: start-up and restart settings, the timer tick
 * that restarts or exits, play and preview settings, the key lock, shutdown plans, network clock
 * sync, weather table editing and icon download, and the humidity sensor. Start builds FormMain on
 * fresh default settings with the given play mode and screens and disables its log timer, so tests
 * run that timer's tick through Call only when they choose. Dialogs are driven through Menu and
 * Modal.Answer, whose callback receives each modal window opened; callbacks that must answer
 * further windows post their clicks with BeginInvoke so the dialog's own loop handles them. Serve
 * runs local HTTP pages for the time and the icons, whose addresses reach the program through
 * environment variables.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using GallaRex;
using Nova.Runtime.InteropServices;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>The settings jobs of the main window (start-up, restart, play, preview, lock, plans, clock, weather, sensor).</summary>
    public class JobsG5Tests
    {
        #region 辅助

        /// <summary>FormMain as Program.Main builds it, with the given screens.</summary>
        private static FormMain Start(PlayProgramType mode = PlayProgramType.PlayList, int screens = 1)
        {
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            SysConfig.sysData.PlayProgramMode = mode;
            for (int i = 1; i <= screens; i++)
            {
                // Screen i is added at X = 250 * i, e.g. 250 and 500 for two screens, with names
                // LED-1, LED-2.
                SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-" + i, X = 250 * i });
            }
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            // The tests tick the timer themselves: a restart reached by the real timer would end the test run.
            Get<System.Windows.Forms.Timer>(form, "timer_DeleteOverdueLog").Enabled = false;
            return form;
        }

        private static object Call(object target, string method, params object[] args)
        {
            // Picks the first non-public instance method with that name and argument count, so
            // overloads of equal count are not told apart; a missing one makes First throw.
            // Exceptions from the method arrive wrapped in TargetInvocationException, which
            // TickReachesRestart relies on.
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        private static T Get<T>(FormMain form, string field)
        {
            // Unlike the JobsG4Tests helper, the field is looked up on FormMain itself, not on the
            // runtime type.
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Clicks a menu item and answers the modal windows it opens.</summary>
        private static List<Form> Menu(FormMain form, string item, Action<Form> answer)
        {
            // Returns every modal window that opened while the click ran.
            return Modal.Answer(() => Get<ToolStripMenuItem>(form, item).PerformClick(), answer);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return DialogTests.Find<T>(parent, name);
        }

        /// <summary>A user's click on a check box or radio button (toggles it and raises Click).</summary>
        private static void UserClick(Control box)
        {
            // Raising OnClick instead of setting Checked also runs the box's Click handlers, which
            // enable the dependent controls the tests assert on.
            typeof(Control).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(box, new object[] { EventArgs.Empty });
        }

        private static void Tick(FormMain form)
        {
            // The tick handler is called directly with a null sender, since the form's timer is
            // disabled in Start.
            Call(form, "timer_DeleteOverdueLog_Tick", null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs the main timer's tick once; true when it goes into the restart. The restart is stopped
        /// in its wait before the new instance starts (the thread is interrupted once the settings
        /// for the next start are written), so the test process is never restarted.
        /// </summary>
        private static bool TickReachesRestart(FormMain form)
        {
            // Cleared first so the watcher can only see a true written by this tick's restart
            // path.
            SysConfig.sysData.IsLoadUIInfo = false;
            // Captured so the watcher thread can interrupt the UI thread from outside.
            Thread ui = Thread.CurrentThread;
            bool done = false;
            bool reached = false;
            // Polls every millisecond until done is set; once the flag is true it marks reached
            // and interrupts the UI thread, which then throws ThreadInterruptedException at its
            // next wait, the restart's wait.
            Thread watch = new Thread(() =>
            {
                while (!Volatile.Read(ref done))
                {
                    if (SysConfig.sysData.IsLoadUIInfo)
                    {
                        reached = true;
                        // The interrupt is repeated on every poll while the flag stays true, so
                        // one can still be pending after the tick has ended; the loops below
                        // absorb it.
                        ui.Interrupt();
                    }
                    Thread.Sleep(1);
                }
            });
            watch.Start();
            try
            {
                Tick(form);
            }
            catch (TargetInvocationException e)
            {
                // Through reflection the interrupt arrives wrapped; any other inner exception
                // fails the test, and a tick that returns normally means no wait was interrupted.
                Assert.IsType<ThreadInterruptedException>(e.InnerException);
            }
            // Written with Volatile so the watcher's loop sees it and ends.
            Volatile.Write(ref done, true);
            // Join is itself a wait, so a pending interrupt can throw here; the loop retries until
            // the watcher has ended.
            while (watch.IsAlive)
            {
                try
                {
                    watch.Join();
                }
                catch (ThreadInterruptedException)
                {
                }
            }
            try
            {
                // A last short sleep takes up an interrupt still pending from the watcher's final
                // poll, so it cannot break a later wait of the test.
                Thread.Sleep(1);
            }
            catch (ThreadInterruptedException)
            {
            }
            return reached;
        }

        private static TimeSpan Now()
        {
            DateTime now = DateTime.Now;
            // Whole seconds of the time of day, so it compares equal with the second-precise times
            // stored in the settings.
            return new TimeSpan(now.Hour, now.Minute, now.Second);
        }

        private static void WaitUntil(TimeSpan at)
        {
            while (Now() < at)
            {
                Thread.Sleep(20);
            }
        }

        /// <summary>Every row of the weather table shows its icon, with the program started from another folder than its own.</summary>
        private static void AssertIconsShown(DataGridView grid)
        {
            string cwd = Environment.CurrentDirectory;
            // The current directory is moved away while the cells are formatted, so an icon that
            // loads only through a path relative to it fails the check; the finally block puts it
            // back.
            Environment.CurrentDirectory = System.IO.Path.GetTempPath();
            try
            {
                Assert.All(grid.Rows.Cast<DataGridViewRow>(), r => Assert.IsAssignableFrom<System.Drawing.Image>(r.Cells["Column_weatherIcom"].FormattedValue));
            }
            finally
            {
                Environment.CurrentDirectory = cwd;
            }
        }

        #endregion

        [Fact]
        public void StartUpSettingsAreKeptAndTheTimerRestartsAndExitsAtTheirTimes()
        {
            using (FormMain form = Start(PlayProgramType.PlayProgram, 1))
            {
                // Saved to the temp folder so the start-up dialog can be given its path.
                string program = System.IO.Path.Combine(System.IO.Path.GetTempPath(), "auto.plym");
                SelmeTro.UI.UC_PlayProgram editor = (SelmeTro.UI.UC_PlayProgram)Get<List<DisplayScreenInfo>>(form, "_dspScreenInfList")[0].PlayProgramEditUC;
                editor.MediaEditor.MediaList.Add(PlayerTests.Text("auto", 60));
                Assert.True(editor.SavePlayProgram(program, false));
                Menu(form, "toolStripMenuItem_StartSetting", dlg =>
                {
                    // The clicks toggle the boxes from their default state; AutoPlay enables the
                    // screen panel and ExitTime its picker, as asserted.
                    UserClick(Find<CheckBox>(dlg, "checkBox_AutoRun"));
                    UserClick(Find<CheckBox>(dlg, "checkBox_AutoPlay"));
                    Assert.True(Find<Panel>(dlg, "panel_Screen").Enabled);
                    Control browse = dlg.Controls.Find("UC_BrowseFile", true)[0];
                    UserClick(Find<CheckBox>(browse, "checkBox_SelectPlay"));
                    Find<TextBox>(browse, "textBox_FilePath").Text = program;
                    UserClick(Find<CheckBox>(dlg, "checkBox_ExitTime"));
                    Assert.True(Find<DateTimePicker>(dlg, "dateTimePicker_ExitTime").Enabled);
                    // Only the time of day counts: the settings end up with ExitTime 23:30:00
                    // whatever the date part.
                    Find<DateTimePicker>(dlg, "dateTimePicker_ExitTime").Value = new DateTime(2001, 1, 1, 23, 30, 0);
                    Find<NumericUpDown>(dlg, "numericUpDown_DayUnit").Value = 1;
                    DialogTests.Click(dlg, "button_OK");
                });
                // The program played is the screen's last program; auto-run is registered, shown again, and can be switched off.
                Get<ToolStripButton>(form, "toolStripButton_Play").PerformClick();
                Menu(form, "toolStripMenuItem_StartSetting", dlg =>
                {
                    Assert.Equal(program, Find<Label>(dlg.Controls.Find("UC_BrowseFile", true)[0], "label_PreProgramPath").Text);
                    Assert.True(Find<CheckBox>(dlg, "checkBox_AutoRun").Checked);
                    // Switches auto-run off; the next dialog shows it off and is cancelled,
                    // leaving the settings as saved.
                    UserClick(Find<CheckBox>(dlg, "checkBox_AutoRun"));
                    DialogTests.Click(dlg, "button_OK");
                });
                Menu(form, "toolStripMenuItem_StartSetting", dlg =>
                {
                    Assert.False(Find<CheckBox>(dlg, "checkBox_AutoRun").Checked);
                    DialogTests.Click(dlg, "button_Cancel");
                });
                Assert.True(SysConfig.sysData.IsAutoPlay);
                Assert.Equal(new[] { program }, SysConfig.sysData.AutoPlayprogramForScreen.Select(a => a.selectPath));
                Assert.True(SysConfig.sysData.AutoPlayprogramForScreen[0].IsSelectProgram);
                Assert.True(SysConfig.sysData.IsAutoExit);
                Assert.Equal(new TimeSpan(23, 30, 0), SysConfig.sysData.ExitTime);
                // Daily restart at the time points of the list (seeded with the restart time).
                Assert.True(SysConfig.sysData.IsRestartAtTime);
                // With day unit 1 the list holds the default restart time as its only point.
                Assert.Equal(new[] { new TimeSpan(2, 0, 0) }, SysConfig.sysData.RestartTimeList);

                // Exit is off so this tick can only restart; the due point is placed second behind
                // one an hour later, so the tick must look past the first entry, e.g. at 10:15:01
                // the list is {11:15:01, 10:15:01}.
                SysConfig.sysData.IsAutoExit = false;
                TimeSpan at = Now().Add(TimeSpan.FromSeconds(1));
                SysConfig.sysData.RestartTimeList = new List<TimeSpan> { at.Add(TimeSpan.FromHours(1)), at };
                WaitUntil(at);
                Assert.True(TickReachesRestart(form));

                // Restart off and exit on, due one second ahead; after waiting for it one tick
                // hides the main window.
                SysConfig.sysData.IsRestartAtTime = false;
                SysConfig.sysData.IsAutoExit = true;
                SysConfig.sysData.ExitTime = Now().Add(TimeSpan.FromSeconds(1));
                WaitUntil(SysConfig.sysData.ExitTime);
                Tick(form);
                Assert.False(form.Visible);
            }

            // At the next start each screen plays its auto-play program, the first one its last program.
            SysConfig.sysData.IsAutoExit = SysConfig.sysData.IsLoadUIInfo = SysConfig.sysData.AutoPlayprogramForScreen[0].IsSelectProgram = false;
            // The settings left by the first form carry over, since Start is not called again;
            // screen 0's IsSelectProgram is false, while the added second screen gets the same
            // saved program selected.
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-2", X = 500 });
            SysConfig.sysData.AutoPlayprogramForScreen.Add(new AutoPlaylistForScreenInfo { selectPath = SysConfig.sysData.AutoPlayprogramForScreen[0].selectPath, IsSelectProgram = true });
            using (FormMain form = new FormMain())
            {
                form.Show();
                Application.DoEvents();
                Get<System.Windows.Forms.Timer>(form, "timer_DeleteOverdueLog").Enabled = false;
                // Every screen's editor plays right after Show, with no click.
                Assert.All(Get<List<DisplayScreenInfo>>(form, "_dspScreenInfList"), s => Assert.True(s.PlayProgramEditUC.IsPlaying));
                MessageBoxes.Answer(form.Close, DialogResult.Yes);
            }
        }

        [Fact]
        public void TheRestartTimeOfTheRestartSettingIsTheOneTheTimerRestartsAt()
        {
            using (FormMain form = Start())
            {
                // Switched off first so that the click on the check box turns it on.
                SysConfig.sysData.IsRestartAtTime = false;
                // Whole seconds two seconds ahead, so the picker value and the stored RestartTime
                // compare equal.
                TimeSpan at = Now().Add(TimeSpan.FromSeconds(2));
                Menu(form, "toolStripMenuItem_RestartSetting", dlg =>
                {
                    UserClick(Find<CheckBox>(dlg, "checkBox_RestartSomeTime"));
                    Assert.True(Find<DateTimePicker>(dlg, "dateTimePicker_RetartTime").Enabled);
                    // The date part is arbitrary; only the time of day, at, is expected in
                    // RestartTime.
                    Find<DateTimePicker>(dlg, "dateTimePicker_RetartTime").Value = new DateTime(2011, 1, 1) + at;
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.True(SysConfig.sysData.IsRestartAtTime);
                Assert.Equal(at, SysConfig.sysData.RestartTime);
                // With the default day unit of 1 the timer reads the list of time points.
                WaitUntil(at);
                Assert.True(TickReachesRestart(form));
            }
        }
        [Fact]
        public void PlaySettingsReachThePlayersAndPreviewSettingsTheDisplayWindows()
        {
            using (FormMain form = Start())
            {
                Menu(form, "toolStripMenuItem_PlaySetting", dlg =>
                {
                    // Regular mode clears IsAdvancedMode and sets the static scroll draw type; the
                    // click on the sharpen box leaves smoothing off. Both players' settings are
                    // static, so they hold for the whole process.
                    Find<NumericUpDown>(dlg, "numericUpDown_LogValidDays").Value = 7;
                    UserClick(Find<RadioButton>(dlg, "radioButton_RegularMode"));
                    UserClick(Find<CheckBox>(dlg, "checkBox_Sharpen"));
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.Equal(7, SysConfig.sysData.ValidLogDays);
                Assert.False(SysConfig.sysData.IsAdvancedMode);
                Assert.Equal(Nova.Players.PictureDrawType.DrawToRBuffer, Nova.Players.MediaItemPlayer.PictureScrollDrawType);
                Assert.False(Nova.Players.MediaItemPlayer.IsSmoothing);

                Menu(form, "toolStripMenuItem_MediaPreviewSetting", dlg =>
                {
                    UserClick(Find<RadioButton>(dlg, "radioButton_PlayOneTimes"));
                    UserClick(Find<RadioButton>(dlg, "radioButton_BlackScreen"));
                    DialogTests.Click(dlg, "button_OK");
                });
                // The preview settings are pushed to the screen form itself as well as stored in
                // the settings.
                SelmeTro.UI.DisplayForm screen = (SelmeTro.UI.DisplayForm)Get<List<Form>>(form, "_screenFormList")[0];
                Assert.False(screen.IsCyclePreview);
                Assert.False(screen.IsKeepLastFrameAfterStop);
                Assert.False(SysConfig.sysData.IsMediaCyclePreview);
                // A media double-clicked in the editor's list plays alone, once; then the screen is stopped.
                SelmeTro.UI.UC_PlayProgram editor = (SelmeTro.UI.UC_PlayProgram)Get<List<DisplayScreenInfo>>(form, "_dspScreenInfList")[0].PlayProgramEditUC;
                Nova.MediaItem.BasicMedia once = PlayerTests.Text("once", 0.3);
                editor.MediaEditor.MediaList.AddRange(new[] { PlayerTests.Text("page", 5), once });
                // The list is assigned to itself so that its setter runs for the items added
                // directly, which SelectMedia and the list view need.
                editor.MediaEditor.MediaList = editor.MediaEditor.MediaList;
                List<object> played = new List<object>();
                // Records every media item the segment player starts.
                editor.TimeSegmentPlyer.BasicMediaPlayEvent += (s, a) => played.Add(a.MediaPlayEventArgs.plyItem);
                // Index 1 is the once item; a double-click on the media list previews the selected
                // item only.
                editor.MediaEditor.SelectMedia(1);
                typeof(Control).GetMethod("OnDoubleClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(editor.MediaEditor.Controls.Find("listView_Media", true)[0], new object[] { EventArgs.Empty });
                Assert.True(editor.IsPreviewing);
                PlayerTests.WaitFor(() => { Application.DoEvents(); return editor.TimeSegmentPlyer.StateOfPlayer == Nova.Players.PlayerState.Stopped; });
                // Every item played is that same instance, so the page item at index 0 never
                // played.
                Assert.All(played, m => Assert.Same(once, m));
                // The sign program's preview loops, whatever the media preview setting.
                SelmeTro.UI.UC_PlayList sign = new SelmeTro.UI.UC_PlayList(screen, true);
                // A play list built on the same screen, whose preview must keep running after its
                // short item has ended.
                sign.MediaEditor.MediaList.Add(PlayerTests.Text("loop", 0.3));
                sign.StartPreview();
                Thread.Sleep(700);
                Assert.True(sign.IsPreviewing, "sign preview loops");
                // Play still loops.
                Assert.True(editor.StartPlay() && sign.StartPlay());
                // After the same sleep both still play, so play keeps looping although the media
                // preview was set to play once.
                Thread.Sleep(700);
                Assert.True(editor.TimeSegmentPlyer.StateOfPlayer == Nova.Players.PlayerState.Playing && sign.IsPlaying, "play loops");
                editor.StopPlay();
                // The play list is disposed since it is not owned by the form.
                sign.DisposeResource();
            }
        }

        [Fact]
        public void TheLockKeepsTheKeysUntilEscAndTheSetPasswordUnlock()
        {
            using (FormMain form = Start())
            {
                Menu(form, "toolStripMenuItem_LockSetting", dlg =>
                {
                    Find<TextBox>(dlg, "textBox_Password").Text = "12ab";
                    Find<TextBox>(dlg, "textBox_Confirm").Text = "12ab";
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.Equal("12ab", SysConfig.sysData.UnLockPassword);

                // Confirming the lock dialog sets IsComputerLock in the settings.
                Menu(form, "ToolStripMenuItem_Lock", dlg => DialogTests.Click(dlg, "button_OK"));
                Assert.True(SysConfig.sysData.IsComputerLock);
                KeyPasswordWindow window = Get<KeyPasswordWindow>(form, "_keyPasswordWindow");
                // Keys of the whole system reach the program through its keyboard hook.
                Nova.Hook.KeyboardHook hook = Get<Nova.Hook.KeyboardHook>(form, "_hook");
                // Builds a message with the key as wParam and feeds it to the hook's
                // PreFilterMessage; true means the message is swallowed, which every key must be
                // while locked.
                Action<int, int> key = (msg, wParam) =>
                {
                    Message m = Message.Create(IntPtr.Zero, msg, (IntPtr)wParam, IntPtr.Zero);
                    Assert.True(hook.PreFilterMessage(ref m));
                };
                // 0x0101 is WM_KEYUP and 0x0100 WM_KEYDOWN; Esc released shows the password
                // window.
                key(0x0101, (int)Keys.Escape);
                Assert.True(window.Visible);
                // Typed characters come as key downs (a swallowed key is never translated into WM_CHAR).
                foreach (Keys k in new[] { Keys.D1, Keys.D2, Keys.A, Keys.B })
                {
                    // The four key downs spell the password 12ab set above.
                    key(0x0100, (int)k);
                }
                // Enter released submits the password, hiding the window and clearing the lock.
                key(0x0101, (int)Keys.Enter);
                Assert.False(window.Visible);
                Assert.False(SysConfig.sysData.IsComputerLock);
            }
        }
        [Fact]
        public void AShutDownPlanAddedFromTheMenuIsArmedByTheScheduler()
        {
            using (FormMain form = Start())
            {
                DateTime ahead;
                DateTime now = TimingPlanTests.NowAndLaterToday(2, out ahead);
                // later lies halfway between ahead and midnight, so it is after ahead and still
                // today; e.g. ahead 20:00 gives later 22:00.
                DateTime later = ahead.AddTicks((now.Date.AddDays(1) - ahead).Ticks / 2);
                ClassTimingDoPlan timing = Get<ClassTimingDoPlan>(form, "_timingDoPlan");
                // The scheduler's scans are run here (the command runs only at its second): each gives the times armed today.
                timing.Stop();
                // A scan already queued may still run after Stop: let it end before the test's own scans.
                Thread.Sleep(100);
                // The scan lambda reads this same list object after each DoPlanOnTime call, which
                // it is invoked with a null state argument.
                List<TodayPlan> today = (List<TodayPlan>)typeof(ClassTimingDoPlan).GetField("_todayPlan", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(timing);
                Func<string> scan = () =>
                {
                    typeof(ClassTimingDoPlan).GetMethod("DoPlanOnTime", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(timing, new object[] { null });
                    // The armed times are joined with commas, so one plan gives its PlanTime
                    // alone.
                    return string.Join(",", today.Select(p => p.PlanTime));
                };
                List<string> armed = new List<string>();
                try
                {
                    // In the plan list: add a plan, change its time, delete it.
                    Menu(form, "toolStripMenuItem_ShutDownPlan", dlg =>
                    {
                        // The callback sees every modal window: the plan list, any other window
                        // (answered Yes), and the plan dialog for a new plan, whose ShutDown is
                        // null, or for the changed plan.
                        Form_SetShutDownInfo planFrm = dlg as Form_SetShutDownInfo;
                        if (dlg is Form_ShutDownPlanList)
                        {
                            ListView list = Find<ListView>(dlg, "listView_PlanList");
                            // Clicked from the list's own loop, so that the windows it opens are answered too.
                            dlg.BeginInvoke((Action)(() =>
                            {
                                // After adding, modifying and deleting, each step records what a
                                // scan arms, so the plan list reaches the scheduler at each
                                // change.
                                DialogTests.Click(dlg, "button_Add");
                                armed.Add(scan());
                                list.Items[0].Selected = true;
                                DialogTests.Click(dlg, "button_Modify");
                                armed.Add(scan() + " " + timing.PlanList[0].PlanStyle);
                                list.Items[0].Selected = true;
                                DialogTests.Click(dlg, "button_Delete");
                                // Both counts are 0 after the delete: the list view and the
                                // scheduler's plans.
                                armed.Add(list.Items.Count + " " + timing.PlanList.Count);
                                dlg.Close();
                            }));
                        }
                        else if (planFrm == null)
                        {
                            dlg.DialogResult = DialogResult.Yes;
                        }
                        else if (planFrm.ShutDown == null)
                        {
                            // Operation index 1, which the check after Modify shows as PlanStyle
                            // ReStart, and today's weekday box make the plan due today; the name
                            // is built from the weekday, e.g. checkBoxMonday.
                            Find<ComboBox>(dlg, "comboBoxOperStyle").SelectedIndex = 1;
                            Find<CheckBox>(dlg, "checkBox" + now.DayOfWeek).Checked = true;
                            Find<DateTimePicker>(dlg, "dateTimePickerEndTime").Value = ahead;
                            DialogTests.Click(dlg, "button_OK");
                        }
                        else
                        {
                            // Changed: the dialog comes with the plan, only its time is changed.
                            Find<DateTimePicker>(dlg, "dateTimePickerEndTime").Value = later;
                            // Only the end time changes, so the style read after this must still
                            // be the one chosen when adding.
                            DialogTests.Click(dlg, "button_OK");
                        }
                    });
                    Assert.Equal(new[] { ahead.ToString("HH:mm:ss"), later.ToString("HH:mm:ss") + " ReStart", "0 0" }, armed);
                    // The scheduler holds the settings' own list, not a copy.
                    Assert.Same(SysConfig.sysData.PlanList, timing.PlanList);
                }
                finally
                {
                    timing.Stop();
                    // Stopped and cleared so no plan from this test stays armed for later tests.
                    SysConfig.sysData.PlanList.Clear();
                }
            }
        }

        /// <summary>
        /// A page server on this machine: each request is answered with answer(its path).
        /// </summary>
        private static TcpListener Serve(Func<string, byte[]> answer)
        {
            // Port 0 takes a free port, which callers read back from LocalEndpoint.
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            new Thread(() =>
            {
                try
                {
                    while (true)
                    {
                        // One client at a time: each connection gets one reply and is then closed.
                        using (TcpClient client = listener.AcceptTcpClient())
                        {
                            StreamReader request = new StreamReader(client.GetStream());
                            // The path is the second word of the request line, e.g. GET /12.gif
                            // HTTP/1.1 gives /12.gif.
                            string path = request.ReadLine().Split(' ')[1];
                            while (request.ReadLine() != "")
                            {
                            }
                            byte[] body = answer(path);
                            // Content-Length lets the client read exactly the body before the
                            // connection is closed.
                            byte[] head = Encoding.ASCII.GetBytes("HTTP/1.0 200 OK\r\nContent-Length: " + body.Length + "\r\n\r\n");
                            client.GetStream().Write(head, 0, head.Length);
                            client.GetStream().Write(body, 0, body.Length);
                        }
                    }
                }
                catch (SocketException)
                {
                    // stopped
                }
            }) { IsBackground = true }.Start();
            return listener;
        }

        [Fact]
        public void TheClockSyncSetsTheClockFromTheTimePageNowAndEveryPeriod()
        {
            // A time page on this machine, answering baidu_time(<milliseconds since 1970>) with the given seconds.
            long seconds = 1924992000;
            // The seconds become milliseconds by appending three zeros to the text; the lambda
            // reads seconds each time, so the later change alters the answer.
            TcpListener timePage = Serve(path => Encoding.ASCII.GetBytes("window.baidu_time(" + seconds + "000);"));
            Environment.SetEnvironmentVariable("GALLAREX_TIME_URL", "http://127.0.0.1:" + ((IPEndPoint)timePage.LocalEndpoint).Port + "/");
            // The page's seconds are read as local time.
            DateTime epoch = new DateTime(1970, 1, 1).ToLocalTime();
            try
            {
                using (FormMain form = Start())
                {
                    // Switched off first so that the click on the check box turns periodic sync
                    // on.
                    SysConfig.sysData.IsCycleAdjustTime = false;
                    List<string> texts = new List<string>();
                    Menu(form, "toolStripMenuItem_GetTimeFromNet", dlg =>
                    {
                        if (dlg is Form_GetTimeFromNet)
                        {
                            // Clicked from the dialog's own loop, so that the windows it opens are answered too.
                            dlg.BeginInvoke((Action)(() =>
                            {
                                // SetTime syncs at once; its result box is the one collected
                                // below.
                                DialogTests.Click(dlg, "button_SetTime");
                                UserClick(Find<CheckBox>(dlg, "checkBox_PeriodSetTime"));
                                Assert.True(Find<NumericUpDown>(dlg, "numericUpDown_TimePeriod").Enabled);
                                Find<NumericUpDown>(dlg, "numericUpDown_TimePeriod").Value = 30;
                                DialogTests.Click(dlg, "button_OK");
                            }));
                        }
                        else if (dlg.GetType().Name == "CustomMessageBoxForm")
                        {
                            // Each custom message box's text is collected and the box closed with
                            // OK.
                            texts.Add(dlg.Controls["label_Text"].Text);
                            dlg.DialogResult = DialogResult.OK;
                        }
                    });
                    Assert.Equal(new[] { "对时完成!" }, texts);
                    // A DateTime of unspecified kind is taken as UTC by ToLocalTime, so epoch is
                    // the UTC epoch in local time; LastSetLocalTime holds the time the program
                    // last set.
                    Assert.Equal(epoch.AddSeconds(seconds), APISystem.LastSetLocalTime);
                    Assert.True(SysConfig.sysData.IsCycleAdjustTime);
                    Assert.Equal(30, SysConfig.sysData.AdjustTimePeriod);

                    // The main window's minute timer syncs again at the 30th minute.
                    seconds += 86400;
                    // One day is added to the page's answer so the second sync can be told apart;
                    // 30 ticks of the minute timer reach the 30-minute period.
                    for (int i = 0; i < 30; i++)
                    {
                        Call(form, "timer_AdjustTime_Tick", null, EventArgs.Empty);
                    }
                    // The sync ends asynchronously, so this polls at most 100 times 50 ms.
                    for (int i = 0; i < 100 && APISystem.LastSetLocalTime != epoch.AddSeconds(seconds); i++)
                    {
                        Thread.Sleep(50);
                    }
                    Assert.Equal(epoch.AddSeconds(seconds), APISystem.LastSetLocalTime);
                }
            }
            finally
            {
                Environment.SetEnvironmentVariable("GALLAREX_TIME_URL", null);
                timePage.Stop();
            }
        }

        [Fact]
        public void AnEditedWeatherDescriptionIsSavedAndShownAgain()
        {
            using (FormMain form = Start())
            {
                string icon = null;
                // Each window answers the modal windows it opens (a timer does not tick inside its own tick).
                Menu(form, "ToolStripMenuItem_WeatherInfoSetting", f =>
                {
                    DataGridView grid = Find<DataGridView>(f, "dataGridView_WeatherInfo");
                    // Eight rows, each shown with its icon.
                    Assert.Equal(8, grid.Rows.Count);
                    AssertIconsShown(grid);
                    grid.Rows[0].Selected = true;
                    // An icon changed and then cancelled is not kept
                    icon = (string)grid.Rows[0].Cells["Column_weatherIcom"].Value;
                    Modal.Answer(() => DialogTests.Click(f, "buttonEditor"), edit =>
                    {
                        // The callback is also called with the settings window itself, which is
                        // skipped here and below.
                        if (edit != f)
                        {
                            Modal.Answer(() => DialogTests.Click(edit, "button_ChangeIcon"), open =>
                            {
                                if (open != f && open != edit)
                                {
                                    // The file dialog is found by its editable combo and Open
                                    // button and pointed at Error.gif under the start-up folder.
                                    open.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = Application.StartupPath + "/WeatherFile/Info/WeatherCodeIcon/Error.gif";
                                    open.Controls.OfType<Button>().First(b => b.Text == "Open").PerformClick();
                                }
                            });
                            DialogTests.Click(edit, "button_Cancel");
                        }
                    });
                    Modal.Answer(() => DialogTests.Click(f, "buttonEditor"), edit =>
                    {
                        if (edit == f)
                        {
                            return;
                        }
                        Find<TextBox>(edit, "textBox_English").Text = "Bright";
                        // An empty description is refused with a message and the dialog stays open with what was typed.
                        Find<TextBox>(edit, "textBox_Russian").Text = "";
                        // OK with an empty Russian text raises exactly one custom message box.
                        Assert.Single(Modal.Answer(() => DialogTests.Click(edit, "button_OK"), box =>
                        {
                            if (box != f && box != edit)
                            {
                                box.DialogResult = DialogResult.OK;
                            }
                        }).Where(box => box.GetType().Name == "CustomMessageBoxForm"));
                        // The new text and the second OK are posted to run in the editor's own
                        // loop, which stays open after the refusal.
                        edit.BeginInvoke((Action)(() =>
                        {
                            Find<TextBox>(edit, "textBox_Russian").Text = "Ясно";
                            DialogTests.Click(edit, "button_OK");
                        }));
                    });
                    Assert.Equal("Bright", grid.Rows[0].Cells["Column_WeatherEnglish"].Value);
                    // Under Mono the closed editor stays the active form (no window manager here).
                    f.Activate();
                    // The window is activated before Save so the save prompt is owned by it; the
                    // prompt is answered Yes.
                    Modal.Answer(() => DialogTests.Click(f, "button_Save"), box =>
                    {
                        if (box != f)
                        {
                            box.DialogResult = DialogResult.Yes;
                        }
                    });
                    f.Close();
                });
                // The saved table's first entry keeps its WeatherName; only the English and
                // Russian texts were edited.
                Assert.Equal("晴", Nova.Net.WeatherFromYahoo.WeatherInfoDic[0].WeatherName);

                Menu(form, "ToolStripMenuItem_WeatherInfoSetting", f =>
                {
                    DataGridView grid = Find<DataGridView>(f, "dataGridView_WeatherInfo");
                    Assert.Equal("Bright", grid.Rows[0].Cells["Column_WeatherEnglish"].Value);
                    // The icon is the one read before the cancelled change.
                    Assert.Equal(icon, grid.Rows[0].Cells["Column_weatherIcom"].Value);
                    // Restoring the defaults brings back the default description and icons.
                    Modal.Answer(() => DialogTests.Click(f, "button_Clear"), box =>
                    {
                        if (box != f)
                        {
                            box.DialogResult = DialogResult.Yes;
                        }
                    });
                    // Clear, answered Yes, restores the default English text and the icons.
                    Assert.Equal("Sunny", grid.Rows[0].Cells["Column_WeatherEnglish"].Value);
                    AssertIconsShown(grid);
                    f.Close();
                });

                // 联网更新 saves and shows the icons 0-47 read from GALLAREX_WEATHER_ICON_URL (here the test's
                // own icon page, whose icon n is n + 1 pixels wide).
                TcpListener icons = Serve(path =>
                {
                    // The path's icon number sets the width: /12.gif splits on / and . into "",
                    // "12", "gif", so index 1 is 12 and the gif is 13 pixels wide.
                    using (MemoryStream gif = new MemoryStream())
                    {
                        new System.Drawing.Bitmap(int.Parse(path.Split('/', '.')[1]) + 1, 1).Save(gif, System.Drawing.Imaging.ImageFormat.Gif);
                        return gif.ToArray();
                    }
                });
                Environment.SetEnvironmentVariable("GALLAREX_WEATHER_ICON_URL", "http://127.0.0.1:" + ((IPEndPoint)icons.LocalEndpoint).Port + "/");
                List<string> texts = new List<string>();
                Form weather = null;
                try
                {
                    // Two rounds: one with the icon host answering, one after it has been stopped.
                    foreach (bool hostUp in new[] { true, false })
                    {
                        if (!hostUp)
                        {
                            // With the icon host gone the download fails with a message and can be started again.
                            icons.Stop();
                            // Reset so the first window of the round is taken as the settings
                            // window.
                            weather = null;
                        }
                        Menu(form, "ToolStripMenuItem_WeatherInfoSetting", f =>
                        {
                            // The first window in each round is the settings window, where refresh
                            // starts the download; the next window is its result message box.
                            if (weather == null)
                            {
                                weather = f;
                                DialogTests.Click(f, "button_refresh");
                                return;
                            }
                            texts.Add(f.Controls["label_Text"].Text);
                            f.DialogResult = DialogResult.OK;
                            AssertIconsShown(Find<DataGridView>(weather, "dataGridView_WeatherInfo"));
                            // After a failed download the refresh button is enabled again.
                            Assert.True(hostUp || Find<Button>(weather, "button_refresh").Enabled);
                            // Closed once the download has ended (while it runs, closing asks to stop it).
                            Thread worker = (Thread)typeof(Form_WetherInfoSeting).GetField("_threadGetPic", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(weather);
                            new Thread(() => { worker.Join(); weather.BeginInvoke((Action)(() => weather.DialogResult = DialogResult.Cancel)); }).Start();
                        });
                    }
                }
                finally
                {
                    Environment.SetEnvironmentVariable("GALLAREX_WEATHER_ICON_URL", null);
                    icons.Stop();
                }
                // The messages come in round order: success first, failure second.
                Assert.Equal(new[] { "更新成功", "更新失败" }, texts);
                foreach (int n in new[] { 0, 47 })
                {
                    // Icons 0 and 47 were saved from the page, 1 and 48 pixels wide.
                    using (System.Drawing.Image saved = System.Drawing.Image.FromFile(Path.Combine(Application.StartupPath, "WeatherFile", "Info", "WeatherCodeIcon", n + ".gif")))
                    {
                        Assert.Equal(n + 1, saved.Width);
                    }
                }

                // A weather folder that cannot be made: the settings show the error and open.
                string folder = SysConfigData.WEATHERXML_FOLDER;
                // The folder is placed under the assembly file's path, a file and not a folder, so
                // it cannot be made; the static is restored in finally.
                SysConfigData.WEATHERXML_FOLDER = Path.Combine(typeof(FormMain).Assembly.Location, "WeatherFile");
                try
                {
                    texts.Clear();
                    Menu(form, "ToolStripMenuItem_WeatherInfoSetting", f =>
                    {
                        // The settings window is cancelled at once; any other window is the error
                        // box.
                        if (f is Form_WetherInfoSeting)
                        {
                            f.DialogResult = DialogResult.Cancel;
                            return;
                        }
                        texts.Add(f.Controls["label_Text"].Text);
                        f.DialogResult = DialogResult.OK;
                    });
                    // Exactly one error box was shown.
                    Assert.Single(texts);
                }
                finally
                {
                    SysConfigData.WEATHERXML_FOLDER = folder;
                }
            }
        }

        [Fact]
        public void TheSensorSettingGoesToTheReaderAndEnglishShowsFahrenheit()
        {
            using (FormMain form = Start())
            {
                Menu(form, "toolStripMenuItem_HumitureSensorSetting", dlg =>
                {
                    Find<ComboBox>(dlg, "comboBox_PortName").Text = "COM7";
                    Find<ComboBox>(dlg, "comboBox_BaudRate").Text = "9600";
                    Find<NumericUpDown>(dlg, "numericUpDown_Address").Value = 3;
                    DialogTests.Click(dlg, "button_OK");
                });
                // The dialog's port, baud rate and address reach the settings as a serial sensor.
                SerialHumitureSensor sensor = Assert.IsType<SerialHumitureSensor>(SysConfig.sysData.HumitureSensor);
                Assert.Equal(new object[] { "COM7", 9600, 3 }, new object[] { sensor.PortName, sensor.BaudRate, sensor.Address });
                // The reader the form runs was given the new sensor and is reading from it.
                TemAndHumReader.HumitureReader reader = Get<TemAndHumReader.HumitureReader>(form, "_humitureReader");
                Assert.Equal("COM7", Assert.IsType<SerialHumitureSensor>(reader.Sensor).PortName);
                Assert.True(reader.IsReading);

                try
                {
                    // The parentheses are dropped from the stored language, and English turns
                    // Fahrenheit on for the players.
                    form.ChangeLanguage("(en-US)");
                    Assert.Equal("en-US", SysConfig.sysData.Lang);
                    Assert.True(Nova.Players.MediaItemPlayer.IsFahrenheitTemperature);
                }
                finally
                {
                    // The language statics are reset so later tests use the default language and
                    // Fahrenheit off.
                    FormMain.LangFilePath = "";
                    FormMain.InfoTable = null;
                    Nova.Windows.Forms.CustomMessageBox.LangFileName = null;
                    Nova.Players.MediaItemPlayer.IsFahrenheitTemperature = false;
                }
            }
        }
    }
}
