/*
 * Tests TcpReceiver's line-based remote control over loopback. Each command line gets one answer
 * line, and the answer comes from whichever event handler is attached for that command. The
 * receiver is started on a free port with password "pw 1". Three conversations check login, the
 * command forms, argument parsing and refusals, and a fourth checks that no connection is accepted
 * after EndReceive.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Nova.MediaItem;
using SelmeTro.Net;
using Xunit;

namespace GallaRex.Tests
{
    public class TcpReceiverTests
    {
        private static int FreePort()
        {
            // Binding to port 0 lets the system choose an unused port, which is read back and then
            // released for the receiver.
            TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
            probe.Start();
            int port = ((IPEndPoint)probe.LocalEndpoint).Port;
            probe.Stop();
            return port;
        }

        /// <summary>Connects, sends each line and gives the answer lines read back.</summary>
        private static List<string> Talk(int port, params string[] lines)
        {
            List<string> answers = new List<string>();
            using (TcpClient client = new TcpClient())
            {
                client.ReceiveTimeout = 5000;
                client.Connect(IPAddress.Loopback, port);
                NetworkStream stream = client.GetStream();
                StreamReader reader = new StreamReader(stream);
                StreamWriter writer = new StreamWriter(stream) { AutoFlush = true, NewLine = "\r\n" };
                foreach (string line in lines)
                {
                    writer.WriteLine(line);
                    answers.Add(reader.ReadLine());
                }
            }
            return answers;
        }

        [Fact]
        public void ARemoteCommandGetsTheHandlersAnswerAndAWrongPasswordIsRefused()
        {
            TcpReceiver receiver = new TcpReceiver();
            List<int> paused = new List<int>();
            receiver.PausePlayEvent += (sender, args) =>
            {
                paused.Add(args.ScreenIndex);
                // Every pause reaches the handler, but only screen 0 succeeds, so "pause 3"
                // answers FAIL while still being recorded.
                args.IsSuc = args.ScreenIndex == 0;
            };
            EmergencyInsertEventArgs insert = null;
            SendNotifyEventArgs notify = null;
            receiver.EmerInsertEvent += (sender, args) => { insert = args; args.IsSuc = true; };
            receiver.SendNotifyEvent += (sender, args) => { notify = args; args.IsSuc = true; };
            receiver.DoScreenInfoEvent += (sender, args) =>
            {
                args.NowPlayName = "news 1.mp4";
                args.IsSuc = true;
            };
            int port = FreePort();
            // A zero return means the receiver is listening; the password contains a space, so
            // login takes the rest of the line.
            Assert.Equal(0, receiver.InitReceive("127.0.0.1", port, string.Empty, "pw 1"));
            try
            {
                // "stop x" fails on its screen argument, and "stop 0" fails because no stop
                // handler is attached.
                Assert.Equal(new[] { "OK", "OK", "FAIL", "OK news 1.mp4", "ERR screen", "ERR no handler", "ERR unknown command" },
                    Talk(port, "login pw 1", "pause 0", "pause 3", "screeninfo 1", "stop x", "stop 0", "reboot"));
                Assert.Equal(new[] { 0, 3 }, paused);

                // The media path keeps its space, so it runs to the end of the line. A .txt file
                // is refused as media, and "Middle" is not an accepted notification position.
                Assert.Equal(new[] { "OK", "OK", "OK", "ERR media file", "ERR position" }, Talk(port, "login pw 1",
                    "emergency 1 30 /media/a b.mp4", "notify 2 FromDownToTop 200 BreakDirectOff 3 60 Road closed", "emergency 1 30 a.txt",
                    "notify 2 Middle 200 BreakDirectOff 3 60 x"));
                // The .mp4 extension gives MediaType.VIDEO, and the 30 is read as seconds.
                Assert.Equal(new object[] { 1, "/media/a b.mp4", MediaType.VIDEO, TimeSpan.FromSeconds(30) },
                    new object[] { insert.ScreenIndex, insert.EmerMedia.Path, insert.EmerMedia.Type, insert.Duration });
                // The notify fields come in order: screen, position, width or height, play times,
                // seconds, then the text to the line's end.
                Assert.Equal(new object[] { 2, MediaType.TEXT, "Road closed", PlayPosition.FromDownToTop, 200, 3, TimeSpan.FromSeconds(60) },
                    new object[] { notify.ScreenIndex, notify.TextMedia.Type, ((BasicMedia)notify.TextMedia).Name, notify.NotificationProp.PlayPosition,
                        notify.NotificationProp.WidthOrHeight, notify.NotificationProp.PlayTimes, notify.NotificationProp.Duration });

                // A wrong password closes the connection, so the pause gets no answer (null) and
                // never reaches the handler.
                Assert.Equal(new[] { "ERR password", null }, Talk(port, "login pw", "pause 0"));
                Assert.Equal(new[] { 0, 3 }, paused);
            }
            finally
            {
                receiver.EndReceive();
            }
            // After EndReceive, nothing listens on the port, so the connection is refused.
            Assert.Throws<SocketException>(() => Talk(port, "login pw 1"));
        }
    }
}
