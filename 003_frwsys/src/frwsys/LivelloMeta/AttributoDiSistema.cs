namespace frwsys.LivelloMeta {
	/// <summary>
	/// Attributi di sistema e di riferimento statico implementativo.
	/// </summary>
	public enum AttributoDiSistema {
		/// <summary>
		/// Explicit values 0 to 7; keep them stable and add new attributes at the end.
		/// </summary>
		OID = 0,
		TimeStamp = 1,
		Selettore = 2,
		UtenteCreazione = 3,
		UtenteUltimaModifica = 4,
		DataCreazione = 5,
		DataUltimaModifica = 6,
		StatoEntita = 7
	}
}
