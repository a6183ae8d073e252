/*
 * Converts colors between 0–255 RGB channels and hue, lightness and saturation, with hue in
 * degrees from 0 to 360 and the other two from 0 to 1. RgbToHls scales each channel to 0–1 and
 * finds the largest and smallest. Lightness is their midpoint, saturation comes from their spread,
 * and hue depends on which channel is largest. HlsToRgb goes the other way: it builds two bounds
 * from lightness and saturation, then calls QqhToRgb once per channel with the hue shifted by
 * +120, 0 and -120 degrees.
 */
using System;
using System.Drawing;

namespace ObreLor.Colors
{
    public static class ColorConverter
    {
        public static void RgbToHls(int r, int g, int b, out double h, out double l, out double s)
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

            // Equal channels are a gray with no hue, so hue and saturation are 0 and only
            // lightness is kept; (128,128,128) gives l≈0.502.
            if (Math.Abs(delta) < .00001)
            {
                s = 0;
                h = 0; // default to black
            }
            else
            {
                // For (255,0,0): max 1, min 0, l 0.5, so this branch gives s = 1/1 = 1.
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

                // Hue first lands in -1..1 when red is largest, 1..3 for green and 3..5 for blue,
                // then is scaled to degrees; pure red gives 1−1 = 0.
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

                // A negative hue only arises when red is largest and blue exceeds green, and it
                // wraps into 300–360.
                if (h < 0)
                {
                    h = h + 360;
                }
            }
        }

        public static void HlsToRgb(double h, double l, double s, out int r, out int g, out int b)
        {

            double r1, g1, b1;

            double q, p;
            if(l <= .5)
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

            // Casting truncates, so lightness 0.5 with s 0 yields 127, not 128.
            r = (int)(r1 * 255);
            g = (int)(g1 * 255);
            b = (int)(b1 * 255);
        }

        static double QqhToRgb(double q1, double q2, double hue)
        {
            // Only one wrap is applied, which covers the -120..480 range produced by the callers'
            // ±120 shifts.
            if (hue > 360)
            {
                hue -= 360;
            }
            else if (hue < 0)
            {
                hue += 360;
            }

            // Called with p as q1 and q as q2, so the value rises from p to q over 0–60, holds at
            // q until 180, falls back to p by 240, then stays at p.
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
