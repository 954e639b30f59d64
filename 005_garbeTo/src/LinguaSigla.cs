using System;

namespace garbeTo
{
    /// <summary>
    /// Analog to the Enum type, this will provide extension methods to the available languages
    /// </summary>
    public static class LinguaSigla
    {
        #region Internal Strings

        /// <summary>
        /// The order must match EnumLingua. A new language goes in at the position of its enum
        /// value, or every later code shifts.
        /// </summary>
        private static readonly String[] linguaSigle =
            new [] 
            {
                "ara",          // ARABO
                "bul",          // BULGARO
                "dan",          // DANESE
                "heb",          // EBRAICO
                "fas",          // PERSIANO
                "fin",          // FINLANDESE
                "fra",          // FRANCESE
                "gre",          // GRECO
                "eng",          // INGLESE
                "ice",          // ISLANDESE
                "ita",          // ITALIANO
                "nor",          // NORVEGESE
                "nld",          // OLANDESE
                "pol",          // POLACCO
                "por",          // PORTOGHESE
                "ron",          // RUMENO
                "rus",          // RUSSO
                "spa",          // SPAGNOLO
                "swe",          // SVEDESE
                "deu",          // TEDESCO
                "tur",          // TURCO
                "hun",          // UNGHERESE
            };

        #endregion

        /// <summary>
        /// Retrieves the sigla for the desired language
        /// </summary>
        /// <param name="enumeration">the enum value to be used</param>
        /// <returns>the sigla string value</returns>
        public static string GetSigla(this EnumLingua enumeration)
        {
            // Enum values are used as 1-based positions: value 1 gives "ara" and value 11 gives
            // "ita". A value of 0, or one past the end of the array, throws
            // IndexOutOfRangeException.
            return linguaSigle[((int)enumeration)-1];
        }
    }
}
