using System;
using System.IO;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Microsoft.VisualBasic.FileIO;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// AreaCollection
    ///
    /// <summary>
    /// Represents an AreaInfo collection.
    /// </summary>
    ///
    /// <remarks>
    /// Instance of inherited class can contain multiple AreaInfo instance.
    /// </remarks>
    ///
    /* --------------------------------------------------------------------- */
    public abstract class AreaCollection
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// AreaCollection
        ///
        /// <summary>
        /// Initializes a new instance of the AreaCollection class.
        /// </summary>
        ///
        /// <param name="src">Source string of the CSV(RFC4180).</param>
        ///
        /* ----------------------------------------------------------------- */
        protected AreaCollection(string src)
        {
            // Parsing runs inside the base constructor, so ConvertTo overrides execute before any
            // derived constructor body. Overrides must not rely on derived fields assigned there.
            // The _areas initializer has already run, because field initializers precede the base
            // constructor call.
            ParseCsv(src);
        }

        #endregion

        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Count
        ///
        /// <summary>
        /// Gets the number of AreaInfo objects.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public int Count
        {
            // This counts the stored entries after rejected rows and duplicate codes were dropped.
            // It can be lower than the number of CSV lines.
            get { return _areas.Count; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Items
        ///
        /// <summary>
        /// Gets the sequence of AreaInfo objects.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public IEnumerable<AreaInfo> Items
        {
            get { return _areas.Values; }
        }

        #endregion

        #region Methods

        /* ----------------------------------------------------------------- */
        ///
        /// Contains
        ///
        /// <summary>
        /// Determines whether the collection contains an AreaInfo object
        /// corresponding to the specified code.
        /// </summary>
        ///
        /// <param name="code">Area code of JMA.</param>
        ///
        /// <returns>
        /// true if the collection contains an AreaInfo object with
        /// the specified code; otherwise, false.
        /// </returns>
        ///
        /* ----------------------------------------------------------------- */
        public bool Contains(int code)
        {
            // The key is the code that ConvertTo returned for the row.
            return _areas.ContainsKey(code);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Find
        ///
        /// <summary>
        /// Returns the AreaInfo object corresponding to the specified
        /// code.
        /// </summary>
        ///
        /// <param name="code">Area code of JMA.</param>
        ///
        /// <returns>AreaInfo instance.</returns>
        ///
        /* ----------------------------------------------------------------- */
        public AreaInfo Find(int code)
        {
            // An unknown code returns null rather than throwing KeyNotFoundException.
            if (!Contains(code)) return null;
            return _areas[code];
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Find
        ///
        /// <summary>
        /// Returns the AreaInfo object with the first occurrence of the
        /// specified city name.
        /// </summary>
        ///
        /// <param name="city">City name.</param>
        ///
        /// <returns>AreaInfo instance.</returns>
        ///
        /* ----------------------------------------------------------------- */
        public AreaInfo Find(string city)
        {
            // Comparison is ordinal and case-sensitive, with no trimming. "First" follows the
            // dictionary's enumeration order, which Dictionary does not promise to match CSV
            // order. Returns null when nothing matches.
            return Items.FirstOrDefault(x => x.City == city);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// Filter
        ///
        /// <summary>
        /// Returns the AreaInfo objects that have the same prefecture name.
        /// </summary>
        ///
        /// <param name="prefecture">Prefecture name.</param>
        ///
        /// <returns>AreaInfo instances.</returns>
        ///
        /* ----------------------------------------------------------------- */
        public IEnumerable<AreaInfo> Filter(string prefecture)
        {
            // The result is evaluated lazily on each enumeration and is empty when no prefecture
            // matches.
            return Items.Where(x => x.Prefecture == prefecture);
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ConvertTo
        ///
        /// <summary>
        /// Converts the specified string array to the KeyValuePair instance
        /// having the AreaInfo object.
        /// </summary>
        ///
        /// <param name="src">Source array.</param>
        ///
        /// <returns>KeyValuePair instance.</returns>
        ///
        /* ----------------------------------------------------------------- */
        protected virtual KeyValuePair<int, AreaInfo> ConvertTo(string[] src)
        {
            // Every subclass must override this. Because the constructor parses immediately, a
            // subclass without an override throws during construction as soon as the CSV has a
            // row.
            throw new InvalidOperationException();
        }

        #endregion

        #region Implementations

        /* ----------------------------------------------------------------- */
        ///
        /// ParseCsv
        ///
        /// <summary>
        /// Parses the specified string as the CSV(RFC4180).
        /// </summary>
        ////
        /// <param name="src">Source string.</param>
        ///
        /* ----------------------------------------------------------------- */
        private void ParseCsv(string src)
        {
            using (var ms = new MemoryStream(Encoding.UTF8.GetBytes(src)))
            using (var parser = new TextFieldParser(ms))
            {
                parser.TextFieldType = FieldType.Delimited;
                parser.SetDelimiters(",");

                // ReadFields sits outside ConvertTo's try block. A malformed quoted line throws
                // MalformedLineException out of the constructor instead of being skipped.
                while (!parser.EndOfData)
                {
                    var cols  = parser.ReadFields();
                    var item  = ConvertTo(cols);
                    // A null value is the rejection marker that subclasses return after logging.
                    // The bad row is skipped and loading continues.
                    if (item.Value == null) continue;
                    // With duplicate codes the first row wins. Later rows with the same code are
                    // ignored without logging.
                    if (_areas.ContainsKey(item.Key)) continue;
                    _areas.Add(item.Key, item.Value);
                }
            }
        }

        #endregion

        #region Field

        private Dictionary<int, AreaInfo> _areas = new Dictionary<int, AreaInfo>();

        #endregion
    }

    /* --------------------------------------------------------------------- */
    ///
    /// ForecastAreaCollection
    ///
    /// <summary>
    /// Represents an AreaInfo collection that is used by the ForecastMonitor.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class ForecastAreaCollection : AreaCollection
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// ForecastAreaCollection
        ///
        /// <summary>
        /// Initializes a new instance of the ForecastAreaCollection class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public ForecastAreaCollection() : base(Properties.Resources.WeatherArea) { }

        #endregion

        #region Implementation

        /* ----------------------------------------------------------------- */
        ///
        /// ConvertTo
        ///
        /// <summary>
        /// Converts the specified string array to the KeyValuePair instance
        /// having the AreaInfo object.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override KeyValuePair<int, AreaInfo> ConvertTo(string[] src)
        {
            // Expects at least seven columns. Columns 0–2 describe the stored entry and columns
            // 4–6 its linked entry, while column 3 is not read. A short row
            // (IndexOutOfRangeException) or a non-numeric code (FormatException) is caught,
            // logged, and turned into the rejection marker.
            try
            {
                var ncode        = Convert.ToInt32(src[0]);
                var npref        = src[1];
                var ncity        = src[2];
                var nitem        = new AreaInfo(ncode, npref, ncity);

                var wcode        = Convert.ToInt32(src[4]);
                var wpref        = src[5];
                var wcity        = src[6];
                var witem        = new AreaInfo(wcode, wpref, wcity);

                // Only the first entry is stored under its code. The second is reachable only
                // through Link.
                witem.Link = nitem;
                nitem.Link = witem;

                return new KeyValuePair<int, AreaInfo>(ncode, nitem);
            }
            catch (Exception err) { Cube.Log.Operations.LogError(this, err.Message, err); }

            // The (0, null) pair is the rejection marker. The base class skips it because Value is
            // null, so key 0 is never added from a bad row.
            return new KeyValuePair<int, AreaInfo>(0, null);
        }

        #endregion
    }

    /* --------------------------------------------------------------------- */
    ///
    /// NowcastAreaCollection
    ///
    /// <summary>
    /// Represents an AreaInfo collection that is used by the NowcastMonitor.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public class NowcastAreaCollection : AreaCollection
    {
        #region Constructors

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastAreaCollection
        ///
        /// <summary>
        /// Initializes a new instance of the NowcastAreaCollection class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public NowcastAreaCollection() : base(Properties.Resources.NowCastArea) { }

        #endregion

        #region Implementation

        /* ----------------------------------------------------------------- */
        ///
        /// ConvertTo
        ///
        /// <summary>
        /// Converts the specified string array to the KeyValuePair instance
        /// having the AreaInfo object.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        protected override KeyValuePair<int, AreaInfo> ConvertTo(string[] src)
        {
            try
            {
                // Reads code, prefecture and city from the first three columns; any extra columns
                // are ignored. Short or non-numeric rows are handled as in ForecastAreaCollection.
                var wcode = Convert.ToInt32(src[0]);
                var wpref = src[1];
                var wcity = src[2];
                var witem = new AreaInfo(wcode, wpref, wcity);
                return new KeyValuePair<int, AreaInfo>(wcode, witem);
            }
            catch (Exception err) { Cube.Log.Operations.LogError(this, err.Message, err); }

            // This is the same rejection marker as in ForecastAreaCollection, and it is skipped by
            // the base parser.
            return new KeyValuePair<int, AreaInfo>(0, null);
        }

        #endregion
    }
}
