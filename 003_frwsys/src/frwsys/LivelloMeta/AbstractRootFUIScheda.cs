/*
 * Single member at 0, so the default value is Scheda.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum AbstractRootFUIScheda {
		[EnumNome("Scheda")]
		Scheda = 0
	}
}
