namespace frwsys {
	/// <summary>
	/// Permette di specificare il modo di applicare un arrotondamento.
	/// </summary>
	public enum TipoArrotondamento {
		/// <summary>
		/// Zero is matematico, so an unset value means mathematical rounding.
		/// </summary>
		[EnumNome("matematico")]
		matematico = 0,
		[EnumNome("superiore")]
		superiore = 1,
		[EnumNome("inferiore")]
		inferiore = 2
	}
}
