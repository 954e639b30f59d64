/*
 * Fourteen reserved words numbered 0 to 13 with no gaps and no EnumNome attributes, so their text
 * form is just the identifier.
 */
namespace frwsys {
	public enum KeywordRiservate {
		InfoUtente = 0,
		InfoAzienda = 1,
		Connessione = 2,
		Contesto = 3,
		ObjectContext = 4,
		OggettoEntita = 5,
		EntitaOggetto = 6,
		EntityObject = 7,
		IEntita = 8,
		MetaEntita = 9,
		EntityState = 10,
		NomeTabella = 11,
		Entita = 12,
		EntitaData = 13
	}
}
