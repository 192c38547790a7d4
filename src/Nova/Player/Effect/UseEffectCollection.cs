/*
 * Keeps the process-wide list of media-switching effects, seeded with only the direct switch.
 */
using System.Collections.Generic;

namespace Nova.Player.Effect
{
    /// <summary>
    /// 媒体切换时可用的特效。显示窗口用GDI+直接切换画面，默认特效只有直接切换。
    /// </summary>
    public static class UseEffectCollection
    {
        private static readonly List<string> _effectList = new List<string>();

        /// <summary>
        /// 载入默认特效(重复调用不会重复载入)
        /// </summary>
        public static void LoadDefaultEffect()
        {
            // Locking the list makes concurrent first calls add the entry once; the count check
            // turns later calls into no-ops.
            lock (_effectList)
            {
                if (_effectList.Count == 0)
                {
                    _effectList.Add("Direct");
                }
            }
        }
    }
}
