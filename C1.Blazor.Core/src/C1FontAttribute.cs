/*
 * Marks a property with a font description: family, size, bold and italic flags, a prefix, comment
 * text and a Default flag. It can be placed only on properties, at most once each, and overriding
 * properties do not inherit it.
 */
using System;

namespace C1.Blazor.Core
{
    [System.AttributeUsage(AttributeTargets.Property, Inherited = false, AllowMultiple = false)]
    internal sealed class C1FontAttribute : Attribute
    {
        public bool Default { get; set; }

        public string Prefix { get; set; }

        public string Family { get; set; }

        public double Size { get; set; }

        public bool IsBold { get; set; }

        public bool IsItalic { get; set; }

        public string TextForComment { get; set; }

        public C1FontAttribute()
        {
            this.Default = false;
        }
    }
}
