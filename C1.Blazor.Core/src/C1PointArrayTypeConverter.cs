/*
 * Turns text such as "1,2 3,4" into a C1Point array for the type descriptor system. ConvertFrom
 * accepts strings and null through TryConvert, which hands strings to the static Parse, while
 * other values go to the base converter.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace C1.Blazor.Core
{
    public class C1PointArrayTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }
            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            C1Point[] points;
            // A null value yields an empty array rather than null, and any non-string value falls
            // through to the base converter.
            if (TryConvert(value, out points))
            {
                return points;
            }
            return base.ConvertFrom(context, culture, value);
        }

        private bool TryConvert(object value, out C1Point[] points)
        {
            if (value == null)
            {
                points = new C1Point[] { };
                return true;
            }
            if (value is string str)
            {
                points = Parse(str);
                return true;
            }
            points = null;
            return false;
        }

        public static C1Point[] Parse(string str)
        {
            // Only single spaces separate points, so a double space leaves an empty item that
            // fails to parse and is dropped.
            var items = str.Split(' ').ToList();
            var list = new List<C1Point>();
            while (items.Count > 0)
            {
                string numberStr = items[0];
                var numberStrs = numberStr.Split(',');
                double x;
                double y;
                // An item is kept only when it has exactly two comma-separated parts that both
                // parse, so "1,2 x 3,4,5" yields just (1,2) and raises no error.
                if (numberStrs.Length == 2 && 
                    double.TryParse(numberStrs[0], System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out x) &&
                    double.TryParse(numberStrs[1], System.Globalization.NumberStyles.Any, CultureInfo.InvariantCulture, out y))
                {
                    list.Add(new C1Point(x, y));
                }
                items.RemoveAt(0);
            }
            return list.ToArray();
        }
    }
}
