/*
 * Three field kinds numbered 0 to 2; PRIMARIO, being 0, is the default value.
 */
using frwsys;

namespace frwfui {
	public enum TipoCampo {
		[EnumNome("PRIMARIO")]
		PRIMARIO = 0,
		[EnumNome("SECONDARIO")]
		SECONDARIO = 1,
		[EnumNome("NOBIND")]
		NOBIND = 2
	}
}
