/*
 * Holds the 0xFF broadcast bytes that address every sender card or every port on a card.
 */
namespace Nova.LCT.GigabitSystem.Common
{
    /// <summary>
    /// 设备地址：发送卡地址、网口地址
    /// </summary>
    public static class SystemAddress
    {
        public const byte SENDER_BROADCAST_ADDRESS = 0xFF;    // 所有发送卡
        public const byte PORT_BROADCAST_ADDRESS = 0xFF;      // 发送卡的所有网口
    }
}
