#region Autogenerato

//------------------------------------------------------------------------------
// <auto-generate>
//	Codice generato automaticamente!
//
//	Le modifiche a questo file possono causare un comportamento non corretto e andranno perse se il
//	codice viene rigenerato.
// </auto-generate>
//------------------------------------------------------------------------------

#endregion

namespace frwsys.LivelloMeta
{
	using System;
	using System.Collections.Generic;
	using System.Linq;
	using System.Text;

    #region Extensions

    /// <summary>
    /// Extension methods that turn TipoGUI2 values into display titles and back, including
    /// '|'-joined titles for values that combine several members.
    /// </summary>
    public static class frwsysLivelloMetaTipoGUI2TitoloGUICampo
    {

        #region Constants

        /// <summary>
        /// Of all the constants here, only CONTROLLOCOLORE and LETTOREBIO carry text; the rest are
        /// null. mToEnum and mIs compare input against just those two texts.
        /// </summary>
        public const string ALFANUMERICO = null;

        public const string NUMERICOPIENO = null;

        public const string NUMERICOINTERO = null;

        public const string NUMERICODECIMALE = null;

        public const string NUMERICOUDM = null;

        public const string DATA = null;

        public const string ETICHETTA = null;

        public const string BOTTONE = null;

        public const string CONTROLLOCHECK = null;

        public const string CONTROLLOCOMBO = null;

        public const string CONTROLLOASSOCIAZIONE = null;

        public const string CONTROLLORADIO = null;

        public const string ETICHETTALINK = null;

        public const string LISTA = null;

        public const string GRIGLIA = null;

        public const string GRIGLIAASSOCIATIVA = null;

        public const string LISTAALBERO = null;

        public const string LISTAALBEROTAB = null;

        public const string ELEMENTOGRAFICO = null;

        public const string DESIGNER = null;

        public const string CONTROLLOGRAFICO = null;

        public const string COMBOALBERO = null;

        public const string CONTROLLOSTAMPA = null;

        public const string CONTROLLOFILE = null;

        public const string TASTIERATOUCH = null;

        public const string CONTROLLOPLANIMETRICO = null;

        public const string CONTROLLOCOLORE = @"Controllo Colore";

        public const string CONTROLLOPATH = null;

        public const string TASTIERAPOS = null;

        public const string INPUTPOS = null;

        public const string LETTOREBIO = @"Lettore Biometrico";

        public const string LETTOREPOS = null;

        public const string CONTENITOREIMMAGINE = null;

        public const string MEXALDESK = null;

        public const string BARRAPROGRESSIONE = null;

        public const string PLANNING = null;

        public const string PLANNINGADV = null;

        public const string LISTAPLUS = null;

        public const string BOTTONEROTONDO = null;

        public const string CONTROLLOBIOMETRICO = null;

        public const string RAGGRUPPAMENTO = null;

        public const string CONTROLLOMESSAGEBOX = null;

        public const string PLANNINGTIMELINE = null;

        public const string COMPONENTERFID = null;

        public const string CONTROLLOWEBCAM = null;

        public const string CONTROLLOQUESTIONARIO = null;

        public const string CONTROLLOGALLERIAIMMAGINI = null;

        public const string EDITORHTML = null;

        public const string BROWSER = null;

        public const string CASHMATIC = null;

        public const string BARCODESCANNER = null;

        public const string PLANNINGDG = null;

        public const string DISPLAYPOS = null;
        #endregion

        #region TitoloGUICampo array
        /// <summary>
        /// These are the members that ToTitoloGUICampo may split a combined value into. Their order
        /// matters because matches are pushed on a stack and come back out in reverse.
        /// </summary>
        public static TipoGUI2[] ValoriConvertibili = new TipoGUI2[] {
            TipoGUI2.CONTROLLOCOLORE,
            TipoGUI2.LETTOREBIO
        };

        /// <summary>
        /// Index-aligned with ValoriConvertibili: entry i is the title that mToTitoloGUICampo
        /// returns for ValoriConvertibili[i].
        /// </summary>
        public static string[] TitoloGUICampo = new string[] {
            @"Controllo Colore",
            @"Lettore Biometrico"
        };
        #endregion

