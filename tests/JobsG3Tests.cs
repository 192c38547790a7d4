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
            return (T)form.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>Answers the modal windows of an action: file dialogs and the convert dialog get the path, message boxes the given answer.</summary>
        private static List<string> Answer(Action action, string path = "", DialogResult box = DialogResult.Yes)
        {
            List<string> texts = new List<string>();
            Modal.Answer(action, f =>
            {
                texts.Add(f.GetType().Name == "CustomMessageBoxForm" ? f.Controls["label_Text"].Text : f.GetType().Name);
                if (f.GetType().Name == "CustomMessageBoxForm")
                {
                    f.DialogResult = box;
                }
                else if (f is Form_ChooseFilePath)
                {
                    f.Controls["textBox_FilePath"].Text = Path.ChangeExtension(path, ".plym");
                    ((Button)f.Controls["button_OK"]).PerformClick();
                }
                else
                {
                    // Mono's file dialog: the file name box and the Open/Save button
                    List<Control> all = f.Controls.Cast<Control>().ToList();
                    // It draws thumbnails of the pictures in its folder on a thread that fails once it is closed
                    Wait(300);
                    all.OfType<ComboBox>().First(c => c.GetType() == typeof(ComboBox) && c.DropDownStyle == ComboBoxStyle.DropDown).Text = path;
                    all.OfType<Button>().First(b => b.Text == "Save" || b.Text == "Open").PerformClick();
                }
            });
            return texts;
        }

        private static void Click(FormMain form, string item, string path = "", DialogResult box = DialogResult.Yes)
        {
            Answer(() => Get<ToolStripItem>(form, item).PerformClick(), path, box);
        }

        private static void Wait(int milliseconds)
        {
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
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-2", X = 300, PlayEditorType = mode });
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static IPlayProgramEditor Editor(FormMain form, int screen)
        {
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
            string file = this.FilePath("program" + extension);
            // In the professional mode each screen has its own tab: work on the second screen
            int screen = mode == PlayProgramType.PlayProgram ? 1 : 0;
            using (FormMain form = Start(mode))
            {
                Get<TabControl>(form, "_playProgramTab").SelectedIndex = screen;
                ((ToolStripSplitButton)Get<ToolStripItem>(form, "toolStripSplitButton_New")).PerformButtonClick();
                Control editor = (Control)Editor(form, screen);
                ToolStrip strip = (ToolStrip)editor.Controls.Find("toolStrip_Edit", true)[0];
                Answer(() => strip.Items["toolStripButton_AddMedia"].PerformClick(), picture);
                Assert.True(Editor(form, screen).IsPlayProgramChanged);
                Click(form, "toolStripButton_Save", file);
                Assert.True(File.Exists(file), "saved");
                Assert.False(Editor(form, screen).IsPlayProgramChanged, "changed after save");
                Assert.Empty(Answer(() => form.Close()));
            }
            using (FormMain form = Start(mode))
            {
                Get<TabControl>(form, "_playProgramTab").SelectedIndex = screen;
                Click(form, "toolStripButton_Open", file);
                Assert.True(Editor(form, screen).IsPlayProgramHasMedia(), "opened");
                Click(form, "toolStripButton_Play");
                Wait(700);
                Assert.True(Editor(form, screen).IsPlaying, "playing");
                Assert.False(Get<ToolStripItem>(form, "toolStripButton_Play").Visible, "play hidden");
                Assert.True(Get<ToolStripItem>(form, "toolStripButton_Stop").Enabled, "stop enabled");
                Click(form, "toolStripButton_Stop");
                Wait(300);
                Assert.False(Editor(form, screen).IsPlaying, "stopped");
                Assert.True(Get<ToolStripItem>(form, "toolStripButton_Play").Visible, "play shown");
                Answer(() => form.Close());
            }
            string log = FormMain.PlayLogPath.Replace('\\', '/') + "/Screen" + (screen + 1) + "/"
                + DateTime.Now.Year + "-" + DateTime.Now.Month + "-" + DateTime.Now.Day + ".plylog";
            Assert.True(File.Exists(log), log);
            // The sign mode leaves audio and video off for the next tests
            SelmeTro.Common.FileMediaCreator.IsSupportAudio = SelmeTro.Common.FileMediaCreator.IsSupportFile = true;
        }
    }
}
