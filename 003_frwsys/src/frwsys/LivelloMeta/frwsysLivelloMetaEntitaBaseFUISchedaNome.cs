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
	/// elementi dell'enumerazione <see cref="EntitaBaseFUIScheda" />.
	/// In aggiunta possiede le estensioni di conversione da enumerazione a stringa e viceversa.
	/// </summary>
	public static class frwsysLivelloMetaEntitaBaseFUISchedaNome
	{
		/// <summary>
		/// Collezione contenente tutti i valori dell'enumerazione <see cref="EntitaBaseFUIScheda" />.
		/// </summary>
		public static EntitaBaseFUIScheda[] ValoriConvertibili = new EntitaBaseFUIScheda[] { EntitaBaseFUIScheda.SchedaSemplice,EntitaBaseFUIScheda.SchedaEntita };
		/// <summary>
		/// Collezione contenente tutti i nomi dell'enumerazione <see cref="EntitaBaseFUIScheda" />.
		/// </summary>
		public static String[] Nome = new String[] { "SchedaSemplice","SchedaEntita" };
		#region Valori di enumerazione SchedaSemplice
		/// <summary>
		/// Costante stringa corrispondente all'elemento di enumerazione EntitaBaseFUIScheda.SchedaSemplice.
		/// </summary>
		public const String SchedaSemplice = "SchedaSemplice";
		/// <summary>
		/// Costante stringa corrispondente all'elemento di enumerazione EntitaBaseFUIScheda.SchedaEntita.
		/// </summary>
		public const String SchedaEntita = "SchedaEntita";
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco di elemento dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		private static String mToNome(EntitaBaseFUIScheda entitaBaseFUIScheda)
		{
			// Only the two members listed here return a name. Any other value yields null, and
			// ToNome then treats it as a combination.
			switch (entitaBaseFUIScheda)
			{
				case EntitaBaseFUIScheda.SchedaSemplice:
					return SchedaSemplice;
				case EntitaBaseFUIScheda.SchedaEntita:
					return SchedaEntita;
				default:
					return null;
			}
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco degli elementi dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		public static String ToNome(this EntitaBaseFUIScheda entitaBaseFUIScheda)
		{
			// A member value maps directly to its single name, so no separator appears.
			String s = mToNome(entitaBaseFUIScheda);
			if( s != null )
			{
				return s;
			}
			// Matching convertible values are pushed in ValoriConvertibili order. Popping reverses
			// that order, so for two matches the name of SchedaEntita would be written before
			// SchedaSemplice.
			Stack<EntitaBaseFUIScheda> stkEntitaBaseFUIScheda = new Stack<EntitaBaseFUIScheda>(2);
			foreach (EntitaBaseFUIScheda entitaBaseFUISchedaLoop in ValoriConvertibili)
			{
				if ((entitaBaseFUIScheda & entitaBaseFUISchedaLoop) != 0)
				{
					stkEntitaBaseFUIScheda.Push(entitaBaseFUISchedaLoop);
				}
			}
			// If no entry of ValoriConvertibili passes the test, the cast is rejected with the
			// value's default ToString text in the message.
			if (stkEntitaBaseFUIScheda.Count == 0)
			{
				   throw new System.InvalidCastException("Tipo " + entitaBaseFUIScheda.ToString() + " non riconosciuto.");
			}
			StringBuilder sb = new StringBuilder(stkEntitaBaseFUIScheda.Count);
			// This pops until the first nameable value is found and writes its name without a
			// separator. Entries popped before it are dropped.
			do
			{
				s = mToNome(stkEntitaBaseFUIScheda.Pop());
				if (s != null)
				{
					sb.Append(s);
					break;
				}
			}
			while (stkEntitaBaseFUIScheda.Count > 0);
			// Each entry still on the stack is enumerated without being removed and is appended
			// after '|'. This keeps the text parseable by
			// ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNome.
			foreach (EntitaBaseFUIScheda entitaBaseFUISchedaLoop in stkEntitaBaseFUIScheda)
			{
				s = (entitaBaseFUISchedaLoop).ToNome();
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
		public static String ToNome(this EntitaBaseFUIScheda? entitaBaseFUIScheda)
		{
			// A missing value becomes null, which matches the Nullable parse that returns null for
			// a null or empty text.
			if ((!entitaBaseFUIScheda.HasValue))
			{
				return null;
			}
			return (entitaBaseFUIScheda.Value).ToNome();
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		private static EntitaBaseFUIScheda mToEnum(String value, StringComparison stringComparison)
		{
			// Null or empty text names no member and throws. Callers that want null instead must
			// use the Nullable overload.
			if (String.IsNullOrEmpty(value))
			{
				throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EntitaBaseFUIScheda.");
			}
			// The names are tested in declaration order, and the comparison follows the caller's
			// StringComparison. The default is Ordinal, which is exact and case-sensitive.
			if (String.Equals(value, SchedaSemplice, stringComparison)) return EntitaBaseFUIScheda.SchedaSemplice;
			if (String.Equals(value, SchedaEntita, stringComparison)) return EntitaBaseFUIScheda.SchedaEntita;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EntitaBaseFUIScheda.");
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
			if (String.Equals(value, SchedaSemplice, stringComparison))
			{
				return true;
			}
			if (String.Equals(value, SchedaEntita, stringComparison))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static EntitaBaseFUIScheda ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNome(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNome(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static EntitaBaseFUIScheda ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNome(this String value, StringComparison stringComparison)
		{
			// Only a text containing '|' is split. A plain name is resolved directly by mToEnum.
			if (!String.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Empty segments are kept, so a leading, trailing or doubled '|' produces an empty
				// part. mToEnum then throws for that part.
				String[] values = value.Split('|');
				EntitaBaseFUIScheda? rtn_EntitaBaseFUIScheda = null;
				EntitaBaseFUIScheda? newEntitaBaseFUIScheda;
				foreach( String v in values )
				{
					try
					{
						newEntitaBaseFUIScheda = mToEnum(v, stringComparison);
					}
					catch (Exception ex)
					{
						// The inner error is wrapped so that the message shows both the whole text
						// and the offending part.
						throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione EntitaBaseFUIScheda.", ex);
					}
					// The first part starts the result and later parts are OR-ed in. For example,
					// "SchedaSemplice|SchedaEntita" gives the OR of the two members, and a
					// repeated name adds nothing.
					if (rtn_EntitaBaseFUIScheda == null)
					{
						rtn_EntitaBaseFUIScheda = newEntitaBaseFUIScheda;
					}
					else
					{
						rtn_EntitaBaseFUIScheda = rtn_EntitaBaseFUIScheda | newEntitaBaseFUIScheda;
					}
				}
				// Because the text contains '|', there are at least two parts. The result is
				// therefore assigned unless an exception has already left the method.
				return rtn_EntitaBaseFUIScheda.Value;
			}
			return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static EntitaBaseFUIScheda? ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNomeNullable(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNomeNullable(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static EntitaBaseFUIScheda? ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNomeNullable(this String value, StringComparison stringComparison)
		{
			// Null or empty text returns null rather than throwing. Unknown names still throw
			// through the non-nullable overload.
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			return value.ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNome(stringComparison);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(this String value)
		{
			return value.IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(this String value, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A text without '|' is one name to check. Otherwise every part must be a known name
			// for the text to be valid.
			if (!value.Contains('|'))
			{
				return value.mIs(stringComparison);
			}
			String[] values = value.Split('|');
			foreach( String v in values )
			{
				// Any empty or unknown part makes the whole text invalid.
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
		public static Boolean IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(this String value, EntitaBaseFUIScheda  entitaBaseFUIScheda)
		{
			return value.IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(entitaBaseFUIScheda, StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaEntitaBaseFUISchedaNome(this String value, EntitaBaseFUIScheda  entitaBaseFUIScheda, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A single name is compared with the result of ToNome for the given value. That call
			// can throw if the value cannot be named.
			if (!value.Contains('|'))
			{
				return String.Equals(value, entitaBaseFUIScheda.ToNome(), stringComparison);
			}
			EntitaBaseFUIScheda rtn_entitaBaseFUIScheda;
			// A combined text is compared as a parsed value, so "SchedaEntita|SchedaSemplice" and
			// "SchedaSemplice|SchedaEntita" give the same result. A parse failure means false.
			try
			{
				rtn_entitaBaseFUIScheda = value.ToEnumFromfrwsysLivelloMetaEntitaBaseFUISchedaNome(stringComparison);
			}
			catch
			{
				return false;
			}
			return rtn_entitaBaseFUIScheda == entitaBaseFUIScheda;
		}
		#endregion
	}
}
