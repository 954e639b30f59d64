using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys
{
    /// <summary>
    /// Classe di stringhe per i nomi dell'enumerazione TipoArrotondamento.
    /// </summary>
    public static class frwsysTipoArrotondamentoNome
    {
        /// <summary>
        /// Order here decides the order of names in ToNome's combined output, and the stack
        /// capacity in ToNome matches its length of 3. Adding a member means adding it here, to the
        /// switch in mToNome and to the checks in mToEnum and mIs.
        /// </summary>
        public static TipoArrotondamento[] ValoriConvertibili = new TipoArrotondamento[] { TipoArrotondamento.matematico, TipoArrotondamento.superiore, TipoArrotondamento.inferiore
        };
        public static string[] Nome = new string[] { "matematico", "superiore", "inferiore"
        };
        /// <summary>
        /// These constants are both what ToNome writes and what mToEnum matches, so renaming one
        /// changes stored text and makes text written before the rename unparsable.
        /// </summary>
        public const string matematico = "matematico";
        public const string superiore = "superiore";
        public const string inferiore = "inferiore";

        /// <summary>
        /// Returns the constant for a single named member and null for anything else; ToNome takes
        /// null as the signal to build a combined name.
        /// </summary>
        private static string mToNome(TipoArrotondamento tipoArrotondamento)
        {
            switch (tipoArrotondamento)
            {
                case TipoArrotondamento.matematico:
                    return matematico;

                case TipoArrotondamento.superiore:
                    return superiore;

                case TipoArrotondamento.inferiore:
                    return inferiore;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Converts a value to its text name. A named member returns its constant; any other value
        /// is written as "|"-joined names collected below, or throws InvalidCastException.
        /// </summary>
        public static string ToNome(this TipoArrotondamento tipoArrotondamento)
        {
            string nome = mToNome(tipoArrotondamento);
            if (nome != null)
            {
                return nome;
            }

            // Reached only for values with no single name of their own, such as combinations or
            // undefined numbers.
            Stack<TipoArrotondamento> vList = new Stack<TipoArrotondamento>(3);

            foreach (var valore in ValoriConvertibili)
            {
                if ((tipoArrotondamento & valore) != 0)
                {
                    vList.Push(valore);
                }
            }
            // An empty list means no convertible value was selected; the caller gets an
            // InvalidCastException, never null or an empty string.
            if (vList.Count == 0)
            {
                throw new InvalidCastException("Tipo " + tipoArrotondamento.ToString() + " non riconosciuto.");
            }
            else
            {
                StringBuilder sb = new StringBuilder(vList.Count);

                // A stack hands items back last in, first out, so names come out in reverse of
                // ValoriConvertibili. If all three values were pushed, the result is
                // "inferiore|superiore|matematico".
                while (vList.Count > 0)
                {
                    nome = mToNome(vList.Pop());
                    if (nome != null)
                    {
                        sb.Append(nome);
                        break;
                    }
                }
                // Enumerating a Stack visits the remaining items in pop order without removing
                // them; every name after the first gets a "|" before it, the separator the parsing
                // methods split on.
                foreach (var valore in vList)
                {
                    // Every value here comes from ValoriConvertibili, which mToNome names
                    // directly, so this call returns at once without entering the combined path
                    // again.
                    nome = valore.ToNome();
                    if (nome != null)
                    {
                        sb.Append("|");
                        sb.Append(nome);
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// A null input gives null instead of throwing.
        /// </summary>
        public static string ToNome(this TipoArrotondamento? tipoArrotondamento)
        {
            if (!tipoArrotondamento.HasValue)
            {
                return null;
            }
            return tipoArrotondamento.Value.ToNome();
        }

        /// <summary>
        /// Parses exactly one name, without splitting or trimming. Null, empty, or text matching
        /// none of the names throws InvalidCastException.
        /// </summary>
        private static TipoArrotondamento mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoArrotondamento.");
            }
            // Comparing against ToNome rather than the constant means parsing accepts exactly what
            // ToNome writes for a single member.
            if (string.Equals(TipoArrotondamento.matematico.ToNome(), value, stringComparison))
            {
                return TipoArrotondamento.matematico;
            }
            if (string.Equals(TipoArrotondamento.superiore.ToNome(), value, stringComparison))
            {
                return TipoArrotondamento.superiore;
            }
            if (string.Equals(TipoArrotondamento.inferiore.ToNome(), value, stringComparison))
            {
                return TipoArrotondamento.inferiore;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoArrotondamento.");
        }
        /// <summary>
        /// Same matching as mToEnum, but failure is reported as false instead of an exception; null
        /// or empty gives false.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(TipoArrotondamento.matematico.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(TipoArrotondamento.superiore.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(TipoArrotondamento.inferiore.ToNome(), value, stringComparison))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di TipoArrotondamento. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>L'equivalente valore di TipoArrotondamento.</returns>
        public static TipoArrotondamento ToEnumFromfrwsysTipoArrotondamentoNome(this string value)
        {
            // Ordinal is case-sensitive and culture-insensitive: "Matematico" is rejected here but
            // accepted with OrdinalIgnoreCase.
            return ToEnumFromfrwsysTipoArrotondamentoNome(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di TipoArrotondamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>L'equivalente valore di TipoArrotondamento.</returns>
        public static TipoArrotondamento ToEnumFromfrwsysTipoArrotondamentoNome(this string value, StringComparison stringComparison)
        {
            // Without a "|", the whole text goes to mToEnum, which also turns null and empty into
            // an exception.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Segments are neither trimmed nor dropped when empty: "matematico| superiore",
                // "matematico||superiore" and a trailing "|" all fail.
                string[] values = value.Split('|');
                TipoArrotondamento? TipoArrotondamentoValue = null;
                TipoArrotondamento? singleValue;
                foreach (var v in values)
                {
                    try
                    {
                        singleValue = mToEnum(v, stringComparison);
                    }
                    catch (Exception ex)
                    {
                        // A failure on any segment is rethrown as InvalidCastException naming both
                        // the whole input and the bad segment, with the original kept as inner
                        // exception.
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione TipoArrotondamento.", ex);
                    }
                    // The first segment seeds the result and later ones are OR-ed in, so a
                    // repeated name adds nothing: "superiore|superiore" gives superiore.
                    if (TipoArrotondamentoValue == null)
                    {
                        TipoArrotondamentoValue = singleValue;
                    }
                    else
                    {
                        TipoArrotondamentoValue = TipoArrotondamentoValue | singleValue;
                    }
                }
                // Text containing "|" splits into at least two segments, and each either sets the
                // result or throws, so the value is never null here.
                return TipoArrotondamentoValue.Value;
            }
            return mToEnum(value, stringComparison);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di TipoArrotondamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>L'equivalente valore di TipoArrotondamento.</returns>
        public static TipoArrotondamento? ToEnumFromfrwsysTipoArrotondamentoNomeNullable(this string value)
        {
            return ToEnumFromfrwsysTipoArrotondamentoNomeNullable(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di TipoArrotondamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>L'equivalente valore di TipoArrotondamento.</returns>
        public static TipoArrotondamento? ToEnumFromfrwsysTipoArrotondamentoNomeNullable(this string value, StringComparison stringComparison)
        {
            // Null or empty is the only input mapped to null; any other invalid text still throws
            // through the non-nullable overload.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysTipoArrotondamentoNome(value, stringComparison);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di Nomeda TipoArrotondamento. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>true se il valore corrisponde ad un Nomedi TipoArrotondamento, false se non corrisponde.</returns>
        public static bool IsfrwsysTipoArrotondamentoNome(this string value)
        {
            return IsfrwsysTipoArrotondamentoNome(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di Nomedi TipoArrotondamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>true se il valore corrisponde ad un Nome di TipoArrotondamento, false se non corrisponde.</returns>
        public static bool IsfrwsysTipoArrotondamentoNome(this string value, StringComparison stringComparison)
        {
            // Null or empty is never a valid name; unlike the parsing methods, this returns false
            // instead of throwing.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                string[] values = value.Split('|');
                // Every segment must be a valid name; one empty or unknown segment makes the whole
                // text invalid.
                foreach (var v in values)
                {
                    if (!mIs(v, stringComparison))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return mIs(value, stringComparison);
            }
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di TipoArrotondamento. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il valore.</param>
        /// <param name="tipoArrotondamento">Il tipo da confrontare con il nome.</param>
        /// <returns>true se il valore corrisponde al tipo, false se non corrisponde.</returns>
        public static bool IsfrwsysTipoArrotondamentoNome(this string value, TipoArrotondamento tipoArrotondamento)
        {
            return IsfrwsysTipoArrotondamentoNome(value, tipoArrotondamento, StringComparison.Ordinal);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di TipoArrotondamento.
        /// </summary>
        /// <param name="value">Il valore.</param>
        /// <param name="tipoArrotondamento">Il tipo da confrontare con il nome.</param>
        /// <param name="stringComparison">Il tipo di comparazione tra le stringhe.</param>
        /// <returns>true se il valore corrisponde al tipo, false se non corrisponde.</returns>
        public static bool IsfrwsysTipoArrotondamentoNome(this string value, TipoArrotondamento tipoArrotondamento, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // A "|" list is parsed and compared as one combined value, so names in any order match
            // if they combine to the target; any parse failure is reported as false.
            if (value.Contains("|"))
            {
                try
                {
                    TipoArrotondamento tipoValue = value.ToEnumFromfrwsysTipoArrotondamentoNome(stringComparison);
                    return tipoValue == tipoArrotondamento;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                // Without a "|", the text is compared with the single name ToNome gives for the
                // target, using the caller's comparison.
                return string.Equals(value, tipoArrotondamento.ToNome(), stringComparison);
            }
        }
    }

    /// <summary>
    /// Classe di stringhe per i nomi dell'enumerazione OperatoriOrdinamento.
    /// </summary>
    public static class frwsysOperatoriOrdinamentoNome
    {
        /// <summary>
        /// Same role as in frwsysTipoArrotondamentoNome: this order sets the order of names in
        /// combined output, and the stack capacity of 5 matches its length. A new member also needs
        /// a case in mToNome and checks in mToEnum and mIs.
        /// </summary>
        public static OperatoriOrdinamento[] ValoriConvertibili = new OperatoriOrdinamento[] { OperatoriOrdinamento.nullo, OperatoriOrdinamento.maggiore, OperatoriOrdinamento.maggioreUguale, OperatoriOrdinamento.minore, OperatoriOrdinamento.minoreUguale
        };
        public static string[] Nome = new string[] { "nullo", "maggiore", "maggioreUguale", "minore", "minoreUguale"
        };
        /// <summary>
        /// Each constant is both the written name and the text parsing accepts; renaming one makes
        /// text written before the rename unparsable.
        /// </summary>
        public const string nullo = "nullo";
        public const string maggiore = "maggiore";
        public const string maggioreUguale = "maggioreUguale";
        public const string minore = "minore";
        public const string minoreUguale = "minoreUguale";

        /// <summary>
        /// Null for anything that is not a single named member, which sends ToNome down the
        /// combined path.
        /// </summary>
        private static string mToNome(OperatoriOrdinamento operatoriOrdinamento)
        {
            switch (operatoriOrdinamento)
            {
                case OperatoriOrdinamento.nullo:
                    return nullo;

                case OperatoriOrdinamento.maggiore:
                    return maggiore;

                case OperatoriOrdinamento.maggioreUguale:
                    return maggioreUguale;

                case OperatoriOrdinamento.minore:
                    return minore;

                case OperatoriOrdinamento.minoreUguale:
                    return minoreUguale;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Named members return their constant directly; other values are built from the stack
        /// below or throw InvalidCastException when nothing is collected.
        /// </summary>
        public static string ToNome(this OperatoriOrdinamento operatoriOrdinamento)
        {
            string nome = mToNome(operatoriOrdinamento);
            if (nome != null)
            {
                return nome;
            }

            Stack<OperatoriOrdinamento> vList = new Stack<OperatoriOrdinamento>(5);

            foreach (var valore in ValoriConvertibili)
            {
                if ((operatoriOrdinamento & valore) != 0)
                {
                    vList.Push(valore);
                }
            }
            if (vList.Count == 0)
            {
                throw new InvalidCastException("Tipo " + operatoriOrdinamento.ToString() + " non riconosciuto.");
            }
            else
            {
                StringBuilder sb = new StringBuilder(vList.Count);

                // Pop order is the reverse of ValoriConvertibili, so the first name written
                // belongs to the last value pushed, and each later name gets a "|" before it.
                while (vList.Count > 0)
                {
                    nome = mToNome(vList.Pop());
                    if (nome != null)
                    {
                        sb.Append(nome);
                        break;
                    }
                }
                foreach (var valore in vList)
                {
                    // Values from ValoriConvertibili all have a case in mToNome, so this call
                    // never reaches the combined path again.
                    nome = valore.ToNome();
                    if (nome != null)
                    {
                        sb.Append("|");
                        sb.Append(nome);
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// A null input gives null instead of throwing.
        /// </summary>
        public static string ToNome(this OperatoriOrdinamento? operatoriOrdinamento)
        {
            if (!operatoriOrdinamento.HasValue)
            {
                return null;
            }
            return operatoriOrdinamento.Value.ToNome();
        }

        /// <summary>
        /// Matches one untrimmed name against what ToNome writes; null, empty or unknown text
        /// throws InvalidCastException.
        /// </summary>
        private static OperatoriOrdinamento mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione OperatoriOrdinamento.");
            }
            if (string.Equals(OperatoriOrdinamento.nullo.ToNome(), value, stringComparison))
            {
                return OperatoriOrdinamento.nullo;
            }
            if (string.Equals(OperatoriOrdinamento.maggiore.ToNome(), value, stringComparison))
            {
                return OperatoriOrdinamento.maggiore;
            }
            if (string.Equals(OperatoriOrdinamento.maggioreUguale.ToNome(), value, stringComparison))
            {
                return OperatoriOrdinamento.maggioreUguale;
            }
            if (string.Equals(OperatoriOrdinamento.minore.ToNome(), value, stringComparison))
            {
                return OperatoriOrdinamento.minore;
            }
            if (string.Equals(OperatoriOrdinamento.minoreUguale.ToNome(), value, stringComparison))
            {
                return OperatoriOrdinamento.minoreUguale;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione OperatoriOrdinamento.");
        }
        /// <summary>
        /// Same matching as mToEnum, reporting false instead of throwing.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(OperatoriOrdinamento.nullo.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(OperatoriOrdinamento.maggiore.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(OperatoriOrdinamento.maggioreUguale.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(OperatoriOrdinamento.minore.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(OperatoriOrdinamento.minoreUguale.ToNome(), value, stringComparison))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di OperatoriOrdinamento. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>L'equivalente valore di OperatoriOrdinamento.</returns>
        public static OperatoriOrdinamento ToEnumFromfrwsysOperatoriOrdinamentoNome(this string value)
        {
            // Ordinal is case-sensitive: "Maggiore" is rejected here but accepted with
            // OrdinalIgnoreCase.
            return ToEnumFromfrwsysOperatoriOrdinamentoNome(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di OperatoriOrdinamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>L'equivalente valore di OperatoriOrdinamento.</returns>
        public static OperatoriOrdinamento ToEnumFromfrwsysOperatoriOrdinamentoNome(this string value, StringComparison stringComparison)
        {
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Segments are not trimmed and empty ones are not skipped, so a space around a
                // name or a doubled or trailing "|" makes the whole input throw.
                string[] values = value.Split('|');
                OperatoriOrdinamento? OperatoriOrdinamentoValue = null;
                OperatoriOrdinamento? singleValue;
                foreach (var v in values)
                {
                    try
                    {
                        singleValue = mToEnum(v, stringComparison);
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione OperatoriOrdinamento.", ex);
                    }
                    // The first segment seeds the result and later ones are OR-ed in, so repeating
                    // a name leaves the value unchanged.
                    if (OperatoriOrdinamentoValue == null)
                    {
                        OperatoriOrdinamentoValue = singleValue;
                    }
                    else
                    {
                        OperatoriOrdinamentoValue = OperatoriOrdinamentoValue | singleValue;
                    }
                }
                // At least two segments exist and each either sets the value or throws, so it is
                // never null here.
                return OperatoriOrdinamentoValue.Value;
            }
            return mToEnum(value, stringComparison);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di OperatoriOrdinamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>L'equivalente valore di OperatoriOrdinamento.</returns>
        public static OperatoriOrdinamento? ToEnumFromfrwsysOperatoriOrdinamentoNomeNullable(this string value)
        {
            return ToEnumFromfrwsysOperatoriOrdinamentoNomeNullable(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di OperatoriOrdinamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>L'equivalente valore di OperatoriOrdinamento.</returns>
        public static OperatoriOrdinamento? ToEnumFromfrwsysOperatoriOrdinamentoNomeNullable(this string value, StringComparison stringComparison)
        {
            // Only null or empty maps to null; other invalid text still throws.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysOperatoriOrdinamentoNome(value, stringComparison);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di Nomeda OperatoriOrdinamento. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>true se il valore corrisponde ad un Nomedi OperatoriOrdinamento, false se non corrisponde.</returns>
        public static bool IsfrwsysOperatoriOrdinamentoNome(this string value)
        {
            return IsfrwsysOperatoriOrdinamentoNome(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di Nomedi OperatoriOrdinamento.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>true se il valore corrisponde ad un Nome di OperatoriOrdinamento, false se non corrisponde.</returns>
        public static bool IsfrwsysOperatoriOrdinamentoNome(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                string[] values = value.Split('|');
                // All segments must be valid names; one empty or unknown segment gives false.
                foreach (var v in values)
                {
                    if (!mIs(v, stringComparison))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return mIs(value, stringComparison);
            }
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di OperatoriOrdinamento. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il valore.</param>
        /// <param name="operatoriOrdinamento">Il tipo da confrontare con il nome.</param>
        /// <returns>true se il valore corrisponde al tipo, false se non corrisponde.</returns>
        public static bool IsfrwsysOperatoriOrdinamentoNome(this string value, OperatoriOrdinamento operatoriOrdinamento)
        {
            return IsfrwsysOperatoriOrdinamentoNome(value, operatoriOrdinamento, StringComparison.Ordinal);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di OperatoriOrdinamento.
        /// </summary>
        /// <param name="value">Il valore.</param>
        /// <param name="operatoriOrdinamento">Il tipo da confrontare con il nome.</param>
        /// <param name="stringComparison">Il tipo di comparazione tra le stringhe.</param>
        /// <returns>true se il valore corrisponde al tipo, false se non corrisponde.</returns>
        public static bool IsfrwsysOperatoriOrdinamentoNome(this string value, OperatoriOrdinamento operatoriOrdinamento, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // A "|" list is compared as one combined value, and parse errors become false.
            if (value.Contains("|"))
            {
                try
                {
                    OperatoriOrdinamento tipoValue = value.ToEnumFromfrwsysOperatoriOrdinamentoNome(stringComparison);
                    return tipoValue == operatoriOrdinamento;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                // A single name is compared with the target's ToNome text using the caller's
                // comparison.
                return string.Equals(value, operatoriOrdinamento.ToNome(), stringComparison);
            }
        }
    }

    /// <summary>
    /// Classe di stringhe per i nomi dell'enumerazione PrefissoIDRisorse.
    /// </summary>
    public static class frwsysPrefissoIDRisorseNome
    {
        /// <summary>
        /// Same role as in the other two classes: this order sets the order of names in combined
        /// output, and the stack capacity of 12 matches its length. A new member also needs a case
        /// in mToNome and checks in mToEnum and mIs.
        /// </summary>
        public static PrefissoIDRisorse[] ValoriConvertibili = new PrefissoIDRisorse[] { PrefissoIDRisorse.Finestra, PrefissoIDRisorse.Ragg, PrefissoIDRisorse.SxR, PrefissoIDRisorse.Scheda, PrefissoIDRisorse.Griglia, PrefissoIDRisorse.Colonna, PrefissoIDRisorse.Campo, PrefissoIDRisorse.Svincolata, PrefissoIDRisorse.Navigatore, PrefissoIDRisorse.MenuItem, PrefissoIDRisorse.Operazione, PrefissoIDRisorse.BottoneBarra
        };
        public static string[] Nome = new string[] { "Finestra", "Ragg", "SxR", "Scheda", "Griglia", "Colonna", "Campo", "Svincolata", "Navigatore", "MenuItem", "Operazione", "BottoneBarra"
        };
        /// <summary>
        /// Each constant is both the written name and the text parsing accepts; renaming one makes
        /// text written before the rename unparsable.
        /// </summary>
        public const string Finestra = "Finestra";
        public const string Ragg = "Ragg";
        public const string SxR = "SxR";
        public const string Scheda = "Scheda";
        public const string Griglia = "Griglia";
        public const string Colonna = "Colonna";
        public const string Campo = "Campo";
        public const string Svincolata = "Svincolata";
        public const string Navigatore = "Navigatore";
        public const string MenuItem = "MenuItem";
        public const string Operazione = "Operazione";
        public const string BottoneBarra = "BottoneBarra";

        /// <summary>
        /// Null for anything that is not a single named member, which sends ToNome down the
        /// combined path.
        /// </summary>
        private static string mToNome(PrefissoIDRisorse prefissoIDRisorse)
        {
            switch (prefissoIDRisorse)
            {
                case PrefissoIDRisorse.Finestra:
                    return Finestra;

                case PrefissoIDRisorse.Ragg:
                    return Ragg;

                case PrefissoIDRisorse.SxR:
                    return SxR;

                case PrefissoIDRisorse.Scheda:
                    return Scheda;

                case PrefissoIDRisorse.Griglia:
                    return Griglia;

                case PrefissoIDRisorse.Colonna:
                    return Colonna;

                case PrefissoIDRisorse.Campo:
                    return Campo;

                case PrefissoIDRisorse.Svincolata:
                    return Svincolata;

                case PrefissoIDRisorse.Navigatore:
                    return Navigatore;

                case PrefissoIDRisorse.MenuItem:
                    return MenuItem;

                case PrefissoIDRisorse.Operazione:
                    return Operazione;

                case PrefissoIDRisorse.BottoneBarra:
                    return BottoneBarra;

                default:
                    return null;
            }
        }
        /// <summary>
        /// Named members return their constant; other values are built from the stack below or
        /// throw InvalidCastException when nothing is collected.
        /// </summary>
        public static string ToNome(this PrefissoIDRisorse prefissoIDRisorse)
        {
            string nome = mToNome(prefissoIDRisorse);
            if (nome != null)
            {
                return nome;
            }

            Stack<PrefissoIDRisorse> vList = new Stack<PrefissoIDRisorse>(12);

            foreach (var valore in ValoriConvertibili)
            {
                if ((prefissoIDRisorse & valore) != 0)
                {
                    vList.Push(valore);
                }
            }
            if (vList.Count == 0)
            {
                throw new InvalidCastException("Tipo " + prefissoIDRisorse.ToString() + " non riconosciuto.");
            }
            else
            {
                StringBuilder sb = new StringBuilder(vList.Count);

                // Pop order is the reverse of ValoriConvertibili: if only Finestra and Ragg were
                // pushed, the result is "Ragg|Finestra".
                while (vList.Count > 0)
                {
                    nome = mToNome(vList.Pop());
                    if (nome != null)
                    {
                        sb.Append(nome);
                        break;
                    }
                }
                foreach (var valore in vList)
                {
                    // Values from ValoriConvertibili all have a case in mToNome, so this call
                    // never reaches the combined path again.
                    nome = valore.ToNome();
                    if (nome != null)
                    {
                        sb.Append("|");
                        sb.Append(nome);
                    }
                }
                return sb.ToString();
            }
        }
        /// <summary>
        /// A null input gives null instead of throwing.
        /// </summary>
        public static string ToNome(this PrefissoIDRisorse? prefissoIDRisorse)
        {
            if (!prefissoIDRisorse.HasValue)
            {
                return null;
            }
            return prefissoIDRisorse.Value.ToNome();
        }

        /// <summary>
        /// Matches one untrimmed name against what ToNome writes; null, empty or unknown text
        /// throws InvalidCastException.
        /// </summary>
        private static PrefissoIDRisorse mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione PrefissoIDRisorse.");
            }
            if (string.Equals(PrefissoIDRisorse.Finestra.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Finestra;
            }
            if (string.Equals(PrefissoIDRisorse.Ragg.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Ragg;
            }
            if (string.Equals(PrefissoIDRisorse.SxR.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.SxR;
            }
            if (string.Equals(PrefissoIDRisorse.Scheda.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Scheda;
            }
            if (string.Equals(PrefissoIDRisorse.Griglia.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Griglia;
            }
            if (string.Equals(PrefissoIDRisorse.Colonna.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Colonna;
            }
            if (string.Equals(PrefissoIDRisorse.Campo.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Campo;
            }
            if (string.Equals(PrefissoIDRisorse.Svincolata.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Svincolata;
            }
            if (string.Equals(PrefissoIDRisorse.Navigatore.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Navigatore;
            }
            if (string.Equals(PrefissoIDRisorse.MenuItem.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.MenuItem;
            }
            if (string.Equals(PrefissoIDRisorse.Operazione.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.Operazione;
            }
            if (string.Equals(PrefissoIDRisorse.BottoneBarra.ToNome(), value, stringComparison))
            {
                return PrefissoIDRisorse.BottoneBarra;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione PrefissoIDRisorse.");
        }
        /// <summary>
        /// Same matching as mToEnum, reporting false instead of throwing.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(PrefissoIDRisorse.Finestra.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Ragg.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.SxR.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Scheda.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Griglia.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Colonna.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Campo.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Svincolata.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Navigatore.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.MenuItem.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.Operazione.ToNome(), value, stringComparison))
            {
                return true;
            }
            if (string.Equals(PrefissoIDRisorse.BottoneBarra.ToNome(), value, stringComparison))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di PrefissoIDRisorse. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>L'equivalente valore di PrefissoIDRisorse.</returns>
        public static PrefissoIDRisorse ToEnumFromfrwsysPrefissoIDRisorseNome(this string value)
        {
            // Ordinal is case-sensitive: "menuitem" is rejected here but accepted with
            // OrdinalIgnoreCase.
            return ToEnumFromfrwsysPrefissoIDRisorseNome(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di PrefissoIDRisorse.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>L'equivalente valore di PrefissoIDRisorse.</returns>
        public static PrefissoIDRisorse ToEnumFromfrwsysPrefissoIDRisorseNome(this string value, StringComparison stringComparison)
        {
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Segments are not trimmed and empty ones are not skipped, so a space around a
                // name or a doubled or trailing "|" makes the whole input throw.
                string[] values = value.Split('|');
                PrefissoIDRisorse? PrefissoIDRisorseValue = null;
                PrefissoIDRisorse? singleValue;
                foreach (var v in values)
                {
                    try
                    {
                        singleValue = mToEnum(v, stringComparison);
                    }
                    catch (Exception ex)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione PrefissoIDRisorse.", ex);
                    }
                    // The first segment seeds the result and later ones are OR-ed in, so repeating
                    // a name leaves the value unchanged.
                    if (PrefissoIDRisorseValue == null)
                    {
                        PrefissoIDRisorseValue = singleValue;
                    }
                    else
                    {
                        PrefissoIDRisorseValue = PrefissoIDRisorseValue | singleValue;
                    }
                }
                // At least two segments exist and each either sets the value or throws, so it is
                // never null here.
                return PrefissoIDRisorseValue.Value;
            }
            return mToEnum(value, stringComparison);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di PrefissoIDRisorse.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>L'equivalente valore di PrefissoIDRisorse.</returns>
        public static PrefissoIDRisorse? ToEnumFromfrwsysPrefissoIDRisorseNomeNullable(this string value)
        {
            return ToEnumFromfrwsysPrefissoIDRisorseNomeNullable(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Converte una stringa nel corrispondente valore di PrefissoIDRisorse.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>L'equivalente valore di PrefissoIDRisorse.</returns>
        public static PrefissoIDRisorse? ToEnumFromfrwsysPrefissoIDRisorseNomeNullable(this string value, StringComparison stringComparison)
        {
            // Only null or empty maps to null; other invalid text still throws.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysPrefissoIDRisorseNome(value, stringComparison);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di Nomeda PrefissoIDRisorse. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <returns>true se il valore corrisponde ad un Nomedi PrefissoIDRisorse, false se non corrisponde.</returns>
        public static bool IsfrwsysPrefissoIDRisorseNome(this string value)
        {
            return IsfrwsysPrefissoIDRisorseNome(value, StringComparison.Ordinal);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di Nomedi PrefissoIDRisorse.
        /// </summary>
        /// <param name="value">Il nome del valore.</param>
        /// <param name="stringComparison">Il tipo di confronto tra la stringa.</param>
        /// <returns>true se il valore corrisponde ad un Nome di PrefissoIDRisorse, false se non corrisponde.</returns>
        public static bool IsfrwsysPrefissoIDRisorseNome(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (value.Contains("|"))
            {
                string[] values = value.Split('|');
                // All segments must be valid names; one empty or unknown segment gives false.
                foreach (var v in values)
                {
                    if (!mIs(v, stringComparison))
                    {
                        return false;
                    }
                }
                return true;
            }
            else
            {
                return mIs(value, stringComparison);
            }
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di PrefissoIDRisorse. La comparazione è Case sensitive
        /// </summary>
        /// <param name="value">Il valore.</param>
        /// <param name="prefissoIDRisorse">Il tipo da confrontare con il nome.</param>
        /// <returns>true se il valore corrisponde al tipo, false se non corrisponde.</returns>
        public static bool IsfrwsysPrefissoIDRisorseNome(this string value, PrefissoIDRisorse prefissoIDRisorse)
        {
            return IsfrwsysPrefissoIDRisorseNome(value, prefissoIDRisorse, StringComparison.Ordinal);
        }
        /// <summary>
        /// Verifica se una stringa rappresenta un valore di PrefissoIDRisorse.
        /// </summary>
        /// <param name="value">Il valore.</param>
        /// <param name="prefissoIDRisorse">Il tipo da confrontare con il nome.</param>
        /// <param name="stringComparison">Il tipo di comparazione tra le stringhe.</param>
        /// <returns>true se il valore corrisponde al tipo, false se non corrisponde.</returns>
        public static bool IsfrwsysPrefissoIDRisorseNome(this string value, PrefissoIDRisorse prefissoIDRisorse, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // A "|" list is compared as one combined value, and parse errors become false.
            if (value.Contains("|"))
            {
                try
                {
                    PrefissoIDRisorse tipoValue = value.ToEnumFromfrwsysPrefissoIDRisorseNome(stringComparison);
                    return tipoValue == prefissoIDRisorse;
                }
                catch
                {
                    return false;
                }
            }
            else
            {
                // A single name is compared with the target's ToNome text using the caller's
                // comparison.
                return string.Equals(value, prefissoIDRisorse.ToNome(), stringComparison);
            }
        }
    }
}
