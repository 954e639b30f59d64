/*
 * Two data-object kinds, 0 and 1, matching EntitaBaseBOData name for name.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum AbstractRootBOData {
		[EnumNome("OggettoEntita")]
		OggettoEntita = 0,
		[EnumNome("OggettoEntitaLettura")]
		OggettoEntitaLettura = 1
	}
}
