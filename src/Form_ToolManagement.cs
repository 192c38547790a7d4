/*
 * Runs a dialog for viewing, adding, editing and deleting tool entries, each a display name plus
 * an executable path. The constructor keeps the caller's ToolInfo list, or a new empty one when
 * given null, and fills the list view from it. Each button handler then changes the list and the
 * list view row at the same index, so row order must always match list order. The caller's list
 * object is edited in place, not copied, so callers see every change directly as well as through
 * ToolList.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using Nova.Windows.Forms;
using Nova.Resource.Language;
using Nova.Xml;


namespace GallaRex
{
    public partial class Form_ToolManagement : DevComponents.DotNetBar.Office2007Form
    {

        #region 变量及属性
        //工具信息列表
        private List<ToolInfo> _toolList;
        /// <summary>
        /// Returns the same list object the dialog edits, which is the caller's own list unless
        /// null was passed in.
        /// </summary>
        public List<ToolInfo> ToolList
        {
            get { return _toolList; }
        }
        #endregion
        public Form_ToolManagement(List<ToolInfo> toolList)
        {
            InitializeComponent();

            // Putting an empty list in place of null lets every handler index and add to the list
            // without null checks.
            if (toolList == null)
                _toolList = new List<ToolInfo>();
            else
                _toolList = toolList;


            InitToolList();
        }

        

        // 重新排列序号
        private void ReArrayToolIndex()
        {
            // Renumbers the first column from 1 after a deletion, so deleting row 2 of 3 makes the
            // old row 3 show "2".
            for (int nIndex = 0; nIndex < listView_ToolList.Items.Count; nIndex++)
            {
                listView_ToolList.Items[nIndex].SubItems[0].Text = (nIndex + 1).ToString();
            }
        }      
        // 初始化工具列表。
        private void InitToolList()
        {
            // Clearing first keeps rows from being duplicated if the list is loaded again.
            listView_ToolList.Items.Clear();
            for (int nIndex = 0; nIndex < _toolList.Count; nIndex++)
            {
                ListViewItem item = new ListViewItem(
                    new string[] { 
                                              ( nIndex +1).ToString(), 
                                              _toolList[nIndex].ToolDespName,
                                              _toolList[nIndex].ToolExePath 
                               }
                    );
                listView_ToolList.Items.Add(item);
            }
        }
        // 添加按钮的相应函数。
        private void button_Add_Click(object sender, EventArgs e)
        {
            Form_OneTool frmOneTool = new Form_OneTool();
            frmOneTool.Font = this.Font;
            frmOneTool.CaptionFont = this.Font;
            // 控制添加窗体的显示字体
            if (frmOneTool.ShowDialog() == DialogResult.OK)
            {
                // The entry and its row are both appended at the end, which keeps list and view
                // indices aligned; the row's number is the row count plus one, taken before the
                // row is added.
                _toolList.Add(frmOneTool.ToolInf);
                // 新添加的工具直接显示在列表底部
                ListViewItem item = new ListViewItem(
                    new string[] { 
                        (listView_ToolList.Items.Count+1).ToString(), 
                        frmOneTool.ToolInf.ToolDespName,
                                              frmOneTool.ToolInf.ToolExePath 
               }
                    );

                listView_ToolList.Items.Add(item);
            }
            // The child dialog is disposed whatever its result.
            frmOneTool.Dispose();
        }
        // 修改按钮的相应函数。
        private void button_Modify_Click(object sender, EventArgs e)
        {
            if (listView_ToolList.SelectedItems != null && listView_ToolList.SelectedItems.Count > 0)
            {
                // The row index is used as the list index, which holds only while list and view
                // stay aligned.
                int nSelectIndex = listView_ToolList.SelectedItems[0].Index;
                Form_OneTool frmOneTool = new Form_OneTool(_toolList[nSelectIndex]);
                frmOneTool.Font = this.Font;
                frmOneTool.CaptionFont = this.Font;
                // 控制修改窗体的显示字体
                if (frmOneTool.ShowDialog() == DialogResult.OK)
                {
                    // The edited values are copied into the existing ToolInfo object, so the
                    // caller's list keeps the same object.
                    _toolList[nSelectIndex].ToolDespName = frmOneTool.ToolInf.ToolDespName;
                    _toolList[nSelectIndex].ToolExePath = frmOneTool.ToolInf.ToolExePath;
                    listView_ToolList.Items[nSelectIndex].SubItems[1].Text = _toolList[nSelectIndex].ToolDespName;
                    listView_ToolList.Items[nSelectIndex].SubItems[2].Text = _toolList[nSelectIndex].ToolExePath;
                }
                frmOneTool.Dispose();
            }
        }

        // 删除按钮的相应函数
        private void button_Delete_Click(object sender, EventArgs e)
        {
            if (listView_ToolList.SelectedItems != null && listView_ToolList.SelectedItems.Count > 0)
            {
                if (CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("IsDeleteSelectTool", "确定要删除选中的工具吗?"), "", MessageBoxButtons.YesNo, MessageBoxIconType.Question) == DialogResult.Yes)
                {
                    int nSelectIndex = listView_ToolList.SelectedItems[0].Index;
                    // Removing at the same index from the view and from the list keeps them
                    // aligned; the numbers are then rebuilt.
                    listView_ToolList.Items.RemoveAt(nSelectIndex);
                    _toolList.RemoveAt(nSelectIndex);
                    ReArrayToolIndex();
                }
            }
            else
            {
                // When nothing is selected, Delete shows a prompt, while Modify does nothing.
                CustomMessageBox.ShowTopMostCustomMessageBox(this, FormMain.GetLangInfoText("SelectDeleteItem", "请选中要删除的项!"));
            }
        }

        private void Form_ToolManagement_Load(object sender, EventArgs e)
        {
            // Applies the language file's text to the controls when the dialog loads, after the
            // constructor has filled the list.
            MultiLanguageUtils.UpdateLanguage(FormMain.LangFilePath, this);
        }
    }
}
