//------------------------------------------------------------------------------
// <auto-generata>
//     Il codice è stato generato da uno strumento.
//     Versione runtime:4.0.30319.42000
//
//     Le modifiche apportate a questo file potrebbero causare un comportamento non corretto e andranno perse se
//     il codice viene rigenerato.
// </auto-generata>
//------------------------------------------------------------------------------

using System;

namespace frwsys {
	
	    /// <summary>
        /// Enumerazione di tipo SeparatoreSQLTitoloScript.
        /// </summary>
        public static class frwsysTipoSeparatoreSQLTitoloScript {
	        /// <summary>
            /// Corrisponde a GO.
            /// </summary>
            public const string GO = "\r\nGO";
            /// <summary>
            /// Corrisponde a ;.
            /// </summary>
            public const string PUNTOVIRGOLA = ";";
            /// <summary>
            /// Corrisponde a GOADVANCED.
            /// </summary>
            public const string GOADVANCED = "\r\n!--GO--!";
            /// <summary>
            /// Corrisponde a VUOTO.
            /// </summary>
            public const string VUOTO = "\r\n";
        		/// <summary>
        		/// Each case returns the constant for a single value. Unmapped values return null
        		/// so the caller can try a combination.
        		/// </summary>
        		private static string mToTitoloScript(TipoSeparatoreSQL tipoSeparatoreSQL)
		        {
			        switch(tipoSeparatoreSQL)
			        {
				        case TipoSeparatoreSQL.GO:
					        return GO;
				        case TipoSeparatoreSQL.PUNTOVIRGOLA:
					        return PUNTOVIRGOLA;
				        case TipoSeparatoreSQL.GOADVANCED:
					        return GOADVANCED;
				        case TipoSeparatoreSQL.VUOTO:
					        return VUOTO;
				        default:
					        return null;
			        }
		        }
        		    /// <summary>
		    /// Converte un valore di enumerazione nel valore corrispondente.
		    /// </summary>
		    /// <param name="tipoSeparatoreSQL">Il valore di enumerazione.</param>  
		    /// <returns>Il valore stringa corrispondente.</returns> 
		    public static string ToTitoloScript(this TipoSeparatoreSQL tipoSeparatoreSQL)
		    {
			    // A direct mapping is used as is. Only null leads to the composite handling below.
			    string _check = mToTitoloScript(tipoSeparatoreSQL);
			    if (_check != null)  return _check;
			
			    // Reached only when the value has no single mapping, which treats it as a
			    // combination of flags. The candidates are pushed in ValoriConvertibili order, so
			    // they are popped in reverse, with the last entry of the array first.
			    System.Collections.Generic.Stack<TipoSeparatoreSQL> _valoriValidi = new System.Collections.Generic.Stack<TipoSeparatoreSQL>(4);
				foreach(TipoSeparatoreSQL _valoreConvertibile in ValoriConvertibili)
					if ((tipoSeparatoreSQL & _valoreConvertibile) != 0)
						_valoriValidi.Push(_valoreConvertibile);
				
				// This throws InvalidCastException and never returns null, so callers get an
				// exception for values that cannot be converted.
				if (_valoriValidi.Count == 0)
						throw new System.InvalidCastException("Tipo " + tipoSeparatoreSQL.ToString() + " non riconosciuto.");
				
				// The capacity is only a starting size for the StringBuilder. The texts are longer
				// than one character each, and the builder grows as needed.
				System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder(_valoriValidi.Count);
				{
					// The first candidate popped that has its own text starts the result with no
					// leading bar. This loop stops at the first match, and only the entries still
					// on the stack are joined after it.
					while(_valoriValidi.Count > 0)
						if ((_check = mToTitoloScript(_valoriValidi.Pop())) != null) {
							_stringBuilder.Append(_check);
							break;
						}
				
					string _checkItem;
					// Enumerating a Stack goes from top to bottom, so the remaining items are
					// appended in reverse array order. Each one is preceded by "|", the same
					// separator the parse methods split on. For example, a first text ";" and a
					// remaining "\r\nGO" give ";|\r\nGO".
					foreach(TipoSeparatoreSQL _valoreConvertibile in _valoriValidi) 
						if ((_checkItem = ToTitoloScript(_valoreConvertibile)) != null)
						{
							_stringBuilder.Append("|");
							_stringBuilder.Append(_checkItem);
						}

					return _stringBuilder.ToString();
				}
		    }
		    /// <summary>
		    /// Converte un valore di enumerazione nel valore corrispondente.
		    /// </summary>
		    /// <param name="tipoSeparatoreSQL">Il valore di enumerazione.</param>  
		    /// <returns>Il valore stringa corrispondente.</returns>
		    public static string ToTitoloScript(this TipoSeparatoreSQL? tipoSeparatoreSQL)
		    {
			       // A missing value maps to null instead of throwing, and a present value follows
			       // the same rules as the non-nullable overload.
			       if (!tipoSeparatoreSQL.HasValue) 
                        return null; 
                        
                    return tipoSeparatoreSQL.Value.ToTitoloScript();
		    }
		    
