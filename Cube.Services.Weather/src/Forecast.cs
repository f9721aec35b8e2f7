/*
 * Groups a forecast's URI, a weekly URI and a sequence of Cube.Weather.ForecastItem entries as
 * settable properties. Items defaults to null.
 */
namespace Cube.Services.Weather {
    /* --------------------------------------------------------------------- */
    ///
    /// Forecast 
    /// 
    /// <summary>
    /// 天気予報を表すクラスです。
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class Forecast {
        public System.Uri Uri { get; set; }
        public System.Uri WeeklyUri { get; set; }
        public System.Collections.Generic.IEnumerable<Cube.Weather.ForecastItem> Items { get; set; }
    }
}
