/*
 * Turns wind enum values into display text taken from the localized resources, for use in place of
 * the enum's own ToString. Any value without a case of its own falls back to the Unknown resource
 * string, so every input yields one of the resource strings.
 */
using System;

namespace Cube.Weather
{
    /* ----------------------------------------------------------------- */
    /// <summary>
    /// WindConversions
    /// </summary>
    ///
    /* ----------------------------------------------------------------- */
    public static class WindConversions
    {
        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Description
        /// </summary>
        ///
        /// <remarks>
        /// この処理は ToString() の代わりに使用することを想定しています。
        /// WindDirection クラスは Enum クラスであるため、そのままだと、
        /// クラス名が表示されます。
        /// </remarks>
        ///
        /// <param name="src">日本語表記に変換するインスタンス</param>
        ///
        /* ----------------------------------------------------------------- */
        public static string Description(this WindDirection src)
        {
            // Only the eight main directions, None and Unknown have text of their own. In-between
            // directions such as NorthNorthEast (1) or EastSouthEast (5), and Invalid (254), reach
            // the default case.
            switch (src)
            {
                case WindDirection.North:     return Properties.Resources.North;
                case WindDirection.NorthEast: return Properties.Resources.NorthEast;
                case WindDirection.NorthWest: return Properties.Resources.NorthWest;
                case WindDirection.South:     return Properties.Resources.South;
                case WindDirection.SouthEast: return Properties.Resources.SouthEast;
                case WindDirection.SouthWest: return Properties.Resources.SouthWest;
                case WindDirection.East:      return Properties.Resources.East;
                case WindDirection.West:      return Properties.Resources.West;
                case WindDirection.None:      return Properties.Resources.None;
                case WindDirection.Unknown:   return Properties.Resources.Unknown;
                // This case also covers values cast from integers outside the enum, such as
                // (WindDirection)100.
                default:                      return Properties.Resources.Unknown;
            }
        }

        /* ----------------------------------------------------------------- */
        /// <summary>
        /// Description
        /// </summary>
        ///
        /// <remarks>
        /// この処理は ToString() の代わりに使用することを想定しています。
        /// WindSpeed クラスは Enum クラスであるため、そのままだと、クラス名が
        /// 表示されます。
        /// </remarks>
        ///
        /// <param name="src">日本語表記に変換するインスタンス</param>
        ///
        /* ----------------------------------------------------------------- */
        public static string Description(this WindSpeed src)
        {
            // All four declared speeds map to text of their own, and the Unknown case returns the
            // same string as the default.
            switch (src)
            {
                case WindSpeed.Weak:     return Properties.Resources.Weak;
                case WindSpeed.Medium:   return Properties.Resources.Medium;
                case WindSpeed.Strong:   return Properties.Resources.Strong;
                case WindSpeed.Ultimate: return Properties.Resources.Ultimate;
                case WindSpeed.Unknown:  return Properties.Resources.Unknown;
                // Undeclared values such as (WindSpeed)0 land here, because the declared speeds
                // start at 1.
                default:                 return Properties.Resources.Unknown;
            }
        }
    }
}
