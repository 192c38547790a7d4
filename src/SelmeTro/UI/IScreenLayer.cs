using System.Drawing;

namespace SelmeTro.UI
{
    /// <summary>
    /// 在显示窗口上绘制的一层播放内容(播放器、紧急插播、通知)。
    /// 层按LayerOrder从小到大叠加绘制。
    /// </summary>
    internal interface IScreenLayer
    {
        /// <summary>
        /// 叠加次序：0常规播放，1插播时段，2紧急插播，3通知
        /// </summary>
        int LayerOrder { get; }

        /// <summary>
        /// 是否覆盖整个窗口(开始播放时清除停止后保留的最后一帧)
        /// </summary>
        bool IsFullScreenLayer { get; }

        /// <summary>
        /// 该层当前是否在播放(置顶方式AutoChoose时播放中置顶)
        /// </summary>
        bool IsLayerPlaying { get; }

        /// <summary>
        /// 把该层画到窗口区域bounds上
        /// </summary>
        void DrawLayer(Graphics g, Rectangle bounds);
    }
}
