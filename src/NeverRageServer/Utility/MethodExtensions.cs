/*
 * Adds a string extension that returns a copy with every double-quote character removed.
 */
namespace NeverRageServer.Utility
{
    public static class MethodExtensions
    {
        public static string RemoveQuotes(this string Value)
        {
            return Value.Replace("\"", "");
        }
    }
}
