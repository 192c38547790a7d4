/*
 * Tests Form_ExportToUDisk with a temporary folder as the disk. OK is refused while no MAC address
 * is listed. Addresses are added through the Form_AddMac dialog, a repeat of an existing address
 * is refused in a message box, and the final OK returns the disk, the folder and the addresses in
 * the order they were added.
 */
using System.IO;
using System.Windows.Forms;
using GallaRex;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Windows that open FormMain-dependent dialogs: they join the test build with FormMain.</summary>
    [Collection("WinForms")]
    public class WindowWithFormMainTests
    {
        [Fact]
        public void ExportToUDiskReturnsTheMacsAddedThroughAddMacAndRefusesAnEmptyList()
        {
            using (Form_ExportToUDisk form = new Form_ExportToUDisk())
            {
                form.Show();
                ComboBox disks = DialogTests.Find<ComboBox>(form, "comboBox_Disk");
                // A temporary folder serves as the disk, so no removable drive is needed.
                disks.Items.Add(Path.GetTempPath());
                disks.SelectedIndex = disks.Items.Count - 1;
                Assert.Equal(new[] { "请添加允许播放的电脑的MAC地址!" }, MessageBoxes.Answer(() => DialogTests.Click(form, "button_OK")));

                foreach (string part in new[] { "0a", "1b" })
                {
                    // Modal.Answer clicks the button and handles the dialog it opens; all six
                    // parts get the same two hex digits.
                    Modal.Answer(() => DialogTests.Click(form, "button_AddMac"), addMac =>
                    {
                        for (int i = 1; i <= 6; i++)
                        {
                            DialogTests.Find<TextBox>(addMac, "textBox_Part" + i).Text = part;
                        }
                        DialogTests.Click(addMac, "button_OK");
                    });
                }
                // The same address again is refused.
                string refusal = null;
                Modal.Answer(() => DialogTests.Click(form, "button_AddMac"), addMac =>
                {
                    // The callback runs for each modal that opens: first the address dialog, then
                    // the refusal box.
                    if (addMac is Form_AddMac)
                    {
                        for (int i = 1; i <= 6; i++)
                        {
                            DialogTests.Find<TextBox>(addMac, "textBox_Part" + i).Text = "0A";
                        }
                        DialogTests.Click(addMac, "button_OK");
                    }
                    else
                    {
                        refusal = addMac.Controls["label_Text"].Text;
                        // Closing the refusal box with OK lets the click return.
                        addMac.DialogResult = DialogResult.OK;
                    }
                });
                Assert.Equal("该MAC地址已在列表中!", refusal);

                DialogTests.Click(form, "button_OK");
                Assert.Equal(DialogResult.OK, form.DialogResult);
                // Lower-case input is stored in upper case and joined with dashes, which is also
                // why "0A" counted as a repeat of "0a".
                Assert.Equal(new[] { "0A-0A-0A-0A-0A-0A", "1B-1B-1B-1B-1B-1B" }, form.MACList);
                // The disk name comes back without its trailing separator.
                Assert.Equal(Path.GetTempPath().TrimEnd('/', '\\'), form.DiskName);
                Assert.Equal("PlayProgram", form.DiskFolder);
            }
        }
    }
}
