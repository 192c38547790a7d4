/*
 * Event arguments and handler delegate raised after a display window is moved or resized; the
 * arguments carry no data.
 */
using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// 用户用鼠标移动或改变显示窗口大小后的事件参数(新区域即窗口的当前位置与大小)
    /// </summary>
    public class RegionChangedEventArgs : EventArgs
    {
    }

    public delegate void RegionChangedEventHandler(object sender, RegionChangedEventArgs e);
}
