namespace Nova.LCT
{
    /// <summary>
    /// 录制的内容: 整个播放方案, 或一个时段中的一个页面
    /// </summary>
    public enum RecordTypeEnum
    {
        RecordPlayProgram,
        RecordPage
    }
}
