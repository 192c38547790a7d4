using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// 一个显示屏的播放方案编辑器：主窗口通过它完成文件(新建、打开、保存)与播放(播放、暂停、停止、预览)的操作
    /// </summary>
    public interface IPlayProgramEditor
    {
        #region 属性
        /// <summary>
        /// 编辑器的种类
        /// </summary>
        PlayProgramEidtorType PlayEditorType { get; }

        /// <summary>
        /// 方案在上次新建、打开或保存之后是否被修改
        /// </summary>
        bool IsPlayProgramChanged { get; }

        /// <summary>
        /// 方案是否已有文件(打开或保存过)
        /// </summary>
        bool IsPlayProgramOnDisk { get; }

        /// <summary>
        /// 方案文件的完整路径；新建的方案为空串
        /// </summary>
        string PlayProgramName { get; }

        /// <summary>
        /// 是否在播放(暂停中也算)
        /// </summary>
        bool IsPlaying { get; }

        /// <summary>
        /// 是否在预览
        /// </summary>
        bool IsPreviewing { get; }

        /// <summary>
        /// 播放窗口上是否弹出播放菜单(紧急插播时不弹出)
        /// </summary>
        bool IsShowPlayMenuInScreenFrm { get; set; }
        #endregion

        #region 方案
        /// <summary>
        /// 方案中没有任何内容(没有媒体，也没有页面背景)
        /// </summary>
        bool IsPlayProgramEmtpy();

        /// <summary>
        /// 方案中有可播放的媒体
        /// </summary>
        bool IsPlayProgramHasMedia();

        /// <summary>
        /// 打开方案文件；失败时保留当前方案
        /// </summary>
        bool LoadPlayProgram(string fileName);

        /// <summary>
        /// 打开方案文件；bInMediaDir为true时媒体文件按文件名在mediaDir中(如U盘或网络接收的方案)
        /// </summary>
        bool LoadPlayProgram(string fileName, bool bInMediaDir, string mediaDir);

        /// <summary>
        /// 保存方案；bMd5Code为true时各媒体与页面背景的MD5校验码随方案保存
        /// </summary>
        bool SavePlayProgram(string fileName, bool bMd5Code);

        /// <summary>
        /// 把方案写入文件(如备份)，编辑器仍对应原方案和它的修改状态
        /// </summary>
        bool WritePlayProgram(string fileName, bool bMd5Code);
        #endregion

        #region 播放
        /// <summary>
        /// 开始播放，暂停中则继续播放；方案没有媒体或启动失败时返回false
        /// </summary>
        bool StartPlay();

        /// <summary>
        /// 暂停播放
        /// </summary>
        void PausePlay();

        /// <summary>
        /// 停止播放
        /// </summary>
        void StopPlay();

        /// <summary>
        /// 停止预览
        /// </summary>
        void StopPreview();
        #endregion
    }
}
