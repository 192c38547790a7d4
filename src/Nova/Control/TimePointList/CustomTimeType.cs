namespace Nova.Control.TimePointList
{
    /// <summary>
    /// 时间点列表中每一项的取值方式
    /// </summary>
    public enum CustomTimeType
    {
        /// <summary>只取一天中的时刻</summary>
        Time
    }
}
