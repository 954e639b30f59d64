/*
 * Maps EntitaBaseBOData values to their names and parses those names back, with '|' separating the
 * members of a combined value. For a single member, ToNome returns the constant from mToNome
 * directly. For anything else it gathers the overlapping entries of ValoriConvertibili on a stack
 * and writes them out in reverse. Parsing splits on '|', converts each piece through mToEnum and
 * ORs the results. The Is overloads check the same text through mIs or a guarded parse and return
 * false where parsing would throw. Overloads without a StringComparison use ordinal matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaEntitaBaseBODataNome
    {
        /// <summary>
        /// These constants serve both directions. ToNome writes them, and mToEnum and mIs match
        /// against them, so output from ToNome always parses back ordinally.
        /// </summary>
        public const string OggettoEntita = "OggettoEntita";
        public const string OggettoEntitaLettura = "OggettoEntitaLettura";

        /// <summary>
        /// Non-members, such as combinations, map to null here rather than to an exception. That
        /// null is how ToNome recognizes a value it must split.
        /// </summary>
        private static string mToNome(EntitaBaseBOData entitaBaseBOData)
        {
            switch (entitaBaseBOData)
            {
                case EntitaBaseBOData.OggettoEntita:
                    return OggettoEntita;
                case EntitaBaseBOData.OggettoEntitaLettura:
                    return OggettoEntitaLettura;
                default:
                    return null;
            }
        }

        public static string ToNome(this EntitaBaseBOData entitaBaseBOData)
        {
            string nome = mToNome(entitaBaseBOData);
            if (nome != null) return nome;
            // The loop below stacks every member sharing any bit with the input. Bits outside all
            // listed members are lost, so parsing the produced text back gives only the OR of the
            // named members.
            Stack<EntitaBaseBOData> s = new Stack<EntitaBaseBOData>(2);
            foreach (EntitaBaseBOData value in ValoriConvertibili)
            {
                if ((entitaBaseBOData & value) != 0) s.Push(value);
            }
            // A value overlapping no member cannot be named and throws InvalidCastException.
            if (s.Count == 0) throw new InvalidCastException("Tipo " + entitaBaseBOData.ToString() + " non riconosciuto.");
            StringBuilder sb = new StringBuilder(s.Count);
            // The first pop is the last overlapping entry in ValoriConvertibili. Because each
            // entry is a case of mToNome, it always has a name and the loop breaks at once.
            while (s.Count > 0)
            {
                nome = mToNome(s.Pop());
                if (nome != null)
                {
                    sb.Append(nome);
                    break;
                }
            }
            // The leftover stack items are visited in pop order, each prefixed by '|'. A
            // non-member overlapping both entries yields "OggettoEntitaLettura|OggettoEntita". The
            // recursive ToNome returns at its first step because each item is a plain member.
            foreach (EntitaBaseBOData value in s)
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

        public static string ToNome(this EntitaBaseBOData? entitaBaseBOData)
        {
            if (!entitaBaseBOData.HasValue) return null;
            return entitaBaseBOData.Value.ToNome();
        }

        /// <summary>
        /// Throws for null or empty text and for text equal to neither constant under the chosen
        /// comparison.
        /// </summary>
        private static EntitaBaseBOData mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EntitaBaseBOData.");
            if (string.Equals(value, OggettoEntita, stringComparison))
                return EntitaBaseBOData.OggettoEntita;
            if (string.Equals(value, OggettoEntitaLettura, stringComparison))
                return EntitaBaseBOData.OggettoEntitaLettura;
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EntitaBaseBOData.");
        }

        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (string.Equals(value, OggettoEntita, stringComparison)) return true;
            if (string.Equals(value, OggettoEntitaLettura, stringComparison)) return true;
            return false;
        }

        public static EntitaBaseBOData ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNome(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNome(StringComparison.Ordinal);
        }

        public static EntitaBaseBOData ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNome(this string value, StringComparison stringComparison)
        {
            // Only text containing '|' goes through the split path. Everything else, including
            // null, is handed to mToEnum.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] values = value.Split(new char[] { '|' });
                EntitaBaseBOData? entitaBaseBOData = null;
                // A bad or empty piece aborts the whole parse with an InvalidCastException that
                // quotes the full text and wraps the original error. A trailing '|' is enough to
                // cause this.
                foreach (string v in values)
                {
                    EntitaBaseBOData valore;
                    try
                    {
                        valore = mToEnum(v, stringComparison);
                    }
                    catch (Exception exc)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione EntitaBaseBOData.", exc);
                    }
                    // The first piece seeds the result and later pieces are OR-ed in, so
                    // "OggettoEntitaLettura|OggettoEntita" and its reverse parse to the same
                    // value.
                    if (!entitaBaseBOData.HasValue) entitaBaseBOData = valore;
                    else entitaBaseBOData = (EntitaBaseBOData?)(entitaBaseBOData.GetValueOrDefault() | valore);
                }
                return entitaBaseBOData.Value;
            }
            return mToEnum(value, stringComparison);
        }

        public static EntitaBaseBOData? ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNomeNullable(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNomeNullable(StringComparison.Ordinal);
        }

        /// <summary>
        /// Null or empty text returns null here instead of throwing. Other unknown names still
        /// throw.
        /// </summary>
        public static EntitaBaseBOData? ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return value.ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNome(stringComparison);
        }

        public static bool IsfrwsysLivelloMetaEntitaBaseBODataNome(this string value)
        {
            return value.IsfrwsysLivelloMetaEntitaBaseBODataNome(StringComparison.Ordinal);
        }

        /// <summary>
        /// True only if every '|'-separated piece is a known name. An empty piece makes the result
        /// false.
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseBODataNome(this string value, StringComparison stringComparison)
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

        public static bool IsfrwsysLivelloMetaEntitaBaseBODataNome(this string value, EntitaBaseBOData entitaBaseBOData)
        {
            return value.IsfrwsysLivelloMetaEntitaBaseBODataNome(entitaBaseBOData, StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaEntitaBaseBODataNome(this string value, EntitaBaseBOData entitaBaseBOData, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            // For a single name, the text is compared with the value's ToNome output. ToNome is
            // not guarded here, so a value that overlaps no member raises an exception instead of
            // returning false.
            if (!value.Contains('|')) return string.Equals(value, entitaBaseBOData.ToNome(), stringComparison);
            EntitaBaseBOData b;
            // Piped text is matched by value, so any order of the names equals the combination.
            // Text that fails to parse counts as no match.
            try
            {
                b = value.ToEnumFromfrwsysLivelloMetaEntitaBaseBODataNome(stringComparison);
            }
            catch
            {
                return false;
            }
            return b == entitaBaseBOData;
        }

        /// <summary>
        /// Lists the members that ToNome scans, in order. The order decides the reversed sequence
        /// of names in composite output.
        /// </summary>
        public static EntitaBaseBOData[] ValoriConvertibili = new EntitaBaseBOData[] { EntitaBaseBOData.OggettoEntita, EntitaBaseBOData.OggettoEntitaLettura };
        public static string[] Nome = new string[] { OggettoEntita, OggettoEntitaLettura };
    }
}
