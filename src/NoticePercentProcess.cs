/*
 * Shows, updates and removes one progress window shared by the whole program, owned by the form
 * behind the given parent control. Calls from worker threads are forwarded to the parent's UI
 * thread. The window is created on the first show and destroyed on hide.
 */
using System.Windows.Forms;
using SelmeTro.UI;

namespace GallaRex
{
    /// <summary>
    /// 百分比进度条类
    /// </summary>
    public class NoticePercentProcess
    {
        delegate void ProcessFormEnableDele(ContainerControl parentControl, bool bShow, string text);
        static ProgressBar ProcessFrm;

        /// <summary>
        /// 显示百分比进度控件
        /// </summary>
        /// <param name="parentControl">父控件</param>
        /// <param name="bShow">显示或隐藏</param>
        /// <param name="text">进度说明</param>
        public static void ProcessFormEnable(ContainerControl parentControl, bool bShow, string text)
        {
            if (parentControl == null)
                return;
            // On a worker thread, the call re-enters itself through Invoke on the parent's thread.
            if (!parentControl.InvokeRequired)
            {
                // Stays null when the parent is neither a Form nor a UserControl, and is passed on
                // as null.
                Form parentForm = null;
                if (parentControl is Form)
                    parentForm = (Form)parentControl;
                else if (parentControl is UserControl)
                    parentForm = ((UserControl)parentControl).ParentForm;

                if (bShow)
                {
                    if (ProcessFrm == null || ProcessFrm.IsDisposed)
                        ProcessFrm = new ProgressBar();

                    // A window that is already visible only gets new text, so repeated show calls
                    // never open a second one.
                    if (!ProcessFrm.Visible)
                        ProcessFrm.ShowProcessText(parentForm, text, true);
                    else
                        ProcessFrm.ChangeNoticeText(parentForm, text, true);
                }
                else
                    if (ProcessFrm != null)
                {
                    // Closed, disposed and nulled, so the next show builds a fresh window. A hide
                    // with no window open does nothing.
                    ProcessFrm.Close();
                    ProcessFrm.Dispose();
                    ProcessFrm = null;
                }
            }
            else
            {
                ProcessFormEnableDele d = new ProcessFormEnableDele(ProcessFormEnable);
                parentControl.Invoke(d, parentControl, bShow, text);
            }
        }
    }
}
