/*
 * Two members, 0 and 1, matching AbstractRootBOData name for name and value for value.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum EntitaBaseBOData {
		[EnumNome("OggettoEntita")]
		OggettoEntita = 0,
		[EnumNome("OggettoEntitaLettura")]
		OggettoEntitaLettura = 1
	}
}
