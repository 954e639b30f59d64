using System.Linq;
using System.Text;
using System.Collections.Generic;
namespace frwsys.LivelloMeta
{

    /// <summary>
    /// Questa extension class viene usata per assegnare delle funzionalità di conversione di stringhe in enumerazioni
    /// e viceversa all'enumerazione TipoGriglia.
    /// </summary>
    public static class frwsysLivelloMetaTipoGrigliaEntitaBase
    {
        /// <summary>
        /// Array contenente tutti i singoli valori di enumerazione cui è associato change##.
        /// </summary>
        public static TipoGriglia[] ValoriConvertibili = new TipoGriglia[]
        {
            TipoGriglia.Semplice,
            TipoGriglia.Detail,
            TipoGriglia.Associativa
        };

        /// <summary>
        /// Array descrivente i vari valori descrittivi di stringa associati a ogni singolo valore dell'enumerazione TipoGriglia.
        /// </summary>
        public static string[] EntitaBase = new string[]
        {
            "GrigliaSemplice",
            "GrigliaDetail",
            "GrigliaAssociativa"
        };

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.Semplice
        /// </summary>
        public const string Semplice = "GrigliaSemplice";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.Detail
        /// </summary>
        public const string Detail = "GrigliaDetail";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.Associativa
        /// </summary>
        public const string Associativa = "GrigliaAssociativa";


        /// <summary>
        /// Maps each TipoGriglia member to its "Griglia"-prefixed text. Each text equals the
        /// EntitaBaseFUIGriglia name at the same position, so ToEntitaBase output parses with that
        /// enum's parser. Any other numeric value returns null and sends ToEntitaBase down its
        /// multi-value path.
        /// </summary>
        private static string mToEntitaBase(this TipoGriglia tipoGriglia)
        {
            switch (tipoGriglia)
            {
                case TipoGriglia.Semplice: return frwsysLivelloMetaTipoGrigliaEntitaBase.Semplice;
                case TipoGriglia.Detail: return frwsysLivelloMetaTipoGrigliaEntitaBase.Detail;
                case TipoGriglia.Associativa: return frwsysLivelloMetaTipoGrigliaEntitaBase.Associativa;
                default: return null;
            }
        }

        /// <summary>
        /// Converte l'enumerazione TipoGriglia in stringa separata eventualmente da verticali tanne (|)
        /// nel caso di valori additivi in enumerazione.
        /// Questo metodo è più lento del metodo ToEntitaBase perchè verifica l'esistenza
        /// di valori additivi nell'enumerazione, nel caso non siano presenti ToEntitaBase è più veloce
        /// </summary>
        /// <returns>Stringa comprendente i vari valori EntitaBase descrittivi associati a ogni singolo valore dell'enumerazione TipoGriglia separato eventualmente da verticali tanne (|) nel caso di valori additivi in enumerazione.</returns>
        public static string ToEntitaBase(this TipoGriglia tipoGriglia)
        {
            // Fast path: Semplice, Detail and Associativa return "GrigliaSemplice",
            // "GrigliaDetail" and "GrigliaAssociativa" directly.
            string toReturn = tipoGriglia.mToEntitaBase();
            if (toReturn != null)
            {
                return toReturn;
            }
            // This is reached only for values outside 0 to 2; the entries whose bits the value holds
            // are pushed. Capacity 3 matches that array's length.
            Stack<TipoGriglia> stack = new Stack<TipoGriglia>(3);
            foreach (TipoGriglia _v in ValoriConvertibili)
            {
                // Example: for (TipoGriglia)3, the tests 3 & 1 and 3 & 2 are nonzero.
                if ((tipoGriglia & _v) != 0)
                {
                    stack.Push(_v);
                }
            }
            // A value that shares no bit with any entry has no text.
            if (stack.Count == 0)
            {
                throw new System.InvalidCastException("Tipo " + tipoGriglia.ToString() + " non riconosciuto.");
            }
            StringBuilder toReturnBuilder = new StringBuilder(stack.Count);
            {
                string result;
                // Pops until the first entry that has a text, and appends it with no leading
                // separator. Entries still on the stack follow, each after a "|".
                while (stack.Count > 0)
                {
                    result = stack.Pop().mToEntitaBase();
                    if (result != null)
                    {
                        toReturnBuilder.Append(result);
                        break;
                    }
                }
                // A Stack enumerates from top to bottom, so the texts come in the reverse of the
                // ValoriConvertibili order. Each entry is a declared member, so ToEntitaBase stops
                // after one level.
                foreach (TipoGriglia _v in stack)
                {
                    result = _v.ToEntitaBase();
                    if (result != null)
                    {
                        toReturnBuilder.Append("|");
                        toReturnBuilder.Append(result);
                    }
                }
                // Example: (TipoGriglia)3 yields "GrigliaAssociativa|GrigliaDetail", which parses back to
                // 2 | 1 = 3.
                return toReturnBuilder.ToString();
            }

        }

        /// <summary>
        /// Converte un Nullable&lt;TipoGriglia&gt; eventualmente nullo in stringa
        /// </summary>
        /// <param name="nullableTipoGriglia">Il Nullable&lt;TipoGriglia&gt; che potrebbe risultare nullo associato a un metodo esteso ToEntitaBase</param>
        /// <returns>se l'TipoGriglia è nullo restituisce null, altrimenti converte il valore in stringa ritornandone il risultato</returns>
        public static string ToEntitaBase(this System.Nullable<TipoGriglia> nullableTipoGriglia)
        {
            // A null input gives null. Any other input gives the same result and exceptions as
            // ToEntitaBase.
            return nullableTipoGriglia.HasValue ? nullableTipoGriglia.Value.ToEntitaBase() : null;
        }


