/*
 * Holds the area table for NowCast delivery: the constructor passes the NowCastArea resource to
 * AreaCollection, and ConvertTo turns one row of strings into a code/AreaInfo pair, returning code
 * 0 with no area when a row cannot be read.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* ---------------------------------------------------------------------- */
    ///
    /// NowCastAreaCollection
    /// 
    /// <summary>
    /// NowCast 配信用の地方情報を保持するクラスです。
    /// </summary>
    /// 
    /* ---------------------------------------------------------------------- */
    public class NowCastAreaCollection : AreaCollection
    {
        #region Constructors

        /* ------------------------------------------------------------------ */
        ///
        /// NowCastAreaCollection
        /// 
        /// <summary>
        /// Object を初期化します。
        /// </summary>
        /// 
        /* ------------------------------------------------------------------ */
        public NowCastAreaCollection() :
            base(Resources.NowCastArea) { }

        #endregion

        #region Methods

        /* ------------------------------------------------------------------ */
        ///
        /// ConvertTo
        /// 
        /// <summary>
        /// 初期化時に指定されたリスト（文字列配列）を地方情報に
        /// 変換します。
        /// </summary>
        /// 
        /// <param name="src">初期化パラメータ.</param>
        /// 
        /// <returns>変換された地方情報</returns>
        /// 
        /* ------------------------------------------------------------------ */
        protected override KeyValuePair<Int32, AreaInfo> ConvertTo(string[] src)
        {
            // Any failure here, such as a non-numeric first column or fewer than three columns, is
            // written to Trace and falls through to the empty pair below.
            try
            {
                // The first column is parsed as a decimal integer, so "01100" gives 1100 and a
                // null entry gives 0.
                var code       = Convert.ToInt32(src[0]);
                var prefecture = src[1];
                var city       = src[2];
                var area       = new AreaInfo(code, prefecture, city);
                // The same code is used both as the key and inside AreaInfo.
                return new KeyValuePair<Int32, AreaInfo>(code, area);
            }
            catch (Exception err) { Trace.TraceError(err.ToString()); }
            // A failed row gives key 0 with a null area.
            return new KeyValuePair<Int32, AreaInfo>(0, null);
        }

        #endregion
    }
}
