/*
 * Picks which system icon GetIcon gives a custom message box.
 */
namespace Nova.Windows.Forms
{
    /// <summary>
    /// 消息框的图标
    /// </summary>
    public enum MessageBoxIconType
    {
        Error,
        Question,
        Warning
    }
}
