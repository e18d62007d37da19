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
            double u = v, w = v, z = v;
            if (s > 0)
            {
                // Maps any hue into [0, 360), for example -30 becomes 330.
                h = (h % 360 + 360) % 360;
                int k = h / 60;
                // k is the 60-degree sector and i is the position within it. For h = 90: k = 1, i
                // = 0.5, l = 1 - s/2.
                double i = h / 60.0 - k, j = 1.0 - s, l = 1.0 - s * i, m = 1.0 - s * (1.0 - i);
                switch (k)
                {
                    case 0: z *= j; w *= m; break;
                    case 1: z *= j; u *= l; break;
                    case 2: u *= j; z *= m; break;
                    case 3: u *= j; w *= l; break;
                    case 4: w *= j; u *= m; break;
                    default: w *= j; z *= l; break;
                }
            }
            // v must stay within [0, 1], or the channel falls outside 0..255 and FromArgb throws.
            int r = (int)Math.Round(255 * u);
            int g = (int)Math.Round(255 * w);
            int b = (int)Math.Round(255 * z);
            return Color.FromArgb(r, g, b);
        }
    }
}
