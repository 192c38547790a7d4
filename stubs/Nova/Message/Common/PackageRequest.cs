// Stand-in for the request/reply types of the LED service's message library (Nova.Message.Common):
// a read or write request to a card register, as the client sends it to the service and gets it
// back filled with the results. They sit here, next to the service stand-in
// (Nova/LCT/Message/Client), because the proxy names them and this project cannot see src/.
// The register addresses and the bytes are chosen by the protocol code in src/
// (Nova.Equipment.Protocol.TGProtocol).
using System;

namespace Nova.Message.Common
{
    #region 枚举

    /// <summary>
    /// 通信结果：请求是否到达了设备并得到应答
    /// </summary>
    public enum CommResults
    {
        SUCCESS,
        TimeOut,
    }

    /// <summary>
    /// 应答包结果
    /// </summary>
    public enum PackageResults
    {
        Success,
        Failed,
    }

    /// <summary>
    /// 包类型
    /// </summary>
    public enum PackTypes
    {
        Read,
        Write,
    }

    /// <summary>
    /// 请求的目标设备：发送卡或其后的接收卡
    /// </summary>
    public enum DeviceTypes
    {
        SendCard,
        ScanCard,
    }

    #endregion

    public delegate void CompletePackageRequestEventHandler(object sender, CompletePackageRequestEventArgs e);

    /// <summary>
    /// 请求完成（应答已填入请求）
    /// </summary>
    public class CompletePackageRequestEventArgs : EventArgs
    {
        private PackageRequest _request;
        public PackageRequest Request
        {
            get { return _request; }
        }

        public CompletePackageRequestEventArgs(PackageRequest request)
        {
            _request = request;
        }
    }

    /// <summary>
    /// 对一个寄存器的读写请求：目标（串口名、发送卡/网口/接收卡地址）、32位寄存器地址（高16位、低16位）、
    /// 长度和数据；服务完成后填入结果，并回调 CompleteCallback。
    /// </summary>
    public abstract class PackageRequest
    {
        #region 目标与内容（由协议代码填写）
        public string PortName { get; set; }
        public DeviceTypes DeviceType { get; set; }
        public byte SenderAddr { get; set; }
        public byte PortAddr { get; set; }
        public ushort ScanIndex { get; set; }
        public ushort HighAddr { get; set; }
        public ushort LowAddr { get; set; }
        /// <summary>
        /// 读：要读的字节数；写：Data 中要写的字节数
        /// </summary>
        public int DataLength { get; set; }
        /// <summary>
        /// 写：要写的字节（低字节在前）；读：完成后为卡返回的字节
        /// </summary>
        public byte[] Data { get; set; }
        /// <summary>
        /// 广播标志；服务不看它：写发送卡寄存器成功后，总把此包转给所有已注册的客户端（BroadcastRecvedReplyEvent）
        /// </summary>
        public bool IsBroadcast { get; set; }
        public int TimeOut { get; set; }
        public string Tag { get; set; }
        public object UserData { get; set; }
        public CompletePackageRequestEventHandler CompleteCallback { get; set; }
        #endregion

        #region 结果（由服务填写）
        public abstract PackTypes PackageType { get; }
        public CommResults CommResult { get; internal set; }
        public PackageResults PackResult { get; internal set; }
        public byte AckCode { get; internal set; }
        #endregion

        protected PackageRequest()
        {
            this.CommResult = CommResults.TimeOut;
            this.PackResult = PackageResults.Failed;
        }
    }

    public class PackageRequestReadData : PackageRequest
    {
        public override PackTypes PackageType
        {
            get { return PackTypes.Read; }
        }
    }

    public class PackageRequestWriteData : PackageRequest
    {
        public override PackTypes PackageType
        {
            get { return PackTypes.Write; }
        }
    }
}
