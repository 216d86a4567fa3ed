using System;
using System.Globalization;
using System.Reflection;

namespace C1.Blazor.Core
{
    internal class DefaultValueConverter : IValueConverter
    {
        public object Convert(object value, Type targetType, object parameter, CultureInfo language)
        {
            if (targetType == typeof(string))
            {
                return GetFormattedString(value, parameter as string);
            }
            else
            {
                return value;
            }
        }

        public object ConvertBack(object value, Type targetType, object parameter, CultureInfo language)
        {
            return ConvertValue(value, targetType);
        }

        static string GetFormattedString(object value, string format)
        {
            if (!String.IsNullOrWhiteSpace(format) && value is IFormattable)
            {
                return (value as IFormattable).ToString(format, CultureInfo.CurrentCulture);
            }
            else if (value == null)
            {
                return "";
            }
            else
            {
                return value.ToString();
            }
        }

        private static object ConvertValue(object value, Type type)
        {
            if (TypeEx.IsNullableType(type) && value == null)
            {
                return null;
            }

            var nonNullableType = TypeEx.GetNonNullableType(type);

            try
            {
                if (nonNullableType == typeof(string))
                {
                    return System.Convert.ToString(value);
                }
                else if (nonNullableType == typeof(double))
                {
                    // value should be a string, can be able to used varying string. e.q.: Double.Parse("111");
                    if (value is string)
                        return Double.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToDouble(value);
                }
                else if (nonNullableType == typeof(int))
                {
                    // value should be a string, can be able to used varying string. e.q.: Int32.Parse("111");
                    if (value is string)
                        return Int32.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToInt32(value);
                }
                else if (nonNullableType == typeof(uint))
                {
                    // value should be a string, can be able to used varying string. e.q.: UInt32.Parse("111");
                    if (value is string)
                        return UInt32.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToUInt32(value);
                }
                else if (nonNullableType == typeof(long))
                {
                    // value should be a string, can be able to used varying string. e.q.: Int64.Parse("111");
                    if (value is string)
                        return Int64.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToInt64(value);
                }
                else if (nonNullableType == typeof(ulong))
                {
                    // value should be a string, can be able to used varying string. e.q.: UInt64.Parse("111");
                    if (value is string)
                        return UInt64.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToUInt64(value);
                }
                else if (nonNullableType == typeof(short))
                {
                    // value should be a string, can be able to used varying string. e.q.: Int16.Parse("111");
                    if (value is string)
                        return short.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToInt16(value);
                }
                else if (nonNullableType == typeof(ushort))
                {
                    // value should be a string, can be able to used varying string. e.q.: UInt16.Parse("111");
                    if (value is string)
                        return UInt16.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToUInt16(value);
                }
                else if (nonNullableType == typeof(decimal))
                {
                    // value should be a string, can be able to used varying string. e.q.: ((decimal)112.1).Parse("111");
                    if (value is string)
                        return Decimal.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToDecimal(value);
                }
                else if (nonNullableType == typeof(float))
                {
                    // value should be a string, can be able to used varying string. e.q.: Single.Parse("111");
                    if (value is string)
                        return Single.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToSingle(value);
                }
                else if (nonNullableType == typeof(byte))
                {
                    // value should be a string, can be able to used varying string. e.q.: Byte.Parse("111");
                    if (value is string)
                        return Byte.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToByte(value);
                }
                else if (nonNullableType == typeof(sbyte))
                {
                    // value should be a string, can be able to used varying string. e.q.: SByte.Parse("111");
                    if (value is string)
                        return SByte.Parse((string)value, System.Globalization.NumberStyles.Any);
                    else
                        return System.Convert.ToSByte(value);
                }
                else if (nonNullableType == typeof(DateTime))
                {
                    return System.Convert.ToDateTime(value);
                }
                else if (nonNullableType == typeof(TimeSpan))
                {
                    if (value is string)
                    {
                        return TimeSpan.Parse(value as string);
                    }
                    else if (value is DateTime)
                    {
                        return ((DateTime)value).TimeOfDay;
                    }
                }
                if (nonNullableType == typeof(char))
                {
                    return System.Convert.ToChar(value);
                }
                else if (nonNullableType == typeof(bool))
                {
                    return System.Convert.ToBoolean(value);
                }
                else if (nonNullableType.GetTypeInfo().IsEnum && value is string)
                {
                    return Enum.Parse(nonNullableType, value as string);
                }
                return value;
            }
            catch (Exception)
            {
                // To handle a reverse conversion where the target is the empty string.
                string s = value as string;
                if (TypeEx.IsNullableType(type) && string.IsNullOrWhiteSpace(s))
                {
                    return null;
                }
                throw;
            }
        }
    }
}
