/*
 * Declares the operations a fiscal printer driver exposes, grouped as the existing comments show:
 * communication, fiscal and non-fiscal printing, receipt lines, modifiers, payments, closures,
 * status queries and invoices. Start and end calls come in pairs
 * (InizioComunicazione/FineComunicazione, InizioStampaFiscale/FineStampaFiscale,
 * InizioStampaNonFiscale/FineStampaNonFiscale, InizioFattura/FineFattura). Most members return
 * bool, so success is reported by each implementation. Read-only capability properties such as
 * IsStampeNonFiscaliAbilitate and IsSupportaEthernet can be checked before the related calls are
 * made. System is imported only for DateTime.
 */
using System;


namespace garbeTo
{
    public interface IStampanteFiscale
    {
        // INIZIO E FINE COMUNICAZIONE STAMPANTE
        bool InizioComunicazione();
        bool FineComunicazione();


        // STAMPE FISCALI
        bool InizioStampaFiscale();
        bool FineStampaFiscale();
        bool AvanzamentoCarta(int numRighe);
        bool TagliaCarta(Enumerazioni.TipoTaglio tipo);

        // RIGHE

        bool InizioStampaNonFiscale();
        bool FineStampaNonFiscale();
        bool StampaStringa(string stringa);
        /// <summary>
        /// Quantity is an int while price, total and rate are decimal, so fractional quantities
        /// cannot be passed, and the caller supplies totale separately from prezzoUnitario and
        /// quantita.
        /// </summary>
        bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto);
        bool StampaDescrizioneAggiuntivaArticolo(string descrizione);
        bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto);
        bool StampaSubtotale();
        bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria);
        /// <summary>
        /// Differs from StampaModificatore only by also taking a reparto and its aliquotaReparto.
        /// </summary>
        bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquotaReparto, string descSecondaria);
        bool AnnullaScontrino();
        bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota, string descSecondaria);
        bool AnnullaModificatore(Enumerazioni.Modificatori mod, decimal importo);
        /// <summary>
        /// The percentage variants take an int percentuale, so only whole percentages can be
        /// expressed.
        /// </summary>
        bool AnnullaModificatorePercentuale(Enumerazioni.Modificatori mod, int percentuale);
        bool AnnullaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo);
        bool AnnullaModificatorePercentualeRiga(Enumerazioni.Modificatori mod, int reparto, int percentuale);
        bool StampaPagamento(decimal totale, Enumerazioni.TipoPagamento tipo, string descrizione);
        bool StampaCodFiscPIva(string codice);
        bool StampaRigheFisse(string[] messaggio);
        bool StampaRigheCortesia(string[] messaggio);
        /// <summary>
        /// isTaglioCarta chooses per call whether closing also cuts, while TagliaCarta can cut on
        /// its own.
        /// </summary>
        bool ChiudiScontrino(bool isTaglioCarta);
        bool RistampaScontrino();
        bool ChiusuraGiornaliera();
        bool AperturaCassetto();

        bool AzzeraReparti();
        bool StampaLetturaReparti();
        bool VisualizzaMessaggioDisplay(string messaggio);

        bool StampaTotRepartiGiornaliero();
        bool StampaGiornaleFiscale();
        bool PrelievoCassa(decimal importo);
        bool Deposito(decimal importo);

        // STAMPE NON FISCALI

        bool StampaLetturaGiornaliera();
        bool StampaChiusuraGiornaliera(DateTime data);

        /// <summary>
        /// These two queries return enum states rather than a success flag.
        /// </summary>
        Enumerazioni.StatoStampante GetStatoStampante();
        Enumerazioni.StatoScontrino GetStatoScontrino();

        bool StampaIntestazione();
        bool StampaData();
        bool StampaScontrino(int numeroScontrino);


        bool Reso(string descrizione, int reparto, decimal importo);

        // PROPERTY

        int Operatore
        { get; set; }

        bool IsLanciaEccezioneInErrore
        { get; set; }

        int NumeroColonne
        { get; set; }

        /// <summary>
        /// The display width comes from a method, kept apart from the settable NumeroColonne.
        /// </summary>
        int GetNumeroColonneDisplay();

        int NumMaxRigheFisse
        { get; }

        DateTime DataCorrente
        { get; set; }

        string Errore
        { get; set; }

        bool InizioFattura(string numero, decimal totale);
        bool FineFattura(string descrizione, decimal totale);

        bool StampaLogo(int num);
        bool SetIntestazione(string[] valore);

        bool IsStampeNonFiscaliAbilitate
        { get; }

        bool IsScontriniSospesiAbilitati
        { get; }

        bool IsGestisceFattureSuFiscale
        { get; }

        bool IsDupliceCopiaFatturaAutomatica
        { get; }

        bool AnnullaFattura();
        bool SetNumeroFattura(int numeroFattura);

        /// <summary>
        /// The parameters are an untyped object array, so each implementation fixes their order and
        /// types, and callers must match them.
        /// </summary>
        bool Inizializza(object[] parametri);


        bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice);

        bool IsSupportaEthernet
        { get; }

        bool ComandoPreStampaPagamenti();

        /// <summary>
        /// An untyped slot that no other member here uses, left free for callers to attach data.
        /// </summary>
        object Tag
        { get; set; }

        /// <summary>
        /// One overload selects by a single date with a number range, the other by a date range.
        /// </summary>
        bool StampaDGFE(DateTime data, int daNumero, int aNumero);

        bool StampaDGFE(DateTime daData, DateTime aData);

        int GetNumeroScontrino();

        /// <summary>
        /// Declared as a method, unlike the IsSupportaEthernet property.
        /// </summary>
        bool IsComunicazioneBidirezionale();
    }
}
