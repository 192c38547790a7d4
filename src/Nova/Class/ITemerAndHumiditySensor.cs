namespace Nova.Class
{
    /// <summary>
    /// 温湿度传感器的设置
    /// </summary>
    public interface ITemerAndHumiditySensor
    {
    }
}
