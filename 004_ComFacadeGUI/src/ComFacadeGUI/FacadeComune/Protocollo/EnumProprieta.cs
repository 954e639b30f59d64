namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Proprieta' di un campo (ComControllo).
	/// </summary>
	public enum ProprietaCampo
	{
		NOME,
		TITOLO,
		TIPOGUI,
		VALORE,
		TIPOVALORE,
		ORDINE,
		POSIZIONE,
		DIMENSIONE,
		ABILITATO,
		VISIBILE,
		SOLALETTURA,
		ISPASSWORD,
		ISSELEZIONEMULTIPLA,
		MASCHERAINPUT,
		MULTILINEA,
		NOTIFICASELEZIONE,
		VALIDAZIONE,
		STILE,
		ANCORAGGIO,
		CHIAVE,
		ESTENSIONE,
		GETFOCUS,
		LOSTFOCUS,
		IMMAGINEASSOCIATA,
		SELEZIONE,
		STATO,
		TIPODRAGDROP
	}

	/// <summary>
	/// Proprieta' di un raggruppamento.
	/// </summary>
	public enum ProprietaRaggruppamento
	{
		NOME,
		POSIZIONE,
		DIMENSIONE,
		ABILITATO,
		VISIBILE,
		ANCORAGGIO,
		ORDINEANCORAGGIO,
		SCHEDAATTIVA
	}

	/// <summary>
	/// Proprieta' di una finestra di dettaglio.
	/// </summary>
	public enum ProprietaFinestraDettaglioEntita
	{
		NOME,
		TITOLO,
		ABILITATO,
		VISIBILE,
		ATTIVA,
		DISPOSIZIONEFINESTRA,
		PADRE,
		IDSESSIONE,
		STILE,
		ABILITATASTIERATOUCH,
		PATHCAMPOFOCUS,
		ABILITAESPORTAZIONEEXCEL,
		SUONOAPERTURA,
		VALIDAZIONE,
		RIDIMENSIONAMENTORAGGRUPPAMENTI,
		ISDETAIL,
		PATHBOTTONEINVIO,
		PATHBOTTONEESC
	}

	/// <summary>
	/// Proprieta' di un campo griglia.
	/// </summary>
	public enum ProprietaGriglia
	{
		COLONNASELEZIONATA,
		FILTRO,
		GETFOCUSRIGA,
		LOSTFOCUSRIGA,
		GRAFICO,
		ISAPERTURADETTAGLIOABILITATA,
		ISCANCELLAZIONEABILITATA,
		ISINSERIMENTOABILITATO,
		ISORDINAMENTOCLIENTABILITATO,
		NOMECOLONNAANCORATA,
		ORDINAMENTO,
		PAGINAATTUALE,
		PAGINETOTALI,
		RIGHETOTALI,
		RIGENERACOLONNE,
		TIPONOTIFICASELCOL
	}

	/// <summary>
	/// Proprieta' di una scheda.
	/// </summary>
	public enum ProprietaScheda
	{
		NOME,
		TITOLO,
		ORDINE,
		ABILITATO,
		VISIBILE,
		VALIDAZIONE,
		DISPOSIZIONEAUTOMATICACAMPI
	}

	/// <summary>
	/// Proprieta' delle colonne di un campo griglia.
	/// </summary>
	public enum ProprietaColonna
	{
		NOMECOLONNABIND,
		STILE,
		CELLEDISABILITATE,
		DISABILITAFILTRORAPIDO,
		ISPOLIMORFICA
	}

	/// <summary>
	/// Proprieta' di una voce di menu.
	/// </summary>
	public enum ProprietaMenuItem
	{
	}

	/// <summary>
	/// Proprieta' di una finestra messaggio.
	/// </summary>
	public enum ProprietaFinestraMessaggio
	{
	}

	/// <summary>
	/// Proprieta' di un messaggio popup.
	/// </summary>
	public enum ProprietaMessaggioPopup
	{
	}
}
