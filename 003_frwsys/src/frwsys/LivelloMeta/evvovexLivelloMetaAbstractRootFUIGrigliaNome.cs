using System.Linq;
using System.Text;
using System.Collections.Generic;

namespace frwsys.LivelloMeta
{

    /// <summary>
    /// Questa extension class viene usata per assegnare delle funzionalità di conversione di stringhe in enumerazioni
    /// e viceversa all'enumerazione AbstractRootFUIGriglia.
    /// </summary>
    public static class frwsysLivelloMetaAbstractRootFUIGrigliaNome
    {
        /// <summary>
        /// Array contenente tutti i singoli valori di enumerazione cui è associato change##.
        /// </summary>
        public static AbstractRootFUIGriglia[] ValoriConvertibili = new AbstractRootFUIGriglia[]
        {
            AbstractRootFUIGriglia.Griglia
        };

        /// <summary>
        /// Array descrivente i vari valori descrittivi di stringa associati a ogni singolo valore dell'enumerazione AbstractRootFUIGriglia.
        /// </summary>
        public static string[] Nome = new string[]
        {
            "Griglia"
        };

        /// <summary>
        /// Costante comprendente, relativamente ai valori di stringa corrispondenti ai valori dell'enumerazione AbstractRootFUIGriglia,
        /// tutti i valori descrittivi relativi al singolo valore dell'enumerazione AbstractRootFUIGriglia.Griglia
        /// </summary>
        public const string Griglia = "Griglia";


        /// <summary>
        /// Maps each declared member to its name constant. Any other numeric value, such as a cast
        /// integer or a value built with |, returns null. ToNome takes that null as the cue to use
        /// its multi-value path.
        /// </summary>
        private static string mToNome(this AbstractRootFUIGriglia abstractRootFUIGriglia)
        {
            switch (abstractRootFUIGriglia)
            {
                case AbstractRootFUIGriglia.Griglia: return frwsysLivelloMetaAbstractRootFUIGrigliaNome.Griglia;
                default: return null;
            }
        }

        /// <summary>
        /// Converte l'enumerazione AbstractRootFUIGriglia in stringa separata eventualmente da verticali tanne (|)
        /// nel caso di valori additivi in enumerazione.
        /// Questo metodo è più lento del metodo ToNome perchè verifica l'esistenza
        /// di valori additivi nell'enumerazione, nel caso non siano presenti ToNome è più veloce
        /// </summary>
        /// <returns>Stringa comprendente i vari valori Nome descrittivi associati a ogni singolo valore dell'enumerazione AbstractRootFUIGriglia separato eventualmente da verticali tanne (|) nel caso di valori additivi in enumerazione.</returns>
        public static string ToNome(this AbstractRootFUIGriglia abstractRootFUIGriglia)
        {
            // Fast path: Griglia is returned as its constant, with no stack built.
            string toReturn = abstractRootFUIGriglia.mToNome();
            if (toReturn != null)
            {
                return toReturn;
            }
            // This is reached only for a value outside the switch; the entries whose bits the value
            // holds are pushed. Capacity 1 matches that array's length.
            Stack<AbstractRootFUIGriglia> stack = new Stack<AbstractRootFUIGriglia>(1);
            foreach (AbstractRootFUIGriglia _v in ValoriConvertibili)
            {
                // Example: (AbstractRootFUIGriglia)1 gives 1 & 0 = 0, so Griglia is not pushed.
                if ((abstractRootFUIGriglia & _v) != 0)
                {
                    stack.Push(_v);
                }
            }
            // A value that shares no bit with any entry has no name mapping.
            if (stack.Count == 0)
            {
                throw new System.InvalidCastException("Tipo " + abstractRootFUIGriglia.ToString() + " non riconosciuto.");
            }
            StringBuilder toReturnBuilder = new StringBuilder(stack.Count);
            {
                string result;
                // Pops until the first entry that has a name, and appends it with no leading
                // separator. Any entries still on the stack are then appended, each after a "|".
                while (stack.Count > 0)
                {
                    result = stack.Pop().mToNome();
                    if (result != null)
                    {
                        toReturnBuilder.Append(result);
                        break;
                    }
                }
                // A Stack enumerates from top to bottom, so the remaining names follow the reverse
                // of the ValoriConvertibili order. Each entry is a declared member, so ToNome
                // returns at its fast path and the recursion stops after one level.
                foreach (AbstractRootFUIGriglia _v in stack)
                {
                    result = _v.ToNome();
                    if (result != null)
                    {
                        toReturnBuilder.Append("|");
                        toReturnBuilder.Append(result);
                    }
                }
                return toReturnBuilder.ToString();
            }

        }

