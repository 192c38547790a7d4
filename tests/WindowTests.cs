/*
 * Tests the application's small dialogs one by one on the UI thread. Each test sets the form's
 * inputs, shows it, drives its controls through DialogTests helpers, and checks either the result
 * properties or the refusal text that MessageBoxes.Answer collects. Modal.Answer handles windows
 * opened with ShowDialog. Static language settings are restored in finally blocks because later
 * tests expect the default texts.
 */
using System;
using System.Collections;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GallaRex;
using Nova.Windows.Forms;
using Xunit;

namespace GallaRex.Tests
{
    [Collection("WinForms")]
    public class WindowTests
    {
        private static readonly string LangDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang");

        private static void Click(Form form, string name)
        {
            DialogTests.Click(form, name);
        }

        private static T Find<T>(Control parent, string name) where T : Control
        {
            return DialogTests.Find<T>(parent, name);
        }

        private static string NewDir()
        {
            // A random folder for each test keeps the file lists of different tests apart.
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            return dir;
        }

        [Fact]
        public void ChoiceDialogsShowTheGivenChoiceInTheCurrentLanguageAndReturnTheUsersChoice()
        {
            // The forms below take their texts from this file; it is reset in finally because
            // other tests expect the default-language messages.
            CustomMessageBox.LangFileName = Path.Combine(LangDir, "GallaRex.en-US.resources");
            try
            {
                using (Form_ConfigEditMode form = new Form_ConfigEditMode())
                {
                    // Set once before Show and once after, to check that the radio buttons follow
                    // the setting while the form is open.
                    form.SetRadioButtonState(PlayProgramType.SignPlayProgram);
                    form.Show();
                    Assert.Equal("Edit Mode", form.Text);
                    Assert.Equal("Sign playlist", form.radioButton_SignPlaylist.Text);
                    Assert.True(form.radioButton_SignPlaylist.Checked);
                    form.SetRadioButtonState(PlayProgramType.PlayList);
                    Assert.True(form.radioButton_SimPlayProgram.Checked);
                    Assert.False(form.radioButton_SignPlaylist.Checked);
                }
                using (Form_FormClosedTactics form = new Form_FormClosedTactics())
                {
                    form.IsCaptureDesk = false;
                    form.Show();
                    Assert.Equal("Window Closing Strategy", form.Text);
                    Find<RadioButton>(form, "radioButton_CaptureDesk").Checked = true;
                    // The property follows the radio button as soon as it is checked.
                    Assert.True(form.IsCaptureDesk);
                }
                using (Form_SettingOfPlay form = new Form_SettingOfPlay())
                {
                    // A stored value out of the control's range shows its nearest bound.
                    form.LogSettingUC.LogValidDays = 0;
                    form.PlaySettingUC.IsSmooth = false;
                    form.Show();
                    Assert.Equal("Keep play logs for:", Find<Label>(form, "label_LogValidDays").Text);
                    Assert.Equal("Sharpen text", Find<CheckBox>(form, "checkBox_Sharpen").Text);
                    // The stored 0 now reads back as 1, the control's lower bound.
                    Assert.Equal(1, form.LogSettingUC.LogValidDays);
                    Find<NumericUpDown>(form, "numericUpDown_LogValidDays").Value = 90;
                    Find<CheckBox>(form, "checkBox_Sharpen").Checked = false;
                    Assert.Equal(90, form.LogSettingUC.LogValidDays);
                    // The mapping is inverted: unchecking Sharpen sets IsSmooth to true.
                    Assert.True(form.PlaySettingUC.IsSmooth);
                }
                using (TipLockWindow form = new TipLockWindow())
                {
                    form.Show();
                    Assert.Equal("Lock", Find<Button>(form, "button_OK").Text);
                }
            }
            finally
            {
                CustomMessageBox.LangFileName = null;
            }

            // The Windows 8 note takes the language it is given, not the current one.
            string langPath = SysConfigData.LANG_PATH;
            SysConfigData.LANG_PATH = LangDir;
            try
            {
                // The language file in use was cleared above, yet the English title shows, so the
                // title comes from the "en-US" argument.
                using (Form_RemoveWin8MotroNote form = new Form_RemoveWin8MotroNote("en-US"))
                {
                    form.Show();
                    Assert.Equal("Note", form.Text);
                }
            }
            finally
            {
                SysConfigData.LANG_PATH = langPath;
            }
        }

