// Stand-in for the elevation helpers of the Nova assistant library (run a program elevated and
// wait for it, run a registration batch file elevated, register the program to start with
// Windows). There is no UAC here: programs are started as they are, with the "runas" verb where
// the helper elevates, and the auto-run entry is the registry Run key of the current user.
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.IO;
using Microsoft.Win32;

namespace Nova.Assistant
{
    public static class RaisePrivilege
    {
        /// <summary>WaitForSingleObject: the process ended in time.</summary>
        public const int WAIT_OBJECT_0 = 0;

        /// <summary>WaitForSingleObject: the time ran out first.</summary>
        public const int WAIT_TIMEOUT = 258;

        /// <summary>The key that starts programs when the user logs on.</summary>
        public const string RUN_KEY = @"Software\Microsoft\Windows\CurrentVersion\Run";

        #region 运行并等待

        /// <summary>
        /// Starts <paramref name="exeFile"/> with <paramref name="arguments"/> and waits up to
        /// <paramref name="milliseconds"/> (-1: no limit) for it to end. Returns WAIT_OBJECT_0 or
        /// WAIT_TIMEOUT; a program that cannot be started throws.
        /// </summary>
        public static int RunProcessAndWait(int milliseconds, string exeFile, string arguments, out int hProcess)
        {
            ProcessStartInfo info = new ProcessStartInfo(exeFile, arguments);
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                hProcess = process.Handle.ToInt32();
                return process.WaitForExit(milliseconds) ? WAIT_OBJECT_0 : WAIT_TIMEOUT;
            }
        }

        /// <summary>
        /// Starts a program as <paramref name="info"/> describes (<paramref name="exeFile"/> when it
        /// names none) and waits up to <paramref name="milliseconds"/>; <paramref name="exitCode"/>
        /// gets its exit code when it ends in time. Returns WAIT_OBJECT_0 or WAIT_TIMEOUT; a program
        /// that cannot be started throws.
        /// </summary>
        public static int RunProcessAndWait(int milliseconds, string exeFile, ProcessStartInfo info, ref int exitCode)
        {
            if (string.IsNullOrEmpty(info.FileName))
                info.FileName = exeFile;
            using (Process process = Process.Start(info))
            {
                if (process == null || !process.WaitForExit(milliseconds))
                    return WAIT_TIMEOUT;
                exitCode = process.ExitCode;
                return WAIT_OBJECT_0;
            }
        }

        #endregion

        #region 注册文件

        /// <summary>
        /// Runs a registration batch file elevated and waits up to <paramref name="milliseconds"/>
        /// (-1: no limit); false when it cannot be run or does not end in time.
        /// </summary>
        public static bool RegisterFileAndWait(int milliseconds, string batFile)
        {
            Process process = StartElevated(batFile);
            if (process == null)
                return false;
            using (process)
            {
                return process.WaitForExit(milliseconds);
            }
        }

        /// <summary>
        /// Runs a registration batch file elevated without waiting; false when it cannot be run.
        /// </summary>
        public static bool RegisterFile(string batFile)
        {
            Process process = StartElevated(batFile);
            if (process == null)
                return false;
            process.Dispose();
            return true;
        }

        private static Process StartElevated(string file)
        {
            if (!File.Exists(file))
                return null;
            ProcessStartInfo info = new ProcessStartInfo(file);
            info.UseShellExecute = true;
            info.Verb = "runas";
            info.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(file));
            try
            {
                return Process.Start(info);
            }
            catch (Win32Exception)
            {
                return null;
            }
            catch (InvalidOperationException)
            {
                return null;
            }
        }

        #endregion

        #region 开机自启动

        /// <summary>
        /// Adds (<paramref name="bAutoRun"/>) or removes the program's entry, named after the
        /// executable, in the current user's Run key.
        /// </summary>
        public static void ApplicateRegister(string appPath, bool bAutoRun)
        {
            string name = Path.GetFileNameWithoutExtension(appPath);
            using (RegistryKey key = Registry.CurrentUser.CreateSubKey(RUN_KEY))
            {
                if (bAutoRun)
                    key.SetValue(name, "\"" + appPath + "\"");
                else
                    key.DeleteValue(name, false);
            }
        }

        #endregion
    }
}
