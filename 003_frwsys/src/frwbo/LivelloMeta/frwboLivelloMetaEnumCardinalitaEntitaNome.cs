/*
 * Converts EnumCardinalitaEntita values to and from the names Bassa and Alta through extension
 * methods. A value with no direct case is written as member names joined by "|", and parsing
 * reverses this by OR-ing the pieces. The private mToNome and mToEnum hold the one-name mapping.
 * The public overloads add null handling, "|" splitting and a default ordinal (case-sensitive)
 * comparison.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwbo.LivelloMeta
{
	public static class frwboLivelloMetaEnumCardinalitaEntitaNome
	{
		public const string Bassa = "Bassa";
		public const string Alta = "Alta";

		/// <summary>
		/// Returns null instead of throwing for a value outside the switch, so ToNome can tell a
		/// direct name from a combination it must build.
		/// </summary>
		private static string mToNome(EnumCardinalitaEntita enumCardinalitaEntita)
		{
			switch(enumCardinalitaEntita)
			{
				case EnumCardinalitaEntita.Bassa:
					return Bassa;
				
				case EnumCardinalitaEntita.Alta:
					return Alta;
				
			}
			return null;
		}
		/// <summary>
		/// When there is no direct name, collects every ValoriConvertibili member that shares a bit
		/// with the value. Members are pushed in array order and so come back reversed: a value
		/// overlapping both Bassa and Alta pushes Bassa then Alta, pops Alta first and yields
		/// "Alta|Bassa".
		/// </summary>
		public static string ToNome(this EnumCardinalitaEntita enumCardinalitaEntita)
		{
			var stringa = mToNome(enumCardinalitaEntita);
			if (stringa != null)
				return stringa;

			Stack<EnumCardinalitaEntita> stack = new Stack<EnumCardinalitaEntita>(2);
			foreach (EnumCardinalitaEntita valore in ValoriConvertibili)
			{
				if ((enumCardinalitaEntita & valore) != 0)
					stack.Push(valore);
			}

			if (stack.Count == 0)
				throw new InvalidCastException("Tipo " + enumCardinalitaEntita + " non riconosciuto.");

			StringBuilder sb = new StringBuilder(stack.Count);

			// The first name popped is written with no separator, and the loop stops there; the
			// remaining members are written below, each with a "|" before it.
			while (stack.Count > 0)
			{
				stringa = mToNome(stack.Pop());
				if (stringa != null)
				{
					sb.Append(stringa);
					break;
				}
			}

			// Enumerating a Stack walks it in pop order, so the reversed order holds. Each item is
			// a listed member, so the recursive call returns its direct name at once.
			foreach (EnumCardinalitaEntita valore in stack)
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
		public static string ToNome(this EnumCardinalitaEntita? enumCardinalitaEntita)
		{
			if (!enumCardinalitaEntita.HasValue)
				return null;
			return enumCardinalitaEntita.Value.ToNome();
		}

		/// <summary>
		/// Accepts exactly one name; null, empty, or any text containing "|" throws
		/// InvalidCastException.
		/// </summary>
		private static EnumCardinalitaEntita mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione EnumCardinalitaEntita.");

			if(string.Equals(value, Bassa, stringComparison))
				return EnumCardinalitaEntita.Bassa;
			
			if(string.Equals(value, Alta, stringComparison))
				return EnumCardinalitaEntita.Alta;
			
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione EnumCardinalitaEntita.");
		}

		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(string.Equals(value, Bassa, stringComparison))
				return true;
			if(string.Equals(value, Alta, stringComparison))
				return true;
			return false;
		}
		public static EnumCardinalitaEntita ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNome(this string value)
		{
			return ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNome(value, StringComparison.Ordinal);
		}
		/// <summary>
		/// Only text containing "|" is split; anything else, null and empty included, goes to
		/// mToEnum and throws unless it is a single name.
		/// </summary>
		public static EnumCardinalitaEntita ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNome(this string value, StringComparison stringComparison)
		{
			if(!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] array = value.Split('|');
				EnumCardinalitaEntita? temp = null;
				EnumCardinalitaEntita? res;
				foreach(var str in array)
				{
					// One bad piece aborts the whole parse, including empty pieces from "Alta|" or
					// "||". The new message names both the full text and the piece, and keeps the
					// first error as inner exception.
					try
					{
						res = mToEnum(str, stringComparison);
					}
					catch(Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + str + " che non corrispone ad un Nome valido per l'enumerazione EnumCardinalitaEntita.", ex);
					}
					// OR makes order and repeats irrelevant: "Bassa|Alta" equals "Alta|Bassa", and
					// "Alta|Alta" gives Alta.
					if(temp == null)
						temp = res;
					else
						temp = temp | res;
				}
				return temp.Value;
			}
			return mToEnum(value, stringComparison);
		}
		public static EnumCardinalitaEntita? ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNomeNullable(this string value)
		{
			return ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNomeNullable(value, StringComparison.Ordinal);
		}
		public static EnumCardinalitaEntita? ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			else
				return value.ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNome(stringComparison);
		}
		public static bool IsfrwboLivelloMetaEnumCardinalitaEntitaNome(this string value)
		{
			return IsfrwboLivelloMetaEnumCardinalitaEntitaNome(value, StringComparison.Ordinal);
		}
		public static bool IsfrwboLivelloMetaEnumCardinalitaEntitaNome(this string value, StringComparison stringComparison)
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
		public static bool IsfrwboLivelloMetaEnumCardinalitaEntitaNome(this string value, EnumCardinalitaEntita enumCardinalitaEntita)
		{
			return IsfrwboLivelloMetaEnumCardinalitaEntitaNome(value, enumCardinalitaEntita, StringComparison.Ordinal);
		}
		/// <summary>
		/// A single name is compared with the target's ToNome, so a combined target, spelled with
		/// "|", never matches it. That ToNome call is outside the try, so a target it cannot spell
		/// throws rather than returning false.
		/// </summary>
		public static bool IsfrwboLivelloMetaEnumCardinalitaEntitaNome(this string value, EnumCardinalitaEntita enumCardinalitaEntita, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(!value.Contains('|'))
				return string.Equals(value, enumCardinalitaEntita.ToNome(), stringComparison);

			EnumCardinalitaEntita res;
			try
			{
				res = ToEnumFromfrwboLivelloMetaEnumCardinalitaEntitaNome(value, stringComparison);
			}
			catch
			{
				return false;
			}
			return res == enumCardinalitaEntita;
		}
		/// <summary>
		/// ToNome scans this array for combined values, so its order sets the order of joined
		/// names; Nome lists the same names in the same order.
		/// </summary>
		public static EnumCardinalitaEntita[] ValoriConvertibili = new EnumCardinalitaEntita[] {EnumCardinalitaEntita.Bassa, EnumCardinalitaEntita.Alta};
		public static string[] Nome = new string[] {Bassa, Alta};
	}

	
}