        /// <summary>
        /// Converte un Nullable&lt;AbstractRootFUIGriglia&gt; eventualmente nullo in stringa
        /// </summary>
        /// <param name="nullableAbstractRootFUIGriglia">Il Nullable&lt;AbstractRootFUIGriglia&gt; che potrebbe risultare nullo associato a un metodo esteso ToNome</param>
        /// <returns>se l'AbstractRootFUIGriglia è nullo restituisce null, altrimenti converte il valore in stringa ritornandone il risultato</returns>
        public static string ToNome(this System.Nullable<AbstractRootFUIGriglia> nullableAbstractRootFUIGriglia)
        {
            // A null input gives null instead of a name. Any other input gives the same result and
            // exceptions as ToNome.
            return nullableAbstractRootFUIGriglia.HasValue ? nullableAbstractRootFUIGriglia.Value.ToNome() : null;
        }


        /// <summary>
        /// Strict single-name parse. Null, empty, or any text other than the constant throws
        /// InvalidCastException, which lets the splitting caller report the failing piece. Nothing
        /// is trimmed, so " Griglia" fails under Ordinal.
        /// </summary>
        private static AbstractRootFUIGriglia mToEnum(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione AbstractRootFUIGriglia.");
            if (value.Equals(frwsysLivelloMetaAbstractRootFUIGrigliaNome.Griglia, stringComparison)) return AbstractRootFUIGriglia.Griglia;
            throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione AbstractRootFUIGriglia.");
        }