        #region ToTitoloGUICampo

        /// <summary>
        /// Single-member lookup. It returns a title for the two convertible members and throws
        /// InvalidCastException for every other named member. It returns null only for a value
        /// matching no case, which tells ToTitoloGUICampo to try splitting it.
        /// </summary>
        private static string mToTitoloGUICampo(TipoGUI2 tipoGUI2)
        {
            switch (tipoGUI2) {
                case TipoGUI2.CONTROLLOCOLORE:
                    
                    return CONTROLLOCOLORE;
                    
                case TipoGUI2.LETTOREBIO:
                    
                    return LETTOREBIO;
                    
                case TipoGUI2.ALFANUMERICO:
                case TipoGUI2.NUMERICOPIENO:
                case TipoGUI2.NUMERICOINTERO:
                case TipoGUI2.NUMERICODECIMALE:
                case TipoGUI2.NUMERICOUDM:
                case TipoGUI2.DATA:
                case TipoGUI2.ETICHETTA:
                case TipoGUI2.BOTTONE:
                case TipoGUI2.CONTROLLOCHECK:
                case TipoGUI2.CONTROLLOCOMBO:
                case TipoGUI2.CONTROLLOASSOCIAZIONE:
                case TipoGUI2.CONTROLLORADIO:
                case TipoGUI2.ETICHETTALINK:
                case TipoGUI2.LISTA:
                case TipoGUI2.GRIGLIA:
                case TipoGUI2.GRIGLIAASSOCIATIVA:
                case TipoGUI2.LISTAALBERO:
                case TipoGUI2.LISTAALBEROTAB:
                case TipoGUI2.ELEMENTOGRAFICO:
                case TipoGUI2.DESIGNER:
                case TipoGUI2.CONTROLLOGRAFICO:
                case TipoGUI2.COMBOALBERO:
                case TipoGUI2.CONTROLLOSTAMPA:
                case TipoGUI2.CONTROLLOFILE:
                case TipoGUI2.TASTIERATOUCH:
                case TipoGUI2.CONTROLLOPLANIMETRICO:
                case TipoGUI2.CONTROLLOPATH:
                case TipoGUI2.TASTIERAPOS:
                case TipoGUI2.INPUTPOS:
                case TipoGUI2.LETTOREPOS:
                case TipoGUI2.CONTENITOREIMMAGINE:
                case TipoGUI2.MEXALDESK:
                case TipoGUI2.BARRAPROGRESSIONE:
                case TipoGUI2.PLANNING:
                case TipoGUI2.PLANNINGADV:
                case TipoGUI2.LISTAPLUS:
                case TipoGUI2.BOTTONEROTONDO:
                case TipoGUI2.CONTROLLOBIOMETRICO:
                case TipoGUI2.RAGGRUPPAMENTO:
                case TipoGUI2.CONTROLLOMESSAGEBOX:
                case TipoGUI2.PLANNINGTIMELINE:
                case TipoGUI2.COMPONENTERFID:
                case TipoGUI2.CONTROLLOWEBCAM:
                case TipoGUI2.CONTROLLOQUESTIONARIO:
                case TipoGUI2.CONTROLLOGALLERIAIMMAGINI:
                case TipoGUI2.EDITORHTML:
                case TipoGUI2.BROWSER:
                case TipoGUI2.CASHMATIC:
                case TipoGUI2.BARCODESCANNER:
                case TipoGUI2.PLANNINGDG:
                case TipoGUI2.DISPLAYPOS:
                    
                    // Named members without a title fail here outright instead of returning null,
                    // so ToTitoloGUICampo never tries to decompose them.
                    throw new InvalidCastException(("Il valore "
                                    + (tipoGUI2 + " non possiede una propria conversione TitoloGUICampo.")));
                    
                // Reached by values that equal no listed member, such as a bitwise combination;
                // the null result is the signal for the decomposition path.
                default:
                    
                    return null;
                    
            }
        }

