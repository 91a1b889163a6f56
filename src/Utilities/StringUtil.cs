/*
 * Static string helpers. They join strings without leaving stray separators, format the current
 * local date or time as compact stamps, title-case text, and remove diacritic marks through
 * Unicode decomposition.
 */
using System;
using System.Linq;
using System.Text;
using System.Globalization;

namespace GalreLia.Utilities
{
    public class StringUtil
    {
        public static string ConcatenateTwoString(string str1, string str2, string separator)
        {
            // The separator is used only between two non-empty parts, so ("a", "", ",") gives "a".
            if ((str1 != "") && (str2 != ""))
            {
                return str1 + separator + str2;
            }
            else
            {
                return str1 + str2;
            }
        }

        /// <summary>
        /// Arguments interleave text and separator. ("a", "", "-", "c", "-", "d", "/") goes "a",
        /// then "a-c", then "a-c/d", so empty parts vanish together with their separators.
        /// </summary>
        public static string ConcatenateFourStrings(string str1, string str2, string sep1, string str3, string sep2, string str4, string sep3)
        {
            string intermediate = ConcatenateTwoString(str1, str2, sep1);
            intermediate = ConcatenateTwoString(intermediate, str3, sep2);
            return ConcatenateTwoString(intermediate, str4, sep3);
        }

        public static string GetDateStringNow()
        {
            DateTime now = DateTime.Now;
            // Local time, as eight digits with year, month and day in that order; the time variant
            // adds _HHmm in 24-hour form.
            return String.Format("{0:yyyyMMdd}", now);
        }
        public static string GetTimeStringNow()
        {
            DateTime now = DateTime.Now;
            return String.Format("{0:yyyyMMdd_HHmm}", now);
        }

        public static string CapitalizeWords(string text)
        {
            if (text == null) return "";
            // Lowercasing first matters because ToTitleCase leaves words that are entirely upper
            // case unchanged. Null yields an empty string.
            return CultureInfo.CurrentCulture.TextInfo.ToTitleCase(text.ToLower());
        }

        public static string ReplaceDiacritics(string text)
        {
            //http://msdn.microsoft.com/en-us/library/system.string.normalize.aspx
            var normalizedString = text.Normalize(NormalizationForm.FormD);
            var stringBuilder = new StringBuilder();

            for (int i = 0; i < normalizedString.Length; i++)
            {
                char c = normalizedString[i];
                if (CharUnicodeInfo.GetUnicodeCategory(c) != UnicodeCategory.NonSpacingMark)
                    stringBuilder.Append(c);
            }
            return stringBuilder.ToString();

        }

    }
}
