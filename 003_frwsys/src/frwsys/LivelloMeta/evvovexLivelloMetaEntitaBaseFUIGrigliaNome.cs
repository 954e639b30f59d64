using System.Linq;
using System.Text;
using System.Collections.Generic;
namespace frwsys.LivelloMeta
{

    /// <summary>
    /// Questa extension class viene usata per assegnare delle funzionalità di conversione di stringhe in enumerazioni
    /// e viceversa all'enumerazione EntitaBaseFUIGriglia.
    /// </summary>
    public static class frwsysLivelloMetaEntitaBaseFUIGrigliaNome
    {
        /// <summary>
        /// Array contenente tutti i singoli valori di enumerazione cui è associato change##.
        /// </summary>
        public static EntitaBaseFUIGriglia[] ValoriConvertibili = new EntitaBaseFUIGriglia[]
        {
            EntitaBaseFUIGriglia.GrigliaSemplice,
            EntitaBaseFUIGriglia.GrigliaDetail,
            EntitaBaseFUIGriglia.GrigliaAssociativa
        };

        /// <summary>
        /// Array descrivente i vari valori descrittivi di stringa associati a ogni singolo valore dell'enumerazione EntitaBaseFUIGriglia.
        /// </summary>
        public static string[] Nome = new string[]
        {
            "GrigliaSemplice",
            "GrigliaDetail",
            "GrigliaAssociativa"
        };

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione EntitaBaseFUIGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione EntitaBaseFUIGriglia.GrigliaSemplice
        /// </summary>
        public const string GrigliaSemplice = "GrigliaSemplice";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione EntitaBaseFUIGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione EntitaBaseFUIGriglia.GrigliaDetail
        /// </summary>
        public const string GrigliaDetail = "GrigliaDetail";

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione EntitaBaseFUIGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione EntitaBaseFUIGriglia.GrigliaAssociativa
        /// </summary>
        public const string GrigliaAssociativa = "GrigliaAssociativa";


        /// <summary>
        /// Maps each of the three declared members to its name constant. Any other numeric value,
        /// including an OR of members such as 3, returns null, which sends ToNome down its
        /// multi-value path.
        /// </summary>
        private static string mToNome(this EntitaBaseFUIGriglia entitaBaseFUIGriglia)
        {
            switch (entitaBaseFUIGriglia)
            {
                case EntitaBaseFUIGriglia.GrigliaSemplice: return frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaSemplice;
                case EntitaBaseFUIGriglia.GrigliaDetail: return frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaDetail;
                case EntitaBaseFUIGriglia.GrigliaAssociativa: return frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaAssociativa;
                default: return null;
            }
        }

        /// <summary>
        /// Converte l'enumerazione EntitaBaseFUIGriglia in stringa separata eventualmente da verticali tanne (|)
        /// nel caso di valori additivi in enumerazione.
        /// Questo metodo è più lento del metodo ToNome perchè verifica l'esistenza
        /// di valori additivi nell'enumerazione, nel caso non siano presenti ToNome è più veloce
        /// </summary>
        /// <returns>Stringa comprendente i vari valori Nome descrittivi associati a ogni singolo valore dell'enumerazione EntitaBaseFUIGriglia separato eventualmente da verticali tanne (|) nel caso di valori additivi in enumerazione.</returns>
        public static string ToNome(this EntitaBaseFUIGriglia entitaBaseFUIGriglia)
        {
            // Fast path: GrigliaSemplice (0), GrigliaDetail (1) and GrigliaAssociativa (2) return
            // here directly.
            string toReturn = entitaBaseFUIGriglia.mToNome();
            if (toReturn != null)
            {
                return toReturn;
            }
            // This is reached only for values outside 0 to 2; the entries whose bits the value holds
            // are pushed. Capacity 3 matches that array's length.
            Stack<EntitaBaseFUIGriglia> stack = new Stack<EntitaBaseFUIGriglia>(3);
            foreach (EntitaBaseFUIGriglia _v in ValoriConvertibili)
            {
                // Example: for (EntitaBaseFUIGriglia)3, the tests 3 & 1 and 3 & 2 are nonzero.
                if ((entitaBaseFUIGriglia & _v) != 0)
                {
                    stack.Push(_v);
                }
            }
            // A value that shares no bit with any entry has no name mapping.
            if (stack.Count == 0)
            {
                throw new System.InvalidCastException("Tipo " + entitaBaseFUIGriglia.ToString() + " non riconosciuto.");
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
                // A Stack enumerates from top to bottom, so the remaining names come in the
                // reverse of the ValoriConvertibili order. Each entry is a declared member, so
                // ToNome returns at its fast path and the recursion stops after one level.
                foreach (EntitaBaseFUIGriglia _v in stack)
                {
                    result = _v.ToNome();
                    if (result != null)
                    {
                        toReturnBuilder.Append("|");
                        toReturnBuilder.Append(result);
                    }
                }
                // Example: (EntitaBaseFUIGriglia)3 pops GrigliaAssociativa, then enumerates
                // GrigliaDetail, giving "GrigliaAssociativa|GrigliaDetail". That text parses back to
                // 2 | 1 = 3.
                return toReturnBuilder.ToString();
            }

        }

