/*
 * Holds rainfall information as plain settable values: an integer area code, a double rain value,
 * a URI, and a width and height, none of them checked.
 */
namespace Cube.Services.Weather {
    /* --------------------------------------------------------------------- */
    ///
    /// Nowcast
    /// 
    /// <summary>
    /// 降雨情報を表すクラスです。
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class Nowcast {
        public int AreaCode { get; set; }
        public double Rain  { get; set; }
        public System.Uri Uri { get; set; }
        public int Width { get; set; }
        public int Height { get; set; }
    }
}
