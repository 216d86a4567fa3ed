/*
 * Converts layout and text style enums to their CSS keywords and back, with one static extension
 * class per enum. Each class pairs a ToString for the value and its nullable form with a TryParse
 * and a Parse. For ToString, null in gives null out. TryParse always assigns a fallback member on
 * failure. Parse returns null instead, so callers can tell "not given" from a real value. Display,
 * justify-content and align-items map each member by hand to a hyphenated keyword and match
 * exactly, case-sensitively. Position, text-align and border-style reuse the member's own name in
 * lower case and parse without regard to case.
 */
using System;

namespace C1.Blazor.Core
{
    internal static class C1StyleDisplayEx
    {
        /// <summary>
        /// A missing value gives null rather than an empty string, so "unset" stays distinct from
        /// "unmapped member".
        /// </summary>
        public static string ToString(this C1StyleDisplay? display)
        {
            if (!display.HasValue)
                return null;
            return ToString(display.Value);
        }

        /// <summary>
        /// Maps each member to its hyphenated keyword, for example InlineBlock to "inline-block"
        /// and TableHeaderGroup to "table-header-group". A value outside the cases, such as a cast
        /// integer with no member, returns an empty string. Because instance methods win over
        /// extensions, display.ToString() would call the enum's own method. This overload is
        /// therefore reached by a static call, as the nullable overload does.
        /// </summary>
        public static string ToString(this C1StyleDisplay display)
        {
            switch (display)
            {
                case C1StyleDisplay.Inline:
                    return "inline";
                case C1StyleDisplay.Block:
                    return "block";
                case C1StyleDisplay.Contents:
                    return "contents";
                case C1StyleDisplay.Flex:
                    return "flex";
                case C1StyleDisplay.Grid:
                    return "grid";
                case C1StyleDisplay.InlineBlock:
                    return "inline-block";
                case C1StyleDisplay.InlineFlex:
                    return "inline-flex";
                case C1StyleDisplay.InlineGrid:
                    return "inline-grid";
                case C1StyleDisplay.InlineTable:
                    return "inline-table";
                case C1StyleDisplay.ListItem:
                    return "list-item";
                case C1StyleDisplay.RunIn:
                    return "run-in";
                case C1StyleDisplay.Table:
                    return "table";
                case C1StyleDisplay.TableCaption:
                    return "table-caption";
                case C1StyleDisplay.TableColumnGroup:
                    return "table-column-group";
                case C1StyleDisplay.TableHeaderGroup:
                    return "table-header-group";
                case C1StyleDisplay.TableFooterGroup:
                    return "table-footer-group";
                case C1StyleDisplay.TableRowGroup:
                    return "table-row-group";
                case C1StyleDisplay.TableCell:
                    return "table-cell";
                case C1StyleDisplay.TableColumn:
                    return "table-column";
                case C1StyleDisplay.TableRow:
                    return "table-row";
                case C1StyleDisplay.None:
                    return "none";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The string switch is ordinal and case-sensitive, so "Block" or " block" fails, and null
        /// matches no case and fails too. Every keyword that ToString emits parses back to the same
        /// member.
        /// </summary>
        public static bool TryParse(string text, out C1StyleDisplay display)
        {
            switch (text)
            {
                case "inline":
                    display = C1StyleDisplay.Inline;
                    return true;
                case "block":
                    display = C1StyleDisplay.Block;
                    return true;
                case "contents":
                    display = C1StyleDisplay.Contents;
                    return true;
                case "flex":
                    display = C1StyleDisplay.Flex;
                    return true;
                case "grid":
                    display = C1StyleDisplay.Grid;
                    return true;
                case "inline-block":
                    display = C1StyleDisplay.InlineBlock;
                    return true;
                case "inline-flex":
                    display = C1StyleDisplay.InlineFlex;
                    return true;
                case "inline-grid":
                    display = C1StyleDisplay.InlineGrid;
                    return true;
                case "inline-table":
                    display = C1StyleDisplay.InlineTable;
                    return true;
                case "list-item":
                    display = C1StyleDisplay.ListItem;
                    return true;
                case "run-in":
                    display = C1StyleDisplay.RunIn;
                    return true;
                case "table":
                    display = C1StyleDisplay.Table;
                    return true;
                case "table-caption":
                    display = C1StyleDisplay.TableCaption;
                    return true;
                case "table-column-group":
                    display = C1StyleDisplay.TableColumnGroup;
                    return true;
                case "table-header-group":
                    display = C1StyleDisplay.TableHeaderGroup;
                    return true;
                case "table-footer-group":
                    display = C1StyleDisplay.TableFooterGroup;
                    return true;
                case "table-row-group":
                    display = C1StyleDisplay.TableRowGroup;
                    return true;
                case "table-cell":
                    display = C1StyleDisplay.TableCell;
                    return true;
                case "table-column":
                    display = C1StyleDisplay.TableColumn;
                    return true;
                case "table-row":
                    display = C1StyleDisplay.TableRow;
                    return true;
                case "none":
                    display = C1StyleDisplay.None;
                    return true;
            }
            // The fallback is Inline, so a caller that ignores the return value gets inline
            // layout.
            display = C1StyleDisplay.Inline;
            return false;
        }

        /// <summary>
        /// Returns null where TryParse would give the fallback. For example, Parse("grid") gives
        /// Grid and Parse("griddy") gives null.
        /// </summary>
        public static C1StyleDisplay? Parse(string text)
        {
            C1StyleDisplay result;
            if (TryParse(text, out result))
                return result;
            return null;
        }
    }

    internal static class C1StylePositionEx
    {
        public static string ToString(this C1StylePosition? position)
        {
            if (!position.HasValue)
                return null;
            return ToString(position.Value);
        }

        /// <summary>
        /// position.ToString() here binds to the enum's instance method, not this extension, so the
        /// member name is simply lower-cased: Static gives "static". Renaming or adding a member
        /// therefore changes the emitted keyword directly.
        /// </summary>
        public static string ToString(this C1StylePosition position)
        {
            return position.ToString().ToLower();
        }

        /// <summary>
        /// Enum.TryParse with ignoreCase true accepts any casing, so "STATIC" and "static" both
        /// give Static; null or empty text returns false.
        /// </summary>
        public static bool TryParse(string text, out C1StylePosition position)
        {
            C1StylePosition result;
            if (Enum.TryParse(text, true, out result))
            {
                position = result;
                return true;
            }
            // On failure the out value is Static.
            position = C1StylePosition.Static;
            return false;
        }

        public static C1StylePosition? Parse(string text)
        {
            C1StylePosition result;
            if (TryParse(text, out result))
                return result;
            return null;
        }
    }

    internal static class C1StyleJustifyContentEx
    {
        public static string ToString(this C1StyleJustifyContent? justifyContent)
        {
            if (!justifyContent.HasValue)
                return null;
            return ToString(justifyContent.Value);
        }

        /// <summary>
        /// Writes the justify-content keywords, for example FlexStart as "flex-start" and
        /// SpaceBetween as "space-between"; any other value gives "".
        /// </summary>
        public static string ToString(this C1StyleJustifyContent justifyContent)
        {
            switch (justifyContent)
            {
                case C1StyleJustifyContent.FlexStart:
                    return "flex-start";
                case C1StyleJustifyContent.FlexEnd:
                    return "flex-end";
                case C1StyleJustifyContent.Center:
                    return "center";
                case C1StyleJustifyContent.SpaceBetween:
                    return "space-between";
                case C1StyleJustifyContent.SpaceAround:
                    return "space-around";
                default:
                    return "";
            }
        }

        /// <summary>
        /// Matches only the five exact lower-case keywords ToString produces; anything else, null
        /// included, returns false with FlexStart.
        /// </summary>
        public static bool TryParse(string text, out C1StyleJustifyContent justifyContent)
        {
            switch (text)
            {
                case "flex-start":
                    justifyContent = C1StyleJustifyContent.FlexStart;
                    return true;
                case "flex-end":
                    justifyContent = C1StyleJustifyContent.FlexEnd;
                    return true;
                case "center":
                    justifyContent = C1StyleJustifyContent.Center;
                    return true;
                case "space-between":
                    justifyContent = C1StyleJustifyContent.SpaceBetween;
                    return true;
                case "space-around":
                    justifyContent = C1StyleJustifyContent.SpaceAround;
                    return true;
            }
            justifyContent = C1StyleJustifyContent.FlexStart;
            return false;
        }

        public static C1StyleJustifyContent? Parse(string text)
        {
            C1StyleJustifyContent result;
            if (TryParse(text, out result))
                return result;
            return null;
        }
    }

    internal static class C1StyleAlignItemsEx
    {
        public static string ToString(this C1StyleAlignItems? alignItems)
        {
            if (!alignItems.HasValue)
                return null;
            return ToString(alignItems.Value);
        }

        /// <summary>
        /// Writes the align-items keywords, for example FlexEnd as "flex-end" and Baseline as
        /// "baseline"; any other value gives "".
        /// </summary>
        public static string ToString(this C1StyleAlignItems alignItems)
        {
            switch (alignItems)
            {
                case C1StyleAlignItems.FlexStart:
                    return "flex-start";
                case C1StyleAlignItems.FlexEnd:
                    return "flex-end";
                case C1StyleAlignItems.Center:
                    return "center";
                case C1StyleAlignItems.Stretch:
                    return "stretch";
                case C1StyleAlignItems.Baseline:
                    return "baseline";
                default:
                    return "";
            }
        }

        /// <summary>
        /// The keywords overlap with justify-content, but the failure fallback here is Stretch
        /// rather than FlexStart.
        /// </summary>
        public static bool TryParse(string text, out C1StyleAlignItems justifyContent)
        {
            switch (text)
            {
                case "flex-start":
                    justifyContent = C1StyleAlignItems.FlexStart;
                    return true;
                case "flex-end":
                    justifyContent = C1StyleAlignItems.FlexEnd;
                    return true;
                case "center":
                    justifyContent = C1StyleAlignItems.Center;
                    return true;
                case "stretch":
                    justifyContent = C1StyleAlignItems.Stretch;
                    return true;
                case "baseline":
                    justifyContent = C1StyleAlignItems.Baseline;
                    return true;
            }
            justifyContent = C1StyleAlignItems.Stretch;
            return false;
        }

        public static C1StyleAlignItems? Parse(string text)
        {
            C1StyleAlignItems result;
            if (TryParse(text, out result))
                return result;
            return null;
        }
    }

    internal static class C1StyleTextAlignEx
    {
        public static string ToString(this C1StyleTextAlign? textAlign)
        {
            if (!textAlign.HasValue)
                return null;
            return ToString(textAlign.Value);
        }

        /// <summary>
        /// Lower-cases the member name, for example Left becomes "left".
        /// </summary>
        public static string ToString(this C1StyleTextAlign textAlign)
        {
            return textAlign.ToString().ToLower();
        }

        /// <summary>
        /// Parses case-insensitively; on failure the out value is Left.
        /// </summary>
        public static bool TryParse(string text, out C1StyleTextAlign textAlign)
        {
            C1StyleTextAlign result;
            if (Enum.TryParse(text, true, out result))
            {
                textAlign = result;
                return true;
            }
            textAlign = C1StyleTextAlign.Left;
            return false;
        }

        public static C1StyleTextAlign? Parse(string text)
        {
            C1StyleTextAlign result;
            if (TryParse(text, out result))
                return result;
            return null;
        }
    }

    internal static class C1StyleBorderStyleEx
    {
        public static string ToString(this C1StyleBorderStyle? borderStyle)
        {
            if (!borderStyle.HasValue)
                return null;
            return ToString(borderStyle.Value);
        }

        /// <summary>
        /// Lower-cases the member name, for example None becomes "none".
        /// </summary>
        public static string ToString(this C1StyleBorderStyle borderStyle)
        {
            return borderStyle.ToString().ToLower();
        }

        /// <summary>
        /// Parses case-insensitively; on failure the out value is None.
        /// </summary>
        public static bool TryParse(string text, out C1StyleBorderStyle borderStyle)
        {
            C1StyleBorderStyle result;
            if (Enum.TryParse(text, true, out result))
            {
                borderStyle = result;
                return true;
            }
            borderStyle = C1StyleBorderStyle.None;
            return false;
        }

        public static C1StyleBorderStyle? Parse(string text)
        {
            C1StyleBorderStyle result;
            if (TryParse(text, out result))
                return result;
            return null;
        }
    }
}
