// Stand-in for the Win32 API wrapper of the Nova runtime library (user32, kernel32, psapi calls:
// processes, top-level windows, system cursor, clock). There is no Win32 here: each call does the
// nearest thing inside this process, and keeps what the code set (the clock set is kept as an
// offset, the machine's clock is not changed).
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;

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
                catch (Exception)
                {
                    // a process of another user has no handle for us
                }
            }
            return null;
        }

        #endregion

        #region 窗口

        /// <summary>
        /// Finds the next top-level window of this process, after <paramref name="hwndChildAfter"/>
        /// (0: from the first), whose class (ignored here) and title match; 0 when there is none.
        /// Windows of other programs cannot be seen here.
        /// </summary>
        public static int FindWindowEx(int hwndParent, int hwndChildAfter, string lpszClass, string lpszWindow)
        {
            bool passed = hwndChildAfter == 0;
            foreach (Form form in Application.OpenForms)
            {
                int hWnd = form.Handle.ToInt32();
                if (!passed)
                {
                    passed = hWnd == hwndChildAfter;
                    continue;
                }
                if (lpszWindow == null || form.Text == lpszWindow)
                    return hWnd;
            }
            return 0;
        }

        #endregion

        #region 光标

        private static readonly Dictionary<IntPtr, Cursor> _cursors = new Dictionary<IntPtr, Cursor>();

        /// <summary>
        /// The cursor shown now.
        /// </summary>
        public static IntPtr GetCursor()
        {
            return Keep(Cursor.Current ?? Cursors.Default);
        }

        /// <summary>
        /// A copy of a cursor: the same cursor, kept under its handle.
        /// </summary>
        public static IntPtr CopyIcon(IntPtr hIcon)
        {
            return hIcon;
        }

        /// <summary>
        /// Loads a cursor file (.cur); IntPtr.Zero when it cannot be read.
        /// </summary>
        public static IntPtr LoadCursorFromFile(string lpFileName)
        {
            try
            {
                using (MemoryStream stream = new MemoryStream(File.ReadAllBytes(lpFileName)))
                {
                    return Keep(new Cursor(stream));
                }
            }
            catch (Exception)
            {
                return IntPtr.Zero;
            }
        }

        /// <summary>
        /// Replaces system cursor <paramref name="id"/>: inside this process, every open form shows
        /// the cursor of that handle (the arrow of forms that set none).
        /// </summary>
        public static bool SetSystemCursor(IntPtr hcur, uint id)
        {
            Cursor cursor;
            if (!_cursors.TryGetValue(hcur, out cursor))
            {
                if (hcur == IntPtr.Zero)
                    return false;
                cursor = new Cursor(hcur);
                _cursors[hcur] = cursor;
            }
            foreach (Form form in Application.OpenForms)
            {
                form.Cursor = cursor;
            }
            return true;
        }

        private static IntPtr Keep(Cursor cursor)
        {
            _cursors[cursor.Handle] = cursor;
            return cursor.Handle;
        }

        #endregion

        #region 时间

        /// <summary>
        /// SYSTEMTIME.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        public struct SystemTime
        {
            public ushort wYear;
            public ushort wMonth;
            public ushort wDayOfWeek;
            public ushort wDay;
            public ushort wHour;
            public ushort wMinute;
            public ushort wSecond;
            public ushort wMilliseconds;
        }

        private static TimeSpan _clockOffset = TimeSpan.Zero;
        private static DateTime? _lastSetLocalTime;

        /// <summary>
        /// The local time last given to <see cref="SetLocalTime"/>; null when none was set. The
        /// machine's clock is not changed: the set clock is kept as an offset to it.
        /// </summary>
        public static DateTime? LastSetLocalTime
        {
            get { return _lastSetLocalTime; }
        }

        /// <summary>
        /// Sets the clock kept here to the given local time; false for an invalid date.
        /// </summary>
        public static bool SetLocalTime(ref SystemTime sysTime)
        {
            DateTime time;
            try
            {
                time = new DateTime(sysTime.wYear, sysTime.wMonth, sysTime.wDay, sysTime.wHour,
                    sysTime.wMinute, sysTime.wSecond, sysTime.wMilliseconds, DateTimeKind.Local);
            }
            catch (ArgumentException)
            {
                return false;
            }
            _lastSetLocalTime = time;
            _clockOffset = time - DateTime.Now;
            return true;
        }

        /// <summary>
        /// The UTC time of the clock kept here (the machine's, moved by what SetLocalTime set).
        /// </summary>
        public static void GetSystemTime(ref SystemTime sysTime)
        {
            DateTime utc = (DateTime.Now + _clockOffset).ToUniversalTime();
            sysTime.wYear = (ushort)utc.Year;
            sysTime.wMonth = (ushort)utc.Month;
            sysTime.wDayOfWeek = (ushort)utc.DayOfWeek;
            sysTime.wDay = (ushort)utc.Day;
            sysTime.wHour = (ushort)utc.Hour;
            sysTime.wMinute = (ushort)utc.Minute;
            sysTime.wSecond = (ushort)utc.Second;
            sysTime.wMilliseconds = (ushort)utc.Millisecond;
        }

        #endregion
    }
}
