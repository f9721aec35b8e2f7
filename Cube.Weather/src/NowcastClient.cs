using System;
using System.Threading.Tasks;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// NowcastClient class
    ///
    /// <summary>
    /// Represents the client of the API to get the nowcast information.
    /// </summary>
    ///
    /// <remarks>
    /// This API is valid only in Japan.
    /// </remarks>
    ///
    /* ---------------------------------------------------------------------- */
    public class NowcastClient : ClientBase
    {
        #region Properties

        /* ------------------------------------------------------------------ */
        ///
        /// EndPoint
        /// 
        /// <summary>
        /// Gets the endpoint URI.
        /// </summary>
        /// 
        /// <value>
        /// The end point URI.
        /// </value>
        ///
        /* ------------------------------------------------------------------ */
        public static Uri EndPoint => new Uri(string.Format(
            "http://{0}/nowcast_xml.php", Resources.ServerDomain
        ));

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// GetAsync
        ///
        /// <summary>
        /// Gets the Nowcast object asynchronously.
        /// </summary>
        ///
        /// <returns>
        /// The nowcast object.
        /// </return>
        ///
        /* ------------------------------------------------------------------ */
        public Task<Nowcast> GetAsync()
        {
            // A code of zero or less falls back to 13104. The point is zero-padded to five digits,
            // so 1100 is sent as "01100".
            var id  = Area.Code > 0 ? Area.Code : 13104; // Shinjuku
            // The query parameters are appended in this order: skin, point, version, then partner.
            var url =
                EndPoint
                .With("skin", Skin)
                .With("point", string.Format("{0:D5}", id))
                .With(Version)
                .With("p", Partner);

            // The task is returned directly without awaiting, so failures surface at the caller's
            // await.
            return Http.GetXmlAsync<Nowcast>(url);
        }

        #endregion
    }
}
