/* ------------------------------------------------------------------------- */
// Stand-in for the maker's HTTP library (namespace Cube.Net.Http): clients,
// content converters and the monitor that polls a URI.
/* ------------------------------------------------------------------------- */
using System;
using System.Net.Http;
using System.Runtime.Serialization.Json;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Cube.Log;

namespace Cube.Net.Http
{
    public interface IContentConverter<T>
    {
        Task<T> ConvertAsync(HttpContent src);
    }

    public class XmlContentConverter<T> : IContentConverter<T>
    {
        public async Task<T> ConvertAsync(HttpContent src)
        {
            if (src == null) return default(T);
            using (var stream = await src.ReadAsStreamAsync().ConfigureAwait(false))
            {
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }
        }
    }

    public class JsonContentConverter<T> : IContentConverter<T>
    {
        public async Task<T> ConvertAsync(HttpContent src)
        {
            if (src == null) return default(T);
            using (var stream = await src.ReadAsStreamAsync().ConfigureAwait(false))
            {
                return (T)new DataContractJsonSerializer(typeof(T)).ReadObject(stream);
            }
        }
    }

    public static class HttpClientExtensions
    {
        public static Task<T> GetXmlAsync<T>(this HttpClient src, Uri uri) =>
            src.GetAsync(uri, new XmlContentConverter<T>());

        public static Task<T> GetJsonAsync<T>(this HttpClient src, Uri uri) =>
            src.GetAsync(uri, new JsonContentConverter<T>());

        /// <summary>Requests the URI and converts the content; a failed status throws.</summary>
        public static async Task<T> GetAsync<T>(this HttpClient src, Uri uri, IContentConverter<T> converter)
        {
            using (var response = await src.GetAsync(uri).ConfigureAwait(false))
            {
                response.EnsureSuccessStatusCode();
                return await converter.ConvertAsync(response.Content).ConfigureAwait(false);
            }
        }
    }

    public static class ClientFactory
    {
        public static HttpClient Create() => Create(TimeSpan.FromSeconds(10));
        public static HttpClient Create(TimeSpan timeout) => new HttpClient { Timeout = timeout };
    }

    public class ClientBase
    {
        protected ClientBase() { Version = new SoftwareVersion(GetType().Assembly); }
        protected HttpClient Http { get; } = ClientFactory.Create();
        public SoftwareVersion Version { get; set; }
    }

    /// <summary>
    /// Requests GetRequestUri() at once when started and then each Interval, converts the
    /// content and publishes it, trying RetryCount times.
    /// </summary>
    public class Monitor<TValue> where TValue : class
    {
        public Monitor(IContentConverter<TValue> converter)
        {
            _converter = converter;
            Version = new SoftwareVersion(GetType().Assembly);
            _timer.Subscribe(() => OnExecute(EventArgs.Empty));
        }

        public event ValueEventHandler<TValue> ResultChanged;

        public TimeSpan Interval { get { return _timer.Interval; } set { _timer.Interval = value; } }
        public Uri Uri { get; set; }
        public SoftwareVersion Version { get; set; }
        public TimeSpan Timeout { get; set; } = TimeSpan.FromSeconds(10);
        public int RetryCount { get; set; } = 5;
        public TimeSpan RetryInterval { get; set; } = TimeSpan.FromSeconds(10);
        public int FailedCount { get; protected set; }
        public SchedulerState State { get; private set; } = SchedulerState.Stop;

        public TValue Result
        {
            get { return _result; }
            protected set
            {
                _result = value;
                ResultChanged?.Invoke(this, new ValueEventArgs<TValue>(value));
            }
        }

        public void Start()
        {
            State = SchedulerState.Running;
            _timer.Start(TimeSpan.Zero);
        }

        public void Stop()
        {
            State = SchedulerState.Stop;
            _timer.Stop();
        }

        /// <summary>Makes a running monitor request again at once.</summary>
        public void Reset()
        {
            if (State == SchedulerState.Running) _timer.Start(TimeSpan.Zero);
        }

        protected virtual Uri GetRequestUri() => Uri;

        protected virtual void Publish(TValue value) => Result = value;

        protected virtual void OnExecute(EventArgs e)
        {
            if (_converter != null) Task.Run(() => ExecuteAsync());
        }

        private async Task ExecuteAsync()
        {
            for (var i = 0; i < RetryCount && State == SchedulerState.Running; ++i)
            {
                TValue value;
                try
                {
                    using (var http = ClientFactory.Create(Timeout)) value = await http.GetAsync(GetRequestUri(), _converter);
                }
                catch (Exception err)
                {
                    this.LogWarn(err.Message, err);
                    ++FailedCount;
                    await Task.Delay(RetryInterval);
                    continue;
                }
                if (value != null) Publish(value);
                return;
            }
        }

        private readonly IContentConverter<TValue> _converter;
        private readonly WakeableTimer _timer = new WakeableTimer();
        private TValue _result;
    }
}
