using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace frwsys.LivelloMeta
{

    /// <summary>
    /// Questa extension class viene usata per assegnare delle funzionalità di conversione di stringhe in enumerazioni
    /// e viceversa all'enumerazione TipoGriglia.
    /// </summary>
    public static class frwsysLivelloMetaTipoGrigliaNome
    {
        /// <summary>
        /// Array contenente tutti i singoli valori di enumerazione cui è associato change##.
        /// </summary>
        public static TipoGriglia[] ValoriConvertibili = new TipoGriglia[]
        {
            TipoGriglia.Semplice,
            TipoGriglia.Detail,
            TipoGriglia.Associativa,
            TipoGriglia.AUT
        };

        /// <summary>
        /// Array descrivente i vari valori descrittivi di stringa associati a ogni singolo valore dell'enumerazione TipoGriglia.
        /// </summary>
        public static string[] Nome = new string[]
        {
            "Semplice",
            "Detail",
            "Associativa",
            "AUT"
        };

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.Semplice
        /// </summary>
        public const string Semplice = "Semplice";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.Detail
        /// </summary>
        public const string Detail = "Detail";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.Associativa
        /// </summary>
        public const string Associativa = "Associativa";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione TipoGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione TipoGriglia.AUT
        /// </summary>
        public const string AUT = "AUT";


        /// <summary>
        /// Maps each of the four declared members to its short name. Any other numeric value
        /// returns null, which sends ToNome down its multi-value path.
        /// </summary>
        private static string mToNome(this TipoGriglia tipoGriglia)
        {
            switch (tipoGriglia)
            {
                case TipoGriglia.Semplice: return frwsysLivelloMetaTipoGrigliaNome.Semplice;
                case TipoGriglia.Detail: return frwsysLivelloMetaTipoGrigliaNome.Detail;
                case TipoGriglia.Associativa: return frwsysLivelloMetaTipoGrigliaNome.Associativa;
                case TipoGriglia.AUT: return frwsysLivelloMetaTipoGrigliaNome.AUT;
                default: return null;
            }
        }

        /// <summary>
        /// Converte l'enumerazione TipoGriglia in stringa separata eventualmente da verticali tanne (|)
        /// nel caso di valori additivi in enumerazione.
        /// Questo metodo è più lento del metodo ToNome perchè verifica l'esistenza
        /// di valori additivi nell'enumerazione, nel caso non siano presenti ToNome è più veloce
        /// </summary>
        /// <returns>Stringa comprendente i vari valori Nome descrittivi associati a ogni singolo valore dell'enumerazione TipoGriglia separato eventualmente da verticali tanne (|) nel caso di valori additivi in enumerazione.</returns>
        public static string ToNome(this TipoGriglia tipoGriglia)
        {
            // Fast path: Semplice (0), Detail (1), Associativa (2) and AUT (3) return here directly.
            string toReturn = tipoGriglia.mToNome();
            if (toReturn != null)
            {
                return toReturn;
            }
            // This is reached only for values outside 0 to 3; the entries whose bits the value
            // holds are pushed. Capacity 4 matches that array's length.
            Stack<TipoGriglia> stack = new Stack<TipoGriglia>(4);
            foreach (TipoGriglia _v in ValoriConvertibili)
            {
                // Example: for (TipoGriglia)5, only 5 & 1 and 5 & 3 are nonzero.
                if ((tipoGriglia & _v) != 0)
                {
                    stack.Push(_v);
                }
            }
            // A value that shares no bit with any entry has no name.
            if (stack.Count == 0)
            {
                throw new System.InvalidCastException("Tipo " + tipoGriglia.ToString() + " non riconosciuto.");
            }
            StringBuilder toReturnBuilder = new StringBuilder(stack.Count);
            {
                string result;
                // Pops until the first entry that has a name, and appends it with no leading
                // separator. Entries still on the stack follow, each after a "|".
                while (stack.Count > 0)
                {
                    result = stack.Pop().mToNome();
                    if (result != null)
                    {
                        toReturnBuilder.Append(result);
                        break;
                    }
                }
                // A Stack enumerates from top to bottom, so the names come in the reverse of the
                // ValoriConvertibili order. Each entry is a declared member, so ToNome stops after
                // one level.
                foreach (TipoGriglia _v in stack)
                {
                    result = _v.ToNome();
                    if (result != null)
                    {
                        toReturnBuilder.Append("|");
                        toReturnBuilder.Append(result);
                    }
                }
                // Example: (TipoGriglia)5 yields "AUT|Detail", which parses back to 3 | 1 = 3.
                return toReturnBuilder.ToString();
            }

        }

        /// <summary>
        /// Converte un Nullable&lt;TipoGriglia&gt; eventualmente nullo in stringa
        /// </summary>
        /// <param name="nullableTipoGriglia">Il Nullable&lt;TipoGriglia&gt; che potrebbe risultare nullo associato a un metodo esteso ToNome</param>
        /// <returns>se l'TipoGriglia è nullo restituisce null, altrimenti converte il valore in stringa ritornandone il risultato</returns>
        public static string ToNome(this System.Nullable<TipoGriglia> nullableTipoGriglia)
        {
            // A null input gives null. Any other input gives the same result and exceptions as
            // ToNome.
            return nullableTipoGriglia.HasValue ? nullableTipoGriglia.Value.ToNome() : null;
        }


        /// <summary>
        /// Strict single-name parse against the short names only. The "Griglia"-prefixed names are
        /// parsed by frwsysLivelloMetaTipoGrigliaEntitaBase, not here. Null, empty, or unknown
        /// text throws InvalidCastException, and nothing is trimmed.
        /// </summary>
        private static TipoGriglia mToEnum(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoGriglia.");
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.Semplice, stringComparison)) return TipoGriglia.Semplice;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.Detail, stringComparison)) return TipoGriglia.Detail;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.Associativa, stringComparison)) return TipoGriglia.Associativa;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.AUT, stringComparison)) return TipoGriglia.AUT;
            throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoGriglia.");
        }

        /// <summary>
        /// Applies the same match as mToEnum but answers false instead of throwing, for use by the
        /// Is checks.
        /// </summary>
        private static bool mIs(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.Semplice, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.Detail, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.Associativa, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaTipoGrigliaNome.AUT, stringComparison)) return true;
            return false;
        }


        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un TipoGriglia
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. ))</returns>
        public static TipoGriglia ToEnumFromfrwsysLivelloMetaTipoGrigliaNome(this string value)
        {
            // Under Ordinal, case counts, so "detail" is rejected.
            return ToEnumFromfrwsysLivelloMetaTipoGrigliaNome(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un TipoGriglia
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. ))</returns>
        public static TipoGriglia ToEnumFromfrwsysLivelloMetaTipoGrigliaNome(this string value, System.StringComparison stringComparison)
        {
            // Only text that holds "|" is split. Null and empty fall to the else branch, where
            // mToEnum throws InvalidCastException for them.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Split keeps empty pieces, so "Detail||Associativa" produces an empty piece that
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
                        throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + x + " che non corrispone ad un Nome valido per l'enumerazione TipoGriglia.", e);
                    }
                    // The first piece seeds the result and later pieces are ORed in. Example:
                    // "Detail|Associativa" gives 1 | 2 = 3, while "Semplice|Detail" gives 0 | 1 =
                    // 1, the same as Detail alone.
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
        public static System.Nullable<TipoGriglia> ToEnumFromfrwsysLivelloMetaTipoGrigliaNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoGrigliaNomeNullable(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;TipoGriglia&gt;
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione TipoGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (TipoGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<TipoGriglia> ToEnumFromfrwsysLivelloMetaTipoGrigliaNomeNullable(this string value, System.StringComparison stringComparison)
        {
            // Null or empty yields null rather than an exception. Any other unknown text still
            // throws, as in the non-nullable overload.
            return string.IsNullOrEmpty(value) ? (System.Nullable<TipoGriglia>) null : ToEnumFromfrwsysLivelloMetaTipoGrigliaNome(value, stringComparison);
        }


        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione TipoGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione TipoGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaNome(this string value)
        {
            return IsfrwsysLivelloMetaTipoGrigliaNome(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione TipoGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più TipoGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione TipoGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaNome(this string value, System.StringComparison stringComparison)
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
                    // Every piece must be a known short name. One empty or unknown piece makes the
                    // whole text false.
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
        public static bool IsfrwsysLivelloMetaTipoGrigliaNome(this string value, TipoGriglia tipoGriglia)
        {
            return IsfrwsysLivelloMetaTipoGrigliaNome(value, tipoGriglia, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione TipoGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  TipoGriglia.</param>
        /// <param name="tipoGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione TipoGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaTipoGrigliaNome(this string value, TipoGriglia tipoGriglia, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // With "|", the text is parsed and compared by numeric value, so "Semplice|Detail"
            // matches Detail. Any parse failure is caught and returned as false.
            if (value.Contains("|"))
            {
                TipoGriglia other;
                try 
	            {	        
		            other = value.ToEnumFromfrwsysLivelloMetaTipoGrigliaNome(stringComparison);
	            }
	            catch
	            {
		            return false;
	            }
                return other == tipoGriglia;
            }
            // Without "|", this is a plain text comparison with the member's short name.
            return value.Equals(tipoGriglia.ToNome(), stringComparison);
        }

    }
}