		        		/// <summary>
		        		/// Returns the enum for exactly one script text and throws
		        		/// InvalidCastException for anything else.
		        		/// </summary>
		        		private static TipoSeparatoreSQL mToEnum(string value, System.StringComparison stringComparison)
		{
			// A null or empty value has no mapping and throws here. The Nullable variants catch
			// this case earlier and return null instead.
			if (string.IsNullOrEmpty(value)) throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore TitoloScript per l'enumerazione TipoSeparatoreSQL.");
            // Comparison is against the whole text, with no trimming. The leading "\r\n" in GO,
            // GOADVANCED and VUOTO must be present in the input for a match.
            if (string.Equals(value, GO, stringComparison))
				return TipoSeparatoreSQL.GO;
			if (string.Equals(value, PUNTOVIRGOLA, stringComparison))
				return TipoSeparatoreSQL.PUNTOVIRGOLA;
			if (string.Equals(value, GOADVANCED, stringComparison))
				return TipoSeparatoreSQL.GOADVANCED;
			if (string.Equals(value, VUOTO, stringComparison))
				return TipoSeparatoreSQL.VUOTO;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di TitoloScript valido per l'enumerazione TipoSeparatoreSQL.");
		}

		/// <summary>
		/// This method mirrors mToEnum but returns false instead of throwing. Null or empty input
		/// is never valid.
		/// </summary>
		private static bool mIs(string value, System.StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value)) return false;
			if (string.Equals(value, GO, stringComparison))
				return true;
			if (string.Equals(value, PUNTOVIRGOLA, stringComparison))
				return true;
			if (string.Equals(value, GOADVANCED, stringComparison))
				return true;
			if (string.Equals(value, VUOTO, stringComparison))
				return true;
			return false;
		}
		/// <summary>
		/// Converte il valore di TitoloScript nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloScript.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>

		public static TipoSeparatoreSQL ToEnumFromfrwsysTipoSeparatoreSQLTitoloScript(this string value)
		{
			// The default comparison is Ordinal, which is case-sensitive and culture-independent.
			return value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloScript(System.StringComparison.Ordinal);
		}
        /// <summary>
		/// Converte il valore di TitoloScript nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloScript.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static TipoSeparatoreSQL ToEnumFromfrwsysTipoSeparatoreSQLTitoloScript(this string value, System.StringComparison stringComparison)
		{
			// A bar marks several values joined together. Each piece must match on its own, and
			// the pieces are combined with bitwise OR. Null, empty or bar-free input goes straight
			// to mToEnum, which throws on null or empty.
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                // Split keeps empty pieces, so "GO|" or "a||b" produces an empty item. mToEnum
                // rejects it, and the error below is raised with the whole input in its message.
                var values = value.Split('|');
                Nullable<TipoSeparatoreSQL> _result = null, _check;
                foreach(string val in values)
                {
                    // Any failure on a piece is wrapped so that the message names both the full
                    // input and the offending piece. The original exception is kept as the inner
                    // exception.
                    try { _check = mToEnum(val, stringComparison); }
                    catch(Exception ex) { throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + val + " che non corrispone ad un TitoloScript valido per l'enumerazione TipoSeparatoreSQL.", ex); }
                    // The first piece seeds the result and later pieces are ORed in. Because the
                    // input contains a bar, there are always at least two pieces, and every one
                    // either assigns a value or throws, so _result always has a value at the
                    // return.
                    if (!_result.HasValue) _result = _check; else _result = _result | _check;
                }
                return _result.Value;
            }
            // Single texts are matched exactly, and null or empty input throws.
            return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Converte il valore di TitoloScript nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloScript.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static Nullable<TipoSeparatoreSQL> ToEnumFromfrwsysTipoSeparatoreSQLTitoloScriptNullable(this string value)
		{
			return value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloScriptNullable(System.StringComparison.Ordinal);
		}
		/// <summary>
		/// Converte il valore di TitoloScript nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloScript.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static Nullable<TipoSeparatoreSQL> ToEnumFromfrwsysTipoSeparatoreSQLTitoloScriptNullable(this string value, System.StringComparison stringComparison)
		{
			// Null or empty input gives null rather than an exception. Any other text that does
			// not match still throws through the non-nullable method.
			if (string.IsNullOrEmpty(value)) return null;
			return value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloScript(stringComparison);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloScript.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <returns>true se il valore è corretto (case-sensitive)</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloScript(this string value)
		{
			// The default comparison is Ordinal, so the check is exact and case-sensitive.
			return value.IsfrwsysTipoSeparatoreSQLTitoloScript(System.StringComparison.Ordinal);
		}
        /// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloScript.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>true se il valore stringa corrisponde al tipo dell'enumerazione.</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloScript(this string value, System.StringComparison stringComparison)
		{
			// For a composite value, every piece must be a valid form, and a single empty piece
			// makes the result false. Unlike the parse methods, nothing here throws.
			if (string.IsNullOrEmpty(value)) return false;
            if (value.Contains("|"))
            {
                var values = value.Split('|');
                bool _result = true;
                foreach(string val in values) 
                    if (!mIs(val, stringComparison))
                        return false;
                return _result; 
            }
            return mIs(value, stringComparison);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloScript per il tipo espresso in tipoSeparatoreSQL.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="tipoSeparatoreSQL">Valore di enumerazione da verificare con la stringa.</param>
		/// <returns>true se il valore è corretto, false in tutti gli altri casi.</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloScript(this string value, TipoSeparatoreSQL tipoSeparatoreSQL)
		{
			// The default comparison is Ordinal. A composite value is compared after parsing, and
			// a single value is compared as text.
			return value.IsfrwsysTipoSeparatoreSQLTitoloScript(tipoSeparatoreSQL, System.StringComparison.Ordinal);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloScript per il tipo espresso in tipoSeparatoreSQL.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="tipoSeparatoreSQL">Valore di enumerazione da verificare con la stringa.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>  
		/// <returns>true se il valore è corretto per quel determinato valore di enumerazione, false in tutti gli altri casi.</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloScript(this string value, TipoSeparatoreSQL tipoSeparatoreSQL, System.StringComparison stringComparison)
		{
		    if (string.IsNullOrEmpty(value)) return false;
            // A composite value is parsed and compared by combined enum value, so the order of the
            // pieces does not matter. A parse failure is turned into false.
            if (value.Contains("|"))
            {
                TipoSeparatoreSQL _result;
                try { _result = value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloScript(stringComparison); }
                catch { return false; }
                return _result == tipoSeparatoreSQL;
            }
            // A single value is compared with the text that ToTitoloScript produces. Any exception
            // from that call is not caught here.
            return string.Equals(value, tipoSeparatoreSQL.ToTitoloScript(), stringComparison);
		}
        /// <summary>Array di possibili valori di enumerazione.</summary>			

		public static TipoSeparatoreSQL[] ValoriConvertibili = { TipoSeparatoreSQL.GO, TipoSeparatoreSQL.PUNTOVIRGOLA, TipoSeparatoreSQL.GOADVANCED, TipoSeparatoreSQL.VUOTO };
		/// <summary>Array di possibili valori stringa nella stessa posizione ValoriConvertibili.</summary>

		public static string[] TitoloScript = { "\r\nGO", ";", "\r\n!--GO--!", "\r\n" };
		}

		
		    /// <summary>
        /// Enumerazione di tipo SeparatoreSQLTitoloMySQL.
        /// </summary>
        public static class frwsysTipoSeparatoreSQLTitoloMySQL {
	        /// <summary>
            /// Corrisponde a GO.
            /// </summary>
            public const string GO = null;
            /// <summary>
            /// Corrisponde a ;.
            /// </summary>
            public const string PUNTOVIRGOLA = ";";
            /// <summary>
            /// Corrisponde a GOADVANCED.
            /// </summary>
            public const string GOADVANCED = "!--GO--!";
            /// <summary>
            /// Corrisponde a VUOTO.
            /// </summary>
            public const string VUOTO = " ";
        		/// <summary>
        		/// In this class GO has no text of its own, and its constant is null. Asking for it
        		/// throws rather than returning null, so the composite fallback is never reached
        		/// for GO.
        		/// </summary>
        		private static string mToTitoloMySQL(TipoSeparatoreSQL tipoSeparatoreSQL)
		        {
			        switch(tipoSeparatoreSQL)
			        {
				        case TipoSeparatoreSQL.GO:
					        // This throw also fires inside the composite loops whenever a
					        // candidate is GO. It is not turned into a skip.
					        throw new System.InvalidCastException("Il valore " + tipoSeparatoreSQL.ToString() + " non possiede una propria conversione TitoloMySQL.");
				        case TipoSeparatoreSQL.PUNTOVIRGOLA:
					        return PUNTOVIRGOLA;
				        case TipoSeparatoreSQL.GOADVANCED:
					        return GOADVANCED;
				        case TipoSeparatoreSQL.VUOTO:
					        return VUOTO;
				        default:
					        return null;
			        }
		        }
        		    /// <summary>
		    /// Converte un valore di enumerazione nel valore corrispondente.
		    /// </summary>
		    /// <param name="tipoSeparatoreSQL">Il valore di enumerazione.</param>  
		    /// <returns>Il valore stringa corrispondente.</returns> 
		    public static string ToTitoloMySQL(this TipoSeparatoreSQL tipoSeparatoreSQL)
		    {
			    string _check = mToTitoloMySQL(tipoSeparatoreSQL);
			    if (_check != null)  return _check;
			
			    System.Collections.Generic.Stack<TipoSeparatoreSQL> _valoriValidi = new System.Collections.Generic.Stack<TipoSeparatoreSQL>(4);
				// This uses the MySQL array, which has no GO entry, so GO is never pushed as a
				// candidate here.
				foreach(TipoSeparatoreSQL _valoreConvertibile in ValoriConvertibili)
					if ((tipoSeparatoreSQL & _valoreConvertibile) != 0)
						_valoriValidi.Push(_valoreConvertibile);
				
				if (_valoriValidi.Count == 0)
						throw new System.InvalidCastException("Tipo " + tipoSeparatoreSQL.ToString() + " non riconosciuto.");
				
				System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder(_valoriValidi.Count);
				{
					while(_valoriValidi.Count > 0)
						if ((_check = mToTitoloMySQL(_valoriValidi.Pop())) != null) {
							_stringBuilder.Append(_check);
							break;
						}
				
					string _checkItem;
					foreach(TipoSeparatoreSQL _valoreConvertibile in _valoriValidi) 
						if ((_checkItem = ToTitoloMySQL(_valoreConvertibile)) != null)
						{
							_stringBuilder.Append("|");
							_stringBuilder.Append(_checkItem);
						}

					return _stringBuilder.ToString();
				}
		    }
		    /// <summary>
		    /// Converte un valore di enumerazione nel valore corrispondente.
		    /// </summary>
		    /// <param name="tipoSeparatoreSQL">Il valore di enumerazione.</param>  
		    /// <returns>Il valore stringa corrispondente.</returns>
		    public static string ToTitoloMySQL(this TipoSeparatoreSQL? tipoSeparatoreSQL)
		    {
			       if (!tipoSeparatoreSQL.HasValue) 
                        return null; 
                        
                    return tipoSeparatoreSQL.Value.ToTitoloMySQL();
		    }
		    
		        		/// <summary>
		        		/// There is no GO comparison in this method, so no text ever parses back to
		        		/// GO in MySQL form. Any such input ends in InvalidCastException.
		        		/// </summary>
		        		private static TipoSeparatoreSQL mToEnum(string value, System.StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value)) throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore TitoloMySQL per l'enumerazione TipoSeparatoreSQL.");
            if (string.Equals(value, PUNTOVIRGOLA, stringComparison))
				return TipoSeparatoreSQL.PUNTOVIRGOLA;
			if (string.Equals(value, GOADVANCED, stringComparison))
				return TipoSeparatoreSQL.GOADVANCED;
			// VUOTO is a single space here. An input of " " parses, but "" is rejected by the
			// check at the top of the method.
			if (string.Equals(value, VUOTO, stringComparison))
				return TipoSeparatoreSQL.VUOTO;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di TitoloMySQL valido per l'enumerazione TipoSeparatoreSQL.");
		}

		/// <summary>
		/// This method mirrors mToEnum. It accepts exactly the three MySQL texts and reports false
		/// where mToEnum would throw.
		/// </summary>
		private static bool mIs(string value, System.StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value)) return false;
			if (string.Equals(value, PUNTOVIRGOLA, stringComparison))
				return true;
			if (string.Equals(value, GOADVANCED, stringComparison))
				return true;
			if (string.Equals(value, VUOTO, stringComparison))
				return true;
			return false;
		}
		/// <summary>
		/// Converte il valore di TitoloMySQL nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloMySQL.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>

		public static TipoSeparatoreSQL ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQL(this string value)
		{
			return value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQL(System.StringComparison.Ordinal);
		}
        /// <summary>
		/// Converte il valore di TitoloMySQL nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloMySQL.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static TipoSeparatoreSQL ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQL(this string value, System.StringComparison stringComparison)
		{
			// The rules match the script form: the pieces are split on the bar, each piece must be
			// valid, and the results are combined with bitwise OR. Empty pieces make the whole
			// parse throw.
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                var values = value.Split('|');
                Nullable<TipoSeparatoreSQL> _result = null, _check;
                foreach(string val in values)
                {
                    try { _check = mToEnum(val, stringComparison); }
                    catch(Exception ex) { throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + val + " che non corrispone ad un TitoloMySQL valido per l'enumerazione TipoSeparatoreSQL.", ex); }
                    // Seeded by the first piece and then ORed. As in the script form, _result
                    // always has a value once the loop ends.
                    if (!_result.HasValue) _result = _check; else _result = _result | _check;
                }
                return _result.Value;
            }
            // Single texts are matched exactly, and null or empty input throws.
            return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Converte il valore di TitoloMySQL nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloMySQL.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static Nullable<TipoSeparatoreSQL> ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQLNullable(this string value)
		{
			return value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQLNullable(System.StringComparison.Ordinal);
		}
		/// <summary>
		/// Converte il valore di TitoloMySQL nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore TitoloMySQL.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static Nullable<TipoSeparatoreSQL> ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQLNullable(this string value, System.StringComparison stringComparison)
		{
			// Null or empty input gives null, while an unknown or GO-like text throws.
			if (string.IsNullOrEmpty(value)) return null;
			return value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQL(stringComparison);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloMySQL.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <returns>true se il valore è corretto (case-sensitive)</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloMySQL(this string value)
		{
			return value.IsfrwsysTipoSeparatoreSQLTitoloMySQL(System.StringComparison.Ordinal);
		}
        /// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloMySQL.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>true se il valore stringa corrisponde al tipo dell'enumerazione.</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloMySQL(this string value, System.StringComparison stringComparison)
		{
			// For a composite value, all pieces must be MySQL forms. Empty pieces, or text that
			// corresponds to GO, give false.
			if (string.IsNullOrEmpty(value)) return false;
            if (value.Contains("|"))
            {
                var values = value.Split('|');
                bool _result = true;
                foreach(string val in values) 
                    if (!mIs(val, stringComparison))
                        return false;
                return _result; 
            }
            return mIs(value, stringComparison);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloMySQL per il tipo espresso in tipoSeparatoreSQL.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="tipoSeparatoreSQL">Valore di enumerazione da verificare con la stringa.</param>
		/// <returns>true se il valore è corretto, false in tutti gli altri casi.</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloMySQL(this string value, TipoSeparatoreSQL tipoSeparatoreSQL)
		{
			return value.IsfrwsysTipoSeparatoreSQLTitoloMySQL(tipoSeparatoreSQL, System.StringComparison.Ordinal);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoSeparatoreSQLTitoloMySQL per il tipo espresso in tipoSeparatoreSQL.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="tipoSeparatoreSQL">Valore di enumerazione da verificare con la stringa.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>  
		/// <returns>true se il valore è corretto per quel determinato valore di enumerazione, false in tutti gli altri casi.</returns>
		public static bool IsfrwsysTipoSeparatoreSQLTitoloMySQL(this string value, TipoSeparatoreSQL tipoSeparatoreSQL, System.StringComparison stringComparison)
		{
		    if (string.IsNullOrEmpty(value)) return false;
            // A composite value is parsed and then compared by enum value, with any parse failure
            // reported as false.
            if (value.Contains("|"))
            {
                TipoSeparatoreSQL _result;
                try { _result = value.ToEnumFromfrwsysTipoSeparatoreSQLTitoloMySQL(stringComparison); }
                catch { return false; }
                return _result == tipoSeparatoreSQL;
            }
            // If tipoSeparatoreSQL is GO, ToTitoloMySQL throws here. The exception reaches the
            // caller instead of producing false.
            return string.Equals(value, tipoSeparatoreSQL.ToTitoloMySQL(), stringComparison);
		}
        /// <summary>Array di possibili valori di enumerazione.</summary>			

		public static TipoSeparatoreSQL[] ValoriConvertibili = { TipoSeparatoreSQL.PUNTOVIRGOLA, TipoSeparatoreSQL.GOADVANCED, TipoSeparatoreSQL.VUOTO };
		/// <summary>Array di possibili valori stringa nella stessa posizione ValoriConvertibili.</summary>

		public static string[] TitoloMySQL = { ";", "!--GO--!", " " };
		}

		
		    /// <summary>
        /// Enumerazione di tipo TipoFile.
        /// </summary>
        public static class frwsysTipoFileNome {
	        /// <summary>
            /// Corrisponde a xml.
            /// </summary>
            public const string XML = "XML";
            /// <summary>
            /// Corrisponde a cs.
            /// </summary>
            public const string CS = "CS";
            /// <summary>
            /// Corrisponde a Designer.cs.
            /// </summary>
            public const string CSDESIGNER = "CSDESIGNER";
            /// <summary>
            /// Corrisponde a resx.
            /// </summary>
            public const string RESX = "RESX";
            /// <summary>
            /// Corrisponde a resx meta.
            /// </summary>
            public const string RESXMETA = "RESXMETA";
            /// <summary>
            /// Corrisponde a project.
            /// </summary>
            public const string PROJECT = "PROJECT";
            /// <summary>
            /// Corrisponde a solution.
            /// </summary>
            public const string SOLUTION = "SOLUTION";
            /// <summary>
            /// Corrisponde a Risorse.
            /// </summary>
            public const string RISORSE = "RISORSE";
        		/// <summary>
        		/// This gives the one-to-one mapping for the file kinds. An unmapped value returns
        		/// null, which sends ToNome down the composite path.
        		/// </summary>
        		private static string mToNome(TipoFile tipoFile)
		        {
			        switch(tipoFile)
			        {
				        case TipoFile.XML:
					        return XML;
				        case TipoFile.CS:
					        return CS;
				        case TipoFile.CSDESIGNER:
					        return CSDESIGNER;
				        case TipoFile.RESX:
					        return RESX;
				        case TipoFile.RESXMETA:
					        return RESXMETA;
				        case TipoFile.PROJECT:
					        return PROJECT;
				        case TipoFile.SOLUTION:
					        return SOLUTION;
				        case TipoFile.RISORSE:
					        return RISORSE;
				        default:
					        return null;
			        }
		        }
        		    /// <summary>
		    /// Converte un valore di enumerazione nel valore corrispondente.
		    /// </summary>
		    /// <param name="tipoFile">Il valore di enumerazione.</param>  
		    /// <returns>Il valore stringa corrispondente.</returns> 
		    public static string ToNome(this TipoFile tipoFile)
		    {
			    string _check = mToNome(tipoFile);
			    if (_check != null)  return _check;
			
			    // There are eight candidates, matching ValoriConvertibili, and they are popped in
			    // reverse order. The result starts with the last matching entry and continues with
			    // the rest joined by "|".
			    System.Collections.Generic.Stack<TipoFile> _valoriValidi = new System.Collections.Generic.Stack<TipoFile>(8);
				foreach(TipoFile _valoreConvertibile in ValoriConvertibili)
					if ((tipoFile & _valoreConvertibile) != 0)
						_valoriValidi.Push(_valoreConvertibile);
				
				if (_valoriValidi.Count == 0)
						throw new System.InvalidCastException("Tipo " + tipoFile.ToString() + " non riconosciuto.");
				
				System.Text.StringBuilder _stringBuilder = new System.Text.StringBuilder(_valoriValidi.Count);
				{
					while(_valoriValidi.Count > 0)
						if ((_check = mToNome(_valoriValidi.Pop())) != null) {
							_stringBuilder.Append(_check);
							break;
						}
				
					string _checkItem;
					// The remaining candidates are appended top to bottom of the stack, so a
					// result such as "RISORSE|SOLUTION" lists them in reverse array order.
					foreach(TipoFile _valoreConvertibile in _valoriValidi) 
						if ((_checkItem = ToNome(_valoreConvertibile)) != null)
						{
							_stringBuilder.Append("|");
							_stringBuilder.Append(_checkItem);
						}

					return _stringBuilder.ToString();
				}
		    }
		    /// <summary>
		    /// Converte un valore di enumerazione nel valore corrispondente.
		    /// </summary>
		    /// <param name="tipoFile">Il valore di enumerazione.</param>  
		    /// <returns>Il valore stringa corrispondente.</returns>
		    public static string ToNome(this TipoFile? tipoFile)
		    {
			       // Null in, null out. Otherwise the value is delegated unchanged to the
			       // non-nullable overload.
			       if (!tipoFile.HasValue) 
                        return null; 
                        
                    return tipoFile.Value.ToNome();
		    }
		    
		        		private static TipoFile mToEnum(string value, System.StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value)) throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoFile.");
            // Names are compared as whole uppercase texts. With the default Ordinal comparison,
            // "xml" does not match, while OrdinalIgnoreCase would accept it.
            if (string.Equals(value, XML, stringComparison))
				return TipoFile.XML;
			if (string.Equals(value, CS, stringComparison))
				return TipoFile.CS;
			if (string.Equals(value, CSDESIGNER, stringComparison))
				return TipoFile.CSDESIGNER;
			if (string.Equals(value, RESX, stringComparison))
				return TipoFile.RESX;
			if (string.Equals(value, RESXMETA, stringComparison))
				return TipoFile.RESXMETA;
			if (string.Equals(value, PROJECT, stringComparison))
				return TipoFile.PROJECT;
			if (string.Equals(value, SOLUTION, stringComparison))
				return TipoFile.SOLUTION;
			if (string.Equals(value, RISORSE, stringComparison))
				return TipoFile.RISORSE;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoFile.");
		}

		private static bool mIs(string value, System.StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value)) return false;
			if (string.Equals(value, XML, stringComparison))
				return true;
			if (string.Equals(value, CS, stringComparison))
				return true;
			if (string.Equals(value, CSDESIGNER, stringComparison))
				return true;
			if (string.Equals(value, RESX, stringComparison))
				return true;
			if (string.Equals(value, RESXMETA, stringComparison))
				return true;
			if (string.Equals(value, PROJECT, stringComparison))
				return true;
			if (string.Equals(value, SOLUTION, stringComparison))
				return true;
			if (string.Equals(value, RISORSE, stringComparison))
				return true;
			return false;
		}
		/// <summary>
		/// Converte il valore di Nome nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore Nome.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>

		public static TipoFile ToEnumFromfrwsysTipoFileNome(this string value)
		{
			// The default comparison is Ordinal, so the names must be uppercase as declared.
			return value.ToEnumFromfrwsysTipoFileNome(System.StringComparison.Ordinal);
		}
        /// <summary>
		/// Converte il valore di Nome nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore Nome.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static TipoFile ToEnumFromfrwsysTipoFileNome(this string value, System.StringComparison stringComparison)
		{
			// A bar-joined list such as "XML|CS" is split and ORed together. A stray bar anywhere
			// in the input produces an empty piece, and that piece throws.
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
            {
                var values = value.Split('|');
                Nullable<TipoFile> _result = null, _check;
                foreach(string val in values)
                {
                    try { _check = mToEnum(val, stringComparison); }
                    catch(Exception ex) { throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + val + " che non corrispone ad un Nome valido per l'enumerazione TipoFile.", ex); }
                    // Combining by OR means a duplicate such as "CS|CS" gives the same value as
                    // "CS".
                    if (!_result.HasValue) _result = _check; else _result = _result | _check;
                }
                return _result.Value;
            }
            // Single names are matched exactly, and null or empty input throws.
            return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Converte il valore di Nome nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore Nome.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static Nullable<TipoFile> ToEnumFromfrwsysTipoFileNomeNullable(this string value)
		{
			return value.ToEnumFromfrwsysTipoFileNomeNullable(System.StringComparison.Ordinal);
		}
		/// <summary>
		/// Converte il valore di Nome nel valore di enumerazione corrispondente.
		/// </summary>
		/// <param name="value">Il valore Nome.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>Il valore di enumerazione corrispondente.</returns>
		public static Nullable<TipoFile> ToEnumFromfrwsysTipoFileNomeNullable(this string value, System.StringComparison stringComparison)
		{
			// Null or empty input gives null, while unknown text still throws
			// InvalidCastException.
			if (string.IsNullOrEmpty(value)) return null;
			return value.ToEnumFromfrwsysTipoFileNome(stringComparison);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoFileNome.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <returns>true se il valore è corretto (case-sensitive)</returns>
		public static bool IsfrwsysTipoFileNome(this string value)
		{
			return value.IsfrwsysTipoFileNome(System.StringComparison.Ordinal);
		}
        /// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoFileNome.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>
		/// <returns>true se il valore stringa corrisponde al tipo dell'enumerazione.</returns>
		public static bool IsfrwsysTipoFileNome(this string value, System.StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value)) return false;
            // Every piece must be one of the eight names. A trailing bar yields an empty piece,
            // and the result is false.
            if (value.Contains("|"))
            {
                var values = value.Split('|');
                bool _result = true;
                foreach(string val in values) 
                    if (!mIs(val, stringComparison))
                        return false;
                return _result; 
            }
            return mIs(value, stringComparison);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoFileNome per il tipo espresso in tipoFile.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="tipoFile">Valore di enumerazione da verificare con la stringa.</param>
		/// <returns>true se il valore è corretto, false in tutti gli altri casi.</returns>
		public static bool IsfrwsysTipoFileNome(this string value, TipoFile tipoFile)
		{
			return value.IsfrwsysTipoFileNome(tipoFile, System.StringComparison.Ordinal);
		}
		/// <summary>
		/// Restituisce true in caso di equivalenza allo specifico tipo dell'enumerazione frwsysTipoFileNome per il tipo espresso in tipoFile.
		/// </summary>
		/// <param name="value">Stringa da controllare per l'equivalenza col tipo dell'enumerazione.</param>
		/// <param name="tipoFile">Valore di enumerazione da verificare con la stringa.</param>
		/// <param name="stringComparison">Une delle enumerazioni System.StringComparison che specifica la modalità di confronto dei valori delle stringhe, in base alla cultura o con distinzione tra maiuscole e minuscole.</param>  
		/// <returns>true se il valore è corretto per quel determinato valore di enumerazione, false in tutti gli altri casi.</returns>
		public static bool IsfrwsysTipoFileNome(this string value, TipoFile tipoFile, System.StringComparison stringComparison)
		{
		    if (string.IsNullOrEmpty(value)) return false;
            // A composite value is compared by the parsed enum value, so "CS|XML" and "XML|CS"
            // give the same result.
            if (value.Contains("|"))
            {
                TipoFile _result;
                try { _result = value.ToEnumFromfrwsysTipoFileNome(stringComparison); }
                catch { return false; }
                return _result == tipoFile;
            }
            return string.Equals(value, tipoFile.ToNome(), stringComparison);
		}
        /// <summary>Array di possibili valori di enumerazione.</summary>			

		public static TipoFile[] ValoriConvertibili = { TipoFile.XML, TipoFile.CS, TipoFile.CSDESIGNER, TipoFile.RESX, TipoFile.RESXMETA, TipoFile.PROJECT, TipoFile.SOLUTION, TipoFile.RISORSE };
		/// <summary>Array di possibili valori stringa nella stessa posizione ValoriConvertibili.</summary>

		public static string[] Nome = { "XML", "CS", "CSDESIGNER", "RESX", "RESXMETA", "PROJECT", "SOLUTION", "RISORSE" };
		}

		}
