using System;
using System.Collections.Generic;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// ForecastItem
    ///
    /// <summary>
    /// Represents a detail contents of the weather forecast.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class ForecastItem
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Weather
        ///
        /// <summary>
        /// Gets or sets the weather enumeration value.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public Kind Weather { get; set; } = Kind.Unknown;

        /* ----------------------------------------------------------------- */
        ///
        /// Probability
        ///
        /// <summary>
        /// Gets or sets the probability of precipitation (%).
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public double Probability { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Temperature
        ///
        /// <summary>
        /// Gets or sets the temperature (deg).
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public double Temperature { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// WindDirection
        ///
        /// <summary>
        /// Gets or sets the wind direction.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public WindDirection Direction { get; set; } = WindDirection.Unknown;

        /* ----------------------------------------------------------------- */
        ///
        /// WindSpeed
        ///
        /// <summary>
        /// Gets or sets the wind speed in human readable format.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public WindSpeed Speed { get; set; } = WindSpeed.Unknown;

        /* ----------------------------------------------------------------- */
        ///
        /// Begin
        ///
        /// <summary>
        /// Gets or sets the weather forecast bengin time.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public DateTime Begin { get; set; } = DateTime.MinValue;

        /* ----------------------------------------------------------------- */
        ///
        /// End
        ///
        /// <summary>
        /// Gets or sets the weather forecasat end time.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public DateTime End { get; set; } = DateTime.MinValue;

        /* ----------------------------------------------------------------- */
        ///
        /// Description
        ///
        /// <summary>
        /// Gets or sets the textual description of the weather.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Description { get; set; } = string.Empty;

        #endregion
    }

    /* --------------------------------------------------------------------- */
    ///
    /// Forecast
    ///
    /// <summary>
    /// Represents the weather forecast information.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class Forecast
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Items
        ///
        /// <summary>
        /// Gets the detail contents of the weather forecast.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public IList<ForecastItem> Items { get; } = new List<ForecastItem>();

        /* ----------------------------------------------------------------- */
        ///
        /// Url
        ///
        /// <summary>
        /// Gets or sets a string that represents the URL of the today's
        /// forecast.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Url { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// WeeklyUrl
        ///
        /// <summary>
        /// Gets or sets a string that represents the URL of the weekly
        /// forecast. Sometimes returned URL is empty because no weekly
        /// forecast URL corresponding with the AreaCode value.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string WeeklyUrl { get; set; }

        #endregion
    }
}
