/*
 * String helpers that drop one matching suffix or prefix. The input comes back unchanged when it
 * is null, empty or lacks the match.
 */
namespace frwsys {
    using System;
    using System.Collections.Generic;

    public static class StringExtension {
        public static string RemoveSuffix(this string stringWithSuffix, string suffix) {
            if (string.IsNullOrEmpty(stringWithSuffix) == false) {
                if (stringWithSuffix.EndsWith(suffix)) {
                    // Only one occurrence is removed, so "AUIUI" without "UI" gives "AUI".
                    return stringWithSuffix.Remove(stringWithSuffix.LastIndexOf(suffix));
                }
            }
            return stringWithSuffix;
        }

        public static string RemovePrefix(this string stringWithPrefix, string prefix) {
            if (string.IsNullOrEmpty(stringWithPrefix) == false) {
                if (stringWithPrefix.StartsWith(prefix)) {
                    // IndexOf is 0 here, because the string starts with the prefix.
                    return stringWithPrefix.Remove(stringWithPrefix.IndexOf(prefix), prefix.Length);
                }
            }
            return stringWithPrefix;
        }
    }
}
