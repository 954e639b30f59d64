/*
 * Single member at 0, so the default value is EntitaData.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum AbstractRootData {
		[EnumNome("EntitaData")]
		EntitaData = 0
	}
}
