/*
 * Drives the program's setting dialogs as a user would: each test fills controls looked up by
 * name, presses buttons with PerformClick, then checks DialogResult and the objects the dialog
 * wrote back. Message boxes and child dialogs that a click opens modally are answered by Modal and
 * MessageBoxes. These poll the open forms from a WinForms timer whose ticks arrive through the
 * modal window's own message loop, so the answer runs while the click is still blocked. Private
 * members are reached by reflection where no control exposes them. All tests sit in the "WinForms"
 * collection, so xUnit runs them one after another rather than in parallel with each other.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Net.NetworkInformation;
using System.Reflection;
using GallaRex;
using GallaRex.SettingForm;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Hands each modal window that an action opens to an answer, once.</summary>
    internal static class Modal
    {
        /// <summary>
        /// Returns every form that was answered, in the order found. The timer is a
        /// System.Windows.Forms timer, so Tick fires only while a message loop runs; if action
        /// opens no modal window and pumps no messages, no tick fires and the list comes back
        /// empty. Each answer must close its form, for example by setting DialogResult, or action
        /// never returns. A modal opened from inside an answer is found by a later tick and
        /// answered as well.
        /// </summary>
        public static List<Form> Answer(Action action, Action<Form> answer)
        {
            List<Form> seen = new List<Form>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 30;
                timer.Tick += (s, e) =>
                {
                    // The seen check stops a form that stays open across several ticks from being
                    // answered twice. ToList copies the matches first, because an answer that
                    // closes a form changes Application.OpenForms during the loop.
                    foreach (Form form in Application.OpenForms.Cast<Form>().Where(f => f.Modal && f.Visible && !seen.Contains(f)).ToList())
                    {
                        seen.Add(form);
                        answer(form);
                    }
                };
                timer.Start();
                // The timer is already running, so a dialog shown at once is caught by a tick
                // about 30 ms later; leaving the using block stops and disposes the timer.
                action();
            }
            return seen;
        }
    }

    /// <summary>Answers the message boxes that an action shows and keeps their texts.</summary>
    internal static class MessageBoxes
    {
        /// <summary>
        /// Fails the test if any modal window other than CustomMessageBoxForm appears. Texts come
        /// from the top-level label_Text control in the order the boxes appeared, so a test can
        /// compare the whole list, and an empty list shows no box was shown. The answer becomes
        /// each box's DialogResult, which closes it; OK unless given.
        /// </summary>
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            Modal.Answer(action, box =>
            {
                Assert.Equal("CustomMessageBoxForm", box.GetType().Name);
                texts.Add(box.Controls["label_Text"].Text);
                box.DialogResult = answer;
            });
            return texts;
        }
    }

    [Collection("WinForms")]
    public class DialogTests
    {
        /// <summary>
        /// Searches the whole control tree and clicks the first button with that name; no match
        /// throws. The form must be shown first, because Button.PerformClick only clicks a button
        /// that can be selected, and a hidden one cannot.
        /// </summary>
        internal static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        /// <summary>
        /// Like Click, takes the first control of that name at any depth; it throws if there is
        /// none or if it is not a T.
        /// </summary>
        internal static T Find<T>(Control parent, string name) where T : Control
        {
            return (T)parent.Controls.Find(name, true)[0];
        }

        [Fact]
        public void SetFileNameRefusesAnEmptyNameAndAnExistingFile()
        {
            // A fresh folder holding a.plym lets the name "a" collide with an existing file while
            // "b" does not.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.plym"), "");
            using (Form_SetFileName form = new Form_SetFileName())
            {
                form.SpecificDir = dir;
                form.FileExtension = ".plym";
                form.Show();
                TextBox name = (TextBox)form.Controls["textBox_FileName"];

                // The empty name and then the taken name each give exactly one message, and
                // neither sets DialogResult to OK.
                Assert.Equal(new[] { "请输入文件名称!" }, MessageBoxes.Answer(() => Click(form, "buttonOK")));
                name.Text = "a";
                Assert.Equal(new[] { "目录下已存在同名文件，请重新输入文件名称!" }, MessageBoxes.Answer(() => Click(form, "buttonOK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                name.Text = "b";
                // A free name shows no message, sets DialogResult to OK and sets FileFullName to
                // the folder, name and extension joined.
                Assert.Empty(MessageBoxes.Answer(() => Click(form, "buttonOK")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Path.Combine(dir, "b.plym"), form.FileFullName.Replace('\\', '/'));
            }
        }

        [Fact]
        public void WeatherInfoSavedToXmlLoadsBackPerLanguageAlsoWithAnEntryWithoutTexts()
        {
            WeatherInfoList list = new WeatherInfoList();
            list.WeatherList.Add(new WeatherSpecificInfo { WeatherNum = 0, WeatherIcon = "0.gif" });
            list.WeatherList[0].FromLangSetDic("en-US", "Tornado");
            list.WeatherList[0].FromLangSetDic("zh-CN", "龙卷风");
            // Entry 1 is given no language texts at all.
            list.WeatherList.Add(new WeatherSpecificInfo { WeatherNum = 1, WeatherIcon = "1.gif" });
            XmlSerialize xml = new XmlSerialize();
            xml.StrFile = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".xml");
            // The list goes through a real XML file in the temp folder and is read back by
            // DeSerialize before the lookup.
            xml.Serialize(list);

            // lang is static, so this language choice holds for the whole process until changed.
            // The entry without texts is expected to load with an empty name but with its icon
            // kept.
            FromLanguageGetCustomerWea.lang = "en-US";
            Dictionary<int, Nova.Net.CustomWeather> weather = new FromLanguageGetCustomerWea().GetCustomersWeatherInfo(xml.DeSerialize());
            Assert.Equal("Tornado", weather[0].WeatherName);
            Assert.Equal("", weather[1].WeatherName);
            Assert.Equal("1.gif", weather[1].WeatherIcon);
        }

        [Fact]
        public void SettingOfDispScreenChangesTheScreenCountAndWritesBackTheScreenList()
        {
            // One existing screen of width 300 is passed in, so the test can check that it comes
            // back as the same object, unchanged.
            List<ScreenInfo> screens = new List<ScreenInfo> { new ScreenInfo { Name = "LED-1", Width = 300 } };
            using (Form_SettingOfDispScreen form = new Form_SettingOfDispScreen())
            {
                form.Type = PlayProgramType.PlayProgram;
                form.IsScreenSizeCanChange = false;
                form.SetScreenList(screens);
                form.Show();
                // Raising the count from 1 to 3 with the button adds two tabs, one per screen.
                Find<NumericUpDown>(form, "numericUpDown_ScreenCnt").Value = 3;
                Click(form, "button_SetScreenCnt");
                TabControl tabs = Find<TabControl>(form, "tabControl_DispScreen");
                Assert.Equal(3, tabs.TabCount);
                // Only the new third screen is moved, to X = 50.
                Find<NumericUpDown>(tabs.TabPages[2], "numericUpDown_StartX").Value = 50;
                // "Lock size" leaves every screen's size fixed.
                Assert.False(Find<NumericUpDown>(tabs.TabPages[2], "numericUpDown_Width").Enabled);
                Assert.False(Find<NumericUpDown>(tabs.TabPages[0], "numericUpDown_Height").Enabled);

                // After OK the list holds the original object first and two new screens; the third
                // gets a default name ending in its number, 3.
                Click(form, "button_OK");
                List<ScreenInfo> result = new List<ScreenInfo>();
                form.GetScreenList(ref result);
                Assert.Equal(3, result.Count);
                Assert.Same(screens[0], result[0]);
                Assert.Equal(300, result[0].Width);
                Assert.Equal("显示屏3", result[2].Name);
                Assert.Equal(50, result[2].X);
            }
        }

        [Fact]
        public void OneDisplaySettingWritesPositionSizeTopMostAndLockAndKeepsAnUntouchedBottomMost()
        {
            ScreenInfo screen = new ScreenInfo { Name = "LED-1" };
            // The form writes into the ScreenInfo it was given, so the results are read from that
            // object after the form is gone.
            using (Form_OneDisplaySetting form = new Form_OneDisplaySetting(screen))
            {
                form.Show();
                Find<NumericUpDown>(form, "numericUpDown_StartX").Value = 10;
                Find<NumericUpDown>(form, "numericUpDown_StartY").Value = 20;
                Find<NumericUpDown>(form, "numericUpDown_Width").Value = 640;
                Find<NumericUpDown>(form, "numericUpDown_Height").Value = 480;
                // The "Always" radio button is expected to map to Topmost.
                Find<RadioButton>(form, "radioButton_Always").Checked = true;
                Find<CheckBox>(form, "checkBox_LockWnd").Checked = true;
                Click(form, "button_OK");
            }
            Assert.Equal(new[] { 10, 20, 640, 480 }, new[] { screen.X, screen.Y, screen.Width, screen.Height });
            Assert.Equal(TopMostType.Topmost, screen.TopmostType);
            Assert.True(screen.IsLocked);

            // A second form closed with OK and no changes is expected to leave TopmostType at
            // BottomMost.
            ScreenInfo newScreen = new ScreenInfo { Name = "LED-2" };
            using (Form_OneDisplaySetting form = new Form_OneDisplaySetting(newScreen))
            {
                form.Show();
                Click(form, "button_OK");
            }
            Assert.Equal(TopMostType.BottomMost, newScreen.TopmostType);
        }

        [Fact]
        public void SettingOfRunRefusesAChosenProgramWithoutAPathOnAnyScreen()
        {
            // SysConfig.sysData is static, so defaults are reloaded and the screen list and play
            // mode set before the form is built; these values stay for the rest of the process.
            SysConfig.LoadDefault();
            List<ScreenInfo> screens = new List<ScreenInfo> { new ScreenInfo { Name = "LED-1" }, new ScreenInfo { Name = "LED-2" } };
            SysConfig.sysData.ScreenList = screens;
            SysConfig.sysData.PlayProgramMode = PlayProgramType.PlayProgram;
            using (Form_SettingOfRun form = new Form_SettingOfRun(screens, PlayProgramType.PlayProgram))
            {
                // LED-1 chooses a program with a path; LED-2 chooses one with an empty path, which
                // must be named in the single message.
                form.SetScreenPlaylist(0, new AutoPlaylistForScreenInfo { IsSelectProgram = true, selectPath = "a.plym" });
                form.SetScreenPlaylist(1, new AutoPlaylistForScreenInfo { IsSelectProgram = true, selectPath = "" });
                form.Show();
                Assert.Equal(new[] { "LED-2未选择启动播放路径" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                // Switching to a daily restart seeds the time list with the single restart time.
                form.RestartDayUnit = 2;
                form.RestartTime = new TimeSpan(3, 0, 0);
                // The unit is set to 2 first so that assigning 1 is a real switch.
                form.RestartDayUnit = 1;
                Assert.Equal(new[] { new TimeSpan(3, 0, 0) }, form.RestartTimeList);

                // Once LED-2 no longer chooses a program, its empty path is not checked, OK goes
                // through and screen 0's path is kept.
                form.SetScreenPlaylist(1, new AutoPlaylistForScreenInfo { IsSelectProgram = false });
                Assert.Empty(MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal("a.plym", form.GetScreenPlaylist(0).selectPath);
            }
        }

        [Fact]
        public void ToolManagementAddsEditsAndDeletesATool()
        {
            // An empty file with an .exe name is accepted as the tool path. The tool list is
            // passed in and changed in place, so the test checks it directly.
            string exe = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".exe");
            File.WriteAllText(exe, "");
            List<ToolInfo> tools = new List<ToolInfo>();
            using (Form_ToolManagement form = new Form_ToolManagement(tools))
            {
                form.Show();
                ListView list = Find<ListView>(form, "listView_ToolList");
                // button_Add opens the tool dialog modally. The answer fills that dialog and
                // presses its own button_Add, since Find searches only the form it is given.
                Modal.Answer(() => Click(form, "button_Add"), tool =>
                {
                    Find<TextBox>(tool, "textBox_ToolName").Text = "Tool A";
                    Find<TextBox>(tool, "textBox_ToolExePathName").Text = exe;
                    Click(tool, "button_Add");
                });
                Assert.Equal("Tool A", tools.Single().ToolDespName);
                Assert.Equal(exe, tools[0].ToolExePath);

                // Modify and Delete act on the selected row, so it is selected before each; the
                // row's second column shows the tool name.
                list.Items[0].Selected = true;
                Modal.Answer(() => Click(form, "button_Modify"), tool =>
                {
                    Find<TextBox>(tool, "textBox_ToolName").Text = "Tool B";
                    Click(tool, "button_Modify");
                });
                Assert.Equal("Tool B", tools.Single().ToolDespName);
                Assert.Equal("Tool B", list.Items[0].SubItems[1].Text);

                list.Items[0].Selected = true;
                // Delete asks for confirmation, answered Yes; the tool then leaves both the list
                // and the ListView.
                MessageBoxes.Answer(() => Click(form, "button_Delete"), DialogResult.Yes);
                Assert.Empty(tools);
                Assert.Equal(0, list.Items.Count);
            }
        }

        [Fact]
        public void SetShutDownInfoBuildsThePlanFromTheChosenDays()
        {
            using (Form_SetShutDownInfo form = new Form_SetShutDownInfo())
            {
                // The plan starts as a restart on Monday, Friday and Sunday at 03:30; its end date
                // and time are checked again at the end, unchanged.
                form.ShutDown = new ShutDownObj(PlanType.ReStart, "2024-01-01", "9998-12-31", "Monday,Friday,Sunday", "03:30:00");
                form.Show();
                string[] days = { "Monday", "Tuesday", "Wednesday", "Thursday", "Friday", "Saturday", "Sunday" };
                // A 20-character list of three days is not the whole week.
                Assert.Equal(new[] { "Monday", "Friday", "Sunday" }, days.Where(d => Find<CheckBox>(form, "checkBox" + d).Checked));

                // Unticking "all" clears every day.
                CheckBox all = Find<CheckBox>(form, "checkBoxWeekAll");
                all.Checked = true;
                // OnClick is protected, so it is called by reflection. Unlike setting Checked, it
                // runs the checkbox's own click handling: with AutoCheck it flips Checked from
                // true to false and raises Click, so the form's click handling runs too.
                typeof(CheckBox).GetMethod("OnClick", BindingFlags.NonPublic | BindingFlags.Instance).Invoke(all, new object[] { EventArgs.Empty });
                Assert.False(all.Checked);
                Assert.Empty(days.Where(d => Find<CheckBox>(form, "checkBox" + d).Checked));

                Find<CheckBox>(form, "checkBoxTuesday").Checked = true;
                Find<CheckBox>(form, "checkBoxSaturday").Checked = true;
                // PlanDay is rebuilt from the ticked boxes only, so the two new ticks give
                // "Tuesday,Saturday".
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(PlanType.ReStart, form.ShutDown.PlanStyle);
                Assert.Equal("Tuesday,Saturday", form.ShutDown.PlanDay);
                Assert.Equal("9998-12-31", form.ShutDown.PlanEndDate);
                Assert.Equal("03:30:00", form.ShutDown.PlanTime);
            }
        }

        /// <summary>
        /// Gives a fixed Description and a Speed of 2,500,000,000 bit/s, which the form is expected
        /// to show as 2.5Gbps (2,500,000,000 / 1,000,000,000 = 2.5).
        /// </summary>
        private class FakeNic : NetworkInterface
        {
            public override string Description { get { return "nic"; } }
            public override long Speed { get { return 2500000000; } }
        }

        [Fact]
        public void SpeedOfNetWorkShowsTheFractionOfTheSpeed()
        {
            using (Form_SpeedOfNetWork form = new Form_SpeedOfNetWork())
            {
                // The private _validInterfaces list is replaced by reflection so no real adapter
                // is needed. The combo box gets one item at the same index, and selecting it makes
                // the form show the fake adapter's speed.
                typeof(Form_SpeedOfNetWork).GetField("_validInterfaces", BindingFlags.NonPublic | BindingFlags.Instance)
                    .SetValue(form, new List<NetworkInterface> { new FakeNic() });
                ComboBox nics = Find<ComboBox>(form, "comboBox_Interfaces");
                nics.Items.Add("nic");
                nics.SelectedIndex = 0;
                Assert.Equal("2.5Gbps", Find<Label>(form, "label_NetSpeed").Text);
            }
        }
    }
}
