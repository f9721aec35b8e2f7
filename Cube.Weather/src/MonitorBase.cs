/*
 * Serves as the base for monitors in this namespace, adding a partner code, a target area and a
 * skin name on top of the Cube.Net.Http monitor. It passes the content converter straight to the
 * base constructor. Both Area and Skin call the inherited Reset only when the assigned value
 * actually differs from the stored one, so assigning the same value again does nothing.
 */
using System.Net.Http;

namespace Cube.Weather
{
    /* ----------------------------------------------------------------- */
    /// <summary>
    /// MonitorBase
    /// </summary>
    ///
    /* ----------------------------------------------------------------- */
    public abstract class MonitorBase<TValue> : Cube.Net.Http.Monitor<TValue> where TValue : class
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Partner
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Partner { get; set; } = "www2";

        #endregion

        #region Constructors and Destructors

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// MonitorBase
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public MonitorBase(Cube.Net.Http.IContentConverter<TValue> converter) :
            base(converter) { }

        #endregion

        #region Fields

        /// <summary>
        /// Both fields start as null, so Area and Skin read null until they are set.
        /// </summary>
        private string _skin = null;
        private AreaInfo _area = null;

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// 対象地域の情報を取得または設定します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public AreaInfo Area
        {
            get { return _area; }
            set
            {
                // The comparison is by reference: assigning a different AreaInfo instance calls
                // Reset even if its contents match the current one.
                if (ReferenceEquals(_area, value)) return;
                _area = value;
                Reset();
            }
        }

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// 適用するスキン名を取得または設定します。
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public string Skin
        {
            get { return _skin; }
            set
            {
                // String == compares by value, so setting an equal string, or setting null when
                // the field is already null, skips Reset.
                if (_skin == value) return;
                _skin = value;
                Reset();
            }
        }

        #endregion
    }
}
