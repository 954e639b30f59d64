/*
 * Provides the shared base for fiscal printer drivers: it extends the generic POS manager, answers
 * its print hooks with success, and declares the fiscal operations each concrete printer must
 * implement. Errors flow through the Errore property, which stores the message and, while
 * IsLanciaEccezioneInErrore is true, turns any non-empty message into an exception. Apri applies
 * the same flag to a failed port opening. GetStringaFormattata prepares free text for the printer
 * by applying the substitution table and then blanking every character outside a small allowed
 * set. Subclasses reach both tables through the protected properties.
 */
using System;
using System.IO.Ports;
using System.Collections.Generic;
using System.Text;
using System.Linq;
using System.Resources;

namespace garbeTo
{
    public abstract class GestoreStampantiFiscali : GestoreStampantiPOS, IStampanteFiscale
    {
        /// <summary>
        /// Last message assigned through Errore; starts empty and keeps its value even when the
        /// setter throws.
        /// </summary>
        private string mUltimoErrore = string.Empty;
        /// <summary>
        /// Defaults to true, so any non-empty error and any failed Apri raise an exception instead
        /// of only returning a value.
        /// </summary>
        private bool mIsLanciaEccezioneInErrore = true;

        #region Costruttori public GestoreStampantiFiscali(bool isSeriale, EnumLingua lingua)
        public GestoreStampantiFiscali(bool isSeriale, EnumLingua lingua) : base(isSeriale, lingua)
        {
        }

        public GestoreStampantiFiscali(GestoreStampantiPOS.TipoInterfaccia tipoInterfaccia, EnumLingua lingua) : base(tipoInterfaccia, lingua)
        {
        }
        #endregion

        #region Proprietà
        /// <summary>
        /// When set to false, Errore only records messages and Apri returns false, leaving callers
        /// to check return values and read Errore themselves.
        /// </summary>
        public bool IsLanciaEccezioneInErrore
        {
            get { return mIsLanciaEccezioneInErrore; }
            set { mIsLanciaEccezioneInErrore = value; }
        }

        public string Errore
        {
            get { return mUltimoErrore; }
            set
            {
                // Stored before the throw, so a caller that catches the exception can still read
                // the message from Errore.
                mUltimoErrore = value;
                // Null or empty clears the error without throwing; assigning "" resets the state
                // even with the flag on.
                if (!string.IsNullOrEmpty(value) && mIsLanciaEccezioneInErrore)
                {
                    throw new Exception(value);
                }
            }
        }
        #endregion

        /// <summary>
        /// Opens the port through the base class. On failure with exceptions enabled it throws a
        /// localized message picked by interface type; otherwise it passes back the base result
        /// unchanged.
        /// </summary>
        protected override bool Apri()
        {
            bool res = base.Apri();
            if (!res && IsLanciaEccezioneInErrore)
            {
                // Only the serial interface gets the serial message; every other interface value
                // falls to the Ethernet resource key.
                if (mInterfaccia == garbeTo.GestoreStampantiPOS.TipoInterfaccia.Seriale)
                {
                    throw new Exception(GetRisorsa("ErrAperturaPortaSeriale"));
                }
                else
                {
                    throw new Exception(GetRisorsa("ErrAperturaPortaEth"));
                }
            }
            return res;
        }

        /// <summary>
        /// These POS print overrides return true without writing anything; fiscal output goes
        /// through the abstract fiscal members below.
        /// </summary>
        public override bool Stampa()
        {
            return true;
        }

        /// <summary>
        /// Throws on every call, whatever the parameters.
        /// </summary>
        public bool Inizializza(object[] parametri)
        {
            throw new Exception("Utilizzare per OCX");
        }

        public override bool InizioStampa()
        {
            return true;
        }

        public override bool FineStampa()
        {
            return true;
        }

        public override bool StampaComando(string stringaFormattata)
        {
            return true;
        }

        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            return true;
        }

        public override bool TagliaCarta(Enumerazioni.TipoTaglio tipo)
        {
            return true;
        }

        public override bool AvanzamentoCarta(int numRighe)
        {
            return true;
        }

        // visione confindustria
        public virtual bool InizioStampaFiscale()
        {
            // Delegates to InizioStampa, which in this class just returns true; a subclass
            // overriding InizioStampa changes this result too unless it also overrides this
            // method.
            return InizioStampa();
        }

        public virtual bool FineStampaFiscale()
        {
            return FineStampa();
        }

