namespace frwsys {
	/// <summary>
	/// Possibili ordinamenti da applicare. Obsoleto.
	/// </summary>
	public enum OperatoriOrdinamento {
		/// <summary>
		/// Values after zero are powers of two, as for flags, although the enum carries no Flags
		/// attribute.
		/// </summary>
		[EnumNome("nullo")] nullo = 0,
		[EnumNome("maggiore")] maggiore = 1,
		[EnumNome("maggioreUguale")] maggioreUguale = 2,
		[EnumNome("minore")] minore = 4,
		[EnumNome("minoreUguale")] minoreUguale = 8
	}
}
