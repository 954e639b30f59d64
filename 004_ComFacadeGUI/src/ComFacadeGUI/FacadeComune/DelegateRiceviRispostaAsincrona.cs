namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Tipo per la gestione ricezione risposta asincrona
	/// </summary>
	public delegate void DelegateRiceviRispostaAsincrona (IRisposta risposta);	
}
