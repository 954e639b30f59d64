using System;
using System.Text;
using System.Xml.Serialization;
using frwsys;

namespace frwsys
{
	/// <summary>
	/// Lingua risorsa
	/// </summary>
	public enum Lingua : int
	{
		/// <summary>
		/// Nessuna lingua impostata (file di configurazione disabilitato).
		/// </summary>
		Default = 0,
		ARABO = 1,
		BULGARO = 2,
		DANESE = 3,
		EBRAICO = 4,
		FARSI = 5,
		FILLANDESE = 6,
		FRANCESE = 7,
		GRECO = 8,
		INGLESE = 9,
		ISLANDESE = 10,
		ITALIANO = 11,
		NORVEGESE = 12,
		OLANDESE = 13,
		POLACCO = 14,
		PORTOGHESE = 15,
		RUMENO = 16,
		RUSSO = 17,
		SPAGNOLO = 18,
		SVEDESE = 19,
		TEDESCO = 20,
		TURCO = 21,
		UNGHERESE = 22,
		RETAILITALIANO = 23,
		BEAUTYITALIANO = 24,
		PLANITALIANO = 25,
		RETAILINGLESE = 26,
		BEAUTYINGLESE = 27,
		PLANINGLESE = 28,
		RETAILFRANCESE = 29,
		BEAUTYFRANCESE = 30,
		PLANFRANCESE = 31,
		RETAILSPAGNOLO = 32,
		BEAUTYSPAGNOLO = 33,
		PLANSPAGNOLO = 34,
		RETAILTEDESCO = 35,
		BEAUTYTEDESCO = 36,
		PLANTEDESCO = 37
	}

	/// <summary>
	/// Prova classe di enumerazione con nomi in lingua.
	/// </summary>
	public static class LinguaNome
	{
		/// <summary>
		/// The order must match Lingua: the name at index i belongs to value i + 1. Every lookup in
		/// this class relies on that offset.
		/// </summary>
		private static readonly string[] linguaNomi = new string[] {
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
			, "RETAILITALIANO"
			, "BEAUTYITALIANO"
			, "PLANITALIANO"
			, "RETAILINGLESE"
			, "BEAUTYINGLESE"
			, "PLANINGLESE"
			, "RETAILFRANCESE"
			, "BEAUTYFRANCESE"
			, "PLANFRANCESE"
			, "RETAILSPAGNOLO"
			, "BEAUTYSPAGNOLO"
			, "PLANSPAGNOLO"
			, "RETAILTEDESCO"
			, "BEAUTYTEDESCO"
			, "PLANTEDESCO"
		};

		/// <summary>
		/// Metodo che ritorna un array con tutti i nomi delle lingue supportate.
		/// </summary>
		/// <returns>Array di stringhe contente le lingue supportate in lingua corrente.</returns>
		public static string[] Nomi()
		{
			return linguaNomi;
		}

		/// <summary>
		/// Metodo che ritorna un array contente tutte le tipologie di lingua disponibili
		/// </summary>
		/// <returns>Array di enumerati di tipo Lingua.</returns>
		public static Lingua[] Values()
		{
			// Values are built from positions, for example index 0 gives ARABO (1). This holds
			// only while the Lingua values run contiguously from 1.
			Lingua[] result = new Lingua[linguaNomi.Length];
			for (int i = 0; i < linguaNomi.Length; i++)
			{
				result[i] = (Lingua)(i + 1);
			}
			return result;
		}


