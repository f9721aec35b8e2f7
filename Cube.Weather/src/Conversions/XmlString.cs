/*
 * Converts text values from the weather XML into .NET numbers and enums without throwing: each
 * method returns either the parsed value or a fixed fallback. ToWeather, ToWindDirection and
 * ToWindSpeed all parse through ToInt first and use its -1 result to jump straight to Unknown.
 * After that, they accept only integers that are a declared member of the target enum.
 */
using System;
using System.Globalization;

namespace Cube.Weather.Conversions
{
    /* ----------------------------------------------------------------- */
    ///
    /// XmlString
    /// 
    /// <summary>
    /// 「天気予報XML」の内容を .NET Framework のクラスに変換します。
    /// </summary>
    ///
    /* ----------------------------------------------------------------- */
    static class XmlString
    {
        /* ----------------------------------------------------------------- */
        ///
        /// ToInt
        /// 
        /// <summary>
        /// XML の内容を Int32 クラスに変換します。
        /// </summary>
        /// 
        /// <remarks>
        /// 空文字列から変換した場合は -1 を返却します。
        /// 変換できない場合も -1 を返却します。
        /// </remarks>
        /// 
        /// <param name="s">天気予報XML の内容</param>
        /// 
        /* ----------------------------------------------------------------- */
        public static int ToInt(this string s)
        {
            // Null and empty input take the same -1 path as text that cannot be parsed, so a
            // caller cannot tell a missing value from a literal "-1".
            if (string.IsNullOrEmpty(s)) return -1;
            // int.Parse uses the current culture and throws on text such as "3.5" or an
            // out-of-range value such as "99999999999"; the catch turns every such case into -1.
            try { return int.Parse(s); }
            catch { return -1; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ToDouble
        /// 
        /// <summary>
        /// XML の内容を Double クラスに変換します。
        /// </summary>
        /// 
        /// <remarks>
        /// 空文字列から変換した場合は 0.0 を返却します。
        /// 変換できない場合も 0.0 を返却します。
        /// </remarks>
        /// 
        /// <param name="s">天気予報XML の内容</param>
        /// 
        /* ----------------------------------------------------------------- */
        public static double ToDouble(this string s)
        {
            // 0.0 is the fallback for null, empty or unparsable text, so it cannot be told apart
            // from a real reading of zero.
            if (string.IsNullOrEmpty(s)) return 0.0;
            // The invariant culture fixes the decimal separator as '.', so "12.5" parses to 12.5
            // whatever the machine's locale.
            try { return double.Parse(s, CultureInfo.InvariantCulture); }
            catch { return 0.0; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ToWeather
        /// 
        /// <summary>
        /// XML の内容を天候状態に関する列挙型に変換します。
        /// </summary>
        /// 
        /// <param name="s">天気予報XML の内容</param>
        /// 
        /* ----------------------------------------------------------------- */
        public static Kind ToWeather(this string s)
        {
            var result = ToInt(s);
            // Any negative value, including the -1 that ToInt returns on failure, maps to Unknown
            // before the enum check.
            if (result < 0) return Kind.Unknown;
            // Only declared values pass: "30" gives Rainy, while "40" is not a member of Kind and
            // gives Unknown.
            try { return Enum.IsDefined(typeof(Kind), result) ? (Kind)result : Kind.Unknown; }
            catch { return Kind.Unknown; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ToWindDirection
        /// 
        /// <summary>
        /// XML の内容を風向に関する列挙型に変換します。
        /// </summary>
        /// 
        /// <param name="s">天気予報XML の内容</param>
        /// 
        /* ----------------------------------------------------------------- */
        public static WindDirection ToWindDirection(this string s)
        {
            var result = ToInt(s);
            // Zero is not negative, so "0" reaches the check below and yields None rather than
            // Unknown.
            if (result < 0) return WindDirection.Unknown;
            try { return Enum.IsDefined(typeof(WindDirection), result) ? (WindDirection)result : WindDirection.Unknown; }
            catch { return WindDirection.Unknown; }
        }

        /* ----------------------------------------------------------------- */
        ///
        /// ToWindSpeed
        /// 
        /// <summary>
        /// XML の内容を風速に関する列挙型に変換します。
        /// </summary>
        /// 
        /// <param name="s">天気予報XML の内容</param>
        /// 
        /* ----------------------------------------------------------------- */
        public static WindSpeed ToWindSpeed(this string s)
        {
            var result = ToInt(s);
            if (result < 0) return WindSpeed.Unknown;
            // WindSpeed has no member with value 0, so "0" yields Unknown, while "2" yields
            // Medium.
            try { return Enum.IsDefined(typeof(WindSpeed), result) ? (WindSpeed)result : WindSpeed.Unknown; }
            catch { return WindSpeed.Unknown; }
        }
    }
}
