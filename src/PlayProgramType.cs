using System;

namespace GallaRex
{
    /// <summary>
    /// 播放方案的编辑模式
    /// </summary>
    [Serializable]
    public enum PlayProgramType
    {
        None,
        /// <summary>
        /// 常规播放列表(.pgst)
        /// </summary>
        PlayList,
        /// <summary>
        /// 专业播放方案(.plym)
        /// </summary>
        PlayProgram,
        /// <summary>
        /// 标牌播放方案(.splym)
        /// </summary>
        SignPlayProgram
    }
}