        /// <summary>
        /// Accepts only the prefixed texts, so "Detail" throws here even though
        /// frwsysLivelloMetaTipoGrigliaNome accepts it. Null or empty also throws
        /// InvalidCastException, and nothing is trimmed.
        /// </summary>
        private static TipoGriglia mToEnum(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore EntitaBase per l'enumerazione TipoGriglia.");
            if (value.Equals(frwsysLivelloMetaTipoGrigliaEntitaBase.Semplice, stringComparison)) return TipoGriglia.Semplice;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaEntitaBase.Detail, stringComparison)) return TipoGriglia.Detail;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaEntitaBase.Associativa, stringComparison)) return TipoGriglia.Associativa;
            throw new System.InvalidCastException("il valore " + value + " non è un valore di EntitaBase valido per l'enumerazione TipoGriglia.");
        }

        /// <summary>
        /// Applies the same match as mToEnum but answers false instead of throwing, for use by the
        /// Is checks.
        /// </summary>
        private static bool mIs(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaEntitaBase.Semplice, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaEntitaBase.Detail, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaEntitaBase.Associativa, stringComparison)) return true;
            return false;
        }


        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un TipoGriglia
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. ))</returns>
        public static TipoGriglia ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBase(this string value)
        {
            // Under Ordinal, case counts, so "grigliasemplice" is rejected.
            return ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBase(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un TipoGriglia
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. ))</returns>
        public static TipoGriglia ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBase(this string value, System.StringComparison stringComparison)
        {
            // Only text that holds "|" is split. Null and empty fall to the else branch, where
            // mToEnum throws InvalidCastException for them.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Split keeps empty pieces, so "GrigliaDetail|" produces an empty piece that
                // mToEnum rejects.
                string[] values = value.Split('|');
                TipoGriglia? tipoGriglia = null;
                TipoGriglia? other;
                foreach (string x in values)
                {
                    try
                    {
                        other = x.mToEnum(stringComparison);
                    }
                    catch (System.Exception e)
                    {
                        // The new exception names both the whole text and the failing piece, and
                        // keeps the original as its inner exception.
                        throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + x + " che non corrispone ad un EntitaBase valido per l'enumerazione TipoGriglia.", e);
                    }
                    // The first piece seeds the result and later pieces are ORed in. Example:
                    // "GrigliaDetail|GrigliaAssociativa" gives 1 | 2 = 3, and a repeated name
                    // changes nothing.
                    if (!tipoGriglia.HasValue)
                    {
                        tipoGriglia = other;
                    }
                    else
                    {
                        tipoGriglia = tipoGriglia | other;
                    }
                }
                // Value is always set here: text with "|" splits into at least two pieces, and
                // every loop pass either assigns or throws.
                return tipoGriglia.Value;
            }
            else
            {
                return value.mToEnum(stringComparison);
            }
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;TipoGriglia&gt;
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<TipoGriglia> ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBaseNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBaseNullable(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;TipoGriglia&gt;
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<TipoGriglia> ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBaseNullable(this string value, System.StringComparison stringComparison)
        {
            // Null or empty yields null rather than an exception. Any other unknown text still
            // throws, as in the non-nullable overload.
            return string.IsNullOrEmpty(value) ? (System.Nullable<TipoGriglia>) null : ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBase(value, stringComparison);
        }


        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione TipoGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione TipoGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaEntitaBase(this string value)
        {
            return IsfrwsysLivelloMetaTipoGrigliaEntitaBase(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione TipoGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione TipoGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaEntitaBase(this string value, System.StringComparison stringComparison)
        {
            // Null or empty gives false, never an exception.
            if (string.IsNullOrEmpty(value)) return false;
            // Enumerable.Contains treats the string as a sequence of characters, so this is the
            // same "|" test used by the other methods.
            if (System.Linq.Enumerable.Contains(value, '|'))
            {
                string[] values = value.Split('|');
                foreach (string x in values)
                {
                    // Every piece must be a prefixed text. A short name such as "Detail", or an
                    // empty piece, makes the whole text false.
                    if (!x.mIs(stringComparison)) return false;
                }
                return true;
            }
            return value.mIs(stringComparison);
        }

        /// <summary>
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione TipoGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  TipoGriglia.</param>
        /// <param name="tipoGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione TipoGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaEntitaBase(this string value, TipoGriglia tipoGriglia)
        {
            return IsfrwsysLivelloMetaTipoGrigliaEntitaBase(value, tipoGriglia, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione TipoGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  TipoGriglia.</param>
        /// <param name="tipoGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione TipoGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaEntitaBase(this string value, TipoGriglia tipoGriglia, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // With "|", the text is parsed and compared by numeric value, so
            // "GrigliaSemplice|GrigliaDetail" matches Detail. Any parse failure is caught and
            // returned as false.
            if (value.Contains("|"))
            {
                TipoGriglia other;
                try 
	            {	        
		            other = value.ToEnumFromfrwsysLivelloMetaTipoGrigliaEntitaBase(stringComparison);
	            }
	            catch
	            {
		            return false;
	            }
                return other == tipoGriglia;
            }
            // Without "|", this is a plain text comparison with the prefixed text of the given
            // member.
            return value.Equals(tipoGriglia.ToEntitaBase(), stringComparison);
        }


    }
}
