using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace frwsys
{
	/// <summary>
	/// Enumerazione di tipo PostfissoIdRisorse. Il nome dell'enumerazione è al contempo il nome del campo su DB e 
	/// i valori enumerati sono gli stessi riportati sul DB.
	/// </summary>
	public enum PostfissoIdRisorse
	{
		/// <summary>
		/// Risorsa impiegata per identificare il titolo dell'elemento
		/// </summary>
		Titolo = 1,
		/// <summary>
		/// Risorsa impiegata per identificare le coordinate dell'elementao
		/// </summary>
		Coordinate = 2,
		/// <summary>
		/// Risorsa impiegata per identificare il tooltip dell'elemento
		/// </summary>
		Tooltip = 3,
		/// <summary>
		/// Risorsa impiegata per identificare l'help esplicativo associato
		/// </summary>
		Help = 4
	}

	/// <summary>
	/// Classe contenente i nomi per l'enumerazione PostfissoIdRisorse.
	/// </summary>
	public static class frwsysPostfissoIdRisorseNome
	{
			/// <summary>
			/// Nome per Titolo.
			/// </summary>
			public const string Titolo = "Titolo";
			/// <summary>
			/// Nome per Coordinate.
			/// </summary>
			public const string Coordinate = "Coordinate";
			/// <summary>
			/// Nome per Tooltip.
			/// </summary>
			public const string Tooltip = "Tooltip";
			/// <summary>
			/// Nome per Help.
			/// </summary>
			public const string Help = "Help";

		/// <summary>
		/// Maps one defined value to its name. Any other value, including a combination of flags,
		/// gives null, which sends ToNome to the pipe-joined branch.
		/// </summary>
		private static string mToNome(PostfissoIdRisorse postfissoIdRisorse)
		{
			switch (postfissoIdRisorse)
			{
				case PostfissoIdRisorse.Titolo: { return Titolo; }
				case PostfissoIdRisorse.Coordinate: { return Coordinate; }
				case PostfissoIdRisorse.Tooltip: { return Tooltip; }
				case PostfissoIdRisorse.Help: { return Help; }
				default: { return null; }
			}
		}

		/// <summary>
		/// Il Nome dell'enumerazione frwsysPostfissoIdRisorseNome corrispondente all'elemento utilizzato nel DB.
		/// </summary>
		/// <param name="postfissoIdRisorse"></param>
		public static string ToNome(this PostfissoIdRisorse postfissoIdRisorse)
		{
			// Fast path for the four declared values.
			string retval = mToNome(postfissoIdRisorse);

			if (retval != null)
			{
				return retval;
			}
			else
			{
				Stack<PostfissoIdRisorse> stackValori = new Stack<PostfissoIdRisorse>(4);

				foreach (PostfissoIdRisorse valoreConvertibile in ValoriConvertibili)
				{
					if ((postfissoIdRisorse & valoreConvertibile) != 0)
					{
						stackValori.Push(valoreConvertibile);
					}
				}

				if (stackValori.Count == 0)
				{
					throw new InvalidCastException("Tipo " + postfissoIdRisorse + " non riconosciuto.");
				}
				else
				{
					StringBuilder builder = new StringBuilder(stackValori.Count);

					string nome = null;

					while (stackValori.Count > 0)
					{
						nome = mToNome(stackValori.Pop());

						if (nome != null)
						{
							builder.Append(nome);

							break;
						}
					}

					foreach (PostfissoIdRisorse conteggio in stackValori)
					{
						nome = ToNome(conteggio);

						if (nome != null)
						{
							builder.Append("|");
							builder.Append(nome);
						}
					}

					return builder.ToString();
				}
			}
		}

		/// <summary>
		/// Il Nome dell'enumerazione frwsysPostfissoIdRisorseNome corrispondente all'elemento utilizzato nel DB.
		/// </summary>
		/// <param name="postfissoIdRisorse"></param>
		public static string ToNome(this PostfissoIdRisorse? postfissoIdRisorse)
		{
			if (postfissoIdRisorse == null)
			{
				return null;
			}
			else
			{
				return postfissoIdRisorse.Value.ToNome();
			}
		}

		/// <summary>
		/// Converts a single name that contains no pipe. Null, empty or unknown text throws
		/// InvalidCastException; there is no default value.
		/// </summary>
		private static PostfissoIdRisorse mToEnum(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
			{
				throw new InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore Nome per l'enumerazione PostfissoIdRisorse.");
			}

			if (string.Equals(value, Titolo, stringComparison))
			{
				return PostfissoIdRisorse.Titolo;
			}
			else if (string.Equals(value, Coordinate, stringComparison))
			{
				return PostfissoIdRisorse.Coordinate;
			}
			else if (string.Equals(value, Tooltip, stringComparison))
			{
				return PostfissoIdRisorse.Tooltip;
			}
			else if (string.Equals(value, Help, stringComparison))
			{
				return PostfissoIdRisorse.Help;
			}

			throw new InvalidCastException("il valore " + value + " non è un valore di Nome valido per l'enumerazione PostfissoIdRisorse.");
		}

		/// <summary>
		/// Runs the same checks as mToEnum but returns false instead of throwing, so the Is methods
		/// do not raise on bad text.
		/// </summary>
		private static bool mIs(string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}

			if (string.Equals(value, Titolo, stringComparison))
			{
				return true;
			}
			else if (string.Equals(value, Coordinate, stringComparison))
			{
				return true;
			}
			else if (string.Equals(value, Tooltip, stringComparison))
			{
				return true;
			}
			else if (string.Equals(value, Help, stringComparison))
			{
				return true;
			}

			return false;
		}

		/// <summary>
		/// La conversione da stringa all'enumerazione equivalente PostfissoIdRisorse.
		/// </summary>
		public static PostfissoIdRisorse ToEnumFromfrwsysPostfissoIdRisorseNome(this string value)
		{
			// The default comparison is Ordinal, which is case-sensitive, so "titolo" does not
			// match Titolo.
			return ToEnumFromfrwsysPostfissoIdRisorseNome(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// La conversione da stringa all'enumerazione equivalente PostfissoIdRisorse.
		/// </summary>
		public static PostfissoIdRisorse ToEnumFromfrwsysPostfissoIdRisorseNome(this string value, StringComparison stringComparison)
		{
			// Text with pipes is parsed part by part and the parts are combined with bitwise OR.
			// For example, "Titolo|Coordinate" gives 1 | 2 = 3.
			if (!string.IsNullOrEmpty(value) && value.Contains("|"))
			{
				string[] valori = value.Split('|');

				PostfissoIdRisorse? retval = null;

				PostfissoIdRisorse? valoreSingolo = null;

				foreach (string valore in valori)
				{
					try
					{
						valoreSingolo = mToEnum(valore, stringComparison);
					}
					catch (Exception e)
					{
						// The inner exception is wrapped so the message names both the whole text
						// and the failing part. An empty part, as in "Titolo||Help", also fails
						// here because mToEnum rejects empty text.
						throw new InvalidCastException("il valore di enumerazione " + value + " contiene il valore " + valore + " che non corrispone ad un Nome valido per l'enumerazione PostfissoIdRisorse.", e);
					}

					if (retval == null)
					{
						retval = valoreSingolo;
					}
					else
					{
						retval |= valoreSingolo;
					}
				}

				// retval is never null here, because Split returns at least one part and each part
				// either sets retval or throws.
				return retval.Value;
			}

			return mToEnum(value, stringComparison);
		}

		/// <summary>
		/// La conversione da stringa all'enumerazione equivalente PostfissoIdRisorse.
		/// </summary>
		public static PostfissoIdRisorse? ToEnumFromfrwsysPostfissoIdRisorseNomeNullable(this string value)
		{
			return ToEnumFromfrwsysPostfissoIdRisorseNomeNullable(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// La conversione da stringa all'enumerazione equivalente PostfissoIdRisorse.
		/// </summary>
		public static PostfissoIdRisorse? ToEnumFromfrwsysPostfissoIdRisorseNomeNullable(this string value, StringComparison stringComparison)
		{
			// Null or empty text maps to null, whereas the non-nullable overload throws for it.
			if (string.IsNullOrEmpty(value))
			{
				return null;
			}

			return ToEnumFromfrwsysPostfissoIdRisorseNome(value, stringComparison);
		}

		/// <summary>
		/// Il valore string corrisponde ad un valore di enumerazione frwsysPostfissoIdRisorseNome?
		/// </summary>
		public static bool IsfrwsysPostfissoIdRisorseNome(this string value)
		{
			return IsfrwsysPostfissoIdRisorseNome(value, StringComparison.Ordinal);
		}

		/// <summary>
		/// Il valore string corrisponde ad un valore di enumerazione frwsysPostfissoIdRisorseNome?
		/// </summary>
		public static bool IsfrwsysPostfissoIdRisorseNome(this string value, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}

			// A single name needs no splitting.
			if (!value.Contains('|'))
			{
				return mIs(value, stringComparison);
			}

			// Every part must be a valid name. One unknown or empty part makes the whole text
			// invalid.
			string[] valori = value.Split('|');

			foreach (string valore in valori)
			{
				if (!mIs(valore, stringComparison))
				{
					return false;
				}
			}

			return true;
		}

		/// <summary>
		/// Il valore string corrisponde all'informazione nomeElemento di enumerazione frwsysPostfissoIdRisorseNome?
		/// </summary>
		public static bool IsfrwsysPostfissoIdRisorseNome(this string value, PostfissoIdRisorse postfissoIdRisorse)
		{
			return IsfrwsysPostfissoIdRisorseNome(value, postfissoIdRisorse, StringComparison.Ordinal);
		}

		/// <summary>
		/// Il valore string corrisponde all'informazione nomeElemento di enumerazione frwsysPostfissoIdRisorseNome?
		/// </summary>
		public static bool IsfrwsysPostfissoIdRisorseNome(this string value, PostfissoIdRisorse postfissoIdRisorse, StringComparison stringComparison)
		{
			if (string.IsNullOrEmpty(value))
			{
				return false;
			}

			// Without a pipe, the text is compared with the name that ToNome produces for the
			// given value.
			if (!value.Contains('|'))
			{
				return string.Equals(value, postfissoIdRisorse.ToNome(), stringComparison);
			}

			PostfissoIdRisorse val;

			// Parse failures become false, so this check does not throw on malformed text.
			try
			{
				val = value.ToEnumFromfrwsysPostfissoIdRisorseNome(stringComparison);
			}
			catch
			{
				return false;
			}

			return val == postfissoIdRisorse;
		}

		/// <summary>
		/// Tutti i possibili Nome calcolabili utilizzando operatori binari sull'enumerazione PostfissoIdRisorse.
		/// </summary>
		public static PostfissoIdRisorse[] ValoriConvertibili = new PostfissoIdRisorse[] {
			PostfissoIdRisorse.Titolo
			, PostfissoIdRisorse.Coordinate
			, PostfissoIdRisorse.Tooltip
			, PostfissoIdRisorse.Help
		};

		/// <summary>
		/// I valori usati nel DB per identificare i campi di tipo resource.
		/// </summary>
		public static string[] Nome = new string[] {
					Titolo 
					, Coordinate 
					, Tooltip 
					, Help 
				};
	}
}
