namespace Cube.Core.Maths.Base
{
    using Cube.Core.Logging;
    using System;
    using System.Numerics;

    public static class ColorExtensions
    {
        /// <summary>
        /// Converts a hex string or RGB string to a <see cref="Color4"/>.
        /// </summary>
        /// <param name="color">
        /// The color to convert, either as a hex string (#RRGGBB) or a comma-separated RGB string (R,G,B).
        /// </param>
        /// <returns>The converted <see cref="Color4"/>.</returns>
        public static Color4 ToColor4(this string color)
        {
            // Only a leading '#' selects hex parsing. A null string throws here, before any
            // fallback.
            if (color.StartsWith('#'))
            {
                return Color4.FromHex(color);
            }
            else
            {
                var rgb = color.Split(',');
                // Fewer than three parts, including an empty string (one part), logs and returns
                // white. Parts after the fourth are ignored.
                if (rgb.Length < 3)
                {
                    Log.LogError("Invalid color format. Expected '255,255,255,<optional alpha>'", typeof(ColorExtensions));
                    return Color4.White; // Default to white if the format is invalid
                }
                // byte.Parse throws on non-numeric parts or values above 255, so only a short part
                // count falls back to white. Whitespace around a number is accepted, so "255, 0,
                // 0" parses.
                byte red = byte.Parse(rgb[0], System.Globalization.CultureInfo.InvariantCulture);
                byte green = byte.Parse(rgb[1], System.Globalization.CultureInfo.InvariantCulture);
                byte blue = byte.Parse(rgb[2], System.Globalization.CultureInfo.InvariantCulture);
                // With no fourth part, alpha is fully opaque (255), so "10,20,30" equals
                // "10,20,30,255".
                int alpha = rgb.Length > 3 ? byte.Parse(rgb[3], System.Globalization.CultureInfo.InvariantCulture) : 255;

                return new Color4(red, green, blue, alpha);
            }
        }

        /// <summary>
        /// Interpolates between two colors based on the provided factor.
        /// </summary>
        /// <returns>Interpolated <see cref="Color4" />.</returns>
        public static Color4 Interpolate(this Color4 source, Color4 target, float factor)
        {
            // The factor is not clamped. 0 yields source, 1 yields target, 0.5 the midpoint, and
            // values outside 0..1 extrapolate. For example, R 0 to 1 at 1.5 gives 1.5.
            var red = source.R + ((target.R - source.R) * factor);
            var green = source.G + ((target.G - source.G) * factor);
            var blue = source.B + ((target.B - source.B) * factor);
            var alpha = source.A + ((target.A - source.A) * factor);
            return new Color4(red, green, blue, alpha);
        }

        /// <summary>
        /// Adds two colors together.
        /// </summary>
        /// <returns>New <see cref="Color4"/>.</returns>
        public static Color4 Add(this Color4 source, Color4 target)
        {
            // Channels are summed with no clamping here, so results may exceed the range of either
            // input.
            return new Color4(
                source.R + target.R,
                source.G + target.G,
                source.B + target.B,
                source.A + target.A
            );
        }

        /// <summary>
        /// Subtracts one color from another.
        /// </summary>
        /// <returns>New <see cref="Color4"/>.</returns>
        public static Color4 Subtract(this Color4 source, Color4 target)
        {
            // Results may go negative, since nothing clamps the difference.
            return new Color4(
                source.R - target.R,
                source.G - target.G,
                source.B - target.B,
                source.A - target.A
            );
        }

        /// <summary>
        /// Multiplies two colors together.
        /// </summary>
        /// <returns>New <see cref="Color4"/>.</returns>
        public static Color4 Multiply(this Color4 source, Color4 target)
        {
            // Channels are multiplied one by one, not as a dot product. This acts as modulation,
            // such as tinting by a colour.
            return new Color4(
                source.R * target.R,
                source.G * target.G,
                source.B * target.B,
                source.A * target.A
            );
        }

        /// <summary>
        /// Converts a <see cref="Color4"/> to a <see cref="Span{Single}"/>.
        /// </summary>
        /// <param name="source">The color to convert.</param>
        /// <returns>The converted <see cref="Span{Single}"/>.</returns>
        public static Span<float> AsSpan(this Color4 source) =>
            new float[] { source.R, source.G, source.B, source.A };

        /// <summary>
        /// Converts a <see cref="Color4"/> to a <see cref="Vector4"/>.
        /// </summary>
        /// <param name="source">The color to convert.</param>
        /// <returns>The converted <see cref="Vector4"/>.</returns>
        public static Vector4 AsVector4(this Color4 source) =>
            new(source.R, source.G, source.B, source.A);

        /// <summary>
        /// Converts a <see cref="Vector4"/> to a <see cref="Color4"/>.
        /// </summary>
        /// <param name="source">The vector to convert.</param>
        /// <returns>The converted <see cref="Color4"/>.</returns>
        public static Color4 AsColor4(this Vector4 source) =>
           new(source.X, source.Y, source.Z, source.W);
    }
}
