/*
 * Exercises the program editors, UC_PlayProgram in list and program mode and UC_PlayList for sign
 * programs, through save-and-reopen cycles. Media files are added, the program is saved, a new
 * editor loads the file, and the test checks the loaded structure and the changed and on-disk
 * flags. Every test adds the same two media, the first at its default 10 seconds and the second
 * set to 25, so 35 seconds appears in the segment and schedule checks. xUnit builds a new instance
 * per test, so each test gets its own DisplayForm, which all of that test's editors share and
 * Dispose releases.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Nova.MediaItem;
using Nova.Xml.Files;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    public class EditorTests : TempFolderTests, IDisposable
    {
        private readonly DisplayForm _displayForm = new DisplayForm();

        /// <summary>
        /// Hides the base Dispose, but because the class lists IDisposable again, xUnit's call
        /// through the interface reaches this method, which frees the form and then runs the base
        /// cleanup.
        /// </summary>
        public new void Dispose()
        {
            this._displayForm.Dispose();
            base.Dispose();
        }

        /// <summary>
        /// Writes two three-byte files whose contents differ, which is why their MD5 codes differ
        /// later. The bytes are not real media, and the editors are expected to accept them anyway.
        /// </summary>
        private string[] MediaFiles()
        {
            string picture = this.FilePath("a.jpg");
            string video = this.FilePath("b.avi");
            File.WriteAllBytes(picture, new byte[] { 1, 2, 3 });
            File.WriteAllBytes(video, new byte[] { 4, 5, 6 });
            return new[] { picture, video };
        }

        /// <summary>
        /// 加入两个媒体，第二个改为25秒
        /// </summary>
        private static void AddTwoMedia(UC_SelectFiles mediaEditor, string[] files)
        {
            // AddMediaFiles returns how many files were added. Selecting index 1 first makes only
            // the second media take the 25 seconds.
            Assert.Equal(2, mediaEditor.AddMediaFiles(files));
            mediaEditor.SelectMedia(1);
            mediaEditor.SetSelectedMediaDuration(TimeSpan.FromSeconds(25));
        }

        private static void AssertTwoMedia(List<BasicMedia> mediaList, string[] files)
        {
            Assert.Equal(2, mediaList.Count);
            Assert.Equal(files[0], ((FileMedia)mediaList[0]).Path);
            Assert.Equal(files[1], ((FileMedia)mediaList[1]).Path);
            // The first media keeps the default 10 seconds.
            Assert.Equal(TimeSpan.FromSeconds(10), mediaList[0].PlayDuration.TimeSpan);
            Assert.Equal(TimeSpan.FromSeconds(25), mediaList[1].PlayDuration.TimeSpan);
        }

        [Fact]
        public void PlayListEditorSavesAndReopensItsMediaAndTracksChanges()
        {
            string[] files = this.MediaFiles();
            string fileName = this.FilePath("list.pgst");
            using (UC_PlayProgram editor = new UC_PlayProgram(0, PlayProgramUIMode.PlayList, this._displayForm))
            {
                // A new editor starts unchanged. Adding media marks it changed, and a successful
                // save clears the mark and records the file path as its name.
                Assert.False(editor.IsPlayProgramChanged);
                AddTwoMedia(editor.MediaEditor, files);
                Assert.True(editor.IsPlayProgramChanged);
                Assert.True(editor.SavePlayProgram(fileName, false));
                Assert.False(editor.IsPlayProgramChanged);
                Assert.True(editor.IsPlayProgramOnDisk);
                Assert.Equal(fileName, editor.PlayProgramName);
            }
            // 常规节目单文件
            Assert.NotNull(PlaylistData.Load(fileName));

            using (UC_PlayProgram editor = new UC_PlayProgram(0, PlayProgramUIMode.PlayList, this._displayForm))
            {
                Assert.True(editor.LoadPlayProgram(fileName));
                Assert.False(editor.IsPlayProgramChanged);
                // A play list keeps its media in the first window of the first page of the first
                // entry.
                AssertTwoMedia(editor.PlayProgramData[0].PageList[0].WindowList[0].MediaList, files);
                editor.MediaEditor.SelectMedia(0);
                // Removing a media after a load marks the editor changed again.
                editor.MediaEditor.RemoveSelectedMedia();
                Assert.True(editor.IsPlayProgramChanged);
            }
        }

        [Fact]
        public void ProgramEditorSavesItsSegmentsWithMd5CodesAndReopensThem()
        {
            string[] files = this.MediaFiles();
            string fileName = this.FilePath("program.plym");
            using (UC_PlayProgram editor = new UC_PlayProgram(0, PlayProgramUIMode.PlayProgram, this._displayForm))
            {
                // AddSegment gives a second segment, and SelectPage(1, 0) puts the media on that
                // segment's first page, leaving segment 0 empty. Saving with true is expected to
                // store an MD5 code in each media.
                editor.AddSegment();
                editor.SelectPage(1, 0);
                AddTwoMedia(editor.MediaEditor, files);
                Assert.True(editor.SavePlayProgram(fileName, true));
                Assert.False(editor.IsPlayProgramChanged);
            }

            using (UC_PlayProgram editor = new UC_PlayProgram(1, PlayProgramUIMode.PlayProgram, this._displayForm))
            {
                Assert.True(editor.LoadPlayProgram(fileName));
                Assert.Equal(2, editor.PlayProgramData.Count);
                Assert.False(editor.PlayProgramData[0].PageList.Exists(p => p.WindowList[0].MediaList.Count > 0));
                List<BasicMedia> mediaList = editor.PlayProgramData[1].PageList[0].WindowList[0].MediaList;
                AssertTwoMedia(mediaList, files);
                // 每个媒体带有其文件的MD5校验码
                Assert.True(SelmeTro.Codec.MediaMd5Caculator.IsMd5CodeMatch(mediaList[0], false, ""));
                // CustomObjString is non-empty for each media and differs between the two files,
                // whose bytes differ.
                Assert.NotEqual("", mediaList[0].CustomObjString);
                Assert.NotEqual(mediaList[0].CustomObjString, mediaList[1].CustomObjString);

                TimeSpan segmentTime = TimeSpan.Zero;
                // Segment 1 returns 0 with 10 + 25 = 35 seconds; segment 2 does not exist and
                // returns -1.
                Assert.Equal(0, editor.GetTimeSegmentTime(1, ref segmentTime));
                Assert.Equal(TimeSpan.FromSeconds(35), segmentTime);
                Assert.Equal(-1, editor.GetTimeSegmentTime(2, ref segmentTime));
            }
        }

        [Fact]
        public void SignEditorSavesAndReopensItsPagesAndTracksChanges()
        {
            string[] files = this.MediaFiles();
            string fileName = this.FilePath("sign.splym");
            using (UC_PlayList editor = new UC_PlayList(this._displayForm, true))
            {
                // AddPage makes a second page and the media go onto it, so page 0 stays empty in
                // the saved file.
                editor.AddPage();
                AddTwoMedia(editor.MediaEditor, files);
                Assert.True(editor.SavePlayProgram(fileName, false));
                Assert.False(editor.IsPlayProgramChanged);
            }

            using (UC_PlayList editor = new UC_PlayList(this._displayForm, true))
            {
                Assert.True(editor.LoadPlayProgram(fileName));
                // The file is also read directly with SignPlayProgramFile.Load, to check what was
                // written apart from the editor.
                SignPlayProgramFile program = SignPlayProgramFile.Load(fileName);
                Assert.Equal(2, program.PageList.Count);
                Assert.Empty(program.PageList[0].WindowList[0].MediaList);
                AssertTwoMedia(program.PageList[1].WindowList[0].MediaList, files);
                Assert.True(editor.IsPlayProgramHasMedia());
                editor.SelectPage(0);
                // Removing a page marks the editor changed.
                editor.RemoveSelectedPage();
                Assert.True(editor.IsPlayProgramChanged);
            }
        }

        [Fact]
        public void ScheduleViewListsWhenEachPageOfASignProgramStarts()
        {
            string[] files = this.MediaFiles();
            string fileName = this.FilePath("schedule.splym");
            using (UC_PlayList editor = new UC_PlayList(this._displayForm, true))
            using (UC_ViewSchule view = new UC_ViewSchule())
            {
                // The two media go on the first page (35 seconds); then a second page gets one
                // media at the default 10 seconds.
                AddTwoMedia(editor.MediaEditor, files);
                editor.AddPage();
                editor.MediaEditor.AddMediaFiles(new[] { files[0] });
                editor.SavePlayProgram(fileName, false);

                // The jpg path is refused and the saved sign program accepted.
                Assert.False(view.ShowSchedule(files[0]));
                Assert.True(view.ShowSchedule(fileName));
                ListView schedule = (ListView)view.Controls["listView_Schedule"];
                Assert.Equal(2, schedule.Items.Count);
                // There is one row per page. The second page's row shows 00:00:35, the first
                // page's 10 + 25 seconds, and 00:00:10, the length of its one media.
                Assert.Equal("00:00:35", schedule.Items[1].SubItems[1].Text);
                Assert.Equal("00:00:10", schedule.Items[1].SubItems[2].Text);
            }
        }

        [Fact]
        public void ProgramFromAnotherFolderPlaysItsMediaFromTheMediaFolder()
        {
            string[] files = this.MediaFiles();
            string fileName = this.FilePath("udisk.plym");
            using (UC_PlayProgram editor = new UC_PlayProgram(0, PlayProgramUIMode.PlayProgram, this._displayForm))
            {
                AddTwoMedia(editor.MediaEditor, files);
                editor.SavePlayProgram(fileName, false);

                // Loading with true and a folder makes media paths point into that folder, keeping
                // each file name: the second media's path becomes E:\Media\b.avi.
                Assert.True(editor.LoadPlayProgram(fileName, true, @"E:\Media"));
                FileMedia media = (FileMedia)editor.PlayProgramData[0].PageList[0].WindowList[0].MediaList[1];
                Assert.Equal(Path.Combine(@"E:\Media", "b.avi"), media.Path);
                Assert.True(editor.IsPlayProgramOnDisk);
            }
        }

        [Fact]
        public void FailedLoadKeepsTheCurrentProgram()
        {
            string[] files = this.MediaFiles();
            using (UC_PlayProgram editor = new UC_PlayProgram(0, PlayProgramUIMode.PlayProgram, this._displayForm))
            using (UC_PlayList signEditor = new UC_PlayList(this._displayForm, true))
            {
                AddTwoMedia(editor.MediaEditor, files);
                // A jpg is not a program file and the sign file does not exist, so both loads
                // fail. The unsaved two-media program stays, still changed and not on disk.
                Assert.False(editor.LoadPlayProgram(files[0]));
                Assert.False(signEditor.LoadPlayProgram(this.FilePath("missing.splym")));
                Assert.True(editor.IsPlayProgramChanged);
                Assert.False(editor.IsPlayProgramOnDisk);
                Assert.Equal(2, editor.PlayProgramData[0].PageList[0].WindowList[0].MediaList.Count);
            }
        }

        [Fact]
        public void EditorToolbarIsIgnoredWhileTheMenuPausesIt()
        {
            using (UC_PlayList editor = new UC_PlayList(this._displayForm, true))
            {
                MenuToolStripClicker clicker = new MenuToolStripClicker();
                editor.ToolStripClicker = clicker;
                ToolStrip toolStrip = (ToolStrip)editor.Controls["toolStrip_Edit"];

                // With IsPauseDeal set, the Add Page button is ignored and nothing changes; once
                // cleared, the same click adds a page and marks the editor changed.
                clicker.IsPauseDeal = true;
                toolStrip.Items["toolStripButton_AddPage"].PerformClick();
                Assert.False(editor.IsPlayProgramChanged);

                clicker.IsPauseDeal = false;
                toolStrip.Items["toolStripButton_AddPage"].PerformClick();
                Assert.True(editor.IsPlayProgramChanged);
            }
        }

        [Fact]
        public void EditorsRefuseToPlayWithoutMediaAndPlayUntilStopped()
        {
            string[] files = this.MediaFiles();
            using (UC_PlayProgram editor = new UC_PlayProgram(0, PlayProgramUIMode.PlayList, this._displayForm))
            using (UC_PlayList signEditor = new UC_PlayList(this._displayForm, true))
            {
                // Both editors are driven through IPlayProgramEditor; an empty program refuses to
                // start and does not report playing.
                foreach (IPlayProgramEditor playEditor in new IPlayProgramEditor[] { editor, signEditor })
                {
                    Assert.True(playEditor.IsPlayProgramEmtpy());
                    Assert.False(playEditor.StartPlay());
                    Assert.False(playEditor.IsPlaying);
                }

                AddTwoMedia(editor.MediaEditor, files);
                AddTwoMedia(signEditor.MediaEditor, files);
                foreach (IPlayProgramEditor playEditor in new IPlayProgramEditor[] { editor, signEditor })
                {
                    // With media, StartPlay succeeds and StopPlay ends playing.
                    Assert.True(playEditor.StartPlay());
                    Assert.True(playEditor.IsPlaying);
                    playEditor.StopPlay();
                    Assert.False(playEditor.IsPlaying);
                }
                editor.DisposeResource();
                signEditor.DisposeResource();
            }
        }
    }
}