        /// <summary>
        /// Converte un Nullable&lt;EntitaBaseFUIGriglia&gt; eventualmente nullo in stringa
        /// </summary>
        /// <param name="nullableEntitaBaseFUIGriglia">Il Nullable&lt;EntitaBaseFUIGriglia&gt; che potrebbe risultare nullo associato a un metodo esteso ToNome</param>
        /// <returns>se l'EntitaBaseFUIGriglia è nullo restituisce null, altrimenti converte il valore in stringa ritornandone il risultato</returns>
        public static string ToNome(this System.Nullable<EntitaBaseFUIGriglia> nullableEntitaBaseFUIGriglia)
        {
            // A null input gives null. Any other input gives the same result and exceptions as
            // ToNome.
            return nullableEntitaBaseFUIGriglia.HasValue ? nullableEntitaBaseFUIGriglia.Value.ToNome() : null;
        }


        /// <summary>
        /// Strict single-name parse, checked in declaration order. Null, empty, or unknown text
        /// throws InvalidCastException. Nothing is trimmed, so "GrigliaDetail " fails under
        /// Ordinal.
        /// </summary>
        private static EntitaBaseFUIGriglia mToEnum(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EntitaBaseFUIGriglia.");
            if (value.Equals(frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaSemplice, stringComparison)) return EntitaBaseFUIGriglia.GrigliaSemplice;
            if (value.Equals(frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaDetail, stringComparison)) return EntitaBaseFUIGriglia.GrigliaDetail;
            if (value.Equals(frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaAssociativa, stringComparison)) return EntitaBaseFUIGriglia.GrigliaAssociativa;
            throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EntitaBaseFUIGriglia.");
        }

