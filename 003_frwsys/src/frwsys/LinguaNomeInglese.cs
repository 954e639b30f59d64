using System;

namespace frwsys
{
	/// <summary>
	/// Prova classe di enumerazione con nomi in lingua.
	/// </summary>
	public static class LinguaNomeInglese
	{

		/// <summary>
		/// English names in enum order, with index i for value i + 1. The 37 entries cover values
		/// 1..37.
		/// </summary>
		private static readonly string[] linguaNomeInInglese = new string[] {
			"Arabic"
			, "Bulgarian"
			, "Danish"
			, "Hebrew"
			, "Persian"
			, "Finnish"
			, "French"
			, "Greek"
			, "English"
			, "Icelandic"
			, "Italian"
			, "Norwegian"
			, "Dutch"
			, "Polish"
			, "Portuguese"
			, "Romanian"
			, "Russian"
			, "Spanish"
			, "Swedish"
			, "German"
			, "Turkish"
			, "Hungarian"
			, "RetailIta"
			, "BeautyIta"
			, "PlanIta"
			, "RetailEng"
			, "BeautyEng"
			, "PlanEng"
			, "RetailFra"
			, "BeautyFra"
			, "PlanFra"
			, "RetailSpa"
			, "BeautySpa"
			, "PlanSpa"
			, "RetailDeu"
			, "BeautyDeu"
			, "PlanDeu"
		};

		/// <summary>
		/// Verifica se il nome in inglese in input corrisponde ad una lingua esistente all'interno dell'enum.
		/// </summary>
		/// <param name="linguaInInglese"></param>
		/// <returns></returns>
		public static bool Is(string linguaInInglese)
		{
			if (ToLingua(linguaInInglese).HasValue)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// Verifica se il nome lingua che viene passato in input come parametro, corrisponde 
		///  all'indice dell'enum che viene passato come secondo parametro.
		/// </summary>
		/// <param name="linguaInInglese"></param>
		/// <param name="tipoAttributo"></param>
		/// <returns></returns>
		public static bool Is(string linguaInInglese, Lingua tipoAttributo)
		{
			return String.Equals(linguaInInglese, linguaNomeInInglese[(int)tipoAttributo - 1], StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Metodo che ritorna un array con tutti i nomi in inglese delle lingue supportate.
		/// </summary>
		/// <returns>Array di stringhe contente i nomi in inglese delle lingue supportate.</returns>
		public static string[] Nomi()
		{
			return linguaNomeInInglese;
		}

		/// <summary>
		/// Conversione da stringa a Lingua
		/// </summary>
		/// <param name="linguaInInglese">Stringa da convertire</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaInInglese)
		{
			return ToLingua(linguaInInglese, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Conversione da stringa a Lingua, permette il confronto sensibile più alle maiuscole o alle comparazioni
		/// posizionali.
		/// </summary>		
		/// <param name="linguaInInglese">Stringa da convertire</param>
		/// <param name="stringComparison">Flag che indica se considerare l'ordinamento sensibile alle maiuscole 
		/// o posizionali.</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaInInglese, StringComparison stringComparison)
		{
			// Linear scan where the first match wins. Null input returns null.
			for (int i = 0; i < linguaNomeInInglese.Length; i++)
			{
				if (string.Equals(linguaInInglese, linguaNomeInInglese[i], stringComparison))
					return (Lingua?)i + 1;
			}
			return null;
		}

		/// <summary>
		/// Metodo che ritorna il nome in inglese della lingua corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>Il nome in inglese della lingua.</returns>
		public static string GetNomeInInglese(this frwsys.Lingua enumeration)
		{
			// Index = value - 1, for example INGLESE (9) maps to "English".
			return linguaNomeInInglese[(int)enumeration - 1];
		}

		/// <summary>
		/// Metodo che ritorna il nome in inglese della lingua corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>Il nome in inglese della lingua, null se l'enumerativo è null.</returns>
		public static string GetNomeInInglese(this frwsys.Lingua? enumeration)
		{
			return enumeration == null ? null : linguaNomeInInglese[(int)enumeration.Value - 1];
		}
	}
}