        /// <summary>
        /// Default returns true and does nothing; overriding it is optional, unlike the abstract
        /// members.
        /// </summary>
        public virtual bool ComandoPreStampaPagamenti()
        {
            return true;
        }

        /// <summary>
        /// Has no use inside this class; being a virtual auto-property, a subclass can replace its
        /// storage or behaviour.
        /// </summary>
        public virtual object Tag
        {
            get;
            set;
        }

        /// <summary>
        /// Returns the live dictionary, not a copy, so entries a subclass adds or removes take
        /// effect in the next GetStringaFormattata call.
        /// </summary>
        protected Dictionary<string, string> DizSostituzioni
        {
            get { return mDizSostituzioni; }
        }

        /// <summary>
        /// Also returns the live list: adding a character here lets it pass through
        /// GetStringaFormattata instead of becoming a space.
        /// </summary>
        protected List<char> ListCharAmmessi
        {
            get { return mListCharAmmessi; }
        }

        #region stringaFormattata

        /// <summary>
        /// Each key is replaced with its value. Grave and acute accented vowels become the letter
        /// plus an apostrophe, other accents lose the mark, and line breaks and double quotes turn
        /// into spaces. The TOTALE entries keep the length: six characters become "TOT." plus two
        /// spaces.
        /// </summary>
        Dictionary<string, string> mDizSostituzioni = new Dictionary<string, string>()
        {
            {"\"", " "},
            {"°", ""},
            {"/", "-"},
            {"\r\n", " "},
            {"\r", " "},
            {"\n", " "},
            {"€", "Euro"},
            {"À", "A'"},
            {"Á", "A'"},
            {"Â", "A"},
            {"Ã", "A"},
            {"Ä", "A"},
            {"Å", "A"},
            {"È", "E'"},
            {"É", "E'"},
            {"Ê", "E"},
            {"Ë", "E"},
            {"Ì", "I'"},
            {"Í", "I'"},
            {"Î", "I"},
            {"Ï", "I"},
            {"Ò", "O'"},
            {"Ó", "O'"},
            {"Ô", "O"},
            {"Õ", "O"},
            {"Ö", "O"},
            {"Ù", "U'"},
            {"Ú", "U'"},
            {"Û", "U"},
            {"Ü", "U"},
            {"à", "a'"},
            {"á", "a'"},
            {"â", "a"},
            {"ã", "a"},
            {"ä", "a"},
            {"å", "a"},
            {"è", "e'"},
            {"é", "e'"},
            {"ê", "e"},
            {"ë", "e"},
            {"ì", "i'"},
            {"í", "i'"},
            {"î", "i"},
            {"ï", "i"},
            {"ò", "o'"},
            {"ó", "o'"},
            {"ô", "o"},
            {"õ", "o"},
            {"ö", "o"},
            {"ù", "u'"},
            {"ú", "u'"},
            {"û", "u"},
            {"ü", "u"},
            {"Ñ", "N"},
            {"ñ", "n"},
            {"TOTALE", "TOT.  "},
            {"totale", "tot.  "},
            {"Totale", "Tot.  "}
        };

        /// <summary>
        /// Punctuation let through besides ASCII digits and letters; anything else, including
        /// characters the dictionary did not rewrite, becomes a space.
        /// </summary>
        List<char> mListCharAmmessi = new List<char>()
        {
            '\'', ' ', '-', '.', ','
        };

        /// <summary>
        /// Example: "Caffè €2/3" becomes "Caffe' Euro2-3" through the table, and since every
        /// remaining character is allowed the second pass changes nothing; "x@y" becomes "x y". A
        /// null argument throws at the first Replace.
        /// </summary>
        protected virtual string GetStringaFormattata(string stringa)
        {
            // Replacements run one after another on the running string, so a later key can match
            // text an earlier value produced; a CRLF pair becomes one space as long as "\r\n" is
            // matched before the single "\r" and "\n" keys.
            foreach (KeyValuePair<string, string> kv in mDizSostituzioni)
            {
                stringa = stringa.Replace(kv.Key, kv.Value);
            }

            StringBuilder sb = new StringBuilder();
            foreach (char c in stringa)
            {
                // Range test on character codes keeps only unaccented ASCII letters and digits; an
                // accented letter absent from the table, such as "ç", fails it.
                if ((c >= '0' && c <= '9') || (c >= 'A' && c <= 'Z') || (c >= 'a' && c <= 'z') || mListCharAmmessi.Contains(c))
                {
                    sb.Append(c);
                }
                else
                {
                    // Replaces rather than drops, so this pass never changes the length; only the
                    // table pass can, as when "°" vanishes or "È" grows to two characters.
                    sb.Append(' ');
                }
            }

            stringa = sb.ToString();
            return stringa;
        }
        #endregion

