/*
 * Holds a shared millisecond timeout for saving sender parameters.
 */
namespace Nova.LCT.GigabitSystem.Common
{
    /// <summary>
    /// 命令超时时间（毫秒）
    /// </summary>
    public static class CommandTimeOut
    {
        public const int SENDER_SAVEPARAMS_TIMEOUT = 3000;
    }
}
