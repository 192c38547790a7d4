/*
 * Starts the application. It installs handlers that pass unhandled exceptions to the main form and
 * loads the configuration, falling back to defaults. It then shows a starting form while FormMain
 * is built and closes that form once the main form is first shown. Any command-line arguments go
 * to the FormMain(string[]) constructor.
 */
using System;
using System.Drawing;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace GallaRex
{
    static class Program
    {
        /// <summary>
        /// 启动画面的图片
        /// </summary>
        private static readonly string STARTINGPIC_PATH = Application.StartupPath + "\\Resource\\main.jpg";

        private static FormMain _mainForm;

        /// <summary>
        /// 应用程序的主入口点。启动参数见 FormMain(string[]): rst, dogrst, prst, dogprst, timerst,
        /// mrst, pst&lt;语言&gt;, 或要打开的播放方案文件。
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);
            // The exception mode must be set before the first window is created.
            Application.SetUnhandledExceptionMode(UnhandledExceptionMode.CatchException);
            // The handlers are attached before any form exists. Until _mainForm is assigned, they
            // have nowhere to report and the exception is dropped.
            Application.ThreadException += new ThreadExceptionEventHandler(Application_ThreadException);
            AppDomain.CurrentDomain.UnhandledException += new UnhandledExceptionEventHandler(CurrentDomain_UnhandledException);

            // 读入配置(主文件或备份文件), 都不能读入时使用默认配置
            if (!SysConfig.LoadInfo())
            {
                SysConfig.LoadDefault();
            }

            StartingForm startingForm = new StartingForm(Control.DefaultFont);
            if (File.Exists(STARTINGPIC_PATH))
            {
                // The file is read through a stream, which takes the same paths as File.Exists.
                using (FileStream fs = File.OpenRead(STARTINGPIC_PATH))
                using (Image img = Image.FromStream(fs))
                {
                    startingForm.StartingImg = img;
                }
            }
            // Refresh paints the starting form at once, because the message loop does not run
            // until Application.Run and FormMain is built before then.
            startingForm.Show();
            startingForm.Refresh();

            _mainForm = (args != null && args.Length > 0) ? new FormMain(args) : new FormMain();
            // The starting form stays up while FormMain is being built and is closed and disposed
            // in the main form's Shown handler.
            _mainForm.Shown += delegate
            {
                startingForm.Close();
                startingForm.Dispose();
            };

            Application.Run(_mainForm);
        }

        /// <summary>
        /// 界面线程中未处理的异常
        /// </summary>
        static void Application_ThreadException(object sender, ThreadExceptionEventArgs e)
        {
            if (_mainForm != null)
            {
                _mainForm.UIException(sender, e.Exception, e.Exception.ToString());
            }
        }

        /// <summary>
        /// 其他线程中未处理的异常
        /// </summary>
        static void CurrentDomain_UnhandledException(object sender, UnhandledExceptionEventArgs e)
        {
            Exception ex = e.ExceptionObject as Exception;
            if (_mainForm != null)
            {
                // ExceptionObject need not be an Exception, so its string form is used when the
                // cast gives null.
                _mainForm.NonUIException(sender, ex, ex != null ? ex.ToString() : Convert.ToString(e.ExceptionObject));
            }
        }
    }
}
