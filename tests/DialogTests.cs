using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using GallaRex;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>Answers the message boxes that an action shows and keeps their texts.</summary>
    internal static class MessageBoxes
    {
        public static List<string> Answer(Action action, DialogResult answer = DialogResult.OK)
        {
            List<string> texts = new List<string>();
            using (Timer timer = new Timer())
            {
                timer.Interval = 30;
                timer.Tick += (s, e) =>
                {
                    foreach (Form box in Application.OpenForms.Cast<Form>().Where(f => f.GetType().Name == "CustomMessageBoxForm" && f.Visible).ToList())
                    {
                        texts.Add(box.Controls["label_Text"].Text);
                        box.DialogResult = answer;
                    }
                };
                timer.Start();
                action();
            }
            return texts;
        }
    }

    public class DialogTests
    {
        private static void Click(Form form, string buttonName)
        {
            ((Button)form.Controls.Find(buttonName, true)[0]).PerformClick();
        }

        [Fact]
        public void SetFileNameRefusesAnEmptyNameAndAnExistingFile()
        {
            string dir = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(dir);
            File.WriteAllText(Path.Combine(dir, "a.plym"), "");
            using (Form_SetFileName form = new Form_SetFileName())
            {
                form.SpecificDir = dir;
                form.FileExtension = ".plym";
                form.Show();
                TextBox name = (TextBox)form.Controls["textBox_FileName"];

                Assert.Equal(new[] { "请输入文件名称!" }, MessageBoxes.Answer(() => Click(form, "buttonOK")));
                name.Text = "a";
                Assert.Equal(new[] { "目录下已存在同名文件，请重新输入文件名称!" }, MessageBoxes.Answer(() => Click(form, "buttonOK")));
                Assert.NotEqual(DialogResult.OK, form.DialogResult);

                name.Text = "b";
                Assert.Empty(MessageBoxes.Answer(() => Click(form, "buttonOK")));
                Assert.Equal(DialogResult.OK, form.DialogResult);
                Assert.Equal(Path.Combine(dir, "b.plym"), form.FileFullName.Replace('\\', '/'));
            }
        }
    }
}
