/*
 * Translates AbstractRootBOData values to and from text names, where a combined value is written
 * as names joined by '|'. ToNome first tries an exact match through mToNome; for any other value
 * it collects every member of ValoriConvertibili that shares a bit with it and joins their names.
 * The ToEnumFrom methods reverse this through mToEnum and OR the pieces of a piped string
 * together. The Is methods answer the same questions through mIs or a parse, returning false
 * instead of throwing. When no StringComparison is given, ordinal matching is used, so case must
 * match.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaAbstractRootBODataNome
    {
        public const string OggettoEntita = "OggettoEntita";
        public const string OggettoEntitaLettura = "OggettoEntitaLettura";

        /// <summary>
        /// Gives null instead of throwing for anything that is not exactly one member, for example
        /// a combination. ToNome relies on that null to switch to its composite path.
        /// </summary>
        private static string mToNome(AbstractRootBOData abstractRootBOData)
        {
            switch (abstractRootBOData)
            {
                case AbstractRootBOData.OggettoEntita:
                    return OggettoEntita;
                case AbstractRootBOData.OggettoEntitaLettura:
                    return OggettoEntitaLettura;
                default:
                    return null;
            }
        }

        public static string ToNome(this AbstractRootBOData abstractRootBOData)
        {
            string nome = mToNome(abstractRootBOData);
            if (nome != null) return nome;
            // Pushes each listed member whose bits overlap the input by at least one bit. Bits
            // that belong to no listed member leave no trace in the resulting text.
            Stack<AbstractRootBOData> s = new Stack<AbstractRootBOData>(2);
            foreach (AbstractRootBOData value in ValoriConvertibili)
            {
                if ((abstractRootBOData & value) != 0) s.Push(value);
            }
            // If not one member shares a bit with the value, there is nothing to name and an
            // InvalidCastException is raised. An example is zero, when zero is not a member.
            if (s.Count == 0) throw new InvalidCastException("Tipo " + abstractRootBOData.ToString() + " non riconosciuto.");
            StringBuilder sb = new StringBuilder(s.Count);
            // The stack pops the last overlapping entry of ValoriConvertibili first. Every entry
            // there is a switch case, so the first pop already yields a name and the loop ends
            // after one pass.
            while (s.Count > 0)
            {
                nome = mToNome(s.Pop());
                if (nome != null)
                {
                    sb.Append(nome);
                    break;
                }
            }
            // Enumerating a Stack follows pop order, so the names come out in reverse of
            // ValoriConvertibili. A non-member value overlapping both entries becomes
            // "OggettoEntitaLettura|OggettoEntita".
            foreach (AbstractRootBOData value in s)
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

        public static string ToNome(this AbstractRootBOData? abstractRootBOData)
        {
            if (!abstractRootBOData.HasValue) return null;
            return abstractRootBOData.Value.ToNome();
        }

        /// <summary>
        /// Null or empty text throws. Otherwise the text must equal one constant under the given
        /// comparison, so "oggettoentita" only matches with an IgnoreCase comparison.
        /// </summary>
        private static AbstractRootBOData mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione AbstractRootBOData.");
            if (string.Equals(value, OggettoEntita, stringComparison))
                return AbstractRootBOData.OggettoEntita;
            if (string.Equals(value, OggettoEntitaLettura, stringComparison))
                return AbstractRootBOData.OggettoEntitaLettura;
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione AbstractRootBOData.");
        }

        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (string.Equals(value, OggettoEntita, stringComparison)) return true;
            if (string.Equals(value, OggettoEntitaLettura, stringComparison)) return true;
            return false;
        }

        public static AbstractRootBOData ToEnumFromfrwsysLivelloMetaAbstractRootBODataNome(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaAbstractRootBODataNome(StringComparison.Ordinal);
        }

        public static AbstractRootBOData ToEnumFromfrwsysLivelloMetaAbstractRootBODataNome(this string value, StringComparison stringComparison)
        {
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] values = value.Split(new char[] { '|' });
                AbstractRootBOData? abstractRootBOData = null;
                // Each piece must be a valid name. An empty piece, as in "OggettoEntita|" or
                // "A||B", makes mToEnum throw, and that error is rethrown with the full text in
                // the message and the original as the inner exception.
                foreach (string v in values)
                {
                    AbstractRootBOData valore;
                    try
                    {
                        valore = mToEnum(v, stringComparison);
                    }
                    catch (Exception exc)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione AbstractRootBOData.", exc);
                    }
                    // OR-ing the pieces makes order and repetition irrelevant. Both orders of the
                    // two names give the same value, and "OggettoEntita|OggettoEntita" gives plain
                    // OggettoEntita.
                    if (!abstractRootBOData.HasValue) abstractRootBOData = valore;
                    else abstractRootBOData = (AbstractRootBOData?)(abstractRootBOData.GetValueOrDefault() | valore);
                }
                return abstractRootBOData.Value;
            }
            return mToEnum(value, stringComparison);
        }

        public static AbstractRootBOData? ToEnumFromfrwsysLivelloMetaAbstractRootBODataNomeNullable(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaAbstractRootBODataNomeNullable(StringComparison.Ordinal);
        }

        /// <summary>
        /// This differs from the throwing parse only for null or empty text, which returns null.
        /// Any other invalid text still raises InvalidCastException.
        /// </summary>
        public static AbstractRootBOData? ToEnumFromfrwsysLivelloMetaAbstractRootBODataNomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return value.ToEnumFromfrwsysLivelloMetaAbstractRootBODataNome(stringComparison);
        }

        public static bool IsfrwsysLivelloMetaAbstractRootBODataNome(this string value)
        {
            return value.IsfrwsysLivelloMetaAbstractRootBODataNome(StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaAbstractRootBODataNome(this string value, StringComparison stringComparison)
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

        public static bool IsfrwsysLivelloMetaAbstractRootBODataNome(this string value, AbstractRootBOData abstractRootBOData)
        {
            return value.IsfrwsysLivelloMetaAbstractRootBODataNome(abstractRootBOData, StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaAbstractRootBODataNome(this string value, AbstractRootBOData abstractRootBOData, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            // A single name is compared with the text that ToNome produces for the given value.
            // That call sits outside the try, so a value with no overlapping member throws here. A
            // combined value never matches a single name, because its text contains '|'.
            if (!value.Contains('|')) return string.Equals(value, abstractRootBOData.ToNome(), stringComparison);
            AbstractRootBOData b;
            // Piped text is compared by parsed value, not by string.
            // "OggettoEntita|OggettoEntitaLettura" therefore matches the combined value even
            // though ToNome writes the names in the other order. Any parse failure returns false.
            try
            {
                b = value.ToEnumFromfrwsysLivelloMetaAbstractRootBODataNome(stringComparison);
            }
            catch
            {
                return false;
            }
            return b == abstractRootBOData;
        }

        /// <summary>
        /// The order of this array sets the order in which ToNome scans for overlaps and, reversed,
        /// the order of names in its output.
        /// </summary>
        public static AbstractRootBOData[] ValoriConvertibili = new AbstractRootBOData[] { AbstractRootBOData.OggettoEntita, AbstractRootBOData.OggettoEntitaLettura };
        public static string[] Nome = new string[] { OggettoEntita, OggettoEntitaLettura };
    }
}
