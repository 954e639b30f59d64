using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using frwsys;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Richiesta di stampa che il server manda al client (PrinterManager.Stampa): la stampante, il
	/// comando fiscale con il suo valore e, a seconda della stampa, le righe di testo o le tabelle del
	/// report con la sua definizione.
	/// </summary>
	[Serializable]
	public partial class ValoreStampa
	{
		private readonly ImpostazioniStampante mImpostazioniStampante;
		private readonly ComandoFiscale mComando;
		private readonly object mValoreComandoFiscale;

		public ValoreStampa(ImpostazioniStampante impostazioniStampante, ComandoFiscale comando, object valoreComandoFiscale)
		{
			mImpostazioniStampante = impostazioniStampante;
			mComando = comando;
			mValoreComandoFiscale = valoreComandoFiscale;
			TipoDocFiscale = TipoDocumentoFiscale.Scontrino;
		}

		public ImpostazioniStampante ImpostazioniStampante
		{
			get { return mImpostazioniStampante; }
		}

		public ComandoFiscale Comando
		{
			get { return mComando; }
		}

		/// <summary>Valore del comando (es. il messaggio per il display, una data).</summary>
		public object ValoreComandoFiscale
		{
			get { return mValoreComandoFiscale; }
		}

		/// <summary>Righe di una stampa testuale; null per un report o uno scontrino dalle tabelle.</summary>
		public string[] StringaDaStampare { get; set; }

		/// <summary>Righe del ticket stampato dopo lo scontrino fiscale.</summary>
		public string[] ValoreStringaTicketPos { get; set; }

		/// <summary>Simbolo della valuta nelle descrizioni delle righe.</summary>
		public string StringaValuta { get; set; }

		/// <summary>Messaggio per il display a fine stampa.</summary>
		public string MessaggioDisplay { get; set; }

		/// <summary>Definizione del report (xml) per le stampe grafiche.</summary>
		public string Impostazioni { get; set; }

		public bool StampaAsincrona { get; set; }

		public bool StampaSoloSeDocumentoInCorso { get; set; }

		public TipoDocumentoFiscale TipoDocFiscale { get; set; }

		/// <summary>Comandi ESC/POS per nome, con il loro codice.</summary>
		public Dictionary<string, int> ListaComandiEscPos { get; set; }

		/// <summary>Tabella di testata (una riga) del documento o del report.</summary>
		public TableFacade Testata { get; set; }

		/// <summary>Tabelle di dettaglio (TableFacade).</summary>
		public IList Detail { get; set; }

		/// <summary>
		/// Vero per lo scontrino fiscale: documento fiscale di tipo scontrino.
		/// </summary>
		public bool IsStampaScontrinoFiscale
		{
			get { return mComando == ComandoFiscale.StampaDocumentoFiscale && TipoDocFiscale == TipoDocumentoFiscale.Scontrino; }
		}

		/// <summary>
		/// Prepara i dati del report: se la testata non e' impostata e il valore del comando e' un
		/// DataSet, la prima tabella e' la testata e le altre il dettaglio, ciascuna con il titolo di
		/// stampa pari al nome della tabella.
		/// </summary>
		public void GetValoreStampaXC1()
		{
			DataSet dati = mValoreComandoFiscale as DataSet;
			if (Testata != null || dati == null || dati.Tables.Count == 0)
				return;
			Testata = new TableFacade(dati.Tables[0]) { TitoloStampa = dati.Tables[0].TableName };
			Detail = new ArrayList();
			for (int i = 1; i < dati.Tables.Count; i++)
				Detail.Add(new TableFacade(dati.Tables[i]) { TitoloStampa = dati.Tables[i].TableName });
		}

		/// <summary>
		/// Una stampa grafica richiede la definizione del report e la testata.
		/// </summary>
		public void ControllaImpostazioni()
		{
			if (string.IsNullOrEmpty(Impostazioni) || Testata == null || Testata.Tabella == null)
				throw new ErroreInternoApplicazione("Impostazioni di stampa vuote: definizione del report o testata mancanti");
		}

		/// <summary>
		/// Assegna al report i dati della tabella nell'ordine della sua vista (DefaultView.Sort).
		/// </summary>
		public static void ImpostaDataSourceOrdinato(C1.C1Report.C1Report report, DataTable tabella)
		{
			report.DataSource.Recordset = tabella.DefaultView;
		}
	}
}
