/*
 * Names the sender card models, with Unknown for unrecognized model IDs.
 */
namespace Nova.LCT.GigabitSystem.Common
{
    /// <summary>
    /// 发送卡型号
    /// </summary>
    public enum NSCardType
    {
        Unknown,
        NS600,
        NS700,
        VQ600
    }
}
