/*
 * Two card bases; SchedaSemplice, at 0, is the default value.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum EntitaBaseFUIScheda {
		[EnumNome("SchedaSemplice")]
		SchedaSemplice = 0,
		[EnumNome("SchedaEntita")]
		SchedaEntita = 1
	}
}
