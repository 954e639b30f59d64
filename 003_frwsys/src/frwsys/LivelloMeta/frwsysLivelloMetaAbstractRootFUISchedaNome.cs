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
	/// elementi dell'enumerazione <see cref="AbstractRootFUIScheda" />.
	/// In aggiunta possiede le estensioni di conversione da enumerazione a stringa e viceversa.
	/// </summary>
	public static class frwsysLivelloMetaAbstractRootFUISchedaNome
	{
		#region Valori di enumerazione Scheda
		/// <summary>
		/// Costante stringa corrispondente all'elemento di enumerazione AbstractRootFUIScheda.Scheda.
		/// </summary>
		public const String Scheda = "Scheda";
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco di elemento dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		private static String mToNome(AbstractRootFUIScheda abstractRootFUIScheda)
		{
			// A value that exactly matches a member gets its name here. Any other value, such as a
			// combination, falls to default and returns null. ToNome reads that null as the signal
			// to take its combined-value path.
			switch (abstractRootFUIScheda)
			{
				case AbstractRootFUIScheda.Scheda:
					return Scheda;
				default:
					return null;
			}
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente nome univoco degli elementi dell'enumerazione,
		/// modificabile in generazione.
		/// </summary>
		public static String ToNome(this AbstractRootFUIScheda abstractRootFUIScheda)
		{
			   // This is the fast path: a value that mToNome recognises is returned as its single
			   // name, and no '|' is ever added.
			   String s = mToNome(abstractRootFUIScheda);
			if( s != null )
			{
				return s;
			}
			// Every entry of ValoriConvertibili that passes the test below is pushed in array
			// order. Popping then yields them in reverse, so the last entry of ValoriConvertibili
			// is written first.
			Stack<AbstractRootFUIScheda> stkAbstractRootFUIScheda = new Stack<AbstractRootFUIScheda>(1);
			foreach (AbstractRootFUIScheda abstractRootFUISchedaLoop in ValoriConvertibili)
			{
				if ((abstractRootFUIScheda & abstractRootFUISchedaLoop) != 0)
				{
					stkAbstractRootFUIScheda.Push(abstractRootFUISchedaLoop);
				}
			}
			// If no convertible value passes the test, there is nothing to name, so the cast is
			// rejected rather than returning an empty string.
			if (stkAbstractRootFUIScheda.Count == 0)
			{
				   throw new System.InvalidCastException("Tipo " + abstractRootFUIScheda.ToString() + " non riconosciuto.");
			}
			StringBuilder sb = new StringBuilder(stkAbstractRootFUIScheda.Count);
			// This loop pops until it reaches the first value that mToNome can name, and writes
			// that name with no leading separator. Values popped before it are discarded.
			do
			{
				s = mToNome(stkAbstractRootFUIScheda.Pop());
				if (s != null)
				{
					sb.Append(s);
					break;
				}
			}
			while (stkAbstractRootFUIScheda.Count > 0);
			// Whatever is still on the stack is enumerated from top to bottom without being
			// removed. Each name is written after a '|', so the result has the form "A|B".
			// ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNome can parse that form back.
			foreach (AbstractRootFUIScheda abstractRootFUISchedaLoop in stkAbstractRootFUIScheda)
			{
				s = (abstractRootFUISchedaLoop).ToNome();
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
		public static String ToNome(this AbstractRootFUIScheda? abstractRootFUIScheda)
		{
			// A missing value maps to null, not to an exception. This mirrors the Nullable parse,
			// which returns null for a null or empty text.
			if ((!abstractRootFUIScheda.HasValue))
			{
				return null;
			}
			return (abstractRootFUIScheda.Value).ToNome();
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		private static AbstractRootFUIScheda mToEnum(String value, StringComparison stringComparison)
		{
			// Null or empty text cannot name a member and throws here. The Nullable overload
			// filters this case out before it gets here.
			if (String.IsNullOrEmpty(value))
			{
				throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione AbstractRootFUIScheda.");
			}
			// The comparison follows the caller's StringComparison. The public overloads default
			// to Ordinal, so case must match exactly unless a caller asks otherwise.
			if (String.Equals(value, Scheda, stringComparison)) return AbstractRootFUIScheda.Scheda;
			throw new System.InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione AbstractRootFUIScheda.");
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
			if (String.Equals(value, Scheda, stringComparison))
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static AbstractRootFUIScheda ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNome(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNome(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static AbstractRootFUIScheda ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNome(this String value, StringComparison stringComparison)
		{
			// Only a text containing '|' is treated as a combination. A single name goes straight
			// to mToEnum.
			if (!String.IsNullOrEmpty(value) && value.Contains("|"))
			{
				// Split keeps empty segments, so "Scheda|" or "|Scheda" produces an empty part.
				// mToEnum rejects that part, and the whole value fails.
				String[] values = value.Split('|');
				AbstractRootFUIScheda? rtn_AbstractRootFUIScheda = null;
				AbstractRootFUIScheda? newAbstractRootFUIScheda;
				foreach( String v in values )
				{
					try
					{
						newAbstractRootFUIScheda = mToEnum(v, stringComparison);
					}
					catch (Exception ex)
					{
						// The inner error is wrapped so that the message names both the full text
						// and the part that did not match.
						throw new System.InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + v + " che non corrispone ad un Nome valido per l'enumerazione AbstractRootFUIScheda.", ex);
					}
					// The first part seeds the result and each later part is OR-ed in. Repeating a
					// name, as in "Scheda|Scheda", leaves the result unchanged.
					if (rtn_AbstractRootFUIScheda == null)
					{
						rtn_AbstractRootFUIScheda = newAbstractRootFUIScheda;
					}
					else
					{
						rtn_AbstractRootFUIScheda = rtn_AbstractRootFUIScheda | newAbstractRootFUIScheda;
					}
				}
				// At least one part always exists here, because the text contains '|'. If any part
				// fails, the method has already thrown, so the result has been assigned.
				return rtn_AbstractRootFUIScheda.Value;
			}
			return mToEnum(value, stringComparison);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static AbstractRootFUIScheda? ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNomeNullable(this String value)
		{
			return value.ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNomeNullable(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che ottiene il corrispondente elemento dell'enumerazione.
		/// </summary>
		public static AbstractRootFUIScheda? ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNomeNullable(this String value, StringComparison stringComparison)
		{
			// Null or empty text gives null instead of the exception the non-nullable overload
			// would throw. Any other text that does not match still throws.
			if (String.IsNullOrEmpty(value))
			{
				return null;
			}
			return value.ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNome(stringComparison);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaAbstractRootFUISchedaNome(this String value)
		{
			return value.IsfrwsysLivelloMetaAbstractRootFUISchedaNome(StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaAbstractRootFUISchedaNome(this String value, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A text without '|' is checked as one name. A text with '|' is valid only if every
			// part is a known name.
			if (!value.Contains('|'))
			{
				return value.mIs(stringComparison);
			}
			String[] values = value.Split('|');
			foreach( String v in values )
			{
				// An empty part, as in "Scheda||Scheda", fails mIs, so the whole text is reported
				// as invalid.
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
		public static Boolean IsfrwsysLivelloMetaAbstractRootFUISchedaNome(this String value, AbstractRootFUIScheda  abstractRootFUIScheda)
		{
			return value.IsfrwsysLivelloMetaAbstractRootFUISchedaNome(abstractRootFUIScheda, StringComparison.Ordinal);
		}
		/// <summary>
		/// Estensione che verifica la rappresentazione enumerativa di un valore stringa.
		/// </summary>
		public static Boolean IsfrwsysLivelloMetaAbstractRootFUISchedaNome(this String value, AbstractRootFUIScheda  abstractRootFUIScheda, StringComparison stringComparison)
		{
			if (String.IsNullOrEmpty(value))
			{
				return false;
			}
			// A single name is compared with the name that ToNome produces for the given value.
			// ToNome can itself throw for a value it does not recognise.
			if (!value.Contains('|'))
			{
				return String.Equals(value, abstractRootFUIScheda.ToNome(), stringComparison);
			}
			AbstractRootFUIScheda rtn_abstractRootFUIScheda;
			// A combined text is parsed and compared as a value, so the order of the parts does
			// not matter. Any parse failure is reported as false rather than thrown.
			try
			{
				rtn_abstractRootFUIScheda = value.ToEnumFromfrwsysLivelloMetaAbstractRootFUISchedaNome(stringComparison);
			}
			catch
			{
				return false;
			}
			return rtn_abstractRootFUIScheda == abstractRootFUIScheda;
		}
		#endregion
		/// <summary>
		/// Collezione contenente tutti i valori dell'enumerazione <see cref="AbstractRootFUIScheda" />.
		/// </summary>
		public static AbstractRootFUIScheda[] ValoriConvertibili = new AbstractRootFUIScheda[] { AbstractRootFUIScheda.Scheda };
		/// <summary>
		/// Collezione contenente tutti i nomi dell'enumerazione <see cref="AbstractRootFUIScheda" />.
		/// </summary>
		public static String[] Nome = new String[] { "Scheda" };
	}
}
