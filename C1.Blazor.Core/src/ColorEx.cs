/*
 * Colour helpers: ARGB packing and unpacking, hex formatting, blending, falling back through
 * candidate colours, and conversions among RGB, HSV and HSL. Default is null and means "no colour
 * chosen", which Cascade skips over.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class ColorEx
	{
		internal static C1Color Transparent = C1Color.Transparent;
        /// <summary>
        /// Null stands for an unset colour; IsDefaultColor compares against it.
        /// </summary>
        internal static C1Color Default = null;

        public static bool IsDefaultColor(C1Color color)
        {
            return color == ColorEx.Default;
        }

		/// <summary>
		/// Calls the functions in order and stops at the first one that does not return Default.
		/// For example, (() =&gt; null, () =&gt; red, f) returns red without calling f. An empty
		/// list returns Default.
		/// </summary>
		internal static C1Color Cascade(params Func<C1Color>[] colors)
		{
			foreach (var func in colors)
			{
				var c = func(); 
				if (!ColorEx.IsDefaultColor(c))
					return c; 
			}
			return ColorEx.Default;
		}

		public static C1Color FromARGB(byte a, byte r, byte g, byte b)
		{
            return C1Color.FromARGB(a, r, g, b);
        }

		public static void GetARGB(C1Color color, out byte a, out byte r, out byte g, out byte b)
		{
            a = color.A;
            r = color.R;
            g = color.G;
            b = color.B;
        }

		public static C1Color WithAlpha(this C1Color color, byte a)
        {
            GetARGB(color, out byte _, out byte r, out byte g, out byte b);
            return FromARGB(a, r, g, b);
		}

        /// <summary>
        /// For A=255, R=16, G=32, B=48 this gives "#FF102030", or "#102030" without alpha, because
        /// the second format skips argument 0.
        /// </summary>
        public static string ToHexString(this C1Color color, bool includeAlpha = true)
        {
            GetARGB(color, out byte a, out byte r, out byte g, out byte b);
            return string.Format(includeAlpha ? "#{0:X2}{1:X2}{2:X2}{3:X2}" : "#{1:X2}{2:X2}{3:X2}", a, r, g, b);
        }

        /// <summary>
        /// Mixes the RGB channels by amount and ignores both alphas, so the result is always
        /// opaque. For example, r=200 over dr=100 at 0.25 gives 50+75=125. Keep amount within 0 to
        /// 1 so each channel stays in byte range.
        /// </summary>
        public static C1Color Blend(this C1Color color, C1Color backgroundColor, double amount)
        {
            GetARGB(color, out byte _, out byte r, out byte g, out byte b);
            GetARGB(backgroundColor, out byte _, out byte dr, out byte dg, out byte db);

            byte new_r = (byte)((r * amount) + dr * (1 - amount));
            byte new_g = (byte)((g * amount) + dg * (1 - amount));
            byte new_b = (byte)((b * amount) + db * (1 - amount));

            return ColorEx.FromARGB(255, new_r, new_g, new_b);
        }

        /// <summary>
        /// Hue comes out in degrees from 0 to 360, and s and v use the input scale. Pure red
        /// (1,0,0) gives h=0, and pure blue gives 4·60=240. Black, white and greys return h=-1 and s=0.
        /// </summary>
        public static void RGBtoHSV(float r, float g, float b, out float h, out float s, out float v)
        {
            float min, max, delta;
            min = Math.Min(r, Math.Min(g, b));
            max = Math.Max(r, Math.Max(g, b));
            v = max;

            delta = max - min;

            if (delta != 0)
                s = delta / max;
            else
            {
                s = 0;
                h = -1;
                return;
            }

            if (r == max)
                h = (g - b) / delta;
            else if (g == max)
                h = 2 + (b - r) / delta;
            else
                h = 4 + (r - g) / delta;

            h = h * 60;
            if (h < 0)
                h = h + 360;
        }

        /// <summary>
        /// h is in degrees and is split into six 60° sectors. For example, h=90, s=1, v=1 gives
        /// i=1, f=0.5, q=0.5, and so RGB (0.5,1,0). Sector 5 falls to the default case.
        /// </summary>
        public static void HSVtoRGB(out float r, out float g, out float b, float h, float s, float v)
        {
            if (s == 0)
            {
                r = g = b = v;
            }
            else
            {
                h /= 60; 
                int i = (int)Math.Floor(h);
                float f = h - i; 
                float p = v * (1 - s);
                float q = v * (1 - s * f);
                float t = v * (1 - s * (1 - f));

                switch (i)
                {
                    case 0: r = v; g = t; b = p; break;
                    case 1: r = q; g = v; b = p; break;
                    case 2: r = p; g = v; b = t; break;
                    case 3: r = p; g = q; b = v; break;
                    case 4: r = t; g = p; b = v; break;
                    default: r = v; g = p; b = q; break;
                }
            }
        }

        /// <summary>
        /// Here h is a fraction from 0 to 1, since the channels are offset by ±1/3. For example,
        /// h=0, s=1, l=0.5 gives temp2=1 and temp1=0, and so RGB (1,0,0). l=0 stays black.
        /// </summary>
        public static void FromHSL(double h, double s, double l, out double r, out double g, out double b)
        {
            r = g = b = 0;

            if (l != 0)
            {
                if (s == 0)
                {
                    r = g = b = l;
                }
                else
                {
                    double temp2;

                    if (l < 0.5)
                        temp2 = l * (1.0f + s);
                    else
                        temp2 = l + s - l * s;

                    double temp1 = 2.0f * l - temp2;

                    r = GetColorComponent(temp1, temp2, h + 1.0f / 3.0f);
                    g = GetColorComponent(temp1, temp2, h);
                    b = GetColorComponent(temp1, temp2, h - 1.0f / 3.0f);
                }
            }
        }

        private static double GetColorComponent(double temp1, double temp2, double temp3)
        {
            if (temp3 < 0)
                temp3 += 1.0f;
            else if (temp3 > 1)
                temp3 -= 1.0f;

            if (temp3 < 1.0 / 6.0)
                return temp1 + (temp2 - temp1) * 6.0f * temp3;
            else if (temp3 < 0.5)
                return temp2;
            else if (temp3 < 2.0 / 3.0)
                return temp1 + ((temp2 - temp1) * ((2.0f / 3.0f) - temp3) * 6.0f);

            return temp1;
        }

        /// <summary>
        /// Only a boxed int is returned as itself; anything else gives 0.
        /// </summary>
        public static int GetIntColor(object color)
        {
            int value = 0;
            if (color is int)
                value = (int)color;
            return value;
        }
    }
}
