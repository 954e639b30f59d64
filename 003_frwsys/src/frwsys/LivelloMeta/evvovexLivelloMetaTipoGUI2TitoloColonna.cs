/*
 * Converts between TipoGUI2 enum values and their column-title strings, in both directions, as
 * extension methods. Each titled member maps to one fixed string constant, while a member whose
 * constant is null has no title and makes the conversion throw InvalidCastException. A value that
 * matches no single member is treated as a bit combination: it is broken into the titled members
 * it overlaps and written as their titles joined by '|'. Parsing reverses this by splitting on
 * '|', mapping each piece back to a member and OR-ing the results. The Is overloads run the same
 * text checks but return false where parsing would throw on bad text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// The lookup table is kept three times: in the switch of mToTitoloColonna, in the if-chains of
    /// mToEnum and mIs, and in the ValoriConvertibili array. Adding or retitling a member means
    /// changing all of them together, or the two directions stop agreeing.
    /// </summary>
    public static class frwsysLivelloMetaTipoGUI2TitoloColonna
    {
        /// <summary>
        /// Each constant is the title of the TipoGUI2 member with the same name. Seventeen
        /// constants are non-null, and these are exactly the members listed in ValoriConvertibili
        /// and matched by mToEnum and mIs. Comparison is Ordinal by default, so "Alfanumerico" and
        /// "alfanumerico" are different titles unless the caller passes a case-insensitive
        /// StringComparison.
        /// </summary>
        public const string ALFANUMERICO = "Alfanumerico";
        public const string NUMERICOPIENO = "Numerico Pieno";
        public const string NUMERICOINTERO = "Numerico Intero";
        public const string NUMERICODECIMALE = "Numerico Decimale";
        public const string NUMERICOUDM = "Numerico UDM";
        public const string DATA = "Data";
        /// <summary>
        /// A null constant marks a member with no title. mToTitoloColonna throws for such a member
        /// instead of returning null, and the parsing methods never compare against these
        /// constants, so no text can parse to them.
        /// </summary>
        public const string ETICHETTA = null;
        public const string BOTTONE = "Bottone";
        public const string CONTROLLOCHECK = "Check";
        public const string CONTROLLOCOMBO = "Combo";
        public const string CONTROLLOASSOCIAZIONE = "Controllo Associazione";
        public const string CONTROLLORADIO =null;
        public const string ETICHETTALINK =null;
        public const string LISTA =null;
        public const string GRIGLIA =null;
        public const string GRIGLIAASSOCIATIVA =null;
        public const string LISTAALBERO = "Lista Albero";
        public const string LISTAALBEROTAB =null;
        public const string ELEMENTOGRAFICO =null;
        public const string DESIGNER =null;
        public const string CONTROLLOGRAFICO =null;
        public const string COMBOALBERO = "Combo Albero";
        public const string CONTROLLOSTAMPA =null;
        public const string CONTROLLOFILE =null;
        public const string TASTIERATOUCH =null;
        public const string CONTROLLOPLANIMETRICO =null;
        public const string CONTROLLOCOLORE = "Controllo Colore";
        public const string CONTROLLOPATH = "Controllo Path";
        public const string TASTIERAPOS =null;
        public const string INPUTPOS = "Input POS";
        public const string LETTOREBIO =null;
        public const string LETTOREPOS =null;
        public const string CONTENITOREIMMAGINE =null;
        public const string MEXALDESK =null;
        public const string BARRAPROGRESSIONE =null;
        public const string PLANNING =null;
        public const string PLANNINGADV =null;
        public const string LISTAPLUS = "Lista Plus";
        public const string BOTTONEROTONDO =null;
        public const string CONTROLLOBIOMETRICO = "Controllo Biometrico";
        public const string RAGGRUPPAMENTO =null;
        public const string CONTROLLOMESSAGEBOX =null;
        public const string PLANNINGTIMELINE =null;
        public const string COMPONENTERFID =null;
        public const string CONTROLLOWEBCAM =null;
        public const string CONTROLLOQUESTIONARIO =null;
        public const string CONTROLLOGALLERIAIMMAGINI =null;
        public const string EDITORHTML =null;
        public const string BROWSER =null;
        public const string CASHMATIC =null;
        public const string BARCODESCANNER =null;
        public const string PLANNINGDG =null;
        public const string DISPLAYPOS =null;
        /// <summary>
        /// Has three outcomes, and callers rely on telling them apart: the title string for a
        /// titled member, an InvalidCastException for a member without a title, and null for any
        /// value that matches no case label. That last case covers bit combinations of several
        /// members and numeric values outside the enum, and ToTitoloColonna uses the null to switch
        /// to decomposing the value bit by bit.
        /// </summary>
        private static string mToTitoloColonna(this global::frwsys.LivelloMeta.TipoGUI2 tipoGUI2)
        {
            switch (tipoGUI2)
            {
                case global::frwsys.LivelloMeta.TipoGUI2.ALFANUMERICO:
                    {
                        return ALFANUMERICO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.NUMERICOPIENO:
                    {
                        return NUMERICOPIENO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.NUMERICOINTERO:
                    {
                        return NUMERICOINTERO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.NUMERICODECIMALE:
                    {
                        return NUMERICODECIMALE;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.NUMERICOUDM:
                    {
                        return NUMERICOUDM;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.DATA:
                    {
                        return DATA;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.ETICHETTA:
                    {
                        // This same exception is thrown in every case whose constant is null.
                        // Nothing in ToTitoloColonna catches it, so asking for the title of such a
                        // member fails at once rather than falling through to the bitwise path.
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.BOTTONE:
                    {
                        return BOTTONE;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCHECK:
                    {
                        return CONTROLLOCHECK;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCOMBO:
                    {
                        return CONTROLLOCOMBO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOASSOCIAZIONE:
                    {
                        return CONTROLLOASSOCIAZIONE;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLORADIO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.ETICHETTALINK:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.LISTA:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.GRIGLIA:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.GRIGLIAASSOCIATIVA:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.LISTAALBERO:
                    {
                        return LISTAALBERO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.LISTAALBEROTAB:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.ELEMENTOGRAFICO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.DESIGNER:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOGRAFICO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.COMBOALBERO:
                    {
                        return COMBOALBERO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOSTAMPA:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOFILE:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.TASTIERATOUCH:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOPLANIMETRICO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCOLORE:
                    {
                        return CONTROLLOCOLORE;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOPATH:
                    {
                        return CONTROLLOPATH;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.TASTIERAPOS:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.INPUTPOS:
                    {
                        return INPUTPOS;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.LETTOREBIO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.LETTOREPOS:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTENITOREIMMAGINE:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.MEXALDESK:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.BARRAPROGRESSIONE:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.PLANNING:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.PLANNINGADV:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.LISTAPLUS:
                    {
                        return LISTAPLUS;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.BOTTONEROTONDO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOBIOMETRICO:
                    {
                        return CONTROLLOBIOMETRICO;
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.RAGGRUPPAMENTO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOMESSAGEBOX:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.PLANNINGTIMELINE:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.COMPONENTERFID:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOWEBCAM:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOQUESTIONARIO:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOGALLERIAIMMAGINI:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.EDITORHTML:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.BROWSER:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.CASHMATIC:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.BARCODESCANNER:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.PLANNINGDG:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
                case global::frwsys.LivelloMeta.TipoGUI2.DISPLAYPOS:
                    {
                        throw new System.InvalidCastException("Il valore " + tipoGUI2.ToString() + " non possiede una propria conversione TitoloColonna.");
                    }
            }
            // Reached only when no case label equals the value, so the null here means "not a
            // single member" and not "member without a title".
            return null;
        }

        /// <summary>
        /// Tries an exact member match first. Otherwise it gathers every titled member that shares
        /// at least one bit with the value and joins their titles with '|'. Bits that belong to no
        /// titled member are dropped without error. Parsing the result back with
        /// ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonna gives the OR of the matched members,
        /// which equals the original value only if every one of its bits came from those members.
        /// </summary>
        public static string ToTitoloColonna(this global::frwsys.LivelloMeta.TipoGUI2 tipoGUI2)
        {
            {
                // Fast path for a single member. A non-null result is final, and an exception for
                // a member without a title propagates from here.
                string result = mToTitoloColonna(tipoGUI2);
                if (result != null) return result;
            }
            // 53 is the number of title constants in this class. It is only the initial capacity:
            // at most the seventeen entries of ValoriConvertibili can be pushed.
            Stack<global::frwsys.LivelloMeta.TipoGUI2> stack = new Stack<global::frwsys.LivelloMeta.TipoGUI2>(53);
            // The members are visited in ValoriConvertibili order. Sharing any one bit is enough
            // to be pushed, so this tests for overlap, not for full containment of the member's
            // bits.
            foreach (global::frwsys.LivelloMeta.TipoGUI2 enumValue in ValoriConvertibili)
                if ((tipoGUI2 & enumValue) != 0)
                    stack.Push(enumValue);
            // Here the value shares no bit with any titled member, for example a combination made
            // only of untitled members, so no title can be produced.
            if (stack.Count == 0) throw new System.InvalidCastException("Tipo " + tipoGUI2.ToString() + " non riconosciuto.");
            {
                // The capacity is the number of members, counted in characters, and is only a
                // starting size: the builder grows as the titles are appended.
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(stack.Count);
                // Members are popped in reverse push order, so the member that comes latest in
                // ValoriConvertibili is written first. Each pushed entry comes from
                // ValoriConvertibili and has a case returning a non-null title, so the first pop
                // always succeeds and the loop breaks straight away.
                while (stack.Count > 0)
                {
                    string result = mToTitoloColonna(stack.Pop());
                    if (result != null)
                    {
                        stringBuilder.Append(result);
                        break;
                    }
                }
                // Enumerating a Stack yields the remaining items in pop order without removing
                // them. Each one is prefixed with '|'. For a value overlapping ALFANUMERICO and
                // DATA, DATA is pushed last and written first, giving "Data|Alfanumerico".
                foreach (global::frwsys.LivelloMeta.TipoGUI2 enumValue in stack)
                {
                    // This recursive call takes the fast path, because every remaining entry is a
                    // single titled member. The null check cannot be false for these entries.
                    string result = enumValue.ToTitoloColonna() as string;
                    if (result != null)
                    {
                        stringBuilder.Append('|');
                        stringBuilder.Append(result);
                    }
                }
                return stringBuilder.ToString();
            }
        }
        /// <summary>
        /// A missing value gives null rather than an exception. A present value follows every rule
        /// of the non-nullable overload, including throwing for members without a title.
        /// </summary>
        public static string ToTitoloColonna(this global::frwsys.LivelloMeta.TipoGUI2? tipoGUI2)
        {
            if (!tipoGUI2.HasValue) return null;
            return ToTitoloColonna(tipoGUI2.Value);
        }
        /// <summary>
        /// Maps one title, with no '|', to its member by testing the seventeen titles in turn. The
        /// titles are all different, so at most one test can match and the order of the tests does
        /// not change the result.
        /// </summary>
        private static global::frwsys.LivelloMeta.TipoGUI2 mToEnum(string value, StringComparison stringComparison)
        {
            // Null and empty text are rejected here. This is also what rejects the empty pieces
            // that Split produces from text such as "Data|" or "Data||Check".
            if (string.IsNullOrEmpty(value)) throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore TitoloColonna per l'enumerazione TipoGUI2.");
            // The caller's StringComparison decides how each title is matched. With
            // OrdinalIgnoreCase, "DATA" would match the Data title, while surrounding spaces
            // always make a piece fail, since nothing is trimmed.
            if (string.Equals(value, ALFANUMERICO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.ALFANUMERICO;
            if (string.Equals(value, NUMERICOPIENO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.NUMERICOPIENO;
            if (string.Equals(value, NUMERICOINTERO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.NUMERICOINTERO;
            if (string.Equals(value, NUMERICODECIMALE, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.NUMERICODECIMALE;
            if (string.Equals(value, NUMERICOUDM, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.NUMERICOUDM;
            if (string.Equals(value, DATA, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.DATA;
            if (string.Equals(value, BOTTONE, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.BOTTONE;
            if (string.Equals(value, CONTROLLOCHECK, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCHECK;
            if (string.Equals(value, CONTROLLOCOMBO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCOMBO;
            if (string.Equals(value, CONTROLLOASSOCIAZIONE, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOASSOCIAZIONE;
            if (string.Equals(value, LISTAALBERO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.LISTAALBERO;
            if (string.Equals(value, COMBOALBERO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.COMBOALBERO;
            if (string.Equals(value, CONTROLLOCOLORE, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCOLORE;
            if (string.Equals(value, CONTROLLOPATH, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOPATH;
            if (string.Equals(value, INPUTPOS, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.INPUTPOS;
            if (string.Equals(value, LISTAPLUS, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.LISTAPLUS;
            if (string.Equals(value, CONTROLLOBIOMETRICO, stringComparison)) return global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOBIOMETRICO;
            // Any text that matches none of the titles ends up here, including the title of a
            // member whose constant is null, because no such title exists.
            throw new System.InvalidCastException("il valore " + value + " non è un valore di TitoloColonna valido per l'enumerazione TipoGUI2.");
        }

        /// <summary>
        /// Runs the same sequence of checks as mToEnum but returns false instead of throwing. The
        /// two lists must stay identical, or the Is methods would accept text that parsing rejects,
        /// or the other way round.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (string.Equals(value, ALFANUMERICO, stringComparison)) return true;
            if (string.Equals(value, NUMERICOPIENO, stringComparison)) return true;
            if (string.Equals(value, NUMERICOINTERO, stringComparison)) return true;
            if (string.Equals(value, NUMERICODECIMALE, stringComparison)) return true;
            if (string.Equals(value, NUMERICOUDM, stringComparison)) return true;
            if (string.Equals(value, DATA, stringComparison)) return true;
            if (string.Equals(value, BOTTONE, stringComparison)) return true;
            if (string.Equals(value, CONTROLLOCHECK, stringComparison)) return true;
            if (string.Equals(value, CONTROLLOCOMBO, stringComparison)) return true;
            if (string.Equals(value, CONTROLLOASSOCIAZIONE, stringComparison)) return true;
            if (string.Equals(value, LISTAALBERO, stringComparison)) return true;
            if (string.Equals(value, COMBOALBERO, stringComparison)) return true;
            if (string.Equals(value, CONTROLLOCOLORE, stringComparison)) return true;
            if (string.Equals(value, CONTROLLOPATH, stringComparison)) return true;
            if (string.Equals(value, INPUTPOS, stringComparison)) return true;
            if (string.Equals(value, LISTAPLUS, stringComparison)) return true;
            if (string.Equals(value, CONTROLLOBIOMETRICO, stringComparison)) return true;
            return false;
        }
        /// <summary>
        /// Uses Ordinal comparison, so a title matches only with exact case and spelling.
        /// </summary>
        public static global::frwsys.LivelloMeta.TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonna(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonna(value, System.StringComparison.Ordinal);
        }
        public static global::frwsys.LivelloMeta.TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonna(this string value, StringComparison stringComparison)
        {
            // Text containing '|' is read as a combination of several members. Null or empty text
            // skips this branch and is rejected by mToEnum below.
            if (!string.IsNullOrEmpty(value) && value.Contains('|'))
            {
                // Split keeps empty entries, so a leading, trailing or doubled '|' produces an
                // empty piece, and that empty piece makes the whole parse fail.
                string[] multiValues = value.Split(new char[] { '|' });
                global::frwsys.LivelloMeta.TipoGUI2? temp = null;
                foreach (string singleValue in multiValues)
                {
                    global::frwsys.LivelloMeta.TipoGUI2? tempFlag;
                    try
                    {
                        // Each piece must be a single title, and the first bad piece stops the
                        // loop.
                        tempFlag = mToEnum(singleValue, stringComparison);
                    }
                    catch (System.Exception ex)
                    {
                        // The original exception is kept as the inner exception, and the full
                        // input is named alongside the piece that failed, so the caller can see
                        // which part of the text was wrong.
                        throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + singleValue + " che non corrispone ad un TitoloColonna valido per l'enumerazione TipoGUI2.", ex);
                    }
                    // temp is null only before the first piece. After that, each piece is OR-ed
                    // in, so repeated or reordered pieces give the same result: "Data|Data" yields
                    // DATA and "Check|Data" equals "Data|Check".
                    if (temp == null)
                        temp = tempFlag;
                    else
                        temp = temp | tempFlag;
                }
                // Text containing '|' always splits into at least two pieces, and each piece
                // either sets temp or throws, so temp has a value by the time the loop ends.
                return temp.Value;
            }
            // Single-title path. It throws for null, empty or unknown text.
            return mToEnum(value, stringComparison);
        }
        /// <summary>
        /// Uses Ordinal comparison, like the non-nullable overload.
        /// </summary>
        public static global::frwsys.LivelloMeta.TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonnaNullable(this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonnaNullable(value, System.StringComparison.Ordinal);
        }
        /// <summary>
        /// Only null or empty text becomes null. Any other text that is not a valid title or
        /// combination still throws InvalidCastException.
        /// </summary>
        public static global::frwsys.LivelloMeta.TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonnaNullable(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return null;
            return ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonna(value, stringComparison);
        }
        /// <summary>
        /// Uses Ordinal comparison, so case must match exactly.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloColonna(this string value)
        {
            return IsfrwsysLivelloMetaTipoGUI2TitoloColonna(value, System.StringComparison.Ordinal);
        }
        /// <summary>
        /// Checks whether the text would parse without parsing it: the result is true only when
        /// every '|'-separated piece is a known title. Null or empty text, or any empty piece from
        /// a stray '|', gives false.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloColonna(this string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value)) return false;
            if (!value.Contains('|')) return mIs(value, stringComparison);
            string[] multiValues = value.Split(new char[] { '|' });
            // Returns false at the first piece that fails, so the pieces after it are never
            // checked.
            foreach (string singleValue in multiValues)
                if (!mIs(singleValue, stringComparison)) return false;
            
            return true;
        }
        /// <summary>
        /// Uses Ordinal comparison, so case must match exactly.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloColonna(this string value,  global::frwsys.LivelloMeta.TipoGUI2 tipoGUI2)
        {
            return IsfrwsysLivelloMetaTipoGUI2TitoloColonna(value,tipoGUI2, System.StringComparison.Ordinal);
        }
        /// <summary>
        /// Checks whether the text names exactly the given value. The comparison is made on strings
        /// for a single title and on parsed enum values for a combination.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloColonna(this string value, global::frwsys.LivelloMeta.TipoGUI2 tipoGUI2, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
                return false;
            if (!value.Contains('|'))
                return string.Equals(value, tipoGUI2.ToTitoloColonna(),stringComparison);
            global::frwsys.LivelloMeta.TipoGUI2 temp;
            try
            {
                // The text is parsed into a value, so the order of the pieces does not matter:
                // "Alfanumerico|Data" and "Data|Alfanumerico" both match the OR of ALFANUMERICO
                // and DATA.
                temp = ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloColonna(value, stringComparison);

            }
            catch
            {
                // Any parse failure, such as an unknown or empty piece, counts as "not this
                // value".
                return false;
            }
            // The comparison is exact equality of the whole value, so the text must name every bit
            // of the given value and nothing more.
            return temp == tipoGUI2;
        }
        /// <summary>
        ///Array dei valori convertibili in TitoloColonna dell'enumerazione TipoGUI2
        /// </summary>
        public static global::frwsys.LivelloMeta.TipoGUI2[] ValoriConvertibili = new global::frwsys.LivelloMeta.TipoGUI2[] { global::frwsys.LivelloMeta.TipoGUI2.ALFANUMERICO, global::frwsys.LivelloMeta.TipoGUI2.NUMERICOPIENO, global::frwsys.LivelloMeta.TipoGUI2.NUMERICOINTERO, global::frwsys.LivelloMeta.TipoGUI2.NUMERICODECIMALE, global::frwsys.LivelloMeta.TipoGUI2.NUMERICOUDM, global::frwsys.LivelloMeta.TipoGUI2.DATA, global::frwsys.LivelloMeta.TipoGUI2.BOTTONE, global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCHECK, global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCOMBO, global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOASSOCIAZIONE, global::frwsys.LivelloMeta.TipoGUI2.LISTAALBERO, global::frwsys.LivelloMeta.TipoGUI2.COMBOALBERO, global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOCOLORE, global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOPATH, global::frwsys.LivelloMeta.TipoGUI2.INPUTPOS, global::frwsys.LivelloMeta.TipoGUI2.LISTAPLUS, global::frwsys.LivelloMeta.TipoGUI2.CONTROLLOBIOMETRICO };
        /// <summary>
        ///Array dei valori TitoloColonna dell'enumerazione TipoGUI2 corrispondente all'array ValoriConvertibili
        /// </summary>
        public static string[] TitoloColonna = new string[] { global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.ALFANUMERICO, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.NUMERICOPIENO, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.NUMERICOINTERO, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.NUMERICODECIMALE, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.NUMERICOUDM, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.DATA, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.BOTTONE, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.CONTROLLOCHECK, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.CONTROLLOCOMBO, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.CONTROLLOASSOCIAZIONE, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.LISTAALBERO, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.COMBOALBERO, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.CONTROLLOCOLORE, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.CONTROLLOPATH, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.INPUTPOS, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.LISTAPLUS, global::frwsys.LivelloMeta.frwsysLivelloMetaTipoGUI2TitoloColonna.CONTROLLOBIOMETRICO };
    }
}
