namespace Nova.Players
{
    /// <summary>
    /// 轮播(走马灯)的绘制方式
    /// </summary>
    public enum DrawMerryGoRoundType
    {
        Null,
        Desktop,
        OpenAeroD3D,
        AeroMode
    }

    /// <summary>
    /// 图片滚动的绘制方式
    /// </summary>
    public enum PictureDrawType
    {
        DrawToDispBuf,
        DrawToRBuffer
    }

    /// <summary>
    /// 媒体播放器；静态的绘制选项对所有播放器生效
    /// </summary>
    public partial class MediaItemPlayer
    {
        #region 静态绘制选项

        public static DrawMerryGoRoundType DrawMerryGoRoundTpe = DrawMerryGoRoundType.Null;

        public static PictureDrawType PictureScrollDrawType = PictureDrawType.DrawToDispBuf;

        /// <summary>
        /// 图片平滑
        /// </summary>
        public static bool IsSmoothing = true;

        /// <summary>
        /// 天气媒体的语言
        /// </summary>
        public static string WeatherLang = "zh-CN";

        /// <summary>
        /// 温度以华氏度显示
        /// </summary>
        public static bool IsFahrenheitTemperature = false;

        #endregion
    }
}