		/// <summary>
		/// Verifica se il nome in input corrisponde ad una lingua esistente all'interno dell'enum.
		/// </summary>
		/// <param name="linguaNome">Nome della lingua.</param>
		/// <returns>Vero se il nome figura tra le lingue esistenti, false in caso contrario.</returns>
		public static bool Is(string linguaNome)
		{
			return LinguaNome.ToLingua(linguaNome).HasValue;
		}
		/// <summary>
		/// Verifica se il nome lingua che viene passato in input come parametro, corrisponde 
		///  all'indice dell'enum che viene passato come secondo parametro.
		/// </summary>
		/// <param name="linguaNome"></param>
		/// <param name="tipoAttributo"></param>
		/// <returns></returns>
		public static bool Is(string linguaNome, Lingua tipoAttributo)
		{
			// The comparison ignores case. The value must lie in 1..37 to index the array.
			return String.Equals(linguaNome, linguaNomi[(int)tipoAttributo - 1], StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Conversione da stringa a Lingua
		/// </summary>
		/// <param name="linguaNome">Stringa da convertire</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaNome)
		{
			// The default comparison ignores case.
			return ToLingua(linguaNome, StringComparison.OrdinalIgnoreCase);
		}

		/// <summary>
		/// Conversione da stringa a Lingua, permette il confronto sensibile più alle maiuscole o alle comparazioni
		/// posizionali.
		/// </summary>		
		/// <param name="linguaNome">Stringa da convertire</param>
		/// <param name="stringComparison">Flag che indica se considerare l'ordinamento sensibile alle maiuscole 
		/// o posizionali.</param>
		/// <returns>Lingua corrispondente al valore della stringa</returns>
		public static Lingua? ToLingua(string linguaNome, StringComparison stringComparison)
		{
			// Linear scan where the first match wins. Null input equals no name, so it returns
			// null. For example, "italiano" is found at index 10 and gives 11 (ITALIANO).
			for (int i = 0; i < linguaNomi.Length; i++)
			{
				if (string.Equals(linguaNome, linguaNomi[i], stringComparison))
					return (Lingua?)i + 1;
			}
			return null;
		}

		/// <summary>
		/// Metodo che splitta una stringa composta da una serie di nomi lingua separati da pipe con confronto string non 
		///   sensibile alle maiuscole.
		/// </summary>
		/// <param name="stringaLingue">Stringa di nomi lingua separati da pipe.</param>
		/// <returns>Array di valori degli enumerati conteneti le lingue che compongono la stringa di input.</returns>
		public static Lingua[] ToLingue(string stringaLingue)
		{
			if (string.IsNullOrEmpty(stringaLingue))
			{
				// A null or empty list is rejected rather than returned as an empty array.
				throw new InvalidOperationException("stringaLingue");
			}
			string[] arrayLingue = stringaLingue.Split('|');
			Lingua[] lingue = new Lingua[arrayLingue.Length];
			for (int i = 0; i < arrayLingue.Length; i++)
			{
				// Each part is trimmed and matched ignoring case, so "ITALIANO | inglese" parses
				// to ITALIANO and INGLESE.
				Lingua? lingua = LinguaNome.ToLingua(arrayLingue[i].Trim());
				if (lingua == null)
				{
					throw new InvalidOperationException("La lingua " + arrayLingue[i] + " non è una lingua valida.");
				}
				lingue[i] = lingua.Value;
			}
			return lingue;
		}

		/// <summary>
		/// Metodo inverso del'operatore split che a partire da un array di valori di Lingua enumerati,
		/// restituisce una stringa avente come separatore il pipe '|'.
		/// </summary>
		/// <param name="lingue">Arry di valori della <see cref="Lingua"/></param>
		/// <returns>Stringa di Lingue con separatore pipe.</returns>
		public static string ToStringa(this frwsys.Lingua[] lingue)
		{
			if (lingue == null)
			{
				throw new ArgumentNullException("lingue");
			}
			// The first name seeds the builder, so the pipe appears only between items.
			StringBuilder sbLingue = new StringBuilder(frwsys.LinguaNome.GetNome(lingue[0]));
			for (int i = 1; i < lingue.Length; i++)
			{
				sbLingue.Append('|');
				sbLingue.Append(frwsys.LinguaNome.GetNome(lingue[i]));
			}
			return sbLingue.ToString();
		}

		/// <summary>
		/// Metodo che ritorna il nome della lingua corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>Il nome della lingua.</returns>
		public static string GetNome(this frwsys.Lingua enumeration)
		{
			// The value must be within 1..37. Index = value - 1, for example TEDESCO (20) maps to
			// index 19.
			return linguaNomi[(int)enumeration - 1];
		}

		/// <summary>
		/// Metodo che ritorna il nome della lingua corrispondente all'enumerativo in input.
		/// </summary>
		/// <param name="enumeration">Enumerativo di tipo Lingua.</param>
		/// <returns>Il nome della lingua, null se l'enumerativo è null.</returns>
		public static string GetNome(this frwsys.Lingua? enumeration)
		{
			return enumeration == null ? null : linguaNomi[(int)enumeration.Value - 1];
		}


	}
}
