using System;
using System.Collections.Generic;
using System.Text;
using System.Linq;

namespace frwfui
{
	
	/// <summary>
	/// Converts TipoCampo to and from its text names. A single value maps to one name. A
	/// combination of flags maps to names joined by '|', and the parse direction accepts that
	/// joined form back. Comparisons default to StringComparison.Ordinal, so case must match.
	/// </summary>
	public static class frwfuiTipoCampoNome
	{
		/// <summary>
		/// Valore del campo PRIMARIO, non associato ad attributo. <para/>
		/// </summary>
		public const String PRIMARIO = "PRIMARIO";
		/// <summary>
		/// Valore del campo SECONDARIO, non associato ad attributo. <para/>
		/// </summary>
		public const String SECONDARIO = "SECONDARIO";
		/// <summary>
		/// Valore del campo NOBIND, non associato ad attributo. <para/>
		/// </summary>
		public const String NOBIND = "NOBIND";
		
		#region Private/Internal
		
		/// <summary> 
		/// Elenco dei valori della enumerazione TipoCampo. <para/>
		/// </summary>
		public static TipoCampo[] ValoriConvertibili = new TipoCampo[]
		{
			TipoCampo.PRIMARIO, TipoCampo.SECONDARIO, TipoCampo.NOBIND
		};
		
		
		/// <summary> 
		/// Restituisce il Nome per il valore di enumerazione TipoCampo. 
		/// </summary>
		/// <param name="tipoCampo">Valore della enumerazione per il quale ottenere il nome.</param>
		/// <returns>Nome del valore.</returns>
		private static string mToNome(TipoCampo tipoCampo)
		{
			// Only the exact single values listed here have a name. A combined or unknown value
			// falls to default and yields null, which ToNome takes as the cue to split it into
			// flags.
			switch (tipoCampo)
			{
				case TipoCampo.PRIMARIO: 
					return PRIMARIO;
				
				case TipoCampo.SECONDARIO: 
					return SECONDARIO;
				
				case TipoCampo.NOBIND: 
					return NOBIND;
				
				default: 
					return null;
			}
		}
		
		#endregion
		
		/// <summary> 
		/// Restituisce il Nome per il valore di enumerazione TipoCampo. 
		/// </summary>
		/// <returns>Nome del valore.</returns>
		public static String ToNome(this TipoCampo tipoCampo)
		{
			String nome = mToNome(tipoCampo);
			if (nome != null)
				return nome;
			else
			{
				// Collects every listed value that shares at least one bit with tipoCampo. A
				// listed value equal to zero can never pass this test. Bits that belong to no
				// listed value are dropped without error. Capacity 3 is the number of listed
				// values.
				Stack<TipoCampo> stack = new Stack<TipoCampo>(3);
				foreach (var valore in ValoriConvertibili)
				{
					if ((tipoCampo & valore) != 0)
						stack.Push(valore);
				}
				
				// If no bit is shared, for example with zero, nothing can be named. The conversion
				// then fails with InvalidCastException instead of returning an empty string.
				if (stack.Count == 0)
					throw new InvalidCastException("Tipo " + tipoCampo.ToString() + " non riconosciuto.");
				
				String temp;
				StringBuilder strb = new StringBuilder(stack.Count);
				// Values are popped from the top, so the first name written is the last matching
				// value in ValoriConvertibili order. The loop stops at the first popped value that
				// has a name.
				while (stack.Count > 0)
				{
					temp = mToNome(stack.Pop());
					if (temp != null)
					{
						strb.Append(temp);
						break;
					}
				}
				
				// Enumerating a Stack runs from top to bottom without removing items, so the
				// remaining names follow in reverse ValoriConvertibili order. Example: PRIMARIO
				// together with NOBIND gives "NOBIND|PRIMARIO". Each entry goes through the public
				// ToNome, which returns its single name directly.
				foreach (var valore in stack)
				{
					temp = valore.ToNome();
					if (temp != null)
					{
						strb.Append("|");
						strb.Append(temp);
					}
				}
				
				return strb.ToString();
			}
		}
		
		/// <summary> 
		/// Restituisce il Nome per il valore di enumerazione TipoCampo. 
		/// </summary>
		/// <returns>Nome del valore.</returns>
		public static String ToNome(this Nullable<TipoCampo> tipoCampo)
		{
			// A missing value gives null instead of throwing.
			if (!tipoCampo.HasValue)
				return null;
			else
				return tipoCampo.Value.ToNome();
		}
		
