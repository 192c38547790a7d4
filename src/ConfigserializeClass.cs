/*
 * Plain serializable settings records for each screen window, its play files, the UI play mode,
 * record logging and the monitor display. They hold public fields only, with no behavior, so every
 * value starts from the initializers shown until a caller or a deserializer replaces it.
 * CurrentUIPlayInfo nests PlayFileInfo instances, one per screen in its list plus one for the
 * schedule.
 */
using System;
using System.Collections.Generic;
using System.Windows;
using SelmeTro.UI;
using System.Windows.Forms;
using Nova.LCT.GigabitSystem.Common;

namespace GallaRex
{
    [Serializable]
    public class ScreenInfo
    {
        /// <summary>
        /// Position defaults to 0,0 and size to 200 by 200 until set.
        /// </summary>
        public int X;
        public int Y;
        public int Width = 200;
        public int Height = 200;
        public string Name = "";
        public TopMostType TopmostType = TopMostType.BottomMost;
        public bool IsVisible = true;
        public bool IsLocked = false;
        public WindowBorderType BorderType;
        
        /// <summary>
        /// 上次网络传过来的滚动内容
        /// </summary>
        public string LastNetRecvPlayProgram = "";
        /// <summary>
        /// 录录单的媒体下载地址
        /// </summary>
        public string RecvMediaDir = "";
        
        /// <summary>
        /// 处理类型
        /// </summary>
        public PlayProgramType PlayEditorType = PlayProgramType.PlayList;
  
        /// <summary>
        /// 是否参与显示界面
        /// </summary>
        public bool IsMonitor = true;
        public ScreenInfo()
        {

        }
    }

    [Serializable]
    public class PlayFileInfo
    {
        /// <summary>
        /// 当前有没有打开有效的文件
        /// </summary>
        public bool IsHasFile;
        /// <summary>
        /// 文件是否已经下载
        /// </summary>
        public bool IsOnDisk;
        public bool IsChanged;
        public bool IsPlaying;
        /// <summary>
        /// 当前播放的文件
        /// </summary>
        public string FilePathName = "";
        /// <summary>
        /// 最后的备份
        /// </summary>
        public string FileBackUpPath = "";
        
        public PlayFileInfo()
        {

        }
    }

    [Serializable]
    public class CurrentUIPlayInfo
    {
        public bool IsPlaylistUIMode = true;
        /// <summary>
        /// The list and the schedule info both start non-null, so a new instance can be used before
        /// any entries are added.
        /// </summary>
        public List<PlayFileInfo> PlaylistInfoOfScreen = new List<PlayFileInfo>();
        public PlayFileInfo SchedualFilePlayInfo = new PlayFileInfo();

        public CurrentUIPlayInfo()
        {

        }
    }

    [Serializable]
    public class RecordConfigInfo
    {
        public bool IsWriteToLog = false;
        public string LogPath = "";
        /// <summary>
        /// Count and delay are held as text, so any reader has to parse them; the defaults are "2"
        /// and "1000".
        /// </summary>
        public string LogScanerCount = "2";
        public string RecordDelayTime = "1000";
    }

    [Serializable]
    public class DisplayMonitorInfo
    {
        /// <summary>
        /// Defaults are 3 columns and a period of 500; no units are fixed here.
        /// </summary>
        public int MaxColCount = 3;
        public int RefreshPeriod = 500;
    }
}
