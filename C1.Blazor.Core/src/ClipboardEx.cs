/*
 * Clipboard helpers that report no text, return null and discard whatever is written.
 */
namespace C1.Blazor.Core
{
    internal static class ClipboardEx
    {
        public static bool HasText()
        {
            return false;
        }

        public static string GetText()
        {
            return null;
        }

        public static void SetText(string text)
        {
        }
    }
}
