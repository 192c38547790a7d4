using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// 显示窗口的模式
    /// </summary>
    [Serializable]
    public enum ScreenModeType
    {
        /// <summary>
        /// 编辑(常规)模式：没有播放内容时平铺布局背景图
        /// </summary>
        NormalMode,
        /// <summary>
        /// 标牌播放模式：黑色背景
        /// </summary>
        SignMode,
        /// <summary>
        /// 播放中：锁定为黑色背景(或停止后的最后一帧)，不再平铺布局背景图
        /// </summary>
        LockBackground,
        /// <summary>
        /// 全屏：窗口覆盖它所在的整个显示器，离开该模式时恢复原来的区域
        /// </summary>
        FullScreenMode
    }
}
