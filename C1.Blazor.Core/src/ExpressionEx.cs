/*
 * Property paths: dotted member names such as "Address.City", read from a lambda, turned into an
 * expression over a parameter, and used to read or write a value on an object by reflection. An
 * empty path stands for the object itself.
 */
using System;
using System.Globalization;
using System.Linq;
using System.Linq.Expressions;
using System.Reflection;

namespace C1.Blazor.Core
{
    internal static class ExpressionEx
    {
        /// <summary>
        /// o =&gt; o.Address.City gives "Address.City"; o =&gt; o gives "". A conversion to object,
        /// as a value-type property gets, is looked through.
        /// </summary>
        public static string GetPropertyPath<T>(this Expression<Func<T, object>> expr)
        {
            var body = expr.Body;
            if (body is UnaryExpression unary && body.NodeType == ExpressionType.Convert)
                body = unary.Operand;
            var path = "";
            while (body is MemberExpression member)
            {
                path = path.Length == 0 ? member.Member.Name : member.Member.Name + "." + path;
                body = member.Expression;
            }
            return path;
        }

        /// <summary>
        /// Builds parameter.A.B for the path "A.B"; its Type is the type of the last member.
        /// </summary>
        public static Expression GetPropertyPathExpression(ParameterExpression parameter, string path)
        {
            return SplitPath(path).Aggregate((Expression)parameter, Expression.Property);
        }

        /// <summary>
        /// Reads the value at the path; a null on the way, or a value that is not a T, gives
        /// default(T).
        /// </summary>
        public static T GetPropertyValue<T>(this object source, string path)
        {
            return GetPathValue(source, path) is T value ? value : default(T);
        }

        /// <summary>
        /// Reads the value at the path and has the converter turn it into a T.
        /// </summary>
        public static T GetPropertyValue<T>(this object source, string path, IValueConverter converter, object parameter, CultureInfo culture)
        {
            var value = GetPathValue(source, path);
            if (converter != null)
                value = converter.Convert(value, typeof(T), parameter, culture);
            return value is T t ? t : default(T);
        }

        /// <summary>
        /// Writes the value to the last member of the path; nothing happens when an object on the way
        /// is null.
        /// </summary>
        public static void SetPropertyValue(this object source, string path, object value)
        {
            var names = SplitPath(path);
            var target = names.Take(names.Length - 1).Aggregate(source, GetMemberValue);
            if (target != null && names.Length > 0)
                target.GetType().GetProperty(names[names.Length - 1]).SetValue(target, value);
        }

        private static object GetPathValue(object source, string path)
        {
            return SplitPath(path).Aggregate(source, GetMemberValue);
        }

        private static object GetMemberValue(object source, string name)
        {
            return source?.GetType().GetProperty(name, BindingFlags.Public | BindingFlags.Instance)?.GetValue(source);
        }

        private static string[] SplitPath(string path)
        {
            return (path ?? "").Split('.', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
        }
    }
}
