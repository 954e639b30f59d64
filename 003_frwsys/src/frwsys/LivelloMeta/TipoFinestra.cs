/*
 * Five window types numbered 0 to 4. EnumNome gives a short name, and the NomeEntitaBase
 * alternative gives the matching EntitaBaseFUIFinestra identifier, which has the same value; for
 * example DialogoSemplice (2) maps to FSDialogo (2).
 */
using frwsys;

namespace frwsys.LivelloMeta {
	/// <summary>
	/// Tipologie di finestra.
	/// </summary>
	public enum TipoFinestra {
		[EnumNomeAlternativo("NomeEntitaBase", "FinestraSemplice")][EnumNome("Semplice")]
		Semplice = 0,
		[EnumNomeAlternativo("NomeEntitaBase", "FinestraDettaglioEntita")] [EnumNome("DettaglioEntita")]
		DettaglioEntita = 1,
		[EnumNome("DialogoSemplice"), EnumNomeAlternativo("NomeEntitaBase", "FSDialogo")]
		DialogoSemplice = 2,
		[EnumNome("DialogoEntita"), EnumNomeAlternativo("NomeEntitaBase", "FDEDialogo")]
		DialogoEntita = 3,
		[EnumNomeAlternativo("NomeEntitaBase", "FinestraIndagine")] [EnumNome("Indagine")]
		Indagine = 4
	}
}
