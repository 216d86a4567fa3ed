/*
 * Type helpers for value conversion: whether a type is Nullable<T>, and its underlying type.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class TypeEx
    {
        /// <summary>
        /// True only for Nullable&lt;T&gt;, such as int?; reference types give false.
        /// </summary>
        public static bool IsNullableType(Type type)
        {
            return Nullable.GetUnderlyingType(type) != null;
        }

        /// <summary>
        /// int? gives int; any other type is returned as it is.
        /// </summary>
        public static Type GetNonNullableType(Type type)
        {
            return Nullable.GetUnderlyingType(type) ?? type;
        }
    }
}
