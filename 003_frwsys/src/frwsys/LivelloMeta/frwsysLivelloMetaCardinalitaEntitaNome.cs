/*
 * Converts CardinalitaEntita values to and from the text names "Bassa" and "Alta", and treats the
 * enum as combinable flags written as names joined by '|'. ToNome first tries the private switch.
 * For any other value it breaks the value into the members of ValoriConvertibili it shares bits
 * with. The parse methods split text on '|', map each token through mToEnum and OR the results.
 * The Is methods check the same text but return false instead of throwing. Overloads without a
 * StringComparison use Ordinal, so matching is case-sensitive.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
	public static class frwsysLivelloMetaCardinalitaEntitaNome
	{
		public const string Bassa = "Bassa";
		public const string Alta = "Alta";

		/// <summary>
		/// Members that ToNome tests one by one when a value has no name of its own; their order
		/// here sets the order of names in the joined output.
		/// </summary>
		public static CardinalitaEntita[] ValoriConvertibili =
		{
			CardinalitaEntita.Bassa,
			CardinalitaEntita.Alta,
		};

		public static string[] Nome =
		{
			"Bassa",
			"Alta",
		};

		/// <summary>
		/// Returns a name only for an exact member; any other value, such as a combination, gives
		/// null, so ToNome falls back to flag splitting.
		/// </summary>
		private static string mToNome(this CardinalitaEntita cardinalitaEntita)
		{
			switch (cardinalitaEntita)
			{
				case CardinalitaEntita.Bassa:
					return Bassa;
				case CardinalitaEntita.Alta:
					return Alta;
				default:
					return null;
			}
		}

		public static string ToNome(this CardinalitaEntita cardinalitaEntita)
		{
			string valore = cardinalitaEntita.mToNome();
			if (valore != null)
			{
				return valore;
			}
			// Collects each listed member that shares at least one bit with the value. A member
			// whose numeric value is zero can never pass this test.
			Stack<CardinalitaEntita> stack = new Stack<CardinalitaEntita>(2);
			foreach (CardinalitaEntita valoreEnum in ValoriConvertibili)
			{
				if (0 != (cardinalitaEntita & valoreEnum))
					stack.Push(valoreEnum);
			}
			if (stack.Count == 0)
			{
				throw new InvalidCastException("Tipo " + cardinalitaEntita.ToString() + " non riconosciuto.");
			}
			StringBuilder sb = new StringBuilder(stack.Count);
			while (stack.Count > 0)
			{
				string valoreToken = stack.Pop().mToNome();
				if (null != valoreToken)
				{
					sb.Append(valoreToken);
					break;
				}
			}
			// Enumerating a Stack runs from top to bottom, so the remaining members follow in
			// reverse list order, each after a '|'. For example, if Bassa and Alta are separate
			// bits, their combination pushes Bassa then Alta, Alta is popped first, and the result
			// is "Alta|Bassa".
			foreach (CardinalitaEntita valoreEnum2 in stack)
			{
				string valore2 = valoreEnum2.ToNome();
				if (valore2 != null)
				{
					sb.Append("|");
					sb.Append(valore2);
				}
			}
			return sb.ToString();
		}

		public static string ToNome(this CardinalitaEntita? cardinalitaEntita)
		{
			if (!cardinalitaEntita.HasValue)
				return null;
			return cardinalitaEntita.Value.ToNome();
		}

		/// <summary>
		/// Null, empty or unknown text throws InvalidCastException rather than yielding a default
		/// member.
		/// </summary>
		private static CardinalitaEntita mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione CardinalitaEntita.");
			if (string.Equals(value, Bassa, stringComparison))
				return CardinalitaEntita.Bassa;
			if (string.Equals(value, Alta, stringComparison))
				return CardinalitaEntita.Alta;
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione CardinalitaEntita.");
		}

		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if (string.Equals(value, Bassa, stringComparison))
				return true;
			if (string.Equals(value, Alta, stringComparison))
				return true;
			return false;
		}

		public static CardinalitaEntita ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNome(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNome(StringComparison.Ordinal);
		}

		/// <summary>
		/// Text with '|' is split, and each token is parsed and ORed in, so "Bassa|Alta" and
		/// "Alta|Bassa" give the same value. An empty token, as in "Alta|", fails mToEnum, and the
		/// whole call throws with that failure as the inner exception.
		/// </summary>
		public static CardinalitaEntita ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNome(this string value, StringComparison stringComparison)
		{
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] tokens = value.Split('|');
				CardinalitaEntita? risultato = null;
				foreach (string token in tokens)
				{
					CardinalitaEntita? valoreEnum;
					try
					{
						valoreEnum = mToEnum(token, stringComparison);
					}
					catch (Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + token + " che non corrispone ad un Nome valido per l'enumerazione CardinalitaEntita.", ex);
					}
					if (!risultato.HasValue)
					{
						risultato = valoreEnum;
					}
					else
					{
						risultato = risultato | valoreEnum;
					}
				}
				// Splitting text that contains '|' yields at least two tokens, and any bad token
				// throws, so risultato always has a value here.
				return risultato.Value;
			}
			else
				return mToEnum(value, stringComparison);
		}

		public static CardinalitaEntita? ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNomeNullable(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNomeNullable(StringComparison.Ordinal);
		}

		public static CardinalitaEntita? ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			return value.ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNome(stringComparison);
		}

		public static bool IsfrwsysLivelloMetaCardinalitaEntitaNome(this string value)
		{
			return value.IsfrwsysLivelloMetaCardinalitaEntitaNome(StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaCardinalitaEntitaNome(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if (!value.Contains('|'))
				return mIs(value, stringComparison);
			else
			{
				string[] tokens = value.Split('|');
				foreach (string token in tokens)
				{
					if (!mIs(token, stringComparison))
						return false;
				}
				return true;
			}
		}

		public static bool IsfrwsysLivelloMetaCardinalitaEntitaNome(this string value, CardinalitaEntita cardinalitaEntita)
		{
			return value.IsfrwsysLivelloMetaCardinalitaEntitaNome(cardinalitaEntita, StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaCardinalitaEntitaNome(this string value, CardinalitaEntita cardinalitaEntita, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			// Plain text matches only when the enum is a single named member, because a
			// combination's name contains '|'. ToNome throws if the enum shares no bits with a
			// known member.
			if (!value.Contains('|'))
				return string.Equals(value, cardinalitaEntita.ToNome(), stringComparison);
			else
			{
				CardinalitaEntita valoreEnum;
				try
				{
					valoreEnum = value.ToEnumFromfrwsysLivelloMetaCardinalitaEntitaNome(stringComparison);
				}
				catch
				{
					return false;
				}
				return valoreEnum == cardinalitaEntita;
			}
		}
	}
}
