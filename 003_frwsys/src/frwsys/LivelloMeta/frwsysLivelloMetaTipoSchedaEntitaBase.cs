using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
#region Propriet&#224; custom

#endregion

namespace frwsys.LivelloMeta
{
	/// <summary>
	/// Classe che definisce l'insieme delle costanti stringa che definiscono i nomi degli
	/// elementi dell'enumerazione <see cref="TipoScheda" />.
	/// In aggiunta possiede le estensioni di conversione da enumerazione a stringa e viceversa.
	/// </summary>
	public static class frwsysLivelloMetaTipoSchedaEntitaBase
	{
		#region Valori di enumerazione Semplice
		/// <summary>
		/// Costante stringa corrispondente al valore di nome della classe base dell'elemento di enumerazione TipoScheda.Semplice.
		/// </summary>
		public const String Semplice = "SchedaSemplice";
		/// <summary>
		/// Costante stringa corrispondente al valore di nome della classe base dell'elemento di enumerazione TipoScheda.DettaglioEntita.
		/// </summary>
		public const String DettaglioEntita = "SchedaEntita";
		/// <summary>
		/// Estensione che ottiene il corrispondente valore di nome della classe base di elemento dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		private static String mToEntitaBase(TipoScheda tipoScheda)
		{
			// This maps each member to the name of its base class, not to the member's own name.
			// Semplice gives "SchedaSemplice" and DettaglioEntita gives "SchedaEntita". Any other
			// value gives null.
			switch (tipoScheda)
			{
				case TipoScheda.Semplice:
					return Semplice;
				case TipoScheda.DettaglioEntita:
					return DettaglioEntita;
				default:
					return null;
			}
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente valore di nome della classe base degli elementi dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		public static String ToEntitaBase(this TipoScheda tipoScheda)
		{
			   // A member value returns its base-class name directly.
			   String s = mToEntitaBase(tipoScheda);
			if( s != null )
			{
				return s;
			}
			// Matching ValoriConvertibili entries are pushed in array order, so DettaglioEntita is
			// popped first.
			Stack<TipoScheda> stkTipoScheda = new Stack<TipoScheda>(2);
			foreach (TipoScheda tipoSchedaLoop in ValoriConvertibili)
			{
				if ((tipoScheda & tipoSchedaLoop) != 0)
				{
					stkTipoScheda.Push(tipoSchedaLoop);
				}
			}
			// If no entry passes the test, the value has no base-class name and the cast is
			// rejected.
			if (stkTipoScheda.Count == 0)
			{
				   throw new System.InvalidCastException("Tipo " + tipoScheda.ToString() + " non riconosciuto.");
			}
			StringBuilder sb = new StringBuilder(stkTipoScheda.Count);
			// This pops until the first value that has a base-class name is found and writes it
			// without a separator. Entries popped before it are discarded.
			do
			{
				s = mToEntitaBase(stkTipoScheda.Pop());
				if (s != null)
				{
					sb.Append(s);
					break;
				}
			}
			while (stkTipoScheda.Count > 0);
			// The remaining stack entries are enumerated without being removed and are joined with
			// '|'. This matches the format that ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBase
			// splits on.
			foreach (TipoScheda tipoSchedaLoop in stkTipoScheda)
			{
				s = (tipoSchedaLoop).ToEntitaBase();
				if(s != null)
				{
					sb.Append("|");
					sb.Append(s);
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente valore di nome della classe base degli elementi dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		public static String ToEntitaBase(this TipoScheda? tipoScheda)
		{
			// A missing value gives null, in line with the Nullable parse.
			if ((!tipoScheda.HasValue))
			{
				return null;
			}
			return (tipoScheda.Value).ToEntitaBase();
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		private static TipoScheda mToEnum(String value, StringComparison stringComparison)
		{
			// Only base-class names are accepted here. The member names "Semplice" and
			// "DettaglioEntita" themselves do not match and would throw.
			if (String.IsNullOrEmpty(value))
			{
				throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore EntitaBase per l'enumerazione TipoScheda.");
			}
			// The comparison follows the caller's StringComparison, which defaults to Ordinal in
			// the public overloads.
			if (String.Equals(value, Semplice, stringComparison)) return TipoScheda.Semplice;
			if (String.Equals(value, DettaglioEntita, stringComparison)) return TipoScheda.DettaglioEntita;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di EntitaBase valido per l'enumerazione TipoScheda.");
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		private static Boolean mIs( this String value, StringComparison stringComparison )
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			if (String.Equals(value, Semplice, stringComparison))
			{
				return true;
			}
			if (String.Equals(value, DettaglioEntita, stringComparison))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBase(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBase(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBase(this String value, StringComparison stringComparison)
		{
			// Text with '|' is parsed as several base-class names. A plain name goes straight to
			// mToEnum.
			if (!String.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Empty segments survive the split, so a stray '|' makes the parse throw.
				String[] values = value.Split('|');
				TipoScheda? rtn_TipoScheda = null;
				TipoScheda? newTipoScheda;
				foreach( String v in values )
				{
					try
					{
						newTipoScheda = mToEnum(v, stringComparison);
					}
					catch (Exception ex)
					{
						// The failure is rethrown with the full text and the failing part in the
						// message, keeping the original as the inner exception.
						throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un EntitaBase valido per l'enumerazione TipoScheda.", ex);
					}
					// The first part seeds the result and later parts are OR-ed in. For example,
					// "SchedaSemplice|SchedaEntita" gives Semplice OR DettaglioEntita.
					if (rtn_TipoScheda == null)
					{
						rtn_TipoScheda = newTipoScheda;
					}
					else
					{
						rtn_TipoScheda = rtn_TipoScheda | newTipoScheda;
					}
				}
				return rtn_TipoScheda.Value;
			}
			return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda? ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBaseNullable(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBaseNullable(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda? ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBaseNullable(this String value, StringComparison stringComparison)
		{
			// Null or empty text returns null. Unknown names still throw.
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			return value.ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBase(stringComparison);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaEntitaBase(this String value)
		{
			return value.IsfrwsysLivelloMetaTipoSchedaEntitaBase(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaEntitaBase(this String value, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A single base-class name is checked directly. Otherwise every part must be a known
			// base-class name.
			if (!value.Contains('|'))
			{
				return value.mIs(stringComparison);
			}
			String[] values = value.Split('|');
			foreach( String v in values )
			{
				if (!v.mIs(stringComparison))
				{
					return false;
				}
			}
			return true;
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaEntitaBase(this String value, TipoScheda  tipoScheda)
		{
			return value.IsfrwsysLivelloMetaTipoSchedaEntitaBase(tipoScheda, StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaEntitaBase(this String value, TipoScheda  tipoScheda, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A single name is compared with the base-class name of the given value. A combined
			// text is parsed and compared as a value, with a parse failure giving false.
			if (!value.Contains('|'))
			{
				return String.Equals(value, tipoScheda.ToEntitaBase(), stringComparison);
			}
			TipoScheda rtn_tipoScheda;
			try
			{
				rtn_tipoScheda = value.ToEnumFromfrwsysLivelloMetaTipoSchedaEntitaBase(stringComparison);
			}
			catch
			{
				return false;
			}
			return rtn_tipoScheda == tipoScheda;
		}
		#endregion
		/// <summary>
		/// Collezione contenente tutti i valori dell'enumerazione <see cref="TipoScheda" />.
		/// </summary>
		public static TipoScheda[] ValoriConvertibili = new TipoScheda[] { TipoScheda.Semplice, TipoScheda.DettaglioEntita };
		/// <summary>
		/// Collezione contenente tutti i nomi dell'enumerazione <see cref="TipoScheda" />.
		/// </summary>
		public static String[] EntitaBase = new String[] { "SchedaSemplice", "SchedaEntita" };
	}
}
