/*
 * Turns TipoAttributoNullable values into text names and parses them back, with '|' joining the
 * names of a combined value. mToNome covers the two exact members. ToNome handles any other value
 * by stacking the entries of ValoriConvertibili that share a bit with it and emitting their names.
 * Parsing splits piped text, maps each piece with mToEnum and ORs the results. The Is methods
 * perform the same checks through mIs or a guarded parse and report false rather than throwing.
 * Ordinal, case-sensitive matching applies unless a StringComparison is supplied.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
    public static class frwsysLivelloMetaTipoAttributoNullableNome
    {
        /// <summary>
        /// The same constants feed ToNome and the parsers, which keeps names round-trippable under
        /// ordinal comparison.
        /// </summary>
        public const string NullableInt32 = "NullableInt32";
        public const string NullableDateTime = "NullableDateTime";

        /// <summary>
        /// Returns null for anything besides the two members, so that combined values fall through
        /// to the composite logic in ToNome.
        /// </summary>
        private static string mToNome(TipoAttributoNullable tipoAttributoNullable)
        {
            switch (tipoAttributoNullable)
            {
                case TipoAttributoNullable.NullableInt32:
                    return NullableInt32;
                case TipoAttributoNullable.NullableDateTime:
                    return NullableDateTime;
                default:
                    return null;
            }
        }

        public static string ToNome(this TipoAttributoNullable tipoAttributoNullable)
        {
            string nome = mToNome(tipoAttributoNullable);
            if (nome != null) return nome;
            // Every listed member with at least one bit in common with the input is pushed. Bits
            // outside both members are silently left out of the name.
            Stack<TipoAttributoNullable> s = new Stack<TipoAttributoNullable>(2);
            foreach (TipoAttributoNullable value in ValoriConvertibili)
            {
                if ((tipoAttributoNullable & value) != 0) s.Push(value);
            }
            // If no member overlaps, for example a zero value that is not a member, the value is
            // unnamed and InvalidCastException is thrown.
            if (s.Count == 0) throw new InvalidCastException("Tipo " + tipoAttributoNullable.ToString() + " non riconosciuto.");
            StringBuilder sb = new StringBuilder(s.Count);
            // The first item popped is the last overlapping member in ValoriConvertibili. It
            // always has a name, so this loop runs once and breaks.
            while (s.Count > 0)
            {
                nome = mToNome(s.Pop());
                if (nome != null)
                {
                    sb.Append(nome);
                    break;
                }
            }
            // Remaining items follow in pop order, each preceded by '|'. A non-member overlapping
            // both members gives "NullableDateTime|NullableInt32". Each recursive ToNome call ends
            // at its exact-match step.
            foreach (TipoAttributoNullable value in s)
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

        /// <summary>
        /// A missing value yields null rather than an exception.
        /// </summary>
        public static string ToNome(this TipoAttributoNullable? tipoAttributoNullable)
        {
            if (!tipoAttributoNullable.HasValue) return null;
            return tipoAttributoNullable.Value.ToNome();
        }

        /// <summary>
        /// Throws for null, for empty text and for any text equal to neither constant under the
        /// given comparison. "nullableint32", for instance, matches only with IgnoreCase.
        /// </summary>
        private static TipoAttributoNullable mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoAttributoNullable.");
            if (string.Equals(value, NullableInt32, stringComparison))
                return TipoAttributoNullable.NullableInt32;
            if (string.Equals(value, NullableDateTime, stringComparison))
                return TipoAttributoNullable.NullableDateTime;
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoAttributoNullable.");
        }

        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (string.Equals(value, NullableInt32, stringComparison)) return true;
            if (string.Equals(value, NullableDateTime, stringComparison)) return true;
            return false;
        }

        public static TipoAttributoNullable ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNome(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNome(StringComparison.Ordinal);
        }

        public static TipoAttributoNullable ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNome(this string value, StringComparison stringComparison)
        {
            // Text without '|' is parsed as one name by mToEnum, which throws on null or empty.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] values = value.Split(new char[] { '|' });
                TipoAttributoNullable? tipoAttributoNullable = null;
                // A piece that is empty, as after a trailing '|', or unknown stops the parse. Its
                // exception is wrapped in one that quotes the whole input.
                foreach (string v in values)
                {
                    TipoAttributoNullable valore;
                    try
                    {
                        valore = mToEnum(v, stringComparison);
                    }
                    catch (Exception exc)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione TipoAttributoNullable.", exc);
                    }
                    // Pieces are OR-ed, so the order of names and any duplicates do not affect the
                    // result.
                    if (!tipoAttributoNullable.HasValue) tipoAttributoNullable = valore;
                    else tipoAttributoNullable = (TipoAttributoNullable?)(tipoAttributoNullable.GetValueOrDefault() | valore);
                }
                return tipoAttributoNullable.Value;
            }
            return mToEnum(value, stringComparison);
        }

        public static TipoAttributoNullable? ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNomeNullable(this string value)
        {
            return value.ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNomeNullable(StringComparison.Ordinal);
        }

        /// <summary>
        /// Returns null for null or empty text. Any other invalid text still throws
        /// InvalidCastException.
        /// </summary>
        public static TipoAttributoNullable? ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNomeNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return value.ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNome(stringComparison);
        }

        public static bool IsfrwsysLivelloMetaTipoAttributoNullableNome(this string value)
        {
            return value.IsfrwsysLivelloMetaTipoAttributoNullableNome(StringComparison.Ordinal);
        }

        /// <summary>
        /// Validates every piece between '|' separators with mIs. An empty piece makes the whole
        /// text invalid.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoAttributoNullableNome(this string value, StringComparison stringComparison)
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

        public static bool IsfrwsysLivelloMetaTipoAttributoNullableNome(this string value, TipoAttributoNullable tipoAttributoNullable)
        {
            return value.IsfrwsysLivelloMetaTipoAttributoNullableNome(tipoAttributoNullable, StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaTipoAttributoNullableNome(this string value, TipoAttributoNullable tipoAttributoNullable, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            // A lone name is compared with the value's ToNome string, so it cannot match a
            // combination. ToNome is called outside the try, so an unnamed value throws instead of
            // returning false.
            if (!value.Contains('|')) return string.Equals(value, tipoAttributoNullable.ToNome(), stringComparison);
            TipoAttributoNullable b;
            // Piped text is parsed and compared as a value, so "NullableInt32|NullableDateTime"
            // matches the combination that ToNome writes in the other order. A parse error gives
            // false.
            try
            {
                b = value.ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNome(stringComparison);
            }
            catch
            {
                return false;
            }
            return b == tipoAttributoNullable;
        }

        /// <summary>
        /// This order drives the overlap scan in ToNome. Its reverse is the order of names in
        /// composite output.
        /// </summary>
        public static TipoAttributoNullable[] ValoriConvertibili = new TipoAttributoNullable[] { TipoAttributoNullable.NullableInt32, TipoAttributoNullable.NullableDateTime };
        /// <summary>
        /// Pairs by index with ValoriConvertibili, giving each member's name.
        /// </summary>
        public static string[] Nome = new string[] { NullableInt32, NullableDateTime };
    }
}
