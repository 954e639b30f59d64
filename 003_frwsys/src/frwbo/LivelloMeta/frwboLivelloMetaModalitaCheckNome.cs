/*
 * Maps ModalitaCheck values to and from the names Pre, Post and Save through extension methods. A
 * value with no direct case is written as several names joined by "|", and parsing such text ORs
 * the parts back together. The private mToNome, mToEnum and mIs do the single-name work. The
 * public overloads add "|" splitting, null handling and an ordinal comparison by default.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwbo.LivelloMeta
{
	/// <summary>
	/// Questa classe conterrà le stringhe di POST,PRE e SAVE
	/// </summary>
	public static class frwboLivelloMetaModalitaCheckNome
	{
		public const string Pre = "Pre";
		public const string Post = "Post";
		public const string Save = "Save";

		/// <summary>
		/// Gives null for any value outside the three cases, which tells ToNome to build a combined
		/// name.
		/// </summary>
		private static string mToNome(ModalitaCheck modalitaCheck)
		{
			switch(modalitaCheck)
			{
				case ModalitaCheck.Pre:
					return Pre;
				
				case ModalitaCheck.Post:
					return Post;
				
				case ModalitaCheck.Save:
					return Save;
				
			}
			return null;
		}
		/// <summary>
		/// For a value without a direct name, pushes each ValoriConvertibili member sharing a bit
		/// with it. If all three overlap, pushing Pre, Post, Save and popping gives
		/// "Save|Post|Pre", the reverse of the array order.
		/// </summary>
		public static string ToNome(this ModalitaCheck modalitaCheck)
		{
			var stringa = mToNome(modalitaCheck);
			if (stringa != null)
				return stringa;

			Stack<ModalitaCheck> stack = new Stack<ModalitaCheck>(3);
			foreach (ModalitaCheck valore in ValoriConvertibili)
			{
				if ((modalitaCheck & valore) != 0)
					stack.Push(valore);
			}

			// A value that shares no bit with any listed member cannot be named and is rejected.
			if (stack.Count == 0)
				throw new InvalidCastException("Tipo " + modalitaCheck + " non riconosciuto.");

			StringBuilder sb = new StringBuilder(stack.Count);

			while (stack.Count > 0)
			{
				stringa = mToNome(stack.Pop());
				if (stringa != null)
				{
					sb.Append(stringa);
					break;
				}
			}

			// The stack still holds the other members in pop order. Each one is listed, so ToNome
			// returns its name without recursing further.
			foreach (ModalitaCheck valore in stack)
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
		/// <summary>
		/// Null stays null; a present value follows the non-nullable path, including its
		/// exceptions.
		/// </summary>
		public static string ToNome(this ModalitaCheck? modalitaCheck)
		{
			if (!modalitaCheck.HasValue)
				return null;
			return modalitaCheck.Value.ToNome();
		}

		/// <summary>
		/// Matches one name only; null or empty throws, and so does unmatched text, "|" included.
		/// </summary>
		private static ModalitaCheck mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione ModalitaCheck.");

			if(string.Equals(value, Pre, stringComparison))
				return ModalitaCheck.Pre;
			
			if(string.Equals(value, Post, stringComparison))
				return ModalitaCheck.Post;
			
			if(string.Equals(value, Save, stringComparison))
				return ModalitaCheck.Save;
			
			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione ModalitaCheck.");
		}

		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(string.Equals(value, Pre, stringComparison))
				return true;
			if(string.Equals(value, Post, stringComparison))
				return true;
			if(string.Equals(value, Save, stringComparison))
				return true;
			return false;
		}
		public static ModalitaCheck ToEnumFromfrwboLivelloMetaModalitaCheckNome(this string value)
		{
			return ToEnumFromfrwboLivelloMetaModalitaCheckNome(value, StringComparison.Ordinal);
		}
		/// <summary>
		/// Null, empty and text without "|" skip the split and reach mToEnum, which throws unless
		/// the text is exactly one name.
		/// </summary>
		public static ModalitaCheck ToEnumFromfrwboLivelloMetaModalitaCheckNome(this string value, StringComparison stringComparison)
		{
			if(!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] array = value.Split('|');
				ModalitaCheck? temp = null;
				ModalitaCheck? res;
				foreach(var str in array)
				{
					// Any piece that fails, such as the empty one in "Pre|", fails the whole
					// string. The wrapping exception quotes both the full text and that piece.
					try
					{
						res = mToEnum(str, stringComparison);
					}
					catch(Exception ex)
					{
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + str + " che non corrispone ad un Nome valido per l'enumerazione ModalitaCheck.", ex);
					}
					// Pieces are OR-ed, so "Post|Pre" and "Pre|Post" give the same value. temp is
					// set by the first piece and is therefore never null at the return.
					if(temp == null)
						temp = res;
					else
						temp = temp | res;
				}
				return temp.Value;
			}
			return mToEnum(value, stringComparison);
		}
		public static ModalitaCheck? ToEnumFromfrwboLivelloMetaModalitaCheckNomeNullable(this string value)
		{
			return ToEnumFromfrwboLivelloMetaModalitaCheckNomeNullable(value, StringComparison.Ordinal);
		}
		public static ModalitaCheck? ToEnumFromfrwboLivelloMetaModalitaCheckNomeNullable(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return null;
			else
				return value.ToEnumFromfrwboLivelloMetaModalitaCheckNome(stringComparison);
		}
		public static bool IsfrwboLivelloMetaModalitaCheckNome(this string value)
		{
			return IsfrwboLivelloMetaModalitaCheckNome(value, StringComparison.Ordinal);
		}
		/// <summary>
		/// Each "|" piece must be a known name; an empty or unknown piece makes the result false.
		/// </summary>
		public static bool IsfrwboLivelloMetaModalitaCheckNome(this string value, StringComparison stringComparison)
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
		public static bool IsfrwboLivelloMetaModalitaCheckNome(this string value, ModalitaCheck modalitaCheck)
		{
			return IsfrwboLivelloMetaModalitaCheckNome(value, modalitaCheck, StringComparison.Ordinal);
		}
		/// <summary>
		/// With "|", parses and compares the OR-ed value, so the order of names does not matter,
		/// and a failed parse returns false. Without "|", compares the text to the target's ToNome,
		/// which can throw outside the try.
		/// </summary>
		public static bool IsfrwboLivelloMetaModalitaCheckNome(this string value, ModalitaCheck modalitaCheck, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
				return false;
			if(!value.Contains('|'))
				return string.Equals(value, modalitaCheck.ToNome(), stringComparison);

			ModalitaCheck res;
			try
			{
				res = ToEnumFromfrwboLivelloMetaModalitaCheckNome(value, stringComparison);
			}
			catch
			{
				return false;
			}
			return res == modalitaCheck;
		}
		/// <summary>
		/// Its order drives the order of names that ToNome joins; Nome holds the matching strings
		/// at the same positions.
		/// </summary>
		public static ModalitaCheck[] ValoriConvertibili = new ModalitaCheck[] {ModalitaCheck.Pre, ModalitaCheck.Post, ModalitaCheck.Save};
		public static string[] Nome = new string[] {Pre, Post, Save};
	}

	
}
