namespace frwsys {
	/// <summary>
	/// Permette di identificare i nomi di convenzione dei file standard.
	/// </summary>
	public struct NomiPredefiniti {
		/// <summary>
		/// Prefisso di default delle risorse svincolate.
		/// Questo prefisso rende valido in automatico un file .txtlog.
		/// </summary>
		public const string NomeClasseRisorseSvincolate = "RisorseSvincolate";
		/// <summary>
		/// Nome di convenzione che statuisce il nome della cartella dei
		/// validatori GAVC.
		/// </summary>
		public const string NomeCartellaContesti = "Contesti";
	}
}
