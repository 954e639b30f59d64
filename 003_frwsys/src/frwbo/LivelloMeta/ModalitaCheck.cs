/*
 * Three check phases numbered 1 to 3; the default value 0 names no member.
 */
using frwsys;

namespace frwbo.LivelloMeta {
	public enum ModalitaCheck {
		[EnumNome("Pre")]
		Pre = 1,
		[EnumNome("Post")]
		Post = 2,
		[EnumNome("Save")]
		Save = 3
	}
}
