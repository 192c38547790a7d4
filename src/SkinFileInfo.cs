namespace GallaRex
{
    /// <summary>
    /// 皮肤菜单中的一个皮肤文件(读自皮肤列表 xml)
    /// </summary>
    public class SkinFileInfo
    {
        /// <summary>
        /// 皮肤名称(菜单项的文本和名称)
        /// </summary>
        public string NameTag { get; set; }

        /// <summary>
        /// 皮肤文件名, 相对 UISkin 目录
        /// </summary>
        public string FullName { get; set; }
    }
}
