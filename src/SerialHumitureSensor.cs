using System;
using Nova.Class;

namespace GallaRex
{
    /// <summary>
    /// 串口温湿度传感器的通信设置(串口、波特率、设备地址): 温湿度探头设置界面编辑它,
    /// 它随系统设置保存(SysConfigData.HumitureSensor)并交给读取器
    /// </summary>
    [Serializable]
    public class SerialHumitureSensor : ITemerAndHumiditySensor
    {
        /// <summary>
        /// 串口名, 如 "COM1"
        /// </summary>
        public string PortName = "COM1";

        public int BaudRate = 9600;

        /// <summary>
        /// 传感器在总线上的地址
        /// </summary>
        public int Address = 1;
    }
}
