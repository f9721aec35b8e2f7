using System;
using System.IO;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Cube.Weather.Tests
{
    /// <summary>The weather-service stand-in on loopback, answering from data/.</summary>
    public class ServerFixture : IDisposable
    {
        public static string Root => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");

        public ServerFixture()
        {
            _writer = TextWriter.Synchronized(_log);
            _server = new WeatherServer.Server(Root) { Log = _writer };
            _server.Start();
        }

        /// <summary>The request lines logged since the last call.</summary>
        public string[] TakeRequests()
        {
            lock (_writer)
            {
                var dest = _log.ToString().Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries);
                _log.GetStringBuilder().Clear();
                return dest;
            }
        }

        /// <summary>Waits until a logged request line holds the text, and returns it.</summary>
        public string WaitForRequest(string part)
        {
            string dest = null;
            Eventually(() => (dest = Read().Split('\n').FirstOrDefault(e => e.Contains(part))) != null);
            return dest.Trim();
        }

        public void Dispose() => _server.Dispose();

        /// <summary>Waits up to ten seconds for the condition.</summary>
        public static void Eventually(Func<bool> condition)
        {
            for (var i = 0; i < 100 && !condition(); ++i) System.Threading.Thread.Sleep(100);
            Assert.True(condition());
        }

        /// <summary>Waits for the monitor's next ResultChanged and returns its value.</summary>
        public static async Task<T> NextAsync<T>(Net.Http.Monitor<T> src, Action action = null,
            Func<T, bool> until = null) where T : class
        {
            var tcs = new TaskCompletionSource<T>();
            ValueEventHandler<T> handler = (s, e) => { if (until?.Invoke(e.Value) ?? true) tcs.TrySetResult(e.Value); };
            src.ResultChanged += handler;
            try
            {
                action?.Invoke();
                var done = await Task.WhenAny(tcs.Task, Task.Delay(TimeSpan.FromSeconds(10)));
                Assert.Same(tcs.Task, done);
                return tcs.Task.Result;
            }
            finally { src.ResultChanged -= handler; }
        }

        /// <summary>The log so far; the synchronized writer locks itself while it writes.</summary>
        private string Read() { lock (_writer) return _log.ToString(); }

        private readonly StringWriter _log = new StringWriter();
        private readonly TextWriter _writer;
        private readonly WeatherServer.Server _server;
    }

    [CollectionDefinition("Server")]
    public class ServerCollection : ICollectionFixture<ServerFixture> { }
}
