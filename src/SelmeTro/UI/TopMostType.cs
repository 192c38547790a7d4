/*
 * Serializable choices for a display window's stacking order relative to other windows, and
 * whether it draws a border.
 */
using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// 显示窗口的置顶方式
    /// </summary>
    [Serializable]
    public enum TopMostType
    {
        UnDefine,
        Topmost,
        NeverTopmost,
        AutoChoose,
        BottomMost
    }

    /// <summary>
    /// 显示窗口的边框样式
    /// </summary>
    [Serializable]
    public enum WindowBorderType
    {
        None,
        Border
    }
}