        [Fact]
        public void OpenFileInSpecificDirListsTheFilesOfTheExtensionAndReturnsTheChosenOne()
        {
            string dir = NewDir();
            File.WriteAllText(Path.Combine(dir, "a.plym"), "");
            File.WriteAllText(Path.Combine(dir, "b.pgst"), "");
            File.WriteAllText(Path.Combine(dir, "c.plym"), "");
            using (Form_OpenFileInSpecificDir form = new Form_OpenFileInSpecificDir())
            {
                form.SpecificDir = dir;
                form.FileExtension = ".plym";
                form.Show();
                ListBox files = Find<ListBox>(form, "listBox_Files");
                // Only .plym files are listed, without their extension and in name order.
                Assert.Equal(new object[] { "a", "c" }, files.Items.Cast<object>());

                // With nothing selected, OK shows a warning and the dialog stays open.
                Assert.Equal(new[] { "请选择要打开的文件!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                files.SelectedIndex = 1;
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Separators are normalised because the returned name may use backslashes.
                Assert.Equal(Path.Combine(dir, "c.plym"), form.SelectFileName.Replace('\\', '/'));
            }
        }

        [Fact]
        public void ChooseFilePathRefusesAMissingFolderAndGivesAPlayFile()
        {
            string dir = NewDir();
            using (Form_ChooseFilePath form = new Form_ChooseFilePath())
            {
                form.Show();
                TextBox path = Find<TextBox>(form, "textBox_FilePath");
                // The parent folder is missing, so the path is refused.
                path.Text = Path.Combine(dir, "missing", "new");
                Assert.Equal(new[] { "请选择有效的保存路径!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                // Only the parent folder has to exist; the returned name gets ".plym" appended.
                path.Text = Path.Combine(dir, "new");
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Path.Combine(dir, "new.plym"), form.FileName);
            }
        }

        [Fact]
        public void SettingOfInternetShowsAndWritesTheTcpSettingsAndRefusesABadIp()
        {
            SysConfig.LoadDefault();
            SysConfig.sysData.TCPListenPort = 13000;
            SysConfig.sysData.Password = "old";
            using (Form_SettingOfInternet form = new Form_SettingOfInternet())
            {
                form.Show();
                Assert.Equal(13000, Find<NumericUpDown>(form, "numericUpDown_Port").Value);
                // The password box stays disabled until TCP receiving is turned on below.
                Assert.False(Find<TextBox>(form, "textBox_Password").Enabled);

                Find<CheckBox>(form, "checkBox_EnableTCP").Checked = true;
                // 300 is not a valid octet, so the address is refused.
                Find<ComboBox>(form, "comboBox_ListenIP").Text = "192.168.1.300";
                Find<NumericUpDown>(form, "numericUpDown_Port").Value = 14000;
                Find<TextBox>(form, "textBox_Password").Text = "secret";
                Assert.Equal(new[] { "IP地址无效，请重新输入!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                // A refused OK writes nothing back to SysConfig.
                Assert.False(SysConfig.sysData.IsEnableTCPReceive);
                Assert.Equal(13000, SysConfig.sysData.TCPListenPort);

                Find<ComboBox>(form, "comboBox_ListenIP").Text = "127.0.0.1";
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
            }
            // After a valid OK, every entered value has been stored in SysConfig.
            Assert.True(SysConfig.sysData.IsEnableTCPReceive);
            Assert.Equal("127.0.0.1", SysConfig.sysData.TCPListenIP);
            Assert.Equal(14000, SysConfig.sysData.TCPListenPort);
            Assert.Equal("secret", SysConfig.sysData.Password);
        }

        [Fact]
        public void HumitureSensorSettingReturnsTheEnteredSensorAndRefusesABadBaudRate()
        {
            using (Form_HumitureSensorSetting form = new Form_HumitureSensorSetting())
            {
                // Address 5 is not edited in the form, but it survives into the returned sensor.
                form.TempAndHumSensor = new SerialHumitureSensor { PortName = "COM3", BaudRate = 4800, Address = 5 };
                form.Show();
                Assert.Equal("COM3", Find<ComboBox>(form, "comboBox_PortName").Text);
                Find<ComboBox>(form, "comboBox_PortName").Text = "COM7";
                // A baud rate that is not a number is refused, even with a port chosen.
                Find<ComboBox>(form, "comboBox_BaudRate").Text = "fast";
                Assert.Equal(new[] { "请选择串口并输入有效的波特率!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                Find<ComboBox>(form, "comboBox_BaudRate").Text = "19200";
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                SerialHumitureSensor sensor = Assert.IsType<SerialHumitureSensor>(form.TempAndHumSensor);
                Assert.Equal(new object[] { "COM7", 19200, 5 }, new object[] { sensor.PortName, sensor.BaudRate, sensor.Address });
            }
        }

        [Fact]
        public void ChooseBackupFolderRefusesAMissingPathABadFolderAndAnEmptyPrefix()
        {
            string dir = NewDir();
            using (Form_ChooseBackupFolder form = new Form_ChooseBackupFolder())
            {
                form.Show();
                // Three checks run in order: the path must exist, the folder name must contain no
                // separator, and the prefix must not be blank.
                Find<TextBox>(form, "textBox_BackupPath").Text = Path.Combine(dir, "missing");
                Assert.Equal(new[] { "备份位置不存在，请重新选择!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));

                Find<TextBox>(form, "textBox_BackupPath").Text = dir;
                Find<TextBox>(form, "textBox_BackupFolder").Text = "a/b";
                Assert.Equal(new[] { "请输入有效的文件夹名称!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));

                Find<TextBox>(form, "textBox_BackupFolder").Text = "Backup";
                Find<TextBox>(form, "textBox_RenamePrex").Text = " ";
                Assert.Equal(new[] { "请输入重名文件的前缀!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                Find<TextBox>(form, "textBox_RenamePrex").Text = "bak_";
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(new[] { dir, "Backup", "bak_" }, new[] { form.BackupPath, form.BackupFolder, form.RenamePrex });
            }
        }

        [Fact]
        public void ErrorNoticeOffersExitOrContinueForAnAlertAndOnlyOkForANotice()
        {
            // Keys are control names or text ids; "SendTo" becomes the prefix of the recipient
            // line.
            Hashtable english = new Hashtable { { "button_Abort", "Exit" }, { "SendTo", "Send to:" } };
            DialogResult result = DialogResult.None;
            using (Form_ErrorNotice form = new Form_ErrorNotice())
            {
                form.SoftwareName = "GallaRex";
                form.SoftVersion = "1.0";
                form.ExceptionMsg = "NullReferenceException";
                form.RecipientEmailList.Add("crash-report@mail.example");
                // An alert offers Ignore and Abort and hides OK.
                form.bAlert = true;
                form.LoadLanguageResource(english);
                // ShowDialog blocks until the handler clicks a button; its result is then the
                // clicked button's DialogResult.
                Modal.Answer(() => result = form.ShowDialog(), f =>
                {
                    Assert.Equal("GallaRex 1.0", Find<Label>(f, "label_Software").Text);
                    Assert.Equal("Send to: crash-report@mail.example", Find<Label>(f, "label_Recipient").Text);
                    Assert.True(Find<Button>(f, "button_Ignore").Visible);
                    Assert.False(Find<Button>(f, "button_OK").Visible);
                    Assert.Equal("Exit", Find<Button>(f, "button_Abort").Text);
                    Click(f, "button_Abort");
                });
            }
            Assert.Equal(DialogResult.Abort, result);

            using (Form_ErrorNotice form = new Form_ErrorNotice())
            {
                // A null resource table is accepted; without bAlert, only OK is offered.
                form.LoadLanguageResource(null);
                Modal.Answer(() => result = form.ShowDialog(), f =>
                {
                    Assert.False(Find<Button>(f, "button_Abort").Visible);
                    Click(f, "button_OK");
                });
            }
            Assert.Equal(DialogResult.OK, result);
        }

        [Fact]
        public void SetPasswordWindowRefusesTwoDifferentPasswords()
        {
            using (SetPasswordWindow form = new SetPasswordWindow())
            {
                form.Password = "old";
                form.Show();
                // Only the first box is filled, so the empty confirmation does not match and is
                // refused.
                Find<TextBox>(form, "textBox_Password").Text = "new";
                Assert.Equal(new[] { "两次输入的密码不一致，请重新输入!" }, MessageBoxes.Answer(() => Click(form, "button_OK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                Find<TextBox>(form, "textBox_Confirm").Text = "new";
                Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // A matching pair replaces the old password.
                Assert.Equal("new", form.Password);
            }
        }

        private static void Type(KeyPasswordWindow window, string text)
        {
            foreach (char c in text)
            {
                // Characters go straight to the hook handler, as a keyboard hook would deliver
                // them, with no real key events.
                window.Hook_KeyPress(new KeyPressEventArgs(c));
            }
        }

        [Fact]
        public void KeyPasswordWindowAcceptsTheSetPasswordAndRefusesAnother()
        {
            using (KeyPasswordWindow window = new KeyPasswordWindow())
            {
                int unlocked = 0;
                window.UnLockEvent += (s, e) => unlocked++;
                // The array holds every password that unlocks the window.
                window.Password = new[] { "12ab" };
                window.ShowForm();

                // A wrong entry keeps the window open, shows the error and clears the box.
                Type(window, "12x");
                window.Hook_KeyUp(new KeyEventArgs(Keys.Enter));
                Assert.Equal(0, unlocked);
                Assert.True(window.Visible);
                Assert.Equal("密码错误，请重新输入!", Find<Label>(window, "label_Error").Text);
                Assert.Equal("", Find<TextBox>(window, "textBox_Password").Text);

                Type(window, "12abc");
                // Backspace removes the trailing "c", leaving "12ab", which unlocks and hides the
                // window.
                window.Hook_KeyDown(new KeyEventArgs(Keys.Back));
                window.Hook_KeyUp(new KeyEventArgs(Keys.Enter));
                Assert.Equal(1, unlocked);
                Assert.False(window.Visible);

                // Esc closes the window without unlocking; the next opening starts empty.
                window.ShowForm();
                Type(window, "12ab");
                window.Hook_KeyUp(new KeyEventArgs(Keys.Escape));
                Assert.False(window.Visible);
                window.ShowForm();
                Assert.Equal("", Find<TextBox>(window, "textBox_Password").Text);
                Assert.Equal(1, unlocked);
            }
        }

        [Fact]
        public void ToolTipWindowShowsTheTextWhereAskedAndHidesAfterItsTime()
        {
            using (ToolTipWindow tip = new ToolTipWindow())
            {
                // The text is shown at (40, 50), and the last argument sets how long the tip
                // stays.
                tip.Show("按ESC解锁", 40, 50, 100);
                Assert.True(tip.Visible);
                Assert.Equal(new Point(40, 50), tip.Location);
                Assert.Equal("按ESC解锁", Find<Label>(tip, "label_Tip").Text);

                Stopwatch watch = Stopwatch.StartNew();
                // DoEvents lets the tip's own hide run; the loop gives up after 5 s so a tip that
                // never hides fails the test.
                while (tip.Visible && watch.ElapsedMilliseconds < 5000)
                {
                    Application.DoEvents();
                    Thread.Sleep(10);
                }
                Assert.False(tip.Visible);
            }
        }
    }
}
