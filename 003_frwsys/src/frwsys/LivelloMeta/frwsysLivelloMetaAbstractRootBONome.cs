/*
 * Converts AbstractRootBO values to and from the text names Entita, EntitaDetail and
 * EntitaAssociativa, as extension methods. A value that is not exactly one member is written as
 * the matching names joined by a pipe. Parsing splits on the pipe and ORs the pieces back
 * together, so name order does not affect the parsed value. mToNome and mToEnum hold the
 * single-name tables, the public ToNome and ToEnumFrom methods build the combined forms on top of
 * them, and the Is methods test text without throwing for bad names. Comparison is ordinal and
 * case-sensitive unless a StringComparison is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;



namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaAbstractRootBONome
    {

        public const string Entita = "Entita";
        public const string EntitaDetail = "EntitaDetail";
        public const string EntitaAssociativa = "EntitaAssociativa";

        /// <summary>
        /// ToNome tests an unnamed value against these members in this order and writes the matches
        /// in reverse, so reordering the array changes the order of names in combined text.
        /// </summary>
        public static AbstractRootBO[] ValoriConvertibili = new AbstractRootBO[]
        {
         AbstractRootBO.Entita,
         AbstractRootBO.EntitaDetail,
         AbstractRootBO.EntitaAssociativa
        };

        public static string[] Nome = new string[]
        {
         Entita,
         EntitaDetail,
         EntitaAssociativa
        };

        /// <summary>
        /// Returns a name only when the argument equals one member exactly, and null for anything
        /// else; ToNome takes null as its signal to build a combined name.
        /// </summary>
        private static string mToNome(AbstractRootBO abstractRootBO)
        {

            switch (abstractRootBO)
            {
                case AbstractRootBO.Entita:
                    return frwsysLivelloMetaAbstractRootBONome.Entita;
                case AbstractRootBO.EntitaDetail:
                    return frwsysLivelloMetaAbstractRootBONome.EntitaDetail;
                case AbstractRootBO.EntitaAssociativa:
                    return frwsysLivelloMetaAbstractRootBONome.EntitaAssociativa;
                default:
                    return null;
            }
        }


        /// <summary>
        /// An exact member returns its name at once. Otherwise every listed member sharing at least
        /// one bit with the argument is pushed, and the last one pushed is written first, followed
        /// by the rest after pipes. For example, if Entita and EntitaAssociativa use separate bits
        /// that EntitaDetail does not share, their OR pushes Entita and then EntitaAssociativa and
        /// yields EntitaAssociativa|Entita. Bits belonging to no listed member are left out of the
        /// text.
        /// </summary>
        public static string ToNome(this AbstractRootBO abstractRootBO)
        {

            string _valore = mToNome(abstractRootBO);
            if (_valore != null)
            {
                return _valore;
            }

            Stack<AbstractRootBO> _stackMatch = new Stack<AbstractRootBO>(3);
            foreach (var _valConv in ValoriConvertibili)
            {
                if (((abstractRootBO & _valConv)) != 0)
                {
                    _stackMatch.Push(_valConv);
                }
            }

            // A value with no bit in common with any listed member cannot be named; this includes
            // zero, unless zero is itself one of the three members and was already returned above.
            if (_stackMatch.Count == 0)
            {
                throw new InvalidCastException("Tipo " + abstractRootBO.ToString() + " non riconosciuto.");
            }

            StringBuilder _nome = new StringBuilder(_stackMatch.Count);

            // Every pushed value is a listed member that mToNome knows, so the first pop always
            // succeeds and the loop ends after one append.
            while (_stackMatch.Count > 0)
            {
                _valore = mToNome(_stackMatch.Pop());
                if (_valore != null)
                {
                    _nome.Append(_valore);
                    break;
                }
            }
            // Enumerating a Stack walks from top to bottom without removing anything, so the
            // remaining matches come out in reverse push order. Each is a single member, so the
            // recursive ToNome returns at its first step.
            foreach (AbstractRootBO _val in _stackMatch)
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
        /// Null maps to null instead of throwing; any actual value follows the same rules as above
        /// and can still throw InvalidCastException.
        /// </summary>
        public static string ToNome(this AbstractRootBO? abstractRootBO)
        {
            if (!abstractRootBO.HasValue)
            {
                return null;
            }
            return ToNome(abstractRootBO.Value);
        }


        /// <summary>
        /// Parses exactly one name. Null, empty or unknown text throws InvalidCastException, and
        /// the text is not trimmed, so " Entita" fails.
        /// </summary>
        private static AbstractRootBO mToEnum(string value, StringComparison stringComparison)
        {

            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione AbstractRootBO.");
            }
            if (string.Equals(value, Entita, stringComparison))
            {
                return AbstractRootBO.Entita;
            }
            if (string.Equals(value, EntitaDetail, stringComparison))
            {
                return AbstractRootBO.EntitaDetail;
            }
            if (string.Equals(value, EntitaAssociativa, stringComparison))
            {
                return AbstractRootBO.EntitaAssociativa;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione AbstractRootBO.");
        }


        private static bool mIs(string value, StringComparison stringComparison)
        {

            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(value, Entita, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, EntitaDetail, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, EntitaAssociativa, stringComparison))
            {
                return true;
            }
            return false;
        }


        public static AbstractRootBO ToEnumFromfrwsysLivelloMetaAbstractRootBONome(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaAbstractRootBONome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Text containing a pipe is split, and each piece is parsed on its own; the first piece
        /// seeds the result and later ones are ORed in. Splitting on a pipe always gives at least
        /// two pieces, and any bad piece throws first, so ret has a value at the end. An empty
        /// piece, as in "Entita|", throws an InvalidCastException that names both the whole text
        /// and the piece, with the original error kept as the inner exception. Repeats are
        /// harmless: "Entita|Entita" gives Entita.
        /// </summary>
        public static AbstractRootBO ToEnumFromfrwsysLivelloMetaAbstractRootBONome(this string value, StringComparison stringComparison)
        {

            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] strings = value.Split('|');
                AbstractRootBO? ret = null;
                AbstractRootBO? _valore;
                foreach (string _val in strings)
                {
                    try
                    {
                        _valore = mToEnum(_val, stringComparison);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + _val + " che non corrispone ad un Nome valido per l'enumerazione AbstractRootBO.", e);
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
        public static AbstractRootBO? ToEnumFromfrwsysLivelloMetaAbstractRootBONomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaAbstractRootBONomeNullable(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Only null or empty text gives null; text that is not a valid name still throws, exactly
        /// as in the non-nullable parse.
        /// </summary>
        public static AbstractRootBO? ToEnumFromfrwsysLivelloMetaAbstractRootBONomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysLivelloMetaAbstractRootBONome(value, stringComparison);
        }
        public static bool IsfrwsysLivelloMetaAbstractRootBONome(this string value)
        {
            return IsfrwsysLivelloMetaAbstractRootBONome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Every piece around a pipe must be a name on its own, so a leading, trailing or doubled
        /// pipe gives false. Order and repeats are not checked.
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootBONome(this string value, StringComparison stringComparison)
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
        public static bool IsfrwsysLivelloMetaAbstractRootBONome(this string value, AbstractRootBO abstractRootBO)
        {
            return IsfrwsysLivelloMetaAbstractRootBONome(value, abstractRootBO, StringComparison.Ordinal);
        }

        /// <summary>
        /// With a pipe, the text is parsed and compared as a combined value, so name order does not
        /// matter and any parse failure gives false. Without a pipe, the text is compared as a
        /// string with ToNome of the expected value. That call is outside any try, so it can throw
        /// InvalidCastException for a value that shares no bits with a listed member.
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootBONome(this string value, AbstractRootBO abstractRootBO, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                AbstractRootBO entVal;
                try
                {
                    entVal = ToEnumFromfrwsysLivelloMetaAbstractRootBONome(value, stringComparison);
                }
                catch
                {
                    return false;
                }

                return (entVal == abstractRootBO);
            }

            else return string.Equals(value, ToNome(abstractRootBO), stringComparison);
        }
    }
}
