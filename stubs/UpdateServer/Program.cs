// Stand-in for the maker's update server (stubs/): a small HTTP server on a loopback port that
// serves, from the files beside it, what FirmwareUpdate asks for:
//   [de/|en/|fr/]firmware/get-news/PRODUCT/HW/BL/VERSION/TA          news/<nl|de|en|fr>.txt, text/plain
//   [prefix]firmware/check-for-update/PRODUCT/HW/BL/VERSION/TA       the newest version in firmware/HW/*.bin, hex, text/plain
//   [prefix]firmware/get-update/PRODUCT/HW/BL/VERSION/TA             that image, application/octet-stream
// An image's version is its byte 0. Whatever it does not hold gets 404.
//
//   mono UpdateServer.exe [--port N] [--root DIR]
using System;
using System.IO;
using System.Net;
using System.Text;

namespace StandIns
{
    public class UpdateServer
    {
        public static int Main(string[] args)
        {
            int port = 38251;
            string root = AppDomain.CurrentDomain.BaseDirectory;
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--root") root = args[i + 1];
            }
            HttpListener listener = new HttpListener();
            listener.Prefixes.Add("http://127.0.0.1:" + port + "/");
            listener.Start();
            Console.WriteLine("update server stand-in on http://127.0.0.1:" + port + "/, files in " + root);
            while (true)
            {
                HttpListenerContext context = listener.GetContext();
                string[] parts = context.Request.Url.AbsolutePath.Trim('/').Split('/');
                int status = Answer(root, parts, context.Response);
                Console.WriteLine(status + " " + context.Request.Url.AbsolutePath);
                context.Response.Close();
            }
        }

        static int Answer(string root, string[] parts, HttpListenerResponse response)
        {
            // An optional language prefix, then firmware/VERB/PRODUCT/HW/BL/VERSION/TA.
            string language = "nl";
            int at = 0;
            if (parts.Length == 8)
                language = parts[at++];
            if (parts.Length - at != 7 || parts[at] != "firmware")
                return NotFound(response);
            string verb = parts[at + 1];
            string hardware = parts[at + 3];

            if (verb == "get-news")
            {
                string news = Path.Combine(root, "news", language + ".txt");
                return File.Exists(news) ? Send(response, "text/plain", File.ReadAllBytes(news)) : NotFound(response);
            }

            byte[] newest = null;
            string folder = Path.Combine(root, "firmware", hardware);
            if (hardware.Length > 0 && hardware.IndexOfAny(new[] { '.', '\\' }) < 0 && Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder, "*.bin"))
                {
                    byte[] image = File.ReadAllBytes(file);
                    if (newest == null || image[0] > newest[0])
                        newest = image;
                }
            }
            if (newest == null)
                return NotFound(response);
            if (verb == "check-for-update")
                return Send(response, "text/plain", Encoding.ASCII.GetBytes(newest[0].ToString("X")));
            if (verb == "get-update")
                return Send(response, "application/octet-stream", newest);
            return NotFound(response);
        }

        static int Send(HttpListenerResponse response, string contentType, byte[] body)
        {
            response.ContentType = contentType;
            response.ContentLength64 = body.Length;
            response.OutputStream.Write(body, 0, body.Length);
            return 200;
        }

        static int NotFound(HttpListenerResponse response)
        {
            response.StatusCode = 404;
            return 404;
        }
    }
}
