using System;
using GallaRex;
using Nova.MediaItem;

namespace SelmeTro.Net
{
    #region 委托

    public delegate void ScreenCommandEventHandler(object sender, ScreenIndexEventArgs args);

    public delegate void PlayPlayProgramEventHander(object sender, PlayPlayProgramEventArgs args);

    public delegate void DateTimeEventHandler(object sender, DateTimeEventArgs args);

    public delegate void ScreenShotEventHandler(object sender, ScreenShotEventArgs args);

    public delegate void ScreenInfoEventHandler(object sender, ScreenInfoEventArgs args);

    public delegate void ScreenPlayProgramModeEventHandler(object sender, ScreenPlayProgramModeArgs args);

    public delegate void EmergencyInsertEventHandler(object sender, EmergencyInsertEventArgs args);

    public delegate void SendNotifyEventHandler(object sender, SendNotifyEventArgs args);

    #endregion

    #region 通知的播放方式

    /// <summary>
    /// Where a notification plays on the screen: the whole screen, or a band of WidthOrHeight
    /// pixels entering from one side.
    /// </summary>
    public enum PlayPosition
    {
        FullScreen,
        FromTopToDown,
        FromDownToTop,
        FromLeftToRight,
        FromRightToLeft,
    }

    /// <summary>
    /// Whether a notification ends at once when it has played (BreakDirectOff) or stays shown.
    /// </summary>
    public enum RemoteNotificationPlayModeType
    {
        BreakDirectOff,
        BreakAlwaysDisplay,
    }

    /// <summary>
    /// How a remote notification plays.
    /// </summary>
    public class NotificationProperty
    {
        public PlayPosition PlayPosition { get; set; }

        /// <summary>The band's height (top, bottom) or width (left, right), in pixels.</summary>
        public int WidthOrHeight { get; set; }

        public RemoteNotificationPlayModeType PlayMode { get; set; }

        public int PlayTimes { get; set; }

        public TimeSpan Duration { get; set; }
    }

    #endregion

    #region 参数

    /// <summary>
    /// A remote command whose handler reports success in IsSuc (false until it sets it).
    /// </summary>
    public class TcpCommandEventArgs : EventArgs
    {
        public bool IsSuc { get; set; }
    }

    /// <summary>
    /// A command for one screen (pause, stop, start), counted from 0.
    /// </summary>
    public class ScreenIndexEventArgs : TcpCommandEventArgs
    {
        public ScreenIndexEventArgs(int screenIndex, bool isSuc)
        {
            this.ScreenIndex = screenIndex;
            this.IsSuc = isSuc;
        }

        public int ScreenIndex { get; private set; }
    }

    /// <summary>
    /// Load a program file on a screen and play it; its media are in MediaDir (may be empty).
    /// </summary>
    public class PlayPlayProgramEventArgs : TcpCommandEventArgs
    {
        public PlayPlayProgramEventArgs(int screenIndex, string playProgramPath, string mediaDir)
        {
            this.ScreenIndex = screenIndex;
            this.PlayProgramPath = playProgramPath;
            this.MediaDir = mediaDir;
        }

        public int ScreenIndex { get; private set; }

        public string PlayProgramPath { get; private set; }

        public string MediaDir { get; private set; }
    }

    /// <summary>
    /// Set the clock to Time (local time). The answer is the handler's IsSuc.
    /// </summary>
    public class DateTimeEventArgs : TcpCommandEventArgs
    {
        public DateTimeEventArgs(DateTime time)
        {
            this.Time = time;
        }

        public DateTime Time { get; private set; }
    }

    /// <summary>
    /// Take a screenshot; the handler gives the image file in ScreenShotFile.
    /// </summary>
    public class ScreenShotEventArgs : TcpCommandEventArgs
    {
        public string ScreenShotFile { get; set; }
    }

    /// <summary>
    /// What plays on a screen; the handler gives the media's name in NowPlayName.
    /// </summary>
    public class ScreenInfoEventArgs : TcpCommandEventArgs
    {
        public ScreenInfoEventArgs(int screenIndex)
        {
            this.ScreenIndex = screenIndex;
        }

        public int ScreenIndex { get; private set; }

        public string NowPlayName { get; set; }
    }

    /// <summary>
    /// The edit mode of the program; the handler gives it in PlayProgramMode.
    /// </summary>
    public class ScreenPlayProgramModeArgs : TcpCommandEventArgs
    {
        public PlayProgramType PlayProgramMode { get; set; }
    }

    /// <summary>
    /// Play a media file on a screen as an emergency insert for Duration.
    /// </summary>
    public class EmergencyInsertEventArgs : TcpCommandEventArgs
    {
        public EmergencyInsertEventArgs(int screenIndex, FileMedia emerMedia, TimeSpan duration)
        {
            this.ScreenIndex = screenIndex;
            this.EmerMedia = emerMedia;
            this.Duration = duration;
        }

        public int ScreenIndex { get; private set; }

        public FileMedia EmerMedia { get; private set; }

        public TimeSpan Duration { get; private set; }
    }

    /// <summary>
    /// Show a notification (a text, or a media file) on a screen as NotificationProp says.
    /// </summary>
    public class SendNotifyEventArgs : TcpCommandEventArgs
    {
        public SendNotifyEventArgs(int screenIndex, IMedia textMedia, NotificationProperty notificationProp)
        {
            this.ScreenIndex = screenIndex;
            this.TextMedia = textMedia;
            this.NotificationProp = notificationProp;
        }

        public int ScreenIndex { get; private set; }

        /// <summary>
        /// The notification: a file media, or for a text a BasicMedia of Type TEXT whose Name is
        /// the text.
        /// </summary>
        public IMedia TextMedia { get; private set; }

        public NotificationProperty NotificationProp { get; private set; }
    }

    #endregion
}
