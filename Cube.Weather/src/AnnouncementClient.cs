/*
 * Fetches the announcement XML for the configured skin and area and maps it into an Announcement.
 * The request URI combines EndPoint, Skin, Area.Code, the version and the Partner tag, all
 * inherited from ClientBase. The announcement time arrives as day and hour only and is completed
 * from today's date.
 */
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// AnnouncementClient class
    ///
    /// <summary>
    /// Represents the client of the API to get the announcement.
    /// </summary>
    ///
    /* ---------------------------------------------------------------------- */
    public class AnnouncementClient : ClientBase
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
        public static System.Uri EndPoint => new System.Uri(string.Format(
            "http://{0}/weathertime", Resources.ServerDomain
        ));

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// GetAsync
        /// 
        /// <summary>
        /// Gets the Announcement object asynchronously.
        /// </summary>
        ///
        /// <returns>
        /// The announcement object.
        /// </return>
        /// 
        /* ------------------------------------------------------------------ */
        public async System.Threading.Tasks.Task<Announcement> GetAsync()
        {
            // The path is EndPoint/skin/code.xml; for example, Skin "sketch" with area code 13
            // gives .../weathertime/sketch/13.xml. Area.Code is used as is, with no fallback when
            // it is zero.
            var url  = new System.Uri(string.Format(
                "{0}/{1}/{2}.xml",
                EndPoint,
                Skin,
                Area.Code
            )).With(Version);

            var query = url.With("p", Partner);
            var xml   = await Http.GetXmlAsync<Details.XmlAnnouncement>(query);
            // When no object comes back, null is passed on to the caller instead of an
            // Announcement.
            if (xml == null) return null;

            // DateTime.Today has zero minutes and seconds, so the built Time always falls exactly
            // on the hour.
            var home  = System.DateTime.Today;
            // Only day and hour are parsed ("ddHH"). A day that does not exist in the current
            // month makes the DateTime constructor below throw ArgumentOutOfRangeException.
            var time  = xml.Time.ToLocalTime("ddHH");

            return new Announcement
            {
                Time        = new System.DateTime(
                                home.Year, home.Month, time.Day, time.Hour, home.Minute, home.Second
                              ),
                Title       = xml.Title,
                Description = xml.Text,
                OpenUrl     = xml.OpenUrl,
                Url         = xml.Url,
                Width       = xml.Width.ToInt(),
                Height      = xml.Height.ToInt(),
            };
        }

        #endregion
    }
}
