// Stand-in for the Win32 API wrapper of the Nova runtime library (user32, kernel32, psapi calls).
// There is no Win32 here: each call does the nearest thing inside this process, and keeps what the
// code set.
using System.Diagnostics;
using System.Text;

namespace Nova.Runtime.InteropServices
{
    public static class APISystem
    {
        #region 进程

        /// <summary>
        /// Writes the executable path of the process whose handle is given; returns its length, or 0
        /// when no process of this machine has that handle.
        /// </summary>
        public static int GetModuleFileNameEx(int hProcess, int hModule, StringBuilder lpFilename, int nSize)
        {
            Process process = FindProcess(hProcess);
            if (process == null)
                return 0;
            string path = process.MainModule.FileName;
            if (path.Length > nSize)
                path = path.Substring(0, nSize);
            lpFilename.Length = 0;
            lpFilename.Append(path);
            return path.Length;
        }

        /// <summary>
        /// Ends the process whose handle is given.
        /// </summary>
        public static bool TerminateProcess(int hProcess, uint uExitCode)
        {
            Process process = FindProcess(hProcess);
            if (process == null)
                return false;
            process.Kill();
            return true;
        }

        private static Process FindProcess(int hProcess)
        {
            foreach (Process process in Process.GetProcesses())
            {
                try
                {
                    if (process.Handle.ToInt32() == hProcess)
                        return process;
                }
                catch (System.Exception)
                {
                    // a process of another user has no handle for us
                }
            }
            return null;
        }

        #endregion
    }
}
