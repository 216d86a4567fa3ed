/*
 * Keyboard helpers for Blazor events. The constants hold DOM key names, except that the letters
 * use physical code names such as KeyA. GetKey returns the matching form so that handlers can
 * compare against these constants. The remaining helpers read a typed character and the modifier
 * flags from keyboard and mouse events.
 */
using System;
using Microsoft.AspNetCore.Components.Web;

namespace C1.Blazor.Core
{
    internal static class KeyboardEx
    {
        public const string Left = "ArrowLeft";
        public const string Right = "ArrowRight";
        public const string Up = "ArrowUp";
        public const string Down = "ArrowDown";
        public const string F2 = "F2";
        public const string F5 = "F5";
        public const string Enter = "Enter";
        public const string Delete = "Delete";
        public const string Escape = "Escape";
        public const string Back = "Backspace";
        public const string A = "KeyA";
        public const string C = "KeyC";
        public const string V = "KeyV";
        public const string X = "KeyX";
        public const string Home = "Home";
        public const string End = "End";
        public const string PageUp = "PageUp";
        public const string PageDown = "PageDown";

        public const string Tab = "Tab";

        /// <summary>
        /// Letters and digits return Code, which names the physical key whatever the case or Shift
        /// state. For example, Shift+A gives Key "A" but Code "KeyA", so it still matches A. All
        /// other keys return Key, such as "ArrowLeft" or "Enter".
        /// </summary>
        public static string GetKey(this KeyboardEventArgs keyEvent)
        {
            if(keyEvent.Code != null && (keyEvent.Code.StartsWith("Digit") || keyEvent.Code.StartsWith("Key")))
                return keyEvent.Code;
            return keyEvent.Key;
        }

        /// <summary>
        /// Only a single-character Key counts as typed text. Named keys such as "Enter" or "Tab"
        /// give '\0'.
        /// </summary>
        public static char GetChar(this KeyboardEventArgs keyEvent)
        {
            if (keyEvent.Key.Length == 1)
                return keyEvent.Key[0];
            return '\0';
        }

        public static bool IsCtrlPressed(this KeyboardEventArgs keyEvent)
        {
            return keyEvent.CtrlKey;
        }

        public static bool IsShiftPressed(this KeyboardEventArgs keyEvent)
        {
            return keyEvent.ShiftKey;
        }

        public static bool IsAltPressed(this KeyboardEventArgs keyEvent)
        {
            return keyEvent.AltKey;
        }

        /// <summary>
        /// Always reports false.
        /// </summary>
        public static bool IsCommandPressed(this KeyboardEventArgs keyEvent) 
        {
            return false;
        }

        public static bool IsMouseShiftPressed(this MouseEventArgs mouseEvent)
        {
            return mouseEvent.ShiftKey;
        }

        public static bool IsMouseCtrlPressed(this MouseEventArgs mouseEvent)
        {
            return mouseEvent.CtrlKey;
        }
    }
}
