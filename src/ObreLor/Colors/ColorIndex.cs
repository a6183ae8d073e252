using System;

namespace ObreLor.Colors
{
    /// <summary>
    /// One palette entry. Index is fixed at construction while the channels stay writable.
    /// </summary>
    public class ColorIndex
    {
        public int R;
        public int G;
        public int B;

        private int index;

        /// <summary>
        /// The position of this color in the associated palette (total colors needed to parse sprite data)
        /// </summary>
        public int Index { get { return this.index; } }

        public ColorIndex(int srcR, int srcG, int srcB, int srcIndex)
        {
            this.R = srcR;
            this.G = srcG;
            this.B = srcB;

            this.index = srcIndex;
        }

        /// <summary>
        /// This function returns a copy of the existing class (works around not being able to modify structs directly)
        /// </summary>
        /// <returns>A unique ColorIndex with matching Red, Green, and Blue Values</returns>
        public ColorIndex GetCopy()
        {
            // Returns a separate object, so changing the copy leaves this entry alone.
            return new ColorIndex(this.R, this.G, this.B, this.index);
        }

        /// <summary>
        /// Changes only the channels. The palette position is kept.
        /// </summary>
        public void SetColor(int newR, int newG, int newB)
        {
            this.R = newR;
            this.G = newG;
            this.B = newB;
        }

        /// <summary>
        /// Same arithmetic as ColorConverter.RgbToHls. For example (255,0,0) gives h 0, l 0.5, s 1.
        /// A grey gives h 0 and s 0.
        /// </summary>
        public static void RGBtoHLS(int r, int g, int b, out double h, out double l, out double s)
        {
            double max, min, delta;
            double r_normal = (double)r / 255,
                g_normal = (double)g / 255,
                b_normal = (double)b / 255;

            /*find maximum of r, b and g, and then assign to max, for minimum do the same*/
            max = r_normal;
            if (max < g_normal)
            {
                max = g_normal;
            }
            if (max < b_normal)
            {
                max = b_normal;
            }


            min = r_normal;
            if (min > g_normal)
            {
                min = g_normal;
            }
            if (min > b_normal)
            {
                min = b_normal;
            }

            delta = max - min;
            l = (max + min) / 2;

            // Zero delta means grey. Returning early here avoids dividing by zero below.
            if (Math.Abs(delta) < .00001)
            {
                s = 0;
                h = 0; // default to black
            }
            else
            {
                if (l <= .5)
                {
                    s = (delta) / (max + min);
                }
                else
                {
                    s = (delta) / (2 - max - min);
                }
                double delta_r = (max - r_normal) / delta;
                double delta_g = (max - g_normal) / delta;
                double delta_b = (max - b_normal) / delta;

                if (r_normal == max)
                {
                    h = delta_b - delta_g;
                }
                else if (g_normal == max)
                {
                    h = 2 + delta_r - delta_b;
                }
                else
                {
                    h = 4 + delta_g - delta_r;
                }

                h = h * 60;

                if (h < 0)
                {
                    h = h + 360;
                }
            }
        }

        /// <summary>
        /// Given HLS values this function returns the corresponding RGB values
        /// </summary>
        /// <param name="h">Hue Value (0-360)</param>
        /// <param name="l">Luminance/Lightness Value (0-1)</param>
        /// <param name="s">Saturation Value (0-1)</param>
        /// <param name="r">Red Value (0-255)</param>
        /// <param name="g">Green Value (0-255)</param>
        /// <param name="b">Blue Value (0-255)</param>
        public static void HLStoRGB(double h, double l, double s, out int r, out int g, out int b)
        {

            // For example h 240, l 0.5, s 1 gives q 1, p 0 and returns (0,0,255).
            double r1, g1, b1;

            double q, p;
            if (l <= .5)
            {
                q = l * (1 + s);
            }
            else
            {
                q = l + s - (l * s);
            }
            p = (2 * l) - q;

            if (s == 0)
            {
                r1 = g1 = b1 = l;
            }
            else
            {
                r1 = QqhToRgb(p, q, h + 120);
                g1 = QqhToRgb(p, q, h);
                b1 = QqhToRgb(p, q, h - 120);
            }

            // Truncated, not rounded, so 0.999 comes back as 254.
            r = (int)(r1 * 255);
            g = (int)(g1 * 255);
            b = (int)(b1 * 255);
        }

        /// <summary>
        /// Conversion Co-function used in the HLStoRGB conversion
        /// </summary>
        /// <returns>One value to be used in the HLStoRGB Conversion</returns>
        static double QqhToRgb(double q1, double q2, double hue)
        {
            // Wraps the hue only once, enough for h from 0 to 360 shifted by 120.
            if (hue > 360)
            {
                hue -= 360;
            }
            else if (hue < 0)
            {
                hue += 360;
            }

            if (hue < 60)
            {
                return q1 + (q2 - q1) * hue / 60;
            }
            if (hue < 180)
            {
                return q2;
            }
            if (hue < 240)
            {
                return q1 + (q2 - q1) * (240 - hue) / 60;
            }
            return q1;
        }
    }
}
