using System;
using System.Xml.Serialization;

namespace frwsys
{
	/// <summary>
	/// Prova classe di enumerazione con nomi in lingua.
	/// </summary>
	public static class LinguaSigla
	{
		/// <summary>
		/// Codes are in enum order, and index i belongs to value i + 1. The table holds 37 codes,
		/// so lookups by value need a value in 1..37.
		/// </summary>
		private static readonly string[] linguaSigle = new string[] {
			"ara"
			, "bul"
			, "dan"
			, "heb"
			, "fas"
			, "fin"
			, "fra"
			, "gre"
			, "eng"
			, "ice"
			, "ita"
			, "nor"
			, "nld"
			, "pol"
			, "por"
			, "ron"
			, "rus"
			, "spa"
			, "swe"
			, "deu"
			, "tur"
			, "hun"
			, "rtlita"
			, "btyita"
			, "plnita"
			, "rtleng"
			, "btyeng"
			, "plneng"
			, "rtlfra"
			, "btyfra"
			, "plnfra"
			, "rtlspa"
			, "btyspa"
			, "plnspa"
			, "rtldeu"
			, "btydeu"
			, "plndeu"
		};

		/// <summary>
		/// Verifica se la sigla in input corrisponde ad una lingua esistente all'interno dell'enum.
		/// </summary>
		/// <param name="linguaSigla">Sigla della lingua a tre caratteri.</param>
		/// <returns>Vero se la sigla figura tra le lingue esistenti, false in caso contrario.</returns>
		public static bool Is(string linguaSigla)
		{
			if (ToLingua(linguaSigla).HasValue)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Verifica se la sigla lingua che viene passata in input come parametro, corrisponde 
		///  all'indice dell'enum che viene passato come secondo parametro.
		/// </summary>
		/// <param name="linguaSigla"></param>
		/// <param name="tipoAttributo"></param>
		/// <returns></returns>
		public static bool Is(string linguaSigla, Lingua tipoAttributo)
		{
			return String.Equals(linguaSigla, linguaSigle[(int)tipoAttributo - 1], StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Metodo che ritorna un array con tutte le sigle delle lingue supportate.
		/// </summary>
		/// <returns>Array di stringhe contente le sigle delle lingue supportate.</returns>
		public static string[] Sigle()
		{
			return linguaSigle;
		}

		/// <summary>
		/// Conversione da stringa a Lingua, permette il confronto sensibile più alle maiuscole o alle comparazioni
		/// posizionali.
		/// </summary>		
		/// <param name="linguaSigla">Stringa da convertire</param>
		/// <param name="stringComparison">Flag che indica se considerare l'ordinamento sensibile alle maiuscole 
		/// o posizionali.</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaSigla, StringComparison stringComparison)
		{
			// Linear scan where the first match wins. Null input matches nothing and returns null.
			for (int i = 0; i < linguaSigle.Length; i++)
			{
				if (string.Equals(linguaSigla, linguaSigle[i], stringComparison))
					return (Lingua?)i + 1;
			}
			return null;
		}

		/// <summary>
		/// Conversione da stringa a lingua usando il confronton non sensibile alle maiuscole.
		/// </summary>
		/// <param name="linguaSigla">Stringa da convertire</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaSigla)
		{
			// The default comparison ignores case, so "ITA" finds ITALIANO.
			return ToLingua(linguaSigla, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Metodo che ritorna la sigla della lingua corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>La sigla a tre caratteri della lingua.</returns>
		public static string GetSigla(this frwsys.Lingua enumeration)
		{
			// Index = value - 1, for example ITALIANO (11) maps to "ita".
			return linguaSigle[(int)enumeration - 1];
		}

		/// <summary>
		/// Metodo che ritorna la sigla della lingua corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>La sigla a tre caratteri della lingua, null se l'enumerativo è null.</returns>
		public static string GetSigla(this frwsys.Lingua? enumeration)
		{
			return enumeration == null ? null : linguaSigle[(int)enumeration.Value - 1];
		}

	}
}
