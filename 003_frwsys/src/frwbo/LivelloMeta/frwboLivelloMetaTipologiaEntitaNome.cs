/*
 * Translates TipologiaEntita values to and from the names Normale, Associativa and Detail, as
 * extension methods. A value with no direct case becomes several names separated by "|", and such
 * text parses back by OR-ing each part. Private helpers do the one-name mapping and checks. The
 * public overloads handle null, split on "|" and default to ordinal, case-sensitive comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwbo.LivelloMeta
{
	public static class frwboLivelloMetaTipologiaEntitaNome
	{
		public const string Normale = "Normale";
		public const string Associativa = "Associativa";
		public const string Detail = "Detail";

		/// <summary>
		/// Answers null for a value no case covers; ToNome relies on this to switch to building a
		/// combined name.
		/// </summary>
		private static string mToNome(TipologiaEntita tipologiaEntita)
		{
			switch(tipologiaEntita)
			{
				case TipologiaEntita.Normale:
					return Normale;
				
				case TipologiaEntita.Associativa:
					return Associativa;
				
				case TipologiaEntita.Detail:
					return Detail;
				
			}
			return null;
		}
		/// <summary>
		/// Unnamed values are split into the ValoriConvertibili members they share bits with,
		/// pushed in array order. A value overlapping Normale and Detail pushes Normale, then
		/// Detail, pops Detail first and returns "Detail|Normale".
		/// </summary>
		public static string ToNome(this TipologiaEntita tipologiaEntita)
		{
			var stringa = mToNome(tipologiaEntita);
			if (stringa != null)
				return stringa;

			Stack<TipologiaEntita> stack = new Stack<TipologiaEntita>(3);
			foreach (TipologiaEntita valore in ValoriConvertibili)
			{
				if ((tipologiaEntita & valore) != 0)
					stack.Push(valore);
			}

			// With nothing pushed, the value shares no bit with any listed member and
			// InvalidCastException is thrown.
			if (stack.Count == 0)
				throw new InvalidCastException("Tipo " + tipologiaEntita + " non riconosciuto.");

			StringBuilder sb = new StringBuilder(stack.Count);

			// Only the first pop is written bare; breaking out keeps the remaining members for the
			// "|"-prefixed loop.
			while (stack.Count > 0)
			{
				stringa = mToNome(stack.Pop());
				if (stringa != null)
				{
					sb.Append(stringa);
					break;
				}
			}

			// A Stack enumerates in pop order, so the reversed sequence continues. Each member is
			// listed, so ToNome returns its name directly.
			foreach (TipologiaEntita valore in stack)
			{
				stringa = ToNome(valore);
				if (stringa != null)
				{
					sb.Append("|");
					sb.Append(stringa);
				}
			}
			return sb.ToString();
		}
		public static string ToNome(this TipologiaEntita? tipologiaEntita)
		{
			if (!tipologiaEntita.HasValue)
				return null;
			return tipologiaEntita.Value.ToNome();
		}

		/// <summary>
		/// Null or empty throws, as does any text other than exactly one of the three names under
		/// the given comparison.
		/// </summary>
		private static TipologiaEntita mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione TipologiaEntita.");

			if(string.Equals(value, Normale, stringComparison))
				return TipologiaEntita.Normale;
			
			if(string.Equals(value, Associativa, stringComparison))
				return TipologiaEntita.Associativa;
			
			if(string.Equals(value, Detail, stringComparison))
				return TipologiaEntita.Detail;
			
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione TipologiaEntita.");
		}

		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(string.Equals(value, Normale, stringComparison))
				return true;
			if(string.Equals(value, Associativa, stringComparison))
				return true;
			if(string.Equals(value, Detail, stringComparison))
				return true;
			return false;
		}
		public static TipologiaEntita ToEnumFromfrwboLivelloMetaTipologiaEntitaNome(this string value)
		{
			return ToEnumFromfrwboLivelloMetaTipologiaEntitaNome(value, StringComparison.Ordinal);
		}
		/// <summary>
		/// Text without "|", null and empty included, goes straight to mToEnum and so throws unless
		/// it is a single valid name.
		/// </summary>
		public static TipologiaEntita ToEnumFromfrwboLivelloMetaTipologiaEntitaNome(this string value, StringComparison stringComparison)
		{
			if(!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] array = value.Split('|');
				TipologiaEntita? temp = null;
				TipologiaEntita? res;
				foreach(var str in array)
				{
					// An empty or unknown piece, as in "Detail||Normale", stops the parse with an
					// exception that names the whole text and the bad piece.
					try
					{
						res = mToEnum(str, stringComparison);
					}
					catch(Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + str + " che non corrispone ad un Nome valido per l'enumerazione TipologiaEntita.", ex);
					}
					// OR-ing makes the result independent of order and repeats: "Detail|Detail"
					// gives Detail. Every piece either sets temp or throws, so temp.Value cannot
					// fail.
					if(temp == null)
						temp = res;
					else
						temp = temp | res;
				}
				return temp.Value;
			}
			return mToEnum(value, stringComparison);
		}
		public static TipologiaEntita? ToEnumFromfrwboLivelloMetaTipologiaEntitaNomeNullable(this string value)
		{
			return ToEnumFromfrwboLivelloMetaTipologiaEntitaNomeNullable(value, StringComparison.Ordinal);
		}
		/// <summary>
		/// Null or empty text gives null here instead of the exception the non-nullable parse
		/// raises; other invalid text still throws.
		/// </summary>
		public static TipologiaEntita? ToEnumFromfrwboLivelloMetaTipologiaEntitaNomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			else
				return value.ToEnumFromfrwboLivelloMetaTipologiaEntitaNome(stringComparison);
		}
		public static bool IsfrwboLivelloMetaTipologiaEntitaNome(this string value)
		{
			return IsfrwboLivelloMetaTipologiaEntitaNome(value, StringComparison.Ordinal);
		}
		/// <summary>
		/// A "|" string is valid only if every piece is a known name; a trailing "|" leaves an
		/// empty piece and gives false.
		/// </summary>
		public static bool IsfrwboLivelloMetaTipologiaEntitaNome(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(!value.Contains('|'))
				return mIs(value, stringComparison);

			string[] array = value.Split('|');
			foreach(var str in array)
			{
				if (!mIs(str, stringComparison))
					return false;
			}
			return true;
		}
		public static bool IsfrwboLivelloMetaTipologiaEntitaNome(this string value, TipologiaEntita tipologiaEntita)
		{
			return IsfrwboLivelloMetaTipologiaEntitaNome(value, tipologiaEntita, StringComparison.Ordinal);
		}
		/// <summary>
		/// Single-name text is compared with tipologiaEntita.ToNome(), which can throw outside any
		/// try. Text containing "|" is fully parsed, and a failure gives false, so equal name sets
		/// in any order match.
		/// </summary>
		public static bool IsfrwboLivelloMetaTipologiaEntitaNome(this string value, TipologiaEntita tipologiaEntita, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(!value.Contains('|'))
				return string.Equals(value, tipologiaEntita.ToNome(), stringComparison);

			TipologiaEntita res;
			try
			{
				res = ToEnumFromfrwboLivelloMetaTipologiaEntitaNome(value, stringComparison);
			}
			catch
			{
				return false;
			}
			return res == tipologiaEntita;
		}
		/// <summary>
		/// ToNome walks this array, so reordering it changes the order of combined names; Nome
		/// keeps the strings in the same order.
		/// </summary>
		public static TipologiaEntita[] ValoriConvertibili = new TipologiaEntita[] {TipologiaEntita.Normale, TipologiaEntita.Associativa, TipologiaEntita.Detail};
		public static string[] Nome = new string[] {Normale, Associativa, Detail};
	}

	
}
