/*
 * Builds a window's play queue as the list positions of its non-null media, in list order, and
 * adds up the play durations of the media in such a queue.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using Nova.MediaItem;

namespace Nova.FilePlayers
{
    /// <summary>
    /// 分析窗口中媒体的播放顺序与时长
    /// </summary>
    public static class MediaDispatchAnalyser
    {
        /// <summary>
        /// 窗口媒体的播放队列：按列表顺序排列的媒体下标，空项不播
        /// </summary>
        public static void GetMediaPlayQueue(List<BasicMedia> mediaList, out List<int> playQueueIndex)
        {
            playQueueIndex = new List<int>();
            if (mediaList == null)
            {
                return;
            }
            // For example, the list [A(5s), null, B(3s)] gives the queue [0, 2].
            for (int i = 0; i < mediaList.Count; i++)
            {
                if (mediaList[i] != null)
                {
                    playQueueIndex.Add(i);
                }
            }
        }

        /// <summary>
        /// 按播放队列累计媒体的播放时长(媒体时长与窗口大小无关)
        /// </summary>
        public static void CaculateTotalTime(List<BasicMedia> mediaList, Size regionSize,
            List<int> playQueueIndex, out TimeSpan totalTime)
        {
            // The total starts at zero, so a null list or null queue gives TimeSpan.Zero.
            totalTime = TimeSpan.Zero;
            if (mediaList == null || playQueueIndex == null)
            {
                return;
            }
            foreach (int index in playQueueIndex)
            {
                // Indexes outside the list and entries that have become null are skipped instead
                // of throwing. For the queue [0, 2] above the total is 8s.
                if (index >= 0 && index < mediaList.Count && mediaList[index] != null)
                {
                    totalTime += mediaList[index].PlayDuration.TimeSpan;
                }
            }
        }
    }
}
