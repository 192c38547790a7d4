/*
 * Carries one play event on its way to the log: the screen index, whether the event came from the
 * global page, and the player's event arguments, all set once by the constructor.
 */
using System;
using Nova.FilePlayers;

namespace GallaRex
{
    /// <summary>
    /// 播放日志队列中的一项: 由播放器线程放入, 由日志线程写入播放日志文件
    /// </summary>
    public class PlayLogInfo
    {
        public int ScreenIndex;
        public bool BGlobalPage;
        public MediaInWindowOfPagePlayEventArgs PlayInfo;

        public PlayLogInfo(int screenIndex, bool bGlobalPage, MediaInWindowOfPagePlayEventArgs playInfo)
        {
            this.ScreenIndex = screenIndex;
            this.BGlobalPage = bGlobalPage;
            this.PlayInfo = playInfo;
        }
    }
}
