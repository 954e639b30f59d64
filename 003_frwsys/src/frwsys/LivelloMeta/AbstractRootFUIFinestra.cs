/*
 * Single member at 0, so the default value is Finestra.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum AbstractRootFUIFinestra {
		[EnumNome("Finestra")]
		Finestra = 0
	}
}
