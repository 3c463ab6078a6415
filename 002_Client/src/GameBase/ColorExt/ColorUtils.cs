/*
 * Converts the Color to Color32 first, so each channel is clamped to 0..1, scaled to 0..255 and
 * printed as two lowercase hex digits.
 */
using UnityEngine;

namespace GameBase.ColorExt
{
    public static class ColorUtils
    {
        /// <summary>The color as rich text's "#rrggbbaa".</summary>
        public static string ColorToString(Color color)
        {
            Color32 c = color;
            return string.Format("#{0:x2}{1:x2}{2:x2}{3:x2}", c.r, c.g, c.b, c.a);
        }
    }
}
