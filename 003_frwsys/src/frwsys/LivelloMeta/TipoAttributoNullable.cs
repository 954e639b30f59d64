/*
 * Nullable types numbered 0 and 1, while TipoAttributo holds them as 9 and 10; convert between
 * them by name.
 */
using frwsys;

namespace frwsys.LivelloMeta {
	public enum TipoAttributoNullable {
		[EnumNome("NullableInt32")]
		NullableInt32 = 0,
		[EnumNome("NullableDateTime")]
		NullableDateTime = 1
	}
}
