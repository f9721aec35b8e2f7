namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// AreaInfo
    ///
    /// <summary>
    /// Represents an information of the weather area.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class AreaInfo
    {
        /* ----------------------------------------------------------------- */
        ///
        /// AreaInfo
        ///
        /// <summary>
        /// Initializes a new instance of the AreaInfo class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public AreaInfo(int code, string prefecture, string city)
        {
            // Code is the dictionary key in AreaCollection and the number placed in request paths.
            // The monitors' GetRequestUri treat a Code of zero or less as unset and substitute
            // their default.
            Code       = code;
            Prefecture = prefecture;
            City       = city;
            // Link stays null unless ForecastAreaCollection pairs two entries. When paired, each
            // side points to the other, so following Link twice returns the starting object.
            // NowcastAreaCollection never sets it.
            Link       = null;
        }

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Code
        ///
        /// <summary>
        /// Gets the area number of Japan Meteorological Agency.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Code { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Prefecture
        ///
        /// <summary>
        /// Gets the prefecture name.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Prefecture { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// City
        ///
        /// <summary>
        /// Gets the city name.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string City { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Link
        ///
        /// <summary>
        /// Gets or sets the linked AreaInfo instance.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public AreaInfo Link { get; set; }

        #endregion

        #region Overridden methods

        /* ----------------------------------------------------------------- */
        ///
        /// ToString
        ///
        /// <summary>
        /// Gets the string representing the current AreaInfo object.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public override string ToString() => City;

        #endregion
    }
}