        /// <summary>
        /// Converts a value to its title. A value that matches no member is broken into the
        /// ValoriConvertibili members it shares bits with, and their titles are joined with '|'.
        /// </summary>
        public static string ToTitoloGUICampo(this TipoGUI2 tipoGUI2)
        {
            string retVal = mToTitoloGUICampo(tipoGUI2);
            
            if (!(retVal == null))
            {
                return retVal;
            }
            
            // Collects every convertible member whose bitwise AND with the input is non-zero;
            // pushing onto a stack means they come back last-first.
            Stack<TipoGUI2> items = new Stack<TipoGUI2>(53);
            
            foreach (TipoGUI2 item in ValoriConvertibili)
            {
                if (((tipoGUI2 & item)  
                            != 0))
                {
                    items.Push(item);
                }
            }
            
            // If no convertible member overlaps the input, the value cannot be expressed and the
            // conversion fails.
            if ((items.Count == 0))
            {
                throw new InvalidCastException(("Tipo "
                                + (tipoGUI2 + " non riconosciuto.")));
            }
            
            StringBuilder value = new StringBuilder(items.Count);
            
            // Pops until a member yields a title. Both convertible members have one, so the first
            // pop always succeeds and removes only that member from the stack.
            while ((items.Count > 0))
            {
                retVal = mToTitoloGUICampo(items.Pop());
                
                if (!(retVal == null))
                {
                    value.Append(retVal);
                    
                    break;
                }
            }
            
            // Enumerating a Stack runs in pop order. For example, a value overlapping both
            // convertible members gives "Lettore Biometrico|Controllo Colore": LETTOREBIO was
            // pushed last and popped first, and CONTROLLOCOLORE follows the separator.
            foreach (TipoGUI2 item in items)
            {
                // Each remaining item is a convertible member, so this recursive call is answered
                // directly by mToTitoloGUICampo without any further splitting.
                retVal = ToTitoloGUICampo(item);
                
                if (!(retVal == null))
                {
                    value.Append("|");
                    
                    value.Append(retVal);
                }
            }
            
            return value.ToString();
        }

        /// <summary>
        /// Nullable overload: null maps to null; otherwise it defers to the non-nullable conversion
        /// and its exceptions.
        /// </summary>
        public static string ToTitoloGUICampo(
            this TipoGUI2? tipoGUI2)
        {
            if (!tipoGUI2.HasValue)
            {
                return null;
            }
            
            return ToTitoloGUICampo(tipoGUI2.Value);
        }
        #endregion

        #region ToEnumFromTitoloGUICampo

        /// <summary>
        /// Parses one title containing no '|' by comparing it to the two known titles with the
        /// given comparison. Null, empty or unknown text throws InvalidCastException.
        /// </summary>
        private static TipoGUI2 mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore TitoloGUICampo per l\'enumerazione TipoGUI2.");
            }
            
            if (string.Equals(value, CONTROLLOCOLORE, stringComparison))
            {
                return TipoGUI2.CONTROLLOCOLORE;
            }
            
            if (string.Equals(value, LETTOREBIO, stringComparison))
            {
                return TipoGUI2.LETTOREBIO;
            }
            
