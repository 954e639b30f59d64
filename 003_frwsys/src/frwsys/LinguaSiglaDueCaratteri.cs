using System;
using System.Xml.Serialization;
using System.Globalization;

namespace frwsys
{
	/// <summary>
	/// Prova classe di enumerazione con nomi in lingua.
	/// </summary>
	public static class LinguaSiglaDueCaratteri
	{
		/// <summary>
		/// Two-letter codes for the 22 base languages only, in enum order, with index i for value i
		/// + 1.
		/// </summary>
		private static readonly string[] linguaSigla2Char = new string[] {
			"ar"
			, "bg"
			, "da"
			, "he"
			, "fa"
			, "fi"
			, "fr"
			, "el"
			, "en"
			, "is"
			, "it"
			, "no"
			, "nl"
			, "pl"
			, "pt"
			, "ro"
			, "ru"
			, "es"
			, "sv"
			, "de"
			, "tr"
			, "hu"
		};

		/// <summary>
		/// Verifica se la sigla in input corrisponde ad una lingua esistente all'interno dell'enum.
		/// </summary>
		/// <param name="linguaSiglaDueCaratteri">Sigla della lingua a due caratteri.</param>
		/// <returns>Vero se la sigla figura tra le lingue esistenti, false in caso contrario.</returns>
		public static bool Is(string linguaSiglaDueCaratteri)
		{
			if (ToLingua(linguaSiglaDueCaratteri).HasValue)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Verifica se la sigla lingua che viene passata in input come parametro, corrisponde 
		///  all'indice dell'enum che viene passato come secondo parametro.
		/// </summary>
		/// <param name="linguaSiglaDueCaratteri"></param>
		/// <param name="tipoAttributo"></param>
		/// <returns></returns>
		public static bool Is(string linguaSiglaDueCaratteri, Lingua tipoAttributo)
		{
			int indice = (int)tipoAttributo - 1;
			return indice >= 0 && indice < linguaSigla2Char.Length
				&& String.Equals(linguaSiglaDueCaratteri, linguaSigla2Char[indice], StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Metodo che ritorna un array con tutte le sigle a due caratteri delle lingue supportate.
		/// </summary>
		/// <returns>Array di stringhe contente le sigle delle lingue supportate.</returns>
		public static string[] SigleDueCaratteri()
		{
			return linguaSigla2Char;
		}

		/// <summary>
		/// Metodo che ritorna un array contente tutte le tipologie di lingua disponibili
		/// </summary>
		/// <returns>Array di enumerati di tipo Lingua.</returns>
		public static Lingua[] Values()
		{
			// Returns only values 1..22, the ones that have a two-letter code.
			Lingua[] result = new Lingua[linguaSigla2Char.Length];
			for (int i = 0; i < linguaSigla2Char.Length; i++)
			{
				result[i] = (Lingua)(i + 1);
			}
			return result;
		}


		/// <summary>
		/// Conversione da stringa a Lingua, permette il confronto sensibile più alle maiuscole o alle comparazioni
		/// posizionali.
		/// </summary>		
		/// <param name="linguaSiglaDueCaratteri">Stringa da convertire</param>
		/// <param name="stringComparison">Flag che indica se considerare l'ordinamento sensibile alle maiuscole 
		/// o posizionali.</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaSiglaDueCaratteri, StringComparison stringComparison)
		{
			// Linear scan where the first match wins. Null input returns null.
			for (int i = 0; i < linguaSigla2Char.Length; i++)
			{
				if (string.Equals(linguaSiglaDueCaratteri, linguaSigla2Char[i], stringComparison))
					return (Lingua?)i + 1;
			}
			return null;
		}

		/// <summary>
		/// Conversione da stringa a enumerato a lingua usando il confronton non sensibile alle maiuscole.
		/// </summary>
		/// <param name="linguaSiglaDueCaratteri">Stringa da convertire</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaSiglaDueCaratteri)
		{
			return ToLingua(linguaSiglaDueCaratteri, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Metodo che ritorna la cultura corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>La cultura della lingua, italiana se non prevista.</returns>
		public static CultureInfo GetCultura(this frwsys.Lingua enumeration)
		{
			// Each variant shares the culture of its base language. Every other value, including
			// ARABO or RUSSO, falls back to it-IT. A new CultureInfo is created on each call.
			switch (enumeration)
			{
				case frwsys.Lingua.FRANCESE:
				case frwsys.Lingua.RETAILFRANCESE:
				case frwsys.Lingua.BEAUTYFRANCESE:
				case frwsys.Lingua.PLANFRANCESE:
					{
						return new CultureInfo("fr-FR");
					}
				case frwsys.Lingua.INGLESE:
				case frwsys.Lingua.RETAILINGLESE:
				case frwsys.Lingua.BEAUTYINGLESE:
				case frwsys.Lingua.PLANINGLESE:
					{
						return new CultureInfo("en-US");
					}
				case frwsys.Lingua.SPAGNOLO:
				case frwsys.Lingua.RETAILSPAGNOLO:
				case frwsys.Lingua.BEAUTYSPAGNOLO:
				case frwsys.Lingua.PLANSPAGNOLO:
					{
						return new CultureInfo("es-ES");
					}
				case frwsys.Lingua.TEDESCO:
				case frwsys.Lingua.RETAILTEDESCO:
				case frwsys.Lingua.BEAUTYTEDESCO:
				case frwsys.Lingua.PLANTEDESCO:
					{
						return new CultureInfo("de-DE");
					}
				default:
					{
						return new CultureInfo("it-IT");
					}
			}
		}

		/// <summary>
		/// Metodo che ritorna la sigla a due caratteri corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>La sigla a due caratteri della lingua.</returns>
		public static string GetSiglaDueCaratteri(this frwsys.Lingua enumeration)
		{
			// The Italian variants are rejected with an explicit message because they have no
			// two-letter code.
			if (enumeration == frwsys.Lingua.BEAUTYITALIANO ||
				enumeration == frwsys.Lingua.RETAILITALIANO ||
				enumeration == frwsys.Lingua.PLANITALIANO)
			{
				throw new Exception("Non è prevista la sigla in due caratteri per il valore " +
					frwsys.LinguaNome.GetNome(enumeration));
			}
			return linguaSigla2Char[(int)enumeration - 1];
		}

		/// <summary>
		/// Metodo che ritorna la sigla a due caratteri corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>La sigla a due caratteri della lingua, null se l'enumerativo è null.</returns>
		public static string GetSiglaDueCaratteri(this frwsys.Lingua? enumeration)
		{
			// Null passes through as null before the variant check.
			if (enumeration == null)
			{
				return null;
			}
			else if (enumeration == frwsys.Lingua.BEAUTYITALIANO ||
				enumeration == frwsys.Lingua.RETAILITALIANO ||
				enumeration == frwsys.Lingua.PLANITALIANO)
			{
				throw new Exception("Non è prevista la sigla in due caratteri per il valore " +
					frwsys.LinguaNome.GetNome(enumeration));
			}
			return linguaSigla2Char[(int)enumeration.Value - 1];
		}
	}
}
