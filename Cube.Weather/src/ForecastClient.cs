using System;
using System.Threading.Tasks;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// ForecastClient class
    ///
    /// <summary>
    /// Represents the client of the API to get the weather forecast.
    /// </summary>
    ///
    /* ---------------------------------------------------------------------- */
    public class ForecastClient : ClientBase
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
            "http://{0}/weather", Resources.ServerDomain
        ));

        /* ------------------------------------------------------------------ */
        ///
        /// IgnoreOld
        /// 
        /// <summary>
        /// Gets or sets a value indicating whether to ignire the old items.
        /// </summary>
        ///
        /// <value>
        /// true if the old items are not included in the items.
        /// </value>
        /// 
        /* ------------------------------------------------------------------ */
        public bool IgnoreOld { get; set; } = true;

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// GetAsync
        /// 
        /// <summary>
        /// Gets the Forecast object asynchronously.
        /// </summary>
        ///
        /// <returns>
        /// The forecast object.
        /// </return>
        /// 
        /* ------------------------------------------------------------------ */
        public async Task<Forecast> GetAsync()
        {
            // A code of zero or less falls back to area 63, so an unset area still produces a
            // valid path.
            var id   = Area.Code > 0 ? Area.Code : 63;
            var url  = new Uri(string.Format(
                "{0}/{1}/{2}.xml", EndPoint, Skin, id
            )).With(Version);

            var query = url.With("p", Partner);
            // A null document gives a null forecast instead of an empty one.
            var xml   = await Http.GetXmlAsync<Details.XmlForecastCollection>(query);
            if (xml == null) return null;

            return Convert(xml);
        }

        /* ------------------------------------------------------------------ */
        ///
        /// Convert
        ///
        /// <summary>
        /// Converts from XmlForeCastCollection to Forecast object.
        /// </summary>
        /// 
        /// <param name="src">Source object.</param>
        ///
        /// <returns>
        /// The forecast object.
        /// </returns>
        /// 
        /* ------------------------------------------------------------------ */
        private Forecast Convert(Details.XmlForecastCollection src)
        {
            var dest = new Forecast();

            // The URLs are copied before the loop, so they are set even when every item is
            // filtered out.
            dest.Url       = src.Url;
            dest.WeeklyUrl = src.WeeklyUrl;

            foreach (var xml in src.Items)
            {
                // Begin and End are parsed from "yyyyMMdd HHmmss". For example, "20240105 060000"
                // becomes 06:00 local time on that day.
                var item = new ForecastItem
                {
                    Begin       = xml.Begin.ToLocalTime("yyyyMMdd HHmmss"),
                    End         = xml.End.ToLocalTime("yyyyMMdd HHmmss"),
                    Weather     = xml.Weather.ToWeather(),
                    Probability = xml.Rain.ToDouble(),
                    Temperature = xml.Temperature.ToDouble(),
                    Direction   = xml.Direction.ToWindDirection(),
                    Speed       = xml.Speed.ToWindSpeed(),
                    Description = xml.Text,
                };

                // An item is kept unless IgnoreOld is set and its End is earlier than now. An item
                // ending exactly now is still kept. Items keep the order of the source, and when
                // every item is stale the list is empty.
                if (!IgnoreOld || item.End >= DateTime.Now)
                {
                    dest.Items.Add(item);
                }
            }

            return dest;
        }

        #endregion
    }
}
