using System;
using System.Drawing;

namespace ThetaPrime
{
    // 色情報を扱うユーティリティー。
    static class ColorUtil
    {
        // HSV 色空間 → RGB : h ∈ [0, 360), s, v ∈ [0, 1]。
        public static Color FromHSV(int h, double s, double v)
        {
            double red = v, green = v, blue = v;
            if (s > 0)
            {
                // Maps any hue into [0, 360), for example -30 becomes 330.
                h = (h % 360 + 360) % 360;
                int k = h / 60;
                // k is the 60-degree sector and f is the position within it. For h = 90: k = 1, f
                // = 0.5, q = 1 - s/2.
                double f = h / 60.0 - k, p = 1.0 - s, q = 1.0 - s * f, t = 1.0 - s * (1.0 - f);
                switch (k)
                {
                    case 0: blue *= p; green *= t; break;
                    case 1: blue *= p; red *= q; break;
                    case 2: red *= p; blue *= t; break;
                    case 3: red *= p; green *= q; break;
                    case 4: green *= p; red *= t; break;
                    default: green *= p; blue *= q; break;
                }
            }
            // v must stay within [0, 1], or the channel falls outside 0..255 and FromArgb throws.
            int r = (int)Math.Round(255 * red);
            int g = (int)Math.Round(255 * green);
            int b = (int)Math.Round(255 * blue);
            return Color.FromArgb(r, g, b);
        }
    }
}