        /// <summary>
        /// Applies the same match as mToEnum but answers false instead of throwing, for use by the
        /// Is checks.
        /// </summary>
        private static bool mIs(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            if (value.Equals(frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaSemplice, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaDetail, stringComparison)) return true;
            if (value.Equals(frwsysLivelloMetaEntitaBaseFUIGrigliaNome.GrigliaAssociativa, stringComparison)) return true;
            return false;
        }


        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un EntitaBaseFUIGriglia
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un EntitaBaseFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione EntitaBaseFUIGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (EntitaBaseFUIGriglia)((a | b | c | .. ))</returns>
        public static EntitaBaseFUIGriglia ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(this string value)
        {
            // Under Ordinal, case counts, so "grigliadetail" is rejected.
            return ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un EntitaBaseFUIGriglia
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un EntitaBaseFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione EntitaBaseFUIGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (EntitaBaseFUIGriglia)((a | b | c | .. ))</returns>
        public static EntitaBaseFUIGriglia ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(this string value, System.StringComparison stringComparison)
        {
            // Only text that holds "|" is split. Null and empty fall to the else branch, where
            // mToEnum throws InvalidCastException for them.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Split keeps empty pieces, so "GrigliaDetail|" produces an empty piece that
                // mToEnum rejects.
                string[] values = value.Split('|');
                EntitaBaseFUIGriglia? entitaBaseFUIGriglia = null;
                EntitaBaseFUIGriglia? other;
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
                        throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + x + " che non corrispone ad un Nome valido per l'enumerazione EntitaBaseFUIGriglia.", e);
                    }
                    // The first piece seeds the result and later pieces are ORed in. Example:
                    // "GrigliaDetail|GrigliaAssociativa" gives 1 | 2 = 3.
                    // "GrigliaSemplice|GrigliaDetail" gives 0 | 1 = 1, the same as GrigliaDetail
                    // alone, and a repeated name changes nothing.
                    if (!entitaBaseFUIGriglia.HasValue)
                    {
                        entitaBaseFUIGriglia = other;
                    }
                    else
                    {
                        entitaBaseFUIGriglia = entitaBaseFUIGriglia | other;
                    }
                }
                // Value is always set here: text with "|" splits into at least two pieces, and
                // every loop pass either assigns or throws.
                return entitaBaseFUIGriglia.Value;
            }
            else
            {
                return value.mToEnum(stringComparison);
            }
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;EntitaBaseFUIGriglia&gt;
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un EntitaBaseFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione EntitaBaseFUIGriglia evidenziato come sorgente (a and b and c and .., cioè (EntitaBaseFUIGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<EntitaBaseFUIGriglia> ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNomeNullable(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;EntitaBaseFUIGriglia&gt;
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un EntitaBaseFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione EntitaBaseFUIGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (EntitaBaseFUIGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<EntitaBaseFUIGriglia> ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNomeNullable(this string value, System.StringComparison stringComparison)
        {
            // Null or empty yields null rather than an exception. Any other unknown text still
            // throws, as in the non-nullable overload.
            return string.IsNullOrEmpty(value) ? (System.Nullable<EntitaBaseFUIGriglia>) null : ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(value, stringComparison);
        }


        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione EntitaBaseFUIGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più EntitaBaseFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione EntitaBaseFUIGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(this string value)
        {
            return IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione EntitaBaseFUIGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più EntitaBaseFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione EntitaBaseFUIGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(this string value, System.StringComparison stringComparison)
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
                    // Every piece must be a known name. One empty or unknown piece makes the whole
                    // text false.
                    if (!x.mIs(stringComparison)) return false;
                }
                return true;
            }
            return value.mIs(stringComparison);
        }

        /// <summary>
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione EntitaBaseFUIGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  EntitaBaseFUIGriglia.</param>
        /// <param name="entitaBaseFUIGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione EntitaBaseFUIGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(this string value, EntitaBaseFUIGriglia entitaBaseFUIGriglia)
        {
            return IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(value, entitaBaseFUIGriglia, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione EntitaBaseFUIGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  EntitaBaseFUIGriglia.</param>
        /// <param name="entitaBaseFUIGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione EntitaBaseFUIGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(this string value, EntitaBaseFUIGriglia entitaBaseFUIGriglia, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // With "|", the text is parsed and compared by numeric value.
            // "GrigliaDetail|GrigliaAssociativa" matches (EntitaBaseFUIGriglia)3, and
            // "GrigliaSemplice|GrigliaDetail" matches GrigliaDetail. Any parse failure is caught
            // and returned as false.
            if (value.Contains("|"))
            {
                EntitaBaseFUIGriglia other;
                try 
	            {	        
		            other = value.ToEnumFromfrwsysLivelloMetaEntitaBaseFUIGrigliaNome(stringComparison);
	            }
	            catch
	            {
		            return false;
	            }
                return other == entitaBaseFUIGriglia;
            }
            // Without "|", this is a plain text comparison with the member's name. A value that
            // ToNome renders with "|" can never match here.
            return value.Equals(entitaBaseFUIGriglia.ToNome(), stringComparison);
        }


    }
}
