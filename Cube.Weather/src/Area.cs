/*
 * Lazily builds and caches the area data shared by the whole library. It holds the prefecture
 * names read from a resource text, a single national AreaInfo, and the forecast and nowcast area
 * collections. Each cached field is filled the first time its property is read, and later reads
 * return that same instance.
 */
using System.Collections.Generic;
using System.IO;
using System.Text;
using Cube.Weather.Properties;

namespace Cube.Weather
{
    /* --------------------------------------------------------------------- */
    ///
    /// Area
    ///
    /// <summary>
    /// Provides functionality to get the area information.
    /// </summary>
    ///
    /* --------------------------------------------------------------------- */
    public static class Area
    {
        #region Properties

        /* ----------------------------------------------------------------- */
        ///
        /// Prefectures
        ///
        /// <summary>
        /// Gets the collection of prefecture names.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public static IEnumerable<string> Prefectures
        {
            get
            {
                // The list is parsed only once. Callers get the same list every time, so anything
                // added to it is seen by all later readers.
                if (_prefectures == null)
                {
                    _prefectures = new List<string>();
                    // The resource text is wrapped in a UTF-8 memory stream so that StreamReader
                    // can split it into lines.
                    using (var sr = new StreamReader(new MemoryStream(Encoding.UTF8.GetBytes(Resources.Prefecture))))
                    {
                        while (!sr.EndOfStream)
                        {
                            var src = sr.ReadLine();
                            // Empty lines, such as one left by a trailing newline, are skipped, so
                            // every entry is a non-empty name.
                            if (!string.IsNullOrEmpty(src)) _prefectures.Add(src);
                        }
                    }
                }
                return _prefectures;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// National
        ///
        /// <summary>
        /// Gets the instance of the AreaInfo class representing a national.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public static AreaInfo National
        {
            get
            {
                // The national area uses code -1. The monitors only use Area.Code when it is
                // greater than zero, so selecting this area makes them fall back to their default
                // area code.
                if (_national == null) _national = new AreaInfo(-1,
                    Resources.NationalName, Resources.NationalDescription
                );
                return _national;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ForecastAreas
        ///
        /// <summary>
        /// Gets the instance of the ForecastAreaCollection class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public static AreaCollection ForecastAreas
        {
            get
            {
                // Constructing the collection parses the whole WeatherArea CSV resource, so that
                // cost is paid only on the first read.
                if (_forecastAreas == null) _forecastAreas = new ForecastAreaCollection();
                return _forecastAreas;
            }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// NowcastAreas
        ///
        /// <summary>
        /// Gets the instance of the NowcastAreaCollection class.
        /// </summary>
        ///
        /* ----------------------------------------------------------------- */
        public static AreaCollection NowcastAreas
        {
            get
            {
                // Parses the NowCastArea resource once. The field is typed as the subclass but is
                // returned through the base type.
                if (_nowcastAreas == null) _nowcastAreas = new NowcastAreaCollection();
                return _nowcastAreas;
            }
        }

        #endregion

        #region Fields
        private static List<string> _prefectures;
        private static AreaInfo _national;
        private static AreaCollection _forecastAreas;
        private static NowcastAreaCollection _nowcastAreas;
        #endregion
    }
}