            throw new System.InvalidCastException(("il valore "
                            + (value + " non è un valore di TitoloGUICampo valido per l\'enumerazione TipoGUI2.")));
        }

        /// <summary>
        /// Same matching as mToEnum, but reports the outcome as a bool instead of throwing.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            
            if (string.Equals(value, CONTROLLOCOLORE, stringComparison))
            {
                return true;
            }
            
            if (string.Equals(value, LETTOREBIO, stringComparison))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Defaults to StringComparison.Ordinal, so matching is exact and case-sensitive.
        /// </summary>
        public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampo(
            this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampo(value, StringComparison.Ordinal);
        }

        public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampo(
            this string value, 
            StringComparison stringComparison)
        {
            // Text without '|' goes straight to mToEnum. Null and empty input also take this path
            // and get their exception there.
            if (string.IsNullOrEmpty(value)
                        || !value.Contains("|"))
            {
                return mToEnum(value, stringComparison);
            }
            
            // Since the text holds at least one '|', Split gives two or more parts. The first part
            // sets retVal, so the final .Value is never read from an empty nullable.
            string[] values = value.Split('|');
            
            TipoGUI2? retVal = null;
            
            TipoGUI2? retVal2 = null;
            
            foreach (string item in values)
            {
                try
                {
                    retVal2 = mToEnum(item, stringComparison);
                }
                catch (Exception ex)
                {
                    // Any bad part is rethrown with the whole string and the part in the message,
                    // and the original exception as the inner exception. This includes an empty
                    // part, as in "Controllo Colore|" or "a||b".
                    throw new InvalidCastException(("il valore di enumerazione "
                                    + (value + (" contiene il valore "
                                    + (item + " che non corrispone ad un TitoloGUICampo valido per l\'enumerazione TipoGUI2.")))), ex);
                }
                
                if (!(retVal.HasValue))
                {
                    retVal = retVal2;
                }
                else
                {
                    TipoGUI2? a = retVal;
                    
                    TipoGUI2? b = retVal2;

                    // retVal2 always has a value after a successful mToEnum, so this is a plain
                    // bitwise OR. "Controllo Colore|Lettore Biometrico" ends as CONTROLLOCOLORE |
                    // LETTOREBIO, whatever the order of the parts.
                    TipoGUI2? retVal3 =
                            !(a.HasValue && b.HasValue)
                            ? null 
                            : (TipoGUI2?)((TipoGUI2)(a.GetValueOrDefault() | b.GetValueOrDefault()));
                    
                    retVal = retVal3;
                }
            }
            
            return retVal.Value;
        }

        /// <summary>
        /// Ordinal default; see the two-argument overload.
        /// </summary>
        public static System.Nullable<TipoGUI2> ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampoNullable(
            this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampoNullable(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Only null or empty text becomes null; any other invalid text still throws from the
        /// non-nullable parser.
        /// </summary>
        public static System.Nullable<TipoGUI2> ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampoNullable(
            this string value, 
            StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            
            return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampo(value, stringComparison);
        }
        #endregion

        #region IsTitoloGUICampo

        /// <summary>
        /// Ordinal default for the membership test.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloGUICampo(
            this string value)
        {
            return IsfrwsysLivelloMetaTipoGUI2TitoloGUICampo(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// True only if the text, or every '|'-separated part of it, is one of the two titles. An
        /// empty part, as in "Controllo Colore||Lettore Biometrico", makes it false.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloGUICampo(
            this string value, 
            StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            
            if (!value.Contains("|"))
            {
                return mIs(value, stringComparison);
            }
            
            string[] values = value.Split('|');
            
            foreach (string item in values)
            {
                if (!(mIs(item, stringComparison)))
                {
                    return false;
                }
            }
            
            return true;
        }

        /// <summary>
        /// Ordinal default for the comparison against a given member.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloGUICampo(
            this string value, 
            TipoGUI2 tipoGUI2)
        {
            return IsfrwsysLivelloMetaTipoGUI2TitoloGUICampo(value, tipoGUI2, StringComparison.Ordinal);
        }

        /// <summary>
        /// Checks whether the text denotes exactly the value tipoGUI2.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloGUICampo(
            this string value, 
            TipoGUI2 tipoGUI2, 
            StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            
            if (!value.Contains("|"))
            {
                // A single title is compared with the title of tipoGUI2. This call sits outside
                // the try, so for a member without a title, ToTitoloGUICampo's
                // InvalidCastException reaches the caller.
                return string.Equals(value, ToTitoloGUICampo(tipoGUI2), stringComparison);
            }
            
            // Piped text is parsed into one combined value and compared whole, so it matches only
            // when the ORed parts equal tipoGUI2. Any parse failure yields false.
            try
            {
                TipoGUI2 en = ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloGUICampo(value, stringComparison);
                
                return (en == tipoGUI2);
            }
            catch
            {
                return false;
            }
        }
        #endregion
    }
    #endregion
}
