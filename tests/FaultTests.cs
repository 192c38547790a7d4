/*
 * Exercises two dialogs and two main-window behaviours by driving real WinForms controls, and
 * reaches private members through the reflection helpers Call and Field. The main-window test
 * changes the shared SysConfig.sysData and the static SysConfigData.LANG_PATH. xunit runs classes
 * of the same collection one after another, so other classes in the WinForms collection never
 * touch these settings while this test runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GallaRex;
using Nova.MediaItem;
using SelmeTro.Player;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Mended faults of faults.md whose jobs have no test of their own yet.</summary>
    [Collection("WinForms")]
    public class FaultTests
    {
        /// <summary>
        /// Matches on name and parameter count only and takes the first match, so overloads of
        /// equal arity cannot be told apart. If nothing matches, First throws and the test fails.
        /// </summary>
        private static object Call(object target, string method, params object[] args)
        {
            return target.GetType().GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length).Invoke(target, args);
        }

        private static T Field<T>(object target, string name)
        {
            // GetField on the runtime type does not see private fields of base classes. An unknown
            // name yields null, so the failure surfaces as a NullReferenceException rather than as
            // an assertion.
            return (T)target.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(target);
        }

        [Fact]
        public void RestartTimeAndProgressPopup()
        {
            // faults.md 26: ticking the box by hand enables the time picker.
            using (Form_RestartSetting form = new Form_RestartSetting())
            {
                // Starting from false makes the next line a real change of the box, the user
                // action whose effect on the picker is asserted.
                form.IsRestartAtTime = false;
                DialogTests.Find<CheckBox>(form, "checkBox_RestartSomeTime").Checked = true;
                Assert.True(DialogTests.Find<DateTimePicker>(form, "dateTimePicker_RetartTime").Enabled);
            }

            // faults.md 30: a changed notice stays centred on its parent.
            using (Form parent = new Form { StartPosition = FormStartPosition.Manual, Location = new Point(300, 200), Size = new Size(400, 300) })
            using (ProgressBar popup = new ProgressBar())
            {
                // Showing the parent first gives it its real location and size before the popup
                // centres itself on it.
                parent.Show();
                popup.ChangeNoticeText(parent, "copying", true);
                // The parent spans (300,200) to (700,500), so its centre is (500,350). The popup's
                // top-left is that centre minus half the popup's own size, using integer division.
                Assert.Equal(new Point(500 - popup.Width / 2, 350 - popup.Height / 2), popup.Location);
            }
        }

        [Fact]
        public void MainWindowDefaultScreenNameAndEmergencyInsertKeys()
        {
            // Settings are reset and edited before FormMain is built, so the window starts with
            // exactly one screen, LED-1, which is index 0 in the private lists read below.
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-1" });
            string langPath = SysConfigData.LANG_PATH;
            using (FormMain form = new FormMain())
            {
                form.Show();
                // One DoEvents pass lets queued start-up work run before the private screen list
                // is read.
                Application.DoEvents();
                List<DisplayScreenInfo> screens = Field<List<DisplayScreenInfo>>(form, "_dspScreenInfList");

                // faults.md 15: the default screen name comes from the language asked for.
                string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
                Directory.CreateDirectory(dir);
                // The resource file is named for the culture it serves. Moving it into a fresh
                // folder and pointing LANG_PATH there makes the en-US lookup read this one file.
                File.Move(LanguageTests.WriteLangFile("langFile.DispScreenDefaultName", "Screen"), Path.Combine(dir, "GallaRex.en-US.resources"));
                SysConfigData.LANG_PATH = dir;
                Assert.Equal("Screen", Call(form, "GetDefaultScreenName", "en-US"));
                // LANG_PATH is static and shared, so it is put back before the rest of the test.
                SysConfigData.LANG_PATH = langPath;

                // faults.md 7, 8: Ctrl+P pauses and Ctrl+R resumes an insert; the menu follows its state.
                string media = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
                using (Bitmap bmp = new Bitmap(4, 4))
                {
                    // A real 4x4 image file gives the insert player media it can open.
                    bmp.Save(media);
                }
                EmergencyInsertPlayer insert = screens[0].EmergencyPlayer;
                Form screen = Field<List<Form>>(form, "_screenFormList")[0];
                ToolStripMenuItem resume = Field<ToolStripMenuItem>(form, "toolStripMenuItem_ResumeEmerInsertPlay");
                // The 30-second duration keeps the insert running through all the key presses that
                // follow.
                Assert.True(insert.StartEmergencyInsertPlay(new FileMedia { Path = media }, TimeSpan.FromSeconds(30)));
                // The key handler is invoked directly, with the display window as sender.
                Call(form, "DisplayScreen_KeyDown", screen, new KeyEventArgs(Keys.Control | Keys.P));
                // The play menu's Enabled states are checked only after its opening handler runs,
                // so that handler is called before each check.
                Call(form, "contextMenuStrip_Play_Opening", null, new CancelEventArgs());
                Assert.True(resume.Enabled);
                // Resuming may open a modal window; the callback closes it so the call can return.
                Modal.Answer(() => Call(form, "DisplayScreen_KeyDown", screen, new KeyEventArgs(Keys.Control | Keys.R)), f => f.Close());
                Assert.Equal(EmergencyPlayState.Playing, insert.PlayState);
                Call(form, "contextMenuStrip_Play_Opening", null, new CancelEventArgs());
                Assert.False(resume.Enabled);
                Assert.True(Field<ToolStripMenuItem>(form, "toolStripMenuItem_PauseEmerInsertPlay").Enabled);
                // Stopping the insert before closing leaves no insert playing into later tests.
                insert.StopEmergencyInsertPlay();
                form.Close();
            }
        }
    }
}
