/*
 * Same three names and values as AbstractRootBO; EntitaDetail is 1 and EntitaAssociativa 2, the
 * reverse of TipoEntita's order.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum EntitaBaseBO {
		[EnumNome("Entita")]
		Entita = 0,
		[EnumNome("EntitaDetail")]
		EntitaDetail = 1,
		[EnumNome("EntitaAssociativa")]
		EntitaAssociativa = 2
	}
}
