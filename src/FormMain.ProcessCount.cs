/*
 * Counts the running processes whose name matches this program's own process name, and returns
 * zero when the process list comes back null.
 */
using System;
using System.Diagnostics;
using System.Windows.Forms;
namespace GallaRex
{
    public partial class FormMain : DevComponents.DotNetBar.Office2007Form
    {
        private void timer_StopTimer_Tick(object sender, System.EventArgs e)
        {
        }
        private int GetCurrentProcessCount()
        {
            Process currentProcess = Process.GetCurrentProcess();
            Process[] processeArr = Process.GetProcesses();
            if (processeArr == null)
            {
                return 0;
            }
            int count = 0;
            foreach (Process p in processeArr)
            {
                // Matching is by name alone, so the count includes this process itself. For
                // example, two running copies give 2.
                if (p.ProcessName == currentProcess.ProcessName)
                {
                    ++count;
                }
            }
            return count;
        }
    }
}
