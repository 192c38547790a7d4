using Nova.Message.Common;

namespace Nova.Equipment.Protocol.TGProtocol
{
    /// <summary>
    /// 生成读写卡寄存器的请求包（寄存器地址与长度见 AddressMapping），并解析卡返回的数据
    /// </summary>
    public static class TGProtocolParser
    {
        #region 无发送卡序列：设置
        public static PackageRequestWriteData SetVirtualImageDataSource(string portName, byte senderAddr, int timeOut, string tag, bool isBroadcast,
                                                                        int dataSource, object userData, CompletePackageRequestEventHandler callback)
        {
            return Write(portName, senderAddr, AddressMapping.VirtualImageDataSourceAddr, AddressMapping.VirtualValueLength, dataSource, timeOut, tag, isBroadcast, userData, callback);
        }

        public static PackageRequestWriteData SetVirtualWindowBmpTimeoutSet(string portName, byte senderAddr, int timeOut, string tag, bool isBroadcast,
                                                                            int timeoutStrategy, object userData, CompletePackageRequestEventHandler callback)
        {
            return Write(portName, senderAddr, AddressMapping.VirtualWindowBmpTimeoutSetAddr, AddressMapping.VirtualValueLength, timeoutStrategy, timeOut, tag, isBroadcast, userData, callback);
        }

        public static PackageRequestWriteData SetVirtualSendEnable(string portName, byte senderAddr, int timeOut, string tag, bool isBroadcast,
                                                                   bool enable, object userData, CompletePackageRequestEventHandler callback)
        {
            return Write(portName, senderAddr, AddressMapping.VirtualSendEnableAddr, AddressMapping.VirtualValueLength, enable ? 1 : 0, timeOut, tag, isBroadcast, userData, callback);
        }

        public static PackageRequestWriteData SetVirtualCaptureEnable(string portName, byte senderAddr, int timeOut, string tag, bool isBroadcast,
                                                                      bool enable, object userData, CompletePackageRequestEventHandler callback)
        {
            return Write(portName, senderAddr, AddressMapping.VirtualCaptureEnableAddr, AddressMapping.VirtualValueLength, enable ? 1 : 0, timeOut, tag, isBroadcast, userData, callback);
        }

        public static PackageRequestWriteData SetVirtualFrameRate(string portName, byte senderAddr, int timeOut, string tag, bool isBroadcast,
                                                                  int frameRate, object userData, CompletePackageRequestEventHandler callback)
        {
            return Write(portName, senderAddr, AddressMapping.VirtualFrameRateAddr, AddressMapping.VirtualValueLength, frameRate, timeOut, tag, isBroadcast, userData, callback);
        }
        #endregion

        #region 无发送卡序列：读取
        public static PackageRequestReadData ReadVirtualFrameRate(string portName, byte senderAddr, int timeOut, string tag, object userData, CompletePackageRequestEventHandler callback)
        {
            return Read(portName, DeviceTypes.SendCard, senderAddr, 0, 0, AddressMapping.VirtualFrameRateAddr, AddressMapping.VirtualValueLength, timeOut, tag, userData, callback);
        }

        public static PackageRequestReadData ReadVirtualImageDataSource(string portName, byte senderAddr, int timeOut, string tag, object userData, CompletePackageRequestEventHandler callback)
        {
            return Read(portName, DeviceTypes.SendCard, senderAddr, 0, 0, AddressMapping.VirtualImageDataSourceAddr, AddressMapping.VirtualValueLength, timeOut, tag, userData, callback);
        }

        public static PackageRequestReadData ReadVirtualSendDataEnable(string portName, byte senderAddr, int timeOut, string tag, object userData, CompletePackageRequestEventHandler callback)
        {
            return Read(portName, DeviceTypes.SendCard, senderAddr, 0, 0, AddressMapping.VirtualSendEnableAddr, AddressMapping.VirtualValueLength, timeOut, tag, userData, callback);
        }

