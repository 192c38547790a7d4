/*
 * Hosts one emergency-insert panel per display screen in a vertical, scrolling flow panel. A
 * panel's index in the list and in the flow panel is its screen index. The owner inserts and
 * removes panels as screens come and go, marks which screens may insert, renames them, and pushes
 * language updates. The language file and text table from the last UpdateLanguage are kept so that
 * panels added later get the same texts.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using Nova.Resource.Language;
using SelmeTro.Player;

namespace SelmeTro.UI
{
    /// <summary>
    /// 所有显示屏的紧急插播控制, 每屏一个(序号同显示屏)
    /// </summary>
    public partial class UC_AllEmergencyControl : UserControl
    {
        #region 字段

        /// <summary>
        /// Kept in the same order as flowLayoutPanel_Screens.Controls, so an index here is also the
        /// panel's visual position and screen index.
        /// </summary>
        private readonly List<UC_EmergencyPlayControl> _emPlayCtrlUCList = new List<UC_EmergencyPlayControl>();
        /// <summary>
        /// Null until UpdateLanguage runs. Panels inserted before that receive a null file name and
        /// a null text table.
        /// </summary>
        private string _langFileName;
        private Hashtable _langTable;

        #endregion

        #region 构造函数

        public UC_AllEmergencyControl()
        {
            InitializeComponent();
        }

        #endregion

        #region 属性

        public List<UC_EmergencyPlayControl> EmPlayCtrlUCList
        {
            get { return this._emPlayCtrlUCList; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 在 screenIndex 处加入一个显示屏的插播控制
        /// </summary>
        public void InsertEmergencyInsertPlay(int screenIndex, EmergencyInsertPlayer player, string screenName)
        {
            // Clamped into 0..Count, so with two panels an index of 5 appends at 2 and -1 inserts
            // at 0.
            screenIndex = Math.Max(0, Math.Min(screenIndex, this._emPlayCtrlUCList.Count));
            UC_EmergencyPlayControl ctrl = new UC_EmergencyPlayControl(player, screenName);
            ctrl.SetLanguageTable(this._langTable);
            MultiLanguageUtils.UpdateLanguage(this._langFileName, "UC_AllEmergencyControl", ctrl);
            this._emPlayCtrlUCList.Insert(screenIndex, ctrl);
            // Controls.Add always appends. SetChildIndex then moves the panel to the same slot it
            // took in the list, keeping both orders in step.
            this.flowLayoutPanel_Screens.Controls.Add(ctrl);
            this.flowLayoutPanel_Screens.Controls.SetChildIndex(ctrl, screenIndex);
        }

        /// <summary>
        /// 去掉一个显示屏的插播控制
        /// </summary>
        public void RemoveEmergencyInsertPlay(EmergencyInsertPlayer player)
        {
            // Matched by the player reference, not by screen index. Removing a panel shifts every
            // later screen index down by one.
            UC_EmergencyPlayControl ctrl = this._emPlayCtrlUCList.Find(delegate (UC_EmergencyPlayControl c) { return c.Player == player; });
            if (ctrl != null)
            {
                this._emPlayCtrlUCList.Remove(ctrl);
                this.flowLayoutPanel_Screens.Controls.Remove(ctrl);
                // Disposing the panel also unsubscribes it from the player's start, pause and stop
                // events.
                ctrl.Dispose();
            }
        }

        public void SetIsCanEmergencyPlay(int screenIndex, bool isCanPlay)
        {
            // An out-of-range index is silently ignored.
            if (screenIndex >= 0 && screenIndex < this._emPlayCtrlUCList.Count)
            {
                this._emPlayCtrlUCList[screenIndex].IsCanEmergencyPlay = isCanPlay;
            }
        }

        public void UpdateScreenName(int screenIndex, string screenName)
        {
            if (screenIndex >= 0 && screenIndex < this._emPlayCtrlUCList.Count)
            {
                this._emPlayCtrlUCList[screenIndex].ScreenName = screenName;
            }
        }

        public void UpdateLanguage(string langFileName)
        {
            this._langFileName = langFileName;
            MultiLanguageUtils.UpdateLanguage(langFileName, "UC_AllEmergencyControl", this);
            // The text table is reloaded and handed to every existing panel. Panels inserted later
            // get this table in InsertEmergencyInsertPlay.
            MultiLanguageUtils.ReadLanguageResource(langFileName, "UC_AllEmergencyControl_Info", ref this._langTable);
            foreach (UC_EmergencyPlayControl ctrl in this._emPlayCtrlUCList)
            {
                ctrl.SetLanguageTable(this._langTable);
            }
        }

        #endregion
    }
}
