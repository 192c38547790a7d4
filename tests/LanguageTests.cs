/*
 * Checks how language files translate forms. WriteLangFile builds a .resources file of
 * "Section.Key" entries, and MultiLanguageUtils.UpdateLanguage applies the section named after the
 * form to its title and controls. ReadLanguageResource loads another section into a Hashtable read
 * through GetLangText. A key missing from the file, or a missing file, leaves the built-in text.
 */
using System;
using System.Collections;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using GallaRex;
using Nova.Resource.Language;
using SelmeTro.Common;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>
    /// xUnit does not run tests of one collection in parallel, so this form is not built beside
    /// other tests in the WinForms collection.
    /// </summary>
    [Collection("WinForms")]
    public class LanguageTests
    {
        /// <summary>Writes a language file as the build's resgen step does: "Section.Key" = text.</summary>
        internal static string WriteLangFile(params string[] entries)
        {
            // A random name in the temp folder keeps each call's file apart.
            string path = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".resources");
            using (ResourceWriter writer = new ResourceWriter(path))
            {
                // Entries come in pairs, key then text; an odd count throws at entries[i + 1].
                for (int i = 0; i < entries.Length; i += 2)
                {
                    writer.AddResource(entries[i], entries[i + 1]);
                }
            }
            return path;
        }

        [Fact]
        public void ALanguageFileTranslatesAFormAndAMissingKeyKeepsTheBuiltInText()
        {
            // button_Cancel has no key here, so it keeps its built-in text.
            string english = WriteLangFile(
                "Form_RestartSetting.Form_RestartSetting", "Restart settings",
                "Form_RestartSetting.checkBox_RestartSomeTime", "Restart at time",
                "Form_RestartSetting.button_OK", "OK",
                "Form_RestartSetting_Info.SaveFailed", "Save failed!");
            // This file has only a key of another section, so nothing in it applies to the form.
            string chinese = WriteLangFile("Other.button_OK", "x");
            using (Form_RestartSetting form = new Form_RestartSetting())
            {
                MultiLanguageUtils.UpdateLanguage(english, form);
                Assert.Equal("Restart settings", form.Text);
                Assert.Equal("Restart at time", form.Controls["checkBox_RestartSomeTime"].Text);
                Assert.Equal("OK", form.Controls["button_OK"].Text);
                Assert.Equal("取消", form.Controls["button_Cancel"].Text);

                // Another language without these keys (or no file at all) brings the built-in texts back.
                MultiLanguageUtils.UpdateLanguage(chinese, form);
                Assert.Equal("播放参数设置", form.Text);
                Assert.Equal("确定", form.Controls["button_OK"].Text);
                MultiLanguageUtils.UpdateLanguage(english, form);
                // After English was applied again, a path that does not exist also brings back the
                // built-in texts.
                MultiLanguageUtils.UpdateLanguage(english + ".missing", form);
                Assert.Equal("定时重启软件", form.Controls["checkBox_RestartSomeTime"].Text);
            }

            Hashtable info = null;
            // Loads only the Form_RestartSetting_Info section into info; GetLangText falls back to
            // the given default for an absent key or a null table.
            MultiLanguageUtils.ReadLanguageResource(english, "Form_RestartSetting_Info", ref info);
            Assert.Equal("Save failed!", info.GetLangText("SaveFailed", "保存失败!"));
            Assert.Equal("保存成功", ResourceFromHashtable.GetLangText(info, "SaveSuccess", "保存成功"));
            Assert.Equal("保存成功", ResourceFromHashtable.GetLangText(null, "SaveSuccess", "保存成功"));
        }
    }
}
