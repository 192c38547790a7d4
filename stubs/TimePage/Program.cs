// Stand-in for the internet time page that the clock sync reads (Form_GetTimeFromNet.GetBeiJingTime,
// at the address in GALLAREX_TIME_URL): "TimePage [port]" answers each request to
// http://127.0.0.1:<port>/ (8123 by default) with a page holding baidu_time(<milliseconds since
// 1970-01-01 UTC>) from this machine's clock, and writes each answer on its output.
using System;
using System.Net;
using System.Text;

namespace TimePage
{
    internal static class Program
    {
        private static void Main(string[] args)
        {
            string address = "http://127.0.0.1:" + (args.Length > 0 ? args[0] : "8123") + "/";
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add(address);
            listener.Start();
            Console.WriteLine("Time page at " + address);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                long milliseconds = (long)(DateTime.UtcNow - new DateTime(1970, 1, 1)).TotalMilliseconds;
                byte[] page = Encoding.UTF8.GetBytes("<html><script>window.baidu_time(" + milliseconds + ");</script></html>");
                context.Response.ContentType = "text/html; charset=utf-8";
                context.Response.ContentLength64 = page.Length;
                context.Response.OutputStream.Write(page, 0, page.Length);
                context.Response.Close();
                Console.WriteLine(DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss") + " baidu_time(" + milliseconds + ")");
            }
        }
    }
}
