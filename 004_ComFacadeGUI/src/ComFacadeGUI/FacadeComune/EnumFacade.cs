namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Tipo di modifica portata da un ValorePlanningADV.
	/// </summary>
	public enum TipoValorePlanningADV
	{
		Nullo,
		Completo,
		ModificaIntervallo,
		ModificaTipoVisualizzazione,
		ModificaSelezione,
		NuovoAppuntamento,
		ApriAppuntamento,
		ModificaAppuntamento,
		ModificaAppuntamenti,
		CancellaAppuntamento,
		ClickColonnaCustom
	}

	/// <summary>
	/// Visualizzazione del planning.
	/// </summary>
	public enum TipoVisualizzazionePlanningADV
	{
		Giorno,
		GiornoCustom,
		Settimana,
		Intervallo
	}

	/// <summary>
	/// Dimensione degli appuntamenti nella vista giornaliera.
	/// </summary>
	public enum TipoVisualizzazioneAppuntamentiGiornalieri
	{
		Piccolo
	}

	/// <summary>
	/// Modifica richiesta dal controllo associazione.
	/// </summary>
	public enum TipoModificaCA
	{
		Nulla,
		Ricerca,
		Indagine,
		Cancellazione,
		XOID
	}

	/// <summary>
	/// Tipologia del controllo associazione.
	/// </summary>
	public enum TipologiaCA
	{
		Normale
	}

	/// <summary>
	/// Operazione sui dati del lettore biometrico.
	/// </summary>
	public enum TipoOperazioneBio
	{
		Acquisizione,
		Verifica
	}

	/// <summary>
	/// Tipo di barra di progressione.
	/// </summary>
	public enum TipoBarraProgressione
	{
		Continua,
		Avanzamento
	}

	/// <summary>
	/// Ancoraggio di un raggruppamento nella finestra.
	/// </summary>
	public enum TipoAncoraggioRaggruppamento
	{
		Nullo
	}

	/// <summary>
	/// Stile delle etichette.
	/// </summary>
	public enum StileEtichetta
	{
		TestoDxMedio
	}

	/// <summary>
	/// Stile degli elementi grafici.
	/// </summary>
	public enum StileElementoGrafico
	{
		SeparatoreCampiOrizzontale
	}

	/// <summary>
	/// Stile dei check.
	/// </summary>
	public enum StileCheck
	{
		Default
	}

	/// <summary>
	/// Stile dei radio.
	/// </summary>
	public enum StileRadio
	{
		Default
	}

	/// <summary>
	/// Ordinamento delle righe del conto in stampa.
	/// </summary>
	public enum TipoOrdinamentoRigheConto
	{
		Predefinito,
		Codice,
		Descrizione,
		NumeroPezzi,
		PrezzoTotale,
		AliquotaIvaCodice,
		AliquotaIvaPercentuale,
		CategoriaArticoloDescrizione,
		CategoriaArticoloNome,
		CategoriaArticoloOrdine,
		CategoriaRadiceDescrizione,
		CategoriaRadiceNome,
		CategoriaRadiceOrdine,
		CategoriaStatisticaCodice,
		CategoriaStatisticaDescrizione
	}

	/// <summary>
	/// Documento stampato dalla stampante fiscale.
	/// </summary>
	public enum TipoDocumentoFiscale
	{
		Scontrino,
		Fattura,
		Reso
	}

	/// <summary>
	/// Formato della descrizione di una riga di vendita sullo scontrino.
	/// </summary>
	public enum FormatoDescrizioneRigaScontrino
	{
		Automatico,
		AutomaticoPrezzoUnitarioUDM,
		AutomaticoPrezzoUnitarioUDMNoValuta,
		Codice,
		CodicePrezzoUnitarioUDM,
		CodicePrezzoUnitarioUDMNoValuta,
		CodiceQtaXPrezzoUnitarioUDM,
		CodiceQtaXPrezzoUnitarioUDMNoValuta,
		CodiceTipoSpesaSanitaria,
		Descrizione,
		DescrizionePrezzoUnitarioUDM,
		DescrizionePrezzoUnitarioUDMNoValuta,
		DescrizioneQtaXPrezzoUnitarioUDM,
		DescrizioneQtaXPrezzoUnitarioUDMNoValuta,
		DescrizioneSecondaria,
		DescrizioneSecondariaPrezzoUnitarioUDM,
		DescrizioneSecondariaPrezzoUnitarioUDMNoValuta,
		DescrizioneSecondariaQtaXPrezzoUnitarioUDM,
		DescrizioneSecondariaQtaXPrezzoUnitarioUDMNoValuta,
		DescrizioneTipoSpesaSanitaria,
		Matricola,
		QtaXPrezzoUnitario,
		QtaXPrezzoUnitarioUDM,
		TipoSpesaSanitaria,
		Varianti
	}
}
