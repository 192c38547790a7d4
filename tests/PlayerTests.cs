/*
 * Plays small generated programs on a 64×48 DisplayForm and checks both the events raised and the
 * pixels drawn. Each test gets its own temporary folder for PNG pictures and its own display, both
 * released in Dispose. Players report through events that may arrive on other threads, so EventLog
 * stores them under locks and the tests poll with WaitFor instead of asserting at once. Colours
 * are read by rendering the form into a bitmap and compared with a tolerance, so scaling and
 * smoothing do not break the checks.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nova.Dispatch;
using Nova.FilePlayers;
using Nova.MediaItem;
using Nova.Players;
using Nova.Xml.Files;
using SelmeTro;
using SelmeTro.Player;
using SelmeTro.UI;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>
    /// Programs playing in a display window: events, pause, stop, dispatcher, emergency insert,
    /// notification and monitor.
    /// </summary>
    public class PlayerTests : IDisposable
    {
        private readonly string _dir = Path.Combine(Path.GetTempPath(), "PlayerTests-" + Guid.NewGuid().ToString("N"));
        private readonly DisplayForm _display = new DisplayForm();

        public PlayerTests()
        {
            Directory.CreateDirectory(this._dir);
            // Only the client area is fixed at 64×48; every region and pixel position in the tests
            // below is given in that space.
            this._display.ClientSize = new Size(64, 48);
        }

        public void Dispose()
        {
            this._display.Dispose();
            Directory.Delete(this._dir, true);
        }

        #region helpers

        /// <summary>
        /// Rechecks the condition every 10 ms and fails the test once the deadline, 5 s by default,
        /// has passed, so a lost event ends the test instead of hanging it.
        /// </summary>
        internal static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(10);
            }
        }

        /// <summary>
        /// Writes an 8×8 PNG filled with one colour into the test folder and wraps it as a picture
        /// media that plays for the given number of seconds.
        /// </summary>
        internal FileMedia Picture(string name, Color color, double seconds)
        {
            string path = Path.Combine(this._dir, name + ".png");
            using (Bitmap bmp = new Bitmap(8, 8))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.Clear(color);
                }
                bmp.Save(path, ImageFormat.Png);
            }
            return new FileMedia { Type = MediaType.PICTURE, Name = name, Path = path, PlayDuration = new MediaPlayDuration(TimeSpan.FromSeconds(seconds)) };
        }

        /// <summary>
        /// Text media carry no file; the name is the only text given.
        /// </summary>
        internal static BasicMedia Text(string text, double seconds)
        {
            return new BasicMedia { Type = MediaType.TEXT, Name = text, PlayDuration = new MediaPlayDuration(TimeSpan.FromSeconds(seconds)) };
        }

        /// <summary>
        /// Builds one playlist with one CountPlay page holding one window "W0"; the page is named
        /// name + "-P0", which the media events report back.
        /// </summary>
        internal static PlaylistData Program(string name, Rectangle region, params BasicMedia[] media)
        {
            WindowInfoOfPlaylist window = new WindowInfoOfPlaylist { Name = "W0", Region = region };
            window.MediaList.AddRange(media);
            PageInfoOfPlaylist page = new PageInfoOfPlaylist();
            page.PageProperty.Name = name + "-P0";
            page.PageProperty.PagePlayType = PagePlayType.CountPlay;
            page.WindowList.Add(window);
            PlaylistData program = new PlaylistData { Name = name };
            program.PageList.Add(page);
            return program;
        }

        /// <summary>
        /// DrawToBitmap renders the form's current look, child controls included, and the middle
        /// pixel is sampled, at (32, 24) for a 64×48 frame.
        /// </summary>
        internal static Color Center(DisplayForm display)
        {
            using (Bitmap frame = new Bitmap(display.Width, display.Height))
            {
                display.DrawToBitmap(frame, new Rectangle(Point.Empty, frame.Size));
                return frame.GetPixel(frame.Width / 2, frame.Height / 2);
            }
        }

        /// <summary>
        /// Each channel may differ by up to 39, so (230, 20, 20) is near Red (255, 0, 0) because
        /// 25, 20 and 20 are all below 40.
        /// </summary>
        internal static bool Near(Color actual, Color expected)
        {
            return Math.Abs(actual.R - expected.R) < 40 && Math.Abs(actual.G - expected.G) < 40 && Math.Abs(actual.B - expected.B) < 40;
        }

        /// <summary>
        /// Media events as "name:process" in the order they came.
        /// </summary>
        private class EventLog
        {
            /// <summary>
            /// Media and MediaArgs are filled under the same lock, so index i of one matches index
            /// i of the other.
            /// </summary>
            public readonly List<string> Media = new List<string>();
            public readonly List<MediaInWindowOfPagePlayEventArgs> MediaArgs = new List<MediaInWindowOfPagePlayEventArgs>();
            public readonly List<PageStatus> Pages = new List<PageStatus>();
            public readonly List<PlayerState> States = new List<PlayerState>();

            public EventLog(PlayerForPagePlaylistFile player)
            {
                player.BasicMediaPlayEvent += delegate (object s, MediaInWindowOfPagePlayEventArgs e)
                {
                    lock (this.Media)
                    {
                        this.Media.Add(((BasicMedia)e.MediaPlayEventArgs.plyItem).Name + ":" + e.MediaPlayEventArgs.plyProcess);
                        this.MediaArgs.Add(e);
                    }
                };
                player.BasicPagePlayEvent += delegate (object s, PagePlayEventArgs e) { lock (this.Pages) this.Pages.Add(e.PageStatus); };
                player.PlayerStatusChanged += delegate (object s, PlayerState st) { lock (this.States) this.States.Add(st); };
            }

            /// <summary>
            /// Counts under the lock because the player may add events while the test is reading
            /// the list.
            /// </summary>
            public int Count(string entry)
            {
                lock (this.Media)
                {
                    return this.Media.Count(m => m == entry);
                }
            }
        }

        #endregion

        [Fact]
        public void TwoPicturesAndATextPlayInOrderWithTheirNamesAndDurationsThenThePageLoops()
        {
            // Three media of 0.3 s each give a page of about 0.9 s.
            PlaylistData program = Program("Prog", new Rectangle(0, 0, 64, 48),
                this.Picture("Red", Color.Red, 0.3), this.Picture("Blue", Color.Blue, 0.3), Text("Hello", 0.3));
            PlayerForPagePlaylistFile player = new PlayerForPagePlaylistFile(this._display);
            EventLog log = new EventLog(player);

            Assert.True(player.Play(program));
            WaitFor(() => log.Count("Red:It_Is_Running") == 1);
            Assert.True(Near(Center(this._display), Color.Red));
            // A second It_Is_Running for Red can only come after Blue and Hello have finished, so
            // this wait shows the page has looped once.
            WaitFor(() => log.Count("Red:It_Is_Running") == 2);
            player.Stop();

            WaitFor(() => log.States.LastOrDefault() == PlayerState.Stopped);
            List<string> media;
            lock (log.Media)
            {
                media = log.Media.ToList();
            }
            // Every finished media gives Running then OK in page order; Red, cut off by Stop after
            // the loop, ends with It_Is_Invalid instead of It_Is_OK.
            Assert.Equal(new[] { "Red:It_Is_Running", "Red:It_Is_OK", "Blue:It_Is_Running", "Blue:It_Is_OK",
                "Hello:It_Is_Running", "Hello:It_Is_OK", "Red:It_Is_Running", "Red:It_Is_Invalid" }, media);
            foreach (MediaInWindowOfPagePlayEventArgs e in log.MediaArgs.Where(a => a.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_OK))
            {
                // Each media that finished normally lasted between 0.25 s and 0.6 s for its 0.3 s
                // duration, measured from PlayTime to ProcessTime.
                double seconds = (e.MediaPlayEventArgs.ProcessTime - e.MediaPlayEventArgs.PlayTime).TotalSeconds;
                Assert.InRange(seconds, 0.25, 0.6);
                Assert.Equal("Prog-P0", e.PageName);
                Assert.Equal("W0", e.WindowName);
            }
            // One loop gives PagePlayEnd followed by PageChanged between the page's start and the
            // final Stop.
            Assert.Equal(new[] { PageStatus.PlayStart, PageStatus.PagePlayEnd, PageStatus.PageChanged, PageStatus.Stop }, log.Pages.ToArray());
            // Stoping is the enum member's own spelling; the player passes through it before
            // Stopped.
            Assert.Equal(new[] { PlayerState.Playing, PlayerState.Stoping, PlayerState.Stopped }, log.States.ToArray());
        }

        [Fact]
        public void PauseHoldsTheMediaAndStopLeavesTheLastFrameOrBlackAsSet()
        {
            PlaylistData program = Program("Prog", new Rectangle(0, 0, 64, 48),
                this.Picture("Red", Color.Red, 0.3), this.Picture("Blue", Color.Blue, 0.3));
            PlayerForPagePlaylistFile player = new PlayerForPagePlaylistFile(this._display);
            EventLog log = new EventLog(player);
            this._display.IsKeepLastFrameAfterStop = true;

            player.Play(program);
            WaitFor(() => log.Count("Blue:It_Is_Running") == 1);
            // The pause comes while Blue is showing; the 500 ms wait that follows is longer than
            // Blue's 0.3 s, so an OK here would mean the pause did not hold.
            player.Pause();
            Assert.Equal(PlayerState.Paused, player.StateOfPlayer);
            Thread.Sleep(500);
            Assert.Equal(0, log.Count("Blue:It_Is_OK"));
            Assert.True(Near(Center(this._display), Color.Blue));
            player.Resume();
            WaitFor(() => log.Count("Blue:It_Is_OK") == 1);
            // Resuming reports exactly one It_Is_Updated for Blue before it completes.
            Assert.Equal(1, log.Count("Blue:It_Is_Updated"));

            WaitFor(() => log.Count("Red:It_Is_Running") == 2);
            player.Stop();
            // IsKeepLastFrameAfterStop is true, so the Red frame stays on the display after Stop.
            Assert.True(Near(Center(this._display), Color.Red));

            this._display.IsKeepLastFrameAfterStop = false;
            player.Play(program);
            WaitFor(() => log.Count("Red:It_Is_Running") == 3);
            player.Stop();
            // With the flag off, the same stop clears the display to black.
            Assert.True(Near(Center(this._display), Color.Black));

            // A play-once program (a media preview) leaves its last frame at its end too.
            this._display.IsKeepLastFrameAfterStop = true;
            // With looping off, the program plays once and reaches Ended instead of restarting,
            // leaving Blue, its last media, on screen.
            player.IsLoopPlay = false;
            player.Play(program);
            WaitFor(() => player.StateOfPlayer == PlayerState.Ended);
            Assert.True(Near(Center(this._display), Color.Blue));
        }

        /// <summary>
        /// Adds seconds to the current time of day and wraps the result into one day. For example,
        /// 23:59:59.8 plus 0.6 s gives 00:00:00.4. Adding a day before the second modulo turns a
        /// negative value into a valid time: at 00:00:00.5, minus 1 s gives 23:59:59.5.
        /// </summary>
        private static TimeSpan TimeOfDayIn(double seconds)
        {
            long ticks = (DateTime.Now.TimeOfDay + TimeSpan.FromSeconds(seconds)).Ticks;
            return TimeSpan.FromTicks(((ticks % TimeSpan.TicksPerDay) + TimeSpan.TicksPerDay) % TimeSpan.TicksPerDay);
        }

        [Fact]
        public void TheDispatcherSwitchesProgramAtATimeSegmentBoundaryAndRefusesAProgramWithoutSegments()
        {
            Rectangle all = new Rectangle(0, 0, 64, 48);
            List<TimedPlaylistData> program = new List<TimedPlaylistData>
            {
                new TimedPlaylistData(Program("A", all, this.Picture("Red", Color.Red, 5)), new TimeSegmentInfoOfPlaylist(TimeOfDayIn(-1), TimeOfDayIn(0.6))),
                new TimedPlaylistData(Program("B", all, this.Picture("Blue", Color.Blue, 5)), new TimeSegmentInfoOfPlaylist(TimeOfDayIn(0.6), TimeOfDayIn(30)))
            };
            // The dispatcher is given two players sharing the one display, for screen index 0.
            PlayProgramDispatcher dispatcher = new PlayProgramDispatcher(0, new PlayerForPagePlaylistFile(this._display), new PlayerForPagePlaylistFile(this._display));
            List<string> opers = new List<string>();
            dispatcher.PlaylistOperEvent += delegate (object s, PlaylistOperEventArgs e)
            {
                lock (opers) opers.Add(((PlaylistDataDispatchInfo)e.PlaylistInfo).PlaylistData.Name + ":" + e.OperType);
            };
            List<DispatcherStatusType> states = new List<DispatcherStatusType>();
            dispatcher.DispatchStatusChangedEvent += delegate (object s, DispatchStatusEventArgs e) { lock (states) states.Add(e.DispatchType); };

            dispatcher.LoadPlayProgram(program);
            DateTime start = DateTime.Now;
            Assert.True(dispatcher.Start());
            WaitFor(() => opers.Contains("A:Start"));
            Assert.True(Near(Center(this._display), Color.Red));
            WaitFor(() => opers.Contains("B:Start"));
            // B must start between 0.4 s and 3 s after Start, which allows for the time taken to
            // load and start A.
            Assert.InRange((DateTime.Now - start).TotalSeconds, 0.4, 3);
            Assert.True(Near(Center(this._display), Color.Blue));
            dispatcher.Stop();
            // The wait ends once two status events, play and stop, have arrived.
            WaitFor(() => states.Count == 2);
            Assert.Equal(new[] { "A:Start", "A:Stop", "B:Start", "B:Stop" }, opers.ToArray());
            Assert.Equal(new[] { DispatcherStatusType.DispatchPlay, DispatcherStatusType.DispatchStop }, states.ToArray());

            // An empty list of timed playlists makes Start return false and leaves the dispatcher
            // in PlayError.
            dispatcher.LoadPlayProgram(new List<TimedPlaylistData>());
            Assert.False(dispatcher.Start());
            Assert.Equal(DispatcherStatusType.PlayError, dispatcher.DispatchType);
        }

        [Fact]
        public void AnEmergencyInsertCoversTheScreenForItsDurationWhileNormalPlayIsPausedAndResumed()
        {
            PlayerForPagePlaylistFile normal = new PlayerForPagePlaylistFile(this._display);
            EventLog log = new EventLog(normal);
            EmergencyInsertPlayer emergency = new EmergencyInsertPlayer(this._display);
            List<string> events = new List<string>();
            // As FormMain.Events.cs does: the started handler pauses normal play, the stopped one resumes it.
            emergency.EmergencyInsertStartedEvent += delegate { lock (events) events.Add("Started"); normal.Pause(); };
            emergency.EmergencyInsertPausedEvent += delegate { lock (events) events.Add("Paused"); };
            emergency.EmergencyInsertStoppedEvent += delegate { lock (events) events.Add("Stopped"); normal.Resume(); };

            normal.Play(Program("Prog", new Rectangle(0, 0, 64, 48), this.Picture("Red", Color.Red, 0.3), this.Picture("Blue", Color.Blue, 0.3)));
            WaitFor(() => log.Count("Red:It_Is_Running") == 1);
            // The inserted picture has no duration of its own; the 0.5 s passed to the insert
            // decides how long it covers the screen.
            Assert.True(emergency.StartEmergencyInsertPlay(this.Picture("Green", Color.Lime, 0), TimeSpan.FromSeconds(0.5)));
            WaitFor(() => normal.StateOfPlayer == PlayerState.Paused);
            Assert.True(Near(Center(this._display), Color.Lime));
            // Pausing and then starting again with no arguments resumes the same insert, which
            // raises the started event a second time, as the final list shows.
            emergency.PauseEmergencyInsertPlay();
            Assert.Equal(EmergencyPlayState.Pause, emergency.PlayState);
            Thread.Sleep(300);
            emergency.StartEmergencyInsertPlay();
            Assert.Equal(EmergencyPlayState.Playing, emergency.PlayState);
            // Red plays for 0.3 s, but normal play stays paused through the insert and its 300 ms
            // pause, so Red has not finished yet.
            Assert.Equal(0, log.Count("Red:It_Is_OK"));

            WaitFor(() => emergency.PlayState == EmergencyPlayState.Stop);
            WaitFor(() => normal.StateOfPlayer == PlayerState.Playing);
            // Normal play may already have moved on to Blue by the time the frame is read, so
            // either colour is accepted.
            Assert.True(Near(Center(this._display), Color.Red) || Near(Center(this._display), Color.Blue));
            WaitFor(() => log.Count("Red:It_Is_OK") == 1);
            normal.Stop();
            Assert.Equal(new[] { "Started", "Paused", "Started", "Stopped" }, events.ToArray());
        }

        [Fact]
        public void ANotificationShowsForItsCountThenGoesOffOrStaysAsItsModeSays()
        {
            NotificationPlayer notify = new NotificationPlayer(this._display);
            Rectangle band = new Rectangle(0, 32, 64, 16);
            // The sampled pixel (1, 46) lies inside the band, which covers rows 32 to 47 of the
            // 64×48 frame.
            Func<Color> bandPixel = () =>
            {
                using (Bitmap frame = new Bitmap(64, 48))
                {
                    this._display.DrawToBitmap(frame, new Rectangle(0, 0, 64, 48));
                    return frame.GetPixel(1, 46);
                }
            };

            DateTime start = DateTime.Now;
            // BreakDirectOff with a count of 2 and a 0.2 s text plays for about 0.4 s and then
            // goes off, hence the lower bound of 0.38 s below.
            Assert.True(notify.PlayNotification(new NotificationInfo(Text("NEWS", 0.2), band, NotificationPlayModeType.BreakDirectOff, 2, TimeSpan.Zero)));
            Thread.Sleep(250);
            Assert.True(notify.IsPlaying);
            Assert.True(Near(bandPixel(), Color.Navy));
            // Nothing else is playing, so the area outside the band stays black while the
            // notification shows.
            Assert.True(Near(Center(this._display), Color.Black));
            WaitFor(() => !notify.IsPlaying);
            Assert.InRange((DateTime.Now - start).TotalSeconds, 0.38, 2);
            Assert.True(Near(bandPixel(), Color.Black));
            // 一条通知播完关掉时马上开始的下一条照样播放并按自己的次数关掉
            for (int i = 0; i < 20; i++)
            {
                Assert.True(notify.PlayNotification(new NotificationInfo(Text("NEWS", 0.01), band, NotificationPlayModeType.BreakDirectOff, 1, TimeSpan.Zero)));
                // Polls without sleeping, so each new notification starts the moment IsPlaying
                // drops; any single round may take at most 2 s.
                for (DateTime end = DateTime.Now.AddSeconds(2); notify.IsPlaying; )
                {
                    Assert.True(DateTime.Now < end, "timed out");
                }
            }

            // BreakAlwaysDisplay keeps the band shown after its single 0.1 s play; it is still on
            // after 400 ms and only StopNotification clears it.
            Assert.True(notify.PlayNotification(new NotificationInfo(Text("NEWS", 0.1), band, NotificationPlayModeType.BreakAlwaysDisplay, 1, TimeSpan.Zero)));
            Thread.Sleep(400);
            Assert.True(notify.IsPlaying);
            Assert.True(Near(bandPixel(), Color.Navy));
            notify.StopNotification();
            Assert.True(Near(bandPixel(), Color.Black));
        }

        [Fact]
        public void TheMonitorControllerDrawsAFrameOfAPlayingScreenIntoItsTile()
        {
            PlayerForPagePlaylistFile player = new PlayerForPagePlaylistFile(this._display);
            // No parent is passed; the display, player and drawing target are all set through
            // properties before printing starts.
            MonitorDisplayControler controller = new MonitorDisplayControler(null, 0);
            controller.DisplayFrm = this._display;
            controller.FilePlayer = player;
            bool loaded = false;
            controller.BmploadCompletedEvent += delegate { loaded = true; };
            using (Bitmap tile = new Bitmap(32, 24))
            using (Graphics g = Graphics.FromImage(tile))
            {
                controller.MonitorGraphicBmp = g;
                controller.MonitorScreenSize = tile.Size;
                controller.ScreenShotFrameRate = 40;
                controller.BeginPrintScreen();
                Thread.Sleep(200);
                // Nothing is playing yet, so 200 ms of screen printing raises no completed event.
                Assert.False(loaded);

                player.Play(Program("Prog", new Rectangle(0, 0, 64, 48), this.Picture("Red", Color.Red, 5)));
                WaitFor(() => loaded);
                controller.EndPrintScreen();
                controller.Dispose();
                player.Stop();
                // The 64×48 frame is drawn into a 32×24 tile, so the tile's middle pixel (16, 12)
                // shows the red picture.
                Assert.True(Near(tile.GetPixel(16, 12), Color.Red));
            }
        }

        /// <summary>
        /// Exposes a full left-button drag by calling the form's protected mouse handlers directly,
        /// with coordinates relative to the form.
        /// </summary>
        private class DraggedDisplay : DisplayForm
        {
            public void Drag(Point from, Point to)
            {
                this.OnMouseDown(new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
                this.OnMouseMove(new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
                this.OnMouseUp(new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));
            }
        }

        [Fact]
        public void TheUserMovesAndResizesAnUnlockedWindowOnlyAndAModeChangeWaitsForTheLockToBeLifted()
        {
            using (DraggedDisplay display = new DraggedDisplay())
            {
                display.Bounds = new Rectangle(100, 100, 64, 48);
                int changes = 0;
                display.ScreenRegionChanged += delegate { changes++; };

                // Dragging from (10, 10) to (30, 20) moves the form by (20, 10), from (100, 100)
                // to (120, 110), with the size unchanged.
                display.Drag(new Point(10, 10), new Point(30, 20));
                Assert.Equal(new Rectangle(120, 110, 64, 48), display.Bounds);
                // Pressing at (60, 45), near the bottom-right corner of the 64×48 form, resizes
                // instead of moving: (+20, +10) gives 84×58.
                display.Drag(new Point(60, 45), new Point(80, 55));
                Assert.Equal(new Size(84, 58), display.Size);
                Assert.Equal(2, changes);

                display.IsMouseCanChangeLoation = false;
                display.IsMouseCanChangeSize = false;
                // With both flags off, neither drag changes anything.
                display.Drag(new Point(10, 10), new Point(30, 20));
                display.Drag(new Point(80, 55), new Point(90, 60));
                display.IsMouseCanChangeLoation = true;
                // Moving is allowed again, but lock mode still blocks the drag, so the bounds and
                // the count of two changes stay as they were.
                display.IsLockScreenMode = true;
                display.Drag(new Point(10, 10), new Point(30, 20));
                Assert.Equal(new Rectangle(120, 110, 84, 58), display.Bounds);
                Assert.Equal(2, changes);

                using (Bitmap tile = new Bitmap(4, 4))
                {
                    using (Graphics g = Graphics.FromImage(tile)) g.Clear(Color.Yellow);
                    display.IsLockScreenMode = false;
                    // In unlocked normal mode the yellow tile fills the screen, so its colour
                    // proves the mode was entered.
                    display.NormalTileBackImage = tile;
                    display.EnterScreenMode(ScreenModeType.NormalMode);
                    Assert.True(Near(Center(display), Color.Yellow));
                    display.EnterScreenMode(ScreenModeType.SignMode);
                    display.IsLockScreenMode = true;
                    // While lock mode is on, the request for normal mode leaves the display black
                    // instead of showing the tile.
                    display.EnterScreenMode(ScreenModeType.NormalMode);
                    Assert.True(Near(Center(display), Color.Black));
                    display.IsLockScreenMode = false;
                    // Once the lock is lifted, the same request shows the tile again.
                    display.EnterScreenMode(ScreenModeType.NormalMode);
                    Assert.True(Near(Center(display), Color.Yellow));
                }
            }
        }
    }
}
