/*
 * Copies a screen rectangle of the given size, starting at screen point (x, y), into a bitmap and
 * saves it as JPEG. Backslashes in the path are turned into the platform separator when that
 * separator is not a backslash.
 */
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

namespace SelmeTro
{
    /// <summary>
    /// 截取屏幕的一个区域
    /// </summary>
    public class ScreenCapture
    {
        /// <summary>
        /// 把屏幕上(x, y, width, height)的区域存为JPEG文件
        /// </summary>
        public void CaptrueScreenRegionToFile(int x, int y, int width, int height, string filePath)
        {
            using (Bitmap bmp = new Bitmap(width, height))
            {
                using (Graphics g = Graphics.FromImage(bmp))
                {
                    g.CopyFromScreen(x, y, 0, 0, new Size(width, height));
                }
                bmp.Save(Path.DirectorySeparatorChar == '\\' ? filePath : filePath.Replace('\\', Path.DirectorySeparatorChar), ImageFormat.Jpeg);
            }
        }
    }
}
