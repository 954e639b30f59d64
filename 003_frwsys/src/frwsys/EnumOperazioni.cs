using System;
using System.Linq;

namespace frwsys
{
	/// <summary>
	/// Operazioni su enumerazioni di tipo int descritte da coppie valore - nome; i nomi sono case sensitive.
	/// </summary>
	public static class EnumOperazioni
	{
		/// <summary>
		/// Coppia valore - nome di una enumerazione.
		/// </summary>
		public struct Coppia
		{
			public Coppia(int valore, string nome)
			{
				Valore = valore;
				Nome = nome;
			}

			public int Valore { get; private set; }

			public string Nome { get; private set; }
		}

		public static string[] Nomi(Coppia[] coppie)
		{
			return coppie.Select(c => c.Nome).ToArray();
		}

		public static T[] Values<T>(Coppia[] coppie)
		{
			return coppie.Select(c => (T)Enum.ToObject(typeof(T), c.Valore)).ToArray();
		}

		/// <summary>
		/// Nome del valore; null se il valore non e' nelle coppie.
		/// </summary>
		public static string GetNome(int valore, Coppia[] coppie)
		{
			foreach (Coppia coppia in coppie)
			{
				if (coppia.Valore == valore)
					return coppia.Nome;
			}
			return null;
		}

		/// <summary>
		/// Valore del nome; null se il nome non e' nelle coppie.
		/// </summary>
		public static int? ToEnum(string nome, Coppia[] coppie)
		{
			foreach (Coppia coppia in coppie)
			{
				if (string.Equals(coppia.Nome, nome, StringComparison.Ordinal))
					return coppia.Valore;
			}
			return null;
		}

		public static bool Is(string nome, Coppia[] coppie, int valore)
		{
			return ToEnum(nome, coppie) == valore;
		}

		public static bool Is(string nome, Coppia[] coppie)
		{
			return ToEnum(nome, coppie) != null;
		}
	}
}
