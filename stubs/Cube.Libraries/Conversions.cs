/* ------------------------------------------------------------------------- */
// Stand-in for the maker's conversion library (namespace Cube.Conversions).
/* ------------------------------------------------------------------------- */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace Cube.Conversions
{
    /// <summary>Appends query values to a URI.</summary>
    public static class UriQuery
    {
        public static Uri With(this Uri src, string key, string value)
        {
            var query = $"{Uri.EscapeDataString(key)}={Uri.EscapeDataString(value ?? string.Empty)}";
            var builder = new UriBuilder(src);
            builder.Query = string.IsNullOrEmpty(builder.Query) ? query : $"{builder.Query.Substring(1)}&{query}";
            return builder.Uri;
        }

        public static Uri With(this Uri src, IDictionary<string, string> query)
        {
            var dest = src;
            foreach (var e in query) dest = dest.With(e.Key, e.Value);
            return dest;
        }

        public static Uri With(this Uri src, SoftwareVersion version) => src.With("ver", version.ToString());
    }

    public static class DateTimeConversions
    {
        /// <summary>Parses the string in the exact format as local time.</summary>
        public static DateTime ToLocalTime(this string src, string format) =>
            DateTime.ParseExact(src, format, CultureInfo.InvariantCulture, DateTimeStyles.AssumeLocal);
    }
}
