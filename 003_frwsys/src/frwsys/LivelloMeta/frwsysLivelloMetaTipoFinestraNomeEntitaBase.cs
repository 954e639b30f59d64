/*
 * Converts between TipoFinestra values and their text names in both directions, as extension
 * methods. A single value maps to one of five fixed names. A combined value is written as several
 * names joined by '|', and such text is read back by parsing each part and OR-ing the results. The
 * Is methods test text without throwing, while the conversions throw InvalidCastException on text
 * or values they cannot map. Overloads without a StringComparison use Ordinal, so matching is
 * case-sensitive by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
namespace frwsys.LivelloMeta {

    public static class frwsysLivelloMetaTipoFinestraNomeEntitaBase {
        /// <summary>
        /// These five texts are the only names that the parsing and test methods accept, so
        /// changing one changes which stored text can be read back.
        /// </summary>
        public const string Semplice = "FinestraSemplice";
        public const string DettaglioEntita = "FinestraDettaglioEntita";
        public const string DialogoSemplice = "FSDialogo";
        public const string DialogoEntita = "FDEDialogo";
        public const string Indagine = "FinestraIndagine";

        /// <summary>
        /// Returns null instead of throwing for anything that is not exactly one of the five
        /// values, which lets ToNomeEntitaBase fall back to splitting a combined value.
        /// </summary>
        private static string mToNomeEntitaBase(TipoFinestra tipoFinestra){
            switch (tipoFinestra){
            case TipoFinestra.Semplice:
                return frwsysLivelloMetaTipoFinestraNomeEntitaBase.Semplice;
            case TipoFinestra.DettaglioEntita:
                return frwsysLivelloMetaTipoFinestraNomeEntitaBase.DettaglioEntita;
            case TipoFinestra.DialogoSemplice:
                return frwsysLivelloMetaTipoFinestraNomeEntitaBase.DialogoSemplice;
            case TipoFinestra.DialogoEntita:
                return frwsysLivelloMetaTipoFinestraNomeEntitaBase.DialogoEntita;
            case TipoFinestra.Indagine:
                return frwsysLivelloMetaTipoFinestraNomeEntitaBase.Indagine;
            default:
                return null;
            }
        }

        public static string ToNomeEntitaBase(this TipoFinestra tipoFinestra){
            string retValue=mToNomeEntitaBase(tipoFinestra);
            if(retValue!=null)
                return retValue;
            // Each listed value that shares at least one bit with the input is pushed in array
            // order, so popping yields them in reverse. For Semplice|Indagine, Indagine sits on
            // top and the result is "FinestraIndagine|FinestraSemplice"; parsing it back gives the
            // same value because the parts are OR-ed.
            var pile=new Stack<TipoFinestra>(5);
            foreach (var valoreConvertibile in ValoriConvertibili){
                if((tipoFinestra & valoreConvertibile)!=0)
                    pile.Push(valoreConvertibile);
            }
            // No listed value shares a bit with the input, so there is no name to produce.
            if(pile.Count==0)
                throw new System.InvalidCastException("Tipo "+tipoFinestra.ToString()+" non riconosciuto.");
            var res=new StringBuilder(pile.Count);
            // The first name is appended without a separator, and the loop stops at the first
            // popped value that maps.
            while (pile.Count>0){
                retValue=mToNomeEntitaBase(pile.Pop());
                if(retValue!=null){
                    res.Append(retValue);
                    break;
                }
            }
            // Enumerating a Stack runs from top to bottom without removing items, so the remaining
            // names follow in the same reversed order. Each item is a single listed value, so the
            // recursive call returns at its first lookup.
            foreach (var p in pile){
                retValue=ToNomeEntitaBase(p);
                if(retValue!=null){
                    res.Append("|");
                    res.Append(retValue);
                }
            }
            return res.ToString();
        }

        public static string ToNomeEntitaBase(this TipoFinestra? tipoFinestra){
            if(!tipoFinestra.HasValue)
                return null;
            return ToNomeEntitaBase(tipoFinestra.Value);
        }

        /// <summary>
        /// Compares against the names in declaration order and throws rather than returning a
        /// default, so callers must catch the exception or check first with an Is method.
        /// </summary>
        private static TipoFinestra mToEnum(string value, StringComparison stringComparison){
            if(String.IsNullOrEmpty(value))
                throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore NomeEntitaBase per l'enumerazione TipoFinestra.");
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.Semplice,stringComparison))
                return TipoFinestra.Semplice;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.DettaglioEntita,stringComparison))
                return TipoFinestra.DettaglioEntita;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.DialogoSemplice,stringComparison))
                return TipoFinestra.DialogoSemplice;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.DialogoEntita,stringComparison))
                return TipoFinestra.DialogoEntita;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.Indagine,stringComparison))
                return TipoFinestra.Indagine;
            throw new System.InvalidCastException("il valore "+value+" non è un valore di NomeEntitaBase valido per l'enumerazione TipoFinestra.");
        }

        private static bool mIs(string value, StringComparison stringComparison){
            if(String.IsNullOrEmpty(value))
                return false;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.Semplice,stringComparison))
                return true;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.DettaglioEntita,stringComparison))
                return true;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.DialogoSemplice,stringComparison))
                return true;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.DialogoEntita,stringComparison))
                return true;
            if(String.Equals(value,frwsysLivelloMetaTipoFinestraNomeEntitaBase.Indagine,stringComparison))
                return true;
            return false;
        }

        public static TipoFinestra ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBase(this string value){
            return frwsysLivelloMetaTipoFinestraNomeEntitaBase.ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBase(value, StringComparison.Ordinal);
        }

        public static TipoFinestra ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBase(this string value, StringComparison stringComparison){
            // Text without a '|' goes straight to the single-name lookup, which also rejects null
            // and empty text.
            if(!String.IsNullOrEmpty(value)&&value.Contains("|")){
                TipoFinestra? retValue=null;
                // An empty part, as in "FSDialogo|" or "A||B", fails the lookup, and the whole
                // value is rejected with the inner exception attached.
                foreach (var s in value.Split('|')){
                    TipoFinestra? current;
                    try{
                        current=mToEnum(s, stringComparison);
                    }catch(Exception ex){
                        throw new System.InvalidCastException("il valore di enumerazione "+value+" contiene il valore "+s+" che non corrispone ad un NomeEntitaBase valido per l'enumerazione TipoFinestra.",ex);
                    }
                    if(retValue==null){
                        retValue=current;
                    }else{
                        retValue |= current;
                    }
                }
                // Split always yields at least one part, and each part either sets retValue or
                // throws, so Value is never read while null.
                return retValue.Value;
            }
            return mToEnum(value, stringComparison);
        }

        public static TipoFinestra? ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBaseNullable(this string value){
            return frwsysLivelloMetaTipoFinestraNomeEntitaBase.ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBaseNullable(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Null or empty text yields null here, whereas the non-nullable conversion throws for it.
        /// </summary>
        public static TipoFinestra? ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBaseNullable(this string value, StringComparison stringComparison){
            if(String.IsNullOrEmpty(value))
                return null;
            return ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBase(value, stringComparison);
        }

        public static bool IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(this string value){
            return frwsysLivelloMetaTipoFinestraNomeEntitaBase.IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(value, StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(this string value, StringComparison stringComparison){
            if(String.IsNullOrEmpty(value))
                return false;
            // Every part must be a known name, so one unknown or empty part makes the whole text
            // invalid.
            if(value.Contains('|')){
                foreach (var s in value.Split('|'))
                    if(!mIs(s, stringComparison))
                        return false;
                return true;
            }
            return mIs(value, stringComparison);
        }

        public static bool IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(this string value, TipoFinestra tipoFinestra){
            return frwsysLivelloMetaTipoFinestraNomeEntitaBase.IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(value, tipoFinestra, StringComparison.Ordinal);
        }

        public static bool IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(this string value, TipoFinestra tipoFinestra, StringComparison stringComparison){
            if(String.IsNullOrEmpty(value))
                return false;
            // Combined text is compared by value after parsing, so the order of the names does not
            // matter: "FDEDialogo|FSDialogo" matches DialogoSemplice|DialogoEntita either way
            // round. Text that cannot be parsed counts as no match.
            if(value.Contains('|')){
                TipoFinestra converted;
                try{
                    converted=value.ToEnumFromfrwsysLivelloMetaTipoFinestraNomeEntitaBase(stringComparison);
                }catch{
                    return false;
                }
                return converted==tipoFinestra;
            }
            // Single-name text is compared with the name generated from tipoFinestra. If
            // tipoFinestra shares no bit with any listed value, ToNomeEntitaBase throws
            // InvalidCastException, and that exception is not caught here.
            return String.Equals(value,tipoFinestra.ToNomeEntitaBase(),stringComparison);
        }

        /// <summary>
        /// The order of this array sets the order of names in combined output, and only these
        /// values are considered when splitting a combined TipoFinestra.
        /// </summary>
        public static TipoFinestra[] ValoriConvertibili=new[]{TipoFinestra.Semplice, TipoFinestra.DettaglioEntita, TipoFinestra.DialogoSemplice, TipoFinestra.DialogoEntita, TipoFinestra.Indagine};
        /// <summary>
        /// Holds the same names as the constants above, lined up by index with ValoriConvertibili.
        /// </summary>
        public static string[] NomeEntitaBase=new[]{ "FinestraSemplice", "FinestraDettaglioEntita", "FSDialogo", "FDEDialogo", "FinestraIndagine" };
    }
}