        // stampa fiscale
        #region stampa fiscale
        public abstract bool InizioComunicazione();
        
        public abstract bool FineComunicazione();
        
        public abstract bool InizioStampaNonFiscale();
        
        public abstract bool FineStampaNonFiscale();
        
        public abstract bool StampaStringa(string stringa);
        
        public abstract bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto);
        
        public abstract bool StampaDescrizioneAggiuntivaArticolo(string descrizione);
        
        public abstract bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto);
        
        public abstract bool StampaSubtotale();
        
        public abstract bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria);

        public abstract bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquotaReparto, string descSecondaria);

        public abstract bool AnnullaScontrino();
        
        public abstract bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota, string descSecondaria);
        
        public abstract bool AnnullaModificatore(Enumerazioni.Modificatori mod, decimal importo);
        
        public abstract bool AnnullaModificatorePercentuale(Enumerazioni.Modificatori mod, int percentuale);
        
        public abstract bool AnnullaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo);
        
        public abstract bool AnnullaModificatorePercentualeRiga(Enumerazioni.Modificatori mod, int reparto, int percentuale);
        
        public abstract bool StampaPagamento(decimal totale, Enumerazioni.TipoPagamento tipo, string descrizione);
        
        public abstract bool StampaCodFiscPIva(string codice);
        
        public abstract bool StampaDGFE(DateTime data, int daNumero, int aNumero);
        
        public abstract bool StampaDGFE(DateTime daData, DateTime aData);
        
        public abstract int GetNumeroScontrino();
        
        public abstract bool StampaRigheFisse(string[] messaggio);
        
        public abstract bool StampaRigheCortesia(string[] messaggio);
        
        public abstract bool ChiudiScontrino(bool isTaglioCarta);
        
        public abstract bool RistampaScontrino();
        
        public abstract bool ChiusuraGiornaliera();
        
        public abstract bool AperturaCassetto();
        
        public abstract bool AzzeraReparti();
        
        public abstract bool StampaLetturaReparti();
        
        public abstract bool VisualizzaMessaggioDisplay(string messaggio);
        
        public abstract bool StampaTotRepartiGiornaliero();
        
        public abstract bool StampaGiornaleFiscale();
        
        public abstract bool PrelievoCassa(decimal importo);

        public abstract bool Deposito(decimal importo);

        public abstract bool StampaLetturaGiornaliera();

        public abstract bool StampaChiusuraGiornaliera(DateTime data);

        public abstract Enumerazioni.StatoStampante GetStatoStampante();

        public abstract Enumerazioni.StatoScontrino GetStatoScontrino();

        public abstract bool StampaIntestazione();

        public abstract bool StampaData();

        public abstract bool StampaScontrino(int numeroScontrino);

        public abstract bool Reso(string descrizione, int reparto, decimal importo);

        public abstract int Operatore
        {
            get;
            set;
        }
        public abstract int NumeroColonne
        {
            get;
            set;
        }

        public abstract int GetNumeroColonneDisplay();

        public abstract int NumMaxRigheFisse { get; }

        public abstract DateTime DataCorrente { get; set; }

        public abstract bool InizioFattura(string fattura, decimal totale);

        public abstract bool FineFattura(string descrizione, decimal totale);

        public abstract bool SetNumeroFattura(int numeroFattura);

        public abstract bool IsComunicazioneBidirezionale();

        public abstract bool StampaLogo(int num);

        public abstract bool SetIntestazione(string[] valore);

        public abstract bool IsStampeNonFiscaliAbilitate
        {
            get;
        }

        public abstract bool IsScontriniSospesiAbilitati
        {
            get;
        }

        public abstract bool IsGestisceFattureSuFiscale
        {
            get;
        }

        public abstract bool IsDupliceCopiaFatturaAutomatica
        {
            get;
        }

        public abstract bool IsSupportaEthernet
        {
            get;
        }

        public abstract bool AnnullaFattura();

        public abstract bool StampaBarcode(string valore, garbeTo.Enumerazioni.EnumCodiciABarre tipoCodice);
        #endregion
    }
}
