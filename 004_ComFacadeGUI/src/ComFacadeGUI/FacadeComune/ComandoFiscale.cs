namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Summary description for ComandoFiscale.
	/// </summary>
	public enum ComandoFiscale 
	{
        /// <summary>
        /// Later members are numbered implicitly from 0, so inserting or reordering shifts every
        /// following value.
        /// </summary>
        StampaDocumentoFiscale = 0,
        LetturaReparti,
		ChiusuraGiornaliera,
		AperturaCassetto,
        AnnullaScontrino,
        Deposito,
        PrelievoCassa,
        VisualizzaMessaggioDisplay,
        ImpostaData,
        SetNumeroFattura,
        RistampaScontrino,
		/// <summary>
		/// Stampa del Documento Gestionale Fiscale Elettronico per data.
		/// </summary>
        StampaDGFEData,
		/// <summary>
		/// Stampa del Documento Gestionale Fiscale Elettronico per numero di fattura.
		/// </summary>
        StampaDGFENumero

    }
}
