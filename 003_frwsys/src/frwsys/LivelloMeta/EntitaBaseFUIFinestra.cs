/*
 * Five window bases numbered 0 to 4. TipoFinestra's NomeEntitaBase alternative names give exactly
 * these identifiers in the same order, so the two enums line up both by name and by number.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum EntitaBaseFUIFinestra {
		[EnumNome("FinestraSemplice")]
		FinestraSemplice = 0,
		[EnumNome("FinestraDettaglioEntita")]
		FinestraDettaglioEntita = 1,
		[EnumNome("FSDialogo")]
		FSDialogo = 2,
		[EnumNome("FDEDialogo")]
		FDEDialogo = 3,
		[EnumNome("FinestraIndagine")]
		FinestraIndagine = 4
	}
}
