/*
 * Turns HTTP content into a Forecast. It deserializes the XML payload, copies the two URLs, and
 * converts each XML item's text fields into typed values. When IgnorePastTime is set, it drops
 * items whose end time has already passed.
 */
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
    /// ForecastConverter
    ///
    /// <summary>
    /// Provides functionality to convert HttpContent to the Forecast instance.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class ForecastConverter : IContentConverter<Forecast>
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// ForecastConverter
        ///
        /// <summary>
        /// Initializes a new instance of the ForecastConverter class with
        /// the specified arguments.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ForecastConverter(bool ignore)
        {
            // This value is fixed at construction. ForecastMonitor passes true from its
            // parameterless constructor.
            IgnorePastTime = ignore;
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// IgnorePastTime
        ///
        /// <summary>
        /// Gets a value indicating whether to ignore data of the past time.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public bool IgnorePastTime { get; }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// ConvertAsync
        ///
        /// <summary>
        /// Converts the HttpContent to the Forecast instance.
        /// </summary>
        ///
        /// <param name="src">Source content.</param>
        ///
        /* ----------------------------------------------------------------- */
        public async Task<Forecast> ConvertAsync(HttpContent src)
        {
            var xml = await new XmlContentConverter<XmlForecastCollection>().ConvertAsync(src);
            // If the XML cannot be produced, the result is null rather than an empty Forecast.
            if (xml == null) return null;

            var dest = new Forecast { Url = xml.Url, WeeklyUrl = xml.WeeklyUrl };

            foreach (var item in xml.Items)
            {
                // Begin and End are parsed with the "yyyyMMdd HHmmss" pattern, so an eight-digit
                // date, a space and a six-digit time are expected. The other fields go through the
                // library's converters for weather kind, rain probability, temperature and wind.
                var wfi = new ForecastItem
                {
                    Begin       = item.Begin.ToLocalTime("yyyyMMdd HHmmss"),
                    End         = item.End.ToLocalTime("yyyyMMdd HHmmss"),
                    Weather     = item.Weather.ToWeather(),
                    Probability = item.Rain.ToDouble(),
                    Temperature = item.Temperature.ToDouble(),
                    Direction   = item.Direction.ToWindDirection(),
                    Speed       = item.Speed.ToWindSpeed(),
                    Description = item.Text
                };

                // The filter is applied to End, not Begin. An item whose period started earlier
                // but has not yet ended is still kept. DateTime.Now is read again for each item.
                if (IgnorePastTime && wfi.End < DateTime.Now) continue;
                // Kept items keep the order in which they appear in the XML.
                dest.Items.Add(wfi);
            }

            return dest;
        }

        #endregion
    }
}
