using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// ReSharper disable once CheckNamespace
namespace frwsys.LivelloMeta
{
    // ReSharper disable once InconsistentNaming
    public static class frwsysLivelloMetaEntitaBaseFUIFinestraNome
    {
        /// <summary>
        /// Il nome Nome per l'enumerazione EntitaBaseFUIFinestra.FinestraSemplice.
        /// </summary>
        public const string FinestraSemplice = "FinestraSemplice";
        /// <summary>
        /// Il nome Nome per l'enumerazione EntitaBaseFUIFinestra.FinestraDettaglioEntita.
        /// </summary>
        public const string FinestraDettaglioEntita = "FinestraDettaglioEntita";
        /// <summary>
        /// Il nome Nome per l'enumerazione EntitaBaseFUIFinestra.FSDialogo.
        /// </summary>
        public const string FSDialogo = "FSDialogo";
        /// <summary>
        /// Il nome Nome per l'enumerazione EntitaBaseFUIFinestra.FDEDialogo.
        /// </summary>
        public const string FDEDialogo = "FDEDialogo";
        /// <summary>
        /// Il nome Nome per l'enumerazione EntitaBaseFUIFinestra.FinestraIndagine.
        /// </summary>
        public const string FinestraIndagine = "FinestraIndagine";

        /// <summary>
        /// Returns the text for exactly one of the five recognised values and null for anything
        /// else, including combined or undefined values. ToNome relies on that null to switch to
        /// building the text from parts.
        /// </summary>
        private static string mToNome(EntitaBaseFUIFinestra entitaBaseFUIFinestra)
        {
            switch (entitaBaseFUIFinestra)
            {
                // ReSharper disable once RedundantCaseLabel
                case EntitaBaseFUIFinestra.FinestraSemplice:
                    return FinestraSemplice;
                // ReSharper disable once RedundantCaseLabel
                case EntitaBaseFUIFinestra.FinestraDettaglioEntita:
                    return FinestraDettaglioEntita;
                // ReSharper disable once RedundantCaseLabel
                case EntitaBaseFUIFinestra.FSDialogo:
                    return FSDialogo;
                // ReSharper disable once RedundantCaseLabel
                case EntitaBaseFUIFinestra.FDEDialogo:
                    return FDEDialogo;
                // ReSharper disable once RedundantCaseLabel
                case EntitaBaseFUIFinestra.FinestraIndagine:
                    return FinestraIndagine;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Estensione per l'enumerazione EntitaBaseFUIFinestra.
        /// </summary>
        public static string ToNome(this EntitaBaseFUIFinestra entitaBaseFUIFinestra)
        {
            // A single recognised value is returned here. Only other values go on to be built as
            // pipe-joined parts.
            string nome = mToNome(entitaBaseFUIFinestra);
            if (nome != null)
            {
                return nome;
            }
            // The initial capacity matches the five entries in ValoriConvertibili.
            Stack<EntitaBaseFUIFinestra> stackValoriSingoli = new Stack<EntitaBaseFUIFinestra>(5);
            foreach (EntitaBaseFUIFinestra valoriSingoloConvertibile in ValoriConvertibili)
            {
                if ((entitaBaseFUIFinestra & valoriSingoloConvertibile) != default(EntitaBaseFUIFinestra))
                {
                    stackValoriSingoli.Push(valoriSingoloConvertibile);
                }
            }
            // If no candidate was collected, the value cannot be written, and the caller gets an
            // InvalidCastException carrying the value's ToString text.
            if (stackValoriSingoli.Count == 0)
            {
                throw new InvalidCastException("Tipo " + entitaBaseFUIFinestra.ToString() + " non riconosciuto.");
            }
            StringBuilder stringBuilder = new StringBuilder(stackValoriSingoli.Count);
            // The first name found is written without a leading pipe, and each later one gets a
            // pipe before it. A stack is read last-in first-out, so names come out in the reverse
            // of ValoriConvertibili order. If FinestraSemplice and FSDialogo were collected, the
            // text is "FSDialogo|FinestraSemplice".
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
            foreach (EntitaBaseFUIFinestra valoreSingolo in stackValoriSingoli)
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
        /// Estensione per l'enumerazione Nullable&lt;EntitaBaseFUIFinestra&gt;.
        /// </summary>
        public static string ToNome(this EntitaBaseFUIFinestra? entitaBaseFUIFinestra)
        {
            // A null input gives null instead of an exception.
            if (!entitaBaseFUIFinestra.HasValue)
            {
                return null;
            }
            return ToNome(entitaBaseFUIFinestra.Value);
        }

        /// <summary>
        /// I valori di EntitaBaseFUIFinestra riconosciuti da questa enumerazione.
        /// </summary>
        public static EntitaBaseFUIFinestra[] ValoriConvertibili = new EntitaBaseFUIFinestra[]
        {
            EntitaBaseFUIFinestra.FinestraSemplice,
            EntitaBaseFUIFinestra.FinestraDettaglioEntita,
            EntitaBaseFUIFinestra.FSDialogo,
            EntitaBaseFUIFinestra.FDEDialogo,
            EntitaBaseFUIFinestra.FinestraIndagine
        };
        /// <summary>
        /// I nomi corrispondenti ai valori riconosciuti da questa enumerazione.
        /// </summary>
        public static string[] Nome = new string[]
        {
            "FinestraSemplice",
            "FinestraDettaglioEntita",
            "FSDialogo",
            "FDEDialogo",
            "FinestraIndagine"
        };

        /// <summary>
        /// Every parsing path uses this method. Null, empty or unknown text throws
        /// InvalidCastException. mIs applies the same five matches but returns false, so a name
        /// added to one method must be added to the other, to mToNome, to the constants and to both
        /// arrays.
        /// </summary>
        private static EntitaBaseFUIFinestra mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EntitaBaseFUIFinestra.");
            }
            if (string.Equals(value, FinestraSemplice, stringComparison))
            {
                return EntitaBaseFUIFinestra.FinestraSemplice;
            }
            if (string.Equals(value, FinestraDettaglioEntita, stringComparison))
            {
                return EntitaBaseFUIFinestra.FinestraDettaglioEntita;
            }
            if (string.Equals(value, FSDialogo, stringComparison))
            {
                return EntitaBaseFUIFinestra.FSDialogo;
            }
            if (string.Equals(value, FDEDialogo, stringComparison))
            {
                return EntitaBaseFUIFinestra.FDEDialogo;
            }
            if (string.Equals(value, FinestraIndagine, stringComparison))
            {
                return EntitaBaseFUIFinestra.FinestraIndagine;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EntitaBaseFUIFinestra.");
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
            if (string.Equals(value, FinestraSemplice, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, FinestraDettaglioEntita, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, FSDialogo, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, FDEDialogo, stringComparison))
            {
                return true;
            }
            if (string.Equals(value, FinestraIndagine, stringComparison))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// estensione per convertire il Nome specificato nell'enumerazione corrispondente di tipo EntitaBaseFUIFinestra.
        /// </summary>
        public static EntitaBaseFUIFinestra ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this string value)
        {
            // Ordinal comparison is case-sensitive, so "fsdialogo" is rejected here.
            return ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNome(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato nell'enumerazione corrispondente di tipo EntitaBaseFUIFinestra utilizzando la comparazione di stringhe specificata.
        /// </summary>
        public static EntitaBaseFUIFinestra ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this string value, StringComparison stringComparison)
        {
            // Split keeps empty segments, so "FSDialogo|" or "FSDialogo||FDEDialogo" yields an
            // empty part. mToEnum rejects it, and the error is rethrown with the whole text and
            // the failing part, keeping the first exception as the inner exception.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] nomiSingoli = value.Split('|');
                EntitaBaseFUIFinestra? enumSingoli = null;
                foreach (string nomeSingolo in nomiSingoli)
                {
                    EntitaBaseFUIFinestra? enumSingolo;
                    try
                    {
                        enumSingolo = mToEnum(nomeSingolo, stringComparison);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + nomeSingolo + " che non corrispone ad un Nome valido per l'enumerazione EntitaBaseFUIFinestra.", e);
                    }
                    // The first part seeds the result and later parts are OR-ed in.
                    // "FinestraSemplice|FSDialogo" gives FinestraSemplice | FSDialogo, and a
                    // repeated name changes nothing.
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
        /// estensione per convertire il Nome specificato, o string.Empty in caso di null, nell'enumerazione corrispondente di tipo EntitaBaseFUIFinestra.
        /// </summary>
        public static EntitaBaseFUIFinestra? ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNomeNullable(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato, o string.Empty in caso di null, nell'enumerazione corrispondente di tipo EntitaBaseFUIFinestra utilizzando la comparazione di stringhe specificata.
        /// </summary>
        public static EntitaBaseFUIFinestra? ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNomeNullable(this string value, StringComparison stringComparison)
        {
            // Only null or empty text maps to null. Any other text that is not a valid name still
            // throws.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNome(value, stringComparison);
        }

        /// <summary>
        /// estensione per verificare se una stringa risulta convertibile in un valore dell'enumerazione EntitaBaseFUIFinestra in base a Nome.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in nessun tipo, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this string value)
        {
            return IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa è convertibile in un valore dell'enumerazione EntitaBaseFUIFinestra in base a Nome utilizzando la comparazione di stringhe specificata.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in nessun tipo, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this string value, StringComparison stringComparison)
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
        /// estensione per verificare se una stringa risulta equivalente ad un valore dell'enumerazione EntitaBaseFUIFinestra specificata in base a Nome.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in EntitaBaseFUIFinestra, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se non corrisponde al valore di enumerazione, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this string value, EntitaBaseFUIFinestra entitaBaseFUIFinestra)
        {
            return IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(value, entitaBaseFUIFinestra, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa risulta equivalente ad un valore dell'enumerazione EntitaBaseFUIFinestra specificata in base a Nome utilizzando la comparazione di stringhe specificata.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in EntitaBaseFUIFinestra, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se non corrisponde al valore di enumerazione, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this string value, EntitaBaseFUIFinestra entitaBaseFUIFinestra, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (!value.Contains('|'))
            {
                // Without a pipe, the text must equal the name of the given value exactly under
                // the chosen comparison.
                return string.Equals(value, (entitaBaseFUIFinestra.ToNome()), stringComparison);
            }
            EntitaBaseFUIFinestra? enumMulti;
            try
            {
                // Any invalid part makes parsing throw, and the catch turns that into false.
                enumMulti = ToEnumFromfrwsysLivelloMetaEntitaBaseFUIFinestraNome(value, stringComparison);
            }
            catch
            {
                return false;
            }
            // Parts are combined with OR, so "FSDialogo|FinestraSemplice" and
            // "FinestraSemplice|FSDialogo" match the same value.
            return enumMulti.Value == entitaBaseFUIFinestra;
        }
    }
}
