namespace frwsys {
	/// <summary>
	/// Nomi dell'enumerazione TipologiaRisorsa.
	/// </summary>
	public static class TipologiaRisorsaNome {
		public static string GetNome(TipologiaRisorsa tipologia) {
			return tipologia.ToString();
		}
	}
}
