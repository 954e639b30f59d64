/*
 * No value is explicit, so members number 0 to 7 in declaration order and any reordering renumbers
 * them. GetFile accepts only XML, CS, CSDESIGNER and RESX; the other four throw
 * InvalidOperationException.
 */
using frwsys;

namespace frwsys {
	public enum TipoFile {
		[EnumNome("XML")]
		XML,
		[EnumNome("CS")]
		CS,
		[EnumNome("CSDESIGNER")]
		CSDESIGNER,
		[EnumNome("RESX")]
		RESX,
		[EnumNome("RESXMETA")]
		RESXMETA,
		[EnumNome("PROJECT")]
		PROJECT,
		[EnumNome("SOLUTION")]
		SOLUTION,
		[EnumNome("RISORSE")]
		RISORSE
	}
}
