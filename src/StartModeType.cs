using System;

namespace GallaRex
{
    /// <summary>
    /// 软件的启动方式(由启动参数决定, 见FormMain(string[]))
    /// </summary>
    public enum StartModeType
    {
        /// <summary>
        /// 用户直接启动
        /// </summary>
        Normal,
        /// <summary>
        /// 软件自身重启(rst)
        /// </summary>
        Restart,
        /// <summary>
        /// 软件狗重启(dogrst)
        /// </summary>
        ReStartByDog,
        /// <summary>
        /// 运营模式下重启(prst)
        /// </summary>
        RestartInOper,
        /// <summary>
        /// 运营模式下由软件狗重启(dogprst)
        /// </summary>
        RestartByDogInOper,
        /// <summary>
        /// 定时重启(timerst)
        /// </summary>
        RestartAtTime,
        /// <summary>
        /// 切换编辑模式后重启(mrst)
        /// </summary>
        RestartMode,
        /// <summary>
        /// 由外部运营程序启动(pst)
        /// </summary>
        StartByOper
    }

    /// <summary>
    /// 软件的运行方式: 编辑状态下显示屏上不弹出播放菜单
    /// </summary>
    public enum RunModeType
    {
        Play,
        Edit
    }

    /// <summary>
    /// 显示屏的配置方式: 使用虚拟发送卡的DVI区域, 或使用物理发送卡
    /// </summary>
    public enum ScreenConfigMode
    {
        UseVirtual,
        UsePhysics
    }
}
