/*
 * Tests the LED sender link against the in-memory service, whose card is set per test through
 * MarsServerProvider.SetCard with a sender model and a receiving-card model. Each test connects
 * VirtualSenderHandshaker clients, asks for the server and card info and waits for the reply
 * event. Tool registers a second client that writes to the card directly. Every handshaker and
 * tool made is kept in a list and released in Dispose.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using GallaRex;
using Nova.Equipment.Protocol.TGProtocol;
using Nova.LCT.Message.Client;
using Nova.Message.Common;
using Xunit;

namespace GallaRex.Tests
{
    /// <summary>
    /// The LED sender link through the in-memory service: every test sets the card it needs.
    /// </summary>
    [Collection("LED service")]
    public class LedLinkTests : IDisposable
    {
        private const string Port = "COM3";
        /// <summary>
        /// Model IDs passed to SetCard, named after the sender and receiving card they select.
        /// </summary>
        private const int VQ600 = 0x4101, NS700 = 0x0700, MT300 = 0x9108;

        private readonly List<VirtualSenderHandshaker> _handshakers = new List<VirtualSenderHandshaker>();
        private readonly List<LCTServerMessageProxy> _tools = new List<LCTServerMessageProxy>();

        public LedLinkTests()
        {
            // The log path is set before any handshaker is made.
            VirtualSenderHandshaker.LogFilePath = Path.Combine(Path.GetTempPath(), "VirtualSenderHandshake.txt");
        }

        /// <summary>
        /// Runs after each test, since xUnit builds a new instance per test, disconnecting and
        /// terminating every client so the next test starts without them.
        /// </summary>
        public void Dispose()
        {
            foreach (VirtualSenderHandshaker handshaker in _handshakers)
                handshaker.DisConnectServer();
            foreach (LCTServerMessageProxy tool in _tools)
                tool.Terminate();
        }

        #region helpers
        private VirtualSenderHandshaker Connect()
        {
            VirtualSenderHandshaker handshaker = new VirtualSenderHandshaker();
            _handshakers.Add(handshaker);
            Assert.True(handshaker.ConnectServer(2));
            return handshaker;
        }

        private static void ReadCardInfo(VirtualSenderHandshaker handshaker)
        {
            // The handler is added before the request so a reply that arrives quickly is not
            // missed, and removed afterwards so later reads do not set this event.
            ManualResetEvent done = new ManualResetEvent(false);
            EventHandler handler = (s, e) => done.Set();
            handshaker.ServerAndCardInfoReplyEvent += handler;
            handshaker.ReadServerConnectionAndCardInfo();
            Assert.True(done.WaitOne(5000));
            handshaker.ServerAndCardInfoReplyEvent -= handler;
        }

        /// <summary>
        /// Another client of the service, as a tool such as LCT is.
        /// </summary>
        private LCTServerMessageProxy Tool()
        {
            LCTServerMessageProxy tool = new LCTServerMessageProxy();
            tool.Initalize();
            string version;
            // Register must succeed; the version it reports is not used.
            Assert.True(tool.Register("tool", out version));
            _tools.Add(tool);
            return tool;
        }

        private static PackageRequestWriteData DviWrite(uint address, int value, bool isBroadcast)
        {
            // Splits a 32-bit address and a 16-bit value into the request's fields: address
            // 0x00120034 gives HighAddr 0x0012 and LowAddr 0x0034, and value 0x0102 gives Data {
            // 0x02, 0x01 }, low byte first.
            return new PackageRequestWriteData
            {
                PortName = Port, HighAddr = (ushort)(address >> 16), LowAddr = (ushort)address,
                DataLength = 2, Data = new[] { (byte)value, (byte)(value >> 8) }, IsBroadcast = isBroadcast
            };
        }
        #endregion

        [Fact]
        public void SetSenderFrameReteChangesTheFrameRateReadBackAndACardHolding0IsSetTo30()
        {
            MarsServerProvider.SetCard(Port, VQ600, MT300);
            VirtualSenderHandshaker handshaker = Connect();
            ReadCardInfo(handshaker);
            // The card starts holding 0 and reads back as 30.
            Assert.Equal(30, handshaker.FrameRate);

            // The write is checked by a second read from the card, not by the handshaker's own
            // value.
            Assert.True(handshaker.SetSenderFrameRete(20));
            ReadCardInfo(handshaker);
            Assert.Equal(20, handshaker.FrameRate);
        }

        [Fact]
        public void CaptureWindowAndSendImageModesAreWrittenToTheCard()
        {
            MarsServerProvider.SetCard(Port, VQ600, MT300);
            VirtualSenderHandshaker handshaker = Connect();
            Assert.True(handshaker.EnableCaptureWindowMode(true));
            Assert.True(handshaker.EnableSendImageMode(true));

            // A second handshaker reads the modes, so they come from the card and not from the
            // first object.
            VirtualSenderHandshaker reader = Connect();
            ReadCardInfo(reader);
            Assert.Equal(1, reader.ImageDataSource);
            Assert.True(reader.VirtualSendEnable);
        }

        [Fact]
        public void AnEquipmentChangeRerunsTheReadChain()
        {
            // No receiving card at first, so no virtual sending.
            MarsServerProvider.SetCard(Port, VQ600, 0);
            VirtualSenderHandshaker handshaker = Connect();
            Assert.False(handshaker.IsVirtualSendingRuning());
            ManualResetEvent done = new ManualResetEvent(false);
            // Subscribed before the card changes; no read is asked for, so only the change can set
            // the event.
            handshaker.ServerAndCardInfoReplyEvent += (s, e) => done.Set();

            MarsServerProvider.SetCard(Port, VQ600, MT300);

            Assert.True(done.WaitOne(5000));
            Assert.True(handshaker.IsVirtualSendingRuning());
            Assert.Equal(MT300, handshaker.ScanCardModle);
        }

        [Fact]
        public void ATimeoutStrategyOf0xFFReadsAsTimeoutThenDesktop()
        {
            // faults.md 32: 0xFF was mapped to 5, which the main window took for "wait indefinitely"
            MarsServerProvider.SetCard(Port, VQ600, MT300);
            VirtualSenderHandshaker handshaker = Connect();
            // The timeout strategy is written through another client, so the handshaker learns it
            // only from its own read.
            Tool().SendRequestWriteData(TGProtocolParser.SetVirtualWindowBmpTimeoutSet(Port, 0, 1000, "", false, 0xFF, null, null));

            ReadCardInfo(handshaker);
            Assert.Equal(0, handshaker.WindowBmpTimeoutSet);
        }

        [Fact]
        public void AnNs700SenderIsNoVirtualSendingAndRecordsWithAnMt300BehindIt()
        {
            MarsServerProvider.SetCard(Port, NS700, MT300);
            VirtualSenderHandshaker handshaker = Connect();
            ReadCardInfo(handshaker);
            // An NS700 sender shows no virtual sending, even with an MT300 behind it.
            Assert.False(handshaker.IsVirtualSendingRuning());

            WhetherSupportRecording recording = new WhetherSupportRecording(handshaker.MessageProxy);
            List<bool> reports = new List<bool>();
            ManualResetEvent done = new ManualResetEvent(false);
            recording.IsSupportRecordingEvent += supported => { reports.Add(supported); done.Set(); };
            Assert.True(recording.IsSupportRecording());
            Assert.True(done.WaitOne(5000));
            Assert.Equal(new[] { true }, reports);
        }

        /// <summary>
        /// Run with receiving-card model 0 and with 0x1234; neither is MT300.
        /// </summary>
        [Theory, InlineData(0), InlineData(0x1234)]
        public void WithoutAReceivingCardThatRecordsRecordingIsReportedUnsupported(int scanCardModelID)
        {
            MarsServerProvider.SetCard(Port, NS700, scanCardModelID);
            VirtualSenderHandshaker handshaker = Connect();
            WhetherSupportRecording recording = new WhetherSupportRecording(handshaker.MessageProxy);
            List<bool> reports = new List<bool>();
            ManualResetEvent done = new ManualResetEvent(false);
            recording.IsSupportRecordingEvent += supported => { reports.Add(supported); done.Set(); };

            Assert.True(recording.IsSupportRecording());
            Assert.True(done.WaitOne(5000));
            // The pause lets any second report arrive, so the check below proves there was exactly
            // one, and it was false.
            Thread.Sleep(100);
            Assert.Equal(new[] { false }, reports);
        }
    }
}
