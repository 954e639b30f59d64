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
    /// Extension methods that turn TipoMetadati values into names and back, including '|'-joined
    /// names for values combining several members.
    /// </summary>
    public static class frwsysLivelloMetaTipoMetadatiNome
    {

        #region Constants

        /// <summary>
        /// Each name text equals the member's own identifier; mToEnum and mIs compare input against
        /// these four.
        /// </summary>
        public const string MetaFUI = "MetaFUI";

        public const string MetaBOData = "MetaBOData";

        public const string MetaBO = "MetaBO";

        public const string MetaData = "MetaData";
        #endregion

        #region Nome array
        /// <summary>
        /// Order matters: ToNome pushes matches in this order and pops them in reverse.
        /// </summary>
        public static TipoMetadati[] ValoriConvertibili = new TipoMetadati[] {
            TipoMetadati.MetaFUI,
            TipoMetadati.MetaBOData,
            TipoMetadati.MetaBO,
            TipoMetadati.MetaData
        };

        /// <summary>
        /// Index-aligned with ValoriConvertibili: entry i is the name of ValoriConvertibili[i].
        /// </summary>
        public static string[] Nome = new string[] {
            "MetaFUI",
            "MetaBOData",
            "MetaBO",
            "MetaData"
        };
        #endregion

        #region ToNome

        /// <summary>
        /// The four members return their names; any other value returns null, which sends ToNome to
        /// the decomposition path. No case throws here.
        /// </summary>
        private static string mToNome(TipoMetadati tipoMetadati)
        {
            switch (tipoMetadati) {
                case TipoMetadati.MetaFUI:
                    
                    return MetaFUI;
                    
                case TipoMetadati.MetaBOData:
                    
                    return MetaBOData;
                    
                case TipoMetadati.MetaBO:
                    
                    return MetaBO;
                    
                case TipoMetadati.MetaData:
                    
                    return MetaData;
                    
                default:
                    
                    return null;
                    
            }
        }

        /// <summary>
        /// Converts a value to its name. A value that matches no member is split into the members
        /// whose bitwise AND with it is non-zero, and their names are joined with '|'.
        /// </summary>
        public static string ToNome(this TipoMetadati tipoMetadati)
        {
            string retVal = mToNome(tipoMetadati);
            
            if (!(retVal == null))
            {
                return retVal;
            }
            
            Stack<TipoMetadati> items = new Stack<TipoMetadati>(4);
            
            foreach (TipoMetadati item in ValoriConvertibili)
            {
                if (((tipoMetadati & item)  
                            != 0))
                {
                    items.Push(item);
                }
            }
            
            // If no member overlaps the input, the value has no name and the conversion fails.
            if ((items.Count == 0))
            {
                throw new InvalidCastException(("Tipo "
                                + (tipoMetadati + " non riconosciuto.")));
            }
            
            StringBuilder value = new StringBuilder(items.Count);
            
            // All four members have names, so the first pop always yields one and the loop ends
            // after that single pop.
            while ((items.Count > 0))
            {
                retVal = mToNome(items.Pop());
                
                if (!(retVal == null))
                {
                    value.Append(retVal);
                    
                    break;
                }
            }
            
            // The rest follow in pop order. For example, a value matching no member whose AND is
            // non-zero only with MetaFUI and MetaBO pushes MetaFUI then MetaBO, giving
            // "MetaBO|MetaFUI".
            foreach (TipoMetadati item in items)
            {
                // The item is a listed member, so mToNome answers this call directly without
                // recursing further.
                retVal = ToNome(item);
                
                if (!(retVal == null))
                {
                    value.Append("|");
                    
                    value.Append(retVal);
                }
            }
            
            return value.ToString();
        }

        /// <summary>
        /// Null maps to null; anything else uses the non-nullable conversion.
        /// </summary>
        public static string ToNome(
            this TipoMetadati? tipoMetadati)
        {
            if (!tipoMetadati.HasValue)
            {
                return null;
            }
            
            return ToNome(tipoMetadati.Value);
        }
        #endregion

        #region ToEnumFromNome

        /// <summary>
        /// Parses one name containing no '|'. Null, empty or unknown text throws
        /// InvalidCastException.
        /// </summary>
        private static TipoMetadati mToEnum(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l\'enumerazione TipoMetadati.");
            }
            
            if (string.Equals(value, MetaFUI, stringComparison))
            {
                return TipoMetadati.MetaFUI;
            }
            
            if (string.Equals(value, MetaBOData, stringComparison))
            {
                return TipoMetadati.MetaBOData;
            }
            
            if (string.Equals(value, MetaBO, stringComparison))
            {
                return TipoMetadati.MetaBO;
            }
            
            if (string.Equals(value, MetaData, stringComparison))
            {
                return TipoMetadati.MetaData;
            }
            
            throw new System.InvalidCastException(("il valore "
                            + (value + " non è un valore di Nome valido per l\'enumerazione TipoMetadati.")));
        }

        /// <summary>
        /// Same matching as mToEnum, returned as a bool instead of an exception.
        /// </summary>
        private static bool mIs(string value, StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            
            if (string.Equals(value, MetaFUI, stringComparison))
            {
                return true;
            }
            
            if (string.Equals(value, MetaBOData, stringComparison))
            {
                return true;
            }
            
            if (string.Equals(value, MetaBO, stringComparison))
            {
                return true;
            }
            
            if (string.Equals(value, MetaData, stringComparison))
            {
                return true;
            }
            
            return false;
        }

        /// <summary>
        /// Ordinal default, so "metafui" is rejected.
        /// </summary>
        public static TipoMetadati ToEnumFromfrwsysLivelloMetaTipoMetadatiNome(
            this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoMetadatiNome(value, StringComparison.Ordinal);
        }

        public static TipoMetadati ToEnumFromfrwsysLivelloMetaTipoMetadatiNome(
            this string value, 
            StringComparison stringComparison)
        {
            // Text without '|', including null or empty, goes to mToEnum and gets its exception
            // there.
            if (string.IsNullOrEmpty(value)
                        || !value.Contains("|"))
            {
                return mToEnum(value, stringComparison);
            }
            
            // Split yields at least two parts here, so retVal is always set before .Value is read.
            string[] values = value.Split('|');
            
            TipoMetadati? retVal = null;
            
            TipoMetadati? retVal2 = null;
            
            foreach (string item in values)
            {
                try
                {
                    retVal2 = mToEnum(item, stringComparison);
                }
                catch (Exception ex)
                {
                    // A bad or empty part, as in "MetaBO|", is rethrown with the whole string and
                    // the part in the message and the cause as the inner exception.
                    throw new InvalidCastException(("il valore di enumerazione "
                                    + (value + (" contiene il valore "
                                    + (item + " che non corrispone ad un Nome valido per l\'enumerazione TipoMetadati.")))), ex);
                }
                
                if (!(retVal.HasValue))
                {
                    retVal = retVal2;
                }
                else
                {
                    TipoMetadati? a = retVal;
                    
                    TipoMetadati? b = retVal2;

                    // Both operands hold values here, so this is a plain OR. "MetaFUI|MetaData"
                    // becomes MetaFUI | MetaData, in either order.
                    TipoMetadati? retVal3 =
                            !(a.HasValue && b.HasValue)
                            ? null 
                            : (TipoMetadati?)((TipoMetadati)(a.GetValueOrDefault() | b.GetValueOrDefault()));
                    
                    retVal = retVal3;
                }
            }
            
            return retVal.Value;
        }

        public static System.Nullable<TipoMetadati> ToEnumFromfrwsysLivelloMetaTipoMetadatiNomeNullable(
            this string value)
        {
            return ToEnumFromfrwsysLivelloMetaTipoMetadatiNomeNullable(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// Only null or empty text returns null; other invalid text still throws.
        /// </summary>
        public static System.Nullable<TipoMetadati> ToEnumFromfrwsysLivelloMetaTipoMetadatiNomeNullable(
            this string value, 
            StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return null;
            }
            
            return ToEnumFromfrwsysLivelloMetaTipoMetadatiNome(value, stringComparison);
        }
        #endregion

        #region IsNome

        public static bool IsfrwsysLivelloMetaTipoMetadatiNome(
            this string value)
        {
            return IsfrwsysLivelloMetaTipoMetadatiNome(value, StringComparison.Ordinal);
        }

        /// <summary>
        /// True only when the text, or every '|'-separated part, is one of the four names; an empty
        /// part gives false.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoMetadatiNome(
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

        public static bool IsfrwsysLivelloMetaTipoMetadatiNome(
            this string value, 
            TipoMetadati tipoMetadati)
        {
            return IsfrwsysLivelloMetaTipoMetadatiNome(value, tipoMetadati, StringComparison.Ordinal);
        }

        /// <summary>
        /// Checks whether the text denotes exactly the value tipoMetadati.
        /// </summary>
        public static bool IsfrwsysLivelloMetaTipoMetadatiNome(
            this string value, 
            TipoMetadati tipoMetadati, 
            StringComparison stringComparison)
        {
            if (string.IsNullOrEmpty(value))
            {
                return false;
            }
            
            if (!value.Contains("|"))
            {
                // This call is outside the try, so an InvalidCastException from ToNome for a value
                // with no overlapping member reaches the caller.
                return string.Equals(value, ToNome(tipoMetadati), stringComparison);
            }
            
            // Piped text is parsed to one ORed value and must equal tipoMetadati; parse failures
            // return false.
            try
            {
                TipoMetadati en = ToEnumFromfrwsysLivelloMetaTipoMetadatiNome(value, stringComparison);
                
                return (en == tipoMetadati);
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
