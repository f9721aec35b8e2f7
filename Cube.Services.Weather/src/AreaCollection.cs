/*
 * Builds a read-only lookup of AreaInfo entries, keyed by integer code, from CSV text passed to
 * the constructor. The constructor hands the text to ParseCsv, which splits each row into fields
 * and asks the derived class's ConvertTo to turn them into a code and entry pair. The base
 * ConvertTo only throws, so every subclass must override it. Rows that yield a null entry are
 * dropped, and the first row for a given code wins. After construction the dictionary is only
 * read, through Count, Items, Contains, the two Find overloads and Filter.
 */
namespace Cube.Services.Weather {
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using System.Text;
    using Microsoft.VisualBasic.FileIO;

    /* --------------------------------------------------------------------- */
    ///
    /// AreaCollection
    /// 
    /// <summary>
    /// 地域情報の集合を表現するクラスです。
    /// </summary>
    /// 
    /* --------------------------------------------------------------------- */
    public abstract class AreaCollection {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// AreaCollection
        /// 
        /// <summary>
        /// CSV データから初期化します。
        /// </summary>
        /// 
        /// <param name="src">CSV 文字列</param>
        ///
        /* ----------------------------------------------------------------- */
        protected AreaCollection(string src) {
            // ParseCsv runs inside the base constructor, so an overridden ConvertTo is called
            // before the derived constructor body runs. It must not rely on fields set in that
            // body, though derived field initializers have already run.
            ParseCsv(src);
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Count
        /// 
        /// <summary>
        /// 要素数を取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public int Count {
            get { return _areas.Count; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Items
        /// 
        /// <summary>
        /// 登録されている AreaInfo オブジェクトを表す
        /// IEnumerable オブジェクトを取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public IEnumerable<AreaInfo> Items {
            get { return _areas.Values; }
        }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// Contains
        /// 
        /// <summary>
        /// 引数に指定されたコードに対する AreaInfo が
        /// 存在するかどうかを判定します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public bool Contains(int code) {
            return _areas.ContainsKey(code);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Find
        /// 
        /// <summary>
        /// 指定されたコードに対応する AreaInfo オブジェクトを
        /// 取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public AreaInfo Find(int code) {
            // Checking first makes an unknown code return null instead of the KeyNotFoundException
            // the indexer would throw.
            if(!Contains(code)) return null;
            return _areas[code];
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Find
        /// 
        /// <summary>
        /// 指定された都市名に対応する AreaInfo オブジェクトを
        /// 取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public AreaInfo Find(string city) {
            // Scans entries linearly, comparing City with ordinal string equality, and returns the
            // first match, or null when no entry has that city.
            return Items.FirstOrDefault(e => e.City == city);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Filter
        /// 
        /// <summary>
        /// 指定された都道府県名で AreaInfo をフィルタリングした
        /// IEnumerable オブジェクトを取得します。
        /// </summary>
        /// 
        /* ----------------------------------------------------------------- */
        public IEnumerable<AreaInfo> Filter(string prefecture) {
            // Deferred query: it is evaluated on each enumeration and yields nothing when no entry
            // matches.
            return Items.Where(e => e.Prefecture == prefecture);
        }

        #endregion

        #region Others

        /* ----------------------------------------------------------------- */
        ///
        /// ConvertTo
        /// 
        /// <summary>
        /// CSV データを Dictionary オブジェクトへ変換します。
        /// </summary>
        /// 
        /// <param name="src">CSV 形式の文字列</param>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual KeyValuePair<int, AreaInfo> ConvertTo(string[] src) {
            // Because this throws, a subclass that does not override it fails on the first CSV
            // row; an empty source never reaches it.
            throw new InvalidOperationException();
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ParseCsv
        /// 
        /// <summary>
        /// CSV データを解析します。
        /// </summary>
        /// 
        /// <param name="src">CSV 文字列</param>
        ///
        /* ----------------------------------------------------------------- */
        private void ParseCsv(string src) {
            // The string is encoded as UTF-8 bytes into a memory stream for the parser to read; a
            // null src makes GetBytes throw ArgumentNullException.
            using(var ms = new MemoryStream(Encoding.UTF8.GetBytes(src))) {
                using(var parser = new TextFieldParser(ms)) {
                    parser.TextFieldType = FieldType.Delimited;
                    parser.SetDelimiters(",");

                    while(!parser.EndOfData) {
                        var fields = parser.ReadFields();
                        var e = ConvertTo(fields);
                        // A result with a null Value, such as default(KeyValuePair), skips the
                        // row, and a code already present keeps its first entry: rows coded 13,
                        // 13, 14 keep the first 13 and the 14, so Count is 2.
                        if(e.Value != null && !_areas.ContainsKey(e.Key)) {
                            _areas.Add(e.Key, e.Value);
                        }
                    }
                }
            }
        }

        #endregion

        #region Fields
        /// <summary>
        /// Filled only by ParseCsv during construction; every query method reads from it.
        /// </summary>
        private Dictionary<int, AreaInfo> _areas = new Dictionary<int, AreaInfo>();
        #endregion
    }
}
