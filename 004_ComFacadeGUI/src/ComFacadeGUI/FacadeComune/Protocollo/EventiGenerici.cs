namespace ComFacadeGUI.FacadeComune.Protocollo.EventiGenerici
{
	/// <summary>
	/// Quando il client notifica al server la selezione di un campo.
	/// </summary>
	public enum TipoNotificaSelezione
	{
		ACCODABILE
	}

	/// <summary>
	/// Quando il client notifica al server la validazione di un campo.
	/// </summary>
	public enum TipoValidazioneCampo
	{
		ACCODABILE
	}

	/// <summary>
	/// Unita' di validazione di un campo griglia.
	/// </summary>
	public enum TipoValidazioneGriglia
	{
		Riga,
		Associativa
	}
}