        public static PackageRequestReadData ReadWindowBmpTimeoutSet(string portName, byte senderAddr, int timeOut, string tag, object userData, CompletePackageRequestEventHandler callback)
        {
            return Read(portName, DeviceTypes.SendCard, senderAddr, 0, 0, AddressMapping.VirtualWindowBmpTimeoutSetAddr, AddressMapping.VirtualValueLength, timeOut, tag, userData, callback);
        }

        /// <summary>
        /// 读接收卡型号（发送卡地址、网口地址、接收卡序号）
        /// </summary>
        public static PackageRequestReadData ReadScanCardModle(string portName, byte senderAddr, byte portAddr, ushort scanIndex, int timeOut, string tag,
                                                               object userData, CompletePackageRequestEventHandler callback)
        {
            return Read(portName, DeviceTypes.ScanCard, senderAddr, portAddr, scanIndex, AddressMapping.ScanCardModelIDAddr, AddressMapping.ScanCardModelIDLength, timeOut, tag, userData, callback);
        }
        #endregion

        #region DVI区域：读取（dviIndex 选DVI块）
        public static PackageRequestReadData ReadDviOffsetX(string portName, byte senderAddr, int timeOut, string tag, byte dviIndex, object userData, CompletePackageRequestEventHandler callback)
        {
            return ReadDvi(portName, senderAddr, AddressMapping.DviOffsetXAddr, timeOut, tag, dviIndex, userData, callback);
        }

        public static PackageRequestReadData ReadDviOffsetY(string portName, byte senderAddr, int timeOut, string tag, byte dviIndex, object userData, CompletePackageRequestEventHandler callback)
        {
            return ReadDvi(portName, senderAddr, AddressMapping.DviOffsetYAddr, timeOut, tag, dviIndex, userData, callback);
        }

        public static PackageRequestReadData ReadDviWidth(string portName, byte senderAddr, int timeOut, string tag, byte dviIndex, object userData, CompletePackageRequestEventHandler callback)
        {
            return ReadDvi(portName, senderAddr, AddressMapping.DviWidthAddr, timeOut, tag, dviIndex, userData, callback);
        }

        public static PackageRequestReadData ReadDviHeight(string portName, byte senderAddr, int timeOut, string tag, byte dviIndex, object userData, CompletePackageRequestEventHandler callback)
        {
            return ReadDvi(portName, senderAddr, AddressMapping.DviHeightAddr, timeOut, tag, dviIndex, userData, callback);
        }
        #endregion

        #region 解析
        public static bool ParseScanCardModle(PackageRequestReadData request, out int modelID)
        {
            return ParseValue(request, AddressMapping.ScanCardModelIDAddr, AddressMapping.ScanCardModelIDLength, out modelID);
        }

        /// <summary>
        /// 解析帧频
        /// </summary>
        public static bool ParseVirtualMap(PackageRequestReadData request, out int frameRate)
        {
            return ParseValue(request, AddressMapping.VirtualFrameRateAddr, AddressMapping.VirtualValueLength, out frameRate);
        }

        public static bool ParseVirtualImageDataSource(PackageRequestReadData request, out int dataSource)
        {
            return ParseValue(request, AddressMapping.VirtualImageDataSourceAddr, AddressMapping.VirtualValueLength, out dataSource);
        }

        public static bool ParseVirtualSendEnable(PackageRequestReadData request, out bool enable)
        {
            int value;
            bool res = ParseValue(request, AddressMapping.VirtualSendEnableAddr, AddressMapping.VirtualValueLength, out value);
            enable = value != 0;
            return res;
        }

        public static bool ParseVirtualWindowBmpTimeoutSet(PackageRequestReadData request, out int timeoutStrategy)
        {
            return ParseValue(request, AddressMapping.VirtualWindowBmpTimeoutSetAddr, AddressMapping.VirtualValueLength, out timeoutStrategy);
        }

        public static bool ParseDviOffsetX(PackageRequestReadData request, out int dviIndex, out int offsetX)
        {
            return ParseDvi(request, AddressMapping.DviOffsetXAddr, out dviIndex, out offsetX);
        }

        public static bool ParseDviOffsetY(PackageRequestReadData request, out int dviIndex, out int offsetY)
        {
            return ParseDvi(request, AddressMapping.DviOffsetYAddr, out dviIndex, out offsetY);
        }

