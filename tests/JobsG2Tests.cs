using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GallaRex;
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
                SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = name, X = 10, Y = 10, Width = 200, Height = 100, IsVisible = true });
            }
            FormMain form = new FormMain();
            form.Show();
            Application.DoEvents();
            return form;
        }

        private static void Pump(Func<bool> done, int times = 100)
        {
            for (int i = 0; i < times && !done(); i++)
            {
                Application.DoEvents();
                System.Threading.Thread.Sleep(50);
            }
        }

        private static void Click(ToolStripItem item)
        {
            item.PerformClick();
            Application.DoEvents();
        }

        [Fact]
        public void ScreenSettingsDialogAddsAScreenWithItsPositionNameAndLock()
        {
            using (FormMain form = Start(PlayProgramType.PlayProgram, "LED-1"))
            {
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DispWindowSetting")), dlg =>
                {
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_ScreenCnt").Value = 2;
                    DialogTests.Click(dlg, "button_SetScreenCnt");
                    TabPage page = DialogTests.Find<TabControl>(dlg, "tabControl_DispScreen").TabPages[1];
                    DialogTests.Find<TextBox>(page, "textBox_ScreenName").Text = "LED-2";
                    DialogTests.Find<NumericUpDown>(page, "numericUpDown_StartX").Value = 400;
                    DialogTests.Find<NumericUpDown>(page, "numericUpDown_Width").Value = 320;
                    DialogTests.Find<CheckBox>(page, "checkBox_Visible").Checked = true;
                    DialogTests.Find<CheckBox>(page, "checkBox_LockWnd").Checked = true;
                    DialogTests.Click(dlg, "button_OK");
                });

                List<Form> screens = Get<List<Form>>(form, "_screenFormList");
                Assert.Equal(2, screens.Count);
                Assert.Equal(2, Get<TabControl>(form, "_playProgramTab").TabCount);
                Assert.Equal("LED-2", screens[1].Text);
                Assert.Equal(400, screens[1].Left);
                Assert.Equal(320, screens[1].Width);
                Assert.True(screens[1].Visible);
                Assert.False(((SelmeTro.UI.DisplayForm)screens[1]).IsMouseCanChangeLoation);
                Assert.True(SysConfig.sysData.ScreenList[1].IsLocked);
                form.Close();
            }
        }

        [Fact]
        public void ScreenMenuAddsEditsDeletesAndHidesAScreen()
        {
            using (FormMain form = Start(PlayProgramType.PlayProgram, "LED-1", "LED-2"))
            {
                SysConfig.sysData.AutoPlayprogramForScreen.Add(new AutoPlaylistForScreenInfo { selectPath = "a.plym" });
                SysConfig.sysData.AutoPlayprogramForScreen.Add(new AutoPlaylistForScreenInfo { selectPath = "b.plym" });
                TabControl tabs = Get<TabControl>(form, "_playProgramTab");
                List<Form> screens = Get<List<Form>>(form, "_screenFormList");
                tabs.SelectedIndex = 0;
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_AddScreen")), dlg =>
                {
                    DialogTests.Find<TextBox>(dlg, "textBox_ScreenName").Text = "LED-3";
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.Equal(new[] { "LED-1", "LED-2", "LED-3" }, screens.Select(f => f.Text));
                Assert.Equal("LED-3", SysConfig.sysData.ScreenList[2].Name);
                Assert.Equal(2, tabs.SelectedIndex);

                tabs.SelectedIndex = 0;
                Modal.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_SetScreenInfo")), dlg =>
                {
                    DialogTests.Find<NumericUpDown>(dlg, "numericUpDown_StartX").Value = 77;
                    DialogTests.Click(dlg, "button_OK");
                });
                Assert.Equal(77, screens[0].Left);
                Assert.Equal(77, SysConfig.sysData.ScreenList[0].X);

                // Deleting screen 2 takes its auto-play choice with it.
                tabs.SelectedIndex = 1;
                MessageBoxes.Answer(() => Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_DeleteScreen")), DialogResult.Yes);
                Assert.Equal(new[] { "LED-1", "LED-3" }, screens.Select(f => f.Text));
                Assert.Equal(new[] { "LED-1", "LED-3" }, SysConfig.sysData.ScreenList.Select(i => i.Name));
                Assert.Equal(new[] { "a.plym" }, SysConfig.sysData.AutoPlayprogramForScreen.Select(i => i.selectPath));

                // The screen's own menu (a right click on it) hides it.
                typeof(FormMain).GetField("_curPlayerIndexForCMenu", BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, 1);
                Click(Get<ToolStripMenuItem>(form, "toolStripMenuItem_CMS_Hide"));
                Assert.False(screens[1].Visible);
                Assert.False(SysConfig.sysData.ScreenList[1].IsVisible);
                form.Close();
            }
        }
    }
}
