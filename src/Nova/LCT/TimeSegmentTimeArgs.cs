using System;

namespace Nova.LCT
{
    /// <summary>
    /// 录制窗口查询一个显示屏的一个时段的时长: 按引用传递, 处理者填入 SegmentTime 和 Result
    /// </summary>
    public class TimeSegmentTimeArgs
    {
        /// <summary>
        /// 显示屏序号(DisplayForm.ScreenNo, 从1开始)
        /// </summary>
        public int Screenindex;

        public int SegmentIndex;

        public TimeSpan SegmentTime;

        /// <summary>
        /// 0 成功; 负数为失败(-1: 没有该显示屏)
        /// </summary>
        public int Result;
    }
}
