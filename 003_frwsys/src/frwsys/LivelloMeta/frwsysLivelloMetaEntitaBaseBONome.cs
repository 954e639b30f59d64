/*
 * Converts EntitaBaseBO values into text names and back, writing a combination as member names
 * separated by '|'. mToNome and mToEnum hold the one-to-one mapping for the three members. ToNome
 * extends it to other values by collecting each overlapping entry of ValoriConvertibili. The
 * ToEnumFrom overloads parse piped text by OR-ing each piece. The Is overloads give yes or no
 * answers built on mIs or on a parse wrapped in try. Ordinal comparison is the default when none
 * is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaEntitaBaseBONome
    {
        public const string Entita = "Entita";
        public const string EntitaDetail = "EntitaDetail";
        public const string EntitaAssociativa = "EntitaAssociativa";

        /// <summary>
        /// Only the three exact members have a name here. Any other value, including a combination,
        /// returns null so that ToNome can take its composite path.
        /// </summary>
        private static string mToNome(EntitaBaseBO entitaBaseBO)
        {
            switch (entitaBaseBO)
            {
                case EntitaBaseBO.Entita:
                    return Entita;
                case EntitaBaseBO.EntitaDetail:
                    return EntitaDetail;
                case EntitaBaseBO.EntitaAssociativa:
                    return EntitaAssociativa;
                default:
                    return null;
            }
        }

        public static string ToNome(this EntitaBaseBO entitaBaseBO)
        {
            string nome = mToNome(entitaBaseBO);
            if (nome != null) return nome;
            // Each of the three listed members that shares at least one bit with the input is
            // pushed in array order. Bits covered by no member do not appear in the result.
            Stack<EntitaBaseBO> s = new Stack<EntitaBaseBO>(3);
            foreach (EntitaBaseBO value in ValoriConvertibili)
            {
                if ((entitaBaseBO & value) != 0) s.Push(value);
            }
            // No overlap at all, for example zero when zero is not a member, throws
            // InvalidCastException.
            if (s.Count == 0) throw new InvalidCastException("Tipo " + entitaBaseBO.ToString() + " non riconosciuto.");
            StringBuilder sb = new StringBuilder(s.Count);
            // Pops start from the last overlapping member. Since every listed member has a name in
            // mToNome, the first pop succeeds and the loop stops.
            while (s.Count > 0)
            {
                nome = mToNome(s.Pop());
                if (nome != null)
                {
                    sb.Append(nome);
                    break;
                }
            }
            // The rest of the stack is read in pop order with '|' separators. A non-member
            // overlapping all three members gives "EntitaAssociativa|EntitaDetail|Entita". Parsing
            // that text returns the OR of the three members, which equals the input only if the
            // input had no other bits.
            foreach (EntitaBaseBO value in s)
            {
                nome = value.ToNome();
                if (nome != null)
                {
                    sb.Append("|");
                    sb.Append(nome);
                }
            }
            return sb.ToString();
        }

        public static string ToNome(this EntitaBaseBO? entitaBaseBO)
        {
            if (!entitaBaseBO.HasValue) return null;
            return entitaBaseBO.Value.ToNome();
        }

        /// <summary>
        /// Null or empty text throws, and so does text matching none of the three constants under
        /// the comparison given.
        /// </summary>
        private static EntitaBaseBO mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EntitaBaseBO.");
            if (string.Equals(value, Entita, stringComparison))
                return EntitaBaseBO.Entita;
            if (string.Equals(value, EntitaDetail, stringComparison))
                return EntitaBaseBO.EntitaDetail;
            if (string.Equals(value, EntitaAssociativa, stringComparison))
                return EntitaBaseBO.EntitaAssociativa;
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EntitaBaseBO.");
        }

        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (string.Equals(value, Entita, stringComparison)) return true;
            if (string.Equals(value, EntitaDetail, stringComparison)) return true;
            if (string.Equals(value, EntitaAssociativa, stringComparison)) return true;
            return false;
        }

        public static EntitaBaseBO ToEnumFromfrwsysLivelloMetaEntitaBaseBONome(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaEntitaBaseBONome(StringComparison.Ordinal);
        }

        public static EntitaBaseBO ToEnumFromfrwsysLivelloMetaEntitaBaseBONome(this string value, StringComparison stringComparison)
        {
            // Splitting happens only when a '|' is present. Plain names, null and empty text all
            // go to mToEnum.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] values = value.Split(new char[] { '|' });
                EntitaBaseBO? entitaBaseBO = null;
                // Every piece is parsed on its own. An empty piece from "Entita||EntitaDetail"
                // throws, and that error becomes the inner exception of a new InvalidCastException
                // naming the whole text.
                foreach (string v in values)
                {
                    EntitaBaseBO valore;
                    try
                    {
                        valore = mToEnum(v, stringComparison);
                    }
                    catch (Exception exc)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione EntitaBaseBO.", exc);
                    }
                    // The pieces are combined with OR, so "EntitaDetail|Entita" and
                    // "Entita|EntitaDetail" give the same value, and a repeated name changes
                    // nothing.
                    if (!entitaBaseBO.HasValue) entitaBaseBO = valore;
                    else entitaBaseBO = (EntitaBaseBO?)(entitaBaseBO.GetValueOrDefault() | valore);
                }
                return entitaBaseBO.Value;
            }
            return mToEnum(value, stringComparison);
        }

        public static EntitaBaseBO? ToEnumFromfrwsysLivelloMetaEntitaBaseBONomeNullable(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaEntitaBaseBONomeNullable(StringComparison.Ordinal);
        }

        /// <summary>
        /// Null or empty text gives null instead of an exception. Text with unknown names still
        /// throws.
        /// </summary>
        public static EntitaBaseBO? ToEnumFromfrwsysLivelloMetaEntitaBaseBONomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return value.ToEnumFromfrwsysLivelloMetaEntitaBaseBONome(stringComparison);
        }

        public static bool IsfrwsysLivelloMetaEntitaBaseBONome(this string value)
        {
            return value.IsfrwsysLivelloMetaEntitaBaseBONome(StringComparison.Ordinal);
        }

        /// <summary>
        /// Each '|'-separated piece must pass mIs. "Entita|" fails because of its empty last piece.
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseBONome(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (!value.Contains('|'))
                return mIs(value, stringComparison);
            string[] split = value.Split('|');
            foreach (string v in split)
            {
                if (!mIs(v, stringComparison)) return false;
            }
            return true;
        }

        public static bool IsfrwsysLivelloMetaEntitaBaseBONome(this string value, EntitaBaseBO entitaBaseBO)
        {
            return value.IsfrwsysLivelloMetaEntitaBaseBONome(entitaBaseBO, StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaEntitaBaseBONome(this string value, EntitaBaseBO entitaBaseBO, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            // A single name is checked against the value's ToNome text, so it never equals a
            // combined value. ToNome runs unguarded, so a value overlapping no member throws here.
            if (!value.Contains('|')) return string.Equals(value, entitaBaseBO.ToNome(), stringComparison);
            EntitaBaseBO b;
            // With '|' present, the text is parsed and compared as a value, so
            // "Entita|EntitaAssociativa" matches the combination in either order. A failed parse
            // returns false.
            try
            {
                b = value.ToEnumFromfrwsysLivelloMetaEntitaBaseBONome(stringComparison);
            }
            catch
            {
                return false;
            }
            return b == entitaBaseBO;
        }

        /// <summary>
        /// The scan order for ToNome. Composite names are written in the reverse of this order.
        /// </summary>
        public static EntitaBaseBO[] ValoriConvertibili = new EntitaBaseBO[] { EntitaBaseBO.Entita, EntitaBaseBO.EntitaDetail, EntitaBaseBO.EntitaAssociativa };
        /// <summary>
        /// Holds the names at the same indexes as their members in ValoriConvertibili.
        /// </summary>
        public static string[] Nome = new string[] { Entita, EntitaDetail, EntitaAssociativa };
    }
}
