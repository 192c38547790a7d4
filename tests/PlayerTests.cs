using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Linq;
using System.Threading;
using Nova.FilePlayers;
using Nova.MediaItem;
using Nova.Players;
using Nova.Xml.Files;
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
            this._display.ClientSize = new Size(64, 48);
        }

        public void Dispose()
        {
            this._display.Dispose();
            Directory.Delete(this._dir, true);
        }

        #region helpers

        internal static void WaitFor(Func<bool> condition, int timeoutMs = 5000)
        {
            DateTime end = DateTime.Now.AddMilliseconds(timeoutMs);
            while (!condition())
            {
                Assert.True(DateTime.Now < end, "timed out");
                Thread.Sleep(10);
            }
        }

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

        internal static BasicMedia Text(string text, double seconds)
        {
            return new BasicMedia { Type = MediaType.TEXT, Name = text, PlayDuration = new MediaPlayDuration(TimeSpan.FromSeconds(seconds)) };
        }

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

        internal static Color Center(DisplayForm display)
        {
            using (Bitmap frame = new Bitmap(display.Width, display.Height))
            {
                display.DrawToBitmap(frame, new Rectangle(Point.Empty, frame.Size));
                return frame.GetPixel(frame.Width / 2, frame.Height / 2);
            }
        }

        internal static bool Near(Color actual, Color expected)
        {
            return Math.Abs(actual.R - expected.R) < 40 && Math.Abs(actual.G - expected.G) < 40 && Math.Abs(actual.B - expected.B) < 40;
        }

        /// <summary>
        /// Media events as "name:process" in the order they came.
        /// </summary>
        private class EventLog
        {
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
            PlaylistData program = Program("Prog", new Rectangle(0, 0, 64, 48),
                this.Picture("Red", Color.Red, 0.3), this.Picture("Blue", Color.Blue, 0.3), Text("Hello", 0.3));
            PlayerForPagePlaylistFile player = new PlayerForPagePlaylistFile(this._display);
            EventLog log = new EventLog(player);

            Assert.True(player.Play(program));
            WaitFor(() => log.Count("Red:It_Is_Running") == 1);
            Assert.True(Near(Center(this._display), Color.Red));
            WaitFor(() => log.Count("Red:It_Is_Running") == 2);
            player.Stop();

            WaitFor(() => log.States.LastOrDefault() == PlayerState.Stopped);
            List<string> media;
            lock (log.Media)
            {
                media = log.Media.ToList();
            }
            Assert.Equal(new[] { "Red:It_Is_Running", "Red:It_Is_OK", "Blue:It_Is_Running", "Blue:It_Is_OK",
                "Hello:It_Is_Running", "Hello:It_Is_OK", "Red:It_Is_Running", "Red:It_Is_Invalid" }, media);
            foreach (MediaInWindowOfPagePlayEventArgs e in log.MediaArgs.Where(a => a.MediaPlayEventArgs.plyProcess == SingleMissionProcess.It_Is_OK))
            {
                double seconds = (e.MediaPlayEventArgs.ProcessTime - e.MediaPlayEventArgs.PlayTime).TotalSeconds;
                Assert.InRange(seconds, 0.25, 0.6);
                Assert.Equal("Prog-P0", e.PageName);
                Assert.Equal("W0", e.WindowName);
            }
            Assert.Equal(new[] { PageStatus.PlayStart, PageStatus.PagePlayEnd, PageStatus.PageChanged, PageStatus.Stop }, log.Pages.ToArray());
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
            player.Pause();
            Assert.Equal(PlayerState.Paused, player.StateOfPlayer);
            Thread.Sleep(500);
            Assert.Equal(0, log.Count("Blue:It_Is_OK"));
            Assert.True(Near(Center(this._display), Color.Blue));
            player.Resume();
            WaitFor(() => log.Count("Blue:It_Is_OK") == 1);
            Assert.Equal(1, log.Count("Blue:It_Is_Updated"));

            WaitFor(() => log.Count("Red:It_Is_Running") == 2);
            player.Stop();
            Assert.True(Near(Center(this._display), Color.Red));

            this._display.IsKeepLastFrameAfterStop = false;
            player.Play(program);
            WaitFor(() => log.Count("Red:It_Is_Running") == 3);
            player.Stop();
            Assert.True(Near(Center(this._display), Color.Black));
        }
    }
}
