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
        public Skin(string name) { Name = name; }

        public string Name { get; }

        public static Skin Sketch { get; } = new Skin("sketch");
    }
}
