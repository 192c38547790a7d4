/*
 * Detects play windows whose UI thread has stopped processing posted calls. A timer ticks at a
 * quarter of the timeout. On each tick, every visible window without a pending probe gets a
 * BeginInvoke to Responded, stamped with the time it was posted. A window whose probe is still
 * pending after the timeout is reported once. Responded clears both the stamp and the reported
 * mark, so a window that recovers and later hangs again is reported again.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace Nova.Players
{
    /// <summary>
    /// 不响应的播放窗口的事件参数
    /// </summary>
    public class NoResponsePlayerEventArgs : EventArgs
    {
        public NoResponsePlayerEventArgs(System.Windows.Forms.Control player)
        {
            this.Player = player;
        }

        /// <summary>
        /// 不响应的播放窗口
        /// </summary>
        public System.Windows.Forms.Control Player { get; private set; }
    }

    public delegate void NoResponsePlayerEventHandler(object sender, NoResponsePlayerEventArgs e);

    /// <summary>
    /// 播放器监控：定时向每个可见的播放窗口投递一次空的调用，超过时限仍未被窗口的线程执行时，
    /// 引发NoResponseEvent(每次挂起只引发一次)。
    /// </summary>
    public class PlayerMonitor
    {
        public event NoResponsePlayerEventHandler NoResponseEvent;

        private readonly IList<Form> _playWindows;
        private readonly int _timeoutMs;
        private readonly object _lock = new object();
        private readonly Dictionary<Form, DateTime> _pendingSince = new Dictionary<Form, DateTime>();
        private readonly List<Form> _reported = new List<Form>();
        private System.Threading.Timer _timer;

        /// <summary>
        /// 监控playWindows(列表随屏幕增删而变)中的窗口，timeoutMs毫秒内不响应即报告
        /// </summary>
        public PlayerMonitor(IList<Form> playWindows, int timeoutMs)
        {
            this._playWindows = playWindows;
            // Clamped to at least 1 ms, so zero or negative input still gives a positive timeout.
            this._timeoutMs = Math.Max(1, timeoutMs);
        }

        public void StartMonitorPlayer()
        {
            lock (this._lock)
            {
                if (this._timer == null)
                {
                    // Four checks per timeout, never faster than 10 ms: 2000 ms gives 500 ms and
                    // 20 ms gives 10 ms. A due time of 0 runs the first check at once.
                    int period = Math.Max(10, this._timeoutMs / 4);
                    this._timer = new System.Threading.Timer(this.Check, null, 0, period);
                }
            }
        }

        public void StopMonitorPlayer()
        {
            lock (this._lock)
            {
                if (this._timer != null)
                {
                    this._timer.Dispose();
                    this._timer = null;
                }
                this._pendingSince.Clear();
                this._reported.Clear();
            }
        }

        private void Check(object state)
        {
            List<Form> hung = new List<Form>();
            lock (this._lock)
            {
                // A tick already under way when StopMonitorPlayer disposed the timer exits here.
                if (this._timer == null)
                {
                    return;
                }
                Form[] windows;
                try
                {
                    // The list is copied because it changes as screens are added or removed; a
                    // change during the copy throws, and this tick is skipped.
                    windows = new List<Form>(this._playWindows).ToArray();
                }
                catch (InvalidOperationException)
                {
                    return;
                }
                foreach (Form window in windows)
                {
                    if (window == null || window.IsDisposed || !window.IsHandleCreated || !window.Visible)
                    {
                        // Hidden, disposed or handle-less windows drop any pending probe, so a
                        // window that becomes visible again starts fresh.
                        this._pendingSince.Remove(window);
                        continue;
                    }
                    DateTime since;
                    if (this._pendingSince.TryGetValue(window, out since))
                    {
                        // A pending probe older than the timeout marks a hang. With a 2000 ms
                        // timeout and 500 ms ticks, the report comes on the first tick more than
                        // 2000 ms after the probe was posted.
                        if ((DateTime.Now - since).TotalMilliseconds > this._timeoutMs && !this._reported.Contains(window))
                        {
                            this._reported.Add(window);
                            hung.Add(window);
                        }
                        // A window that is still pending gets no new probe, so at most one probe
                        // per window is queued at a time.
                        continue;
                    }
                    this._pendingSince[window] = DateTime.Now;
                    Form target = window;
                    try
                    {
                        window.BeginInvoke(new MethodInvoker(delegate { this.Responded(target); }));
                    }
                    catch (InvalidOperationException)
                    {
                        // BeginInvoke can fail if the handle is destroyed between the check and
                        // the call; removing the stamp lets the next tick retry.
                        this._pendingSince.Remove(window);
                    }
                }
            }
            // Handlers run on the timer thread after the lock is released, so a handler may call
            // StopMonitorPlayer without deadlocking.
            NoResponsePlayerEventHandler handler = this.NoResponseEvent;
            foreach (Form window in hung)
            {
                if (handler != null)
                {
                    handler(this, new NoResponsePlayerEventArgs(window));
                }
            }
        }

        private void Responded(Form window)
        {
            lock (this._lock)
            {
                // Runs on the window's own thread once it processes the posted call.
                this._pendingSince.Remove(window);
                this._reported.Remove(window);
            }
        }
    }
}
