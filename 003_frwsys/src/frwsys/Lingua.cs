/*
 * Supported languages numbered 1 to 37; no member has value 0, so default(Lingua) matches none.
 * Values 1 to 22 are single languages; 23 to 37 pair RETAIL, BEAUTY and PLAN with Italian,
 * English, French, Spanish and German, three at a time.
 */
namespace frwsys {
	/// <summary>
	/// Lista di lingue supportate.
	/// </summary>
	public enum Lingua {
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
}
