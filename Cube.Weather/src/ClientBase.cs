namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// ClientBase class
    ///
    /// <summary>
    /// Provides functionality of a base client for the Weather API.
    /// </summary>
    ///
    /* ---------------------------------------------------------------------- */
    public class ClientBase : Cube.Net.Http.ClientBase
    {
        #region Constructors

        /* ------------------------------------------------------------------ */
        ///
        /// ClientBase
        ///
        /// <summary>
        /// Initializes a new instance of the ClientBase class.
        /// </summary>
        ///
        /* ------------------------------------------------------------------ */
        protected ClientBase() { }

        #endregion

        #region Properties

        /* ------------------------------------------------------------------ */
        ///
        /// Area
        ///
        /// <summary>
        /// Gets or sets the Area object.
        /// </summary>
        ///
        /// <value>
        /// The Area object.
        /// </value>
        ///
        /* ------------------------------------------------------------------ */
        public AreaInfo Area { get; set; } = Cube.Weather.Area.National;

        /* ------------------------------------------------------------------ */
        ///
        /// Skin
        ///
        /// <summary>
        /// Gets or sets the image skin type.
        /// </summary>
        ///
        /// <value>
        /// The image skin type.
        /// </value>
        ///
        /* ------------------------------------------------------------------ */
        public string Skin { get; set; } = "sketch";

        /* ------------------------------------------------------------------ */
        ///
        /// Partner
        ///
        /// <summary>
        /// Gets or sets the partner tag.
        /// </summary>
        ///
        /// <value>
        /// The partner tag.
        /// </value>
        ///
        /* ------------------------------------------------------------------ */
        public string Partner { get; set; } = "www2";

        #endregion
    }
}
