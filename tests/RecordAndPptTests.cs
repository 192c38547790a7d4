/*
 * Tests drive Form_RecordVideo against an in-process service that holds one simulated card on
 * Port. They check two things: the state text the form shows, and the card's recording register,
 * read back through the same proxy. The constructor starts the service, registers the proxy, loads
 * default settings and shows the form for screen index 1 with no record delay and a two-entry
 * time/page table. Dispose then closes the form before terminating the proxy. Each test hooks
 * PlaySpeciPlaylistEvent to answer the form's play request and keeps the completion callback it is
 * given. WaitForState pumps the message loop so that state changes raised on other threads reach
 * the label.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.LCT;
using Nova.LCT.Message.Client;
using Nova.Message.Common;
using Nova.Message.Common.PlayControll;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>
    /// The recording window on the virtual MT300 receiving card behind the in-memory LED service.
    /// </summary>
    [Collection("LED service")]
    public class RecordVideoTests : IDisposable
    {
        private const string Port = "COM3";
        /// <summary>
        /// Resolved against the test's base directory, so the English resources are found wherever
        /// the runner starts.
        /// </summary>
        private static readonly string LangFile = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Lang", "GallaRex.en-US.resources");
        /// <summary>
        /// The form sends through this proxy, and CardIsRecording uses it as a second client to
        /// read the card.
        /// </summary>
        private readonly LCTServerMessageProxy _proxy = new LCTServerMessageProxy();
        private readonly Form_RecordVideo _form;

        public RecordVideoTests()
        {
            MarsServerProvider.Start();
            // The card must exist on Port before any request; CardIsRecording addresses the same
            // Port.
            MarsServerProvider.SetCard(Port, 0x0700, 0x9108);
            string version;
            _proxy.Initalize();
            // Registration has to succeed before the form is built, because the form talks through
            // this proxy.
            Assert.True(_proxy.Register("test", out version));
            // Gives the static SysConfig its defaults before the form is made.
            SysConfig.LoadDefault();
            _form = new Form_RecordVideo(_proxy, "MarsServerProvider.exe", 20);
            // This is a zero-based list index; the second test checks that the segment request
            // names this screen 2.
            _form.ScreenIndex = 1;
            // A zero delay lets recording follow the play at once, well within WaitForState's
            // default wait.
            _form.RecordDelayTime = "0";
            // Evening has two pages, so choosing Page2 picks a page that is not the first; Evening
            // is also the second key, which is why the segment request asks for index 1.
            _form.TimeDurationDic = new Dictionary<string, Dictionary<string, TimeSpan>>
            {
                { "Morning", new Dictionary<string, TimeSpan> { { "Page1", TimeSpan.FromSeconds(5) } } },
                { "Evening", new Dictionary<string, TimeSpan> { { "Page1", TimeSpan.FromSeconds(5) }, { "Page2", TimeSpan.FromMinutes(5) } } },
            };
            // Loaded before Show so the state texts asserted below come out in English.
            _form.UpdateLanguage(LangFile);
            _form.Show();
        }

        public void Dispose()
        {
            // Torn down in the reverse order of construction: the form first, then the proxy it
            // sends through.
            _form.Dispose();
            _proxy.Terminate();
        }

        /// <summary>
        /// Polls up to tries times at 10 ms each, so the default of 300 is about 3 s and 30 is
        /// about 0.3 s. Application.DoEvents runs queued UI work between checks. It returns the
        /// label's final text, so on a timeout the caller's Assert.Equal reports the state that
        /// actually shows.
        /// </summary>
        private string WaitForState(string state, int tries = 300)
        {
            Label label = DialogTests.Find<Label>(_form, "label_State");
            for (int i = 0; i < tries && label.Text != state; i++)
            {
                Application.DoEvents();
                Thread.Sleep(10);
            }
            return label.Text;
        }

        /// <summary>The card's recording register, read as another client of the service.</summary>
        private bool CardIsRecording()
        {
            bool isRecording = false;
            ManualResetEvent done = new ManualResetEvent(false);
            // The callback runs on the proxy's side. isRecording is read only after done is set,
            // so the parsed value is in place when it is returned.
            Assert.True(_proxy.SendRequestReadData(TGProtocolParser.ReadScanCardRecord(Port, 0, 0, 0, 1000, "test", null, (s, e) =>
            {
                Assert.True(TGProtocolParser.ParseScanCardRecord((PackageRequestReadData)e.Request, out isRecording));
                done.Set();
            })));
            // Fails the test rather than blocking forever if the service never answers within 5 s.
            Assert.True(done.WaitOne(5000));
            return isRecording;
        }

        [Fact]
        public void RecordsTheChosenPageOnceItsPlayAppearsAndStopsOnTheCard()
        {
            DialogTests.Find<RadioButton>(_form, "radioButton_RecordPage").Checked = true;
            DialogTests.Find<ComboBox>(_form, "comboBox_Time").SelectedItem = "Evening";
            DialogTests.Find<ComboBox>(_form, "comboBox_Page").SelectedItem = "Page2";
            // Kept so the test can answer later, from its own thread, once it chooses to show the
            // play.
            EventHandler<PlaySpeciResultArgs> playCompleted = null;
            object tag = null;
            _form.PlaySpeciPlaylistEvent += (s, args, completed) =>
            {
                // As FormMain does: it reads the choice and answers once the play shows.
                Assert.Equal(RecordTypeEnum.RecordPage, _form.RecordType);
                Assert.Equal("Evening", _form.RecordTimeName);
                Assert.Equal("Page2", _form.RecordPageName);
                // Accepting the request makes the form wait for the completion callback; the
                // second test's refusal shows the other path.
                args.IsSetPlayFlag = true;
                tag = args.Tag;
                playCompleted = completed;
            };

            DialogTests.Click(_form, "button_Start");
            Assert.Equal("Waiting for the play...", WaitForState("Waiting for the play..."));
            // While the form only waits for the play, the card is not yet recording.
            Assert.False(CardIsRecording());
            // An answer to an earlier request is not taken for this one.
            new Thread(() => playCompleted(null, new PlaySpeciResultArgs { Tag = "old", State = PlayState.BeginToPlay })).Start();
            // The short wait expects no change: an answer whose Tag differs from the request's Tag
            // must not start recording.
            Assert.Equal("Waiting for the play...", WaitForState("Recording", 30));
            // Sent from a new thread, so the form receives the completion away from its UI thread.
            new Thread(() => playCompleted(null, new PlaySpeciResultArgs { Tag = tag, State = PlayState.BeginToPlay })).Start();
            Assert.Equal("Recording", WaitForState("Recording"));
            Assert.True(CardIsRecording());

            // Stopping has to clear the register on the card, not just change the label.
            DialogTests.Click(_form, "button_Stop");
            Assert.Equal("Recording stopped", WaitForState("Recording stopped"));
            Assert.False(CardIsRecording());
        }

        [Fact]
        public void ReportsARefusedPlayAndRecordsATimeSegmentForItsLength()
        {
            // radioButton_RecordPage is left unchecked, so the form records the play program, as
            // checked further down.
            DialogTests.Find<ComboBox>(_form, "comboBox_Time").SelectedItem = "Evening";
            // Flipped later, so a single handler first refuses the play and then accepts it.
            bool canPlay = false;
            _form.PlaySpeciPlaylistEvent += (s, args, completed) =>
            {
                args.IsSetPlayFlag = canPlay;
                // A refusal's PlayResult is shown after the "Recording failed: " prefix.
                args.PlayResult = canPlay ? "" : "nothing to play";
                if (canPlay)
                    completed(null, null);
            };
            DialogTests.Click(_form, "button_Start");
            Assert.Equal("Recording failed: nothing to play", WaitForState("Recording failed: nothing to play"));
            Assert.False(CardIsRecording());

            // Captures the request so the screen and segment numbers it carries can be checked
            // after the click.
            TimeSegmentTimeArgs asked = null;
            _form.GetTimeSegmentTimeEvent += (object s, ref TimeSegmentTimeArgs args) =>
            {
                // The form records only for this length; 500 ms fits inside WaitForState's default
                // wait of about 3 s.
                args.SegmentTime = TimeSpan.FromMilliseconds(500);
                asked = args;
            };
            canPlay = true;
            DialogTests.Click(_form, "button_Start");
            // The screen is asked by its number (list index + 1), the segment by its place.
            Assert.Equal(2, asked.Screenindex);
            Assert.Equal(1, asked.SegmentIndex);
            Assert.Equal(RecordTypeEnum.RecordPlayProgram, _form.RecordType);
            Assert.Equal("Recording", WaitForState("Recording"));
            Assert.True(CardIsRecording());
            // No Stop is clicked: recording ends by itself once the segment time runs out.
            Assert.Equal("Recording stopped", WaitForState("Recording stopped"));
            Assert.False(CardIsRecording());
        }
    }
}
