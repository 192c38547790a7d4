/*
 * Plays one media item inside a window region. Start loads the item once. Pictures and web images
 * become an in-memory bitmap, text media become a string, and anything else goes to a
 * MediaRenderer, including images that failed to load. Draw then paints whichever of bitmap, text
 * or renderer exists, checked in that order. Every instance method takes the same lock, so
 * loading, drawing, pausing and disposal never overlap. The static options are shared by all
 * players and are read at draw time.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.IO;
using System.Windows.Forms;
using Nova.MediaItem;
using Nova.Render;

namespace Nova.Players
{
    /// <summary>
    /// 轮播(走马灯)的绘制方式
    /// </summary>
    public enum DrawMerryGoRoundType
    {
        Null,
        Desktop,
        OpenAeroD3D,
        AeroMode
    }

    /// <summary>
    /// 图片滚动的绘制方式
    /// </summary>
    public enum PictureDrawType
    {
        DrawToDispBuf,
        DrawToRBuffer
    }

    /// <summary>
    /// 媒体播放器：在播放窗口的区域里播放一个媒体。图片与文本用GDI+画出；视频、Flash、音频、
    /// 数据库和网络上的媒体交给渲染器(Nova.Render.MediaRenderer)。静态的绘制选项对所有播放器生效。
    /// </summary>
    public partial class MediaItemPlayer : IDisposable
    {
        #region 静态绘制选项

        public static DrawMerryGoRoundType DrawMerryGoRoundTpe = DrawMerryGoRoundType.Null;

        public static PictureDrawType PictureScrollDrawType = PictureDrawType.DrawToDispBuf;

        /// <summary>
        /// 图片平滑
        /// </summary>
        public static bool IsSmoothing = true;

        /// <summary>
        /// 天气媒体的语言
        /// </summary>
        public static string WeatherLang = "zh-CN";

        /// <summary>
        /// 温度以华氏度显示
        /// </summary>
        public static bool IsFahrenheitTemperature = false;

        #endregion

        #region 字段

        /// <summary>
        /// May be null; Load then creates nothing and Draw paints nothing.
        /// </summary>
        private readonly IMedia _media;
        /// <summary>
        /// Guards the image, text and renderer fields so one thread cannot draw while another
        /// starts or disposes the player.
        /// </summary>
        private readonly object _drawLock = new object();
        private Image _image;
        private string _text;
        private MediaRenderer _renderer;
        /// <summary>
        /// Set after the first Load so a later Start(position) reseeks without reading the file
        /// again.
        /// </summary>
        private bool _bLoaded;

        #endregion

        #region 构造函数

        internal MediaItemPlayer(IMedia media)
        {
            this._media = media;
        }

        #endregion

        #region 属性

        internal IMedia Media
        {
            get { return this._media; }
        }

        /// <summary>
        /// 媒体的播放时长
        /// </summary>
        internal TimeSpan Duration
        {
            // Read from the media on each access, so it follows later PlayDuration edits; media
            // that is not a BasicMedia gives zero.
            get { return GetMediaDuration(this._media); }
        }

        #endregion

        #region 播放控制

        /// <summary>
        /// 从position处开始播放(载入图片或文本，或打开渲染器)
        /// </summary>
        internal void Start(TimeSpan position)
        {
            lock (this._drawLock)
            {
                if (!this._bLoaded)
                {
                    this.Load();
                    this._bLoaded = true;
                }
                if (this._renderer != null)
                {
                    // Images and text have no timeline, so position matters only for
                    // renderer-backed media.
                    this._renderer.Play(position);
                }
            }
        }

        /// <summary>
        /// Pause and Resume affect only renderer-backed media; still images and text ignore them.
        /// </summary>
        internal void Pause()
        {
            lock (this._drawLock)
            {
                if (this._renderer != null)
                {
                    this._renderer.Pause();
                }
            }
        }

        internal void Resume()
        {
            lock (this._drawLock)
            {
                if (this._renderer != null)
                {
                    this._renderer.Resume();
                }
            }
        }

        /// <summary>
        /// 把媒体画到窗口区域rect上
        /// </summary>
        internal void Draw(Graphics g, Rectangle rect)
        {
            lock (this._drawLock)
            {
                if (this._image != null)
                {
                    // Set on every draw because IsSmoothing is static and may change between
                    // frames.
                    g.InterpolationMode = IsSmoothing ? InterpolationMode.HighQualityBicubic : InterpolationMode.NearestNeighbor;
                    g.DrawImage(this._image, rect);
                }
                else if (this._text != null)
                {
                    DrawText(g, this._text, rect);
                }
                else if (this._renderer != null)
                {
                    this._renderer.Draw(g, rect);
                }
            }
        }

        /// <summary>
        /// Releases the bitmap and renderer and nulls them, so later Draw calls paint nothing and a
        /// second Dispose does nothing. _bLoaded stays true, so Start after Dispose does not
        /// reload.
        /// </summary>
        public void Dispose()
        {
            lock (this._drawLock)
            {
                if (this._image != null)
                {
                    this._image.Dispose();
                    this._image = null;
                }
                if (this._renderer != null)
                {
                    this._renderer.Dispose();
                    this._renderer = null;
                }
            }
        }

        #endregion

        #region 辅助

        /// <summary>
        /// 媒体的名称
        /// </summary>
        internal static string GetMediaName(IMedia media)
        {
            BasicMedia basic = media as BasicMedia;
            // Null media, media that is not a BasicMedia, or a null Name all give an empty string,
            // so callers never get null.
            return basic == null || basic.Name == null ? "" : basic.Name;
        }

        /// <summary>
        /// 媒体的播放时长
        /// </summary>
        internal static TimeSpan GetMediaDuration(IMedia media)
        {
            BasicMedia basic = media as BasicMedia;
            return basic == null ? TimeSpan.Zero : basic.PlayDuration.TimeSpan;
        }

        /// <summary>
        /// 在区域中居中画出文本(白字，字号随区域高度)
        /// </summary>
        internal static void DrawText(Graphics g, string text, Rectangle rect)
        {
            // The font height is 60% of the rect height, clamped to 6–72 pixels. A 50-pixel rect
            // gives 30, a 200-pixel rect gives 72, and a 5-pixel rect gives 6.
            float emSize = Math.Max(6f, Math.Min(rect.Height * 0.6f, 72f));
            g.TextRenderingHint = IsSmoothing ? System.Drawing.Text.TextRenderingHint.AntiAlias : System.Drawing.Text.TextRenderingHint.SystemDefault;
            // A new font is built for each size, so it and the StringFormat are disposed after
            // every call.
            using (Font font = new Font(FontFamily.GenericSansSerif, emSize, GraphicsUnit.Pixel))
            using (StringFormat format = new StringFormat())
            {
                format.Alignment = StringAlignment.Center;
                format.LineAlignment = StringAlignment.Center;
                g.DrawString(text, font, Brushes.White, rect, format);
            }
        }

        /// <summary>
        /// 文件路径：程序里的路径用'\'分隔，在别的系统上换成本地的分隔符
        /// </summary>
        internal static string LocalPath(string path)
        {
            if (string.IsNullOrEmpty(path))
            {
                return path;
            }
            // On Windows the path is returned unchanged; elsewhere "a\b.png" becomes "a/b.png".
            return Path.DirectorySeparatorChar == '\\' ? path : path.Replace('\\', Path.DirectorySeparatorChar);
        }

        /// <summary>
        /// 读入图片(复制到内存，不锁住文件)；读不了时返回null
        /// </summary>
        internal static Image LoadImage(string path)
        {
            string localPath = LocalPath(path);
            // Empty or missing paths return null without attempting a load, so Load falls back to
            // the renderer.
            if (string.IsNullOrEmpty(localPath) || !File.Exists(localPath))
            {
                return null;
            }
            try
            {
                using (Image fileImage = Image.FromFile(localPath))
                {
                    // Copying into a new Bitmap and disposing the original releases the file that
                    // Image.FromFile keeps open, so the file can be replaced while it plays.
                    return new Bitmap(fileImage);
                }
            }
            catch (Exception)
            {
                // Any decode error becomes null, which Load treats like a missing image.
                return null;
            }
        }

        /// <summary>
        /// 文本媒体的文字：有文件时为文件的文字(.rtf取其纯文本)，否则为媒体名称
        /// </summary>
        internal static string GetMediaText(IMedia media)
        {
            FileMedia fileMedia = media as FileMedia;
            string path = fileMedia == null ? null : LocalPath(fileMedia.Path);
            if (!string.IsNullOrEmpty(path) && File.Exists(path))
            {
                // Unlike LoadImage, read errors here are not caught, so they propagate through
                // Load to the caller of Start.
                string content = File.ReadAllText(path);
                if (string.Equals(Path.GetExtension(path), ".rtf", StringComparison.OrdinalIgnoreCase))
                {
                    // A hidden RichTextBox converts the RTF markup to plain text and is disposed
                    // right after.
                    using (RichTextBox rtf = new RichTextBox())
                    {
                        rtf.Rtf = content;
                        content = rtf.Text;
                    }
                }
                return content;
            }
            // With no readable file, the media name is shown as the text.
            return GetMediaName(media);
        }

        private void Load()
        {
            if (this._media == null)
            {
                return;
            }
            // Only PICTURE, WEBIMAGE and TEXT are handled here; every other type leaves both
            // fields null and goes to the renderer below.
            switch (this._media.Type)
            {
                case MediaType.PICTURE:
                    FileMedia picture = this._media as FileMedia;
                    // A PICTURE that is not a FileMedia leaves _image null and so goes to the
                    // renderer.
                    this._image = picture == null ? null : LoadImage(picture.Path);
                    break;
                case MediaType.WEBIMAGE:
                    URLMedia url = this._media as URLMedia;
                    this._image = url == null ? null : LoadImage(url.UrlAddress);
                    break;
                case MediaType.TEXT:
                    // GetMediaText returns file text or a non-null name, so TEXT media never reach
                    // the renderer.
                    this._text = GetMediaText(this._media);
                    break;
            }
            if (this._image == null && this._text == null)
            {
                // 视频、Flash、音频、数据库，以及读不了的图片交给渲染器
                this._renderer = new MediaRenderer(GetMediaName(this._media), this.Duration);
            }
        }

        #endregion
    }
}
