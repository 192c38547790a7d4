namespace GallaRex
{
    /// <summary>
    /// 插件菜单中的一个插件(读自 PlugTool.xml)
    /// </summary>
    public class PlugToolInfo
    {
        /// <summary>
        /// 插件名称(菜单项名, 也是插件语言表的键)
        /// </summary>
        public string PlugToolName { get; set; }

        /// <summary>
        /// 插件程序, 相对 PlugTool 目录
        /// </summary>
        public string PlugToolExePath { get; set; }

        /// <summary>
        /// 启动插件时传给它的标记
        /// </summary>
        public string PlugToolTag { get; set; }
    }
}
