using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// Nowcast
    ///
    /// <summary>
    /// Represents the nowcast information.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    [XmlRoot("items")]
    public class Nowcast
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// AreaCode
        ///
        /// <summary>
        /// Gets or sets the area number of Japan Meteorological Agency.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [XmlElement("point")]
        public int AreaCode { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Rain
        ///
        /// <summary>
        /// Gets or sets the forecasted rain volume (mm).
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [XmlElement("rain")]
        public double Rain { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Url
        ///
        /// <summary>
        /// Gets or sets the URL of the radar image.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [XmlElement("url")]
        public string Url { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Width
        ///
        /// <summary>
        /// Gets or sets the width of the radar image.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [XmlElement("width")]
        public int Width { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Height
        ///
        /// <summary>
        /// Gets or sets the height of the radar image.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        [XmlElement("height")]
        public int Height { get; set; }

        #endregion
    }
}
