/*
 * Defines the dispatcher's four states, plus the event argument and delegate that carry a state
 * change; PlayProgramDispatcher queues this event every time it sets a state.
 */
using System;

namespace Nova.Dispatch
{
    /// <summary>
    /// 播放方案调度器的状态(每个状态一个成员)
    /// </summary>
    [Serializable]
    public enum DispatcherStatusType
    {
        /// <summary>
        /// 停止
        /// </summary>
        DispatchStop,
        /// <summary>
        /// 调度中：按时段播放(时段之间等待下一时段)
        /// </summary>
        DispatchPlay,
        /// <summary>
        /// 暂停
        /// </summary>
        DispatchPause,
        /// <summary>
        /// 出错：方案没有可播放的时段
        /// </summary>
        PlayError
    }

    /// <summary>
    /// 调度状态改变的事件参数
    /// </summary>
    public class DispatchStatusEventArgs : EventArgs
    {
        private readonly DispatcherStatusType _dispatchType;

        /// <summary>
        /// Holds the state the dispatcher has just moved to; the value is fixed at construction.
        /// </summary>
        public DispatchStatusEventArgs(DispatcherStatusType dispatchType)
        {
            this._dispatchType = dispatchType;
        }

        public DispatcherStatusType DispatchType
        {
            get { return this._dispatchType; }
        }
    }

    public delegate void DispatchStatusEventHandler(object sender, DispatchStatusEventArgs e);
}