		#region Private/Internal
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoCampo per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>Valore di enumerazione TipoCampo.</returns>
		private static TipoCampo mToEnum(String value, StringComparison stringComparison)
		{
			// Null and empty never match a name and are rejected here. Because of this, each piece
			// of a '|' list is checked as well, such as the empty piece in "PRIMARIO||NOBIND".
			if (String.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoCampo.");
			
			if (string.Equals(value, PRIMARIO, stringComparison))
				return TipoCampo.PRIMARIO;
			
			if (string.Equals(value, SECONDARIO, stringComparison))
				return TipoCampo.SECONDARIO;
			
			if (string.Equals(value, NOBIND, stringComparison))
				return TipoCampo.NOBIND;
			
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoCampo.");
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoCampo esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>true se il valore di enumerazione TipoCampo esiste per il nome specificato.</returns>
		private static Boolean mIs(String value, StringComparison stringComparison)
		{
			// Same matching as mToEnum, but it answers false where mToEnum would throw.
			if (String.IsNullOrEmpty(value))
				return false;
			
			if (string.Equals(value, PRIMARIO, stringComparison))
				return true;
			
			if (string.Equals(value, SECONDARIO, stringComparison))
				return true;
			
			if (string.Equals(value, NOBIND, stringComparison))
				return true;
			
			return false;
		}
		
		#endregion
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoCampo per il Nome specificato. Effettua una comparazione case sensitive.
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <returns>Valore di enumerazione TipoCampo.</returns>
		public static TipoCampo ToEnumFromfrwfuiTipoCampoNome(this String value)
		{
			// Ordinal comparison, so "primario" is rejected.
			return ToEnumFromfrwfuiTipoCampoNome(value, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoCampo per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>Valore di enumerazione TipoCampo.</returns>
		public static TipoCampo ToEnumFromfrwfuiTipoCampoNome(this String value, StringComparison stringComparison)
		{
			// Only a string containing '|' goes through the split. A single name, null or empty
			// goes straight to mToEnum, which throws for null or empty.
			if (!String.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Split keeps empty pieces, so a leading, trailing or doubled '|' makes mToEnum
				// throw for the empty piece. Spaces are not trimmed, so "PRIMARIO | NOBIND" fails
				// too.
				var valori = value.Split('|');
				TipoCampo? result = null;
				TipoCampo? temp;
				foreach (var singleValue in valori)
				{
					try
					{
						temp = mToEnum(singleValue, stringComparison);
					}
					catch (Exception ex)
					{
						// The inner exception is kept, and the message names both the whole string
						// and the piece that did not match.
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + singleValue + " che non corrispone ad un Nome valido per l'enumerazione TipoCampo.", ex);
					}
					
					// The pieces are OR-ed together, so their order and any repeats do not change
					// the result. "NOBIND|PRIMARIO" and "PRIMARIO|NOBIND|PRIMARIO" parse to the
					// same value.
					if (result == null)
						result = temp;
					else
					{
						var t = result;
						var tt = temp;
						result = t | tt;
					}
				}
				
				// A string containing '|' splits into at least two pieces, and every piece either
				// sets result or throws. So result always has a value here.
				return result.Value;
			}
			
			return mToEnum(value, stringComparison);
		}
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoCampo per il Nome specificato. Effettua una comparazione case sensitive.
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <returns>Valore di enumerazione TipoCampo.</returns>
		public static Nullable<TipoCampo> ToEnumFromfrwfuiTipoCampoNomeNullable(this String value)
		{
			return ToEnumFromfrwfuiTipoCampoNomeNullable(value, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoCampo per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>Valore di enumerazione TipoCampo.</returns>
		public static Nullable<TipoCampo> ToEnumFromfrwfuiTipoCampoNomeNullable(this String value, StringComparison stringComparison)
		{
			// Only null and empty map to null. Any other string that does not parse still throws
			// from the non-nullable conversion.
			if (String.IsNullOrEmpty(value))
				return null;
			else
				return ToEnumFromfrwfuiTipoCampoNome(value, stringComparison);
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoCampo esiste per il Nome specificato. Effettua una comparazione case sensitive.
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <returns>true se il valore di enumerazione TipoCampo esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoCampoNome(this String value)
		{
			// Ordinal comparison, so case must match.
			return IsfrwfuiTipoCampoNome(value, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoCampo esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>true se il valore di enumerazione TipoCampo esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoCampoNome(this String value, StringComparison stringComparison)
		{
			// Null and empty are never valid here, unlike the Nullable parse, which turns them
			// into null.
			if (String.IsNullOrEmpty(value))
				return false;
			
			if (!value.Contains('|'))
				return mIs(value, stringComparison);
			else
			{
				// Every piece must be a valid name. One empty or unknown piece makes the whole
				// string invalid.
				var valori = value.Split('|');
				foreach (var singleValue in valori)
				{
					if (!mIs(singleValue, stringComparison))
						return false;
				}
				
				return true;
			}
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoCampo esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <returns>true se il valore di enumerazione TipoCampo esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoCampoNome(this String value, TipoCampo tipoCampo)
		{
			return IsfrwfuiTipoCampoNome(value, tipoCampo, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoCampo esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <param name="tipoCampo">Valore di enumerazione da verificare corrispondere al nome specificato.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>true se il valore di enumerazione TipoCampo esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoCampoNome(this String value, TipoCampo tipoCampo, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
				return false;
			
			// A single name is compared with the name of tipoCampo. If tipoCampo is a combination,
			// its name contains '|' and cannot equal a string without one, so the result is false.
			// ToNome throws for a value with no known bits, and that exception is not caught here.
			if (!value.Contains('|'))
				return string.Equals(value, tipoCampo.ToNome(), stringComparison);
			else
			{
				TipoCampo result;
				try
				{
					// A joined string is parsed and compared as a whole value, so the order of its
					// names does not matter. Any parse failure counts as no match instead of an
					// exception.
					result = value.ToEnumFromfrwfuiTipoCampoNome(stringComparison);
				}
				catch
				{
					return false;
				}
				
				return result == tipoCampo;
			}
		}
		
		/// <summary> 
		/// Restituisce un array con i nomi per i valori di enumerazione TipoCampo. 
		/// </summary>
		/// <returns>Elenco dei nomi per i valori di enumerazione TipoCampo.</returns>
		public static string[] Nome = new string[]
		{
			"PRIMARIO","SECONDARIO","NOBIND"
		};
	
	}
	/// <summary>
	/// Same conversions and rules as frwfuiTipoCampoNome, applied to TipoDipendenzaGAVC with ten
	/// names. Comparisons default to Ordinal.
	/// </summary>
	public static class frwfuiTipoDipendenzaGAVCNome
	{
		/// <summary>
		/// Valore del campo DipendenzaAttributoEntita, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaAttributoEntita = "DipendenzaAttributoEntita";
		/// <summary>
		/// Valore del campo DipendenzaOperazioneContesto, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaOperazioneContesto = "DipendenzaOperazioneContesto";
		/// <summary>
		/// Valore del campo DipendenzaCampoInternoScheda, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaCampoInternoScheda = "DipendenzaCampoInternoScheda";
		/// <summary>
		/// Valore del campo DipendenzaCampoEsternoScheda, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaCampoEsternoScheda = "DipendenzaCampoEsternoScheda";
		/// <summary>
		/// Valore del campo DipendenzaValoreCampo, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaValoreCampo = "DipendenzaValoreCampo";
		/// <summary>
		/// Valore del campo DipendenzaSelezioneCampo, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaSelezioneCampo = "DipendenzaSelezioneCampo";
		/// <summary>
		/// Valore del campo DipendenzaValoreGriglia, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaValoreGriglia = "DipendenzaValoreGriglia";
		/// <summary>
		/// Valore del campo DipendenzaSelezioneGriglia, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaSelezioneGriglia = "DipendenzaSelezioneGriglia";
		/// <summary>
		/// Valore del campo DipendenzaRendering, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaRendering = "DipendenzaRendering";
		/// <summary>
		/// Valore del campo DipendenzaDefault, non associato ad attributo. <para/>
		/// </summary>
		public const String DipendenzaDefault = "DipendenzaDefault";
		
		#region Private/Internal
		
		/// <summary> 
		/// Elenco dei valori della enumerazione TipoDipendenzaGAVC. <para/>
		/// </summary>
		public static TipoDipendenzaGAVC[] ValoriConvertibili = new TipoDipendenzaGAVC[]
		{
			TipoDipendenzaGAVC.DipendenzaAttributoEntita, TipoDipendenzaGAVC.DipendenzaOperazioneContesto, TipoDipendenzaGAVC.DipendenzaCampoInternoScheda, TipoDipendenzaGAVC.DipendenzaCampoEsternoScheda, TipoDipendenzaGAVC.DipendenzaValoreCampo, TipoDipendenzaGAVC.DipendenzaSelezioneCampo, TipoDipendenzaGAVC.DipendenzaValoreGriglia, TipoDipendenzaGAVC.DipendenzaSelezioneGriglia, TipoDipendenzaGAVC.DipendenzaRendering, TipoDipendenzaGAVC.DipendenzaDefault
		};
		
		
		/// <summary> 
		/// Restituisce il Nome per il valore di enumerazione TipoDipendenzaGAVC. 
		/// </summary>
		/// <param name="tipoDipendenzaGAVC">Valore della enumerazione per il quale ottenere il nome.</param>
		/// <returns>Nome del valore.</returns>
		private static string mToNome(TipoDipendenzaGAVC tipoDipendenzaGAVC)
		{
			// Only the exact single values have a name. Anything else returns null and is split
			// into flags by ToNome.
			switch (tipoDipendenzaGAVC)
			{
				case TipoDipendenzaGAVC.DipendenzaAttributoEntita: 
					return DipendenzaAttributoEntita;
				
				case TipoDipendenzaGAVC.DipendenzaOperazioneContesto: 
					return DipendenzaOperazioneContesto;
				
				case TipoDipendenzaGAVC.DipendenzaCampoInternoScheda: 
					return DipendenzaCampoInternoScheda;
				
				case TipoDipendenzaGAVC.DipendenzaCampoEsternoScheda: 
					return DipendenzaCampoEsternoScheda;
				
				case TipoDipendenzaGAVC.DipendenzaValoreCampo: 
					return DipendenzaValoreCampo;
				
				case TipoDipendenzaGAVC.DipendenzaSelezioneCampo: 
					return DipendenzaSelezioneCampo;
				
				case TipoDipendenzaGAVC.DipendenzaValoreGriglia: 
					return DipendenzaValoreGriglia;
				
				case TipoDipendenzaGAVC.DipendenzaSelezioneGriglia: 
					return DipendenzaSelezioneGriglia;
				
				case TipoDipendenzaGAVC.DipendenzaRendering: 
					return DipendenzaRendering;
				
				case TipoDipendenzaGAVC.DipendenzaDefault: 
					return DipendenzaDefault;
				
				default: 
					return null;
			}
		}
		
		#endregion
		
		/// <summary> 
		/// Restituisce il Nome per il valore di enumerazione TipoDipendenzaGAVC. 
		/// </summary>
		/// <returns>Nome del valore.</returns>
		public static String ToNome(this TipoDipendenzaGAVC tipoDipendenzaGAVC)
		{
			String nome = mToNome(tipoDipendenzaGAVC);
			if (nome != null)
				return nome;
			else
			{
				// Capacity 10 is the number of listed values. A listed value equal to zero never
				// matches, and bits outside the listed values are dropped.
				Stack<TipoDipendenzaGAVC> stack = new Stack<TipoDipendenzaGAVC>(10);
				foreach (var valore in ValoriConvertibili)
				{
					if ((tipoDipendenzaGAVC & valore) != 0)
						stack.Push(valore);
				}
				
				// Zero, or a value that shares no bit with any listed value, throws
				// InvalidCastException.
				if (stack.Count == 0)
					throw new InvalidCastException("Tipo " + tipoDipendenzaGAVC.ToString() + " non riconosciuto.");
				
				String temp;
				StringBuilder strb = new StringBuilder(stack.Count);
				// The names come out in reverse ValoriConvertibili order: the last matching listed
				// value is written first.
				while (stack.Count > 0)
				{
					temp = mToNome(stack.Pop());
					if (temp != null)
					{
						strb.Append(temp);
						break;
					}
				}
				
				foreach (var valore in stack)
				{
					temp = valore.ToNome();
					if (temp != null)
					{
						strb.Append("|");
						strb.Append(temp);
					}
				}
				
				return strb.ToString();
			}
		}
		
		/// <summary> 
		/// Restituisce il Nome per il valore di enumerazione TipoDipendenzaGAVC. 
		/// </summary>
		/// <returns>Nome del valore.</returns>
		public static String ToNome(this Nullable<TipoDipendenzaGAVC> tipoDipendenzaGAVC)
		{
			if (!tipoDipendenzaGAVC.HasValue)
				return null;
			else
				return tipoDipendenzaGAVC.Value.ToNome();
		}
		
		#region Private/Internal
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoDipendenzaGAVC per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>Valore di enumerazione TipoDipendenzaGAVC.</returns>
		private static TipoDipendenzaGAVC mToEnum(String value, StringComparison stringComparison)
		{
			// Rejecting null and empty here also rejects the empty pieces produced by a doubled,
			// leading or trailing '|'.
			if (String.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoDipendenzaGAVC.");
			
			if (string.Equals(value, DipendenzaAttributoEntita, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaAttributoEntita;
			
			if (string.Equals(value, DipendenzaOperazioneContesto, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaOperazioneContesto;
			
			if (string.Equals(value, DipendenzaCampoInternoScheda, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaCampoInternoScheda;
			
			if (string.Equals(value, DipendenzaCampoEsternoScheda, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaCampoEsternoScheda;
			
			if (string.Equals(value, DipendenzaValoreCampo, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaValoreCampo;
			
			if (string.Equals(value, DipendenzaSelezioneCampo, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaSelezioneCampo;
			
			if (string.Equals(value, DipendenzaValoreGriglia, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaValoreGriglia;
			
			if (string.Equals(value, DipendenzaSelezioneGriglia, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaSelezioneGriglia;
			
			if (string.Equals(value, DipendenzaRendering, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaRendering;
			
			if (string.Equals(value, DipendenzaDefault, stringComparison))
				return TipoDipendenzaGAVC.DipendenzaDefault;
			
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoDipendenzaGAVC.");
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoDipendenzaGAVC esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>true se il valore di enumerazione TipoDipendenzaGAVC esiste per il nome specificato.</returns>
		private static Boolean mIs(String value, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
				return false;
			
			if (string.Equals(value, DipendenzaAttributoEntita, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaOperazioneContesto, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaCampoInternoScheda, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaCampoEsternoScheda, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaValoreCampo, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaSelezioneCampo, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaValoreGriglia, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaSelezioneGriglia, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaRendering, stringComparison))
				return true;
			
			if (string.Equals(value, DipendenzaDefault, stringComparison))
				return true;
			
			return false;
		}
		
		#endregion
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoDipendenzaGAVC per il Nome specificato. Effettua una comparazione case sensitive.
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <returns>Valore di enumerazione TipoDipendenzaGAVC.</returns>
		public static TipoDipendenzaGAVC ToEnumFromfrwfuiTipoDipendenzaGAVCNome(this String value)
		{
			return ToEnumFromfrwfuiTipoDipendenzaGAVCNome(value, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoDipendenzaGAVC per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>Valore di enumerazione TipoDipendenzaGAVC.</returns>
		public static TipoDipendenzaGAVC ToEnumFromfrwfuiTipoDipendenzaGAVCNome(this String value, StringComparison stringComparison)
		{
			if (!String.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Pieces are not trimmed, and empty pieces throw. The pieces are OR-ed, so their
				// order and repeats do not matter.
				var valori = value.Split('|');
				TipoDipendenzaGAVC? result = null;
				TipoDipendenzaGAVC? temp;
				foreach (var singleValue in valori)
				{
					try
					{
						temp = mToEnum(singleValue, stringComparison);
					}
					catch (Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + singleValue + " che non corrispone ad un Nome valido per l'enumerazione TipoDipendenzaGAVC.", ex);
					}
					
					if (result == null)
						result = temp;
					else
					{
						var t = result;
						var tt = temp;
						result = t | tt;
					}
				}
				
				// Every piece either sets result or throws, and a string with '|' has at least two
				// pieces, so result has a value here.
				return result.Value;
			}
			
			return mToEnum(value, stringComparison);
		}
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoDipendenzaGAVC per il Nome specificato. Effettua una comparazione case sensitive.
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <returns>Valore di enumerazione TipoDipendenzaGAVC.</returns>
		public static Nullable<TipoDipendenzaGAVC> ToEnumFromfrwfuiTipoDipendenzaGAVCNomeNullable(this String value)
		{
			return ToEnumFromfrwfuiTipoDipendenzaGAVCNomeNullable(value, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce il valore di enumerazione TipoDipendenzaGAVC per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale ottenere il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>Valore di enumerazione TipoDipendenzaGAVC.</returns>
		public static Nullable<TipoDipendenzaGAVC> ToEnumFromfrwfuiTipoDipendenzaGAVCNomeNullable(this String value, StringComparison stringComparison)
		{
			// Only null and empty map to null. Any other invalid string still throws.
			if (String.IsNullOrEmpty(value))
				return null;
			else
				return ToEnumFromfrwfuiTipoDipendenzaGAVCNome(value, stringComparison);
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoDipendenzaGAVC esiste per il Nome specificato. Effettua una comparazione case sensitive.
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <returns>true se il valore di enumerazione TipoDipendenzaGAVC esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoDipendenzaGAVCNome(this String value)
		{
			return IsfrwfuiTipoDipendenzaGAVCNome(value, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoDipendenzaGAVC esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>true se il valore di enumerazione TipoDipendenzaGAVC esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoDipendenzaGAVCNome(this String value, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
				return false;
			
			if (!value.Contains('|'))
				return mIs(value, stringComparison);
			else
			{
				// One empty or unknown piece makes the whole string invalid.
				var valori = value.Split('|');
				foreach (var singleValue in valori)
				{
					if (!mIs(singleValue, stringComparison))
						return false;
				}
				
				return true;
			}
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoDipendenzaGAVC esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <returns>true se il valore di enumerazione TipoDipendenzaGAVC esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoDipendenzaGAVCNome(this String value, TipoDipendenzaGAVC tipoDipendenzaGAVC)
		{
			return IsfrwfuiTipoDipendenzaGAVCNome(value, tipoDipendenzaGAVC, StringComparison.Ordinal);
		}
		
		/// <summary> 
		/// Restituisce true se il valore di enumerazione TipoDipendenzaGAVC esiste per il Nome specificato. 
		/// </summary>
		/// <param name="value">Nome per il quale verificare se esiste il valore di enumerazione.</param>
		/// <param name="tipoDipendenzaGAVC">Valore di enumerazione da verificare corrispondere al nome specificato.</param>
		/// <param name="stringComparison">Tipo di comparazione da utilizzare per confrontare il valore.</param>
		/// <returns>true se il valore di enumerazione TipoDipendenzaGAVC esiste per il nome specificato.</returns>
		public static Boolean IsfrwfuiTipoDipendenzaGAVCNome(this String value, TipoDipendenzaGAVC tipoDipendenzaGAVC, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
				return false;
			
			// A combined tipoDipendenzaGAVC has a name containing '|', so it never equals a single
			// name. ToNome throws, uncaught, for a value with no known bits.
			if (!value.Contains('|'))
				return string.Equals(value, tipoDipendenzaGAVC.ToNome(), stringComparison);
			else
			{
				TipoDipendenzaGAVC result;
				try
				{
					// Order of the joined names does not matter. A parse failure gives false.
					result = value.ToEnumFromfrwfuiTipoDipendenzaGAVCNome(stringComparison);
				}
				catch
				{
					return false;
				}
				
				return result == tipoDipendenzaGAVC;
			}
		}
		
		/// <summary> 
		/// Restituisce un array con i nomi per i valori di enumerazione TipoDipendenzaGAVC. 
		/// </summary>
		/// <returns>Elenco dei nomi per i valori di enumerazione TipoDipendenzaGAVC.</returns>
		public static string[] Nome = new string[]
		{
			"DipendenzaAttributoEntita","DipendenzaOperazioneContesto","DipendenzaCampoInternoScheda","DipendenzaCampoEsternoScheda","DipendenzaValoreCampo","DipendenzaSelezioneCampo","DipendenzaValoreGriglia","DipendenzaSelezioneGriglia","DipendenzaRendering","DipendenzaDefault"
		};
	
	}
}
