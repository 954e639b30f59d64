/*
 * Converts AbstractRootData values to and from text, and EntitaData is the only name it knows. It
 * follows the same scheme as the multi-member converters: ToNome falls back to naming the members
 * whose bits overlap the value, joined by pipes, and parsing splits on pipes and ORs the pieces.
 * With one member, valid pipe text can only repeat EntitaData. Comparison defaults to ordinal,
 * case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaAbstractRootDataNome
    {

        public const string EntitaData = "EntitaData";

        /// <summary>
        /// This is the only member the bit-overlap fallback in ToNome can report, so a combined
        /// name here never holds more than one entry.
        /// </summary>
        public static AbstractRootData[] ValoriConvertibili = new AbstractRootData[]
        {
         AbstractRootData.EntitaData
        };

        public static string[] Nome = new string[]
        {
         EntitaData
        };

        /// <summary>
        /// Returns EntitaData only for an exact match and null otherwise; null sends ToNome into
        /// its bit-overlap path.
        /// </summary>
        private static string mToNome(AbstractRootData abstractRootData)
        {

            switch (abstractRootData)
            {
                case AbstractRootData.EntitaData:
                    return frwsysLivelloMetaAbstractRootDataNome.EntitaData;
                default:
                    return null;
            }
        }


        /// <summary>
        /// An exact EntitaData returns at once. A value that is not EntitaData but shares any of
        /// its bits returns "EntitaData" alone, and its other bits are dropped. A value sharing
        /// none, such as zero when EntitaData is not zero, throws InvalidCastException.
        /// </summary>
        public static string ToNome(this AbstractRootData abstractRootData)
        {

            string _valore = mToNome(abstractRootData);
            if (_valore != null)
            {
                return _valore;
            }

            // Capacity 1 matches the single listed member; at most one item is ever pushed.
            Stack<AbstractRootData> _stackMatch = new Stack<AbstractRootData>(1);
            foreach (var _valConv in ValoriConvertibili)
            {
                if (((abstractRootData & _valConv)) != 0)
                {
                    _stackMatch.Push(_valConv);
                }
            }

            if (_stackMatch.Count == 0)
            {
                throw new InvalidCastException("Tipo " + abstractRootData.ToString() + " non riconosciuto.");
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
            // After the single pop above the stack is empty, so with one listed member this loop
            // adds nothing and no pipe is written.
            foreach (AbstractRootData _val in _stackMatch)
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
        /// Null gives null; any actual value follows the rules of the non-nullable overload,
        /// including its exception.
        /// </summary>
        public static string ToNome(this AbstractRootData? abstractRootData)
        {
            if (!abstractRootData.HasValue)
            {
                return null;
            }
            return ToNome(abstractRootData.Value);
        }


        /// <summary>
        /// Accepts exactly "EntitaData" under the given comparison. Null, empty or any other text
        /// throws InvalidCastException, and surrounding spaces are not trimmed.
        /// </summary>
        private static AbstractRootData mToEnum(string value, StringComparison stringComparison)
        {

            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione AbstractRootData.");
            }
            if (string.Equals(value, EntitaData, stringComparison))
            {
                return AbstractRootData.EntitaData;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione AbstractRootData.");
        }


        /// <summary>
        /// Same test as mToEnum, but it reports failure as false so the Is methods can check text
        /// without catching exceptions.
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


        public static AbstractRootData ToEnumFromfrwsysLivelloMetaAbstractRootDataNome(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaAbstractRootDataNome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// "EntitaData|EntitaData" parses to EntitaData, because ORing a value with itself leaves
        /// it unchanged. Any other piece, including an empty one from a stray pipe, throws an
        /// InvalidCastException that carries the full text and the bad piece, with the original
        /// error as the inner exception.
        /// </summary>
        public static AbstractRootData ToEnumFromfrwsysLivelloMetaAbstractRootDataNome(this string value, StringComparison stringComparison)
        {

            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] strings = value.Split('|');
                AbstractRootData? ret = null;
                AbstractRootData? _valore;
                foreach (string _val in strings)
                {
                    try
                    {
                        _valore = mToEnum(_val, stringComparison);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + _val + " che non corrispone ad un Nome valido per l'enumerazione AbstractRootData.", e);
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
        public static AbstractRootData? ToEnumFromfrwsysLivelloMetaAbstractRootDataNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaAbstractRootDataNomeNullable(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Only null or empty text becomes null; non-empty text that is not a valid name still
        /// throws.
        /// </summary>
        public static AbstractRootData? ToEnumFromfrwsysLivelloMetaAbstractRootDataNomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysLivelloMetaAbstractRootDataNome(value, stringComparison);
        }
        public static bool IsfrwsysLivelloMetaAbstractRootDataNome(this string value)
        {
            return IsfrwsysLivelloMetaAbstractRootDataNome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Each piece must equal EntitaData, so the only pipe texts that pass are repeats of that
        /// one name.
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootDataNome(this string value, StringComparison stringComparison)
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
        public static bool IsfrwsysLivelloMetaAbstractRootDataNome(this string value, AbstractRootData abstractRootData)
        {
            return IsfrwsysLivelloMetaAbstractRootDataNome(value, abstractRootData, StringComparison.Ordinal);
        }

        /// <summary>
        /// Pipe text is parsed and compared as a value, so "EntitaData|EntitaData" matches
        /// AbstractRootData.EntitaData. Without a pipe, the text is compared with ToNome of the
        /// expected value. That call runs outside any try, so it throws for a value that shares no
        /// bits with EntitaData.
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootDataNome(this string value, AbstractRootData abstractRootData, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                AbstractRootData entVal;
                try
                {
                    entVal = ToEnumFromfrwsysLivelloMetaAbstractRootDataNome(value, stringComparison);
                }
                catch
                {
                    return false;
                }

                return (entVal == abstractRootData);
            }

            else return string.Equals(value, ToNome(abstractRootData), stringComparison);
        }
    }
}
