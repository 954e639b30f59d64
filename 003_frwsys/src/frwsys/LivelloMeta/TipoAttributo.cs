namespace frwsys.LivelloMeta {
	/// <summary>
	/// Tipi di attributi possibili da attribuire alle entità e ai loro campi.
	/// </summary>
	public enum TipoAttributo {
		/// <summary>
		/// NullableInt32 and NullableDateTime are 9 and 10 here but 0 and 1 in
		/// TipoAttributoNullable.
		/// </summary>
		Int = 0,
		Long = 1,
		Decimal = 2,
		Bool = 3,
		Datetime = 4,
		String = 5,
		Text = 6,
		TextUnicode = 7,
		Byte = 8,
		NullableInt32 = 9,
		NullableDateTime = 10
	}
}
