/*
 * Holds one announcement as a plain settable record: a time, title and description text, two URIs,
 * and a width and height. It has no validation or behavior of its own.
 */
namespace Cube.Services.Weather {
    /* --------------------------------------------------------------------- */
    ///
    /// Announcement
    /// 
    /// <summary>
    /// アナウンスメントを表すオブジェクトです。
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class Announcement {
        public System.DateTime Time { get; set; }
        public string Title         { get; set; }
        public string Description   { get; set; }
        public System.Uri OpenUri   { get; set; }
        public System.Uri Uri       { get; set; }
        public int Width            { get; set; }
        public int Height           { get; set; }
    }
}
