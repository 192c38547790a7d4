// Stand-in for the internet icon host that the weather settings' 联网更新 reads
// (Form_WetherInfoSeting.GetPic, at the address in GALLAREX_WEATHER_ICON_URL): "WeatherIcons [port]"
// answers each request to http://127.0.0.1:<port>/<n>.gif (8124 by default) with a plain GIF
// picture with the number n drawn on it, any other request with 404, and writes each answer on its
// output.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Net;
using System.Text.RegularExpressions;

namespace WeatherIcons
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string address = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8124") + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Weather icons at " + address + "<n>.gif");
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string path = context.Request.Url.AbsolutePath;
                Match match = Regex.Match(path, @"^/(\d+)\.gif$");
                if (match.Success)
                {
                    byte[] picture = Draw(match.Groups[1].Value);
                    context.Response.ContentType = "image/gif";
                    context.Response.ContentLength64 = picture.Length;
                    context.Response.OutputStream.Write(picture, 0, picture.Length);
                }
                else
                {
                    context.Response.StatusCode = 404;
                }
                context.Response.Close();
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " " + path + " " + context.Response.StatusCode);
            }
        }

        /// <summary>A 52x52 GIF: the number in black on a colour that changes with it.</summary>
        private static byte[] Draw(string number)
        {
            int n = int.Parse(number);
            using (Bitmap bitmap = new Bitmap(52, 52))
            using (Graphics graphics = Graphics.FromImage(bitmap))
            using (Font font = new Font(FontFamily.GenericSansSerif, 18, FontStyle.Bold, GraphicsUnit.Pixel))
            using (MemoryStream stream = new MemoryStream())
            {
                graphics.Clear(Color.FromArgb(255, 128 + n * 37 % 128, 128 + n * 71 % 128, 128 + n * 113 % 128));
                StringFormat centre = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center };
                graphics.DrawString(number, font, Brushes.Black, new RectangleF(0, 0, 52, 52), centre);
                bitmap.Save(stream, ImageFormat.Gif);
                return stream.ToArray();
            }
        }
    }
}
