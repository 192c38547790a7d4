// Stand-in for the client of the play-statistics program (LogPlat.exe), which is given the play
// log folders, screen names, language, font and client name, and is started and stopped. There is
// no LogPlat protocol here: the settings are kept, and LogPlat is started (when its program
// exists) with each screen's name and play log folder as arguments, and ended by its process.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Text;

namespace Nova.PlayLog.CommunicateWithLogPlat
{
    public class LogPlatCommunicator
    {
        private readonly string _logPlatPath;
        private readonly List<string> _screenNames = new List<string>();
        private readonly List<string> _screenLogPaths = new List<string>();
        private Process _logPlatProcess;

        /// <param name="logPlatPath">The LogPlat program.</param>
        public LogPlatCommunicator(string logPlatPath)
        {
            this._logPlatPath = logPlatPath;
        }

        #region 设置

        public string PlaylogPath { get; set; }

        public string Lang { get; set; }

        public Font LogPlatFont { get; set; }

        public string ClientName { get; set; }

        /// <summary>The screens' names, by screen index.</summary>
        public List<string> ScreenNames
        {
            get { return this._screenNames; }
        }

        /// <summary>The screens' play log folders, by screen index.</summary>
        public List<string> ScreenLogPaths
        {
            get { return this._screenLogPaths; }
        }

        /// <summary>
        /// Sets the number of screens; their names and folders start empty.
        /// </summary>
        public void SetScreenCount(int count)
        {
            this._screenNames.Clear();
            this._screenLogPaths.Clear();
            for (int i = 0; i < count; i++)
            {
                this._screenNames.Add(string.Empty);
                this._screenLogPaths.Add(string.Empty);
            }
        }

        /// <summary>
        /// Sets one screen's name and play log folder.
        /// </summary>
        public void SetScreenNameAndLogPath(int screenIndex, string screenName, string logPath)
        {
            this._screenNames[screenIndex] = screenName;
            this._screenLogPaths[screenIndex] = logPath;
        }

        #endregion

        #region 启动和停止

        /// <summary>
        /// Whether LogPlat, started here, is running.
        /// </summary>
        public bool IsLogPlatRunning
        {
            get { return this._logPlatProcess != null && !this._logPlatProcess.HasExited; }
        }

        /// <summary>
        /// Starts LogPlat unless it runs already, given each screen's name and play log folder;
        /// false when its program is missing or cannot be started.
        /// </summary>
        public bool StartLogPlat()
        {
            if (this.IsLogPlatRunning)
                return true;
            if (string.IsNullOrEmpty(this._logPlatPath) || !File.Exists(this._logPlatPath))
                return false;
            try
            {
                StringBuilder arguments = new StringBuilder();
                for (int i = 0; i < this._screenNames.Count; i++)
                {
                    arguments.AppendFormat("\"{0}\" \"{1}\" ", this._screenNames[i], this._screenLogPaths[i]);
                }
                ProcessStartInfo info = new ProcessStartInfo(this._logPlatPath, arguments.ToString());
                info.WorkingDirectory = Path.GetDirectoryName(Path.GetFullPath(this._logPlatPath));
                this._logPlatProcess = Process.Start(info);
                return this._logPlatProcess != null;
            }
            catch (Exception)
            {
                this._logPlatProcess = null;
                return false;
            }
        }

        /// <summary>
        /// Ends LogPlat if it was started here.
        /// </summary>
        public void StopLogPlat()
        {
            if (this._logPlatProcess == null)
                return;
            try
            {
                if (!this._logPlatProcess.HasExited)
                    this._logPlatProcess.Kill();
            }
            catch (InvalidOperationException)
            {
                // ended meanwhile
            }
            this._logPlatProcess.Dispose();
            this._logPlatProcess = null;
        }

        #endregion
    }
}
