/*
 * Converts strings to nullable numbers, dates and booleans, returning null instead of throwing
 * when the text is null, empty or not parseable. Each method has the same shape: an emptiness
 * guard, then the target type's TryParse with its default number styles and the current culture.
 */
using System;

namespace frwsys
{
    public static class TryParseString
    {
        /// <summary>
        /// The current culture decides the separators. "1,5" is 1.5 under an Italian culture, but
        /// under en-US the comma is a thousands separator and the result is 15.
        /// </summary>
        public static double? ToDouble(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                double d;
                if (Double.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }
        /// <summary>
        /// Parses with the current culture's date formats, so "05/01/2021" is 5 January under an
        /// Italian culture and 1 May under en-US. Text with only a date gets midnight.
        /// </summary>
        public static DateTime? ToDateTime(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                DateTime d;
                if (DateTime.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }
        /// <summary>
        /// Also uses the current culture. Values beyond decimal's range or precision limits give
        /// null rather than throwing.
        /// </summary>
        public static decimal? ToDecimal(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                decimal d;
                if (decimal.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }

        /// <summary>
        /// Text outside the Int64 range, such as "9223372036854775808", gives null rather than
        /// wrapping around.
        /// </summary>
        public static Int64? ToLong(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                Int64 d;
                if (Int64.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }
        /// <summary>
        /// "3000000000" gives null here even though ToLong accepts it, because it exceeds
        /// Int32.MaxValue.
        /// </summary>
        public static Int32? ToInt(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                Int32 d;
                if (Int32.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }
        /// <summary>
        /// Only 0 to 255 is accepted, so "-1" and "256" give null.
        /// </summary>
        public static byte? ToByte(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                byte d;
                if (byte.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }
        /// <summary>
        /// Boolean.TryParse accepts only "true" or "false" in any case, with surrounding whitespace
        /// allowed. "1" or "si" give null.
        /// </summary>
        public static bool? ToBool(this String stringToParse)
        {
            if (!String.IsNullOrEmpty(stringToParse))
            {
                bool d;
                if (Boolean.TryParse(stringToParse, out d))
                {
                    return d;
                }
                else
                { return null; }
            }
            else
            { return null; }
        }
    }
}
