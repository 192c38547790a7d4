/*
 * Runs whole-window scenarios against FormMain in the way the program's start would: optional
 * start-up arguments, Show, then one DoEvents pass. Each test resets or reloads SysConfig, the
 * static settings that the window shares. Several tests depend on the file at SysConfig.configPath
 * to carry state from one FormMain to the next, so the order of start, close and load inside a
 * test matters. Private fields are read through Get, and Editor narrows to the first screen's
 * program editor.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GallaRex;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Start, settings, language and crash handling, run from the main window as Program.Main builds it.</summary>
    public class JobsG1Tests
    {
        private static FormMain Start(params string[] args)
        {
            SysConfig.sysData.NotShowTip = true;
            // With no arguments the parameterless constructor is used; otherwise the array goes to
            // FormMain as a command line would.
            FormMain form = args.Length > 0 ? new FormMain(args) : new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static T Get<T>(FormMain form, string field)
        {
            // Only fields declared on FormMain itself are found. An unknown name makes GetValue
            // fail on null.
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        private static string Text(FormMain form, string item)
        {
            return Get<ToolStripItem>(form, item).Text;
        }

        private static IPlayProgramEditor Editor(FormMain form)
        {
            // The list is read as a plain IList, and item 0, the first screen, is cast.
            return ((DisplayScreenInfo)Get<IList>(form, "_dspScreenInfList")[0]).PlayProgramEditUC;
        }

        private static string ConfigPath
        {
            // Backslashes become forward slashes so the path also works where '/' is the
            // separator.
            get { return SysConfig.configPath.Replace('\\', '/'); }
        }

        [Fact]
        public void ARestartResumesWhatWasPlayingOnceAndAFileOrALanguageGivenAtTheStartIsTaken()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            string picture = Path.Combine(dir, "a.jpg");
            string program = Path.Combine(dir, "p.pgst");
            using (Bitmap bmp = new Bitmap(8, 8))
            {
                bmp.Save(picture, ImageFormat.Jpeg);
            }

            SysConfig.LoadDefault();
            byte[] savedAtRestart;
            using (FormMain form = Start())
            {
                // AddMediaFiles returns how many files it took, here the single 8x8 JPEG.
                Assert.Equal(1, ((UC_PlayProgram)Editor(form)).MediaEditor.AddMediaFiles(new[] { picture }));
                Assert.True(Editor(form).SavePlayProgram(program, false));
                Get<ToolStripItem>(form, "toolStripButton_Play").PerformClick();
                Assert.True(Editor(form).IsPlaying);
                // What a restart path (NonUIException, OnPlayerMonitor_NoResponseEvent, RestartProgram) saves before it starts "GallaRex.exe rst"
                // and kills this process.
                typeof(FormMain).GetMethod("SaveCurrentAllUIFileInfo", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(form, null);
                // The test asserts below that with this flag saved, the next "rst" start reopens
                // and plays the saved program.
                SysConfig.sysData.IsLoadUIInfo = true;
                SysConfig.SaveInfo();
                // The bytes are kept because closing the window writes the settings again, as the
                // next test shows, and that would replace the restart state.
                savedAtRestart = File.ReadAllBytes(ConfigPath);
                // Closing while a program plays raises a question; Yes lets the close go through.
                MessageBoxes.Answer(form.Close, DialogResult.Yes);
            }

            // Writing the saved bytes back recreates the file as it stood when the process would
            // have been killed.
            File.WriteAllBytes(ConfigPath, savedAtRestart);
            Assert.True(SysConfig.LoadInfo());
            // "rst" is the restart argument that takes up the saved state.
            using (FormMain form = Start("rst"))
            {
                Assert.Equal(program, Editor(form).PlayProgramName);
                Assert.True(Editor(form).IsPlaying);
                MessageBoxes.Answer(form.Close, DialogResult.Yes);
            }
            // The next start does not resume again.
            Assert.True(SysConfig.LoadInfo());
            // After the resumed run closes, the reloaded flag is false, so the saved state is
            // restored only on the first start that follows.
            Assert.False(SysConfig.sysData.IsLoadUIInfo);

            // A plain program path as the argument opens that program but does not play it.
            using (FormMain form = Start(program))
            {
                Assert.Equal(program, Editor(form).PlayProgramName);
                Assert.False(Editor(form).IsPlaying);
                form.Close();
            }
            // "pst" followed by a culture name chooses the language at start; this shows both in
            // the settings and in the menu text.
            using (FormMain form = Start("psten-US"))
            {
                Assert.Equal("en-US", SysConfig.sysData.Lang);
                Assert.Equal("File(&F)", Text(form, "toolStripMenuItem_File"));
                form.Close();
            }
            Directory.Delete(dir, true);
        }

        [Fact]
        public void SettingsAreSavedAtCloseAndTheMainWindowComesBackWhereItWas()
        {
            SysConfig.LoadDefault();
            using (FormMain form = Start())
            {
                // This position must survive two steps: the close writes it to the config file,
                // and LoadInfo below reads it back.
                form.Location = new Point(230, 40);
                form.Close();
            }
            // Clearing sysData proves that the second window takes its settings from the file just
            // loaded and not from values left in memory.
            SysConfig.sysData = null;
            Assert.True(SysConfig.LoadInfo());
            using (FormMain form = Start())
            {
                Assert.Equal(new Point(230, 40), form.Location);
                form.Close();
            }
        }

        [Fact]
        public void ChoosingEnglishInTheLanguageMenuReLabelsTheMainWindowAndItsDialogsAndChineseBringsThemBack()
        {
            SysConfig.LoadDefault();
            using (FormMain form = Start())
            {
                ToolStripItemCollection languages = Get<ToolStripMenuItem>(form, "toolStripMenuItem_Language").DropDownItems;
                // Single picks the one language entry whose text ends with the bracketed culture,
                // and throws if none or several match.
                languages.Cast<ToolStripItem>().Single(i => i.Text.EndsWith("(en-US)")).PerformClick();

                Assert.Equal("en-US", SysConfig.sysData.Lang);
                Assert.Equal("File(&F)", Text(form, "toolStripMenuItem_File"));
                Assert.Equal("Open", Text(form, "toolStripButton_Open"));
                Assert.Equal("Hide All Windows(&H)", Text(form, "toolStripMenuItem_ShowDispWindow"));
                Assert.Equal("Add Screen...", Text(form, "toolStripMenuItem_AddScreen"));
                Assert.Equal("Professional Play Program", Text(form, "ToolStripMenuItem_Profession"));
                Assert.Equal("New play program", Text(form, "toolStripStatusLabel_CurFileName"));
                // The editor's toolbar is found by a recursive search and kept. The same item
                // objects are checked again after switching back to Chinese.
                ToolStrip editorBar = (ToolStrip)((Control)Editor(form)).Controls.Find("toolStrip_Edit", true)[0];
                Assert.Equal("Add Media", editorBar.Items["toolStripButton_AddMedia"].Text);
                string title = null;
                // The settings dialog is modal, so its title is captured in the callback and the
                // dialog is closed to let PerformClick return.
                Modal.Answer(() => Get<ToolStripItem>(form, "toolStripMenuItem_DispWindowSetting").PerformClick(), dialog =>
                {
                    title = dialog.Text;
                    dialog.Close();
                });
                Assert.Equal("Display Settings", title);
                using (Form_SetShutDownInfo planFrm = new Form_SetShutDownInfo())
                {
                    // The plan dialog reads its type names by lower-case key.
                    planFrm.UpdateLanguage();
                    planFrm.Show();
                    Assert.Equal("Restart", DialogTests.Find<ComboBox>(planFrm, "comboBoxOperStyle").Items[1]);
                }
                // A new program's time slot, page and window are named in English.
                ((ToolStripSplitButton)Get<ToolStripItem>(form, "toolStripSplitButton_New")).PerformButtonClick();
                // Index 0 is the new program's first time slot. Its first page and first window
                // carry default names in the current language.
                Nova.Xml.Files.TimedPlaylistData segment = ((UC_PlayProgram)Editor(form)).PlayProgramData[0];
                Assert.Equal("Time Slot1 Page1 Window1", segment.Name + " " + segment.PageList[0].PageProperty.Name + " " + segment.PageList[0].WindowList[0].Name);

                // Switching back relabels the same menu items, status label and editor toolbar in
                // place.
                languages.Cast<ToolStripItem>().Single(i => i.Text.EndsWith("(zh-CN)")).PerformClick();
                Assert.Equal("文件(&F)", Text(form, "toolStripMenuItem_File"));
                Assert.Equal("添加显示屏...", Text(form, "toolStripMenuItem_AddScreen"));
                Assert.Equal("添加媒体", editorBar.Items["toolStripButton_AddMedia"].Text);
                Assert.Equal("新建播放方案", Text(form, "toolStripStatusLabel_CurFileName"));
                form.Close();
            }
        }
        [Fact]
        public void AnErrorIsWrittenToExceptionTxtAndShownWithExitOrContinueOrAsANotice()
        {
            SysConfig.LoadDefault();
            using (FormMain form = Start())
            {
                string exceptionFile = SysConfigData.EXCEPTION_FILE.Replace('\\', '/');
                // UIException's notice shows an Abort button, and Ignore lets the program go on.
                // The forms each call opened are collected in order.
                List<Form> notices = Modal.Answer(() => form.UIException(form, new InvalidOperationException(), "UI failure 1"), notice =>
                {
                    Assert.True(notice.Controls["button_Abort"].Visible);
                    ((Button)notice.Controls["button_Ignore"]).PerformClick();
                });
                // NonUIException's notice hides Abort and is dismissed with OK.
                notices.AddRange(Modal.Answer(() => form.NonUIException(form, new InvalidOperationException(), "failure 2"), notice =>
                {
                    Assert.False(notice.Controls["button_Abort"].Visible);
                    ((Button)notice.Controls["button_OK"]).PerformClick();
                }));

                // The notices are compared in the order they appeared, by the message each one
                // carried.
                Assert.Equal(new[] { "UI failure 1", "failure 2" }, notices.Select(n => ((Form_ErrorNotice)n).ExceptionMsg));
                string written = File.ReadAllText(exceptionFile);
                Assert.Contains("UI failure 1", written);
                // The written text also contains "NonUI" alongside the second message.
                Assert.Contains("NonUI", written);
                Assert.Contains("failure 2", written);
                // Continue keeps the program running.
                Assert.True(form.Visible);
                form.Close();
            }
        }
    }
}
