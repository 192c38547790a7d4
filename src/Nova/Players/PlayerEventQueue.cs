/*
 * Raises queued event actions one at a time, in order, on a thread-pool thread. Enqueue starts a
 * drain pass only when none is running. Drain keeps dequeuing until the queue is empty and then
 * clears the flag. Both run under the same lock, so an item enqueued while the last one runs is
 * never left waiting.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;

namespace Nova.Players
{
    /// <summary>
    /// 播放器事件的队列：事件按加入的次序在线程池上依次引发，播放线程和调用者都不等待处理函数。
    /// 处理函数抛出的异常被记录后丢弃。
    /// </summary>
    internal sealed class PlayerEventQueue
    {
        private readonly Queue<Action> _queue = new Queue<Action>();
        private bool _bDraining;

        public void Enqueue(Action raise)
        {
            lock (this._queue)
            {
                this._queue.Enqueue(raise);
                if (!this._bDraining)
                {
                    this._bDraining = true;
                    ThreadPool.QueueUserWorkItem(this.Drain);
                }
            }
        }

        private void Drain(object state)
        {
            while (true)
            {
                Action raise;
                lock (this._queue)
                {
                    if (this._queue.Count == 0)
                    {
                        this._bDraining = false;
                        return;
                    }
                    raise = this._queue.Dequeue();
                }
                try
                {
                    // Runs outside the lock so a slow handler does not block callers of Enqueue.
                    raise();
                }
                catch (Exception ex)
                {
                    Trace.WriteLine("PlayerEventQueue: " + ex);
                }
            }
        }
    }
}
