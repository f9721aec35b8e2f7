using System;
using Cube.Conversions;
using Cube.Net;
using Cube.Weather.Conversions;
using Cube.Weather.Details;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// ForecastMonitor
    ///
    /// <summary>
    /// Provides functionality to monitore the weather forecast.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class ForecastMonitor : MonitorBase<Forecast>
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// ForecastMonitor
        ///
        /// <summary>
        /// Initializes a new instance of the ForecastMonitor class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ForecastMonitor() : this(true) { }

        /* ----------------------------------------------------------------- */
        ///
        /// ForecsatMonitor
        ///
        /// <summary>
        /// Initializes a new instance of the ForecastMonitor class with
        /// the specified arguments.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ForecastMonitor(bool ignore) : base(new ForecastConverter(ignore))
        {
            // Forecasts are polled hourly. Each instance owns its converter, so the ignore flag
            // cannot change after construction.
            Interval = TimeSpan.FromHours(1);
            Uri      = new Uri($"http://{Resources.ServerDomain}/");
        }

        #endregion

        #region Overridden methods

        /* ----------------------------------------------------------------- */
        ///
        /// GetRequestUri
        ///
        /// <summary>
        /// Gets the request URI to request the weather forecast data.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override Uri GetRequestUri()
        {
            // Uses default code 63 when no area is set or its code is zero or less, which includes
            // National's -1.
            var code = Area != null && Area.Code > 0 ? Area.Code : 63;
            // The leading slash resolves from the host root, replacing any path on Uri. The skin
            // is lower-cased here, and the version and partner are added as query values.
            return new Uri(Uri, $"/weather/{Skin.ToLower()}/{code}.xml")
                .With(Version).With("p", Partner);
        }

        #endregion
    }
}
