/*
 * Three grid bases numbered 0 to 2; GrigliaSemplice, at 0, is the default value.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum EntitaBaseFUIGriglia {
		[EnumNome("GrigliaSemplice")]
		GrigliaSemplice = 0,
		[EnumNome("GrigliaDetail")]
		GrigliaDetail = 1,
		[EnumNome("GrigliaAssociativa")]
		GrigliaAssociativa = 2
	}
}
