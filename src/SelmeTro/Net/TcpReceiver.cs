/*
 * Serves a line-based remote-control protocol over TCP. InitReceive binds a listener and starts an
 * accept thread, AcceptClients gives each accepted connection its own background thread, and
 * ServeClient checks the login line before it passes every later line to HandleCommand.
 * HandleCommand splits off the command word and calls one Raise method, which parses the
 * arguments, fills the event args, calls the handler synchronously and turns IsSuc and the
 * handler's result into the answer line through Answer. The listener, the open clients and the
 * credentials are shared between the caller, the accept thread and the client threads under _lock.
 * EndReceive closes all of them, which ends the accept and read calls that are blocked.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Nova.MediaItem;
using SelmeTro.Common;

namespace SelmeTro.Net
{
    /// <summary>
    /// 网络远程控制的TCP接收端: listens on TCPListenIP:TCPListenPort and raises one event per
    /// remote command; the handler's result is sent back.
    ///
    /// Protocol: plain text lines in UTF-8, each ended by "\n" (a "\r" before it is ignored).
    /// A client first logs in, then sends one command line at a time and reads one answer line.
    ///   login [&lt;user&gt; ]&lt;password&gt;     the user only when InitReceive was given one
    ///       -> "OK", or "ERR password" and the connection is closed
    ///   pause &lt;screen&gt;                PausePlayEvent
    ///   stop &lt;screen&gt;                 StopPlayEvent
    ///   start &lt;screen&gt;                StartPlayEvent
    ///   play &lt;screen&gt; &lt;program file&gt;[|&lt;media folder&gt;]   StartPlayProgarmEvent
    ///   emergency &lt;screen&gt; &lt;seconds&gt; &lt;media file&gt;        EmerInsertEvent
    ///   notify &lt;screen&gt; &lt;position&gt; &lt;pixels&gt; &lt;mode&gt; &lt;times&gt; &lt;seconds&gt; &lt;text or media file&gt;
    ///                                 SendNotifyEvent; position is a PlayPosition name (FullScreen,
    ///                                 FromTopToDown, FromDownToTop, FromLeftToRight, FromRightToLeft),
    ///                                 mode BreakDirectOff or BreakAlwaysDisplay; an existing file
    ///                                 of a supported kind is played, anything else is shown as text
    ///   screenshot                    DoScreenShotEvent         -> "OK &lt;image file&gt;"
    ///   settime &lt;yyyy-MM-dd HH:mm:ss&gt; SetTimeEvent (local time)
    ///   screeninfo &lt;screen&gt;           DoScreenInfoEvent         -> "OK &lt;playing media&gt;"
    ///   mode                          DoScreenPlayProgramModeEvent -> "OK &lt;edit mode&gt;"
    ///   quit                          closes the connection
    /// Screens are counted from 0. The answer is "OK[ &lt;result&gt;]" when the handler set IsSuc,
    /// "FAIL[ &lt;result&gt;]" when it did not, and "ERR &lt;reason&gt;" when the command could not be
    /// handled (not logged in, unknown command, bad argument, no handler, handler error).
    /// Events are raised on the connection's thread; a handler returns when it has set its
    /// result.
    /// </summary>
    public class TcpReceiver
    {
        #region 事件

        /// <summary>
        /// Each event is raised at most once per command line, on that client's thread. The
        /// delegate is read once, into a local or a parameter, before the null check, so the check
        /// and the call see the same delegate.
        /// </summary>
        public event ScreenCommandEventHandler PausePlayEvent;
        public event ScreenCommandEventHandler StopPlayEvent;
        public event ScreenCommandEventHandler StartPlayEvent;
        public event PlayPlayProgramEventHander StartPlayProgarmEvent;
        public event EmergencyInsertEventHandler EmerInsertEvent;
        public event SendNotifyEventHandler SendNotifyEvent;
        public event DateTimeEventHandler SetTimeEvent;
        public event ScreenShotEventHandler DoScreenShotEvent;
        public event ScreenInfoEventHandler DoScreenInfoEvent;
        public event ScreenPlayProgramModeEventHandler DoScreenPlayProgramModeEvent;

        #endregion

        #region 字段

        /// <summary>
        /// The settime argument must match this exactly in the invariant culture: a four-digit
        /// year, a 24-hour clock and no fraction of a second.
        /// </summary>
        private const string TIME_FORMAT = "yyyy-MM-dd HH:mm:ss";
        /// <summary>
        /// Guards _listener, _clients and the credentials that InitReceive stores; the caller's
        /// thread, the accept thread and every client thread take it.
        /// </summary>
        private readonly object _lock = new object();
        /// <summary>
        /// Connections now being served, kept so that EndReceive can close them; each client thread
        /// removes its own entry when it exits.
        /// </summary>
        private readonly List<TcpClient> _clients = new List<TcpClient>();
        /// <summary>
        /// The current listener. AcceptClients compares the listener it was started with against
        /// this field to find out that it was stopped or replaced.
        /// </summary>
        private TcpListener _listener;
        private string _userName;
        private string _password;

        #endregion

        #region 启动和停止

        /// <summary>
        /// Listens on <paramref name="ip"/> (empty: every address) and <paramref name="port"/> for
        /// clients that log in with <paramref name="userName"/> (empty: none) and
        /// <paramref name="password"/>; a receiver that listened before is stopped first.
        /// Returns 0, or the socket error code (-1 for an invalid address).
        /// </summary>
        public int InitReceive(string ip, int port, string userName, string password)
        {
            // Stopping first closes the old listener and its clients, so the old accept thread's
            // AcceptTcpClient throws and that thread exits; a second InitReceive therefore
            // replaces the listener instead of adding one.
            this.EndReceive();
            IPAddress address = IPAddress.Any;
            // A null or empty ip keeps IPAddress.Any; any other text must parse as an address,
            // otherwise nothing is started and the old receiver stays stopped.
            if (!string.IsNullOrEmpty(ip) && !IPAddress.TryParse(ip, out address))
            {
                return -1;
            }
            TcpListener listener = new TcpListener(address, port);
            try
            {
                listener.Start();
            }
            catch (SocketException ex)
            {
                // Start fails, for example, when the port is already in use. A zero ErrorCode is
                // mapped to -1, so a failure never returns the success value 0.
                return ex.ErrorCode == 0 ? -1 : ex.ErrorCode;
            }
            // The credentials and the listener are stored only after Start succeeded, so a failed
            // call leaves the receiver stopped, with no listener.
            lock (this._lock)
            {
                this._userName = userName ?? string.Empty;
                this._password = password ?? string.Empty;
                this._listener = listener;
            }
            // The listener is passed as thread state rather than read from the field, so this
            // thread keeps the listener it was started for after _listener changes; as a
            // background thread it does not keep the process alive.
            Thread acceptThread = new Thread(this.AcceptClients);
            acceptThread.IsBackground = true;
            acceptThread.Name = "TcpReceiver";
            acceptThread.Start(listener);
            return 0;
        }

        /// <summary>
        /// Stops listening and closes every connection.
        /// </summary>
        public void EndReceive()
        {
            // The lock keeps the accept thread from adding a client while the list is closed and
            // cleared. Stop makes a blocked AcceptTcpClient throw, and closing a client makes its
            // blocked ReadLine fail, which ends that client's thread.
            lock (this._lock)
            {
                if (this._listener != null)
                {
                    this._listener.Stop();
                    this._listener = null;
                }
                foreach (TcpClient client in this._clients)
                {
                    client.Close();
                }
                this._clients.Clear();
            }
        }

        #endregion

        #region 连接

        /// <summary>
        /// Runs on the accept thread until its listener is stopped; each accepted connection is
        /// registered and gets its own thread.
        /// </summary>
        private void AcceptClients(object state)
        {
            TcpListener listener = (TcpListener)state;
            while (true)
            {
                TcpClient client;
                try
                {
                    // Blocks until a client connects. A Stop from EndReceive makes it throw, and
                    // any of the three exceptions below ends the thread.
                    client = listener.AcceptTcpClient();
                }
                catch (SocketException)
                {
                    return;
                }
                catch (ObjectDisposedException)
                {
                    return;
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                lock (this._lock)
                {
                    // A client accepted just as EndReceive or a new InitReceive ran belongs to a
                    // listener that is no longer current; it is closed at once, so no connection
                    // outlives a stop.
                    if (this._listener != listener)
                    {
                        client.Close();
                        return;
                    }
                    this._clients.Add(client);
                }
                // One thread per connection, so a slow handler or an idle client holds up only its
                // own connection.
                Thread clientThread = new Thread(this.ServeClient);
                clientThread.IsBackground = true;
                clientThread.Name = "TcpReceiver client";
                clientThread.Start(client);
            }
        }

        /// <summary>
        /// Serves one connection: a login line, then command lines until quit, the end of the
        /// stream or an error. The finally block always unregisters and closes the client.
        /// </summary>
        private void ServeClient(object state)
        {
            TcpClient client = (TcpClient)state;
            try
            {
                // The reader and the writer share the network stream, and disposing them closes
                // it. The UTF-8 encoding without a preamble keeps a byte-order mark out of the
                // first answer.
                using (NetworkStream stream = client.GetStream())
                using (StreamReader reader = new StreamReader(stream, new UTF8Encoding(false)))
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    // Answers end in a bare "\n" on every platform. AutoFlush sends each answer as
                    // soon as it is written, because the client waits for it before it sends the
                    // next line.
                    writer.NewLine = "\n";
                    writer.AutoFlush = true;
                    string line = reader.ReadLine();
                    if (line == null)
                        return;
                    // Only the first line can log in. A wrong one gets "ERR password" and the
                    // finally block closes the connection, so the client has no second try on the
                    // same connection.
                    if (!this.IsLoginRight(line.TrimEnd('\r')))
                    {
                        writer.WriteLine("ERR password");
                        return;
                    }
                    writer.WriteLine("OK");
                    while ((line = reader.ReadLine()) != null)
                    {
                        line = line.TrimEnd('\r');
                        // quit is matched against the whole trimmed line, so "quit now" goes to
                        // HandleCommand and gets "ERR unknown command".
                        if (line.Trim() == "quit")
                            return;
                        // Exactly one answer line per command line, since HandleCommand returns a
                        // string on every path, handler exceptions included.
                        writer.WriteLine(this.HandleCommand(line));
                    }
                }
            }
            catch (IOException)
            {
                // the connection was closed
            }
            catch (ObjectDisposedException)
            {
                // the receiver was stopped
            }
            finally
            {
                // Runs on every exit; Remove finds nothing when EndReceive has already cleared the
                // list.
                lock (this._lock)
                {
                    this._clients.Remove(client);
                }
                client.Close();
            }
        }

        /// <summary>
        /// Compares exactly and case-sensitively with the text after "login ". For example, user
        /// ops and password 42 expect "login ops 42". When both are empty, a bare "login" passes
        /// through the first check and "login " through the second.
        /// </summary>
        private bool IsLoginRight(string line)
        {
            string expected = this._userName.Length == 0 ? this._password : this._userName + " " + this._password;
            if (line == "login")
                return expected.Length == 0;
            return line.StartsWith("login ") && line.Substring("login ".Length) == expected;
        }

        #endregion

        #region 命令

        /// <summary>
        /// Runs one command line and gives its answer line.
        /// </summary>
        private string HandleCommand(string line)
        {
            // Only the first space splits the line; everything after it, trimmed, is the argument.
            // For example, "  play 1 a.xml|dir " gives command "play" and argument "1 a.xml|dir".
            // Command words are case-sensitive.
            string command = line.Trim();
            string argument = string.Empty;
            int space = command.IndexOf(' ');
            if (space >= 0)
            {
                argument = command.Substring(space + 1).Trim();
                command = command.Substring(0, space);
            }

            // Any exception from parsing or from a handler becomes one "ERR" line with its line
            // breaks replaced, so the answers stay in step with the commands and the connection
            // thread keeps running.
            try
            {
                switch (command)
                {
                    case "pause":
                        return this.RaiseScreenCommand(this.PausePlayEvent, argument);
                    case "stop":
                        return this.RaiseScreenCommand(this.StopPlayEvent, argument);
                    case "start":
                        return this.RaiseScreenCommand(this.StartPlayEvent, argument);
                    case "play":
                        return this.RaisePlayProgram(argument);
                    case "emergency":
                        return this.RaiseEmergencyInsert(argument);
                    case "notify":
                        return this.RaiseSendNotify(argument);
                    case "screenshot":
                        return this.RaiseScreenShot();
                    case "settime":
                        return this.RaiseSetTime(argument);
                    case "screeninfo":
                        return this.RaiseScreenInfo(argument);
                    case "mode":
                        return this.RaisePlayProgramMode();
                    default:
                        return "ERR unknown command";
                }
            }
            catch (Exception ex)
            {
                return "ERR " + ex.Message.Replace('\r', ' ').Replace('\n', ' ');
            }
        }

        /// <summary>
        /// The screen is checked before the handler, so a bad number gets "ERR screen" even when
        /// nothing is subscribed. The handler runs synchronously and must set IsSuc before it
        /// returns.
        /// </summary>
        private string RaiseScreenCommand(ScreenCommandEventHandler handler, string argument)
        {
            int screenIndex;
            if (!TryParseScreen(argument, out screenIndex))
                return "ERR screen";
            if (handler == null)
                return "ERR no handler";
            ScreenIndexEventArgs args = new ScreenIndexEventArgs(screenIndex, false);
            handler(this, args);
            return Answer(args, null);
        }

        /// <summary>
        /// Only the first space separates the screen, so the paths may contain spaces. For example,
        /// "0 C:\p 1.xml|D:\m" gives screen 0, program "C:\p 1.xml" and folder "D:\m"; any text
        /// after a second "|" is ignored.
        /// </summary>
        private string RaisePlayProgram(string argument)
        {
            int space = argument.IndexOf(' ');
            int screenIndex;
            if (space < 0 || !TryParseScreen(argument.Substring(0, space), out screenIndex))
                return "ERR screen";
            string[] paths = argument.Substring(space + 1).Split('|');
            if (paths[0].Trim().Length == 0)
                return "ERR program file";
            PlayPlayProgramEventHander handler = this.StartPlayProgarmEvent;
            if (handler == null)
                return "ERR no handler";
            PlayPlayProgramEventArgs args = new PlayPlayProgramEventArgs(screenIndex, paths[0].Trim(),
                paths.Length > 1 ? paths[1].Trim() : string.Empty);
            handler(this, args);
            return Answer(args, null);
        }

        /// <summary>
        /// At most three parts, so the media path keeps its spaces: "1 30 C:\a b.mp4" gives screen
        /// 1, 30 seconds and "C:\a b.mp4". Missing parts get "ERR screen" before the seconds are
        /// looked at, and the seconds accept plain digits only.
        /// </summary>
        private string RaiseEmergencyInsert(string argument)
        {
            string[] parts = argument.Split(new[] { ' ' }, 3);
            int screenIndex;
            int seconds;
            if (parts.Length < 3 || !TryParseScreen(parts[0], out screenIndex))
                return "ERR screen";
            if (!int.TryParse(parts[1], NumberStyles.None, CultureInfo.InvariantCulture, out seconds))
                return "ERR seconds";
            // Every argument is checked before the handler, so the answer names the first bad
            // argument; a file of a kind that is not supported gives null here.
            FileMedia media = CreateFileMedia(parts[2].Trim());
            if (media == null)
                return "ERR media file";
            EmergencyInsertEventHandler handler = this.EmerInsertEvent;
            if (handler == null)
                return "ERR no handler";
            EmergencyInsertEventArgs args = new EmergencyInsertEventArgs(screenIndex, media, TimeSpan.FromSeconds(seconds));
            handler(this, args);
            return Answer(args, null);
        }

        /// <summary>
        /// At most seven parts, the last being the rest of the line, so the text keeps its inner
        /// spaces. For example, "0 FromTopToDown 40 BreakDirectOff 2 0 Hello world" gives screen 0,
        /// a 40-pixel strip, two passes, 0 seconds and the text "Hello world".
        /// </summary>
        private string RaiseSendNotify(string argument)
        {
            string[] parts = argument.Split(new[] { ' ' }, 7);
            int screenIndex;
            if (parts.Length < 7 || !TryParseScreen(parts[0], out screenIndex))
                return "ERR screen";
            NotificationProperty property = new NotificationProperty();
            PlayPosition position;
            RemoteNotificationPlayModeType mode;
            int pixels, times, seconds;
            // Enum.TryParse also accepts numbers and ignores case here, so IsDefined is what
            // rejects a value with no named member, such as "9".
            if (!Enum.TryParse(parts[1], true, out position) || !Enum.IsDefined(typeof(PlayPosition), position))
                return "ERR position";
            if (!Enum.TryParse(parts[3], true, out mode) || !Enum.IsDefined(typeof(RemoteNotificationPlayModeType), mode))
                return "ERR mode";
            // Pixels, times and seconds accept plain digits only, so signs, spaces and decimals
            // fail.
            if (!int.TryParse(parts[2], NumberStyles.None, CultureInfo.InvariantCulture, out pixels)
                || !int.TryParse(parts[4], NumberStyles.None, CultureInfo.InvariantCulture, out times)
                || !int.TryParse(parts[5], NumberStyles.None, CultureInfo.InvariantCulture, out seconds))
                return "ERR number";
            property.PlayPosition = position;
            property.WidthOrHeight = pixels;
            property.PlayMode = mode;
            property.PlayTimes = times;
            property.Duration = TimeSpan.FromSeconds(seconds);

            string content = parts[6].Trim();
            // The content is played as a file only when that file exists and its kind is
            // supported. Otherwise the whole content becomes a text media whose Name holds the
            // text.
            IMedia media = File.Exists(content) ? CreateFileMedia(content) : null;
            if (media == null)
            {
                media = new BasicMedia { Type = MediaType.TEXT, Name = content };
            }
            SendNotifyEventHandler handler = this.SendNotifyEvent;
            if (handler == null)
                return "ERR no handler";
            SendNotifyEventArgs args = new SendNotifyEventArgs(screenIndex, media, property);
            handler(this, args);
            return Answer(args, null);
        }

        /// <summary>
        /// The handler fills ScreenShotFile, which follows "OK" or "FAIL"; an empty name leaves the
        /// answer bare.
        /// </summary>
        private string RaiseScreenShot()
        {
            ScreenShotEventHandler handler = this.DoScreenShotEvent;
            if (handler == null)
                return "ERR no handler";
            ScreenShotEventArgs args = new ScreenShotEventArgs();
            handler(this, args);
            return Answer(args, args.ScreenShotFile);
        }

        private string RaiseSetTime(string argument)
        {
            DateTime time;
            // The time is parsed with DateTimeStyles.None, so it keeps Kind Unspecified and is
            // passed on as written.
            if (!DateTime.TryParseExact(argument, TIME_FORMAT, CultureInfo.InvariantCulture, DateTimeStyles.None, out time))
                return "ERR time";
            DateTimeEventHandler handler = this.SetTimeEvent;
            if (handler == null)
                return "ERR no handler";
            DateTimeEventArgs args = new DateTimeEventArgs(time);
            handler(this, args);
            return Answer(args, null);
        }

        private string RaiseScreenInfo(string argument)
        {
            int screenIndex;
            if (!TryParseScreen(argument, out screenIndex))
                return "ERR screen";
            ScreenInfoEventHandler handler = this.DoScreenInfoEvent;
            if (handler == null)
                return "ERR no handler";
            ScreenInfoEventArgs args = new ScreenInfoEventArgs(screenIndex);
            handler(this, args);
            // NowPlayName comes from the handler; Answer turns any line breaks in it into spaces.
            return Answer(args, args.NowPlayName);
        }

        private string RaisePlayProgramMode()
        {
            ScreenPlayProgramModeEventHandler handler = this.DoScreenPlayProgramModeEvent;
            if (handler == null)
                return "ERR no handler";
            ScreenPlayProgramModeArgs args = new ScreenPlayProgramModeArgs();
            handler(this, args);
            // The mode is sent as its ToString text.
            return Answer(args, args.PlayProgramMode.ToString());
        }

        /// <summary>
        /// The media of a file (null for a kind not supported), leaving the editor's last media
        /// folder as it was.
        /// </summary>
        private static FileMedia CreateFileMedia(string path)
        {
            // The folder is read before the media is created, so whatever CreateFileMedia stores
            // there is overwritten with the earlier value, also when it returns null.
            string defaultDir = FileMediaCreator.FileDefaultDir;
            FileMedia media = FileMediaCreator.CreateFileMedia(path);
            FileMediaCreator.FileDefaultDir = defaultDir;
            return media;
        }

        private static bool TryParseScreen(string text, out int screenIndex)
        {
            // NumberStyles.None allows digits only: "2" gives 2, while "-1", " 2" and "" fail, so
            // the index is never negative; no upper bound is checked here.
            return int.TryParse(text, NumberStyles.None, CultureInfo.InvariantCulture, out screenIndex);
        }

        /// <summary>
        /// A result follows one space, with line breaks turned into spaces, so a multi-line result
        /// cannot split the answer into several lines.
        /// </summary>
        private static string Answer(TcpCommandEventArgs args, string result)
        {
            string answer = args.IsSuc ? "OK" : "FAIL";
            if (!string.IsNullOrEmpty(result))
                answer += " " + result.Replace('\r', ' ').Replace('\n', ' ');
            return answer;
        }

        #endregion
    }
}
