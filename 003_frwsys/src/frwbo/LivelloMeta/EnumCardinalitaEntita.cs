using frwsys;
using frwsys.LivelloMeta;

namespace frwbo.LivelloMeta {
	/// <summary>
	/// Each value is pinned to the matching CardinalitaEntita value, so Alta is 2, not 1; casts
	/// between the two enums keep the meaning.
	/// </summary>
	public enum EnumCardinalitaEntita {
		/// <summary>
		/// Ha un basso numero di istanze con riferimento sull'entità.
		/// </summary>
		[EnumNome("Bassa")]
		Bassa = CardinalitaEntita.Bassa,

		/// <summary>
		/// Ha un alto numero di istanze con riferimento sull'entità.
		/// </summary>
		[EnumNome("Alta")]
		Alta = CardinalitaEntita.Alta
	}
}
