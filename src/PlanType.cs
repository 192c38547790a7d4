/*
 * Defines the kinds of timed power plans and the weekdays they run on.
 */
using System;

namespace GallaRex
{
    /// <summary>
    /// 定时计划的类型(与设置窗口下拉框的顺序一致)
    /// </summary>
    [Serializable]
    public enum PlanType
    {
        ShutDown,
        ReStart,
        PowerOn
    }

    /// <summary>
    /// 计划执行的星期
    /// </summary>
    [Serializable]
    public enum WeeekDay
    {
        /// <summary>
        /// Monday is 0 and Sunday is 6, unlike DayOfWeek, where Sunday is 0.
        /// </summary>
        Monday,
        Tuesday,
        Wednesday,
        Thursday,
        Friday,
        Saturday,
        Sunday
    }
}
