/*
 * Converts TipoGerarchia values to and from the names "TabellaPerTipo" and "TabellaPerGerarchia",
 * with combined flag values written as names joined by '|'. ToNome tries the direct switch first.
 * For other values it decomposes the value over ValoriConvertibili by bitwise AND. The parse
 * methods split text on '|', map each token with mToEnum and OR them together. The Is methods give
 * the same verdicts as booleans instead of exceptions. StringComparison.Ordinal, which is
 * case-sensitive, is the default wherever no comparison is passed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys.LivelloMeta
{
	public static class frwsysLivelloMetaTipoGerarchiaNome
	{
		public const string TabellaPerTipo = "TabellaPerTipo";
		public const string TabellaPerGerarchia = "TabellaPerGerarchia";

		/// <summary>
		/// Checked in this order by ToNome's fallback; the output lists matches in reverse of it.
		/// </summary>
		public static TipoGerarchia[] ValoriConvertibili =
		{
			TipoGerarchia.TabellaPerTipo,
			TipoGerarchia.TabellaPerGerarchia,
		};

		public static string[] Nome =
		{
			"TabellaPerTipo",
			"TabellaPerGerarchia",
		};

		/// <summary>
		/// Null for anything but an exact member, including combinations.
		/// </summary>
		private static string mToNome(this TipoGerarchia tipoGerarchia)
		{
			switch (tipoGerarchia)
			{
				case TipoGerarchia.TabellaPerTipo:
					return TabellaPerTipo;
				case TipoGerarchia.TabellaPerGerarchia:
					return TabellaPerGerarchia;
				default:
					return null;
			}
		}

		public static string ToNome(this TipoGerarchia tipoGerarchia)
		{
			string valore = tipoGerarchia.mToNome();
			if (valore != null)
			{
				return valore;
			}
			// Collects the members present in the value; a zero-valued member cannot be detected
			// this way.
			Stack<TipoGerarchia> stack = new Stack<TipoGerarchia>(2);
			foreach (TipoGerarchia valoreEnum in ValoriConvertibili)
			{
				if (0 != (tipoGerarchia & valoreEnum))
					stack.Push(valoreEnum);
			}
			// Throws when the value contains none of the known bits.
			if (stack.Count == 0)
			{
				throw new InvalidCastException("Tipo " + tipoGerarchia.ToString() + " non riconosciuto.");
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
			// After the popped first name, the remaining stack entries follow top to bottom with a
			// '|' before each. If both members are separate bits, their combination gives
			// "TabellaPerGerarchia|TabellaPerTipo".
			foreach (TipoGerarchia valoreEnum2 in stack)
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

		public static string ToNome(this TipoGerarchia? tipoGerarchia)
		{
			if (!tipoGerarchia.HasValue)
				return null;
			return tipoGerarchia.Value.ToNome();
		}

		/// <summary>
		/// Throws for null, empty or unknown text; the caller never gets a fallback member.
		/// </summary>
		private static TipoGerarchia mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipoGerarchia.");
			if (string.Equals(value, TabellaPerTipo, stringComparison))
				return TipoGerarchia.TabellaPerTipo;
			if (string.Equals(value, TabellaPerGerarchia, stringComparison))
				return TipoGerarchia.TabellaPerGerarchia;
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipoGerarchia.");
		}

		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if (string.Equals(value, TabellaPerTipo, stringComparison))
				return true;
			if (string.Equals(value, TabellaPerGerarchia, stringComparison))
				return true;
			return false;
		}

		public static TipoGerarchia ToEnumFromfrwsysLivelloMetaTipoGerarchiaNome(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoGerarchiaNome(StringComparison.Ordinal);
		}

		public static TipoGerarchia ToEnumFromfrwsysLivelloMetaTipoGerarchiaNome(this string value, StringComparison stringComparison)
		{
			// For '|' text, every token is parsed and ORed, so token order does not change the
			// result. An empty token, as in "TabellaPerTipo|", throws with the failure as inner
			// exception.
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] tokens = value.Split('|');
				TipoGerarchia? risultato = null;
				foreach (string token in tokens)
				{
					TipoGerarchia? valoreEnum;
					try
					{
						valoreEnum = mToEnum(token, stringComparison);
					}
					catch (Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + token + " che non corrispone ad un Nome valido per l'enumerazione TipoGerarchia.", ex);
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
				// Always set here: at least two tokens exist, and every invalid one has thrown.
				return risultato.Value;
			}
			else
				return mToEnum(value, stringComparison);
		}

		public static TipoGerarchia? ToEnumFromfrwsysLivelloMetaTipoGerarchiaNomeNullable(this string value)
		{
			return value.ToEnumFromfrwsysLivelloMetaTipoGerarchiaNomeNullable(StringComparison.Ordinal);
		}

		/// <summary>
		/// Null or empty text returns null rather than throwing; otherwise behaves like the
		/// non-nullable parse.
		/// </summary>
		public static TipoGerarchia? ToEnumFromfrwsysLivelloMetaTipoGerarchiaNomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			return value.ToEnumFromfrwsysLivelloMetaTipoGerarchiaNome(stringComparison);
		}

		public static bool IsfrwsysLivelloMetaTipoGerarchiaNome(this string value)
		{
			return value.IsfrwsysLivelloMetaTipoGerarchiaNome(StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaTipoGerarchiaNome(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if (!value.Contains('|'))
				return mIs(value, stringComparison);
			else
			{
				// All tokens must be known names; a single bad or empty token makes the result
				// false.
				string[] tokens = value.Split('|');
				foreach (string token in tokens)
				{
					if (!mIs(token, stringComparison))
						return false;
				}
				return true;
			}
		}

		public static bool IsfrwsysLivelloMetaTipoGerarchiaNome(this string value, TipoGerarchia tipoGerarchia)
		{
			return value.IsfrwsysLivelloMetaTipoGerarchiaNome(tipoGerarchia, StringComparison.Ordinal);
		}

		public static bool IsfrwsysLivelloMetaTipoGerarchiaNome(this string value, TipoGerarchia tipoGerarchia, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			// A '|'-free text can equal only a single member's name; ToNome throws if the enum
			// shares no known bits.
			if (!value.Contains('|'))
				return string.Equals(value, tipoGerarchia.ToNome(), stringComparison);
			else
			{
				// Combined text is parsed and compared as a whole flag value, and a parse failure
				// returns false.
				TipoGerarchia valoreEnum;
				try
				{
					valoreEnum = value.ToEnumFromfrwsysLivelloMetaTipoGerarchiaNome(stringComparison);
				}
				catch
				{
					return false;
				}
				return valoreEnum == tipoGerarchia;
			}
		}
	}
}
