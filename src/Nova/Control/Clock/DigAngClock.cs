namespace Nova.Control.Clock
{
    /// <summary>
    /// 时钟的时间分隔符
    /// </summary>
    public enum SeperateCharType
    {
        /// <summary>':'</summary>
        Char58 = 58,
        /// <summary>'.'</summary>
        Char46 = 46,
    }

    /// <summary>
    /// 数字钟和指针钟的公共设置: the separator of the time text, set for the language.
    /// </summary>
    public static class DigAngClock
    {
        /// <summary>
        /// The separator between hours, minutes and seconds (':' by default).
        /// </summary>
        public static SeperateCharType GSeperateChar = SeperateCharType.Char58;
    }
}
