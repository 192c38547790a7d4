// Stand-in for the settings interface of the temperature/humidity sensor library: the sensor
// settings that the program keeps (SysConfigData.HumitureSensor) and gives to the reader
// (TemAndHumReader.HumitureReader). No caller reads a member of it.
namespace Nova.Class
{
    /// <summary>
    /// 温湿度传感器的设置
    /// </summary>
    public interface ITemerAndHumiditySensor
    {
    }
}
