/*
 * Normalize removes every occurrence of pattern and replaces one looked-up string with another. If
 * the result is non-empty and its first character differs from that replacement string, the string
 * is prepended. Prefix is then added in front unless it is empty or equal to it.
 */
using System;
using ResourceStrings;
namespace TextProcessing{
    class StringCleaner{
        public static string Normalize(string value,string pattern,string prefix)
        {
                var str = value
                    .Replace(pattern, "")
                    .Replace(StringLookup.GetString(96), StringLookup.GetString(90));
                if (str != "")
                {
                    if (str.Substring(0, 1) != StringLookup.GetString(90))
                    {
                        str = StringLookup.GetString(90) + str;
                    }
                }
                if (prefix == "" || prefix == StringLookup.GetString(90))
                {
                    return str;
                }
                return prefix + str;
        }
    }
}
