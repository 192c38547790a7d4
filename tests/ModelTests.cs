using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using Nova.MediaItem;
using Nova.Xml.Files;
using Xunit;

namespace GallaRex.Tests
{
    public class PlayProgramFileTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N"));

        public PlayProgramFileTests()
        {
            Directory.CreateDirectory(this._dir);
        }

        public void Dispose()
        {
            Directory.Delete(this._dir, true);
        }

        private string FilePath(string name)
        {
            return Path.Combine(this._dir, name);
        }

        internal static PageInfoOfPlaylist SamplePage(string name)
        {
            PageInfoOfPlaylist page = new PageInfoOfPlaylist();
            page.PageProperty.Name = name;
            page.PageProperty.PagePlayType = PagePlayType.LengthOfTime;
            page.PageProperty.Duration = TimeSpan.FromSeconds(95);
            page.PageProperty.BackgroundImagePath = @"C:\media\back.jpg";
            page.PageProperty.BackMusicList.Add(@"C:\media\song.mp3");

            WindowInfoOfPlaylist window = new WindowInfoOfPlaylist();
            window.Name = "win1";
            window.Region = new Rectangle(10, 20, 320, 240);
            StaticFileMedia picture = new StaticFileMedia { Name = "pic", Path = @"C:\media\a.jpg", MusicPath = @"C:\media\m.mp3" };
            picture.PlayDuration.TimeSpan = TimeSpan.FromSeconds(12);
            window.MediaList.Add(picture);
            window.MediaList.Add(new URLMedia { Name = "web", UrlAddress = "http://example.invalid/a.png" });
            DataBaseMedia db = new DataBaseMedia { Name = "db", IsFileDataBase = true, Path = @"C:\media\d.mdb" };
            db.DbConnectionInfo.DBFilePath = @"C:\media\d.mdb";
            db.DbConnectionInfo.ConnectionString = @"Data Source=C:\media\d.mdb";
            window.MediaList.Add(db);
            page.WindowList.Add(window);
            page.WindowList.Add(new WindowInfoOfPlaylist { Name = "win2", Region = new Rectangle(0, 0, 64, 32) });
            return page;
        }

        internal static void AssertSamplePage(PageInfoOfPlaylist page, string name)
        {
            Assert.Equal(name, page.PageProperty.Name);
            Assert.Equal(PagePlayType.LengthOfTime, page.PageProperty.PagePlayType);
            Assert.Equal(TimeSpan.FromSeconds(95), page.PageProperty.Duration);
            Assert.Equal(@"C:\media\back.jpg", page.PageProperty.BackgroundImagePath);
            Assert.Equal(new[] { @"C:\media\song.mp3" }, page.PageProperty.BackMusicList);
            Assert.Equal(2, page.WindowList.Count);
            Assert.Equal("win1", page.WindowList[0].Name);
            Assert.Equal(new Rectangle(10, 20, 320, 240), page.WindowList[0].Region);
            Assert.Equal(new Rectangle(0, 0, 64, 32), page.WindowList[1].Region);
            Assert.Empty(page.WindowList[1].MediaList);
            List<BasicMedia> media = page.WindowList[0].MediaList;
            Assert.Equal(3, media.Count);
            StaticFileMedia picture = Assert.IsType<StaticFileMedia>(media[0]);
            Assert.Equal(@"C:\media\a.jpg", picture.Path);
            Assert.Equal(@"C:\media\m.mp3", picture.MusicPath);
            Assert.Equal(TimeSpan.FromSeconds(12), picture.PlayDuration.TimeSpan);
            URLMedia web = Assert.IsType<URLMedia>(media[1]);
            Assert.Equal(MediaType.WEBIMAGE, web.Type);
            Assert.Equal("http://example.invalid/a.png", web.UrlAddress);
            DataBaseMedia db = Assert.IsType<DataBaseMedia>(media[2]);
            Assert.Equal(MediaType.DATABASE, db.Type);
            Assert.True(db.IsFileDataBase);
            Assert.Equal(@"Data Source=C:\media\d.mdb", db.DbConnectionInfo.ConnectionString);
        }

        [Fact]
        public void EachProgramFileTypeSavedAndLoadedGivesTheSamePagesWindowsAndMedia()
        {
            PlaylistData playlist = new PlaylistData { Name = "regular", GlobalPage = SamplePage("global") };
            playlist.PageList.Add(SamplePage("p1"));
            Assert.True(playlist.Save(this.FilePath("a.pgst")));
            PlaylistData loadedPlaylist = PlaylistData.Load(this.FilePath("a.pgst"));
            Assert.Equal("regular", loadedPlaylist.Name);
            AssertSamplePage(loadedPlaylist.GlobalPage, "global");
            AssertSamplePage(Assert.Single(loadedPlaylist.PageList), "p1");

            PlayProgramFile program = new PlayProgramFile();
            program.TimedPlaylistList.Add(new TimedPlaylistData(playlist,
                new TimeSegmentInfoOfPlaylist(new TimeSpan(8, 0, 0), new TimeSpan(1, 0, 0, 0))));
            program.TimedPlaylistList.Add(new TimedPlaylistData(new PlaylistData { Name = "insert" },
                new InsertTimeInfoOfPlaylist { StartTime = new DateTime(2030, 1, 2, 3, 4, 5), StopTime = new DateTime(2030, 1, 2, 4, 0, 0) }));
            Assert.True(program.Save(this.FilePath("b.plym")));
            PlayProgramFile loadedProgram = PlayProgramFile.Load(this.FilePath("b.plym"));
            Assert.Equal(2, loadedProgram.TimedPlaylistList.Count);
            TimeSegmentInfoOfPlaylist segment = Assert.IsType<TimeSegmentInfoOfPlaylist>(loadedProgram.TimedPlaylistList[0].TimeInf);
            Assert.Equal(new TimeSpan(8, 0, 0), segment.StartTime);
            Assert.Equal(TimeSpan.FromDays(1), segment.StopTime);
            AssertSamplePage(loadedProgram.TimedPlaylistList[0].PageList[0], "p1");
            InsertTimeInfoOfPlaylist insert = Assert.IsType<InsertTimeInfoOfPlaylist>(loadedProgram.TimedPlaylistList[1].TimeInf);
            Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5), insert.StartTime);
            Assert.Equal("insert", loadedProgram.TimedPlaylistList[1].Name);

            SignPlayProgramFile sign = new SignPlayProgramFile { Name = "sign" };
            sign.PageList.Add(SamplePage("s1"));
            Assert.True(sign.Save(this.FilePath("c.splym")));
            AssertSamplePage(Assert.Single(SignPlayProgramFile.Load(this.FilePath("c.splym")).PageList), "s1");

            // A file of another type or a damaged file does not load.
            Assert.Null(PlayProgramFile.Load(this.FilePath("a.pgst")));
            File.WriteAllText(this.FilePath("d.plym"), "<PlayProgram><TimedPlaylistList>");
            Assert.Null(PlayProgramFile.Load(this.FilePath("d.plym")));
        }
    }
}
