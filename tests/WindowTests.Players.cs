using System;
using System.IO;
using System.Windows.Forms;
using Nova.MediaItem;
using SelmeTro.Player;
using SelmeTro.UI;
using SelmeTro.UI.NotificationUI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>The control windows that drive the players: they join the test build with the players.</summary>
    [Collection("WinForms")]
    public class ControlWindowTests
    {
        [Fact]
        public void NotificationWindowPlaysTheTypedTextOnTheChosenScreen()
        {
            using (DisplayForm screen1 = new DisplayForm { Text = "LED-1" })
            using (DisplayForm screen2 = new DisplayForm { Text = "LED-2" })
            using (Form_NotificationControl form = new Form_NotificationControl())
            {
                form.NotificationControlUC.InsertScreenForm(0, screen2);
                form.NotificationControlUC.InsertScreenForm(0, screen1);
                Assert.Same(form.NotifyPlayerlist[1], form.NotificationControlUC.NotifyPlayerlist[1]);
                form.Show();
                ComboBox screens = DialogTests.Find<ComboBox>(form, "comboBox_Screen");
                Assert.Equal(new object[] { "LED-1", "LED-2" }, new[] { screens.Items[0], screens.Items[1] });

                Assert.Equal(new[] { "请输入通知内容!" }, MessageBoxes.Answer(() => DialogTests.Click(form, "button_Play")));
                screens.SelectedIndex = 1;
                DialogTests.Find<TextBox>(form, "textBox_Text").Text = "Closing at 18:00";
                DialogTests.Click(form, "button_Play");
                Assert.True(form.NotifyPlayerlist[1].IsPlaying);
                Assert.False(form.NotifyPlayerlist[0].IsPlaying);

                DialogTests.Click(form, "button_Stop");
                Assert.False(form.NotifyPlayerlist[1].IsPlaying);

                form.NotificationControlUC.RemoveAttachedScreenForm(screen1);
                Assert.Single(form.NotifyPlayerlist);
                Assert.Equal("LED-2", screens.Items[0]);
            }
        }

        [Fact]
        public void EmergencyWindowStartsPausesResumesAndStopsAnInsertOnlyWhereAllowed()
        {
            string media = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".png");
            using (System.Drawing.Bitmap bmp = new System.Drawing.Bitmap(4, 4))
            {
                bmp.Save(media);
            }
            using (DisplayForm screen = new DisplayForm { Text = "LED-1" })
            using (EmergencyInsertPlayer player = new EmergencyInsertPlayer(screen))
            using (Form_EmergencyInsertControl form = new Form_EmergencyInsertControl())
            {
                form.AllEmergencyControlUC.InsertEmergencyInsertPlay(0, player, "LED-1");
                form.Show();
                UC_EmergencyPlayControl ctrl = form.AllEmergencyControlUC.EmPlayCtrlUCList[0];
                FileMedia file = new FileMedia { Path = media };
                Assert.False(ctrl.AddAndPlayEmergencyInsert(file, TimeSpan.FromSeconds(10)));
                Assert.False(DialogTests.Find<Button>(ctrl, "button_Start").Enabled);

                form.AllEmergencyControlUC.SetIsCanEmergencyPlay(0, true);
                DialogTests.Find<TextBox>(ctrl, "textBox_MediaPath").Text = media;
                DialogTests.Click(form, "button_Start");
                Assert.Equal(EmergencyPlayState.Playing, player.PlayState);
                DialogTests.Click(form, "button_Pause");
                Assert.Equal(EmergencyPlayState.Pause, player.PlayState);
                DialogTests.Click(form, "button_Resume");
                Assert.Equal(EmergencyPlayState.Playing, player.PlayState);
                DialogTests.Click(form, "button_Stop");
                Assert.Equal(EmergencyPlayState.Stop, player.PlayState);

                form.AllEmergencyControlUC.UpdateScreenName(0, "Hall");
                Assert.Equal("Hall", ctrl.ScreenName);
                form.AllEmergencyControlUC.RemoveEmergencyInsertPlay(player);
                Assert.Empty(form.AllEmergencyControlUC.EmPlayCtrlUCList);
            }
        }
    }
}
