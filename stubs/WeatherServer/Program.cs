/* ------------------------------------------------------------------------- */
// Stand-in for the weather web service that the library (Cube.Weather) calls at
// http://{ServerDomain}/. It answers each request with a file of the data
// folder, logs the request line and answers 404 for what the folder lacks:
//   /nowcast_xml.php?skin=S&point=P  ->  nowcast/S/P.xml
//   /pr.php?area=A                   ->  pr/A.json
//   /update.php                      ->  update.txt (version, URI, text)
//   any other path                   ->  the file of that path
/* ------------------------------------------------------------------------- */
using System;
using System.Collections.Specialized;
using System.IO;
using System.Net;
using System.Threading.Tasks;

namespace WeatherServer
{
    public class Server : IDisposable
    {
        public Server(string root)
        {
            _root = Path.GetFullPath(root);
            _listener.Prefixes.Add("http://localhost:58080/");
        }

        public void Start()
        {
            _listener.Start();
            Task.Run(async () =>
            {
                while (true)
                {
                    HttpListenerContext context;
                    try { context = await _listener.GetContextAsync(); }
                    catch (Exception) { return; } // closed
                    try { Answer(context); }
                    catch (Exception err) { Console.Error.WriteLine(err.Message); }
                }
            });
        }

        /// <summary>Where each request line goes; standard output by default.</summary>
        public TextWriter Log { get; set; } = Console.Out;

        public void Dispose() => _listener.Close();

        private void Answer(HttpListenerContext context)
        {
            var path = GetPath(context.Request.Url.AbsolutePath, context.Request.QueryString);
            var file = path == null ? null : Path.GetFullPath(Path.Combine(_root, path));
            var found = file != null && file.StartsWith(_root) && File.Exists(file);
            var response = context.Response;
            response.StatusCode = found ? 200 : 404;
            // Logged before the answer, so the line stands when the client has it.
            Log.WriteLine($"{context.Request.HttpMethod} {context.Request.Url.PathAndQuery} {response.StatusCode}");
            if (found)
            {
                var data = File.ReadAllBytes(file);
                response.ContentType = GetContentType(file);
                response.ContentLength64 = data.Length;
                response.OutputStream.Write(data, 0, data.Length);
            }
            response.Close();
        }

        private static string GetPath(string path, NameValueCollection query)
        {
            switch (path)
            {
                case "/nowcast_xml.php":
                    if (query["skin"] == null || query["point"] == null) return null;
                    return Path.Combine("nowcast", query["skin"], query["point"] + ".xml");
                case "/pr.php":
                    if (query["area"] == null) return null;
                    return Path.Combine("pr", query["area"] + ".json");
                case "/update.php": return "update.txt";
                default:            return Uri.UnescapeDataString(path).TrimStart('/');
            }
        }

        private static string GetContentType(string file)
        {
            switch (Path.GetExtension(file).ToLowerInvariant())
            {
                case ".xml":  return "application/xml";
                case ".json": return "application/json";
                case ".txt":  return "text/plain; charset=utf-8";
                case ".png":  return "image/png";
                default:      return "application/octet-stream";
            }
        }

        private readonly string _root;
        private readonly HttpListener _listener = new HttpListener();
    }

    public static class Program
    {
        /// <summary>Usage: WeatherServer.exe DATA_FOLDER; stops on Ctrl+C or end of input.</summary>
        public static int Main(string[] args)
        {
            if (args.Length < 1 || !Directory.Exists(args[0]))
            {
                Console.Error.WriteLine("usage: WeatherServer.exe DATA_FOLDER");
                return 2;
            }

            using (var server = new Server(args[0]))
            {
                var stop = new TaskCompletionSource<bool>();
                Console.CancelKeyPress += (s, e) => { e.Cancel = true; stop.TrySetResult(true); };
                Task.Run(() => { while (Console.In.ReadLine() != null) { } stop.TrySetResult(true); });
                server.Start();
                Console.WriteLine($"Listening on http://localhost:58080/ with {args[0]}");
                stop.Task.Wait();
            }
            return 0;
        }
    }
}
