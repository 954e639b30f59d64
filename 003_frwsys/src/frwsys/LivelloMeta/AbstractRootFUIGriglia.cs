/*
 * Single member at 0, so the default value is Griglia.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum AbstractRootFUIGriglia {
		[EnumNome("Griglia")]
		Griglia = 0
	}
}
