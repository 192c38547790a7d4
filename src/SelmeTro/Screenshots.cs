/*
 * Grabs a picture of one window at a fixed rate on a thread-pool timer and raises
 * BmploadCompletedEvent for each frame, or, when detection is on, only for frames that are not
 * black. BeginPrintScreen creates the timer, EndPrintScreen and Dispose drop it, and
 * ScreenShotFrameRate retimes a running timer. Each tick holds the shared _captureLock only long
 * enough to check state and set _bPrinting, then captures outside the lock. Capture either asks a
 * DisplayForm to render itself or copies pixels from the window or the screen. Derived classes
 * hook in through IsCaptureNeeded, OnFrameCaptured and CapturePeriod.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using SelmeTro.UI;

namespace SelmeTro
{
    /// <summary>
    /// 截取窗口画面的方式
    /// </summary>
    public enum CaptureType
    {
        /// <summary>
        /// 从窗口内部画出画面(窗口被遮住或隐藏时也可以)
        /// </summary>
        InnerCapture,
        /// <summary>
        /// 从屏幕上复制窗口所在的区域
        /// </summary>
        OuterCapture
    }

    /// <summary>
    /// 截屏：按ScreenShotFrameRate的帧率截取窗口的画面。每截好一帧引发BmploadCompletedEvent；
    /// DetectBmpIsBlack为true时只在截到不是黑屏的一帧时引发(用来知道媒体已经显示出来)。
    /// </summary>
    public class Screenshots : IDisposable
    {
        #region 事件

        public delegate void BmploadCompletedDelegate();

        public event BmploadCompletedDelegate BmploadCompletedEvent;

        #endregion

        #region 字段

        // 每个颜色分量都不超过此值的像素算作黑
        private const int BLACK_LEVEL = 16;

        private readonly object _captureLock = new object();
        private Control _captureWindow;
        private CaptureType _captureType = CaptureType.InnerCapture;
        private int _screenShotFrameRate = 30;
        private bool _bDetectBmpIsBlack;
        private object _tag;
        private System.Threading.Timer _timer;
        private bool _bPrinting;
        private bool _bDisposed;

        #endregion

        #region 构造函数

        /// <summary>
        /// 截取captureWindow的画面
        /// </summary>
        public Screenshots(Control captureWindow)
        {
            this._captureWindow = captureWindow;
        }

        protected Screenshots()
        {
        }

        #endregion

        #region 属性

        /// <summary>
        /// 被截取的窗口
        /// </summary>
        protected Control CaptureWindow
        {
            get { return this._captureWindow; }
            set { this._captureWindow = value; }
        }

        public CaptureType CaptureType
        {
            get { return this._captureType; }
            set { this._captureType = value; }
        }

        /// <summary>
        /// 截屏的帧率(每秒帧数，主窗口给的是发送卡的帧率)
        /// </summary>
        public int ScreenShotFrameRate
        {
            get { return this._screenShotFrameRate; }
            set
            {
                // Clamped to at least 1 so CapturePeriod never divides by zero; 0 or -5 become 1,
                // which gives a 1000 ms period.
                this._screenShotFrameRate = Math.Max(1, value);
                lock (this._captureLock)
                {
                    if (this._timer != null)
                    {
                        // Retimes a running timer in place; the lock keeps this from racing
                        // EndPrintScreen while it disposes that timer.
                        this._timer.Change(this.CapturePeriod, this.CapturePeriod);
                    }
                }
            }
        }

        /// <summary>
        /// 两次截屏之间的毫秒数
        /// </summary>
        protected virtual int CapturePeriod
        {
            // Integer division: 30 fps gives 33 ms and 60 fps gives 16 ms; above 1000 fps the
            // quotient is 0 and is raised to 1 ms.
            get { return Math.Max(1, 1000 / this._screenShotFrameRate); }
        }

        /// <summary>
        /// 为true时，截到不是黑屏的一帧才引发BmploadCompletedEvent
        /// </summary>
        public bool DetectBmpIsBlack
        {
            get { return this._bDetectBmpIsBlack; }
            set { this._bDetectBmpIsBlack = value; }
        }

        /// <summary>
        /// 使用者附带的数据
        /// </summary>
        public object Tag
        {
            get { return this._tag; }
            set { this._tag = value; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 开始截屏
        /// </summary>
        public void BeginPrintScreen()
        {
            lock (this._captureLock)
            {
                // A second call while running, or any call after Dispose, does nothing, so at most
                // one timer exists.
                if (this._bDisposed || this._timer != null)
                {
                    return;
                }
                // A due time of 0 makes the first tick fire at once.
                this._timer = new System.Threading.Timer(this.OnTimer, null, 0, this.CapturePeriod);
            }
        }

        /// <summary>
        /// 停止截屏
        /// </summary>
        public void EndPrintScreen()
        {
            lock (this._captureLock)
            {
                if (this._timer != null)
                {
                    // A tick already past its checks can still finish its frame after this
                    // returns; ticks that start later see _timer null and return.
                    this._timer.Dispose();
                    this._timer = null;
                }
            }
        }

        public void Dispose()
        {
            this.EndPrintScreen();
            lock (this._captureLock)
            {
                // Set under the lock so a concurrent BeginPrintScreen cannot start a new timer
                // after disposal.
                this._bDisposed = true;
            }
            this.Dispose(true);
        }

        #endregion

        #region 截屏

        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>
        /// 是否截取这一帧(派生类可在没有播放时跳过)
        /// </summary>
        protected virtual bool IsCaptureNeeded()
        {
            return true;
        }

        /// <summary>
        /// 截好一帧(frame由调用者释放)
        /// </summary>
        protected virtual void OnFrameCaptured(Bitmap frame)
        {
        }

        private void OnTimer(object state)
        {
            // 上一帧还没处理完时跳过这一帧
            if (!Monitor.TryEnter(this._captureLock))
            {
                return;
            }
            try
            {
                // _bPrinting guards the whole capture, which runs outside the lock, so a tick
                // arriving mid-capture returns here.
                if (this._timer == null || this._bPrinting || this._captureWindow == null || !this.IsCaptureNeeded())
                {
                    return;
                }
                this._bPrinting = true;
            }
            finally
            {
                Monitor.Exit(this._captureLock);
            }

            try
            {
                // The frame is disposed right after the event, so OnFrameCaptured must copy
                // anything it wants to keep.
                using (Bitmap frame = this.Capture())
                {
                    if (frame == null)
                    {
                        return;
                    }
                    this.OnFrameCaptured(frame);
                    // The event carries no frame, only the news that one was taken; with detection
                    // on, frames judged black are skipped.
                    if (!this._bDetectBmpIsBlack || !IsBlack(frame))
                    {
                        BmploadCompletedDelegate handler = this.BmploadCompletedEvent;
                        if (handler != null)
                        {
                            handler();
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // A failed frame is only traced; the timer keeps running and the next tick tries
                // again.
                System.Diagnostics.Trace.WriteLine("Screenshots: " + ex.Message);
            }
            finally
            {
                // Cleared in finally so a throwing capture never blocks later ticks for good.
                this._bPrinting = false;
            }
        }

        private Bitmap Capture()
        {
            Control window = this._captureWindow;
            if (window.IsDisposed)
            {
                return null;
            }
            DisplayForm display = window as DisplayForm;
            // A DisplayForm renders its own layers through CaptureFrame, so inner capture of it
            // still works when the window is covered.
            if (this._captureType == CaptureType.InnerCapture && display != null)
            {
                return display.CaptureFrame();
            }
            // A Form is taken with its border and title bar; any other control only by its client
            // area, converted to screen coordinates.
            Rectangle bounds = window is Form ? window.Bounds : window.RectangleToScreen(window.ClientRectangle);
            if (bounds.Width <= 0 || bounds.Height <= 0)
            {
                return null;
            }
            Bitmap bmp = new Bitmap(bounds.Width, bounds.Height);
            if (this._captureType == CaptureType.OuterCapture)
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(bounds.Location, Point.Empty, bounds.Size);
                }
            }
            else
            {
                window.DrawToBitmap(bmp, new Rectangle(Point.Empty, bounds.Size));
            }
            return bmp;
        }

        /// <summary>
        /// 画面是否全黑(按网格取样)
        /// </summary>
        private static bool IsBlack(Bitmap frame)
        {
            // Samples a grid of about 64 by 64: a 1920x1080 frame gives steps 30 and 16, checking
            // 64x68 pixels; frames under 64 wide are scanned at every pixel.
            int stepX = Math.Max(1, frame.Width / 64);
            int stepY = Math.Max(1, frame.Height / 64);
            for (int y = 0; y < frame.Height; y += stepY)
            {
                for (int x = 0; x < frame.Width; x += stepX)
                {
                    Color c = frame.GetPixel(x, y);
                    // One sampled pixel with any colour channel above 16 makes the frame not
                    // black; alpha is ignored.
                    if (c.R > BLACK_LEVEL || c.G > BLACK_LEVEL || c.B > BLACK_LEVEL)
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        #endregion
    }
}
