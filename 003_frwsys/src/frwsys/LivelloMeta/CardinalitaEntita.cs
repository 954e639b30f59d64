using frwsys;

namespace frwsys.LivelloMeta {
	/// <summary>
	/// Alta is 2, not 1; EnumCardinalitaEntita copies these values, so a change here changes it
	/// too.
	/// </summary>
	public enum CardinalitaEntita {
		/// <summary>
		/// Ha un basso numero di istanze con riferimento sull'entità.
		/// </summary>
		[EnumNome("Bassa")]
		Bassa = 0,
		/// <summary>
		/// Ha un alto numero di istanze con riferimento sull'entità.
		/// </summary>
		[EnumNome("Alta")]
		Alta = 2
	}
}
