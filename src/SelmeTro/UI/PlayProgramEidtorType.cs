using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// 播放方案编辑器的种类(IPlayProgramEditor.PlayEditorType)
    /// </summary>
    [Serializable]
    public enum PlayProgramEidtorType
    {
        /// <summary>
        /// 电子屏(标牌)节目单：UC_PlayList
        /// </summary>
        PlayList,
        /// <summary>
        /// 媒体文件播放方案：UC_PlayProgram
        /// </summary>
        PlayProgram
    }
}
