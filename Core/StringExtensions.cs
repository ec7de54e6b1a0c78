/*
 * String helpers: HasValue treats any non-empty string, even whitespace, as a value; AsBool
 * accepts only 'true' or 'yes' in any case, so ' yes ' with spaces is false.
 */
using System;

namespace Core
{
    public static class StringExtensions
    {
        public static bool HasValue(this string value)
        {
            if (!string.IsNullOrEmpty(value))
                return true;
            return false;
        }

        public static bool AsBool (this string str)
        {
            if (string.IsNullOrWhiteSpace (str))
                return false;

            return "true".Equals (str, StringComparison.OrdinalIgnoreCase)
                || "yes".Equals (str, StringComparison.OrdinalIgnoreCase);
        }
    }
}
