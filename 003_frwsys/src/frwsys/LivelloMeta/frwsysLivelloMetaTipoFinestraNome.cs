using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// ReSharper disable once CheckNamespace
namespace frwsys.LivelloMeta
{
    // ReSharper disable once InconsistentNaming
    public static class frwsysLivelloMetaTipoFinestraNome
    {
        /// <summary>
        /// Il nome Nome per l'enumerazione TipoFinestra.Semplice.
        /// </summary>
        public const string Semplice = "Semplice";
        /// <summary>
        /// Il nome Nome per l'enumerazione TipoFinestra.DettaglioEntita.
        /// </summary>
        public const string DettaglioEntita = "DettaglioEntita";
        /// <summary>
        /// Il nome Nome per l'enumerazione TipoFinestra.DialogoSemplice.
        /// </summary>
        public const string DialogoSemplice = "DialogoSemplice";
        /// <summary>
        /// Il nome Nome per l'enumerazione TipoFinestra.DialogoEntita.
        /// </summary>
        public const string DialogoEntita = "DialogoEntita";
        /// <summary>
        /// Il nome Nome per l'enumerazione TipoFinestra.Indagine.
        /// </summary>
        public const string Indagine = "Indagine";

        /// <summary>
        /// Returns the text for exactly one of the five recognised values and null for anything
        /// else, including combined or undefined values. ToNome relies on that null to switch to
        /// building the text from parts.
        /// </summary>
        private static string mToNome(TipoFinestra tipoFinestra)
        {
            switch (tipoFinestra)
            {
                // ReSharper disable once RedundantCaseLabel
                case TipoFinestra.Semplice:
                    return Semplice;
                // ReSharper disable once RedundantCaseLabel
                case TipoFinestra.DettaglioEntita:
                    return DettaglioEntita;
                // ReSharper disable once RedundantCaseLabel
                case TipoFinestra.DialogoSemplice:
                    return DialogoSemplice;
                // ReSharper disable once RedundantCaseLabel
                case TipoFinestra.DialogoEntita:
                    return DialogoEntita;
                // ReSharper disable once RedundantCaseLabel
                case TipoFinestra.Indagine:
                    return Indagine;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Estensione per l'enumerazione TipoFinestra.
        /// </summary>
        public static string ToNome(this TipoFinestra tipoFinestra)
        {
            // A single recognised value is returned here. Only other values go on to be built as
            // pipe-joined parts.
            string nome = mToNome(tipoFinestra);
            if (nome != null)
            {
                return nome;
            }
            // The initial capacity matches the five entries in ValoriConvertibili.
            Stack<TipoFinestra> stackValoriSingoli = new Stack<TipoFinestra>(5);
            foreach (TipoFinestra valoriSingoloConvertibile in ValoriConvertibili)
            {
                if ((tipoFinestra & valoriSingoloConvertibile) != default(TipoFinestra))
                {
                    stackValoriSingoli.Push(valoriSingoloConvertibile);
                }
            }
            // If no candidate was collected, the value cannot be written, and the caller gets an
            // InvalidCastException carrying the value's ToString text.
            if (stackValoriSingoli.Count == 0)
            {
                throw new InvalidCastException("Tipo " + tipoFinestra.ToString() + " non riconosciuto.");
            }
            StringBuilder stringBuilder = new StringBuilder(stackValoriSingoli.Count);
            // The first name found is written without a leading pipe, and each later one gets a
            // pipe before it. A stack is read last-in first-out, so names come out in the reverse
            // of ValoriConvertibili order. If Semplice and DialogoEntita were collected, the text
            // is "DialogoEntita|Semplice".
            while (stackValoriSingoli.Count > 0)
            {
                string nomeSingolo = mToNome(stackValoriSingoli.Pop());
                if (nomeSingolo != null)
                {
                    stringBuilder.Append(nomeSingolo);
                    break;
                }
            }
            // Enumerating a stack walks from top to bottom without removing entries. Every entry
            // comes from ValoriConvertibili, so ToNome resolves it at its first step.
            foreach (TipoFinestra valoreSingolo in stackValoriSingoli)
            {
                string nomeSingolo = ToNome(valoreSingolo);
                if (nomeSingolo != null)
                {
                    stringBuilder.Append("|");
                    stringBuilder.Append(nomeSingolo);
                }
            }
            return stringBuilder.ToString();
        }
        /// <summary>
        /// Estensione per l'enumerazione Nullable&lt;TipoFinestra&gt;.
        /// </summary>
        public static string ToNome(this TipoFinestra? tipoFinestra)
        {
            // A null input gives null instead of an exception.
            if (!tipoFinestra.HasValue)
            {
                return null;
            }
            return ToNome(tipoFinestra.Value);
        }

        /// <summary>
        /// I valori di TipoFinestra riconosciuti da questa enumerazione.
        /// </summary>
        public static TipoFinestra[] ValoriConvertibili = new TipoFinestra[]
        {
            TipoFinestra.Semplice,
            TipoFinestra.DettaglioEntita,
            TipoFinestra.DialogoSemplice,
            TipoFinestra.DialogoEntita,
            TipoFinestra.Indagine
        };
        /// <summary>
        /// I nomi corrispondenti ai valori riconosciuti da questa enumerazione.
        /// </summary>
        public static string[] Nome = new string[]
        {
            "Semplice",
            "DettaglioEntita",
            "DialogoSemplice",
            "DialogoEntita",
            "Indagine"
        };

        /// <summary>
        /// Every parsing path uses this method. Null, empty or unknown text throws
        /// InvalidCastException. mIs applies the same five matches but returns false, so the two
        /// lists must be kept identical.
        /// </summary>
        private static TipoFinestra mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoFinestra.");
            }
            if (string.Equals(value, Semplice, stringComparison))
            {
                return TipoFinestra.Semplice;
            }
            if (string.Equals(value, DettaglioEntita, stringComparison))
            {
                return TipoFinestra.DettaglioEntita;
            }
            if (string.Equals(value, DialogoSemplice, stringComparison))
            {
                return TipoFinestra.DialogoSemplice;
            }
            if (string.Equals(value, DialogoEntita, stringComparison))
            {
                return TipoFinestra.DialogoEntita;
            }
            if (string.Equals(value, Indagine, stringComparison))
            {
                return TipoFinestra.Indagine;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoFinestra.");
        }
        /// <summary>
        /// This check must accept exactly the names mToEnum accepts. Otherwise the Is methods and
        /// the ToEnum methods would disagree on the same text.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(value, Semplice, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, DettaglioEntita, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, DialogoSemplice, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, DialogoEntita, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, Indagine, stringComparison))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// estensione per convertire il Nome specificato nell'enumerazione corrispondente di tipo TipoFinestra.
        /// </summary>
        public static TipoFinestra ToEnumFromfrwsysLivelloMetaTipoFinestraNome(this string value)
        {
            // Ordinal comparison is case-sensitive, so "semplice" is rejected here.
            return ToEnumFromfrwsysLivelloMetaTipoFinestraNome(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato nell'enumerazione corrispondente di tipo TipoFinestra utilizzando la comparazione di stringhe specificata.
        /// </summary>
        public static TipoFinestra ToEnumFromfrwsysLivelloMetaTipoFinestraNome(this string value, StringComparison stringComparison)
        {
            // Split keeps empty segments, so "Semplice|" or "Semplice||Indagine" yields an empty
            // part. mToEnum rejects it, and the error is rethrown with the whole text and the
            // failing part, keeping the first exception as the inner exception.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] nomiSingoli = value.Split('|');
                TipoFinestra? enumSingoli = null;
                foreach (string nomeSingolo in nomiSingoli)
                {
                    TipoFinestra? enumSingolo;
                    try
                    {
                        enumSingolo = mToEnum(nomeSingolo, stringComparison);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + nomeSingolo + " che non corrispone ad un Nome valido per l'enumerazione TipoFinestra.", e);
                    }
                    // The first part seeds the result and later parts are OR-ed in.
                    // "Semplice|Indagine" gives Semplice | Indagine, and a repeated name changes
                    // nothing.
                    if (!enumSingoli.HasValue)
                    {
                        enumSingoli = enumSingolo;
                    }
                    else
                    {
                        enumSingoli |= enumSingolo;
                    }
                }
                // Splitting a text that contains a pipe yields at least two parts, and each part
                // either sets the value or throws, so Value is always present here.
                return enumSingoli.Value;
            }
            // Null or empty text reaches mToEnum and throws.
            return mToEnum(value, stringComparison);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato, o string.Empty in caso di null, nell'enumerazione corrispondente di tipo TipoFinestra.
        /// </summary>
        public static TipoFinestra? ToEnumFromfrwsysLivelloMetaTipoFinestraNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoFinestraNomeNullable(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato, o string.Empty in caso di null, nell'enumerazione corrispondente di tipo TipoFinestra utilizzando la comparazione di stringhe specificata.
        /// </summary>
        public static TipoFinestra? ToEnumFromfrwsysLivelloMetaTipoFinestraNomeNullable(this string value, StringComparison stringComparison)
        {
            // Only null or empty text maps to null. Any other text that is not a valid name still
            // throws.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysLivelloMetaTipoFinestraNome(value, stringComparison);
        }

        /// <summary>
        /// estensione per verificare se una stringa risulta convertibile in un valore dell'enumerazione TipoFinestra in base a Nome.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in nessun tipo, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoFinestraNome(this string value)
        {
            return IsfrwsysLivelloMetaTipoFinestraNome(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa è convertibile in un valore dell'enumerazione TipoFinestra in base a Nome utilizzando la comparazione di stringhe specificata.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in nessun tipo, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoFinestraNome(this string value, StringComparison stringComparison)
        {
            // This method does not throw. Null, empty, or a pipe text with any empty or unknown
            // part gives false.
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (!value.Contains('|'))
            {
                return mIs(value, stringComparison);
            }
            string[] nomiSingoli = value.Split('|');
            foreach (string nomeSingolo in nomiSingoli)
            {
                if (!mIs(nomeSingolo, stringComparison))
                {
                    return false;
                }
            }
            return true;
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa risulta equivalente ad un valore dell'enumerazione TipoFinestra specificata in base a Nome.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in TipoFinestra, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se non corrisponde al valore di enumerazione, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoFinestraNome(this string value, TipoFinestra tipoFinestra)
        {
            return IsfrwsysLivelloMetaTipoFinestraNome(value, tipoFinestra, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa risulta equivalente ad un valore dell'enumerazione TipoFinestra specificata in base a Nome utilizzando la comparazione di stringhe specificata.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in TipoFinestra, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se non corrisponde al valore di enumerazione, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoFinestraNome(this string value, TipoFinestra tipoFinestra, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (!value.Contains('|'))
            {
                // Without a pipe, the text must equal the name of the given value exactly under
                // the chosen comparison.
                return string.Equals(value, (tipoFinestra.ToNome()), stringComparison);
            }
            TipoFinestra? enumMulti;
            try
            {
                // Any invalid part makes parsing throw, and the catch turns that into false.
                enumMulti = ToEnumFromfrwsysLivelloMetaTipoFinestraNome(value, stringComparison);
            }
            catch
            {
                return false;
            }
            // Parts are combined with OR, so "Indagine|Semplice" and "Semplice|Indagine" match the
            // same value.
            return enumMulti.Value == tipoFinestra;
        }
    }
}
