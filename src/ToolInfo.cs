namespace GallaRex
{
    /// <summary>
    /// 工具菜单中的一个用户工具(保存在 Tool.xml)
    /// </summary>
    public class ToolInfo
    {
        /// <summary>
        /// 菜单中显示的名称
        /// </summary>
        public string ToolDespName { get; set; }

        /// <summary>
        /// 工具的可执行文件
        /// </summary>
        public string ToolExePath { get; set; }
    }
}
