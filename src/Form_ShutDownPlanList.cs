/*
 * Lets the user add, modify and delete shutdown or restart plans held in the list of the shared
 * ClassTimingDoPlan. Each button handler edits that list in place. SavePlanList then saves the
 * configuration, sets IsNew on the timer and rebuilds the ListView, so row positions always match
 * list indices. Add and Modify go through ShowPlanDialog, which returns null on cancel so that
 * nothing changes. The language of the form is applied on Load.
 */
using System;
using System.Windows.Forms;
using Nova.Windows.Forms;
using Nova.Resource.Language;

namespace GallaRex
{
    /// <summary>
    /// 定时开关机计划列表: 添加、修改、删除计划。每次改动即保存, 并让ClassTimingDoPlan重新计算今天的计划
    /// </summary>
    public partial class Form_ShutDownPlanList : DevComponents.DotNetBar.Office2007Form
    {
        #region 变量
        // 执行计划的定时器, 其PlanList即SysConfig.sysData.PlanList
        private ClassTimingDoPlan _timingDoPlan;
        #endregion

        public Form_ShutDownPlanList(ClassTimingDoPlan timingDoPlan)
        {
            InitializeComponent();
            _timingDoPlan = timingDoPlan;
            InitPlanList();
        }

        // 初始化计划列表, 行号与PlanList的下标一一对应
        private void InitPlanList()
        {
            // The view is fully rebuilt each time, so row i always shows PlanList[i]; Modify and
            // Delete rely on this to map the selected row back to the list.
            listView_PlanList.Items.Clear();
            for (int nIndex = 0; nIndex < _timingDoPlan.PlanList.Count; nIndex++)
            {
                ShutDownObj plan = _timingDoPlan.PlanList[nIndex];
                // Row numbers are shown 1-based, so the plan at index 0 appears as 1; any style
                // other than ReStart is shown as shutdown.
                listView_PlanList.Items.Add(new ListViewItem(new string[] {
                    (nIndex + 1).ToString(),
                    plan.PlanStyle == PlanType.ReStart ? FormMain.GetLangInfoText("ReSet", "重启") : FormMain.GetLangInfoText("ShutDown", "关机"),
                    plan.PlanTime,
                    plan.PlanBeginDate + " ~ " + plan.PlanEndDate,
                    plan.PlanDay }));
            }
        }

        // 保存计划, 下一次扫描时重新计算今天的计划
        private void SavePlanList()
        {
            SysConfig.SaveInfo();
            _timingDoPlan.IsNew = true;
            // The rebuild must follow every list change, otherwise row indices would point at the
            // wrong plan or past the end of the list.
            InitPlanList();
        }

        // 显示计划窗口(plan不为空时预先载入该计划); OK时返回新计划, 否则返回null
        private ShutDownObj ShowPlanDialog(ShutDownObj plan)
        {
            using (Form_SetShutDownInfo settingFrm = new Form_SetShutDownInfo())
            {
                // Passing null opens an empty dialog for a new plan; the returned ShutDown is read
                // before the using block disposes the dialog.
                settingFrm.ShutDown = plan;
                settingFrm.UpdateLanguage();
                settingFrm.UpdateFont(this.Font);
                return settingFrm.ShowDialog(this) == DialogResult.OK ? settingFrm.ShutDown : null;
            }
        }

        // 添加按钮的相应函数。
        private void button_Add_Click(object sender, EventArgs e)
        {
            ShutDownObj plan = ShowPlanDialog(null);
            if (plan != null)
            {
                _timingDoPlan.PlanList.Add(plan);
                SavePlanList();
            }
        }

        // 修改按钮的相应函数。
        private void button_Modify_Click(object sender, EventArgs e)
        {
            if (listView_PlanList.SelectedItems.Count > 0)
            {
                // With MultiSelect off at most one row is selected; with none selected Modify does
                // nothing and shows no message.
                int nSelectIndex = listView_PlanList.SelectedItems[0].Index;
                ShutDownObj plan = ShowPlanDialog(_timingDoPlan.PlanList[nSelectIndex]);
                if (plan != null)
                {
                    // The edited plan replaces the old one at the same index, keeping its position
                    // and row number.
                    _timingDoPlan.PlanList[nSelectIndex] = plan;
                    SavePlanList();
                }
            }
        }

        // 删除按钮的相应函数
        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (listView_PlanList.SelectedItems.Count > 0)
            {
                if (CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("IsDeleteSelectPlan", "确定要删除选中的计划吗?"), "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.Yes)
                {
                    // The row index equals the list index because the view was rebuilt after the
                    // last change.
                    _timingDoPlan.PlanList.RemoveAt(listView_PlanList.SelectedItems[0].Index);
                    SavePlanList();
                }
            }
            else
            {
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("SelectDeleteItem", "请选中要删除的项!"));
            }
        }

        private void Form_ShutDownPlanList_Load(object sender, EventArgs e)
        {
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
