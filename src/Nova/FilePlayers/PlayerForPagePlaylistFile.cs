/*
 * Plays a playlist page by page as a full-screen layer on a display form. Play finds the page that
 * covers the start position, starts it and the global page, then launches a background thread.
 * Holding _lock, that thread calls ProcessDue to swap media whose scheduled end has passed and to
 * change pages, then waits until NextDue or a heartbeat. Every schedule time is on one pausable
 * play clock, so a late wake-up catches up by stepping through the scheduled end times rather than
 * drifting. Events are built under the lock and enqueued in the order they occur.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using Nova.MediaItem;
using Nova.Players;
using Nova.Xml.Files;
using SelmeTro.UI;

namespace Nova.FilePlayers
{
    /// <summary>
    /// 节目单播放器：在显示窗口上一页一页地播放节目单(PlaylistData)。一页中的各窗口同时
    /// 依次播放各自的媒体，每个媒体播放它的时长；页面按其播放方式(一遍、多遍、固定时长)
    /// 结束后换到下一页，最后一页之后回到第一页。全局页与各页同时播放。
    /// 页面、媒体与状态事件按发生的次序在线程池上引发(不在调用者的线程上)。
    /// </summary>
    public class PlayerForPagePlaylistFile : IDisposable, IScreenLayer
    {
        #region 事件

        public event PreparePlayMediaOfPageEventHandler GlobalPagePreparePlayMediaEvent;
        public event PreparePlayMediaOfPageEventHandler BasicPagePreparePlayMediaEvent;
        public event MediaInWindowOfPagePlayEventHandler GlobalMediaPlayEvent;
        public event MediaInWindowOfPagePlayEventHandler BasicMediaPlayEvent;
        public event NextMediaInWindowOfPageEventHandler GlobaPageNextMediaEvent;
        public event NextMediaInWindowOfPageEventHandler BasicPageNextMediaEvent;
        public event PagePlayEventHandler BasicPagePlayEvent;
        public event PagePlayEventHandler GlobalPagePlayEvent;
        public event PlayStatusChangedEventHandle PlayerStatusChanged;
        /// <summary>
        /// Unlike the other events, this one is not queued: it is invoked directly from the display
        /// form's MouseUp, and only while Playing or Paused.
        /// </summary>
        public event MouseEventInPlayScreenEventHandler MouseUpOnScreenEvent;

        #endregion

        #region 内部类

        /// <summary>
        /// 一个播放窗口的运行状态
        /// </summary>
        private class WindowRun
        {
            public WindowInfoOfPlaylist Window;
            public int WindowIndex;
            /// <summary>
            /// Holds only the playable media: non-null with a positive duration. It may be empty,
            /// and then the window never plays.
            /// </summary>
            public List<BasicMedia> Queue = new List<BasicMedia>();
            /// <summary>
            /// The sum of the queue's durations. It is always positive when Queue is non-empty, so
            /// it can safely be used as a divisor.
            /// </summary>
            public TimeSpan CycleTime;
            /// <summary>
            /// Wraps modulo Queue.Count, so a window repeats its queue until the page ends.
            /// </summary>
            public int QueuePos;
            /// <summary>
            /// Null while idle: when the queue is empty, when the next media would start at or
            /// after PageEnd, or after EndMedia.
            /// </summary>
            public MediaItemPlayer Current;
            /// <summary>
            /// Play-clock time, on the same scale as Now and PageEnd, at which the current media is
            /// due to end.
            /// </summary>
            public TimeSpan MediaEnd;
            /// <summary>
            /// Wall-clock start, moved back by however late the media actually started. It is
            /// reported as PlayTime.
            /// </summary>
            public DateTime MediaWallStart;
        }

        /// <summary>
        /// 正在播放的一页(基本页或全局页)
        /// </summary>
        private class PageRun
        {
            public bool IsGlobal;
            public PageInfoOfPlaylist Page;
            /// <summary>
            /// The index in the full playlist PageList, including pages dropped as unplayable; it
            /// is -1 for the global page.
            /// </summary>
            public int PageIndex;
            /// <summary>
            /// TimeSpan.MaxValue for the global page, so its windows cycle until the player stops.
            /// </summary>
            public TimeSpan PageEnd;
            public Image Background;
            public List<WindowRun> Windows = new List<WindowRun>();
        }

        #endregion

        #region 字段

        // 播放线程每次最多等待的时间(心跳与重画的间隔)
        private const int HEARTBEAT_MS = 200;

        private readonly DisplayForm _display;
        /// <summary>
        /// Guards all run state and is also the monitor the play thread waits on. Pause, Resume and
        /// Stop pulse it to wake the thread at once.
        /// </summary>
        private readonly object _lock = new object();
        private readonly PlayerEventQueue _eventQueue = new PlayerEventQueue();
        /// <summary>
        /// Together with _clockOffset it forms Now. It is stopped while paused, so schedule times
        /// do not advance during a pause.
        /// </summary>
        private readonly Stopwatch _playClock = new Stopwatch();

        private PlayerState _state = PlayerState.Stopped;
        private PlaylistData _playlist;
        /// <summary>
        /// Holds only pages whose computed duration is positive, so the summed cycle in Play is
        /// never zero.
        /// </summary>
        private List<PageInfoOfPlaylist> _pages = new List<PageInfoOfPlaylist>();
        private PageRun _basicRun;
        private PageRun _globalRun;
        /// <summary>
        /// The start position passed to Play; the play clock counts from it.
        /// </summary>
        private TimeSpan _clockOffset;
        private Thread _playThread;
        /// <summary>
        /// Set by Stop under the lock; the play thread checks it on each pass and exits.
        /// </summary>
        private bool _bStopRequested;

        private int _layerOrder;
        private bool _bLayerVisible = true;
        private bool _bLoopPlay = true;
        private bool _bPreview;

        /// <summary>
        /// These three flags are copied from the display form when the player is constructed.
        /// Setting the properties afterwards changes only this player's copy.
        /// </summary>
        private bool _bDrawEffectVerticalSync;
        private bool _bVideoPreventStuck;
        private bool _bDShowRenderInNormalMode;

        #endregion

        #region 构造函数

        /// <summary>
        /// 在显示窗口displayForm上播放的播放器
        /// </summary>
        public PlayerForPagePlaylistFile(DisplayForm displayForm)
        {
            this._display = displayForm;
            this._bDrawEffectVerticalSync = displayForm.IsDrawEffectVerticalSync;
            this._bVideoPreventStuck = displayForm.IsVideoPreventStuck;
            this._bDShowRenderInNormalMode = displayForm.IsDShowRenderInNormalMode;
            // Removed again in Dispose.
            this._display.MouseUp += this.Display_MouseUp;
        }

        #endregion

        #region 属性

        /// <summary>
        /// 播放器的状态(预览播放中为Preview)
        /// </summary>
        public PlayerState StateOfPlayer
        {
            // For example, with IsPreview true a Playing player reports Preview, while Paused and
            // the other states are reported unchanged.
            get { return this._bPreview && this._state == PlayerState.Playing ? PlayerState.Preview : this._state; }
        }

        public bool IsDrawEffectVerticalSync
        {
            get { return this._bDrawEffectVerticalSync; }
            set { this._bDrawEffectVerticalSync = value; }
        }

        public bool IsVideoPreventStuck
        {
            get { return this._bVideoPreventStuck; }
            set { this._bVideoPreventStuck = value; }
        }

        public bool IsDShowRenderInNormalMode
        {
            get { return this._bDShowRenderInNormalMode; }
            set { this._bDShowRenderInNormalMode = value; }
        }

        /// <summary>
        /// 在显示窗口上的叠加次序(插播时段、紧急插播在常规播放之上)
        /// </summary>
        internal int LayerOrder
        {
            get { return this._layerOrder; }
            set { this._layerOrder = value; }
        }

        /// <summary>
        /// 播放的画面是否显示(隐藏时照常播放)
        /// </summary>
        internal bool IsLayerVisible
        {
            get { return this._bLayerVisible; }
            set
            {
                this._bLayerVisible = value;
                // Redraws at once, because while paused the play thread does not request redraws.
                this._display.RequestRedraw();
            }
        }

        /// <summary>
        /// 最后一页之后回到第一页；为false时播完一遍即结束(Ended)
        /// </summary>
        internal bool IsLoopPlay
        {
            get { return this._bLoopPlay; }
            set { this._bLoopPlay = value; }
        }

        /// <summary>
        /// 为true时下一次播放是预览：播放中报告Preview状态
        /// </summary>
        internal bool IsPreview
        {
            get { return this._bPreview; }
            set { this._bPreview = value; }
        }

        #endregion

        #region 播放控制

        /// <summary>
        /// 从头播放节目单；节目单为空或没有可播放的页面时返回false(状态为Error)
        /// </summary>
        public bool Play(PlaylistData playlist)
        {
            return this.Play(playlist, TimeSpan.Zero);
        }

        /// <summary>
        /// 从节目单的startPosition处播放(同步播放时按时段已过去的时间)
        /// </summary>
        internal bool Play(PlaylistData playlist, TimeSpan startPosition)
        {
            // Ends any playback already running first, so two play threads never share the run
            // state.
            this.Stop();

            List<PageInfoOfPlaylist> pages = new List<PageInfoOfPlaylist>();
            if (playlist != null)
            {
                foreach (PageInfoOfPlaylist page in playlist.PageList)
                {
                    // Null pages and pages whose duration works out to zero are dropped. They are
                    // never shown, and the reported page index still refers to PageList.
                    if (page != null && GetPageDuration(page) > TimeSpan.Zero)
                    {
                        pages.Add(page);
                    }
                }
            }
            if (pages.Count == 0)
            {
                lock (this._lock)
                {
                    // A null playlist and a playlist with no playable page are reported with
                    // different page statuses. In both cases Play returns false without attaching
                    // the layer.
                    this.RaisePageEvent(false, playlist == null ? PageStatus.NoPlaylistFile : PageStatus.NoPagePlaylistFile, null, 0);
                    this.SetState(PlayerState.Error);
                }
                return false;
            }

            // 先加入显示窗口(还没有页面时不画)，这样一进入Playing状态画面就在窗口上
            this._display.AttachLayer(this);
            lock (this._lock)
            {
                this._playlist = playlist;
                this._pages = pages;
                this._bStopRequested = false;
                this._clockOffset = startPosition;
                this._playClock.Reset();
                TimeSpan now = startPosition;

                // 按开始位置找到所在的页面：各页时长循环累加
                int pageIndex = 0;
                TimeSpan pageStart = TimeSpan.Zero;
                // The cycle is the sum of all playable page durations; it is positive because
                // pages is non-empty here.
                TimeSpan cycle = TimeSpan.Zero;
                foreach (PageInfoOfPlaylist page in this._pages)
                {
                    cycle += GetPageDuration(page);
                }
                if (startPosition > TimeSpan.Zero)
                {
                    // When looping, whole cycles before the start position are skipped. For
                    // example, with pages of 10s and 20s (cycle 30s) and a start of 75s, pageStart
                    // becomes 60s. The loop below then moves past page 0 (60+10 ≤ 75) and stops on
                    // page 1 with pageStart 70s, 5s into that page.
                    pageStart = this._bLoopPlay ? TimeSpan.FromTicks(startPosition.Ticks / cycle.Ticks * cycle.Ticks) : TimeSpan.Zero;
                    // Without looping, a start beyond the total stops on the last page, whose
                    // PageEnd has already passed; the thread's first ProcessDue then ends
                    // playback.
                    while (pageStart + GetPageDuration(this._pages[pageIndex]) <= now && pageIndex < this._pages.Count - 1)
                    {
                        pageStart += GetPageDuration(this._pages[pageIndex]);
                        pageIndex++;
                    }
                }

                // The state is set before the pages start, so Playing is enqueued ahead of their
                // page and media events.
                this.SetState(PlayerState.Playing);
                if (playlist.GlobalPage != null)
                {
                    // The global page always starts at zero, with index -1 and no end. Its windows
                    // still skip forward to the start position.
                    this._globalRun = this.StartPage(playlist.GlobalPage, true, -1, TimeSpan.Zero, now, PageStatus.PlayStart);
                }
                this._basicRun = this.StartPage(this._pages[pageIndex], false, playlist.PageList.IndexOf(this._pages[pageIndex]),
                    pageStart, now, PageStatus.PlayStart);
                // The stopwatch starts only after the pages were started with now = startPosition,
                // so Now begins exactly at startPosition.
                this._playClock.Start();

                this._playThread = new Thread(this.PlayThreadProc);
                this._playThread.IsBackground = true;
                this._playThread.Name = "PlayerForPagePlaylistFile";
                this._playThread.Start();
            }
            return true;
        }

        /// <summary>
        /// 暂停：当前媒体停在原处
        /// </summary>
        public void Pause()
        {
            lock (this._lock)
            {
                if (this._state != PlayerState.Playing)
                {
                    return;
                }
                // Freezing the clock keeps every MediaEnd and PageEnd valid across the pause.
                this._playClock.Stop();
                foreach (WindowRun w in this.AllWindows())
                {
                    if (w.Current != null)
                    {
                        w.Current.Pause();
                    }
                }
                this.SetState(PlayerState.Paused);
                // Wakes the thread so it drops into its paused wait instead of finishing a timed
                // wait.
                Monitor.PulseAll(this._lock);
            }
            this._display.RequestRedraw();
        }

        /// <summary>
        /// 从暂停处继续播放
        /// </summary>
        public void Resume()
        {
            lock (this._lock)
            {
                if (this._state != PlayerState.Paused)
                {
                    return;
                }
                foreach (WindowRun w in this.AllWindows())
                {
                    if (w.Current != null)
                    {
                        w.Current.Resume();
                        // Every current media is reported It_Is_Updated on resume.
                        this.RaiseMediaEvent(this.RunOf(w), w, SingleMissionProcess.It_Is_Updated);
                    }
                }
                this._playClock.Start();
                this.SetState(PlayerState.Playing);
                Monitor.PulseAll(this._lock);
            }
            this._display.RequestRedraw();
        }

        /// <summary>
        /// 停止：正在播的媒体报告被打断，窗口保留最后一帧或黑屏(按显示窗口的设置)
        /// </summary>
        public void Stop()
        {
            Thread thread;
            bool wasPlaying;
            lock (this._lock)
            {
                // Only Playing and Paused have a thread and runs to tear down.
                wasPlaying = this._state == PlayerState.Playing || this._state == PlayerState.Paused;
                if (!wasPlaying)
                {
                    // Ended and Error are settled to Stopped here; Stopped and Closed are left as
                    // they are.
                    if (this._state == PlayerState.Ended || this._state == PlayerState.Error)
                    {
                        this.SetState(PlayerState.Stopped);
                    }
                    return;
                }
                this.SetState(PlayerState.Stoping);
                this._bStopRequested = true;
                this._playClock.Stop();
                // The thread reference is taken under the lock; the join below happens outside it,
                // because the thread needs the lock to see _bStopRequested and exit.
                thread = this._playThread;
                Monitor.PulseAll(this._lock);
            }
            // 播放线程不等待别的线程，很快结束
            if (thread != null && thread != Thread.CurrentThread)
            {
                // A Stop running on the play thread itself cannot wait for itself, so the join is
                // skipped in that case.
                thread.Join(2000);
            }
            this._display.DetachLayer(this);
            lock (this._lock)
            {
                // Media still on screen are reported It_Is_Invalid unless their scheduled end had
                // already been reached (see EndRun). Both pages then report Stop.
                this.EndRun(this._basicRun, SingleMissionProcess.It_Is_Invalid, PageStatus.Stop);
                this.EndRun(this._globalRun, SingleMissionProcess.It_Is_Invalid, PageStatus.Stop);
                this._basicRun = null;
                this._globalRun = null;
                this._playThread = null;
                this.SetState(PlayerState.Stopped);
            }
        }

        /// <summary>
        /// 重画播放画面
        /// </summary>
        public void InvalidatePlayScreen()
        {
            this._display.RequestRedraw();
        }

        public void Dispose()
        {
            // Stop runs first so the thread and layer are gone before the mouse handler is
            // removed; Closed is then final.
            this.Stop();
            this._display.MouseUp -= this.Display_MouseUp;
            lock (this._lock)
            {
                this.SetState(PlayerState.Closed);
            }
        }

        #endregion

        #region 播放线程

        private void PlayThreadProc()
        {
            bool ended = false;
            lock (this._lock)
            {
                while (!this._bStopRequested)
                {
                    if (this._state == PlayerState.Paused)
                    {
                        // While paused, the thread only re-checks on a pulse or every heartbeat
                        // and does nothing else.
                        Monitor.Wait(this._lock, HEARTBEAT_MS);
                        continue;
                    }
                    TimeSpan now = this.Now;
                    // ProcessDue returns false only when the last page has ended and looping is
                    // off.
                    if (!this.ProcessDue(now))
                    {
                        ended = true;
                        break;
                    }
                    // A redraw is requested on every pass, so moving content refreshes at least
                    // every HEARTBEAT_MS.
                    this._display.RequestRedraw();
                    TimeSpan wait = this.NextDue() - this.Now;
                    // The wait is clamped to 1–200 ms. For example, a due time 130ms away waits
                    // 130ms, one 500ms away waits 200ms, and an overdue one waits 1ms.
                    int waitMs = (int)Math.Max(1, Math.Min(HEARTBEAT_MS, Math.Ceiling(wait.TotalMilliseconds)));
                    Monitor.Wait(this._lock, waitMs);
                }
            }
            // The loop exits through ended only when the programme finishes; after a Stop request,
            // Stop does the cleanup itself.
            if (ended)
            {
                // 最后一页还在窗口上时移除播放层，窗口按设置保留它的最后一帧或黑屏
                this._display.DetachLayer(this);
                lock (this._lock)
                {
                    // The basic page reports PagePlayEnd and the global page reports Stop,
                    // matching the end of the whole programme.
                    this.EndRun(this._basicRun, SingleMissionProcess.It_Is_Invalid, PageStatus.PagePlayEnd);
                    this.EndRun(this._globalRun, SingleMissionProcess.It_Is_Invalid, PageStatus.Stop);
                    this._globalRun = null;
                    this._basicRun = null;
                    this._playThread = null;
                    this.SetState(PlayerState.Ended);
                }
            }
        }

        /// <summary>
        /// 播放时钟(暂停时不走)
        /// </summary>
        private TimeSpan Now
        {
            // Runs only while the stopwatch runs, so it freezes during a pause and starts from the
            // start position.
            get { return this._clockOffset + this._playClock.Elapsed; }
        }

        /// <summary>
        /// 处理到时的媒体与页面；节目播完(不循环)时返回false
        /// </summary>
        private bool ProcessDue(TimeSpan now)
        {
            // The global page is processed first; a null run (no global page) is skipped.
            foreach (PageRun run in new PageRun[] { this._globalRun, this._basicRun })
            {
                if (run == null)
                {
                    continue;
                }
                foreach (WindowRun w in run.Windows)
                {
                    // A window can catch up several media in one pass. A media ending exactly at
                    // PageEnd is not replaced; it stays until EndRun closes the page and reports
                    // it as finished.
                    while (w.Current != null && w.MediaEnd <= now && w.MediaEnd < run.PageEnd)
                    {
                        // The next media starts at the old scheduled end, not at now, so lateness
                        // never shifts later media. StartMedia seeks into it by now − at.
                        TimeSpan at = w.MediaEnd;
                        this.EndMedia(run, w, SingleMissionProcess.It_Is_OK);
                        w.QueuePos = (w.QueuePos + 1) % w.Queue.Count;
                        this.StartMedia(run, w, at, now);
                    }
                }
            }

            // A loop rather than an if, so several short pages that all passed during one late
            // wake-up are each ended and started in turn.
            while (this._basicRun.PageEnd <= now)
            {
                PageRun ended = this._basicRun;
                // The next page is found by position in the playable pages, not in PageList.
                int next = this._pages.IndexOf(ended.Page) + 1;
                if (next >= this._pages.Count)
                {
                    if (!this._bLoopPlay)
                    {
                        return false;
                    }
                    next = 0;
                }
                this.EndRun(ended, SingleMissionProcess.It_Is_Invalid, PageStatus.PagePlayEnd);
                PageInfoOfPlaylist page = this._pages[next];
                // The new page starts at the old page's PageEnd, so page boundaries stay exact on
                // the play clock.
                this._basicRun = this.StartPage(page, false, this._playlist.PageList.IndexOf(page), ended.PageEnd, now, PageStatus.PageChanged);
            }
            return true;
        }

        /// <summary>
        /// 下一个到时的时刻
        /// </summary>
        private TimeSpan NextDue()
        {
            // The global page never ends, so only the basic PageEnd bounds the wait; media end
            // times in both pages can bring it earlier.
            TimeSpan next = this._basicRun.PageEnd;
            foreach (WindowRun w in this.AllWindows())
            {
                if (w.Current != null && w.MediaEnd < next)
                {
                    next = w.MediaEnd;
                }
            }
            return next;
        }

        #endregion

        #region 页面与媒体

        /// <summary>
        /// 页面的播放时长：固定时长；最长窗口播一遍；或最长窗口播PlayTimes遍
        /// </summary>
        private static TimeSpan GetPageDuration(PageInfoOfPlaylist page)
        {
            // For example, a page with windows playing 12s and 30s per pass lasts 30s. With
            // TimePlay and PlayTimes 3 it lasts 90s, and PlayTimes 0 counts as one pass.
            PagePropertyInfo property = page.PageProperty;
            if (property.PagePlayType == PagePlayType.LengthOfTime)
            {
                return property.Duration;
            }
            TimeSpan longest = TimeSpan.Zero;
            foreach (WindowInfoOfPlaylist window in page.WindowList)
            {
                TimeSpan total = GetQueueTime(GetPlayQueue(window));
                if (total > longest)
                {
                    longest = total;
                }
            }
            if (property.PagePlayType == PagePlayType.TimePlay)
            {
                return TimeSpan.FromTicks(longest.Ticks * Math.Max(1, property.PlayTimes));
            }
            return longest;
        }

        /// <summary>
        /// 窗口依次播放的媒体(空项与没有时长的媒体不播)
        /// </summary>
        private static List<BasicMedia> GetPlayQueue(WindowInfoOfPlaylist window)
        {
            // A null window yields an empty queue, which adds nothing to the page duration.
            List<BasicMedia> queue = new List<BasicMedia>();
            if (window == null)
            {
                return queue;
            }
            List<int> indexes;
            MediaDispatchAnalyser.GetMediaPlayQueue(window.MediaList, out indexes);
            foreach (int index in indexes)
            {
                BasicMedia media = window.MediaList[index];
                // Media with zero or negative duration are left out, which keeps CycleTime
                // positive whenever the queue is non-empty.
                if (media.PlayDuration.TimeSpan > TimeSpan.Zero)
                {
                    queue.Add(media);
                }
            }
            return queue;
        }

        private static TimeSpan GetQueueTime(List<BasicMedia> queue)
        {
            TimeSpan total = TimeSpan.Zero;
            foreach (BasicMedia media in queue)
            {
                total += media.PlayDuration.TimeSpan;
            }
            return total;
        }

        /// <summary>
        /// 开始一页：页面从pageStart开始，各窗口的媒体从now所在的位置播起
        /// </summary>
        private PageRun StartPage(PageInfoOfPlaylist page, bool isGlobal, int pageIndex, TimeSpan pageStart, TimeSpan now, PageStatus status)
        {
            PageRun run = new PageRun();
            run.IsGlobal = isGlobal;
            run.Page = page;
            run.PageIndex = pageIndex;
            // A basic page ends one page duration after pageStart, measured on the play clock.
            run.PageEnd = isGlobal ? TimeSpan.MaxValue : pageStart + GetPageDuration(page);
            // A background is loaded for each run and disposed in EndRun, so each page change
            // reloads it.
            run.Background = MediaItemPlayer.LoadImage(page.PageProperty.BackgroundImagePath);
            for (int i = 0; i < page.WindowList.Count; i++)
            {
                WindowRun w = new WindowRun();
                w.Window = page.WindowList[i];
                w.WindowIndex = i;
                w.Queue = GetPlayQueue(w.Window);
                w.CycleTime = GetQueueTime(w.Queue);
                run.Windows.Add(w);
            }
            // The page event is enqueued before any media event of this page.
            this.RaisePageEvent(isGlobal, status, page.PageProperty, page.WindowList.Count);

            foreach (WindowRun w in run.Windows)
            {
                if (w.Queue.Count == 0)
                {
                    continue;
                }
                // 跳过开始位置之前已播完的媒体(同步播放)
                TimeSpan at = pageStart;
                if (now > at)
                {
                    // Whole window cycles before now are skipped. For example, with a queue of A
                    // 4s and B 6s (cycle 10s), pageStart 70s and now 85s, at becomes 80s. The loop
                    // below then passes A (80+4 ≤ 85) and starts B at 84s, 1s into it.
                    at += TimeSpan.FromTicks((now - at).Ticks / w.CycleTime.Ticks * w.CycleTime.Ticks);
                }
                w.QueuePos = 0;
                // This terminates because every queued duration is positive and at stays within
                // one cycle of now.
                while (at + w.Queue[w.QueuePos].PlayDuration.TimeSpan <= now)
                {
                    at += w.Queue[w.QueuePos].PlayDuration.TimeSpan;
                    w.QueuePos = (w.QueuePos + 1) % w.Queue.Count;
                }
                this.StartMedia(run, w, at, now);
            }
            return run;
        }

        /// <summary>
        /// 窗口在at时开始播放队列中当前的媒体；页面在此之前结束时窗口空闲
        /// </summary>
        private void StartMedia(PageRun run, WindowRun w, TimeSpan at, TimeSpan now)
        {
            // The page ends before this media could start, so the window stays empty for the rest
            // of the page.
            if (at >= run.PageEnd)
            {
                w.Current = null;
                return;
            }
            BasicMedia media = w.Queue[w.QueuePos];
            w.MediaEnd = at + media.PlayDuration.TimeSpan;
            // For example, a media scheduled 1s of play time before now gets a wall start one
            // second before the current time.
            w.MediaWallStart = DateTime.Now - (now - at);

            PreparePlayMediaOfPageEventArgs prepare = new PreparePlayMediaOfPageEventArgs();
            prepare.Media = media;
            PreparePlayMediaOfPageEventHandler prepareHandler = run.IsGlobal ? this.GlobalPagePreparePlayMediaEvent : this.BasicPagePreparePlayMediaEvent;
            // The prepare event is enqueued before the player is created and before the running
            // event.
            this.Raise(delegate { if (prepareHandler != null) prepareHandler(this, prepare); });

            w.Current = new MediaItemPlayer(media);
            // Seeks into the media by how far the play clock is past its scheduled start; this is
            // zero when it starts on time.
            w.Current.Start(now - at);
            // Guards the case where a media starts while the player is paused, so it does not run
            // ahead of the frozen clock.
            if (this._state == PlayerState.Paused)
            {
                w.Current.Pause();
            }
            this.RaiseMediaEvent(run, w, SingleMissionProcess.It_Is_Running);

            NextMediaInWindowOfPageEventArgs next = new NextMediaInWindowOfPageEventArgs();
            next.WindowIndex = w.WindowIndex;
            next.WindowName = w.Window.Name;
            next.WindowRegion = w.Window.Region;
            // The next media wraps to the front of the queue; with a single media it is the same
            // media again.
            next.NextMedia = w.Queue[(w.QueuePos + 1) % w.Queue.Count];
            NextMediaInWindowOfPageEventHandler nextHandler = run.IsGlobal ? this.GlobaPageNextMediaEvent : this.BasicPageNextMediaEvent;
            this.Raise(delegate { if (nextHandler != null) nextHandler(this, next); });
        }

        /// <summary>
        /// 结束窗口当前的媒体并报告其结果
        /// </summary>
        private void EndMedia(PageRun run, WindowRun w, SingleMissionProcess process)
        {
            if (w.Current == null)
            {
                return;
            }
            // The report comes before Dispose, because RaiseMediaEvent reads w.Current.Media.
            this.RaiseMediaEvent(run, w, process);
            w.Current.Dispose();
            w.Current = null;
        }

        /// <summary>
        /// 结束一页：在页面结束前未播完的媒体报告process，然后报告页面状态
        /// </summary>
        private void EndRun(PageRun run, SingleMissionProcess process, PageStatus status)
        {
            if (run == null)
            {
                return;
            }
            foreach (WindowRun w in run.Windows)
            {
                // A media counts as completed only if it was due to end within the page and the
                // clock has reached that end; any other current media gets the caller's process.
                bool finished = w.Current != null && w.MediaEnd <= run.PageEnd && w.MediaEnd <= this.Now;
                this.EndMedia(run, w, finished ? SingleMissionProcess.It_Is_OK : process);
            }
            if (run.Background != null)
            {
                run.Background.Dispose();
                run.Background = null;
            }
            // The page status is reported after all of the page's media reports.
            this.RaisePageEvent(run.IsGlobal, status, run.Page.PageProperty, run.Page.WindowList.Count);
        }

        private PageRun RunOf(WindowRun w)
        {
            // Any window not found in the global run is taken to belong to the basic run.
            if (this._globalRun != null && this._globalRun.Windows.Contains(w))
            {
                return this._globalRun;
            }
            return this._basicRun;
        }

        private IEnumerable<WindowRun> AllWindows()
        {
            // Basic windows come first, so in DrawLayer the global page's windows are drawn over
            // the basic page.
            foreach (PageRun run in new PageRun[] { this._basicRun, this._globalRun })
            {
                if (run != null)
                {
                    foreach (WindowRun w in run.Windows)
                    {
                        yield return w;
                    }
                }
            }
        }

        #endregion

        #region 事件引发

        private void Raise(Action raise)
        {
            // Every event except mouse-up goes through this queue, so handlers never run while
            // _lock is held by this code.
            this._eventQueue.Enqueue(raise);
        }

        private void SetState(PlayerState state)
        {
            // Repeated states are not reported again.
            if (this._state == state)
            {
                return;
            }
            this._state = state;
            PlayStatusChangedEventHandle handler = this.PlayerStatusChanged;
            // The reported value goes through StateOfPlayer, so Playing is reported as Preview in
            // preview mode.
            PlayerState reported = this.StateOfPlayer;
            // The handler list is captured at enqueue time; subscribers added later do not receive
            // this event.
            this.Raise(delegate { if (handler != null) handler(this, reported); });
        }

        private void RaisePageEvent(bool isGlobal, PageStatus status, PagePropertyInfo property, int windowCount)
        {
            PagePlayEventArgs args = new PagePlayEventArgs();
            args.PageStatus = status;
            args.PagePropertyInf = property;
            args.PlayWindowCount = windowCount;
            // The global page and the basic page report through separate events.
            PagePlayEventHandler handler = isGlobal ? this.GlobalPagePlayEvent : this.BasicPagePlayEvent;
            this.Raise(delegate { if (handler != null) handler(this, args); });
        }

        private void RaiseMediaEvent(PageRun run, WindowRun w, SingleMissionProcess process)
        {
            MediaPlayEventArgs mediaArgs = new MediaPlayEventArgs();
            // Requires w.Current to be non-null; every caller checks for that first.
            mediaArgs.plyItem = w.Current.Media;
            mediaArgs.plyProcess = process;
            mediaArgs.PlayTime = w.MediaWallStart;
            mediaArgs.ProcessTime = DateTime.Now;

            MediaInWindowOfPagePlayEventArgs args = new MediaInWindowOfPagePlayEventArgs();
            args.MediaPlayEventArgs = mediaArgs;
            args.PageIndex = run.PageIndex;
            args.PageName = run.Page.PageProperty.Name;
            args.WindowIndex = w.WindowIndex;
            args.WindowName = w.Window.Name;
            args.WindowRegion = w.Window.Region;
            MediaInWindowOfPagePlayEventHandler handler = run.IsGlobal ? this.GlobalMediaPlayEvent : this.BasicMediaPlayEvent;
            this.Raise(delegate { if (handler != null) handler(this, args); });
        }

        private void Display_MouseUp(object sender, MouseEventArgs e)
        {
            PlayerState state = this._state;
            // Clicks are passed on only while a playlist is running or paused.
            if (state != PlayerState.Playing && state != PlayerState.Paused)
            {
                return;
            }
            MouseEventInPlayScreenEventHandler handler = this.MouseUpOnScreenEvent;
            if (handler != null)
            {
                handler(this, new MouseEventInPlayScreenArgs(e, this._display));
            }
        }

        #endregion

        #region IScreenLayer

        int IScreenLayer.LayerOrder
        {
            get { return this._layerOrder; }
        }

        bool IScreenLayer.IsFullScreenLayer
        {
            // The layer covers the whole display, filling it with black before drawing the page.
            get { return true; }
        }

        bool IScreenLayer.IsLayerPlaying
        {
            // A paused player does not count as playing.
            get { return this._state == PlayerState.Playing; }
        }

        void IScreenLayer.DrawLayer(Graphics g, Rectangle bounds)
        {
            // Hidden layers draw nothing, while the play thread keeps advancing.
            if (!this._bLayerVisible)
            {
                return;
            }
            lock (this._lock)
            {
                // Nothing is drawn before Play has set up a page or after the runs are cleared.
                if (this._basicRun == null)
                {
                    return;
                }
                g.FillRectangle(Brushes.Black, bounds);
                if (this._basicRun.Background != null)
                {
                    // The basic page's background is stretched over the whole bounds; the global
                    // page's background is never drawn.
                    g.DrawImage(this._basicRun.Background, bounds);
                }
                foreach (WindowRun w in this.AllWindows())
                {
                    if (w.Current != null)
                    {
                        Rectangle region = w.Window.Region;
                        // Window regions are relative to the layer, so they are shifted by the
                        // bounds' origin.
                        region.Offset(bounds.Location);
                        w.Current.Draw(g, region);
                    }
                }
            }
        }

        #endregion
    }
}
