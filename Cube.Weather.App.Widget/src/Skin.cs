namespace Cube.Weather.App.Widget
{
    /* --------------------------------------------------------------------- */
    ///
    /// Skin
    ///
    /// <summary>
    /// Represents the skin of the widget.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class Skin
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// Skin
        ///
        /// <summary>
        /// Initializes a new instance of the Skin class with the specified
        /// name.
        /// </summary>
        ///
        /// <param name="name">Name of the skin.</param>
        ///
        /* ----------------------------------------------------------------- */
        public Skin(string name) { Name = name; }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Name
        ///
        /// <summary>
        /// Gets the name of the skin.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Name { get; }

        /* ----------------------------------------------------------------- */
        ///
        /// Sketch
        ///
        /// <summary>
        /// Gets the Sketch skin, the default one.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public static Skin Sketch { get; } = new Skin("sketch");

        #endregion
    }
}
