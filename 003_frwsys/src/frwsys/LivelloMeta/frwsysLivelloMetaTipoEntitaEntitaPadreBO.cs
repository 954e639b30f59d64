/*
 * Converts TipoEntita values to and from the strings "Entita", "EntitaAssociativa" and
 * "EntitaDetail". Combined flag values are written as those strings joined by '|'. Writing goes
 * through ToEntitaPadreBO: a direct switch first, then a bitwise split over ValoriConvertibili.
 * Reading splits on '|', maps each token through mToEnum and ORs the members. The Is overloads
 * test text without throwing. Overloads without a StringComparison default to case-sensitive
 * Ordinal matching.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
	public static class frwsysLivelloMetaTipoEntitaEntitaPadreBO
	{
		/// <summary>
		/// These strings are not the member names: Normale maps to "Entita", and the other two add
		/// an "Entita" prefix, so parsing the text "Normale" fails here.
		/// </summary>
		public const string Normale = "Entita";
		public const string Associativa = "EntitaAssociativa";
		public const string Detail = "EntitaDetail";

		public static TipoEntita[] ValoriConvertibili =
		{
			TipoEntita.Normale,
			TipoEntita.Associativa,
			TipoEntita.Detail,
		};

		/// <summary>
		/// Same strings as the constants, in the order of ValoriConvertibili.
		/// </summary>
		public static string[] EntitaPadreBO =
		{
			"Entita",
			"EntitaAssociativa",
			"EntitaDetail",
		};

		private static string mToEntitaPadreBO(this TipoEntita tipoEntita)
		{
			switch (tipoEntita)
			{
				case TipoEntita.Normale:
					return Normale;
				case TipoEntita.Associativa:
					return Associativa;
				case TipoEntita.Detail:
					return Detail;
				default:
					return null;
			}
		}

		public static string ToEntitaPadreBO(this TipoEntita tipoEntita)
		{
			string valore = tipoEntita.mToEntitaPadreBO();
			if (valore != null)
			{
				return valore;
			}
			// Fallback for a value with no direct string: each listed member sharing a bit with it
			// is pushed. A zero-valued member is never pushed.
			Stack<TipoEntita> stack = new Stack<TipoEntita>(3);
			foreach (TipoEntita valoreEnum in ValoriConvertibili)
			{
				if (0 != (tipoEntita & valoreEnum))
					stack.Push(valoreEnum);
			}
			// If no known bit is present, the call throws instead of returning an empty string.
			if (stack.Count == 0)
			{
				throw new InvalidCastException("Tipo " + tipoEntita.ToString() + " non riconosciuto.");
			}
			StringBuilder sb = new StringBuilder(stack.Count);
			while (stack.Count > 0)
			{
				string valoreToken = stack.Pop().mToEntitaPadreBO();
				if (null != valoreToken)
				{
					sb.Append(valoreToken);
					break;
				}
			}
			// The first string comes from the top of the stack; Stack enumeration then continues
			// top to bottom, adding '|' before each. If Normale and Detail are separate bits,
			// their combination pushes Normale then Detail and produces "EntitaDetail|Entita".
			foreach (TipoEntita valoreEnum2 in stack)
			{
				string valore2 = valoreEnum2.ToEntitaPadreBO();
				if (valore2 != null)
				{
					sb.Append("|");
					sb.Append(valore2);
				}
			}
			return sb.ToString();
		}

		public static string ToEntitaPadreBO(this TipoEntita? tipoEntita)
		{
			if (!tipoEntita.HasValue)
				return null;
			return tipoEntita.Value.ToEntitaPadreBO();
		}

		/// <summary>
		/// Throws InvalidCastException for null, empty or unknown text; mIs below applies the same
		/// matching but returns false.
		/// </summary>
		private static TipoEntita mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore EntitaPadreBO per l'enumerazione TipoEntita.");
			if (string.Equals(value, Normale, stringComparison))
				return TipoEntita.Normale;
			if (string.Equals(value, Associativa, stringComparison))
				return TipoEntita.Associativa;
			if (string.Equals(value, Detail, stringComparison))
				return TipoEntita.Detail;
			throw new InvalidCastException("il valore " + value + " non è un valore di EntitaPadreBO valido per l'enumerazione TipoEntita.");
		}

		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if (string.Equals(value, Normale, stringComparison))
				return true;
			if (string.Equals(value, Associativa, stringComparison))
				return true;
			if (string.Equals(value, Detail, stringComparison))
				return true;
			return false;
		}

		public static TipoEntita ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBO(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBO(StringComparison.Ordinal);
		}

		public static TipoEntita ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBO(this string value, StringComparison stringComparison)
		{
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] tokens = value.Split('|');
				TipoEntita? risultato = null;
				foreach (string token in tokens)
				{
					TipoEntita? valoreEnum;
					try
					{
						valoreEnum = mToEnum(token, stringComparison);
					}
					catch (Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + token + " che non corrispone ad un EntitaPadreBO valido per l'enumerazione TipoEntita.", ex);
					}
					// The first token seeds the result and later ones are ORed in, so token order
					// does not affect the value. Any bad token, including an empty one from a
					// leading, trailing or doubled '|', has already thrown above.
					if (!risultato.HasValue)
					{
						risultato = valoreEnum;
					}
					else
					{
						risultato = risultato | valoreEnum;
					}
				}
				return risultato.Value;
			}
			else
				return mToEnum(value, stringComparison);
		}

		public static TipoEntita? ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBONullable(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBONullable(StringComparison.Ordinal);
		}

		/// <summary>
		/// Null or empty text gives null here, while the non-nullable parse throws for it; other
		/// invalid text still throws.
		/// </summary>
		public static TipoEntita? ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBONullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			return value.ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBO(stringComparison);
		}

		public static bool IsfrwsysLivelloMetaTipoEntitaEntitaPadreBO(this string value)
		{
			return value.IsfrwsysLivelloMetaTipoEntitaEntitaPadreBO(StringComparison.Ordinal);
		}

		/// <summary>
		/// Combined text is valid only if every '|'-separated token is one of the three strings.
		/// </summary>
		public static bool IsfrwsysLivelloMetaTipoEntitaEntitaPadreBO(this string value, StringComparison stringComparison)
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

		public static bool IsfrwsysLivelloMetaTipoEntitaEntitaPadreBO(this string value, TipoEntita tipoEntita)
		{
			return value.IsfrwsysLivelloMetaTipoEntitaEntitaPadreBO(tipoEntita, StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaTipoEntitaEntitaPadreBO(this string value, TipoEntita tipoEntita, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			// Without '|', the text is compared to the enum's string, which never contains '|'
			// only when the enum is a single member.
			if (!value.Contains('|'))
				return string.Equals(value, tipoEntita.ToEntitaPadreBO(), stringComparison);
			else
			{
				// Combined text is parsed and compared as one flag value; any parse failure is
				// reported as no match.
				TipoEntita valoreEnum;
				try
				{
					valoreEnum = value.ToEnumFromfrwsysLivelloMetaTipoEntitaEntitaPadreBO(stringComparison);
				}
				catch
				{
					return false;
				}
				return valoreEnum == tipoEntita;
			}
		}
	}
}
