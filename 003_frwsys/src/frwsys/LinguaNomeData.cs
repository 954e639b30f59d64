using System;
using System.Xml.Serialization;

namespace frwsys
{
	/// <summary>
	/// Prova classe di enumerazione con nomi in lingua.
	/// </summary>
	public static class LinguaNomeData
	{

		/// <summary>
		/// Holds only the 22 base languages in enum order. Index i maps to value i + 1, so Values
		/// returns ARABO (1) through UNGHERESE (22).
		/// </summary>
		private static readonly string[] linguaNomeData = new string[] {
			"ARABO"
			, "BULGARO"
			, "DANESE"
			, "EBRAICO"
			, "FARSI"
			, "FILLANDESE"
			, "FRANCESE"
			, "GRECO"
			, "INGLESE"
			, "ISLANDESE"
			, "ITALIANO"
			, "NORVEGESE"
			, "OLANDESE"
			, "POLACCO"
			, "PORTOGHESE"
			, "RUMENO"
			, "RUSSO"
			, "SPAGNOLO"
			, "SVEDESE"
			, "TEDESCO"
			, "TURCO"
			, "UNGHERESE"
		};

		/// <summary>
		/// Metodo che ritorna un array con tutti i nomi delle lingue supportate.
		/// </summary>
		/// <returns>Array di stringhe contente le lingue supportate in lingua corrente.</returns>
		public static string[] Nomi()
		{
			return linguaNomeData;
		}

		/// <summary>
		/// Metodo che ritorna un array contente tutte le tipologie di lingua disponibili
		/// </summary>
		/// <returns>Array di enumerati di tipo Lingua.</returns>
		public static Lingua[] Values()
		{
			Lingua[] result = new Lingua[linguaNomeData.Length];
			for (int i = 0; i < linguaNomeData.Length; i++)
			{
				result[i] = (Lingua)(i + 1);
			}
			return result;
		}

	}
}
