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
	public static class frwsysLivelloMetaTipoSchedaNome
	{
		#region Valori di enumerazione Semplice
		/// <summary>
		/// Costante stringa corrispondente all'elemento di enumerazione TipoScheda.Semplice.
		/// </summary>
		public const String Semplice = "Semplice";
		/// <summary>
		/// Costante stringa corrispondente all'elemento di enumerazione TipoScheda.DettaglioEntita.
		/// </summary>
		public const String DettaglioEntita = "DettaglioEntita";
		/// <summary>
		/// Costante stringa corrispondente all'elemento di enumerazione TipoScheda.AUT.
		/// </summary>
		public const String AUT = "AUT";
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco di elemento dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		private static String mToNome(TipoScheda tipoScheda)
		{
			// Only Semplice, DettaglioEntita and AUT return a name. Any other value returns null, which
			// sends ToNome into its combined-value path.
			switch (tipoScheda)
			{
				case TipoScheda.Semplice:
					return Semplice;
				case TipoScheda.DettaglioEntita:
					return DettaglioEntita;
				case TipoScheda.AUT:
					return AUT;
				default:
					return null;
			}
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco degli elementi dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		public static String ToNome(this TipoScheda tipoScheda)
		{
			   // A member value returns its single name immediately, with no separator.
			   String s = mToNome(tipoScheda);
			if( s != null )
			{
				return s;
			}
			// Each ValoriConvertibili entry that passes the test below is pushed in array order,
			// so popping yields the later entries first.
			Stack<TipoScheda> stkTipoScheda = new Stack<TipoScheda>(3);
			foreach (TipoScheda tipoSchedaLoop in ValoriConvertibili)
			{
				if ((tipoScheda & tipoSchedaLoop) != 0)
				{
					stkTipoScheda.Push(tipoSchedaLoop);
				}
			}
			// If no entry passes the test, the value cannot be expressed by name and the cast is
			// rejected.
			if (stkTipoScheda.Count == 0)
			{
				   throw new System.InvalidCastException("Tipo " + tipoScheda.ToString() + " non riconosciuto.");
			}
			StringBuilder sb = new StringBuilder(stkTipoScheda.Count);
			// This pops until the first nameable value is found and writes it without a leading
			// '|'. Entries popped before it are discarded.
			do
			{
				s = mToNome(stkTipoScheda.Pop());
				if (s != null)
				{
					sb.Append(s);
					break;
				}
			}
			while (stkTipoScheda.Count > 0);
			// The remaining entries are enumerated top-down without being removed, and each is
			// written after '|'. This produces text such as "A|B" that the parser accepts.
			foreach (TipoScheda tipoSchedaLoop in stkTipoScheda)
			{
				s = (tipoSchedaLoop).ToNome();
				if(s != null)
				{
					sb.Append("|");
					sb.Append(s);
				}
			}
			return sb.ToString();
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco degli elementi dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		public static String ToNome(this TipoScheda? tipoScheda)
		{
			// A missing value maps to null, in line with the Nullable parse.
			if ((!tipoScheda.HasValue))
			{
				return null;
			}
			return (tipoScheda.Value).ToNome();
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		private static TipoScheda mToEnum(String value, StringComparison stringComparison)
		{
			// Null or empty text throws here. The Nullable overload returns null for that case
			// before reaching this method.
			if (String.IsNullOrEmpty(value))
			{
				throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoScheda.");
			}
			if (String.Equals(value, Semplice, stringComparison)) return TipoScheda.Semplice;
			if (String.Equals(value, DettaglioEntita, stringComparison)) return TipoScheda.DettaglioEntita;
			if (String.Equals(value, AUT, stringComparison)) return TipoScheda.AUT;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoScheda.");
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
			if (String.Equals(value, AUT, stringComparison))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda ToEnumFromfrwsysLivelloMetaTipoSchedaNome(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoSchedaNome(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda ToEnumFromfrwsysLivelloMetaTipoSchedaNome(this String value, StringComparison stringComparison)
		{
			// Text with '|' is treated as a combination of names. Otherwise it must be exactly one
			// name under the given comparison.
			if (!String.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Split keeps empty segments, so "Semplice|" fails on its empty part.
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
						throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione TipoScheda.", ex);
					}
					// The first part seeds the result and later parts are OR-ed in, so duplicates
					// have no effect.
					if (rtn_TipoScheda == null)
					{
						rtn_TipoScheda = newTipoScheda;
					}
					else
					{
						rtn_TipoScheda = rtn_TipoScheda | newTipoScheda;
					}
				}
				// There are at least two parts here and none failed, so the nullable result holds
				// a value.
				return rtn_TipoScheda.Value;
			}
			return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda? ToEnumFromfrwsysLivelloMetaTipoSchedaNomeNullable(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoSchedaNomeNullable(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static TipoScheda? ToEnumFromfrwsysLivelloMetaTipoSchedaNomeNullable(this String value, StringComparison stringComparison)
		{
			// Null or empty text gives null, while unknown names still throw.
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			return value.ToEnumFromfrwsysLivelloMetaTipoSchedaNome(stringComparison);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaNome(this String value)
		{
			return value.IsfrwsysLivelloMetaTipoSchedaNome(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaNome(this String value, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// Text without a separator is checked as one name. With separators, every part must be
			// a valid name.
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
		public static Boolean IsfrwsysLivelloMetaTipoSchedaNome(this String value, TipoScheda  tipoScheda)
		{
			return value.IsfrwsysLivelloMetaTipoSchedaNome(tipoScheda, StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaTipoSchedaNome(this String value, TipoScheda  tipoScheda, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A single name is compared with the name ToNome gives for the value. A combined text
			// is instead parsed and compared as a value, with failures reported as false.
			if (!value.Contains('|'))
			{
				return String.Equals(value, tipoScheda.ToNome(), stringComparison);
			}
			TipoScheda rtn_tipoScheda;
			try
			{
				rtn_tipoScheda = value.ToEnumFromfrwsysLivelloMetaTipoSchedaNome(stringComparison);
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
		public static TipoScheda[] ValoriConvertibili = new TipoScheda[] { TipoScheda.Semplice, TipoScheda.DettaglioEntita, TipoScheda.AUT };
		/// <summary>
		/// Collezione contenente tutti i nomi dell'enumerazione <see cref="TipoScheda" />.
		/// </summary>
		public static String[] Nome = new String[] { "Semplice", "DettaglioEntita", "AUT" };
	}
}
