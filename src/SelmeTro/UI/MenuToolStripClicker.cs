/*
 * Wraps one volatile flag, so a pause set on one thread is seen by toolbar handlers on another
 * thread without a lock. The class has no other logic.
 */
using System;

namespace SelmeTro.UI
{
    /// <summary>
    /// 主窗口与各编辑器共用的工具栏点击处理开关：主窗口的菜单操作进行中(IsPauseDeal)时，
    /// 编辑器不处理其工具栏的点击，以免两处同时改动界面而死锁
    /// </summary>
    public class MenuToolStripClicker
    {
        private volatile bool _bPauseDeal;

        /// <summary>
        /// 是否暂停处理编辑器工具栏的点击
        /// </summary>
        public bool IsPauseDeal
        {
            get { return this._bPauseDeal; }
            set { this._bPauseDeal = value; }
        }
    }
}
