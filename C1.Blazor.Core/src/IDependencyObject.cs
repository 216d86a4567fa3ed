/*
 * Declares the shared contracts and enumerations used across the library: the marker interface for
 * dependency-property owners, the binding modes, the value converter contract, and enums for
 * alignment, scrolling, pointer devices and CSS-like style values.
 */
using System;

namespace C1.Blazor.Core
{
    /// <summary>
    /// Marks an object that owns dependency property values; DependencyProperty keys its values and bindings by it.
    /// </summary>
    public interface IDependencyObject
    {
    }

    /// <summary>
    /// OneTime reads the source once with no subscription. OneWay follows source changes until a
    /// local value replaces it. TwoWay also writes local values back to the source.
    /// </summary>
    internal enum BindingMode
    {
        OneTime,
        OneWay,
        TwoWay
    }

    public enum BorderAlignment
    {
        Inner,
        Center,
        Outer,
    }

    public enum ScrollBarVisibility
    {
        Disabled,
        Auto,
        Hidden,
        Visible,
    }

    public enum C1HorizontalAlignment
    {
        Left,
        Right,
        Center,
        Stretch,
    }

    /// <summary>
    /// C1InputEventArgs.GetPointerType maps pointer type strings to these values and falls back to
    /// Mouse. GetDefaultThreshold gives 3 for Mouse, 12 for Touch and 6 for Pen.
    /// </summary>
    public enum C1PointerDeviceType
    {
        Mouse,
        Touch,
        Pen,
    }

    /// <summary>
    /// Binding.Execute calls Convert for source-to-target values. DependencyProperty.SetValue calls
    /// ConvertBack for TwoWay write-back, with targetType set to the source property's type.
    /// </summary>
    public interface IValueConverter
    {
        object Convert(object value, Type targetType, object parameter, System.Globalization.CultureInfo language);

        object ConvertBack(object value, Type targetType, object parameter, System.Globalization.CultureInfo language);
    }

    public enum C1StyleAlignItems
    {
        Stretch,
        Center,
        FlexStart,
        FlexEnd,
        Baseline,
    }

    public enum C1StyleBorderStyle
    {
        None,
        Hidden,
        Dotted,
        Dashed,
        Solid,
        Double,
        Groove,
        Ridge,
        Inset,
        Outset
    }

    public enum C1StyleDisplay
    {
        Inline,
        Block,
        Contents,
        Flex,
        Grid,
        InlineBlock,
        InlineFlex,
        InlineGrid,
        InlineTable,
        ListItem,
        RunIn,
        Table,
        TableCaption,
        TableColumnGroup,
        TableHeaderGroup,
        TableFooterGroup,
        TableRowGroup,
        TableCell,
        TableColumn,
        TableRow,
        None,
    }

    public enum C1StyleJustifyContent
    {
        FlexStart,
        FlexEnd,
        Center,
        SpaceBetween,
        SpaceAround
    }

    public enum C1StyleLengthKind
    {
        Auto,
        MinContent,
        MaxContent,
        Length
    }

    public enum C1StyleLengthUnit
    {
        PX,
        CM,
        MM,
        IN,
        PT,
        PC,
        EM,
        EX,
        CH,
        REM,
        VW,
        VH,
        VMIN,
        VMAX,
        PERCENTAGE,
    }

    public enum C1StylePosition
    {
        Static,
        Relative,
        Fixed,
        Absolute,
        Sticky
    }

    public enum C1StyleTextAlign
    {
        Left,
        Right,
        Center,
        Justify
    }

    public enum C1StyleWhiteSpace
    {
        Normal,
        NoWrap,
        Pre,
        PreLine,
        PreWrap
    }

    internal enum DeviceOrientation
    {
        Undefined,
        Landscape,
        Portrait
    }

    internal enum DeviceType
    {
        Phone,
        Desktop,
        Other
    }

    internal enum HighLightMode
    {
        HighLightAll,
        HighLightFirst,
        HighLightLast
    }
}
