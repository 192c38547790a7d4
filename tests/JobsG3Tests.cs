/*
 * Tests the program-file workflow of FormMain from start to end, in a temporary folder that
 * TempFolderTests provides for each test. The workflow covers creating, saving, reopening,
 * refreshing and playing programs in each edit mode, with two screens. Every action that opens
 * modal windows goes through Answer, which fills in or clicks each window it meets. Answer returns
 * what each window showed, so tests can count and compare the questions asked. Private state is
 * read, and sometimes set, by reflection, and Wait pumps messages for a fixed time so that timers
 * and players can make progress.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GallaRex;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>
    /// Jobs 9-14: new, open, save, edit and play programs from the main window, in each edit mode
    /// </summary>
    public class JobsG3Tests : TempFolderTests
    {
        private static T Get<T>(object form, string field)
        {
            // Uses the runtime type, so the same helper serves FormMain and the editor and view
            // controls.
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Answers the modal windows of an action: file dialogs and the convert dialog get the path, message boxes the given answers in turn (Yes).</summary>
        private static List<string> Answer(Action action, string path = "", params DialogResult[] boxes)
        {
            // Records, in order, the label of each message box, or the type name of any other
            // window.
            List<string> texts = new List<string>();
            // Picks the answer for each successive message box. Past the end the last answer
            // repeats; for example, answers (Yes, No) give Yes, No, No.
            int boxCount = 0;
            Modal.Answer(action, f =>
            {
                texts.Add(f.GetType().Name == "CustomMessageBoxForm" ? f.Controls["label_Text"].Text : f.GetType().Name);
                if (f.GetType().Name == "CustomMessageBoxForm")
                {
                    // With no answers given, every box gets Yes; Math.Min holds the index at the
                    // last answer.
                    f.DialogResult = boxes.Length == 0 ? DialogResult.Yes : boxes[Math.Min(boxCount++, boxes.Length - 1)];
                }
                else if (f is Form_SetFileName)
                {
                    // Form_SetFileName receives the path as the file name, as when saving into the
                    // fixed folder.
                    f.Controls.Find("textBox_FileName", true)[0].Text = path;
                    ((Button)f.Controls.Find("buttonOK", true)[0]).PerformClick();
                }
                else if (f is Form_ChooseFilePath)
                {
                    // Form_ChooseFilePath gets the same path with its extension changed to .plym,
                    // whatever extension was passed.
                    f.Controls["textBox_FilePath"].Text = Path.ChangeExtension(path, ".plym");
                    ((Button)f.Controls["button_OK"]).PerformClick();
                }
                else
                {
                    // Mono's file dialog: the file name box and the Open/Save button
                    List<Control> all = f.Controls.Cast<Control>().ToList();
                    // It draws thumbnails of the pictures in its folder on a thread that fails once it is closed
                    Wait(300);
                    // The file name box is the plain ComboBox, not a subclass, with the DropDown
                    // style; First throws if the dialog has none.
                    all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    // The confirm button is found by its English text, Save or Open.
                    all.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
            });
            return texts;
        }

        private static void Click(FormMain form, string item, string path = "")
        {
            // Works for menu and toolbar items alike, and answers any window the click opens with
            // path.
            Answer(() => Get<ToolStripItem>(form, item).PerformClick(), path);
        }

        private static void Wait(int milliseconds)
        {
            // Pumping messages every 20 ms, rather than sleeping once, lets UI-thread timers and
            // invokes run during the wait.
            for (DateTime end = DateTime.Now.AddMilliseconds(milliseconds); DateTime.Now < end; Thread.Sleep(20))
            {
                Application.DoEvents();
            }
        }

        /// <summary>The main window as Program.Main builds it, with two screens in the given edit mode</summary>
        private static FormMain Start(PlayProgramType mode)
        {
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            SysConfig.sysData.PlayProgramMode = mode;
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-1", PlayEditorType = mode });
            // The second screen sits at X 300, and both use the mode as their editor type, so
            // every tab edits the same kind of program.
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-2", X = 300, PlayEditorType = mode });
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static IPlayProgramEditor Editor(FormMain form, int screen)
        {
            // The index follows the order of ScreenList, 0 or 1.
            return Get<IList<DisplayScreenInfo>>(form, "_dspScreenInfList")[screen].PlayProgramEditUC;
        }

        [Theory]
        [InlineData(PlayProgramType.PlayList, ".pgst")]
        [InlineData(PlayProgramType.PlayProgram, ".plym")]
        [InlineData(PlayProgramType.SignPlayProgram, ".splym")]
        public void EachEditModeMakesSavesReopensAndPlaysAProgram(PlayProgramType mode, string extension)
        {
            Directory.CreateDirectory(this.FilePath("media"));
            string picture = this.FilePath("media/a.png");
            using (Bitmap bmp = new Bitmap(8, 8))
            {
                bmp.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
            }
            // Each mode saves with its own extension, passed in by the InlineData rows.
            string file = this.FilePath("program" + extension);
            // In the professional mode each screen has its own tab: work on the second screen
            int screen = mode == PlayProgramType.PlayProgram ? 1 : 0;
            using (FormMain form = Start(mode))
            {
                // Selecting the tab first makes New, Save and Open act on that screen.
                Get<TabControl>(form, "_playProgramTab").SelectedIndex = screen;
                ((ToolStripSplitButton)Get<ToolStripItem>(form, "toolStripSplitButton_New")).PerformButtonClick();
                Control editor = (Control)Editor(form, screen);
                ToolStrip strip = (ToolStrip)editor.Controls.Find("toolStrip_Edit", true)[0];
                // AddMedia opens a file dialog, which Answer fills with the picture's path.
                Answer(() => strip.Items["toolStripButton_AddMedia"].PerformClick(), picture);
                Assert.True(Editor(form, screen).IsPlayProgramChanged);
                Click(form, "toolStripButton_Save", file);
                Assert.True(File.Exists(file), "saved");
                // Saving clears the changed flag.
                Assert.False(Editor(form, screen).IsPlayProgramChanged, "changed after save");
                if (mode == PlayProgramType.SignPlayProgram)
                {
                    Click(form, "toolStripButton_Preview");
                    Assert.True(Editor(form, screen).IsPreviewing, "preview");
                    // The player reports Preview, so the toolbar keeps 播放, which stops the preview and plays
                    Wait(300);
                    Assert.True(Get<ToolStripItem>(form, "toolStripMenuItem_Play").Enabled, "play during preview");
                    // The schedule view takes the sign list's place and lists the program in the editor, an unsaved page too, or the one it opens
                    strip.Items["toolStripButton_AddPage"].PerformClick();
                    // The added page is never saved, which is why closing later asks one question
                    // in this mode only.
                    Click(form, "ToolStripMenuItem_SchedulingView");
                    UC_ViewSchule view = Get<List<UC_ViewSchule>>(form, "_uC_ViewSchule")[0];
                    ListView schedule = (ListView)view.Controls.Find("listView_Schedule", true)[0];
                    Assert.True(view.Visible && !((Control)Editor(form, 0)).Visible, "schedule view");
                    Assert.Equal(2, schedule.Items.Count);
                    // Opening the saved file in the schedule view replaces the list with that
                    // single program.
                    Answer(() => ((ToolStrip)view.Controls.Find("toolStrip_Schedule", true)[0]).Items["toolStripButton_Open"].PerformClick(), file);
                    Assert.Single(schedule.Items);
                    Click(form, "toolStripButton_EditSign");
                    Assert.True(!view.Visible && ((Control)Editor(form, 0)).Visible, "sign list");
                    // The schedule button brings the view back, again with the editor's two
                    // entries.
                    Click(form, "toolStripButton_Schedul");
                    Assert.Equal(2, schedule.Items.Count);
                    Assert.True(view.Visible, "schedule button");
                }
                // The sign mode's added page is not kept
                Assert.Equal(mode == PlayProgramType.SignPlayProgram ? 1 : 0, Answer(() => form.Close(), "", DialogResult.No).Count);
            }
            using (FormMain form = Start(mode))
            {
                // A fresh window in the same mode reopens the file to show that the saved program
                // kept its media.
                Get<TabControl>(form, "_playProgramTab").SelectedIndex = screen;
                Click(form, "toolStripButton_Open", file);
                Assert.True(Editor(form, screen).IsPlayProgramHasMedia(), "opened");
                Click(form, "toolStripButton_Play");
                // Play is checked only after a 700 ms wait.
                Wait(700);
                Assert.True(Editor(form, screen).IsPlaying, "playing");
                // While playing, Play is hidden and Stop is enabled; after Stop, Play is shown
                // again.
                Assert.False(Get<ToolStripItem>(form, "toolStripButton_Play").Visible, "play hidden");
                Assert.True(Get<ToolStripItem>(form, "toolStripButton_Stop").Enabled, "stop enabled");
                Click(form, "toolStripButton_Stop");
                Wait(300);
                Assert.False(Editor(form, screen).IsPlaying, "stopped");
                Assert.True(Get<ToolStripItem>(form, "toolStripButton_Play").Visible, "play shown");
                Answer(() => form.Close());
            }
            // The play log lives under PlayLogPath in a Screen folder numbered from 1, with one
            // file per day named year-month-day without zero padding.
            string log = FormMain.PlayLogPath.Replace('\\', '/') + "/Screen" + (screen + 1) + "/"
                + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".plylog";
            Assert.True(File.Exists(log), log);
            // The sign mode leaves audio and video off for the next tests
            SelmeTro.Common.FileMediaCreator.IsSupportAudio = SelmeTro.Common.FileMediaCreator.IsSupportFile = true;
        }

        private static object Call(FormMain form, string method, params object[] args)
        {
            return typeof(FormMain).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(form, args);
        }

        private static string Playing(FormMain form, int screen)
        {
            // GetCurrentPlayMedia fills its second parameter as an out value. Invoke copies out
            // values back into the args array, so args[1] holds the path afterwards.
            object[] args = { screen, null };
            Call(form, "GetCurrentPlayMedia", args);
            // Only the file name is kept, so results compare as, for example, "b.png".
            return Path.GetFileName((string)args[1]);
        }

        private static string[] Pictures(TempFolderTests test, Func<string, string> path)
        {
            // Two real 8x8 PNG files, a.png and b.png, are written at the paths the given function
            // returns.
            string[] pictures = { path("a.png"), path("b.png") };
            foreach (string picture in pictures)
            {
                using (Bitmap bmp = new Bitmap(8, 8))
                {
                    bmp.Save(picture, System.Drawing.Imaging.ImageFormat.Png);
                }
            }
            return pictures;
        }

        private static void New(FormMain form, DialogResult answer = DialogResult.Yes)
        {
            // Clicks the split button's own part, not its drop-down, and gives answer to any save
            // question it raises.
            Answer(() => ((ToolStripSplitButton)Get<ToolStripItem>(form, "toolStripSplitButton_New")).PerformButtonClick(), "", answer);
        }

        [Fact]
        public void TheEditModeDialogAsksToRestartASaveIsOfferedBeforeAChangedProgramIsLeftAndRecentFilesReopen()
        {
            string[] pictures = Pictures(this, this.FilePath);
            string file = this.FilePath("p.pgst");
            using (FormMain form = Start(PlayProgramType.PlayList))
            {
                // The dialog shows the current mode; another mode asks to restart, and declined the mode stays
                foreach (bool sign in new[] { false, true })
                {
                    List<string> texts = new List<string>();
                    Modal.Answer(() => Get<ToolStripItem>(form, "ToolStripMenuItem_EditModeSetting").PerformClick(), f =>
                    {
                        Form_ConfigEditMode modeForm = f as Form_ConfigEditMode;
                        // Any window other than the mode dialog is the restart question; its text
                        // is recorded and No keeps the mode.
                        if (modeForm == null)
                        {
                            texts.Add(f.Controls["label_Text"].Text);
                            f.DialogResult = DialogResult.No;
                            return;
                        }
                        // The current mode is checked each time the dialog opens, which shows that
                        // the declined change did not stick.
                        Assert.True(modeForm.radioButton_SimPlayProgram.Checked);
                        modeForm.radioButton_SignPlaylist.Checked = sign;
                        ((Button)f.Controls["button_OK"]).PerformClick();
                    });
                    // Choosing the same mode asks nothing; choosing the sign list asks exactly one
                    // restart question.
                    Assert.Equal(sign ? new[] { "确定要重启Studio?" } : new string[0], texts);
                }
                Assert.Equal(PlayProgramType.PlayList, SysConfig.sysData.PlayProgramMode);

                UC_PlayProgram editor = (UC_PlayProgram)Editor(form, 0);
                editor.MediaEditor.AddMediaFiles(new[] { pictures[0] });
                Click(form, "toolStripButton_Save", file);
                editor.MediaEditor.AddMediaFiles(new[] { pictures[1] });
                // Cancel at the save question keeps the second picture as an unsaved change.
                New(form, DialogResult.Cancel);
                Assert.True(editor.IsPlayProgramChanged);

                // A failed save keeps the program (it was dropped)
                File.Delete(file);
                // A directory at the program's path makes the save offered by New fail; the editor
                // then keeps its name and its changed state.
                Directory.CreateDirectory(file);
                New(form);
                Assert.Equal(file, editor.PlayProgramName);
                Assert.True(editor.IsPlayProgramChanged);
                Directory.Delete(file);
                // With the directory gone, New saves and then starts an empty program.
                New(form);
                Assert.False(editor.IsPlayProgramHasMedia());

                ToolStripMenuItem recent = (ToolStripMenuItem)Get<ToolStripItem>(form, "toolStripMenuItem_RencentPlyProgram");
                // The saved file heads the recent list, and reopening it brings back both pictures
                // with no pending change.
                Assert.Equal(file, recent.DropDownItems[0].Text);
                Answer(() => recent.DropDownItems[0].PerformClick());
                Assert.Equal(2, editor.PlayProgramData[0].PageList[0].WindowList[0].MediaList.Count);
                Assert.False(editor.IsPlayProgramChanged);

                // Refresh reloads the playing program from its file, unsaved edits dropped, and plays on
                Click(form, "toolStripButton_Play");
                editor.MediaEditor.SelectMedia(0);
                editor.MediaEditor.RemoveSelectedMedia();
                // Refresh raises two message boxes, answered Yes and then No, so two texts come
                // back.
                Assert.Equal(2, Answer(() => Get<ToolStripItem>(form, "toolStripButton_Refresh").PerformClick(), "", DialogResult.Yes, DialogResult.No).Count);
                Wait(300);
                // After the reload, the removed picture is back (two media), and the program still
                // plays.
                Assert.Equal(2, editor.PlayProgramData[0].PageList[0].WindowList[0].MediaList.Count);
                Assert.True(editor.IsPlaying);
                Click(form, "toolStripButton_Stop");
                form.Close();
            }
        }

        [Fact]
        public void PlayControlsFollowTheSelectedScreenMediaPlayForTheirDurationsAndOldLogsGo()
        {
            string[] pictures = Pictures(this, this.FilePath);
            string logFolder = FormMain.PlayLogPath.Replace('\\', '/') + "/Screen1/";
            Directory.CreateDirectory(logFolder);
            // An empty log with an old date in its name is planted in the first screen's folder so
            // that the cleanup can be observed.
            File.WriteAllText(logFolder + "2000-1-1.plylog", "");
            using (FormMain form = Start(PlayProgramType.PlayProgram))
            {
                TabControl tabs = Get<TabControl>(form, "_playProgramTab");
                IList<DisplayScreenInfo> screens = Get<IList<DisplayScreenInfo>>(form, "_dspScreenInfList");
                // Reads both screens' dispatch states as one string, such as "DispatchPause
                // DispatchPlay".
                Func<string> states = () => screens[0].PlayProgramDispatcher.DispatchType + " " + screens[1].PlayProgramDispatcher.DispatchType;
                // The first page made at start-up fills the display window.
                Assert.Equal(screens[0].DisplayScreen.ClientSize, ((UC_PlayProgram)Editor(form, 0)).PlayProgramData[0].PageList[0].WindowList[0].Region.Size);
                for (int i = 0; i < 2; i++)
                {
                    tabs.SelectedIndex = i;
                    UC_PlayProgram editor = (UC_PlayProgram)Editor(form, i);
                    editor.MediaEditor.AddMediaFiles(pictures);
                    editor.MediaEditor.SelectMedia(0);
                    ((NumericUpDown)editor.MediaEditor.Controls.Find("numericUpDown_Duration", true)[0]).Value = 1;
                    Click(form, "toolStripButton_Play");
                }
                // The first picture plays for its second, then the second one
                Wait(1700);
                // After 1.7 seconds both screens have passed a.png's one second and show b.png.
                Assert.Equal(new[] { "b.png", "b.png" }, new[] { Playing(form, 0), Playing(form, 1) });
                tabs.SelectedIndex = 0;
                // Pause acts only on the selected tab, so screen 0 pauses while screen 1 plays on.
                Click(form, "toolStripButton_Pause");
                Wait(300);
                Assert.Equal("DispatchPause DispatchPlay", states());
                Assert.True(Get<ToolStripItem>(form, "toolStripButton_Play").Visible);
                tabs.SelectedIndex = 1;
                Application.DoEvents();
                // The toolbar follows the selected screen; switching to the playing tab hides Play
                // again.
                Assert.False(Get<ToolStripItem>(form, "toolStripButton_Play").Visible, "tab 1 plays");
                // The All commands act on both screens, whatever the selection.
                Click(form, "toolStripMenuItem_PauseAll");
                Assert.Equal("DispatchPause DispatchPause", states());
                Click(form, "toolStripMenuItem_PlayAll");
                Assert.Equal("DispatchPlay DispatchPlay", states());
                Click(form, "toolStripMenuItem_StopAll");
                Assert.Equal("DispatchStop DispatchStop", states());

                // Saved into the fixed folder, the selected screen's program is saved (it was screen 0's)
                typeof(FormMain).GetField("_bFileInSpecDir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, true);
                // These two private fields make Save write into the temporary folder, under the
                // name "fixed" entered in Form_SetFileName.
                typeof(FormMain).GetField("_specificDir", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, this.FilePath(""));
                Click(form, "toolStripButton_Save", "fixed");
                Assert.True(Editor(form, 1).IsPlayProgramOnDisk);
                Assert.False(Editor(form, 0).IsPlayProgramOnDisk);

                // New with No drops the selected screen's program unsaved, leaving an empty
                // program.
                New(form, DialogResult.No);
                // Playing an empty program shows one box: "播放方案为空，请添加页面和媒体!" (the play program is
                // empty, add pages and media).
                Assert.Equal(new[] { "播放方案为空，请添加页面和媒体!" }, Answer(() => Get<ToolStripItem>(form, "toolStripButton_Play").PerformClick()));
                // Ten minutes later the timer deletes the logs older than ValidLogDays (30) days
                typeof(FormMain).GetField("_lastLogDetectTime", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, DateTime.Now.AddMinutes(-11));
                Wait(700);
                Answer(() => form.Close(), "", DialogResult.No);
            }
            // The old log is gone once the window has closed.
            Assert.False(File.Exists(logFolder + "2000-1-1.plylog"));
            // The first picture's full second is logged as played
            string log = File.ReadAllText(logFolder + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".plylog");
            // Removing carriage returns lets one expected string match whatever line ending the
            // log was written with.
            Assert.Contains("<MediaName>a</MediaName>\n    <MediaDuration>PT1S</MediaDuration>", log.Replace("\r", ""));
            Assert.Contains("<PlayResType>PlayOK</PlayResType>", log);
        }
    }
}
