using System;
using System.Net.Http;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;
using Cube.Conversions;
using Cube.Net.Http;
using Cube.Weather.Conversions;
using Cube.Weather.Details;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// Announcement
    ///
    /// <summary>
    /// Represents the announcement information such as maintenance.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class Announcement
    {
        /* ----------------------------------------------------------------- */
        ///
        /// Time
        ///
        /// <summary>
        /// Gets or sets the announced time.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public DateTime Time { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Title
        ///
        /// <summary>
        /// Gets or sets the title.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Title { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Description
        ///
        /// <summary>
        /// Gets or sets the description.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Description { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// OpenUrl
        ///
        /// <summary>
        /// Gets or sets the URL to open in the new browser.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string OpenUrl { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Url
        ///
        /// <summary>
        /// Gets or sets the URL to open in the internal browser.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Url { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Width
        ///
        /// <summary>
        /// Gets or sets the width of the internal browser view.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Width { get; set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Height
        ///
        /// <summary>
        /// Gets or sets the height of the internal browser view.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Height { get; set; }
    }
}
