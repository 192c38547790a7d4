namespace Nova.Control.Clock
{
    /// <summary>
    /// 数字钟: the program shows no clock; the language setting of digital clocks is kept.
    /// </summary>
    public static class UC_DigitalClock
    {
        /// <summary>
        /// 数字钟添加农历: whether digital clocks show the lunar date.
        /// </summary>
        public static bool IsEnableLunar;
    }
}
