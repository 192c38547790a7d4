namespace Nova.Control.Clock
{
    /// <summary>
    /// 指针钟: the program shows no clock; the language setting of analog clocks is kept.
    /// </summary>
    public static class UC_AngClockMedia
    {
        /// <summary>
        /// 添加中文农历标志: whether analog clocks show the lunar date.
        /// </summary>
        public static bool IsEnableLunar;
    }
}
