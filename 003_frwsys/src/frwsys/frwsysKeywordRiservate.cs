using System;

namespace frwsys
{
	/// <summary>
	/// Enumerazione delle keyword riservate.
	/// </summary>
	public enum KeywordRiservate
	{

		/// <summary>
		/// Values are implicit and start at 0, unlike Lingua, so the string array is indexed
		/// without an offset.
		/// </summary>
		InfoUtente
		, InfoAzienda
		, Connessione
		, Contesto
		, ObjectContext
		, OggettoEntita
		, EntitaOggetto
		, EntityObject
		, IEntita
		, MetaEntita
		, EntityState
		, NomeTabella
		, Entita
		, EntitaData
	}

	/// <summary>
	/// Istanza di classe di enumerazione con attributi di tipo stringa ad indicare direttamente le
	/// stringhe del campo alfanumerico corrispondente.
	/// </summary>
	public static class KeywordRiservateNome
	{

		/// <summary>
		/// The order must match KeywordRiservate: index i is value i, so the two lists must change
		/// together.
		/// </summary>
		private static readonly string[] keywordsRiservate = new string[] { 
			"InfoUtente"
			, "InfoAzienda"
			, "Connessione"
			, "Contesto"
			, "ObjectContext"
			, "OggettoEntita"
			, "EntitaOggetto"
			, "EntityObject"
			, "IEntita"
			, "MetaEntita"
			, "EntityState"
			, "NomeTabella"
			, "Entita"
			, "EntitaData"
		};

		/// <summary>
		/// Verifica se il valore in input corrisponde ad una keyword riservata.
		/// </summary>
		/// <param name="value"></param>
		/// <returns></returns>
		public static bool Is(string value)
		{
			if (ToEnum(value).HasValue)
			{
				return true;
			}
			return false;
		}
		/// <summary>
		/// Verifica se il valore che viene passato in input come parametro, corrisponde 
		///  alla keyword che viene passata come secondo parametro.
		/// </summary>
		/// <param name="value"></param>
		/// <param name="keyword"></param>
		/// <returns></returns>
		public static bool Is(string value, KeywordRiservate keyword)
		{
			// The comparison ignores case, so "entita" matches Entita.
			return String.Equals(value, keywordsRiservate[(int)keyword], StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Metodo che ritorna un array con tutte le keyword riservate.
		/// </summary>
		/// <returns>Array di stringhe contente le keyword riservate.</returns>
		public static string[] KeywordsRiservate()
		{
			return keywordsRiservate;
		}

		/// <summary>
		/// Metodo che ritorna un array contente tutte le keyword riservate disponibili
		/// </summary>
		/// <returns>Array di enumerati di tipo KeywordRiservate.</returns>
		public static KeywordRiservate[] Values()
		{
			KeywordRiservate[] result = new KeywordRiservate[keywordsRiservate.Length];
			for (int i = 0; i < keywordsRiservate.Length; i++)
			{
				// Index 0 gives InfoUtente (0). This is valid only while the enum values stay
				// implicit and contiguous.
				result[i] = (KeywordRiservate)(i);
			}
			return result;
		}


		/// <summary>
		/// Conversione da stringa a KeywordRiservate
		/// </summary>
		/// <param name="value">Stringa da convertire</param>
		/// <returns>Keyword corrispondente al valore della stringa</returns>
		public static KeywordRiservate? ToEnum(string value)
		{
			// The default comparison ignores case.
			return ToEnum(value, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Conversione da stringa a KeywordRiservate, permette il confronto sensibile più alle maiuscole o alle comparazioni
		/// posizionali.
		/// </summary>		
		/// <param name="value">Stringa da convertire</param>
		/// <param name="stringComparison">Flag che indica se considerare l'ordinamento sensibile alle maiuscole 
		/// o posizionali.</param>
		/// <returns>Keyword corrispondente al valore della stringa</returns>
		public static KeywordRiservate? ToEnum(string value, StringComparison stringComparison)
		{
			for (int i = 0; i < keywordsRiservate.Length; i++)
			{
				// The first match wins. Null input matches nothing and returns null.
				if (string.Equals(value, keywordsRiservate[i], stringComparison))
					return (KeywordRiservate?)i;
			}
			return null;
		}

		/// <summary>
		/// Metodo che ritorna la keyword riservata corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo KeywordRiservate.</param>
		/// <returns>La stringa della keyword riservata.</returns>
		public static string GetKeywordRiservata(this KeywordRiservate enumeration)
		{
			// No offset is needed, for example EntitaData (13) maps to index 13.
			return keywordsRiservate[(int)enumeration];
		}

		/// <summary>
		/// Metodo che ritorna la keyword riservata corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo KeywordRiservate.</param>
		/// <returns>La stringa della keyword riservata, null se l'enumerativo è null.</returns>
		public static string GetKeywordRiservata(this KeywordRiservate? enumeration)
		{
			return enumeration == null ? null : keywordsRiservate[(int)enumeration.Value];
		}
	}
}
