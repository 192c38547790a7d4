/*
 * Maps a model ID from the device table to an NSCardType. Any ID that is not one of the three
 * listed constants becomes Unknown.
 */
namespace Nova.LCT.GigabitSystem.Common
{
    /// <summary>
    /// 型号转换
    /// </summary>
    public static class CustomTransform
    {
        #region 发送卡型号ID
        private const int NS600ModelID = 0x0600;
        private const int NS700ModelID = 0x0700;
        private const int VQ600ModelID = 0x4101;        // 16641：网口直连的无发送卡序列
        #endregion

        /// <summary>
        /// 由设备表中的型号ID得到发送卡类型
        /// </summary>
        public static NSCardType ModelIdToNSCarType(int modelID)
        {
            // Matching is exact on the whole int, so an ID such as 0x0601 does not count as an
            // NS600 variant and falls through to Unknown.
            switch (modelID)
            {
                case NS600ModelID:
                    return NSCardType.NS600;
                case NS700ModelID:
                    return NSCardType.NS700;
                case VQ600ModelID:
                    return NSCardType.VQ600;
                default:
                    return NSCardType.Unknown;
            }
        }
    }
}
