/*
 * Drives the main window through reflection so tests can call its private handlers and read or
 * seed its private fields without clicking through the UI. Call, Get and Set look members up by
 * name on FormMain, and every test first calls SysConfig.LoadDefault because the settings are
 * static and shared by every form. The first test shows the form and pumps messages before reading
 * screen lists and menus. The second never shows its form and calls single private methods one
 * after another on it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using GallaRex;
using Nova.FilePlayers;
using Nova.MediaItem;
using Xunit;

namespace GallaRex.Tests
{
    public class MainWindowTests
    {
        /// <summary>
        /// Takes the first non-public instance method whose name matches and whose parameter count
        /// equals args.Length, so two overloads with the same count are not told apart. First
        /// throws if nothing matches, and an exception thrown inside the method arrives wrapped in
        /// TargetInvocationException.
        /// </summary>
        private static object Call(FormMain form, string method, params object[] args)
        {
            MethodInfo info = typeof(FormMain).GetMethods(BindingFlags.Instance | BindingFlags.NonPublic)
                .First(m => m.Name == method && m.GetParameters().Length == args.Length);
            return info.Invoke(form, args);
        }

        /// <summary>
        /// A misspelt field name makes GetField return null, so the chained GetValue throws
        /// NullReferenceException rather than giving a default; the cast to T throws if the field
        /// holds another type.
        /// </summary>
        private static T Get<T>(FormMain form, string field)
        {
            return (T)typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).GetValue(form);
        }

        /// <summary>
        /// Writes straight into the private field, bypassing whatever the form would normally do to
        /// fill it.
        /// </summary>
        private static void Set(FormMain form, string field, object value)
        {
            typeof(FormMain).GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(form, value);
        }

        [Fact]
        public void StartsWithTheScreensOfTheSettingsAndItsMenus()
        {
            // Defaults are loaded first so screens added by earlier runs are not counted; the two
            // screens added next are the only ones the asserts expect.
            SysConfig.LoadDefault();
            SysConfig.sysData.NotShowTip = true;
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-1" });
            SysConfig.sysData.ScreenList.Add(new ScreenInfo { Name = "LED-2", X = 300 });
            using (FormMain form = new FormMain())
            {
                // Show followed by DoEvents processes the pending window messages, so the fields
                // read below are those of a loaded form.
                form.Show();
                Application.DoEvents();

                // Two screens in the settings give two entries in the display list and two screen
                // forms; the form at index 1 carries the second screen's name as its title.
                Assert.Equal(2, Get<System.Collections.IList>(form, "_dspScreenInfList").Count);
                Assert.Equal("LED-2", Get<List<Form>>(form, "_screenFormList")[1].Text);
                // Five fixed tool items before the user's tools and two after them.
                Assert.Equal(7, Get<ToolStripMenuItem>(form, "toolStripMenuItem_Tools").DropDownItems.Count);
                // Only the presence of an en-US entry is checked, matched by the suffix of its
                // menu text, not the number of languages.
                Assert.Contains(Get<ToolStripMenuItem>(form, "toolStripMenuItem_Language").DropDownItems.Cast<ToolStripItem>(),
                    item => item.Text.EndsWith("(en-US)"));
                form.Close();
            }
        }

        [Fact]
        public void MendedFaultsOfTheMainWindow()
        {
            SysConfig.LoadDefault();
            using (FormMain form = new FormMain())
            {
                // The preview button follows the sign player's state (it was never set).
                Call(form, "InitSignPlayControl", Nova.Players.PlayerState.Playing);
                // Playing disables the button and Paused enables it again, so one call after the
                // other shows the button tracks the passed state both ways.
                Assert.False(Get<ToolStripButton>(form, "toolStripButton_Preview").Enabled);
                Call(form, "InitSignPlayControl", Nova.Players.PlayerState.Paused);
                Assert.True(Get<ToolStripButton>(form, "toolStripButton_Preview").Enabled);

                // Recent files of the professional mode are .plym files.
                SysConfig.sysData.PlayProgramMode = PlayProgramType.PlayProgram;
                SysConfig.sysData.RecentPlaylistFile = new List<string> { "a.plym", "b.pgst" };
                Call(form, "RefreshRecentProgramMenu");
                ToolStripItemCollection recent = Get<ToolStripMenuItem>(form, "toolStripMenuItem_RencentPlyProgram").DropDownItems;
                // The menu text is the stored string itself, with no numbering or path added.
                Assert.Equal(new[] { "a.plym" }, recent.Cast<ToolStripItem>().Select(i => i.Text));

                // The auto-play choice of screen 0 is copied into the other modes' entries.
                AutoPlaylistForScreenInfo dst = new AutoPlaylistForScreenInfo();
                // dst comes fresh from the constructor; IsSelectProgram true proves the value was
                // taken from the source, while IsPlayPreProgram false also matches a default
                // false.
                Call(form, "CopyAutoPlaylistForScreenInfo", dst, new AutoPlaylistForScreenInfo { IsSelectProgram = true, IsPlayPreProgram = false });
                Assert.True(dst.IsSelectProgram);
                Assert.False(dst.IsPlayPreProgram);

                // The "**" mark of a failed MD5 check leaves a media when it starts, not when it stops.
                BasicMedia media = new BasicMedia { BackImagePath = "**back.jpg" };
                MediaInWindowOfPagePlayEventArgs e = new MediaInWindowOfPagePlayEventArgs();
                e.MediaPlayEventArgs = new MediaPlayEventArgs { plyItem = media, plyProcess = SingleMissionProcess.It_Is_Invalid };
                // It_Is_Invalid leaves the mark in place; It_Is_Ready then strips the two leading
                // asterisks, so "**back.jpg" becomes "back.jpg".
                Call(form, "RemoveMd5CheckErrorTagOfMedia", e);
                Assert.Equal("**back.jpg", media.BackImagePath);
                e.MediaPlayEventArgs.plyProcess = SingleMissionProcess.It_Is_Ready;
                Call(form, "RemoveMd5CheckErrorTagOfMedia", e);
                Assert.Equal("back.jpg", media.BackImagePath);

                // A U-disk program plays on a PC whose MAC the list holds, whatever its case.
                string folder = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString());
                Directory.CreateDirectory(folder);
                // The program's temporary folder is created with backslashes turned into forward
                // slashes, alongside the target folder, before the list is saved.
                Directory.CreateDirectory(SysConfigData.TEMPORARY_PATH.Replace('\\', '/'));
                // The saved list holds upper-case hex and the machine list lower case, so the
                // first check passes only if the comparison ignores case; changing the last byte
                // from 5f to 60 makes the second check fail.
                Call(form, "SaveMacListToFile", folder + "/authr.cng", new List<string> { "0A-1B-2C-3D-4E-5F" });
                Set(form, "_curMacAddrList", new List<string> { "0a-1b-2c-3d-4e-5f" });
                Assert.True((bool)Call(form, "IsComputerAuthoredInMacFile", folder + "/authr.cng"));
                Set(form, "_curMacAddrList", new List<string> { "0a-1b-2c-3d-4e-60" });
                Assert.False((bool)Call(form, "IsComputerAuthoredInMacFile", folder + "/authr.cng"));
            }
        }
    }
}
