/*
 * Borderless window that paints a composed picture: black, then either the kept last frame or,
 * when no full-window layer is attached, the tiled background image, then every attached
 * IScreenLayer by LayerOrder. Players attach and detach layers from any thread: _layerLock guards
 * the list and _renderLock guards _lastFrame and drawing. OnPaint and CaptureFrame share
 * RenderFrame, so captures match the screen. Layer changes post a redraw to the UI thread and, in
 * AutoChoose mode, update TopMost. Mouse handlers move the window, resize it from the bottom-right
 * corner and toggle the border, reporting finished drags through ScreenRegionChanged.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;

namespace SelmeTro.UI
{
    /// <summary>
    /// 显示窗口(LED屏所映射的无边框窗口)。它画出其上播放器给出的内容：各播放层、背景图，
    /// 停止后的最后一帧或黑屏。用户可用鼠标移动窗口、从右下角改变大小(未锁定时)，双击切换边框。
    /// </summary>
    public partial class DisplayForm : Form
    {
        #region 常量

        /// <summary>
        /// 显示窗口的最小宽度
        /// </summary>
        public const int MIN_SCREEN_WIDTH = 16;

        /// <summary>
        /// 显示窗口的最小高度
        /// </summary>
        public const int MIN_SCREEN_HEIGHT = 16;

        /// <summary>
        /// 右下角可拖动改变大小的范围(像素)
        /// </summary>
        private const int RESIZE_GRIP = 10;

        #endregion

        #region 事件

        /// <summary>
        /// 用户用鼠标移动或改变了窗口的区域
        /// </summary>
        public event RegionChangedEventHandler ScreenRegionChanged;

        /// <summary>
        /// 编辑模式下在窗口上按下鼠标
        /// </summary>
        public event MouseEventHandler ScreenEditMouseDownEvent;

        /// <summary>
        /// 窗口的边框类型改变
        /// </summary>
        public event EventHandler WindowBorderStyleChangedEvent;

        #endregion

        #region 字段

        /// <summary>
        /// Guards _layers only, and is never held while drawing, so layers can be attached while a
        /// frame renders.
        /// </summary>
        private readonly object _layerLock = new object();
        /// <summary>
        /// Guards _lastFrame and serializes RenderFrame, so UI and capture threads never draw at
        /// once and the kept frame is not disposed mid-draw.
        /// </summary>
        private readonly object _renderLock = new object();
        /// <summary>
        /// Attached layers in attach order; AttachLayer rejects duplicates, and draw order comes
        /// from sorting a copy.
        /// </summary>
        private readonly List<IScreenLayer> _layers = new List<IScreenLayer>();

        private int _screenNo;
        private Image _normalTileBackImage;
        private WindowBorderType _wndBorderType = WindowBorderType.None;
        private TopMostType _topmostType = TopMostType.UnDefine;
        private ScreenModeType _screenMode = ScreenModeType.NormalMode;
        private bool _bLockScreenMode;
        private bool _bKeepLastFrameAfterStop;
        private bool _bCyclePreview;
        private bool _bMouseCanChangeLocation = true;
        private bool _bMouseCanChangeSize = true;

        // 停止后保留的最后一帧(没有则为黑屏)
        private Bitmap _lastFrame;

        // 进入全屏前的区域
        private Rectangle _boundsBeforeFullScreen = Rectangle.Empty;

        // 播放属性(新建在此窗口上的播放器以此为初值)
        private bool _bDrawEffectVerticalSync;
        private bool _bVideoPreventStuck;
        private bool _bDShowRenderInNormalMode;

        // 鼠标拖动
        private bool _bMoving;
        /// <summary>
        /// At most one of _bMoving and _bResizing is true; OnMouseDown sets them and OnMouseUp
        /// clears them.
        /// </summary>
        private bool _bResizing;
        /// <summary>
        /// Screen coordinates, so offsets stay correct even as the window moves under the mouse.
        /// </summary>
        private Point _mouseDownScreenPoint;
        private Rectangle _boundsAtMouseDown;

        #endregion

        #region 构造函数

        public DisplayForm()
        {
            InitializeComponent();
            // UserPaint with AllPaintingInWmPaint and an empty OnPaintBackground leaves all
            // painting to RenderFrame; ResizeRedraw repaints on every size change.
            this.SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.UserPaint
                | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw, true);
            // Same floor as the mouse resize clamp.
            this.MinimumSize = new Size(MIN_SCREEN_WIDTH, MIN_SCREEN_HEIGHT);
        }

        #endregion

        #region 属性

        /// <summary>
        /// 显示屏序号(从1开始)
        /// </summary>
        public int ScreenNo
        {
            get { return this._screenNo; }
            set { this._screenNo = value; }
        }

        /// <summary>
        /// 编辑模式下平铺的布局背景图
        /// </summary>
        public Image NormalTileBackImage
        {
            get { return this._normalTileBackImage; }
            set
            {
                this._normalTileBackImage = value;
                // In other modes the image is only stored; EnterScreenMode(NormalMode) applies it
                // later.
                if (this._screenMode == ScreenModeType.NormalMode)
                {
                    this.BackgroundImage = value;
                }
            }
        }

        /// <summary>
        /// 边框类型；改变时引发WindowBorderStyleChangedEvent
        /// </summary>
        public WindowBorderType WndBorderType
        {
            get { return this._wndBorderType; }
            set
            {
                // Setting the current value raises no event.
                if (this._wndBorderType == value)
                {
                    return;
                }
                this._wndBorderType = value;
                // Only Border gives a frame; every other value makes the form borderless.
                this.FormBorderStyle = value == WindowBorderType.Border ? FormBorderStyle.FixedSingle : FormBorderStyle.None;
                EventHandler handler = this.WindowBorderStyleChangedEvent;
                if (handler != null)
                {
                    handler(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// 置顶方式：总是置顶、从不置顶、播放时置顶(AutoChoose)、置底
        /// </summary>
        public TopMostType TopmostType
        {
            get { return this._topmostType; }
            set
            {
                this._topmostType = value;
                // For BottomMost, ApplyTopMost clears TopMost, and SendToBack then lowers the
                // window once, when the value is set.
                this.ApplyTopMost();
                if (value == TopMostType.BottomMost)
                {
                    this.SendToBack();
                }
            }
        }

        /// <summary>
        /// 锁定当前的模式：锁定时EnterScreenMode不起作用，窗口也不能被鼠标移动或改变大小
        /// </summary>
        public bool IsLockScreenMode
        {
            get { return this._bLockScreenMode; }
            set { this._bLockScreenMode = value; }
        }

        /// <summary>
        /// 停止播放后保留最后一帧(否则黑屏)
        /// </summary>
        public bool IsKeepLastFrameAfterStop
        {
            get { return this._bKeepLastFrameAfterStop; }
            set { this._bKeepLastFrameAfterStop = value; }
        }

        /// <summary>
        /// 预览时循环播放
        /// </summary>
        public bool IsCyclePreview
        {
            get { return this._bCyclePreview; }
            set { this._bCyclePreview = value; }
        }

        /// <summary>
        /// 允许用鼠标移动窗口
        /// </summary>
        public bool IsMouseCanChangeLoation
        {
            get { return this._bMouseCanChangeLocation; }
            set { this._bMouseCanChangeLocation = value; }
        }

        /// <summary>
        /// 允许用鼠标改变窗口大小
        /// </summary>
        public bool IsMouseCanChangeSize
        {
            get { return this._bMouseCanChangeSize; }
            set { this._bMouseCanChangeSize = value; }
        }

        internal bool IsDrawEffectVerticalSync
        {
            get { return this._bDrawEffectVerticalSync; }
        }

        internal bool IsVideoPreventStuck
        {
            get { return this._bVideoPreventStuck; }
        }

        internal bool IsDShowRenderInNormalMode
        {
            get { return this._bDShowRenderInNormalMode; }
        }

        #endregion

        #region 公共方法

        /// <summary>
        /// 设置播放属性：特效垂直同步、视频防卡、常规模式下用DShow渲染
        /// </summary>
        public void SetPreviewProperty(bool isDrawEffectVerticalSync, bool isVideoPreventStuck, bool isDShowRenderInNormalMode)
        {
            this._bDrawEffectVerticalSync = isDrawEffectVerticalSync;
            this._bVideoPreventStuck = isVideoPreventStuck;
            this._bDShowRenderInNormalMode = isDShowRenderInNormalMode;
        }

        /// <summary>
        /// 进入一种模式；IsLockScreenMode为true时不起作用
        /// </summary>
        public void EnterScreenMode(ScreenModeType mode)
        {
            // From another thread after the handle exists, the call is re-run synchronously on the
            // UI thread; before the handle exists it runs on the caller's thread.
            if (this.IsHandleCreated && this.InvokeRequired)
            {
                this.Invoke(new Action<ScreenModeType>(this.EnterScreenMode), mode);
                return;
            }
            if (this._bLockScreenMode || this.IsDisposed)
            {
                return;
            }

            // Leaving full screen restores the bounds saved on entry, unless none were saved.
            if (this._screenMode == ScreenModeType.FullScreenMode && mode != ScreenModeType.FullScreenMode
                && !this._boundsBeforeFullScreen.IsEmpty)
            {
                this.Bounds = this._boundsBeforeFullScreen;
                this._boundsBeforeFullScreen = Rectangle.Empty;
            }

            switch (mode)
            {
                case ScreenModeType.NormalMode:
                    this.BackgroundImage = this._normalTileBackImage;
                    this.BackgroundImageLayout = ImageLayout.Tile;
                    // Dropping the kept frame lets the layout background show again.
                    this.ClearLastFrame();
                    break;
                case ScreenModeType.FullScreenMode:
                    // Entering full screen again while already in it keeps the first saved bounds
                    // rather than saving the full-screen ones.
                    if (this._screenMode != ScreenModeType.FullScreenMode)
                    {
                        this._boundsBeforeFullScreen = this.Bounds;
                    }
                    this.BackgroundImage = null;
                    // Covers the whole monitor that Screen.FromControl picks for this window.
                    this.Bounds = Screen.FromControl(this).Bounds;
                    break;
                default:
                    // Other modes drop the background image, so only black or a kept frame lies
                    // under the layers.
                    this.BackgroundImage = null;
                    break;
            }
            this._screenMode = mode;
            this.RequestRedraw();
        }

        #endregion

        #region 播放层(供播放器使用)

        /// <summary>
        /// 加入一个播放层；覆盖整个窗口的层清除停止后保留的最后一帧
        /// </summary>
        internal void AttachLayer(IScreenLayer layer)
        {
            lock (this._layerLock)
            {
                // Attaching the same layer twice is ignored and causes no redraw.
                if (this._layers.Contains(layer))
                {
                    return;
                }
                this._layers.Add(layer);
            }
            // A full-window layer covers everything, so any frame kept from the last stop is
            // discarded.
            if (layer.IsFullScreenLayer)
            {
                this.ClearLastFrame();
            }
            this.OnLayersChanged();
        }

        /// <summary>
        /// 移除一个停止了的播放层。覆盖整个窗口的层停止时，按IsKeepLastFrameAfterStop保留
        /// 最后一帧或者黑屏。
        /// </summary>
        internal void DetachLayer(IScreenLayer layer)
        {
            lock (this._layerLock)
            {
                if (!this._layers.Contains(layer))
                {
                    return;
                }
            }
            if (layer.IsFullScreenLayer)
            {
                // Taken while the layer is still in the list, so the snapshot includes its last
                // picture; null keeps nothing, and RenderFrame falls back to the background image
                // or black.
                Bitmap lastFrame = this._bKeepLastFrameAfterStop ? this.CaptureFrame() : null;
                lock (this._renderLock)
                {
                    if (this._lastFrame != null)
                    {
                        this._lastFrame.Dispose();
                    }
                    // The old kept frame is disposed under the render lock, so no paint is drawing
                    // it at that moment.
                    this._lastFrame = lastFrame;
                }
            }
            lock (this._layerLock)
            {
                // Removed only after the snapshot; if another thread removed it between the two
                // locks, Remove does nothing.
                this._layers.Remove(layer);
            }
            this.OnLayersChanged();
        }

        /// <summary>
        /// 请求重画(可在任意线程调用)
        /// </summary>
        internal void RequestRedraw()
        {
            // Requests made before the handle exists or after disposal are dropped.
            if (!this.IsHandleCreated || this.IsDisposed)
            {
                return;
            }
            try
            {
                // BeginInvoke lets any thread ask without waiting for the UI thread; the paint
                // itself happens later in OnPaint.
                this.BeginInvoke(new MethodInvoker(this.Invalidate));
            }
            catch (InvalidOperationException)
            {
                // 窗口正在关闭
            }
        }

        /// <summary>
        /// 窗口当前的画面(与屏幕上显示的相同)；可在任意线程调用
        /// </summary>
        internal Bitmap CaptureFrame()
        {
            // Renders off screen instead of reading screen pixels, so covered windows still yield
            // their content; an empty client area gives a 1x1 bitmap, which the caller must
            // dispose.
            Size size = this.ClientSize;
            Bitmap bmp = new Bitmap(Math.Max(1, size.Width), Math.Max(1, size.Height));
            using (Graphics g = Graphics.FromImage(bmp))
            {
                this.RenderFrame(g, new Rectangle(Point.Empty, bmp.Size));
            }
            return bmp;
        }

        /// <summary>
        /// 把当前画面画到bounds上：黑底，停止后的最后一帧或(没有整窗播放时)背景图，再按次序叠加各层
        /// </summary>
        internal void RenderFrame(Graphics g, Rectangle bounds)
        {
            List<IScreenLayer> layers;
            lock (this._layerLock)
            {
                // Copying under _layerLock lets layers attach or detach during drawing without
                // changing the list being enumerated.
                layers = new List<IScreenLayer>(this._layers);
            }
            // Lower LayerOrder draws first and ends up underneath; List.Sort is not stable, so
            // equal orders may draw in either order.
            layers.Sort(delegate (IScreenLayer a, IScreenLayer b) { return a.LayerOrder.CompareTo(b.LayerOrder); });

            lock (this._renderLock)
            {
                g.Clear(Color.Black);
                // A full-window layer hides the background image, but a kept last frame is still
                // drawn beneath all layers.
                bool hasFullScreenLayer = layers.Exists(delegate (IScreenLayer l) { return l.IsFullScreenLayer; });
                if (this._lastFrame != null)
                {
                    // Stretched to bounds, so the kept frame fills the window even after a resize.
                    g.DrawImage(this._lastFrame, bounds);
                }
                else if (!hasFullScreenLayer)
                {
                    Image backImage = this.BackgroundImage;
                    if (backImage != null)
                    {
                        using (TextureBrush brush = new TextureBrush(backImage, WrapMode.Tile))
                        {
                            // Shifts the tile origin to the corner of bounds so tiling starts
                            // there when bounds is offset.
                            brush.TranslateTransform(bounds.X, bounds.Y);
                            g.FillRectangle(brush, bounds);
                        }
                    }
                }
                foreach (IScreenLayer layer in layers)
                {
                    // Each layer's transform, clip and similar settings are undone before the next
                    // layer draws, even if DrawLayer throws.
                    GraphicsState state = g.Save();
                    try
                    {
                        layer.DrawLayer(g, bounds);
                    }
                    finally
                    {
                        g.Restore(state);
                    }
                }
            }
        }

        #endregion

        #region 私有方法

        private void ClearLastFrame()
        {
            lock (this._renderLock)
            {
                if (this._lastFrame != null)
                {
                    this._lastFrame.Dispose();
                    this._lastFrame = null;
                }
            }
        }

        private void OnLayersChanged()
        {
            this.RequestRedraw();
            // Only AutoChoose depends on the layers; other modes keep the TopMost already set.
            if (this._topmostType == TopMostType.AutoChoose)
            {
                // From other threads the update is posted to the UI thread; the exception from a
                // closing form is ignored.
                if (this.IsHandleCreated && this.InvokeRequired)
                {
                    try
                    {
                        this.BeginInvoke(new MethodInvoker(this.ApplyTopMost));
                    }
                    catch (InvalidOperationException)
                    {
                    }
                }
                else
                {
                    this.ApplyTopMost();
                }
            }
        }

        /// <summary>
        /// 按置顶方式设置TopMost；AutoChoose在有层播放时置顶
        /// </summary>
        private void ApplyTopMost()
        {
            if (this.IsDisposed)
            {
                return;
            }
            switch (this._topmostType)
            {
                case TopMostType.Topmost:
                    this.TopMost = true;
                    break;
                case TopMostType.NeverTopmost:
                case TopMostType.BottomMost:
                    this.TopMost = false;
                    break;
                case TopMostType.AutoChoose:
                    bool playing;
                    lock (this._layerLock)
                    {
                        // The window stays on top while any attached layer reports playing and
                        // drops back once none does.
                        playing = this._layers.Exists(delegate (IScreenLayer l) { return l.IsLayerPlaying; });
                    }
                    this.TopMost = playing;
                    break;
            }
        }

        #endregion

        #region 绘制与鼠标

        /// <summary>
        /// Leaving the base call out keeps the back color from being filled before OnPaint draws.
        /// </summary>
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // 整个画面在OnPaint里画
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            this.RenderFrame(e.Graphics, this.ClientRectangle);
            base.OnPaint(e);
        }

        private bool IsInResizeGrip(Point clientPoint)
        {
            // True in the last 10 pixels of both width and height; with a 320x240 client, X ≥ 310
            // and Y ≥ 230.
            return clientPoint.X >= this.ClientSize.Width - RESIZE_GRIP && clientPoint.Y >= this.ClientSize.Height - RESIZE_GRIP;
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Edit listeners get every button in normal mode, before the lock and drag checks.
            if (this._screenMode == ScreenModeType.NormalMode)
            {
                MouseEventHandler handler = this.ScreenEditMouseDownEvent;
                if (handler != null)
                {
                    handler(this, e);
                }
            }
            if (e.Button != MouseButtons.Left || this._bLockScreenMode)
            {
                return;
            }
            // Start point and bounds are kept so OnMouseMove applies the total offset from the
            // press.
            this._mouseDownScreenPoint = this.PointToScreen(e.Location);
            this._boundsAtMouseDown = this.Bounds;
            // The grip takes priority; with resizing disallowed, a press in the grip moves the
            // window instead.
            this._bResizing = this._bMouseCanChangeSize && this.IsInResizeGrip(e.Location);
            this._bMoving = !this._bResizing && this._bMouseCanChangeLocation;
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (!this._bMoving && !this._bResizing)
            {
                // With no drag in progress, only the cursor shows whether the corner grip can be
                // used.
                bool canResize = this._bMouseCanChangeSize && !this._bLockScreenMode;
                this.Cursor = canResize && this.IsInResizeGrip(e.Location) ? Cursors.SizeNWSE : Cursors.Default;
                return;
            }
            Point screenPoint = this.PointToScreen(e.Location);
            // A press at (100,100) and a move to (130,90) give dx 30 and dy -10, placing the
            // window 30 right and 10 up from its start.
            int dx = screenPoint.X - this._mouseDownScreenPoint.X;
            int dy = screenPoint.Y - this._mouseDownScreenPoint.Y;
            if (this._bMoving)
            {
                this.Location = new Point(this._boundsAtMouseDown.X + dx, this._boundsAtMouseDown.Y + dy);
            }
            else
            {
                // The top-left stays fixed and the size is clamped to 16x16; width 100 with dx -90
                // gives 16, not 10.
                this.Size = new Size(Math.Max(MIN_SCREEN_WIDTH, this._boundsAtMouseDown.Width + dx),
                    Math.Max(MIN_SCREEN_HEIGHT, this._boundsAtMouseDown.Height + dy));
            }
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Computed before the flags are cleared; a drag that ends where it began raises no
            // event.
            bool changed = (this._bMoving || this._bResizing) && this.Bounds != this._boundsAtMouseDown;
            this._bMoving = false;
            this._bResizing = false;
            base.OnMouseUp(e);
            if (changed)
            {
                RegionChangedEventHandler handler = this.ScreenRegionChanged;
                if (handler != null)
                {
                    // The args carry no bounds; listeners read the form's Bounds.
                    handler(this, new RegionChangedEventArgs());
                }
            }
        }

        protected override void OnMouseDoubleClick(MouseEventArgs e)
        {
            base.OnMouseDoubleClick(e);
            // Border toggling works only in normal mode on an unlocked window.
            if (e.Button == MouseButtons.Left && !this._bLockScreenMode && this._screenMode == ScreenModeType.NormalMode)
            {
                this.WndBorderType = this._wndBorderType == WindowBorderType.None ? WindowBorderType.Border : WindowBorderType.None;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                // Frees the kept frame's bitmap; layers are not disposed here.
                this.ClearLastFrame();
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
