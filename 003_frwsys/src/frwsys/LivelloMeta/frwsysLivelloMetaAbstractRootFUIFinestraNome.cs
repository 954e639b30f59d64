using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

// ReSharper disable once CheckNamespace
namespace frwsys.LivelloMeta
{
    // ReSharper disable once InconsistentNaming
    public static class frwsysLivelloMetaAbstractRootFUIFinestraNome
    {
        /// <summary>
        /// Il nome Nome per l'enumerazione AbstractRootFUIFinestra.Finestra.
        /// </summary>
        public const string Finestra = "Finestra";

        /// <summary>
        /// Returns the text for exactly one recognised value and null for anything else, including
        /// combined or undefined values. ToNome relies on that null to switch to building the text
        /// from parts.
        /// </summary>
        private static string mToNome(AbstractRootFUIFinestra abstractRootFUIFinestra)
        {
            switch (abstractRootFUIFinestra)
            {
                // ReSharper disable once RedundantCaseLabel
                case AbstractRootFUIFinestra.Finestra:
                    return Finestra;
                default:
                    return null;
            }
        }
        /// <summary>
        /// Estensione per l'enumerazione AbstractRootFUIFinestra.
        /// </summary>
        public static string ToNome(this AbstractRootFUIFinestra abstractRootFUIFinestra)
        {
            // A single recognised value is returned here. Only other values go on to be built as
            // pipe-joined parts.
            string nome = mToNome(abstractRootFUIFinestra);
            if (nome != null)
            {
                return nome;
            }
            // The initial capacity matches the one entry in ValoriConvertibili.
            Stack<AbstractRootFUIFinestra> stackValoriSingoli = new Stack<AbstractRootFUIFinestra>(1);
            foreach (AbstractRootFUIFinestra valoriSingoloConvertibile in ValoriConvertibili)
            {
                if ((abstractRootFUIFinestra & valoriSingoloConvertibile) != default(AbstractRootFUIFinestra))
                {
                    stackValoriSingoli.Push(valoriSingoloConvertibile);
                }
            }
            // If no candidate was collected, the value cannot be written, and the caller gets an
            // InvalidCastException carrying the value's ToString text.
            if (stackValoriSingoli.Count == 0)
            {
                throw new InvalidCastException("Tipo " + abstractRootFUIFinestra.ToString() + " non riconosciuto.");
            }
            StringBuilder stringBuilder = new StringBuilder(stackValoriSingoli.Count);
            // The first name found is written without a leading pipe, and every later one gets a
            // pipe before it. A stack is read last-in first-out, so names come out in the reverse
            // of ValoriConvertibili order.
            while (stackValoriSingoli.Count > 0)
            {
                string nomeSingolo = mToNome(stackValoriSingoli.Pop());
                if (nomeSingolo != null)
                {
                    stringBuilder.Append(nomeSingolo);
                    break;
                }
            }
            // Enumerating a stack walks from top to bottom without removing entries. Each entry
            // comes from ValoriConvertibili, so ToNome resolves it at its first step.
            foreach (AbstractRootFUIFinestra valoreSingolo in stackValoriSingoli)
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
        /// Estensione per l'enumerazione Nullable&lt;AbstractRootFUIFinestra&gt;.
        /// </summary>
        public static string ToNome(this AbstractRootFUIFinestra? abstractRootFUIFinestra)
        {
            // A null input gives null instead of an exception.
            if (!abstractRootFUIFinestra.HasValue)
            {
                return null;
            }
            return ToNome(abstractRootFUIFinestra.Value);
        }

        /// <summary>
        /// I valori di AbstractRootFUIFinestra riconosciuti da questa enumerazione.
        /// </summary>
        public static AbstractRootFUIFinestra[] ValoriConvertibili = new AbstractRootFUIFinestra[]
        {
            AbstractRootFUIFinestra.Finestra
        };
        /// <summary>
        /// I nomi corrispondenti ai valori riconosciuti da questa enumerazione.
        /// </summary>
        public static string[] Nome = new string[]
        {
            "Finestra"
        };

        /// <summary>
        /// Every parsing path uses this method. Null, empty or unknown text throws
        /// InvalidCastException. mIs applies the same matches but returns false, so both methods
        /// must list the same names.
        /// </summary>
        private static AbstractRootFUIFinestra mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione AbstractRootFUIFinestra.");
            }
            if (string.Equals(value, Finestra, stringComparison))
            {
                return AbstractRootFUIFinestra.Finestra;
            }
            throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione AbstractRootFUIFinestra.");
        }
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (string.Equals(value, Finestra, stringComparison))
            {
                return true;
            }
            return false;
        }
        /// <summary>
        /// estensione per convertire il Nome specificato nell'enumerazione corrispondente di tipo AbstractRootFUIFinestra.
        /// </summary>
        public static AbstractRootFUIFinestra ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNome(this string value)
        {
            // Ordinal comparison is case-sensitive, so "finestra" is rejected here.
            return ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNome(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato nell'enumerazione corrispondente di tipo AbstractRootFUIFinestra utilizzando la comparazione di stringhe specificata.
        /// </summary>
        public static AbstractRootFUIFinestra ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNome(this string value, StringComparison stringComparison)
        {
            // Split keeps empty segments, so "Finestra|" or "Finestra||Finestra" yields an empty
            // part. mToEnum rejects it, and the error is rethrown with the whole text and the
            // failing part, keeping the first exception as the inner exception.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                string[] nomiSingoli = value.Split('|');
                AbstractRootFUIFinestra? enumSingoli = null;
                foreach (string nomeSingolo in nomiSingoli)
                {
                    AbstractRootFUIFinestra? enumSingolo;
                    try
                    {
                        enumSingolo = mToEnum(nomeSingolo, stringComparison);
                    }
                    catch (Exception e)
                    {
                        throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + nomeSingolo + " che non corrispone ad un Nome valido per l'enumerazione AbstractRootFUIFinestra.", e);
                    }
                    // The first part seeds the result and later parts are OR-ed in. OR gives the
                    // same result when repeated, so "Finestra|Finestra" yields Finestra.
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
        /// estensione per convertire il Nome specificato, o string.Empty in caso di null, nell'enumerazione corrispondente di tipo AbstractRootFUIFinestra.
        /// </summary>
        public static AbstractRootFUIFinestra? ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNomeNullable(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per convertire il Nome specificato, o string.Empty in caso di null, nell'enumerazione corrispondente di tipo AbstractRootFUIFinestra utilizzando la comparazione di stringhe specificata.
        /// </summary>
        public static AbstractRootFUIFinestra? ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNomeNullable(this string value, StringComparison stringComparison)
        {
            // Only null or empty text maps to null. Any other text that is not a valid name still
            // throws.
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            return ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNome(value, stringComparison);
        }

        /// <summary>
        /// estensione per verificare se una stringa risulta convertibile in un valore dell'enumerazione AbstractRootFUIFinestra in base a Nome.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in nessun tipo, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(this string value)
        {
            return IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(value, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa è convertibile in un valore dell'enumerazione AbstractRootFUIFinestra in base a Nome utilizzando la comparazione di stringhe specificata.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in nessun tipo, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(this string value, StringComparison stringComparison)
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
        /// estensione per verificare se una stringa risulta equivalente ad un valore dell'enumerazione AbstractRootFUIFinestra specificata in base a Nome.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in AbstractRootFUIFinestra, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se non corrisponde al valore di enumerazione, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(this string value, AbstractRootFUIFinestra abstractRootFUIFinestra)
        {
            return IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(value, abstractRootFUIFinestra, StringComparison.Ordinal);
        }
        // ReSharper disable once MethodOverloadWithOptionalParameter
        /// <summary>
        /// estensione per verificare se una stringa risulta equivalente ad un valore dell'enumerazione AbstractRootFUIFinestra specificata in base a Nome utilizzando la comparazione di stringhe specificata.
        /// <list type="bullet">
        ///     <item>
        ///         <description>se non è convertibile in AbstractRootFUIFinestra, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se non corrisponde al valore di enumerazione, restituisce false.</description>
        ///     </item>
        ///     <item>
        ///         <description>se il nome della enumerazione corrisponde, restituisce true.</description>
        ///     </item>
        /// </list>
        /// </summary>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIFinestraNome(this string value, AbstractRootFUIFinestra abstractRootFUIFinestra, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            if (!value.Contains('|'))
            {
                // Without a pipe, the text must equal the name of the given value exactly under
                // the chosen comparison.
                return string.Equals(value, (abstractRootFUIFinestra.ToNome()), stringComparison);
            }
            AbstractRootFUIFinestra? enumMulti;
            try
            {
                // Any invalid part makes parsing throw, and the catch turns that into false.
                enumMulti = ToEnumFromfrwsysLivelloMetaAbstractRootFUIFinestraNome(value, stringComparison);
            }
            catch
            {
                return false;
            }
            // Parts are combined with OR, so their order in the text does not change the result of
            // the comparison.
            return enumMulti.Value == abstractRootFUIFinestra;
        }
    }
}
