using System;
using System.Collections.Generic;
using Cube.Conversions;
using Cube.Net;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// NowcastMonitor
    ///
    /// <summary>
    /// Provides functionality to moonitore the nowcast information.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class NowcastMonitor : MonitorBase<Nowcast>
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastMonitor
        ///
        /// <summary>
        /// Initializes a new instance of the NowcastMonitor class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public NowcastMonitor() : base(new XmlContentConverter<Nowcast>())
        {
            // Nowcast is polled every ten minutes, far more often than the hourly forecast and
            // announcement.
            Interval = TimeSpan.FromMinutes(10);
            Uri      = new Uri($"http://{Resources.ServerDomain}/");
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// UseDynamicUri
        ///
        /// <summary>
        /// Gets or sets a value indicating whether to use the dynamic URI.
        /// </summary>
        ///
        /// <remarks>
        /// When this value is false, the service API takes the appropriate
        /// physical file name including language, size, and area. To reduce
        /// the load on the API, this property is set to true.
        /// </remarks>
        ///
        /* ----------------------------------------------------------------- */
        public bool UseDynamicUri { get; set; } = true;

        #endregion

        #region Overridden methods

        /* ----------------------------------------------------------------- */
        ///
        /// GetRequestUri
        ///
        /// <summary>
        /// Gets the request URI.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override Uri GetRequestUri()
        {
            // The default is 13104, not 63, because nowcast codes come from a separate CSV and
            // code set.
            var code = Area != null && Area.Code > 0 ? Area.Code : 13104;

            // The point is zero-padded to five digits: code 1234 becomes "01234", and 13104 is
            // unchanged. The same format is used in the static file path.
            var query = new Dictionary<string, string>
            {
                { "skin",  Skin },
                { "point", $"{code:D5}" },
                { "p",     Partner },
            };

            // The static path uses Skin without lower-casing and sends no partner. The dynamic
            // path passes skin, point and partner as query values. The query dictionary is built
            // even when the static branch is taken.
            if (!UseDynamicUri) return
                    new Uri(Uri, $"/nowcast/{Skin}/{code:D5}.xml").With(Version);
            else return
                    new Uri(Uri, "/nowcast_xml.php")
                        .With(Version).With(query);
        }

        #endregion
    }
}
