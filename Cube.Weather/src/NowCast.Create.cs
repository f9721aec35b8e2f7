using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using System.Xml.Serialization;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// NowCast
    ///
    /* ---------------------------------------------------------------------- */
    [XmlRoot("items")]
    public class NowCast
    {
        #region Properties

        /// <summary>
        /// XML element names must match the server response exactly; a renamed or missing element
        /// leaves the property at its default (0 or null) rather than failing.
        /// </summary>
        [XmlElement("point")]
        public Int32 Area { get; set; }

        /// <summary>
        /// Parsed as a Double, so a non-numeric value in the response makes deserialization throw.
        /// </summary>
        [XmlElement("rain")]
        public Double Precipitation { get; set; }

        [XmlElement("url")]
        public string Url { get; set; }

        /// <summary>
        /// Width and Height describe the image at Url.
        /// </summary>
        [XmlElement("width")]
        public Int32 Width { get; set; }

        [XmlElement("height")]
        public Int32 Height { get; set; }

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// Create
        /// 
        /// <summary>
        /// Creates a new instance of the NowCast class with the
        /// specified area code. 
        /// </summary>
        /// 
        /// <param name="code">Area code to be used in parameter.</param>
        /// 
        /// <returns>Task object of the NowCast class.</returns>
        /// 
        /* ------------------------------------------------------------------ */
        public static Task<NowCast> Create(Int32 code)
        {
            // Defaults to the "sketch" skin with no extra query parameters.
            return Create(code, "sketch",
                new Dictionary<string, string>());
        }

        /* ------------------------------------------------------------------ */
        ///
        /// Create
        /// 
        /// <summary>
        /// Creates a new instance of the NowCast class with the
        /// specified code and skin name.
        /// </summary>
        /// 
        /// <param name="code">Area code to be used in parameter.</param>
        /// <param name="skin">Skin name to be used in parameter.</param>
        /// 
        /// <returns>Task object of the NowCast class.</returns>
        /// 
        /* ------------------------------------------------------------------ */
        public static Task<NowCast> Create(Int32 code, string skin)
        {
            // Same as the full overload, with an empty set of extra query parameters.
            return Create(code, skin,
                new Dictionary<string, string>());
        }

        /* ------------------------------------------------------------------ */
        ///
        /// Create
        /// 
        /// <summary>
        /// Creates a new instance of the NowCast class with the
        /// specified code, skin name, and additional query strings.
        /// </summary>
        /// 
        /// <param name="code">Area code to be used in parameter.</param>
        /// <param name="skin">Skin name to be used in parameter.</param>
        /// <param name="query">Additional querys to be used in parameter.</param>
        /// 
        /// <returns>Task object of the NowCast class.</returns>
        /// 
        /// <remarks>
        /// Because server uses the simple HTTP connection, please lock
        /// https requests not to use by this method.
        /// </remarks>
        /// 
        /* ------------------------------------------------------------------ */
        public static Task<NowCast> Create(
            Int32 code,
            string skin,
            IDictionary<string, string> query)
        {
            // A null handler makes the request use a default HttpClient.
            return Create(code, skin, query, null);
        }

        /* ------------------------------------------------------------------ */
        ///
        /// Create
        /// 
        /// <summary>
        /// Creates a new instance of the NowCast class with the
        /// specified code, skin name, and additional query strings.
        /// </summary>
        /// 
        /// <param name="code">Area code to be used in parameter.</param>
        /// <param name="skin">Skin name to be used in parameter.</param>
        /// <param name="query">Additional querys to be used in parameter.</param>
        /// <param name="handler">Custom message handler.</param>
        /// 
        /// <returns>Task object of the NowCast class.</returns>
        /// 
        /// <remarks>
        /// Because server uses the simple HTTP connection, please lock
        /// https requests not to use by this method.
        /// </remarks>
        /// 
        /* ------------------------------------------------------------------ */
        public static async Task<NowCast> Create(
            Int32                          code,
            string                         skin,
            IDictionary<string, string>    query,
            HttpMessageHandler             handler)
        {
            // The area code is zero-padded to five digits, so 123 becomes "00123" and 12345 stays
            // "12345"; longer codes are not truncated. The skin is inserted as given, without
            // escaping.
            var uri = new Uri(
                $"http://{Resources.ServerDomain}/nowcast_xml.php?" +
                $"skin={skin}&point={code:D5}"
            );
            // A new HttpClient is created per call and disposed once the answer is read. A
            // supplied handler is passed to the client but stays the caller's to dispose.
            using (var http = handler == null ? new HttpClient() : new HttpClient(handler, false))
            {
                return await http.GetXmlAsync<NowCast>(uri.With(query));
            }
        }

        #endregion
    }
}
