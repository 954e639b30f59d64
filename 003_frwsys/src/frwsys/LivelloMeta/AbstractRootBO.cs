/*
 * Same names and values as EntitaBaseBO. TipoEntita reaches these through its EntitaPadreBO names,
 * not its numbers: its Detail is 2, but EntitaDetail is 1 here.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum AbstractRootBO {
		[EnumNome("Entita")]
		Entita = 0,
		[EnumNome("EntitaDetail")]
		EntitaDetail = 1,
		[EnumNome("EntitaAssociativa")]
		EntitaAssociativa = 2
	}
}
