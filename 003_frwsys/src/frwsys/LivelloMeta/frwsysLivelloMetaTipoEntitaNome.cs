/*
 * Converts TipoEntita values to and from the names "Normale", "Associativa" and "Detail", which
 * here equal the member names. Combinations are written as names joined by '|'. ToNome uses the
 * switch in mToNome for a single member and otherwise splits the value into the flags of
 * ValoriConvertibili. Parsing splits on '|', converts each token with mToEnum and ORs the results.
 * The Is methods test text without throwing. StringComparison defaults to Ordinal, so case matters
 * unless the caller passes another comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
	public static class frwsysLivelloMetaTipoEntitaNome
	{
		public const string Normale = "Normale";
		public const string Associativa = "Associativa";
		public const string Detail = "Detail";

		/// <summary>
		/// Order matters: ToNome pushes matches in this order, so the joined name lists them in
		/// reverse.
		/// </summary>
		public static TipoEntita[] ValoriConvertibili =
		{
			TipoEntita.Normale,
			TipoEntita.Associativa,
			TipoEntita.Detail,
		};

		public static string[] Nome =
		{
			"Normale",
			"Associativa",
			"Detail",
		};

		/// <summary>
		/// Null means "no single member", which sends ToNome into flag splitting.
		/// </summary>
		private static string mToNome(this TipoEntita tipoEntita)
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

		public static string ToNome(this TipoEntita tipoEntita)
		{
			string valore = tipoEntita.mToNome();
			if (valore != null)
			{
				return valore;
			}
			// Each member sharing at least one bit with the value is pushed; a member equal to
			// zero never is.
			Stack<TipoEntita> stack = new Stack<TipoEntita>(3);
			foreach (TipoEntita valoreEnum in ValoriConvertibili)
			{
				if (0 != (tipoEntita & valoreEnum))
					stack.Push(valoreEnum);
			}
			// No shared bits means the value is unknown, and InvalidCastException is thrown.
			if (stack.Count == 0)
			{
				throw new InvalidCastException("Tipo " + tipoEntita.ToString() + " non riconosciuto.");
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
			// The rest of the stack is read top to bottom, each name prefixed by '|'. If
			// Associativa and Detail are separate bits, their combination yields
			// "Detail|Associativa".
			foreach (TipoEntita valoreEnum2 in stack)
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

		public static string ToNome(this TipoEntita? tipoEntita)
		{
			if (!tipoEntita.HasValue)
				return null;
			return tipoEntita.Value.ToNome();
		}

		/// <summary>
		/// Exact match only under the given comparison; null, empty or unknown text throws.
		/// </summary>
		private static TipoEntita mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoEntita.");
			if (string.Equals(value, Normale, stringComparison))
				return TipoEntita.Normale;
			if (string.Equals(value, Associativa, stringComparison))
				return TipoEntita.Associativa;
			if (string.Equals(value, Detail, stringComparison))
				return TipoEntita.Detail;
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoEntita.");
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

		public static TipoEntita ToEnumFromfrwsysLivelloMetaTipoEntitaNome(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoEntitaNome(StringComparison.Ordinal);
		}

		public static TipoEntita ToEnumFromfrwsysLivelloMetaTipoEntitaNome(this string value, StringComparison stringComparison)
		{
			// Each '|'-separated token must parse, otherwise the call throws with the token's
			// failure attached. Valid tokens are ORed, so "Detail|Normale" equals
			// "Normale|Detail".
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
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + token + " che non corrispone ad un Nome valido per l'enumerazione TipoEntita.", ex);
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
				return risultato.Value;
			}
			else
				return mToEnum(value, stringComparison);
		}

		public static TipoEntita? ToEnumFromfrwsysLivelloMetaTipoEntitaNomeNullable(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoEntitaNomeNullable(StringComparison.Ordinal);
		}

		/// <summary>
		/// Null or empty text becomes null instead of an exception.
		/// </summary>
		public static TipoEntita? ToEnumFromfrwsysLivelloMetaTipoEntitaNomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			return value.ToEnumFromfrwsysLivelloMetaTipoEntitaNome(stringComparison);
		}

		public static bool IsfrwsysLivelloMetaTipoEntitaNome(this string value)
		{
			return value.IsfrwsysLivelloMetaTipoEntitaNome(StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaTipoEntitaNome(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if (!value.Contains('|'))
				return mIs(value, stringComparison);
			else
			{
				// One invalid or empty token, as from "Detail|", makes the whole check false.
				string[] tokens = value.Split('|');
				foreach (string token in tokens)
				{
					if (!mIs(token, stringComparison))
						return false;
				}
				return true;
			}
		}

		public static bool IsfrwsysLivelloMetaTipoEntitaNome(this string value, TipoEntita tipoEntita)
		{
			return value.IsfrwsysLivelloMetaTipoEntitaNome(tipoEntita, StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaTipoEntitaNome(this string value, TipoEntita tipoEntita, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			// Only matches a single-member enum, since a combined name always contains '|'; ToNome
			// throws for an enum with no known bits.
			if (!value.Contains('|'))
				return string.Equals(value, tipoEntita.ToNome(), stringComparison);
			else
			{
				// Combined text is compared after parsing, and parse errors count as a mismatch.
				TipoEntita valoreEnum;
				try
				{
					valoreEnum = value.ToEnumFromfrwsysLivelloMetaTipoEntitaNome(stringComparison);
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
