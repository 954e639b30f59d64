namespace frwsys {
	/// <summary>
	/// Enumerazione bitwise che incorre in problematiche d'attribute.
	/// </summary>
	[System.Flags]
	public enum TipologiaRisorsa {
		/// <summary>
		/// With Flags, Meta is zero, so a HasFlag test on Meta is always true.
		/// </summary>
		Meta		= 0,
		Svincolata	= 1
	}
}