        /// <summary>
        /// Applies the same match as mToEnum but answers false instead of throwing, for use by the
        /// Is checks.
        /// </summary>
        private static bool mIs(this string value, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            if (value.Equals(frwsysLivelloMetaAbstractRootFUIGrigliaNome.Griglia, stringComparison)) return true;
            return false;
        }


        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un AbstractRootFUIGriglia
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un AbstractRootFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione AbstractRootFUIGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (AbstractRootFUIGriglia)((a | b | c | .. ))</returns>
        public static AbstractRootFUIGriglia ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNome(this string value)
        {
            // Under Ordinal, case counts, so "griglia" is rejected.
            return ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNome(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un AbstractRootFUIGriglia
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un AbstractRootFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione AbstractRootFUIGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (AbstractRootFUIGriglia)((a | b | c | .. ))</returns>
        public static AbstractRootFUIGriglia ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNome(this string value, System.StringComparison stringComparison)
        {
            // Only text that holds "|" is split. Null and empty fall to the else branch, where
            // mToEnum throws InvalidCastException for them.
            if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Split keeps empty pieces, so "Griglia|" or "Griglia||Griglia" produces an empty
                // piece that mToEnum rejects.
                string[] values = value.Split('|');
                AbstractRootFUIGriglia? abstractRootFUIGriglia = null;
                AbstractRootFUIGriglia? other;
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
                        throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + x + " che non corrispone ad un Nome valido per l'enumerazione AbstractRootFUIGriglia.", e);
                    }
                    // The first piece seeds the result and later pieces are ORed in. Example:
                    // "Griglia|Griglia" gives 0 | 0 = 0, that is Griglia, so duplicates change
                    // nothing.
                    if (!abstractRootFUIGriglia.HasValue)
                    {
                        abstractRootFUIGriglia = other;
                    }
                    else
                    {
                        abstractRootFUIGriglia = abstractRootFUIGriglia | other;
                    }
                }
                // Value is always set here: text with "|" splits into at least two pieces, and
                // every loop pass either assigns or throws.
                return abstractRootFUIGriglia.Value;
            }
            else
            {
                return value.mToEnum(stringComparison);
            }
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;AbstractRootFUIGriglia&gt;
        /// usando il comparatore di stringhe StringComparison.Ordinal
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un AbstractRootFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>Il valore enumerazione AbstractRootFUIGriglia evidenziato come sorgente (a and b and c and .., cioè (AbstractRootFUIGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<AbstractRootFUIGriglia> ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNomeNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNomeNullable(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Converte la stringa eventualmente separata da verticali tanne (|) in un Nullable&lt;AbstractRootFUIGriglia&gt;
        /// usando il comparatore di stringhe passata come secondo parametro.
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta un AbstractRootFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Il comparatore di stringhe da utilizzare.</param>
        /// <returns>Il valore enumerazione AbstractRootFUIGriglia evidenziato come sorgente, eventualmente in combinazione additiva con altri valori (a and b and c and .., cioè (AbstractRootFUIGriglia)((a | b | c | .. )), nullable nella circostanza che la stringa in ingresso fosse null o vuota.</returns>
        public static System.Nullable<AbstractRootFUIGriglia> ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNomeNullable(this string value, System.StringComparison stringComparison)
        {
            // Null or empty yields null rather than an exception. Any other unknown text still
            // throws, as in the non-nullable overload.
            return string.IsNullOrEmpty(value) ? (System.Nullable<AbstractRootFUIGriglia>) null : ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNome(value, stringComparison);
        }


        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione AbstractRootFUIGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più AbstractRootFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione AbstractRootFUIGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(this string value)
        {
            return IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(value, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa comprende esattamente tutti valori convertibile attraverso i campi statici di stringa descriventi l'enumerazione AbstractRootFUIGriglia
        /// </summary>
        /// <param name="value">la stringa potenziale sorgente che rappresenta uno o più AbstractRootFUIGriglia, eventualmente separata da verticale tanne (|) in caso di enumerazione additiva su più valori dell'enumerazione.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>restituisce true se la stringa è convertibile completamente nell'enumerazione AbstractRootFUIGriglia, o false se la stringa è null o empty o se invece la stringa comprende valori non corrispondenti a valori dell'enumerazione</returns>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(this string value, System.StringComparison stringComparison)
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
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione AbstractRootFUIGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  AbstractRootFUIGriglia.</param>
        /// <param name="abstractRootFUIGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione AbstractRootFUIGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(this string value, AbstractRootFUIGriglia abstractRootFUIGriglia)
        {
            return IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(value, abstractRootFUIGriglia, System.StringComparison.Ordinal);
        }

        /// <summary>
        /// Verifica se la stringa corrisponde unicamente al valore APRIRE. Per l'enumerazione AbstractRootFUIGriglia.
        /// </summary>
        /// <param name="value">la stringa potenzialmente rappresentante massivamente il valore  AbstractRootFUIGriglia.</param>
        /// <param name="abstractRootFUIGriglia">Il valore da provare sull'identità con la stringa data.</param>
        /// <param name="stringComparison">Comparatore di stringhe da utilizzare</param>
        /// <returns>Restituisce true se il valore della stringa è uguale esattamente e unicamente al valore dell'enumerazione AbstractRootFUIGriglia specificato</returns>
        public static bool IsfrwsysLivelloMetaAbstractRootFUIGrigliaNome(this string value, AbstractRootFUIGriglia abstractRootFUIGriglia, System.StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            // With "|", the text is parsed and compared by numeric value, so "Griglia|Griglia"
            // matches Griglia. Any parse failure is caught and returned as false.
            if (value.Contains("|"))
            {
                AbstractRootFUIGriglia other;
                try 
	            {	        
		            other = value.ToEnumFromfrwsysLivelloMetaAbstractRootFUIGrigliaNome(stringComparison);
	            }
	            catch
	            {
		            return false;
	            }
                return other == abstractRootFUIGriglia;
            }
            // Without "|", this is a plain text comparison with the member's name. A value that
            // ToNome renders with "|" can never match here.
            return value.Equals(abstractRootFUIGriglia.ToNome(), stringComparison);
        }

    }
}
