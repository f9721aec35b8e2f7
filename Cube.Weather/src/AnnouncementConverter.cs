using System;
using System.Net.Http;
using System.Threading.Tasks;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Details;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// AnnouncementConverter
    ///
    /// <summary>
    /// Provides functionality to convert HttpContent to the Announcement
    /// instance.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class AnnouncementConverter : IContentConverter<Announcement>
    {
        /* ----------------------------------------------------------------- */
        ///
        /// ConvertAsync
        ///
        /// <summary>
        /// Converts the HttpContent to the Announcement instance.
        /// </summary>
        ///
        /// <param name="src">Source content.</param>
        ///
        /* ----------------------------------------------------------------- */
        public async Task<Announcement> ConvertAsync(HttpContent src)
        {
            // When the XML reader yields null, null is passed on to the caller instead of an empty
            // Announcement.
            var xml = await new XmlContentConverter<XmlAnnouncement>().ConvertAsync(src);
            if (xml == null) return null;

            var day = DateTime.Today;
            // Only the day and hour are parsed from the announced time. Year and month are those
            // of the latest date up to today that has that day, and the minute and second are
            // always zero because DateTime.Today is midnight. For example, "0514" read on 20 March
            // gives 5 March 14:00:00, and "3109" read on 1 March gives 31 January 9:00:00.
            var time = xml.Time.ToLocalTime("ddHH");
            while (day.Day != time.Day) day = day.AddDays(-1);

            return new Announcement
            {
                Time        = new DateTime(day.Year, day.Month, time.Day, time.Hour, day.Minute, day.Second),
                Title       = xml.Title,
                Description = xml.Text,
                OpenUrl     = xml.OpenUrl,
                Url         = xml.Url,
                Width       = xml.Width.ToInt(),
                Height      = xml.Height.ToInt(),
            };
        }
    }
}
