namespace Nova.Resource.Language
{
    /// <summary>
    /// 多语言：从语言文件翻译窗口和控件
    /// </summary>
    public static class MultiLanguageUtils
    {
    }
}
