using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Descrive il codice di figura usato nelle superaggregazioni
	/// </summary>
	[Serializable()]
	public enum FAggregazioneSubTot
	{
		/// <summary>
		/// Nessuna is 0, so an uninitialized value means no aggregation.
		/// </summary>
		Nessuna = 0,
		Conteggio,
		Somma,
		Media,
		Massimo,
		Minimo,
		Percentuale,
		VarianzaCampionaria,
		DevianzaCampionaria,
		Varianza,
		Devianza
	}
}
