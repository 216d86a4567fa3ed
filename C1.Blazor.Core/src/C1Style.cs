using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Represents CSS style.
    /// </summary>
    public class C1Style : ICloneable
    {
        private class AttributeValue
        {
            public string StringValue;
            public object ObjValue;
        }

        private Dictionary<string, List<AttributeValue>> _attributes = new Dictionary<string, List<AttributeValue>>();

        /// <summary>
        /// Creates new instance of <see cref="C1Style"/>.
        /// </summary>
        public C1Style()
        {

        }

        /// <summary>
        /// Creates new instance of <see cref="C1Style"/>.
        /// </summary>
        /// <param name="style">Use this style as template for initialization of new one.</param>
        public C1Style(C1Style style)
        {
            Apply(style);
        }

        /// <summary>
        /// Gets or sets display type.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleDisplay? Display
        {
            get
            {
                return GetAttributeValue("display", C1StyleDisplayEx.Parse);
            }
            set
            {
                SetAttributeValue("display", value, C1StyleDisplayEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets position type.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StylePosition? Position
        {
            get
            {
                return GetAttributeValue("position", C1StylePositionEx.Parse);
            }
            set
            {
                SetAttributeValue("position", value, C1StylePositionEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets vertical position of top edge.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? Top
        {
            get
            {
                return GetAttributeValue("top", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("top", value);
            }
        }

        /// <summary>
        /// Gets or sets horizontal position of left edge.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? Left
        {
            get
            {
                return GetAttributeValue("left", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("left", value);
            }
        }

        /// <summary>
        /// Gets or sets vertical position of bottom edge.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? Bottom
        {
            get
            {
                return GetAttributeValue("bottom", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("bottom", value);
            }
        }

        /// <summary>
        /// Gets or sets horizontal position of right edge.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? Right
        {
            get
            {
                return GetAttributeValue("right", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("right", value);
            }
        }

        /// <summary>
        /// Gets or sets min width.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? MinWidth
        {
            get
            {
                return GetAttributeValue("min-width", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("min-width", value);
            }
        }

        /// <summary>
        /// Gets or sets width.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? Width
        {
            get
            {
                return GetAttributeValue("width", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("width", value);
            }
        }

        /// <summary>
        /// Gets or sets max width.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? MaxWidth
        {
            get
            {
                return GetAttributeValue("max-width", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("max-width", value);
            }
        }

        /// <summary>
        /// Gets or sets min height.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? MinHeight
        {
            get
            {
                return GetAttributeValue("min-height", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("min-height", value);
            }
        }

        /// <summary>
        /// Gets or sets height.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? Height
        {
            get
            {
                return GetAttributeValue("height", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("height", value);
            }
        }

        /// <summary>
        /// Gets or sets max height.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleLength? MaxHeight
        {
            get
            {
                return GetAttributeValue("max-height", C1StyleLength.Parse);
            }
            set
            {
                SetAttributeValue("max-height", value);
            }
        }

        /// <summary>
        /// Gets or sets margin.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Thickness? Margin
        {
            get
            {
                return GetAttributeValue("margin", ParseThickness);
            }
            set
            {
                SetAttributeValue("margin", value, ToThicknessString);
            }
        }

        /// <summary>
        /// Gets or sets padding.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Thickness? Padding
        {
            get
            {
                return GetAttributeValue("padding", ParseThickness);
            }
            set
            {
                SetAttributeValue("padding", value, ToThicknessString);
            }
        }

        /// <summary>
        /// Gets or sets justification of child contents.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleJustifyContent? JustifyContent
        {
            get
            {
                return GetAttributeValue("justify-content", C1StyleJustifyContentEx.Parse);
            }
            set
            {
                SetAttributeValue("justify-content", value, C1StyleJustifyContentEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets alignment of child contents.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleAlignItems? AlignItems
        {
            get
            {
                return GetAttributeValue("align-items", C1StyleAlignItemsEx.Parse);
            }
            set
            {
                SetAttributeValue("align-items", value, C1StyleAlignItemsEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets text alignment.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleTextAlign? TextAlign
        {
            get
            {
                return GetAttributeValue("text-align", C1StyleTextAlignEx.Parse);
            }
            set
            {
                SetAttributeValue("text-align", value, C1StyleTextAlignEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets color of background.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Color BackgroundColor
        {
            get
            {
                return GetAttributeValue("background-color", C1Color.Parse);
            }
            set
            {
                SetAttributeValue("background-color", value);
            }
        }

        /// <summary>
        /// Gets or sets color of text.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Color Color
        {
            get
            {
                return GetAttributeValue("color", C1Color.Parse);
            }
            set
            {
                SetAttributeValue("color", value);
            }
        }

        /// <summary>
        /// Gets or sets color of border.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Color BorderColor
        {
            get
            {
                return GetAttributeValue("border-color", C1Color.Parse);
            }
            set
            {
                SetAttributeValue("border-color", value);
            }
        }

        /// <summary>
        /// Gets or sets border width.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Thickness? BorderWidth
        {
            get
            {
                return GetAttributeValue("border-width", ParseThickness);
            }
            set
            {
                SetAttributeValue("border-width", value, ToThicknessString);
            }
        }

        /// <summary>
        /// Gets or sets border radius.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1CornerRadius? BorderRadius
        {
            get
            {
                return GetAttributeValue("border-radius", ParseCornerRadius);
            }
            set
            {
                SetAttributeValue("border-radius", value, ToCornerRadiusString);
            }
        }

        /// <summary>
        /// Gets or sets border style.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleBorderStyle? BorderStyle
        {
            get
            {
                return GetAttributeValue("border-style", C1StyleBorderStyleEx.Parse);
            }
            set
            {
                SetAttributeValue("border-style", value, C1StyleBorderStyleEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets paint width.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public double? StrokeWidth
        {
            get
            {
                return GetAttributeValue<double?>(
                    "stroke-width",
                    s => double.Parse(s, CultureInfo.InvariantCulture));
            }
            set
            {
                SetAttributeValue(
                    "stroke-width",
                    value,
                    (o) =>
                    {
                        if (!o.HasValue)
                            return null;
                        return o.Value.ToString(CultureInfo.InvariantCulture);
                    });
            }
        }

        /// <summary>
        /// Gets or sets paint color.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1Color Stroke
        {
            get
            {
                return GetAttributeValue("stroke", C1Color.Parse);
            }
            set
            {
                SetAttributeValue("stroke", value);
            }
        }

        /// <summary>
        /// Gets or sets a string with rows description to be used with grid layout.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public string GridTemplateRows
        {
            get
            {
                return GetAttributeValue("grid-template-rows");
            }
            set
            {
                SetAttributeValue("grid-template-rows", value);
            }
        }

        /// <summary>
        /// Gets or sets a string with column description to be used with grid layout.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>. 
        /// </value>
        public string GridTemplateColumns
        {
            get
            {
                return GetAttributeValue("grid-template-columns");
            }
            set
            {
                SetAttributeValue("grid-template-columns", value);
            }
        }

        /// <summary>
        /// Gets or sets column to be used with grid layout.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleGridSpan? GridColumn
        {
            get
            {
                return GetAttributeValue("grid-column", C1StyleGridSpan.Parse);
            }
            set
            {
                SetAttributeValue("grid-column", value);
            }
        }

        /// <summary>
        /// Gets or sets row to be used with grid layout.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleGridSpan? GridRow
        {
            get
            {
                return GetAttributeValue("grid-row", C1StyleGridSpan.Parse);
            }
            set
            {
                SetAttributeValue("grid-row", value);
            }
        }

        /// <summary>
        /// Gets or sets Z-axis order.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public int? ZIndex
        {
            get
            {
                return GetAttributeValue<int?>("z-index", s => int.TryParse(s, out var zIndex) ? zIndex : null);
            }
            set
            {
                SetAttributeValue("z-index", value);
            }
        }

        /// <summary>
        /// Gets or sets how white space inside an element is handled.
        /// </summary>
        /// <value>
        /// <adef Name="CONDITIONTYPE"/>
        /// Default value of this property is <c>null</c>.
        /// </value>
        public C1StyleWhiteSpace? WhiteSpace
        {
            get
            {
                return GetAttributeValue("white-space", C1StyleWhiteSpaceEx.Parse);
            }
            set
            {
                SetAttributeValue("white-space", value, C1StyleWhiteSpaceEx.ToString);
            }
        }

        /// <summary>
        /// Gets or sets value that indicates whether to store similar atribute.
        /// </summary>
        public bool AllowRepeatedAttributes { get; set; }

        /// <summary>
        /// Gets or sets attribute value.
        /// </summary>
        /// <param name="attribute">Name of attribute.</param>
        public string this[string attribute]
        {
            get
            {
                List<AttributeValue> objValues = null;
                if (_attributes.TryGetValue(attribute, out objValues))
                    return objValues.FirstOrDefault().StringValue;
                return null;
            }
            set
            {
                SetAttributeValue<object>(attribute, null, o => value);
            }
        }

        private string GetAttributeValue(
            string attribute)
        {
            return GetAttributeValue<string>(
                       attribute,
                       s => s);
        }

        private T GetAttributeValue<T>(
            string attribute,
            Func<string, T> parser)
        {
            List<AttributeValue> objValues = null;
            if (_attributes.TryGetValue(attribute, out objValues))
            {
                if (objValues.Count > 0)
                {
                    for (int i = 0; i < objValues.Count; i++)
                    {
                        AttributeValue objValue = objValues[i];
                        if (objValue.ObjValue == null)
                        {
                            var result = parser(objValue.StringValue);
                            
                            objValue.ObjValue = result;
                        }

                        if (objValue.ObjValue != null)
                            return (T)objValue.ObjValue;
                    }
                }
            }
            return default(T);
        }

        private void SetAttributeValue<T>(
            string attribute,
            T value)
        {
            SetAttributeValue(
                attribute,
                value,
                o => o == null ? null : o.ToString());
        }

        private void SetAttributeValue<T>(
            string attribute,
            T value,
            Func<T, string> toString)
        {
            List<AttributeValue> objValues = null;           
            string newValue;
            if (_attributes.TryGetValue(attribute, out objValues))
            {
                if (value != null)
                {
                    AttributeValue objValue = objValues.FirstOrDefault();
                    if (objValue != null)
                    {
                        if ((objValue.ObjValue != null) && objValue.ObjValue.Equals(value))
                            return;
                    }
                }
            }

            newValue = toString(value);
            if (newValue == null)
            {
                if (objValues != null)
                {
                    _attributes.Remove(attribute);
                    return;
                }
            }
            else
            {
                if (objValues == null)
                {
                    objValues = new List<AttributeValue>();
                    _attributes[attribute] = objValues;
                }
                if (!AllowRepeatedAttributes)
                {
                    objValues.Clear();
                }

                objValues.Add(new AttributeValue
                {
                    StringValue = newValue,
                    ObjValue = value
                });
            }
        }

        private IEnumerable<(string, string)> GetAttributes()
        {
            foreach (var attribute in _attributes)
            {
                foreach (var objValue in attribute.Value)
                    yield return (attribute.Key, objValue.StringValue);
            }            
        }

        internal void Apply(C1Style style)
        {
            if(style != null)
            {
                foreach (var attribute in style._attributes)
                {
                    var objValues = new List<AttributeValue>();
                    foreach (var objValue in attribute.Value)
                    {
                        var clone = (objValue.ObjValue as ICloneable)?.Clone();
                        objValues.Add(new AttributeValue
                        {
                            StringValue = objValue.StringValue,
                            ObjValue = clone
                        });
                    }
                    _attributes[attribute.Key] = objValues;
                }
            }
        }

        /// <summary>
        /// Indicates whether style object is empty.
        /// </summary>
        public bool IsEmpty
        {
            get
            {
                return !GetAttributes().Any();
            }
        }

        /// <summary>
        /// Determine whether the specified object is equal to the style.
        /// </summary>
        /// <param name="obj">The object to compare with the current style.</param>
        /// <returns></returns>
        public override bool Equals(object obj)
        {
            C1Style s = obj as C1Style;
            if (s == null)
                return false;

            if (s._attributes.Count != _attributes.Count)
                return false;

            foreach (var attribute in _attributes)
            {
                List<AttributeValue> objValues;
                if (!s._attributes.TryGetValue(attribute.Key, out objValues))
                    return false;
                if (!attribute.Value.All(attValue => objValues.Any(objValue => objValue.StringValue == attValue.StringValue)))
                    return false;
            }

            return true;
        }

        /// <summary>
        /// Get the hash code of the style.
        /// </summary>
        /// <returns>A hash code in the form of integer.</returns>
        public override int GetHashCode()
        {
            return _attributes.Keys.Aggregate(0, (hash, key) => hash ^ key.GetHashCode());
        }

        /// <summary>
        /// Gets string representing C1Style.
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();
            foreach (var attr in GetAttributes())
            {
                builder.Append(attr.Item1 + ":" + attr.Item2 + ";");
            }

            return builder.ToString();
        }

        /// <summary>
        /// Converts string to C1Style.
        /// </summary>
        /// <param name="style">String representation of C1Style.</param>
        public static implicit operator C1Style(string style)
        {
            return C1Style.Parse(style);
        }

        /// <summary>
        /// Parses string to create new instance of C1Style.
        /// </summary>
        /// <param name="style">String representation of C1Style.</param>
        /// <returns></returns>
        public static C1Style Parse(string style)
        {
            C1Style result = new C1Style();

            string[] styles = style.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
            foreach(var s in styles)
            {
                var attribute = s.Split(new [] { ':' }, 2);
                if(attribute.Length == 2)
                {
                    result[attribute[0].Trim().ToLower()] = attribute[1].Trim();
                }
            }

            var props = typeof(C1Style).GetProperties();
            foreach(var p in props)
            {
                if (p.GetIndexParameters().Count() > 0)
                    continue;

                p.GetValue(result);
            }

            return result;
        }

        private static string ToThicknessString(C1Thickness? thickness)
        {
            if (!thickness.HasValue)
                return null;

            return ToThicknessString(thickness.Value, C1StyleLengthUnit.PX);
        }

        private static string ToThicknessString(C1Thickness thickness, C1StyleLengthUnit unit = C1StyleLengthUnit.PX)
        {
            if (thickness.IsUniform)
                return (new C1StyleLength(thickness.Left, unit)).ToString();

            return $"{(new C1StyleLength(thickness.Top, unit))} {(new C1StyleLength(thickness.Right, unit))} {(new C1StyleLength(thickness.Bottom, unit))} {(new C1StyleLength(thickness.Left, unit))}";
        }

        private C1Thickness? ParseThickness(string text)
        {
            var values = text?.Split(new char[] { ',', ' ' });
            if (values != null)
            {
                List<C1StyleLength> lengths = new List<C1StyleLength>();
                foreach (var str in values)
                {
                    C1StyleLength length;
                    if (C1StyleLength.TryParse(str, out length))
                        lengths.Add(length);
                }

                if (lengths.All(l => l.Unit == C1StyleLengthUnit.PX))
                {
                    if (lengths.Count == 1)
                        return new C1Thickness(lengths[0].Value);
                    else if (lengths.Count == 2)
                        return new C1Thickness(lengths[1].Value, lengths[0].Value, lengths[1].Value, lengths[0].Value);
                    else if (lengths.Count == 3)
                        return new C1Thickness(lengths[1].Value, lengths[0].Value, lengths[1].Value, lengths[2].Value);
                    else if (lengths.Count == 4)
                        return new C1Thickness(lengths[3].Value, lengths[0].Value, lengths[1].Value, lengths[2].Value);
                }
            }
            return null;
        }

        private static string ToCornerRadiusString(C1CornerRadius? cornerRadius)
        {
            if (!cornerRadius.HasValue)
                return null;

            return ToCornerRadiusString(cornerRadius.Value, C1StyleLengthUnit.PX);
        }

        private static string ToCornerRadiusString(C1CornerRadius cornerRadius, C1StyleLengthUnit unit = C1StyleLengthUnit.PX)
        {
            if(cornerRadius.IsUniform)
            {
                if (cornerRadius.IsCircle)
                    return $"{cornerRadius.TopLeft.Horizontal}";
                return $"{cornerRadius.TopLeft.Horizontal}/{cornerRadius.TopLeft.Vertical}";
            }
            
            if (cornerRadius.IsCircle)
                return $"{cornerRadius.TopLeft.Horizontal} {cornerRadius.TopRight.Horizontal} {cornerRadius.BottomRight.Horizontal} {cornerRadius.BottomLeft.Horizontal}";

            return $"{cornerRadius.TopLeft.Horizontal} {cornerRadius.TopRight.Horizontal} {cornerRadius.BottomRight.Horizontal} {cornerRadius.BottomLeft.Horizontal} / {cornerRadius.TopLeft.Vertical} {cornerRadius.TopRight.Vertical} {cornerRadius.BottomRight.Vertical} {cornerRadius.BottomLeft.Vertical}";
        }

        private C1CornerRadius? ParseCornerRadius(string text)
        {
            var values = text?.Split(new char[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
            if (values.Length == 1)
            {
                (var tl, var tr, var br, var bl) = ParseCornerRadiusRow(values[0]);
                return new C1CornerRadius(tl, tr, br, bl);
            }
            else if (values.Length == 2)
            {
                (var h_tl, var h_tr, var h_br, var h_bl) = ParseCornerRadiusRow(values[0]);
                (var v_tl, var v_tr, var v_br, var v_bl) = ParseCornerRadiusRow(values[1]);
                return new C1CornerRadius(new C1CornerValue(h_tl, v_tl), new C1CornerValue(h_tr, v_tr), new C1CornerValue(h_br, v_br), new C1CornerValue(h_bl, v_bl));
            }
            return null;
        }

        private (C1StyleLength, C1StyleLength, C1StyleLength, C1StyleLength) ParseCornerRadiusRow(string text)
        {
            var values = text?.Split(new char[] { ' ' });
            List<C1StyleLength> lengths = new List<C1StyleLength>();
            foreach (var str in values)
            {
                C1StyleLength length;
                if (C1StyleLength.TryParse(str, out length))
                    lengths.Add(length);
            }
            if (lengths.Count == 1)
                return (lengths[0].Value, lengths[0].Value, lengths[0].Value, lengths[0].Value);
            else if (lengths.Count == 2)
                return (lengths[0].Value, lengths[1].Value, lengths[0].Value, lengths[1].Value);
            else if (lengths.Count == 3)
                return (lengths[0].Value, lengths[1].Value, lengths[2].Value, lengths[1].Value);
            else if (lengths.Count == 4)
                return (lengths[0].Value, lengths[1].Value, lengths[2].Value, lengths[3].Value);
            throw new ArgumentException(nameof(text));
        }

        public object Clone()
        {
            var result = new C1Style();
            result.Apply(this);
            return result;
        }
    }
}
