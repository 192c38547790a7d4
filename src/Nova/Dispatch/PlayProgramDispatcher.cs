/*
 * Runs one screen's play program: a background thread wakes every 50 ms, or at once when pulsed,
 * and Dispatch works out which insert occurrence and which regular occurrence contain the current
 * time. When either differs from what is playing, the old one is stopped and the new one started
 * on its own player, and regular playback is held paused while an insert is active. Public methods
 * and the thread share the program, the status and the current occurrences under one lock. Events
 * are handed to a queue as closures with a handler snapshot instead of being invoked directly.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using Nova.FilePlayers;
using Nova.Players;
using Nova.Xml.Files;

namespace Nova.Dispatch
{
    #region 事件参数

    /// <summary>
    /// 时段操作
    /// </summary>
    public enum OperType
    {
        Start,
        Stop
    }

    /// <summary>
    /// 一个时段的节目单与这次播放的起止时刻
    /// </summary>
    public class PlaylistDataDispatchInfo
    {
        /// <summary>
        /// Pairs a playlist with one concrete occurrence; for a daily segment StartTime and
        /// StopTime are full dates, so the same playlist on two days gives two different
        /// occurrences.
        /// </summary>
        public PlaylistDataDispatchInfo(PlaylistData playlistData, DateTime startTime, DateTime stopTime)
        {
            this.PlaylistData = playlistData;
            this.StartTime = startTime;
            this.StopTime = stopTime;
        }

        public PlaylistData PlaylistData { get; private set; }

        public DateTime StartTime { get; private set; }

        public DateTime StopTime { get; private set; }
    }

    /// <summary>
    /// 下一个时段的事件参数；没有下一个时段时NextPlaylistInfo为null
    /// </summary>
    public class NextPlaylistEventArgs : EventArgs
    {
        public NextPlaylistEventArgs(object nextPlaylistInfo)
        {
            this.NextPlaylistInfo = nextPlaylistInfo;
        }

        public object NextPlaylistInfo { get; private set; }
    }

    /// <summary>
    /// 时段开始或停止的事件参数
    /// </summary>
    public class PlaylistOperEventArgs : EventArgs
    {
        public PlaylistOperEventArgs(object playlistInfo, int screenIndex, OperType operType)
        {
            this.PlaylistInfo = playlistInfo;
            this.ScreenIndex = screenIndex;
            this.OperType = operType;
        }

        public object PlaylistInfo { get; private set; }

        public int ScreenIndex { get; private set; }

        public OperType OperType { get; private set; }
    }

    public delegate void NextPlaylistEventHandler(object sender, NextPlaylistEventArgs e);

    public delegate void PlaylistOperEventHandler(object sender, PlaylistOperEventArgs e);

    #endregion

    /// <summary>
    /// 播放方案调度器：按方案中各节目单的时段开始、停止它们。常规时段(每天的时刻)在时段
    /// 播放器上播放；插播时段(日期与时刻)在插播播放器上播放，其间常规播放暂停。
    /// 同步播放时，节目单从时段开始以来应播到的位置播起。
    /// </summary>
    public class PlayProgramDispatcher : IDisposable
    {
        #region 事件

        public event DispatchStatusEventHandler DispatchStatusChangedEvent;
        public event NextPlaylistEventHandler NextPlaylistEvent;
        public event PlaylistOperEventHandler PlaylistOperEvent;

        #endregion

        #region 字段

        /// <summary>
        /// Polling interval of the dispatch thread; unless the thread is pulsed, a segment boundary
        /// is noticed up to about this long late.
        /// </summary>
        private const int CHECK_PERIOD_MS = 50;

        private readonly int _screenIndex;
        private readonly PlayerForPagePlaylistFile _timeSegmentPlayer;
        private readonly PlayerForPagePlaylistFile _insertSegmentPlayer;
        /// <summary>
        /// Guards the fields below; the dispatch thread holds it at all times except inside
        /// Monitor.Wait.
        /// </summary>
        private readonly object _lock = new object();
        private readonly PlayerEventQueue _eventQueue = new PlayerEventQueue();

        private List<TimedPlaylistData> _playProgram = new List<TimedPlaylistData>();
        private DispatcherStatusType _dispatchType = DispatcherStatusType.DispatchStop;
        private bool _bSyncPlayMedia;
        private Thread _thread;
        /// <summary>
        /// Set by Stop and checked by the dispatch loop; Start clears it before creating a new
        /// thread.
        /// </summary>
        private bool _bStopRequested;

        /// <summary>
        /// Occurrence now loaded on the time segment player, or null; compared on every tick with
        /// the newly computed one.
        /// </summary>
        private PlaylistDataDispatchInfo _curRegular;
        /// <summary>
        /// Same for the insert player; while it is non-null, regular playback is kept paused.
        /// </summary>
        private PlaylistDataDispatchInfo _curInsert;

        #endregion

        #region 构造函数

        /// <summary>
        /// 第screenIndex屏的调度器：常规时段在timeSegmentPlayer上播放，插播时段在insertSegmentPlayer上
        /// </summary>
        public PlayProgramDispatcher(int screenIndex, PlayerForPagePlaylistFile timeSegmentPlayer, PlayerForPagePlaylistFile insertSegmentPlayer)
        {
            this._screenIndex = screenIndex;
            this._timeSegmentPlayer = timeSegmentPlayer;
            this._insertSegmentPlayer = insertSegmentPlayer;
            this._insertSegmentPlayer.LayerOrder = 1;
        }

        #endregion

        #region 属性

        public DispatcherStatusType DispatchType
        {
            get { return this._dispatchType; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 载入方案的各时段节目单(停止时生效)
        /// </summary>
        public void LoadPlayProgram(List<TimedPlaylistData> playProgram)
        {
            lock (this._lock)
            {
                // Copies the list so later changes by the caller do not reach the dispatcher, and
                // null becomes an empty program. Dispatch also runs under _lock, so a running
                // dispatcher uses the new list on its next tick.
                this._playProgram = playProgram == null ? new List<TimedPlaylistData>() : new List<TimedPlaylistData>(playProgram);
            }
        }

        /// <summary>
        /// 开始调度；暂停时继续。方案没有时段时返回false，状态为PlayError。
        /// </summary>
        public bool Start()
        {
            lock (this._lock)
            {
                if (this._dispatchType == DispatcherStatusType.DispatchPlay)
                {
                    return true;
                }
                if (this._dispatchType == DispatcherStatusType.DispatchPause)
                {
                    // Resumes only the player that was playing, so a time segment player held
                    // under an active insert stays paused. The pulse wakes the thread so Dispatch
                    // re-checks the clock without waiting out the 50 ms timeout.
                    PlayerForPagePlaylistFile active = this._curInsert != null ? this._insertSegmentPlayer : this._timeSegmentPlayer;
                    active.Resume();
                    this.SetDispatchType(DispatcherStatusType.DispatchPlay);
                    Monitor.PulseAll(this._lock);
                    return true;
                }
                // A program needs at least one non-null entry with TimeInf. An empty list, or one
                // holding only nulls, ends in PlayError and no thread is created.
                if (!this._playProgram.Exists(delegate (TimedPlaylistData d) { return d != null && d.TimeInf != null; }))
                {
                    this.SetDispatchType(DispatcherStatusType.PlayError);
                    return false;
                }
                this._bStopRequested = false;
                this.SetDispatchType(DispatcherStatusType.DispatchPlay);
                this._thread = new Thread(this.DispatchThreadProc);
                this._thread.IsBackground = true;
                this._thread.Name = "PlayProgramDispatcher";
                this._thread.Start();
            }
            return true;
        }

        /// <summary>
        /// 暂停当前时段的播放与调度
        /// </summary>
        public void Pause()
        {
            lock (this._lock)
            {
                // Pause is ignored unless dispatching, so calling it from Stop or PlayError does
                // nothing.
                if (this._dispatchType != DispatcherStatusType.DispatchPlay)
                {
                    return;
                }
                this._timeSegmentPlayer.Pause();
                this._insertSegmentPlayer.Pause();
                this.SetDispatchType(DispatcherStatusType.DispatchPause);
            }
        }

        /// <summary>
        /// 停止调度与播放
        /// </summary>
        public void Stop()
        {
            Thread thread;
            lock (this._lock)
            {
                // The flag and the pulse let the thread leave its Wait and then its loop; clearing
                // _thread makes a later Start create a new one.
                this._bStopRequested = true;
                thread = this._thread;
                this._thread = null;
                Monitor.PulseAll(this._lock);
            }
            // The join runs outside the lock because the thread must reacquire the lock to return
            // from Monitor.Wait. It waits at most 5 s and is skipped when Stop runs on the
            // dispatch thread itself.
            if (thread != null && thread != Thread.CurrentThread)
            {
                thread.Join(5000);
            }
            lock (this._lock)
            {
                // The insert is switched off before the regular segment, each raising its Stop
                // event. The status event is raised only on a real change, so a second Stop raises
                // no events at all.
                this.SwitchInsert(null);
                this.SwitchRegular(null);
                if (this._dispatchType != DispatcherStatusType.DispatchStop)
                {
                    this.SetDispatchType(DispatcherStatusType.DispatchStop);
                }
            }
        }

        /// <summary>
        /// 同步播放：时段中途开始时从应播到的位置播起
        /// </summary>
        public void EnabletSyncPlayMedia(bool enable)
        {
            // Read by GetStartPosition, so it only affects segments that start after the call; the
            // segment already playing is not repositioned.
            this._bSyncPlayMedia = enable;
        }

        /// <summary>
        /// 显示或隐藏时段播放的画面(隐藏时照常调度)
        /// </summary>
        public void SetPlayWindowVisible(bool visible)
        {
            this._timeSegmentPlayer.IsLayerVisible = visible;
            this._insertSegmentPlayer.IsLayerVisible = visible;
        }

        public void Dispose()
        {
            // Both players are stopped but not disposed; they remain owned by whoever passed them
            // in.
            this.Stop();
        }

        #endregion

        #region 调度

        private void DispatchThreadProc()
        {
            lock (this._lock)
            {
                // Status is checked on each tick, so after Pause the loop keeps waking but skips
                // Dispatch. Wait releases _lock, which lets public methods run between ticks.
                while (!this._bStopRequested)
                {
                    if (this._dispatchType == DispatcherStatusType.DispatchPlay)
                    {
                        this.Dispatch(DateTime.Now);
                    }
                    Monitor.Wait(this._lock, CHECK_PERIOD_MS);
                }
            }
        }

        /// <summary>
        /// 按now时刻切换时段：插播时段优先，其间常规播放暂停
        /// </summary>
        private void Dispatch(DateTime now)
        {
            PlaylistDataDispatchInfo insert = null;
            PlaylistDataDispatchInfo regular = null;
            foreach (TimedPlaylistData data in this._playProgram)
            {
                // Null entries, and entries whose time info is neither kind, yield no occurrence.
                PlaylistDataDispatchInfo info = data == null ? null : GetOccurrence(data, now);
                if (info == null)
                {
                    continue;
                }
                if (data.TimeInf is InsertTimeInfoOfPlaylist)
                {
                    // Only the first matching entry of each kind in list order is used; later
                    // overlapping entries of the same kind wait until it ends.
                    insert = insert ?? info;
                }
                else
                {
                    regular = regular ?? info;
                }
            }

            bool changed = false;
            // Changes are detected by playlist reference and start time, so a daily segment that
            // runs again the next day counts as new and restarts. The insert is switched before
            // the regular segment.
            if (!SameSegment(insert, this._curInsert))
            {
                this.SwitchInsert(insert);
                changed = true;
            }
            if (!SameSegment(regular, this._curRegular))
            {
                this.SwitchRegular(regular);
                changed = true;
            }
            // This runs on every tick, not only after a change. While an insert is active the
            // regular player is paused again, even right after SwitchRegular has just started a
            // new segment on it.
            if (this._curInsert != null)
            {
                this._timeSegmentPlayer.Pause();
            }
            else if (this._timeSegmentPlayer.StateOfPlayer == PlayerState.Paused)
            {
                this._timeSegmentPlayer.Resume();
            }
            if (changed)
            {
                // The next-playlist event fires only when a switch happened, carrying the earliest
                // later start or null.
                object next = this.GetNextSegment(now);
                NextPlaylistEventHandler handler = this.NextPlaylistEvent;
                this._eventQueue.Enqueue(delegate { if (handler != null) handler(this, new NextPlaylistEventArgs(next)); });
            }
        }

        private void SwitchInsert(PlaylistDataDispatchInfo insert)
        {
            // The old occurrence is stopped and its Stop event queued before the new one starts,
            // so handlers always see Stop before Start.
            if (this._curInsert != null)
            {
                this._insertSegmentPlayer.Stop();
                this.RaiseOper(this._curInsert, OperType.Stop);
            }
            this._curInsert = insert;
            if (insert != null)
            {
                this._insertSegmentPlayer.Play(insert.PlaylistData, this.GetStartPosition(insert));
                this.RaiseOper(insert, OperType.Start);
            }
        }

        private void SwitchRegular(PlaylistDataDispatchInfo regular)
        {
            if (this._curRegular != null)
            {
                this._timeSegmentPlayer.Stop();
                this.RaiseOper(this._curRegular, OperType.Stop);
            }
            this._curRegular = regular;
            if (regular != null)
            {
                this._timeSegmentPlayer.Play(regular.PlaylistData, this.GetStartPosition(regular));
                this.RaiseOper(regular, OperType.Start);
            }
        }

        private TimeSpan GetStartPosition(PlaylistDataDispatchInfo info)
        {
            if (!this._bSyncPlayMedia)
            {
                return TimeSpan.Zero;
            }
            // Elapsed time since the occurrence began, floored at zero. An occurrence that began
            // yesterday at 22:00 and is switched to at 01:00 starts three hours in.
            TimeSpan position = DateTime.Now - info.StartTime;
            return position > TimeSpan.Zero ? position : TimeSpan.Zero;
        }

        /// <summary>
        /// 时段在now所在的这次播放(起止时刻)；now不在时段内时为null。
        /// 常规时段的结束时刻不晚于开始时刻时跨过午夜。
        /// </summary>
        private static PlaylistDataDispatchInfo GetOccurrence(TimedPlaylistData data, DateTime now)
        {
            InsertTimeInfoOfPlaylist insert = data.TimeInf as InsertTimeInfoOfPlaylist;
            if (insert != null)
            {
                // Insert time is an absolute half-open interval: the insert is playing at
                // StartTime and has already ended at StopTime.
                return insert.StartTime <= now && now < insert.StopTime
                    ? new PlaylistDataDispatchInfo(data, insert.StartTime, insert.StopTime) : null;
            }
            TimeSegmentInfoOfPlaylist segment = data.TimeInf as TimeSegmentInfoOfPlaylist;
            if (segment == null)
            {
                return null;
            }
            // Today is tried before yesterday, so a segment that began before midnight is still
            // found after it. For 22:00–02:00 at 01:00 on day D, today gives D 22:00 to D+1 02:00,
            // which misses, and yesterday gives D-1 22:00 to D 02:00, which matches.
            foreach (DateTime day in new DateTime[] { now.Date, now.Date.AddDays(-1) })
            {
                DateTime start = day + segment.StartTime;
                DateTime stop = day + segment.StopTime;
                // A stop that is not after the start moves to the next day, so equal times such as
                // 08:00 to 08:00 make a 24-hour segment.
                if (stop <= start)
                {
                    stop = stop.AddDays(1);
                }
                if (start <= now && now < stop)
                {
                    return new PlaylistDataDispatchInfo(data, start, stop);
                }
            }
            return null;
        }

        /// <summary>
        /// now之后最早开始的时段；没有时为null
        /// </summary>
        private PlaylistDataDispatchInfo GetNextSegment(DateTime now)
        {
            PlaylistDataDispatchInfo next = null;
            foreach (TimedPlaylistData data in this._playProgram)
            {
                if (data == null)
                {
                    continue;
                }
                PlaylistDataDispatchInfo info = null;
                InsertTimeInfoOfPlaylist insert = data.TimeInf as InsertTimeInfoOfPlaylist;
                TimeSegmentInfoOfPlaylist segment = data.TimeInf as TimeSegmentInfoOfPlaylist;
                // Inserts count only if they start strictly after now; one that is running or
                // already past is not a candidate.
                if (insert != null && insert.StartTime > now)
                {
                    info = new PlaylistDataDispatchInfo(data, insert.StartTime, insert.StopTime);
                }
                else if (segment != null)
                {
                    DateTime start = now.Date + segment.StartTime;
                    // A daily segment whose start today is at or before now is taken tomorrow: at
                    // 09:00, a segment starting at 08:00 is next at 08:00 the following day.
                    if (start <= now)
                    {
                        start = start.AddDays(1);
                    }
                    // The stop is built on the start's date and moved a day later when it is not
                    // after the start, matching GetOccurrence.
                    DateTime stop = start.Date + segment.StopTime;
                    if (stop <= start)
                    {
                        stop = stop.AddDays(1);
                    }
                    info = new PlaylistDataDispatchInfo(data, start, stop);
                }
                // The strict comparison keeps the earlier list entry when two entries start at the
                // same time.
                if (info != null && (next == null || info.StartTime < next.StartTime))
                {
                    next = info;
                }
            }
            return next;
        }

        private static bool SameSegment(PlaylistDataDispatchInfo a, PlaylistDataDispatchInfo b)
        {
            // Two nulls are the same segment; a null and an occurrence differ.
            if (a == null || b == null)
            {
                return a == b;
            }
            return a.PlaylistData == b.PlaylistData && a.StartTime == b.StartTime;
        }

        private void RaiseOper(PlaylistDataDispatchInfo info, OperType oper)
        {
            PlaylistOperEventHandler handler = this.PlaylistOperEvent;
            PlaylistOperEventArgs args = new PlaylistOperEventArgs(info, this._screenIndex, oper);
            // The handler is read when the event is raised and captured together with the args, so
            // subscribers added later do not receive this event.
            this._eventQueue.Enqueue(delegate { if (handler != null) handler(this, args); });
        }

        private void SetDispatchType(DispatcherStatusType type)
        {
            // The status is stored before the event is queued, and an event is queued on every
            // call, even when the status is unchanged.
            this._dispatchType = type;
            DispatchStatusEventHandler handler = this.DispatchStatusChangedEvent;
            DispatchStatusEventArgs args = new DispatchStatusEventArgs(type);
            this._eventQueue.Enqueue(delegate { if (handler != null) handler(this, args); });
        }

        #endregion
    }
}
