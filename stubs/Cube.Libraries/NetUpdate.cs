/* ------------------------------------------------------------------------- */
// Stand-in for the maker's update library (namespaces Cube.Net.Update and
// Cube.Services). The update answer is this stand-in's own format, as the
// weather-service stand-in writes it: the newest version on the first line,
// its URI on the second, the text on the rest.
/* ------------------------------------------------------------------------- */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Threading.Tasks;
using Cube.Conversions;
using Cube.Net.Http;

namespace Cube.Net.Update
{
    public class Message
    {
        public bool Notify { get; set; }
        public Uri Uri { get; set; }
        public string Text { get; set; }
    }

    public static class Http
    {
        public static Task<Message> GetUpdateMessageAsync(HttpClient http, Uri uri,
            SoftwareVersion version, IDictionary<string, string> query) =>
            http.GetAsync(uri.With(version).With(query), new MessageConverter(version));
    }

    /// <summary>Reads the update answer; Notify is set when its version is newer.</summary>
    internal class MessageConverter : IContentConverter<Message>
    {
        public MessageConverter(SoftwareVersion version) { _version = version; }

        public async Task<Message> ConvertAsync(HttpContent src)
        {
            var reader = new StringReader(await src.ReadAsStringAsync().ConfigureAwait(false));
            var newest = new Version(reader.ReadLine().Trim());
            return new Message
            {
                Notify = newest > _version.Number,
                Uri    = new Uri(reader.ReadLine().Trim()),
                Text   = reader.ReadToEnd().Trim(),
            };
        }

        private readonly SoftwareVersion _version;
    }
}

namespace Cube.Services
{
    /// <summary>Monitor of the update message at GetRequestUri().</summary>
    public class UpdateMessageMonitor : Monitor<Net.Update.Message>
    {
        public UpdateMessageMonitor(string product, SoftwareVersion version) :
            base(new Net.Update.MessageConverter(version)) { Version = version; }
    }
}