        public static bool ParseDDviWidth(PackageRequestReadData request, out int dviIndex, out int width)
        {
            return ParseDvi(request, AddressMapping.DviWidthAddr, out dviIndex, out width);
        }

        public static bool ParseDviHeight(PackageRequestReadData request, out int dviIndex, out int height)
        {
            return ParseDvi(request, AddressMapping.DviHeightAddr, out dviIndex, out height);
        }
        #endregion

        #region 辅助函数
        private static PackageRequestWriteData Write(string portName, byte senderAddr, uint address, int length, int value, int timeOut, string tag,
                                                     bool isBroadcast, object userData, CompletePackageRequestEventHandler callback)
        {
            PackageRequestWriteData request = new PackageRequestWriteData();
            Fill(request, portName, DeviceTypes.SendCard, senderAddr, 0, 0, address, length, timeOut, tag, userData, callback);
            request.IsBroadcast = isBroadcast;
            request.Data = new byte[length];
            for (int i = 0; i < length; i++)
            {
                request.Data[i] = (byte)(value >> (8 * i));
            }
            return request;
        }

        private static PackageRequestReadData Read(string portName, DeviceTypes deviceType, byte senderAddr, byte portAddr, ushort scanIndex, uint address, int length,
                                                   int timeOut, string tag, object userData, CompletePackageRequestEventHandler callback)
        {
            PackageRequestReadData request = new PackageRequestReadData();
            Fill(request, portName, deviceType, senderAddr, portAddr, scanIndex, address, length, timeOut, tag, userData, callback);
            return request;
        }

        private static PackageRequestReadData ReadDvi(string portName, byte senderAddr, uint address, int timeOut, string tag, byte dviIndex,
                                                      object userData, CompletePackageRequestEventHandler callback)
        {
            return Read(portName, DeviceTypes.SendCard, senderAddr, 0, 0, address + AddressMapping.DviOccupancy * dviIndex, AddressMapping.DviValueLength,
                        timeOut, tag, userData, callback);
        }

        private static void Fill(PackageRequest request, string portName, DeviceTypes deviceType, byte senderAddr, byte portAddr, ushort scanIndex,
                                 uint address, int length, int timeOut, string tag, object userData, CompletePackageRequestEventHandler callback)
        {
            request.PortName = portName;
            request.DeviceType = deviceType;
            request.SenderAddr = senderAddr;
            request.PortAddr = portAddr;
            request.ScanIndex = scanIndex;
            request.HighAddr = (ushort)(address >> 16);
            request.LowAddr = (ushort)(address & 0xFFFF);
            request.DataLength = length;
            request.TimeOut = timeOut;
            request.Tag = tag;
            request.UserData = userData;
            request.CompleteCallback = callback;
        }

        private static uint AddressOf(PackageRequest request)
        {
            return ((uint)request.HighAddr << 16) | request.LowAddr;
        }

        /// <summary>
        /// 应答成功、地址与长度相符时，按低字节在前取值
        /// </summary>
        private static bool ParseValue(PackageRequestReadData request, uint address, int length, out int value)
        {
            value = 0;
            if (request == null || AddressOf(request) != address)
            {
                return false;
            }
            return Decode(request, length, out value);
        }

        private static bool ParseDvi(PackageRequestReadData request, uint address, out int dviIndex, out int value)
        {
            dviIndex = 0;
            value = 0;
            if (request == null || AddressOf(request) < address || (AddressOf(request) - address) % AddressMapping.DviOccupancy != 0)
            {
                return false;
            }
            dviIndex = (int)((AddressOf(request) - address) / AddressMapping.DviOccupancy);
            return Decode(request, AddressMapping.DviValueLength, out value);
        }

        private static bool Decode(PackageRequestReadData request, int length, out int value)
        {
            value = 0;
            if (request.CommResult != CommResults.SUCCESS || request.Data == null || request.Data.Length != length)
            {
                return false;
            }
            for (int i = 0; i < length; i++)
            {
                value |= request.Data[i] << (8 * i);
            }
            return true;
        }
        #endregion
    }
}
