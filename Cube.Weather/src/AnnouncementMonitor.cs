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
    /// AnnouncementMonitor
    ///
    /// <summary>
    /// Provides functionality to monitore the announcement.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class AnnouncementMonitor : MonitorBase<Announcement>
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// AnnouncementMonitor
        ///
        /// <summary>
        /// Initializes a new instance of the AnnouncementMonitor class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public AnnouncementMonitor() : base(new AnnouncementConverter())
        {
            // The announcement is polled once an hour.
            Interval = TimeSpan.FromHours(1);
            Uri      = new Uri($"http://{Resources.ServerDomain}/");
        }

        #endregion

        #region Implementations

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
            // Falls back to code 63 when no area is set or its code is zero or less. National has
            // code -1, so choosing it also lands here.
            var code = Area != null && Area.Code > 0 ? Area.Code : 63;
            // The leading slash resolves the path from the host root. The skin segment is
            // lower-cased, and the version and partner are appended as query values.
            return new Uri(Uri, $"/weathertime/{Skin.ToLower()}/{code}.xml")
                .With(Version).With("p", Partner);
        }

        #endregion
    }
}
