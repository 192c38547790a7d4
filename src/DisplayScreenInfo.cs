/*
 * A plain holder of public fields for one screen, with no logic except choosing the active editor.
 * Whoever builds it fills the fields, and any of them may stay null. The three editor fields are
 * alternatives chosen by PlayEditorType. The dispatcher and three list players split the play work
 * by time slot and program kind. The emergency player and its note control sit beside them.
 */
using System;
using System.Drawing;
using Nova.Dispatch;
using Nova.FilePlayers;
using SelmeTro.Player;
using SelmeTro.UI;

namespace GallaRex
{
    /// <summary>
    /// 一个显示屏(播放窗)的全部内容: 显示窗体、三种编辑器、播放器、调度器和紧急插播.
    /// FormMain的_dspScreenInfList按屏幕序号保存它.
    /// </summary>
    public class DisplayScreenInfo
    {
        #region 显示
        /// <summary>
        /// 显示屏窗体
        /// </summary>
        public DisplayForm DisplayScreen;

        /// <summary>
        /// 开始播放时窗体所在的区域
        /// </summary>
        public Rectangle FormRegion;

        /// <summary>
        /// 紧急插播时盖在编辑器上的提示
        /// </summary>
        public UC_EmergencyIntoPlayNote EmergencyPlayNoteUC;
        #endregion

        #region 编辑器
        /// <summary>
        /// 当前使用的编辑器类型
        /// </summary>
        public PlayProgramType PlayEditorType = PlayProgramType.PlayList;

        /// <summary>
        /// 常规播放列表编辑器
        /// </summary>
        public UC_PlayProgram PlayList;

        /// <summary>
        /// 专业播放方案编辑器
        /// </summary>
        public UC_PlayProgram PlayProgram;

        /// <summary>
        /// 标牌播放方案编辑器
        /// </summary>
        public UC_PlayList SignPlayList;

        /// <summary>
        /// PlayEditorType所选的编辑器(没有该编辑器时为null)
        /// </summary>
        public IPlayProgramEditor PlayProgramEditUC
        {
            get
            {
                // A fresh instance has PlayEditorType set to PlayList, so this returns the
                // PlayList field, which is null until assigned.
                switch (this.PlayEditorType)
                {
                    case PlayProgramType.PlayList:
                        return this.PlayList;
                    case PlayProgramType.PlayProgram:
                        return this.PlayProgram;
                    case PlayProgramType.SignPlayProgram:
                        // The sign kind maps to the UC_PlayList field, while the other two kinds
                        // return UC_PlayProgram fields.
                        return this.SignPlayList;
                    default:
                        // Any unlisted PlayProgramType returns null, so callers must check for
                        // null before using the editor.
                        return null;
                }
            }
        }
        #endregion

        #region 播放
        /// <summary>
        /// 常规节目单和专业播放方案的时段调度器
        /// </summary>
        public PlayProgramDispatcher PlayProgramDispatcher;

        /// <summary>
        /// 常规节目单和专业播放方案的时段播放器
        /// </summary>
        public PlayerForPagePlaylistFile RegularPlayerForList;

        /// <summary>
        /// 插播时段的播放器
        /// </summary>
        public PlayerForPagePlaylistFile PlayerForInsertList;

        /// <summary>
        /// 标牌方案的播放器
        /// </summary>
        public PlayerForPagePlaylistFile SignPlayerForList;

        /// <summary>
        /// 紧急插播播放器
        /// </summary>
        public EmergencyInsertPlayer EmergencyPlayer;
        #endregion
    }
}
