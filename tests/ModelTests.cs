/*
 * Round-trips the program's file formats through a private temporary folder for each test.
 * Playlists, timed play programs and sign programs are saved, loaded and compared field by field;
 * old playlist and schedule files are converted; play logs are appended, cut short and repaired;
 * media and page checksums are computed, rechecked and made to fail. TempFolderTests creates the
 * folder in its constructor and deletes it in Dispose, which xUnit calls after each test because
 * it builds a new instance per test. SamplePage and AssertSamplePage are a pair: every value one
 * sets the other checks, so a change to one must be made in both.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using Nova.MediaItem;
using Nova.Xml;
using Nova.Xml.Files;
using SelmeTro.Codec;
using Xunit;

namespace GallaRex.Tests
{
    public abstract class TempFolderTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits without dashes, so every instance, and so every test,
        /// gets a folder of its own.
        /// </summary>
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "model-" + Guid.NewGuid().ToString("N"));

        protected TempFolderTests()
        {
            Directory.CreateDirectory(this._dir);
        }

        public void Dispose()
        {
            // true deletes the folder together with everything the test wrote into it; a file the
            // test still holds open would make this throw.
            Directory.Delete(this._dir, true);
        }

        protected string FilePath(string name)
        {
            return Path.Combine(this._dir, name);
        }
    }

    public class PlayProgramFileTests : TempFolderTests
    {

        /// <summary>
        /// Builds one page with a 95-second timed duration, a background, one background song and
        /// two windows. The first window holds three different BasicMedia subclasses, and the
        /// second window has no media at all. A round trip must therefore keep the subclasses apart
        /// and keep an empty MediaList.
        /// </summary>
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
            // No Type is set on the URL or database media here, yet the loaded copies are expected
            // to report WEBIMAGE and DATABASE.
            window.MediaList.Add(new URLMedia { Name = "web", UrlAddress = "http://example.invalid/a.png" });
            DataBaseMedia db = new DataBaseMedia { Name = "db", IsFileDataBase = true, Path = @"C:\media\d.mdb" };
            db.DbConnectionInfo.DBFilePath = @"C:\media\d.mdb";
            // Both DbConnectionInfo fields are set, but only ConnectionString is checked after
            // loading.
            db.DbConnectionInfo.ConnectionString = @"Data Source=C:\media\d.mdb";
            window.MediaList.Add(db);
            page.WindowList.Add(window);
            page.WindowList.Add(new WindowInfoOfPlaylist { Name = "win2", Region = new Rectangle(0, 0, 64, 32) });
            return page;
        }

        /// <summary>
        /// Checks order as well as values: window 0 must be win1 and its media must come back as
        /// picture, URL, database.
        /// </summary>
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
            // Assert.IsType requires the exact class, so a media loaded back as a base or derived
            // type fails here, and the typed result lets the subclass fields be read.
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
            // The same sample fills both the global page and the single normal page, with
            // different names so the asserts can tell them apart.
            PlaylistData playlist = new PlaylistData { Name = "regular", GlobalPage = SamplePage("global") };
            playlist.PageList.Add(SamplePage("p1"));
            Assert.True(playlist.Save(this.FilePath("a.pgst")));
            PlaylistData loadedPlaylist = PlaylistData.Load(this.FilePath("a.pgst"));
            Assert.Equal("regular", loadedPlaylist.Name);
            AssertSamplePage(loadedPlaylist.GlobalPage, "global");
            AssertSamplePage(Assert.Single(loadedPlaylist.PageList), "p1");

            PlayProgramFile program = new PlayProgramFile();
            // new TimeSpan(1, 0, 0, 0) is one whole day, so this segment runs from 08:00 to the
            // end of the day and is stored as 24:00, not 00:00.
            program.TimedPlaylistList.Add(new TimedPlaylistData(playlist,
                new TimeSegmentInfoOfPlaylist(new TimeSpan(8, 0, 0), new TimeSpan(1, 0, 0, 0))));
            // The second entry is timed by absolute start and stop dates instead of a daily
            // segment, so TimeInf must come back as the matching subtype.
            program.TimedPlaylistList.Add(new TimedPlaylistData(new PlaylistData { Name = "insert" },
                new InsertTimeInfoOfPlaylist { StartTime = new DateTime(2030, 1, 2, 3, 4, 5), StopTime = new DateTime(2030, 1, 2, 4, 0, 0) }));
            Assert.True(program.Save(this.FilePath("b.plym")));
            PlayProgramFile loadedProgram = PlayProgramFile.Load(this.FilePath("b.plym"));
            Assert.Equal(2, loadedProgram.TimedPlaylistList.Count);
            TimeSegmentInfoOfPlaylist segment = Assert.IsType<TimeSegmentInfoOfPlaylist>(loadedProgram.TimedPlaylistList[0].TimeInf);
            Assert.Equal(new TimeSpan(8, 0, 0), segment.StartTime);
            Assert.Equal(TimeSpan.FromDays(1), segment.StopTime);
            // The first timed playlist keeps the pages of the playlist above; only its page p1 is
            // checked, not its global page.
            AssertSamplePage(loadedProgram.TimedPlaylistList[0].PageList[0], "p1");
            InsertTimeInfoOfPlaylist insert = Assert.IsType<InsertTimeInfoOfPlaylist>(loadedProgram.TimedPlaylistList[1].TimeInf);
            Assert.Equal(new DateTime(2030, 1, 2, 3, 4, 5), insert.StartTime);
            Assert.Equal("insert", loadedProgram.TimedPlaylistList[1].Name);

            SignPlayProgramFile sign = new SignPlayProgramFile { Name = "sign" };
            sign.PageList.Add(SamplePage("s1"));
            Assert.True(sign.Save(this.FilePath("c.splym")));
            // The sign program is saved with the .splym extension, checked after loading through
            // its single page.
            AssertSamplePage(Assert.Single(SignPlayProgramFile.Load(this.FilePath("c.splym")).PageList), "s1");

            // A file of another type or a damaged file does not load.
            Assert.Null(PlayProgramFile.Load(this.FilePath("a.pgst")));
            // The root element is opened and never closed, so reading the file as XML fails and
            // Load returns null instead of throwing.
            File.WriteAllText(this.FilePath("d.plym"), "<PlayProgram><TimedPlaylistList>");
            Assert.Null(PlayProgramFile.Load(this.FilePath("d.plym")));
        }

        [Fact]
        public void OldPgstAndSchConvertToAPlayProgram()
        {
            PlaylistData playlist = new PlaylistData();
            playlist.PageList.Add(SamplePage("p1"));
            Assert.True(playlist.Save(this.FilePath("morning.pgst")));
            // A lone playlist becomes one all-day entry from zero to one day, named after the file
            // name without its extension ("morning").
            Assert.True(SelmeTro.UI.UC_PlayProgram.PgstToPlayProgram(this.FilePath("morning.pgst"), this.FilePath("a.plym")));
            TimedPlaylistData allDay = Assert.Single(PlayProgramFile.Load(this.FilePath("a.plym")).TimedPlaylistList);
            Assert.Equal("morning", allDay.Name);
            TimeSegmentInfoOfPlaylist segment = Assert.IsType<TimeSegmentInfoOfPlaylist>(allDay.TimeInf);
            Assert.Equal(TimeSpan.Zero, segment.StartTime);
            Assert.Equal(TimeSpan.FromDays(1), segment.StopTime);
            AssertSamplePage(allDay.PageList[0], "p1");

            // The schedule names its playlists relative to its own folder; each screen has its own items.
            ScheduleFile schedule = new ScheduleFile();
            // Screen 0 is present but has no items; screen 1 names the same playlist once relative
            // to the schedule's folder and once by full path.
            schedule.ScreenList.Add(new ScreenScheduleInfo { ScreenIndex = 0 });
            ScreenScheduleInfo screen1 = new ScreenScheduleInfo { ScreenIndex = 1 };
            screen1.ItemList.Add(new ScheduleItemInfo { PlaylistFile = "morning.pgst", StartTime = new TimeSpan(6, 0, 0), StopTime = new TimeSpan(12, 0, 0) });
            screen1.ItemList.Add(new ScheduleItemInfo { PlaylistFile = this.FilePath("morning.pgst"), StartTime = new TimeSpan(18, 0, 0), StopTime = new TimeSpan(20, 0, 0) });
            schedule.ScreenList.Add(screen1);
            Assert.True(schedule.Save(this.FilePath("old.sch")));
            // Converting screen 1 gives one entry per item; the first stops at 12:00 and the
            // second starts at 18:00, so the gap between them is not filled.
            Assert.True(SelmeTro.UI.UC_PlayProgram.SchToPlayProgram(1, this.FilePath("old.sch"), this.FilePath("b.plym")));
            List<TimedPlaylistData> segments = PlayProgramFile.Load(this.FilePath("b.plym")).TimedPlaylistList;
            Assert.Equal(2, segments.Count);
            Assert.Equal(new TimeSpan(12, 0, 0), ((TimeSegmentInfoOfPlaylist)segments[0].TimeInf).StopTime);
            Assert.Equal(new TimeSpan(18, 0, 0), ((TimeSegmentInfoOfPlaylist)segments[1].TimeInf).StartTime);
            AssertSamplePage(segments[1].PageList[0], "p1");

            // A screen without a schedule, or a schedule naming a missing playlist, does not convert.
            Assert.False(SelmeTro.UI.UC_PlayProgram.SchToPlayProgram(2, this.FilePath("old.sch"), this.FilePath("c.plym")));
            // The relative name now points at a file that is not in the folder; the conversion
            // fails and, as the last assert shows, writes no output file.
            screen1.ItemList[0].PlaylistFile = "gone.pgst";
            schedule.Save(this.FilePath("old.sch"));
            Assert.False(SelmeTro.UI.UC_PlayProgram.SchToPlayProgram(1, this.FilePath("old.sch"), this.FilePath("c.plym")));
            Assert.False(File.Exists(this.FilePath("c.plym")));
        }
    }

    public class PlayLogTests : TempFolderTests
    {
        /// <summary>
        /// Only the media name and the play result vary between items; every other field is fixed
        /// so the read-back can compare them directly.
        /// </summary>
        private static PlaylogItemInfo Item(string mediaName, PlayResultType result)
        {
            return new PlaylogItemInfo
            {
                CurPageType = PageType.GlobalPage,
                MediaName = mediaName,
                MediaDuration = TimeSpan.FromSeconds(30),
                PageID = 2,
                PageName = "page",
                WindowID = 1,
                WindowName = "win",
                WindowRect = new Rectangle(1, 2, 3, 4),
                StartTime = new DateTime(2030, 5, 6, 7, 8, 9),
                StopTime = new DateTime(2030, 5, 6, 7, 8, 39),
                PlayResType = result
            };
        }

        /// <summary>
        /// Reads the log as plain XML rather than through the log class: the root must be
        /// PagePlaylistLog, and every child element must deserialize as a PlaylogItemInfo.
        /// </summary>
        private static List<PlaylogItemInfo> ReadItems(string file)
        {
            XmlDocument doc = new XmlDocument();
            doc.Load(file);
            Assert.Equal("PagePlaylistLog", doc.DocumentElement.Name);
            XmlSerializer serializer = new XmlSerializer(typeof(PlaylogItemInfo));
            List<PlaylogItemInfo> items = new List<PlaylogItemInfo>();
            foreach (XmlNode node in doc.DocumentElement.ChildNodes)
            {
                items.Add((PlaylogItemInfo)serializer.Deserialize(new XmlNodeReader(node)));
            }
            return items;
        }

        /// <summary>
        /// The constructor reports success through a ref flag; this wrapper resets it to false
        /// first and hands it back as an out value.
        /// </summary>
        private PagePlaylistLogFile Open(string file, out bool bCreateSuc)
        {
            bCreateSuc = false;
            return new PagePlaylistLogFile(file, XmlFile.XmlFileFlag.NothingFlag, ref bCreateSuc);
        }

        [Fact]
        public void ItemsAppendedOverSeveralOpeningsAreReadBackAndADamagedLogIsRepaired()
        {
            string log = this.FilePath("2030-5-6.plylog");
            bool bCreateSuc;
            PagePlaylistLogFile file = this.Open(log, out bCreateSuc);
            Assert.True(bCreateSuc);
            file.AddPlaylogItem(Item("first", PlayResultType.PlayOK));
            // Closing and reopening between the two items shows the second opening appends to the
            // existing log instead of starting a new one.
            file.CloseXmlFile();
            file = this.Open(log, out bCreateSuc);
            Assert.True(bCreateSuc);
            file.AddPlaylogItem(Item("second", PlayResultType.PlaySliceMiss));
            file.CloseXmlFile();

            List<PlaylogItemInfo> items = ReadItems(log);
            Assert.Equal(new[] { "first", "second" }, items.ConvertAll(i => i.MediaName));
            Assert.Equal(PlayResultType.PlaySliceMiss, items[1].PlayResType);
            Assert.Equal(PageType.GlobalPage, items[1].CurPageType);
            Assert.Equal(TimeSpan.FromSeconds(30), items[1].MediaDuration);
            Assert.Equal(new Rectangle(1, 2, 3, 4), items[1].WindowRect);
            Assert.Equal(new DateTime(2030, 5, 6, 7, 8, 39), items[1].StopTime);

            // A write cut short leaves the second item unfinished: the log no longer opens and
            // the failed opening does not overwrite it.
            string text = File.ReadAllText(log);
            // Keeps the text up to 20 characters past the start of "second", that is the name and
            // 14 more characters, so the second item and the root element are left without their
            // closing tags.
            File.WriteAllText(log, text.Substring(0, text.IndexOf("second") + 20));
            file = this.Open(log, out bCreateSuc);
            // The failed opening still returns an object; adding an item and closing it throw
            // nothing, and the damaged file is left without the new item.
            Assert.False(bCreateSuc);
            file.AddPlaylogItem(Item("lost", PlayResultType.PlayOK));
            file.CloseXmlFile();
            Assert.DoesNotContain("lost", File.ReadAllText(log));

            string repaired = this.FilePath("repaired.plylog");
            // Only the complete first item survives the repair, and the repaired copy opens again
            // as a log.
            Assert.True(PlaylistLogFileRepair.RepairPlaylistLogFile(log, repaired));
            Assert.Equal("first", Assert.Single(ReadItems(repaired)).MediaName);
            file = this.Open(repaired, out bCreateSuc);
            Assert.True(bCreateSuc);
            file.CloseXmlFile();

            // A source file that does not exist makes the repair return false.
            Assert.False(PlaylistLogFileRepair.RepairPlaylistLogFile(this.FilePath("missing.plylog"), this.FilePath("r2.plylog")));
        }
    }

    public class ChecksumAndCodecTests : TempFolderTests
    {
        [Fact]
        public void MediaAndPageChecksumsMatchUntilAFileChangesAndThenMarkTheChangedBackground()
        {
            // Each file gets its own distinct content, so any change to one file's bytes changes
            // the checksum built from it.
            File.WriteAllText(this.FilePath("a.jpg"), "picture");
            File.WriteAllText(this.FilePath("back.jpg"), "background");
            File.WriteAllText(this.FilePath("m.mp3"), "music");
            StaticFileMedia media = new StaticFileMedia
            {
                Path = this.FilePath("a.jpg"),
                BackImagePath = this.FilePath("back.jpg"),
                MusicPath = this.FilePath("m.mp3")
            };
            string md5;
            // false with an empty folder uses the paths as stored; the resulting string is kept in
            // CustomObjString, which IsMd5CodeMatch compares against.
            Assert.True(MediaMd5Caculator.GetMediaMd5String(media, false, "", out md5));
            media.CustomObjString = md5;
            Assert.True(MediaMd5Caculator.IsMd5CodeMatch(media, false, ""));
            // Played from another folder (a U-disk), the files are looked up there by name.
            string other = this.FilePath("udisk");
            Directory.CreateDirectory(other);
            File.Copy(this.FilePath("a.jpg"), Path.Combine(other, "a.jpg"));
            // Only a.jpg is copied into the other folder, so the background and music files are
            // not found there and both paths get the "**" mark.
            Assert.False(MediaMd5Caculator.IsMd5CodeMatch(media, true, other));
            Assert.StartsWith("**", media.BackImagePath);
            Assert.StartsWith("**", media.MusicPath);

            // Marking rewrote both paths in place, so they are restored before the next check.
            media.BackImagePath = this.FilePath("back.jpg");
            media.MusicPath = this.FilePath("m.mp3");
            File.WriteAllText(this.FilePath("back.jpg"), "changed");
            // Only the background's content changed, so only BackImagePath gets the "**" mark and
            // the music path stays as it was.
            Assert.False(MediaMd5Caculator.IsMd5CodeMatch(media, false, ""));
            Assert.Equal("**" + this.FilePath("back.jpg"), media.BackImagePath);
            Assert.Equal(this.FilePath("m.mp3"), media.MusicPath);

            // A page's string covers its background and music; a page without them gives the
            // empty string a page saved without files holds.
            string page1, page2;
            List<string> music = new List<string> { this.FilePath("m.mp3") };
            PageMd5Caculator.GetPageMd5String(this.FilePath("back.jpg"), music, false, "", out page1);
            PageMd5Caculator.GetPageMd5String(this.FilePath("back.jpg"), music, false, "", out page2);
            // The same files and list give the same string on two calls.
            Assert.Equal(page1, page2);
            File.WriteAllText(this.FilePath("m.mp3"), "other music");
            PageMd5Caculator.GetPageMd5String(this.FilePath("back.jpg"), music, false, "", out page2);
            // Changing the music file's content changes the page string too, so the music list is
            // part of it.
            Assert.NotEqual(page1, page2);
            PageMd5Caculator.GetPageMd5String(null, new List<string>(), false, "", out page2);
            Assert.Equal(new PagePropertyInfo().CustomObjString, page2);
        }
    }
}
