/*
 * Describes one area as a fixed code, prefecture name and city name, plus a settable Link to
 * another AreaInfo. ToString yields the city, so the object displays as its city name.
 */
namespace Cube.Services.Weather {
    /* --------------------------------------------------------------------- */
    ///
    /// AreaInfo
    /// 
    /// <summary>
    /// 地域情報を表すクラスです。
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public class AreaInfo {

        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// AreaInfo
        /// 
        /// <summary>
        /// AreaInfo オブジェクトを初期化します。
        /// </summary>
        /// 
        /// <param name="code">コード</param>
        /// <param name="prefecture">都道府県名</param>
        /// <param name="city">都市名</param>
        ///
        /* ----------------------------------------------------------------- */
        public AreaInfo(int code, string prefecture, string city) {
            // Arguments are stored as given with no checks: null names are kept, and any int,
            // including zero or negative, is accepted as the code.
            Code       = code;
            Prefecture = prefecture;
            City       = city;
            // Link starts null and is the only property that can be set from outside after
            // construction. AreaCollection.ParseCsv adds entries without touching it, so any
            // linking is up to whoever sets it later.
            Link       = null;
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Code
        /// 
        /// <summary>
        /// コードを取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public int Code { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Prefecture
        /// 
        /// <summary>
        /// 都道府県名を取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public string Prefecture { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// City
        /// 
        /// <summary>
        /// 都市名を取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public string City { get; private set; }

        /* ----------------------------------------------------------------- */
        ///
        /// Link
        /// 
        /// <summary>
        /// 関連する AreaInfo オブジェクトを取得または設定します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public AreaInfo Link { get; set; }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// ToString
        /// 
        /// <summary>
        /// 文字列に変換します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public override string ToString() {
            // Returns City unchanged, so a null city gives a null string, and two areas with the
            // same city print alike even if their codes differ.
            return City;
        }

        #endregion
    }
}
