namespace Nova.Equipment.Protocol.TGProtocol
{
    /// <summary>
    /// 寄存器地址（32位：高16位、低16位）与长度（字节）。多字节的值低字节在前。
    /// </summary>
    public static class AddressMapping
    {
        #region 发送卡：DVI区域（每个DVI占 DviOccupancy 字节，各值2字节）
        public const uint DviOffsetXAddr = 0x00020010;
        public const uint DviOffsetYAddr = 0x00020012;
        public const uint DviWidthAddr = 0x00020014;
        public const uint DviHeightAddr = 0x00020016;
        public const uint DviOccupancy = 0x10;
        internal const int DviValueLength = 2;
        #endregion

        #region 发送卡：无发送卡序列的送显参数（各1字节）
        public const uint VirtualFrameRateAddr = 0x00030000;
        internal const uint VirtualImageDataSourceAddr = 0x00030001;
        internal const uint VirtualSendEnableAddr = 0x00030002;
        internal const uint VirtualCaptureEnableAddr = 0x00030003;
        internal const uint VirtualWindowBmpTimeoutSetAddr = 0x00030004;
        internal const int VirtualValueLength = 1;
        #endregion

        #region 接收卡：型号ID在寄存器空间之首（2字节）
        internal const uint ScanCardModelIDAddr = 0x00000000;
        internal const int ScanCardModelIDLength = 2;
        #endregion
    }
}
