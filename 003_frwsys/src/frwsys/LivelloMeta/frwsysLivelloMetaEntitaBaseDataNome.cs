/*
 * Converts EntitaBaseData values to and from text, and the only name recognized is EntitaData.
 * ToNome returns the exact name, or falls back to naming the members whose bits overlap the value.
 * Parsing accepts pipe-separated pieces and ORs them, which with one member only lets the same
 * name repeat. The Is methods return false instead of throwing for text they cannot match, and
 * every default comparison is ordinal.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaEntitaBaseDataNome
    {

        public const string EntitaData = "EntitaData";

        /// <summary>
        /// The single member checked by the bit-overlap fallback in ToNome; the Nome array below
        /// lists its name at the same position.
        /// </summary>
        public static EntitaBaseData[] ValoriConvertibili = new EntitaBaseData[]
        {
         EntitaBaseData.EntitaData
        };

        public static string[] Nome = new string[]
        {
         EntitaData
        };

        /// <summary>
        /// An exact EntitaData gives its name; anything else gives null, which ToNome treats as
        /// "not a single member".
        /// </summary>
        private static string mToNome(EntitaBaseData entitaBaseData)
        {

            switch (entitaBaseData)
            {
                case EntitaBaseData.EntitaData:
                    return frwsysLivelloMetaEntitaBaseDataNome.EntitaData;
                default:
                    return null;
            }
        }


        /// <summary>
        /// When the argument is not exactly EntitaData, the argument counts as named by EntitaData
        /// if the two share any bit. The result is then "EntitaData" with no pipe, and any extra
        /// bits are not shown. A value with no shared bit throws InvalidCastException naming the
        /// value.
        /// </summary>
        public static string ToNome(this EntitaBaseData entitaBaseData)
        {

            string _valore = mToNome(entitaBaseData);
            if (_valore != null)
            {
                return _valore;
            }

            // At most one member can be pushed, hence the capacity of 1.
            Stack<EntitaBaseData> _stackMatch = new Stack<EntitaBaseData>(1);
            foreach (var _valConv in ValoriConvertibili)
            {
                if (((entitaBaseData & _valConv)) != 0)
                {
                    _stackMatch.Push(_valConv);
                }
            }

            if (_stackMatch.Count == 0)
            {
                throw new InvalidCastException("Tipo " + entitaBaseData.ToString() + " non riconosciuto.");
            }

            StringBuilder _nome = new StringBuilder(_stackMatch.Count);

            while (_stackMatch.Count > 0)
            {
                _valore = mToNome(_stackMatch.Pop());
                if (_valore != null)
                {
                    _nome.Append(_valore);
                    break;
                }
            }
            // The stack was emptied by the single pop above, so nothing is appended here while
            // EntitaBaseData has one listed member.
            foreach (EntitaBaseData _val in _stackMatch)
            {
                string wvalore = ToNome(_val);
                if (wvalore != null)
                {
                    _nome.Append("|");
                    _nome.Append(wvalore);
                }
            }
            return _nome.ToString();
        }
        /// <summary>
        /// A missing value maps to null rather than throwing; a present value can still throw from
        /// the non-nullable overload.
        /// </summary>
        public static string ToNome(this EntitaBaseData? entitaBaseData)
        {
            if (!entitaBaseData.HasValue)
            {
                return null;
            }
            return ToNome(entitaBaseData.Value);
        }


        /// <summary>
        /// Parses one name only. Null, empty, differently cased text under the default ordinal
        /// comparison, or text with spaces around it all throw InvalidCastException.
        /// </summary>
        private static EntitaBaseData mToEnum(string value, StringComparison stringComparison)
        {

            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EntitaBaseData.");
            }
            if (string.Equals(value, EntitaData, stringComparison))
            {
                return EntitaBaseData.EntitaData;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EntitaBaseData.");
        }


        /// <summary>
        /// Mirrors mToEnum but answers true or false, so callers can test text without exception
        /// handling.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(value, EntitaData, stringComparison))
            {
                return true;
            }
            return false;
        }


        public static EntitaBaseData ToEnumFromfrwsysLivelloMetaEntitaBaseDataNome(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaEntitaBaseDataNome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Each piece between pipes is parsed and ORed into the result, so "EntitaData|EntitaData"
        /// yields EntitaData. A bad or empty piece throws an InvalidCastException that quotes both
        /// the whole text and the failing piece, keeping the original exception as its inner one.
        /// </summary>
        public static EntitaBaseData ToEnumFromfrwsysLivelloMetaEntitaBaseDataNome(this string value, StringComparison stringComparison)
        {

            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] strings = value.Split('|');
                EntitaBaseData? ret = null;
                EntitaBaseData? _valore;
                foreach (string _val in strings)
                {
                    try
                    {
                        _valore = mToEnum(_val, stringComparison);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + _val + " che non corrispone ad un Nome valido per l'enumerazione EntitaBaseData.", e);
                    }
                    if (!ret.HasValue)
                    {
                        ret = _valore;
                    }
                    else
                    {
                        ret = ret | _valore;
                    }
                }
                return ret.Value;
            }
            return mToEnum(value, stringComparison);
        }
        public static EntitaBaseData? ToEnumFromfrwsysLivelloMetaEntitaBaseDataNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaEntitaBaseDataNomeNullable(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Null or empty text gives null; any other text that does not parse still throws.
        /// </summary>
        public static EntitaBaseData? ToEnumFromfrwsysLivelloMetaEntitaBaseDataNomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysLivelloMetaEntitaBaseDataNome(value, stringComparison);
        }
        public static bool IsfrwsysLivelloMetaEntitaBaseDataNome(this string value)
        {
            return IsfrwsysLivelloMetaEntitaBaseDataNome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Every piece around a pipe must be EntitaData, so a pipe at either end or two pipes
        /// together make the result false.
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseDataNome(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                string[] strings = value.Split('|');
                foreach (string _val in strings)
                {
                    if (!mIs(_val, stringComparison))
                    {
                        return false;
                    }
                }
                return true;
            }
            return mIs(value, stringComparison);
        }
        public static bool IsfrwsysLivelloMetaEntitaBaseDataNome(this string value, EntitaBaseData entitaBaseData)
        {
            return IsfrwsysLivelloMetaEntitaBaseDataNome(value, entitaBaseData, StringComparison.Ordinal);
        }

        /// <summary>
        /// Text with a pipe is parsed to a value and compared with the expected one; any parse
        /// error is swallowed and gives false. Plain text is compared with the name ToNome builds
        /// for the expected value. That call is not inside the try, so an expected value with no
        /// bit in common with EntitaData throws InvalidCastException.
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseDataNome(this string value, EntitaBaseData entitaBaseData, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                EntitaBaseData entVal;
                try
                {
                    entVal = ToEnumFromfrwsysLivelloMetaEntitaBaseDataNome(value, stringComparison);
                }
                catch
                {
                    return false;
                }

                return (entVal == entitaBaseData);
            }

            else return string.Equals(value, ToNome(entitaBaseData), stringComparison);
        }
    }
}
