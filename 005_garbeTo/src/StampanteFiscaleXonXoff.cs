/// ReSharper disable InconsistentNaming
namespace garbeTo
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Reflection;
    using System.Text;
    using System.Threading;
    using System.Xml;
    using System.Xml.Schema;



    /// <summary>
    /// Impplementazione di gestore stampante con protocollo epson seriale
    /// </summary>
    public class StampanteFiscaleXonXoff : GestoreStampantiFiscali
    {
        /// <summary>
        /// Modalita stampa jolie
        /// </summary>
        public enum ModalitaStampaSerialeXonXoff
        {
            /// <summary>
            /// Whole-document mode: Stampa passes the entire formatted buffer to WriteString in a
            /// single call, with its line breaks still inside it.
            /// </summary>
            TuttoIlDocumento,

            /// <summary>
            /// Line-by-line mode: Stampa splits the buffer on "\r\n" and writes each piece with its
            /// own WriteString call. After every piece, the last one included, it sleeps for
            /// TimeoutSerialeRigaXRiga milliseconds.
            /// </summary>
            RigaXRiga
        }

        #region MODALITA STAMPA SERIALE

        /// <summary>
        /// This is the default for the constructors that take no mode. The mode is read only when
        /// mNomeStampante is empty. When a printer name is set, Stampa sends through
        /// RawPrinterHelper and never checks this field.
        /// </summary>
        private ModalitaStampaSerialeXonXoff mModalitaStampaXonXoff = ModalitaStampaSerialeXonXoff.RigaXRiga;

        #endregion

        /// <summary>
        /// InizioStampa appends this as the first element of each new buffer. It stays null until
        /// CaricaXML runs, and a null or empty value means nothing is prepended.
        /// </summary>
        String mInizioStampaFiscale;
        String mFineStampaFiscale;
        String mTagliaCarta;
        String mVisualizzaMessaggioDisplay;
        String mStampaTotRepartiGiornaliero;
        String mStampaGiornaleFiscale;
        String mPrelievoCassa;
        String mDeposito;
        String mStampaChiusuraGiornaliera;
        String mStampaIntestazione;
        String mStampaData;
        /// <summary>
        /// When true, GetStringaFormattata upper-cases text after the base formatting. It is false
        /// unless the XML Valore of TestoSoloMaiuscole parses as true.
        /// </summary>
        Boolean mTestoSoloMaiuscole;
        String mSetOperatore;
        /// <summary>
        /// Holds the normal text template while a credit note is open. InizioNotaDiCredito stores
        /// mStampaStringa here before swapping in the credit-note template, and FineNotaDiCredito
        /// copies it back.
        /// </summary>
        String mStampaStringaTemp;
        /// <summary>
        /// Command buffer shared by every buffered method. InizioStampa, InizioStampaNonFiscale,
        /// InizioFattura and InizioNotaDiCredito replace it with a new StringBuilder, item and
        /// payment methods append to it, and Stampa(), FineStampa and FineStampaNonFiscale send its
        /// content. It is null until one of those Inizio methods runs, so appending before then
        /// throws NullReferenceException.
        /// </summary>
        StringBuilder mStringaXonXoff;
        /// <summary>
        /// Set only by the first two constructors. When non-empty, every send goes to this printer
        /// name through RawPrinterHelper, and InizioComunicazione and FineComunicazione neither
        /// open nor close a connection.
        /// </summary>
        String mNomeStampante;
        /// <summary>
        /// InizioStampaNonFiscale sets this flag and FineStampaNonFiscale clears it. While it is
        /// true, article, department, subtotal, modifier, void and payment methods refuse with
        /// ErrComandoScNonFiscInCorso and append nothing. AnnullaScontrino and InizioStampa leave
        /// it unchanged.
        /// </summary>
        Boolean isScontrinoNonFiscale;

        #region COMANDI STAMPANTE

        /// <summary>
        /// No member assigns this field after its initializer, so IsGestisceFattureSuFiscale
        /// reports true on every instance.
        /// </summary>
        Boolean mIsFatturaSuFiscaleAbilitata = true;

        /// <summary>
        /// Comando per inizio fattura
        /// </summary>
        public String ComandoInizioFattura
        {
            // CaricaXML does not read mInizioFattura, so this property and the initializer are the
            // only sources of the invoice-start template. InizioFattura splits the value on ';'.
            get { return mInizioFattura; }
            // A value assigned here replaces the template for every later InizioFattura call. An
            // empty value makes InizioFattura report ErrComandoNonDisponibile.
            set { mInizioFattura = value; }
        }

        /// <summary>
        /// Comando per fine fattura
        /// </summary>
        public String ComandoFineStampaFiscale
        {
            // Returns the template that FineStampa appends before sending. The constructors run
            // CaricaXML before this setter can be used, so a value set here after construction
            // wins over the XML.
            get { return mFineStampaFiscale; }
            // Setting this to empty or null makes FineStampa send the buffer with no closing
            // command.
            set { mFineStampaFiscale = value; }
        }

        /// <summary>
        /// Stampa dati cliente in fattura
        /// </summary>
        public String ComandoStampaDatiClienteInizioFattura
        {
            // StampaDatiClienteFattura uses this template once per customer line, with the line as
            // {0}. CaricaXML does not load it, so it changes only through this property.
            get { return mStampaDatiClienteInizioFattura; }
            set { mStampaDatiClienteInizioFattura = value; }
        }

        /// <summary>
        /// Nome della stampante per la modalita raw
        /// </summary>
        public string NomeStampante
        {
            get
            {
                // Null for the constructors that take a ModalitaStampaSerialeXonXoff. Those
                // instances route output through WriteString according to the print mode.
                return mNomeStampante;
            }
        }

        /// <summary>
        /// AvanzamentoCarta appends this template once per requested line. It carries no "\r\n" of
        /// its own, so in line-by-line mode repeated feeds stay in the same written piece as the
        /// next terminated line.
        /// </summary>
        string mAvanzamentoCarta = "\" \"@";
        String mInizioStampaNonFiscale = "j";
        String mFineStampaNonFiscale = "J";
        /// <summary>
        /// StampaStringa fills {0} with text that has passed through GetStringaFormattata. Between
        /// InizioNotaDiCredito and FineNotaDiCredito this field temporarily holds
        /// mStampaStringaNotaDiCredito instead.
        /// </summary>
        String mStampaStringa = "\"{0}\"@";
        /// <summary>
        /// StampaRigaArticolo fills this template as follows: {0} is the truncated description, {1}
        /// the quantity, {2} the unit price from GetFormatoImportoFiscale, and {3} the department
        /// number.
        /// </summary>
        String mStampaRigaArticolo = "\"{0}\"{1}*{2}H{3}R";
        /// <summary>
        /// Single-quantity variant: {0} is the truncated description, {1} the formatted line total,
        /// and {2} the department number.
        /// </summary>
        String mStampaRigaArticoloUnitario = "\"{0}\"{1}H{2}R";
        /// <summary>
        /// StampaRigaReparto fills {0} with the quantity, {1} with the formatted unit price, and
        /// {2} with the department number.
        /// </summary>
        String mStampaRigaReparto = "{0}*{1}H{2}R";
        String mStampaSubtotale = "=";
        /// <summary>
        /// Each modifier template from here down to the subtotal surcharge takes only {0}, filled
        /// by GetFormatoImportoFiscale. A percentage is therefore scaled like a currency amount: 10
        /// becomes "1000".
        /// </summary>
        String mScontoPercentualeRiga = "{0}*1M";
        String mScontoPercentualeSubtotale = "{0}*2M";
        String mScontoValoreRiga = "{0}H3M";
        String mScontoValoreSubtotale = "{0}H4M";
        String mMaggiorazionePercentualeRiga = "{0}*5M";
        String mMaggiorazionePercentualeSubtotale = "{0}*6M";
        String mMaggiorazioneValoreRiga = "{0}H7M";
        String mMaggiorazioneValoreSubtotale = "{0}H8M";
        String mAnnullaScontrino = "K";
        /// <summary>
        /// Uses the same placeholder order as mStampaRigaArticolo, because StornaRigaArticolo
        /// passes its arguments in the same order.
        /// </summary>
        String mStornaRigaArticolo = "0M\"{0}\"{1}*{2}H{3}R";
        /// <summary>
        /// Every payment template receives {0} as the formatted amount and {1} as the unformatted
        /// description. The defaults place only {0}.
        /// </summary>
        String mStampaPagamentoContanti = "{0}H1T";
        String mStampaPagamentoAssegno = "{0}H2T";
        String mStampaPagamentoCC = "{0}H3T";
        String mStampaPagamentoBuonoPasto = "{0}H5T";
        String mStampaPagamentoBancomat = "{0}H4T";
        String mStampaPagamentoSospeso = "{0}H6T";
        /// <summary>
        /// StampaRigheFisse applies this template once per header line, each line followed by
        /// "\r\n".
        /// </summary>
        String mStampaRigheFisse = "\"{0}\"@";
        String mChiusuraGiornaliera = "1F";
        String mAperturaCassetto = "a";
        String mAzzeraReparti = "2F";
        String mStampaLetturaReparti = "2f";
        String mReso = "9M{0}H{1}R";
        String mStampaLetturaGiornaliera = "1f";
        /// <summary>
        /// Default print width. GetStringaFormattata(string, bool) truncates descriptions to this
        /// value minus 8, which is 24 characters by default.
        /// </summary>
        int mNumeroColonne = 32;
        /// <summary>
        /// Width of one display row. VisualizzaMessaggioDisplay pads the message to twice this
        /// width and cuts it into two rows of this width.
        /// </summary>
        int mNumeroColonneDisplay = 20;
        Boolean mIsStampeNonFiscaliAbilitate = true;
        /// <summary>
        /// StampaCodFiscPIva splits this on ';' and formats each part with the 16-character code,
        /// each part followed by "\r\n". The default yields two lines.
        /// </summary>
        String mStampaCodiceFiscale = "\"{0}\"@;39F";
        /// <summary>
        /// Used the same way as the fiscal-code template, but for 11-character codes.
        /// </summary>
        String mStampaPartitaIva = "\"{0}\"@;39F";
        /// <summary>
        /// InizioFattura splits this on ';' and formats every part with the invoice number. With
        /// the number "12", the default yields "9F" and "\"12\"101M", each followed by "\r\n".
        /// </summary>
        String mInizioFattura = "9F;\"{0}\"101M";
        String mStampaDatiClienteInizioFattura = "\"{0}\"@38F";
        /// <summary>
        /// Exposed unchanged through NumMaxRigheFisse. CaricaXML resets it to -1 when the element
        /// or its value is absent.
        /// </summary>
        int mNumMaxRigheFisse = -1;
        /// <summary>
        /// InizioNotaDiCredito splits this on ';' and writes each part as its own line. Any
        /// non-empty value makes IsSupportaNotaDiCredito true.
        /// </summary>
        String mStampaInizioNotaDiCredito = "102M";
        String mStampaStringaNotaDiCredito = "\"{0}\"@41F";
        /// <summary>
        /// While the barcode templates are empty, StampaBarcode reports ErrComandoXXNonDisponibile
        /// for that symbology. Only CaricaXML can fill them.
        /// </summary>
        String mStampaBarCodeEan8 = String.Empty;
        String mStampaBarCodeEan13 = String.Empty;
        String mStampaBarCode39 = String.Empty;
        /// <summary>
        /// StampaDGFE(DateTime, DateTime) fills {0} with the start date and {1} with the end date,
        /// both as ddMMyy.
        /// </summary>
        String mStampaDGFEPerData = "\"{0}{1}\"5w";
        /// <summary>
        /// StampaDGFE(DateTime, Int32, Int32) passes the date as ddMMyy in {0}, the first number in
        /// {1} and the last number in {2}, both numbers formatted as "0000".
        /// </summary>
        String mStampaDGFEPerScontrino = "\"{1}{2}\"6w";

        #endregion

        /// <summary>
        /// Pausa in millisecondi tra una riga e l'altra nella modalita riga per riga
        /// </summary>
        private Int32 timeoutSerialeRigaXRiga = 40;

        /// <summary>
        /// Pausa in millisecondi tra una riga e l'altra nella modalita riga per riga
        /// </summary>
        public Int32 TimeoutSerialeRigaXRiga
        {
            // Stampa reads this after every piece in line-by-line mode. 0 only yields the thread,
            // -1 makes Thread.Sleep block indefinitely, and any other negative value makes it
            // throw ArgumentOutOfRangeException.
            get { return timeoutSerialeRigaXRiga; }
            set { timeoutSerialeRigaXRiga = value; }
        }

        /// <summary>
        /// Init object
        /// </summary>
        /// <param name="lingua">Lingua</param>
        /// <param name="nomeStampante">nome stampante</param>
        /// <param name="xmlDocument">stringa del protocollo </param>
        public StampanteFiscaleXonXoff(EnumLingua lingua, String nomeStampante, String xmlDocument)
            : base(false, lingua)
        {
            // A non-empty name sends all output through RawPrinterHelper, so the default
            // line-by-line mode is never used by this instance.
            mNomeStampante = nomeStampante;
            // Null or empty XML skips CaricaXML and keeps the field initializers. Fields that have
            // no initializer stay null, so their commands are skipped or reported unavailable.
            if (!String.IsNullOrEmpty(xmlDocument))
            {
                CaricaXML(xmlDocument);
            }
        }

        /// <summary>
        /// Init object
        /// </summary>
        /// <param name="lingua">Lingua</param>
        /// <param name="nomeStampante">nome stampante</param>
        public StampanteFiscaleXonXoff(EnumLingua lingua, String nomeStampante)
            : base(false, lingua)
        {
            // No XML is loaded here. The initializer templates apply, and fields without one, such
            // as the cut or display commands, stay null and report ErrComandoNonDisponibile.
            mNomeStampante = nomeStampante;
        }

        /// <summary>
        /// Init object
        /// </summary>
        /// <param name="lingua">Lingua</param>
        /// <param name="xmlDocument">stringa del protocollo </param>
        /// <param name="modalitaStampa"> modalita di stampa</param>
        public StampanteFiscaleXonXoff(EnumLingua lingua, String xmlDocument, ModalitaStampaSerialeXonXoff modalitaStampa)
            : base(true, lingua)
        {
            // No printer name is set, so Stampa writes through WriteString in the mode given here.
            mModalitaStampaXonXoff = modalitaStampa;
            if (!String.IsNullOrEmpty(xmlDocument))
            {
                CaricaXML(xmlDocument);
            }
        }

        public StampanteFiscaleXonXoff(EnumLingua lingua, TipoInterfaccia tipoInterfaccia, String xmlDocument, ModalitaStampaSerialeXonXoff modalitaStampa)
            : base(tipoInterfaccia, lingua)
        {
            // The interface type is handed to the base constructor. InizioComunicazione later
            // picks its error message from mInterfaccia.
            mModalitaStampaXonXoff = modalitaStampa;
            if (!String.IsNullOrEmpty(xmlDocument))
            {
                CaricaXML(xmlDocument);
            }
        }

        protected virtual void PostValidazioneXml(Object sender, ValidationEventArgs e)
        {
            // Only Error severity aborts loading, by throwing an Exception with the localized
            // ErrXmlProtocolloXonXoff text. Warnings are ignored.
            if (e.Severity == XmlSeverityType.Error)
            {
                throw new Exception(string.Format(GetRisorsa("ErrXmlProtocolloXonXoff"), e.Message));
            }
        }

        /// <summary>
        /// Carica il protocollo epson da una stringa
        /// </summary>
        /// <param name="xml"></param>
        private void CaricaXML(String xml)
        {
            // Parses the protocol XML, chooses an embedded XSD from the versione attribute, and
            // validates the document. It then copies the Valore child of each Modello element into
            // the matching field. A missing element usually sets the template to empty, which
            // overrides the initializer and disables that command. A few templates return to their
            // initializer text instead, and the numeric and boolean settings take fixed defaults.
            XmlNode temp;

            XmlDocument doc = new XmlDocument();
            doc.LoadXml(xml);

            Assembly a = Assembly.GetAssembly(GetType());
            Stream s = null;
            // When the document starts with an XML declaration, doc.FirstChild.NextSibling is the
            // root element. A versione of "1.1", "1.2" or "1.3" selects the matching numbered
            // schema, and no attribute selects the unnumbered one.
            if (doc.FirstChild.NextSibling.Attributes["versione"] != null)
            {
                if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.1")
                {
                    s = a.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff11.xsd");
                }
                else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.2")
                {
                    s = a.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff12.xsd");
                }
                else
                    if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.3")
                {
                    s = a.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff13.xsd");
                }
            }
            else
            {
                s = a.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff.xsd");
            }

            ValidationEventHandler eventHandler = new ValidationEventHandler(PostValidazioneXml);

            // Validation runs before any field is read, so a document that breaks the schema
            // throws through PostValidazioneXml and leaves every template unchanged.
            XmlSchema schema = XmlSchema.Read(s, null);

            doc.Schemas.Add(schema);
            doc.Validate(eventHandler);

            // Unlike the reads below, this indexes the SelectSingleNode result directly, so
            // Modello/InizioStampaFiscale must exist. Only a missing Valore child falls back to
            // empty.
            temp = doc.DocumentElement.SelectSingleNode("Modello/InizioStampaFiscale")["Valore"];
            if (temp != null)
            {
                mInizioStampaFiscale = temp.InnerText;
            }
            else { mInizioStampaFiscale = String.Empty; }

            // Every following string read works the same way: a missing element gives
            // String.Empty, and an existing element is assumed to contain a Valore child.
            temp = doc.DocumentElement.SelectSingleNode("Modello/FineStampaFiscale");
            if (temp != null)
                mFineStampaFiscale = temp["Valore"].InnerText;
            else { mFineStampaFiscale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/TagliaCarta");
            if (temp != null)
                mTagliaCarta = temp["Valore"].InnerText;
            else { mTagliaCarta = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/InizioStampaNonFiscale");
            if (temp != null)
                mInizioStampaNonFiscale = temp["Valore"].InnerText;
            else { mInizioStampaNonFiscale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/FineStampaNonFiscale");
            if (temp != null)
                mFineStampaNonFiscale = temp["Valore"].InnerText;
            else { mFineStampaNonFiscale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaStringa");
            if (temp != null)
                mStampaStringa = temp["Valore"].InnerText;
            else { mStampaStringa = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/AvanzamentoCarta");
            if (temp != null)
                mAvanzamentoCarta = temp["Valore"].InnerText;
            else { mAvanzamentoCarta = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaRigaArticolo");
            if (temp != null)
                mStampaRigaArticolo = temp["Valore"].InnerText;
            else { mStampaRigaArticolo = String.Empty; }
            // Read with InnerXml rather than InnerText, so markup and entity escapes inside Valore
            // are kept as written instead of being decoded.
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaRigaArticoloUnitario");
            if (temp != null)
                mStampaRigaArticoloUnitario = temp["Valore"].InnerXml;
            else { mStampaRigaArticoloUnitario = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaRigaReparto");
            if (temp != null)
                mStampaRigaReparto = temp["Valore"].InnerText;
            else { mStampaRigaReparto = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaSubtotale");
            if (temp != null)
                mStampaSubtotale = temp["Valore"].InnerText;
            else { mStampaSubtotale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeRiga");
            if (temp != null)
                mScontoPercentualeRiga = temp["Valore"].InnerText;
            else { mScontoPercentualeRiga = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeSubtotale");
            if (temp != null)
                mScontoPercentualeSubtotale = temp["Valore"].InnerText;
            else { mScontoPercentualeSubtotale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/ScontoValoreRiga");
            if (temp != null)
                mScontoValoreRiga = temp["Valore"].InnerText;
            else { mScontoValoreRiga = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/ScontoValoreSubtotale");
            if (temp != null)
                mScontoValoreSubtotale = temp["Valore"].InnerText;
            else { mScontoValoreSubtotale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeRiga");
            if (temp != null)
                mMaggiorazionePercentualeRiga = temp["Valore"].InnerText;
            else { mMaggiorazionePercentualeRiga = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeSubtotale");
            if (temp != null)
                mMaggiorazionePercentualeSubtotale = temp["Valore"].InnerText;
            else { mMaggiorazionePercentualeSubtotale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreRiga");
            if (temp != null)
                mMaggiorazioneValoreRiga = temp["Valore"].InnerText;
            else { mMaggiorazioneValoreRiga = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreSubtotale");
            if (temp != null)
                mMaggiorazioneValoreSubtotale = temp["Valore"].InnerText;
            else { mMaggiorazioneValoreSubtotale = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/AnnullaScontrino");
            if (temp != null)
                mAnnullaScontrino = temp["Valore"].InnerText;
            else { mAnnullaScontrino = String.Empty; }

            temp = doc.DocumentElement.SelectSingleNode("Modello/StornaRigaArticolo");
            if (temp != null)
                mStornaRigaArticolo = temp["Valore"].InnerText;
            else { mStornaRigaArticolo = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoContanti");
            if (temp != null)
                mStampaPagamentoContanti = temp["Valore"].InnerText;
            else { mStampaPagamentoContanti = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoAssegno");
            if (temp != null)
                mStampaPagamentoAssegno = temp["Valore"].InnerText;
            else { mStampaPagamentoAssegno = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoCC");
            if (temp != null)
                mStampaPagamentoCC = temp["Valore"].InnerText;
            else { mStampaPagamentoCC = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBuonoPasto");
            if (temp != null)
                mStampaPagamentoBuonoPasto = temp["Valore"].InnerText;
            else { mStampaPagamentoBuonoPasto = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBancomat");
            if (temp != null)
                mStampaPagamentoBancomat = temp["Valore"].InnerText;
            else { mStampaPagamentoBancomat = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoSospeso");
            if (temp != null)
                mStampaPagamentoSospeso = temp["Valore"].InnerText;
            else { mStampaPagamentoSospeso = String.Empty; }

            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaRigheFisse");
            if (temp != null)
                mStampaRigheFisse = temp["Valore"].InnerText;
            else { mStampaRigheFisse = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/ChiusuraGiornaliera");
            if (temp != null)
                mChiusuraGiornaliera = temp["Valore"].InnerText;
            else { mChiusuraGiornaliera = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/AperturaCassetto");
            if (temp != null)
                mAperturaCassetto = temp["Valore"].InnerText;
            else { mAperturaCassetto = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/AzzeraReparti");
            if (temp != null)
                mAzzeraReparti = temp["Valore"].InnerText;
            else { mAzzeraReparti = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaLetturaReparti");
            if (temp != null)
                mStampaLetturaReparti = temp["Valore"].InnerText;
            else { mStampaLetturaReparti = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/VisualizzaMessaggioDisplay");
            if (temp != null)
                mVisualizzaMessaggioDisplay = temp["Valore"].InnerText;
            else { mVisualizzaMessaggioDisplay = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaTotRepartiGiornaliero");
            if (temp != null)
                mStampaTotRepartiGiornaliero = temp["Valore"].InnerText;
            else { mStampaTotRepartiGiornaliero = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/PrelievoCassa");
            if (temp != null)
                mPrelievoCassa = temp["Valore"].InnerText;
            else { mPrelievoCassa = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/Deposito");
            if (temp != null)
                mDeposito = temp["Valore"].InnerText;
            else { mDeposito = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/Reso");
            if (temp != null)
                mReso = temp["Valore"].InnerText;
            else { mReso = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaLetturaGiornaliera");
            if (temp != null)
                mStampaLetturaGiornaliera = temp["Valore"].InnerText;
            else { mStampaLetturaGiornaliera = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaIntestazione");
            if (temp != null)
                mStampaIntestazione = temp["Valore"].InnerText;
            else { mStampaIntestazione = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaData");
            if (temp != null)
                mStampaData = temp["Valore"].InnerText;
            else { mStampaData = String.Empty; }
            // An empty Valore also falls back to 32. Text that is not an integer makes
            // Convert.ToInt32 throw FormatException.
            temp = doc.DocumentElement.SelectSingleNode("Modello/NumeroColonne");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
                mNumeroColonne = Convert.ToInt32(temp["Valore"].InnerText);
            else { mNumeroColonne = 32; }
            // Same rule as the column count, with 20 as the fallback.
            temp = doc.DocumentElement.SelectSingleNode("Modello/NumeroColonneDisplay");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
                mNumeroColonneDisplay = Convert.ToInt32(temp["Valore"].InnerText);
            else { mNumeroColonneDisplay = 20; }
            // Convert.ToBoolean accepts "True" or "False" without regard to case. Any other
            // non-empty text throws FormatException.
            temp = doc.DocumentElement.SelectSingleNode("Modello/TestoSoloMaiuscole");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
            {
                mTestoSoloMaiuscole = Convert.ToBoolean(temp["Valore"].InnerText);
            }
            else { mTestoSoloMaiuscole = false; }
            // Falls back to true, so non-fiscal printing counts as enabled unless the XML turns it
            // off.
            temp = doc.DocumentElement.SelectSingleNode("Modello/IsStampeNonFiscaliAbilitate");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
                mIsStampeNonFiscaliAbilitate = Convert.ToBoolean(temp["Valore"].InnerText);
            else { mIsStampeNonFiscaliAbilitate = true; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/SetOperatore");
            if (temp != null)
            {
                mSetOperatore = temp["Valore"].InnerText;
            }
            else { mSetOperatore = String.Empty; }
            // Unlike most templates, an absent element restores the initializer template rather
            // than emptying it. The same holds for the partita IVA and credit-note templates
            // below.
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaCodiceFiscale");
            if (temp != null)
            {
                mStampaCodiceFiscale = temp["Valore"].InnerText;
            }
            else { mStampaCodiceFiscale = "\"{0}\"@;39F"; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaPartitaIva");
            if (temp != null)
            {
                mStampaPartitaIva = temp["Valore"].InnerText;
            }
            else { mStampaPartitaIva = "\"{0}\"@;39F"; }
            // -1 when the element or its value is absent.
            temp = doc.DocumentElement.SelectSingleNode("Modello/NumMaxRigheFisse");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
                mNumMaxRigheFisse = Convert.ToInt32(temp["Valore"].InnerText);
            else { mNumMaxRigheFisse = -1; }
            // All three barcode templates keep raw InnerXml and stay empty when their element is
            // absent.
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaBarCodeEan8");
            if (temp != null)
                mStampaBarCodeEan8 = temp["Valore"].InnerXml;
            else { mStampaBarCodeEan8 = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaBarCodeEan13");
            if (temp != null)
                mStampaBarCodeEan13 = temp["Valore"].InnerXml;
            else { mStampaBarCodeEan13 = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaBarCode39");
            if (temp != null)
                mStampaBarCode39 = temp["Valore"].InnerXml;
            else { mStampaBarCode39 = String.Empty; }
            // Falls back to "102M", so IsSupportaNotaDiCredito stays true unless the XML gives an
            // empty Valore.
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaInizioNotaDiCredito");
            if (temp != null)
                mStampaInizioNotaDiCredito = temp["Valore"].InnerXml;
            else { mStampaInizioNotaDiCredito = "102M"; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaStringaNotaDiCredito");
            if (temp != null)
                mStampaStringaNotaDiCredito = temp["Valore"].InnerXml;
            else { mStampaStringaNotaDiCredito = "\"{0}\"@41F"; }
            // Here an empty Valore also counts as absent. Both cases leave the template empty, so
            // StampaDGFE reports ErrComandoNonDisponibile.
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaDGFEPerData");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
                mStampaDGFEPerData = temp["Valore"].InnerText;
            else { mStampaDGFEPerData = String.Empty; }
            temp = doc.DocumentElement.SelectSingleNode("Modello/StampaDGFEPerScontrino");
            if (temp != null && !String.IsNullOrEmpty(temp["Valore"].InnerText))
                mStampaDGFEPerScontrino = temp["Valore"].InnerText;
            else { mStampaDGFEPerScontrino = String.Empty; }
        }

        /// <summary>Stampa del Documento di Stato (DGFE) per numero scontrino</summary>
        /// <remarks>
        /// Il range è aperto (estremi compresi)
        /// E' presutna solo come funzionalita del GT.
        /// La stampante non attende un azzeramento dati
        /// </remarks>
        /// <param name="data">Data da</param>
        /// <param name="daNumero">Inizio Numerazione</param>
        /// <param name="aNumero">Fine Numerazione</param>
        /// <returns>true/false</returns>
        public override bool StampaDGFE(DateTime data, Int32 daNumero, Int32 aNumero)
        {
            // The command is sent at once with Stampa and does not touch the receipt buffer. An
            // empty template only sets Errore and returns false.
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaDGFEPerScontrino))
            {
                // "0000" sets only a minimum width: daNumero 7 gives "0007", aNumero 123 gives
                // "0123", and 12345 stays "12345".
                String buffer = String.Format(mStampaDGFEPerScontrino, data.ToString("ddMMyy"), daNumero.ToString("0000"), aNumero.ToString("0000"));
                // Both timeouts are saved and raised to 180 for this command only. The finally
                // block restores them even if Stampa throws.
                Int32 sendTimeOut = SendTimeout;
                Int32 readTimeOut = ReadTimeout;
                SendTimeout = 180;
                ReadTimeout = 180;
                try
                {
                    // The value Stampa returns is discarded, so true only means the template
                    // existed.
                    Stampa(buffer);
                }
                finally
                {
                    SendTimeout = sendTimeOut;
                    ReadTimeout = readTimeOut;
                }
            }
            else
            {
                resStampa = false;
                base.Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>Stampa del Documento di Stato (DGFE) per date</summary>
        /// <remarks>
        /// Il range è aperto (estremi compresi)
        /// E' presutna solo come funzionalita del GT.
        /// La stampante non attende un azzeramento dati
        /// </remarks>
        /// <param name="daData">Stampa da Data</param>
        /// <param name="aData">Stampa a Data</param>
        /// <returns>true/false</returns>
        public override bool StampaDGFE(DateTime daData, DateTime aData)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaDGFEPerData))
            {
                // Both dates use ddMMyy. The timeouts are raised and restored in the same way as
                // in the number-range overload.
                String buffer = String.Format(mStampaDGFEPerData, daData.ToString("ddMMyy"), aData.ToString("ddMMyy"));
                Int32 sendTimeOut = SendTimeout;
                Int32 readTimeOut = ReadTimeout;
                SendTimeout = 180;
                ReadTimeout = 180;
                try
                {
                    // Stampa's result is not checked here either.
                    Stampa(buffer);
                }
                finally
                {
                    SendTimeout = sendTimeOut;
                    ReadTimeout = readTimeOut;
                }
            }
            else
            {
                resStampa = false;
                base.Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        #region IMPLEMENTAZIONE DALLA CLASSE BASE

        protected override char[] ReadByteFromSerial()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override char[] ReadFromSerial()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override bool SendToSerial(char[] array)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public override bool Stampa()
        {
            // Sends the current buffer without appending the end command. The buffer is not
            // cleared, so a second call sends the same content again.
            return Stampa(mStringaXonXoff.ToString());
        }

        public bool Stampa(String stringaFormattata)
        {
            bool resultCommand = false;
            // A named printer takes priority over the serial or Ethernet mode.
            if (!String.IsNullOrEmpty(mNomeStampante))
            {
                resultCommand = Stampa(stringaFormattata, mNomeStampante);
            }
            else
            {

                switch (mModalitaStampaXonXoff)
                {
                    case ModalitaStampaSerialeXonXoff.TuttoIlDocumento:
                        // WriteString's result becomes the method's result.
                        resultCommand = WriteString(stringaFormattata);
                        break;
                    case ModalitaStampaSerialeXonXoff.RigaXRiga:
                        // "A\r\nB\r\n" splits into "A", "B" and "", so three writes and three
                        // pauses happen, including the empty last piece. Fragments appended
                        // without "\r\n" (subtotal, modifiers, payments, paper feed) travel inside
                        // the same piece as the next terminated line. AppendLine in StampaComando
                        // adds Environment.NewLine.
                        String[] righeScontrino = stringaFormattata.ToString().Split(new[] { "\r\n" }, StringSplitOptions.None);
                        foreach (String riga in righeScontrino)
                        {
                            // resultCommand is overwritten on every pass, so the returned value
                            // reflects only the last piece's write.
                            resultCommand = WriteString(riga);
                            Thread.Sleep(timeoutSerialeRigaXRiga);
                        }
                        break;
                    default:
                        throw new Exception(GetRisorsa("ErrModalitaNonSupportata"));
                }
            }
            return resultCommand;
        }

        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            // Raw path: the whole string goes to the named printer in one call, with no splitting
            // and no pauses.
            return RawPrinterHelper.SendStringToPrinter(nomeStampante, stringaFormattata);
        }

        /// <summary>
        /// Inizio Comunicazione seriale
        /// </summary>
        /// <returns></returns>
        public override Boolean InizioComunicazione()
        {
            var resInit = true;
            // With a printer name there is no connection to open, so the method returns true
            // without calling Apri.
            if (String.IsNullOrEmpty(mNomeStampante))
            {
                try
                {
                    // Apri's own return value is passed through. An exception is turned into
                    // Errore and a false result.
                    resInit = Apri();
                }
                catch (Exception ex)
                {
                    // A serial failure gets a fixed message. Any other interface includes the
                    // exception text in the message.
                    if (mInterfaccia == TipoInterfaccia.Seriale)
                    {
                        Errore = GetRisorsa("ErrConnessionePortaSeriale");
                    }
                    else
                    {
                        Errore = string.Format(GetRisorsa("ErrConnessioneEth"), ex.Message);
                    }
                    resInit = false;
                }
            }
            return resInit;
        }

        /// <summary>
        /// Fine Comunicazione seriale
        /// </summary>
        /// <returns></returns>
        public override Boolean FineComunicazione()
        {
            Boolean resFine = true;
            // Skipped for a named printer. An exception from Chiudi sets Errore to the full
            // ex.ToString() text and returns false.
            if (String.IsNullOrEmpty(mNomeStampante))
                try
                {
                    resFine = Chiudi();
                }
                catch (Exception ex)
                {
                    Errore = ex.ToString();
                    resFine = false;
                }
            return resFine;
        }

        /// <summary>
        /// Inizio Stampa Fiscale
        /// </summary>
        /// <returns></returns>
        public override Boolean InizioStampaFiscale()
        {
            // InizioStampa returns true on every path, so its result is not needed here.
            InizioStampa();
            return true;
        }

        /// <summary>
        /// Fine Stampa Fiscale
        /// </summary>
        /// <returns></returns>
        public override Boolean FineStampaFiscale()
        {
            return FineStampa();
        }

        /// <summary>
        /// Inizio stampa generico
        /// </summary>
        /// <returns></returns>
        public override Boolean InizioStampa()
        {
            // Starting a new document discards the previous buffer, including any content not yet
            // sent.
            mStringaXonXoff = new StringBuilder();
            if (!String.IsNullOrEmpty(mInizioStampaFiscale))
            {
                mStringaXonXoff.Append(mInizioStampaFiscale);
            }
            return true;
        }

        /// <summary>
        /// Fine stampa generico
        /// </summary>
        /// <returns></returns>
        public override Boolean FineStampa()
        {
            if (!String.IsNullOrEmpty(mFineStampaFiscale))
            {
                // The end command is appended and the whole buffer is sent through Stampa. The
                // buffer itself is kept afterwards.
                mStringaXonXoff.Append(mFineStampaFiscale);
            }
            return Stampa(mStringaXonXoff.ToString());
        }

        /// <summary>
        /// Produce N righe vuote
        /// </summary>
        /// <param name="numRighe"></param>
        /// <returns></returns>
        public override bool AvanzamentoCarta(int numRighe)
        {
            // Appends only when the buffer already has content. Before any Inizio method runs, or
            // when nothing has been added yet, the call does nothing and still returns true. With
            // numRighe 3 the template is appended three times in a row, and with 0 or less nothing
            // is appended.
            if (mStringaXonXoff != null && mStringaXonXoff.Length > 0 && !String.IsNullOrEmpty(mAvanzamentoCarta))
            {
                for (Int32 i = 0; i < numRighe; i++)
                {
                    mStringaXonXoff.Append(mAvanzamentoCarta);
                }
            }
            return true;
        }

        /// <summary>
        /// Stampa comando generico
        /// </summary>
        /// <param name="stringaFormattata"></param>
        /// <returns></returns>
        public override Boolean StampaComando(String stringaFormattata)
        {
            bool resCommand = true;
            if (!String.IsNullOrEmpty(stringaFormattata))
            {
                // The command passes into the buffer without GetStringaFormattata. A null or empty
                // command is ignored, and the call still returns true.
                mStringaXonXoff.AppendLine(stringaFormattata);
            }
            return resCommand;
        }

        /// <summary>
        /// Comando di taglio carta
        /// </summary>
        /// <param name="tipo"></param>
        /// <returns></returns>
        public override Boolean TagliaCarta(Enumerazioni.TipoTaglio tipo)
        {
            Boolean resTaglia = true;
            if (!String.IsNullOrEmpty(mTagliaCarta))
            {
                // The cut is sent immediately, outside the buffer. The value of tipo does not
                // change the command, and true is returned whenever the template exists, whatever
                // Stampa reports.
                Stampa(mTagliaCarta);
            }
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                resTaglia = false;
            }
            return resTaglia;
        }

        /// <summary>
        /// Inizio Stampa Non Fiscale
        /// </summary>
        /// <returns></returns>
        public override Boolean InizioStampaNonFiscale()
        {
            Boolean resInizio = true;
            // The buffer is reset before the template check, so a missing start command still
            // discards the previous buffer.
            mStringaXonXoff = new StringBuilder();
            if (!String.IsNullOrEmpty(mInizioStampaNonFiscale))
            {
                mStringaXonXoff.Append(mInizioStampaNonFiscale);
            }
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                resInizio = false;
            }
            // The flag is set even when the start command is unavailable, which blocks fiscal item
            // methods until FineStampaNonFiscale runs.
            isScontrinoNonFiscale = true;
            return resInizio;
        }

        /// <summary>
        /// Fine Stampa Non Fiscale
        /// </summary>
        /// <returns></returns>
        public override Boolean FineStampaNonFiscale()
        {
            Boolean resFine = true;
            if (!String.IsNullOrEmpty(mFineStampaNonFiscale))
            {
                // The end marker is appended and the whole buffer is sent with Stampa(). Without
                // an end template nothing is sent, and the buffer stays as it is.
                mStringaXonXoff.Append(mFineStampaNonFiscale);
                resFine = Stampa();
            }
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                resFine = false;
            }
            // Cleared on both paths, so a failed close does not block the next fiscal receipt.
            isScontrinoNonFiscale = false;
            return resFine;

        }

        public Boolean StampaDatiClienteFattura(String stringa)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaDatiClienteInizioFattura))
            {
                // Customer text goes into the template without GetStringaFormattata, so it is
                // neither upper-cased nor truncated. An explicit "\r\n" ends the line.
                mStringaXonXoff.AppendFormat(mStampaDatiClienteInizioFattura, stringa);
                mStringaXonXoff.Append("\r\n");
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        public bool IsSupportaNotaDiCredito
        {
            // With the "102M" fallback this stays true unless the XML supplies an empty Valore.
            get { return !string.IsNullOrEmpty(mStampaInizioNotaDiCredito); }
        }

        public Boolean InizioNotaDiCredito()
        {
            Boolean resInizio = true;
            if (!String.IsNullOrEmpty(mStampaInizioNotaDiCredito))
            {
                // Opens a fresh buffer and writes each ';'-separated part with AppendLine. The
                // default "102M" gives a single line.
                mStringaXonXoff = new StringBuilder();
                foreach (String str in mStampaInizioNotaDiCredito.Split(';'))
                {
                    mStringaXonXoff.AppendLine(str);
                }
                // Swaps the text template so that StampaStringa writes credit-note lines until
                // FineNotaDiCredito. Calls must be paired: a second InizioNotaDiCredito would save
                // the credit-note template as the one to restore.
                mStampaStringaTemp = mStampaStringa;
                mStampaStringa = mStampaStringaNotaDiCredito;
            }
            else
            {
                resInizio = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resInizio;
        }

        public Boolean FineNotaDiCredito()
        {
            Boolean resInizio = true;
            // Restores the template saved by InizioNotaDiCredito. Without that earlier call
            // mStampaStringaTemp is still null, and StampaStringa then reports
            // ErrComandoNonDisponibile. Nothing is sent here; FineStampa does the sending.
            mStampaStringa = mStampaStringaTemp;
            return resInizio;
        }

        public Boolean InizioFattura(String numero, Decimal totale, String[] righeCliente)
        {
            Boolean resInizio = true;
            if (!String.IsNullOrEmpty(mInizioFattura))
            {
                // The buffer is reset first, so customer lines are written before the
                // invoice-start commands. Each StampaDatiClienteFattura result goes unchecked.
                mStringaXonXoff = new StringBuilder();
                if (righeCliente != null)
                {
                    foreach (String stringa in righeCliente)
                    {
                        StampaDatiClienteFattura(stringa);
                    }
                }
                foreach (String str in mInizioFattura.Split(';'))
                {
                    // Every part is formatted with the same invoice number and ends with "\r\n". A
                    // part without {0} is copied unchanged.
                    mStringaXonXoff.AppendFormat(str, numero);
                    mStringaXonXoff.Append("\r\n");
                }
            }
            else
            {
                resInizio = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resInizio;
        }
        
        public override Boolean InizioFattura(String fattura, Decimal totale)
        {
            // Delegates with no customer lines. totale does not reach any template in either
            // overload.
            return InizioFattura(fattura, totale, null);
        }

        /// <summary>
        /// Fine Fattura
        /// </summary>
        public override Boolean FineFattura(String descrizione, Decimal totale)
        {
            // FineStampa appends the end-of-fiscal command and sends the whole invoice buffer.
            Boolean resFine = FineStampa();
            return resFine;
        }

        /// <summary>
        /// Annulla Fattura
        /// </summary>
        public override Boolean AnnullaFattura()
        {
            Boolean resAnnulla = true;
            // Nothing buffered has reached the printer yet, so cancelling only discards the buffer
            // and sends nothing.
            mStringaXonXoff = new StringBuilder();
            return resAnnulla;
        }

        /// <summary>
        /// Set Numero Fattura
        /// </summary>
        public override bool SetNumeroFattura(int numeroFattura)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stampa stringa di testo
        /// </summary>
        public override Boolean StampaStringa(String stringa)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaStringa))
            {
                // The text is formatted but not truncated. "\r\n" ends the line, so line-by-line
                // mode writes it as its own piece.
                mStringaXonXoff.AppendFormat(mStampaStringa, GetStringaFormattata(stringa));
                mStringaXonXoff.Append("\r\n");
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa riga articolo
        /// </summary>
        /// <param name="descrizione"></param>
        /// <param name="reparto"></param>
        /// <param name="prezzoUnitario"></param>
        /// <param name="quantita"></param>
        /// <param name="totale"></param>
        /// <param name="aliquotaReparto"></param>
        /// <returns></returns>
        public override Boolean StampaRigaArticolo(String descrizione, Int32 reparto, Decimal prezzoUnitario, Int32 quantita,
                                          Decimal totale,
                                          Decimal aliquotaReparto)
        {
            Boolean resStampa = true;

            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                // Truncates to NumeroColonne - 8 characters: 24 with the default 32 columns.
                descrizione = GetStringaFormattata(descrizione, true);
                String sPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);
                String sTotale = GetFormatoImportoFiscale(totale);
                // With quantita 3 the full template is used. With quantita 1, 0 or a negative
                // value, the unit template is used when one is defined. With default templates,
                // "PANE", quantity 3, price 1.20 and department 2 give "\"PANE\"3*120H2R".
                if (quantita > 1 || String.IsNullOrEmpty(mStampaRigaArticoloUnitario))
                {
                    if (!String.IsNullOrEmpty(mStampaRigaArticolo))
                    {
                        mStringaXonXoff.AppendFormat(mStampaRigaArticolo, descrizione, quantita.ToString(), sPrezzoUnitario,
                                                   reparto.ToString());
                        mStringaXonXoff.Append("\r\n");
                    }
                    else
                    {
                        resStampa = false;
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                    }
                }
                else
                {
                    if (!String.IsNullOrEmpty(mStampaRigaArticoloUnitario))
                    {
                        // The unit variant places the formatted line total rather than the unit
                        // price.
                        mStringaXonXoff.AppendFormat(mStampaRigaArticoloUnitario, descrizione, sTotale, reparto.ToString());
                        mStringaXonXoff.Append("\r\n");
                    }
                    else
                    {
                        resStampa = false;
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                    }
                }
            }
            return resStampa;
        }
        
        /// <summary>
        /// Stampa descrizione aggiuntiva articolo
        /// </summary>
        /// <param name="descrizione"></param>
        /// <returns></returns>
        public override Boolean StampaDescrizioneAggiuntivaArticolo(String descrizione)
        {
            // Extra lines reuse StampaStringa, so they are formatted but not truncated, and inside
            // a credit note they use the credit-note template.
            return StampaStringa(descrizione);
        }

        /// <summary>
        /// Stampa riga reparto
        /// </summary>
        /// <param name="reparto"></param>
        /// <param name="prezzoUnitario"></param>
        /// <param name="quantita"></param>
        /// <param name="totale"></param>
        /// <param name="aliquotaReparto"></param>
        /// <returns></returns>
        public override Boolean StampaRigaReparto(Int32 reparto, Decimal prezzoUnitario, Int32 quantita, Decimal totale,
                                          Decimal aliquotaReparto)
        {
            Boolean resStampa = true;
            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                String sPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);

                if (!String.IsNullOrEmpty(mStampaRigaReparto))
                {
                    // Quantity 1, price 5 and department 3 give "1*500H3R" with the default
                    // template.
                    mStringaXonXoff.AppendFormat(mStampaRigaReparto, quantita.ToString(), sPrezzoUnitario, reparto.ToString());
                    mStringaXonXoff.Append("\r\n");
                }
                else
                {
                    resStampa = false;
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                }
            }
            return resStampa;
        }

        /// <summary>
        /// Sstampa subtotale scontrino
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaSubtotale()
        {
            Boolean resStampa = true;
            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                if (!String.IsNullOrEmpty(mStampaSubtotale))
                {
                    // No "\r\n" follows, so in line-by-line mode the subtotal is written in the
                    // same piece as the next terminated line.
                    mStringaXonXoff.Append(mStampaSubtotale);
                }
                else
                {
                    resStampa = false;
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                }
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa modificatore subtotale
        /// </summary>
        /// <param name="mod"></param>
        /// <param name="importo"></param>
        /// <param name="descrizione"></param>
        /// <returns></returns>
        public override Boolean StampaModificatore(Enumerazioni.Modificatori mod, Decimal importo, String descrizione, String descSecondaria)
        {
            Boolean resStampa = true;
            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                // Only the four subtotal kinds are handled. Any other value appends nothing and
                // returns true. Results have no line ending: a 10 percent discount gives "1000*2M"
                // with the defaults.
                switch (mod)
                {
                    case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                        if (!String.IsNullOrEmpty(mScontoPercentualeSubtotale))
                        {
                            mStringaXonXoff.AppendFormat(mScontoPercentualeSubtotale, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                        if (!String.IsNullOrEmpty(mScontoValoreSubtotale))
                        {
                            mStringaXonXoff.AppendFormat(mScontoValoreSubtotale, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
                        if (!String.IsNullOrEmpty(mMaggiorazionePercentualeSubtotale))
                        {
                            mStringaXonXoff.AppendFormat(mMaggiorazionePercentualeSubtotale, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                        if (!String.IsNullOrEmpty(mMaggiorazioneValoreSubtotale))
                        {
                            mStringaXonXoff.AppendFormat(mMaggiorazioneValoreSubtotale, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                }
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa modificatore riga
        /// </summary>
        /// <param name="mod"></param>
        /// <param name="reparto"></param>
        /// <param name="importo"></param>
        /// <param name="descrizione"></param>
        /// <param name="aliquotaReparto"></param>
        /// <returns></returns>
        public override Boolean StampaModificatoreRiga(Enumerazioni.Modificatori mod, Int32 reparto, Decimal importo,
                                             String descrizione, Decimal aliquotaReparto, String descSecondaria)
        {
            Boolean resStampa = true;
            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                descrizione = GetStringaFormattata(descrizione);
                // Only the four line kinds are handled, and only importo reaches the template.
                // Other values append nothing and return true.
                switch (mod)
                {
                    case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                        if (!String.IsNullOrEmpty(mScontoPercentualeRiga))
                        {
                            mStringaXonXoff.AppendFormat(mScontoPercentualeRiga, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.Modificatori.ScontoValoreRiga:
                        if (!String.IsNullOrEmpty(mScontoValoreRiga))
                        {
                            mStringaXonXoff.AppendFormat(mScontoValoreRiga, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
                        if (!String.IsNullOrEmpty(mMaggiorazionePercentualeRiga))
                        {
                            mStringaXonXoff.AppendFormat(mMaggiorazionePercentualeRiga, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                        if (!String.IsNullOrEmpty(mMaggiorazioneValoreRiga))
                        {
                            mStringaXonXoff.AppendFormat(mMaggiorazioneValoreRiga, GetFormatoImportoFiscale(importo));
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                }
            }
            return resStampa;
        }

        /// <summary>
        /// Annulla scontrino
        /// </summary>
        /// <returns></returns>
        public override Boolean AnnullaScontrino()
        {
            Boolean resStampa = true;
            // Clears the buffer without sending anything. The non-fiscal flag is left as it is.
            mStringaXonXoff = new StringBuilder();
            return resStampa;
        }

        /// <summary>
        /// Storna riga
        /// </summary>
        /// <returns></returns>
        public override Boolean StornaRigaArticolo(String descrizione, Int32 reparto, Decimal prezzoUnitario,
                                                    Int32 quantita,
                                                    Decimal totale, Decimal aliquota, String descSecondaria)
        {
            Boolean resStampa = true;
            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                if (!String.IsNullOrEmpty(mStornaRigaArticolo))
                {
                    descrizione = GetStringaFormattata(descrizione, true);
                    String sPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);
                    // Same argument order as the article template: truncated description,
                    // quantity, formatted unit price, department.
                    mStringaXonXoff.AppendFormat(mStornaRigaArticolo, descrizione, quantita.ToString(), sPrezzoUnitario,
                                                   reparto.ToString());
                    mStringaXonXoff.Append("\r\n");
                }
                else
                {
                    resStampa = false;
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                }
            }
            return resStampa;
        }

        /// <summary>
        /// Annulla modificatore
        /// </summary>
        /// <param name="mod"></param>
        /// <param name="importo"></param>
        /// <returns></returns>
        public override Boolean AnnullaModificatore(Enumerazioni.Modificatori mod, Decimal importo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool AnnullaModificatorePercentuale(Enumerazioni.Modificatori mod, Int32 percentuale)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Annulla modificatore riga
        /// </summary>
        /// <param name="mod"></param>
        /// <param name="reparto"></param>
        /// <param name="importo"></param>
        /// <returns></returns>
        public override Boolean AnnullaModificatoreRiga(Enumerazioni.Modificatori mod, Int32 reparto, Decimal importo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Boolean AnnullaModificatorePercentualeRiga(Enumerazioni.Modificatori mod, Int32 reparto, Int32 percentuale)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stampa pagamento
        /// </summary>
        /// <param name="totale"></param>
        /// <param name="tipo"></param>
        /// <param name="descrizione"></param>
        /// <returns></returns>
        public override Boolean StampaPagamento(Decimal totale, Enumerazioni.TipoPagamento tipo, String descrizione)
        {
            Boolean resStampa = true;
            if (isScontrinoNonFiscale)
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
            }
            else
            {
                // The amount is formatted once. Each template gets it as {0}, with the unformatted
                // description as {1}. Payment types not listed append nothing and return true.
                string sTotale = GetFormatoImportoFiscale(totale);
                switch (tipo)
                {
                    case Enumerazioni.TipoPagamento.Assegno:
                        if (!String.IsNullOrEmpty(mStampaPagamentoAssegno))
                        {
                            mStringaXonXoff.AppendFormat(mStampaPagamentoAssegno, sTotale, descrizione);
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.TipoPagamento.BuonoPasto:
                        if (!String.IsNullOrEmpty(mStampaPagamentoBuonoPasto))
                        {
                            mStringaXonXoff.AppendFormat(mStampaPagamentoBuonoPasto, sTotale, descrizione);
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.TipoPagamento.CartaDiCredito:
                        if (!String.IsNullOrEmpty(mStampaPagamentoCC))
                        {
                            mStringaXonXoff.AppendFormat(mStampaPagamentoCC, sTotale, descrizione);
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.TipoPagamento.Contanti:
                        if (!String.IsNullOrEmpty(mStampaPagamentoContanti))
                        {
                            mStringaXonXoff.AppendFormat(mStampaPagamentoContanti, sTotale, descrizione);
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.TipoPagamento.Bancomat:
                        if (!String.IsNullOrEmpty(mStampaPagamentoBancomat))
                        {
                            mStringaXonXoff.AppendFormat(mStampaPagamentoBancomat, sTotale, descrizione);
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                    case Enumerazioni.TipoPagamento.Sospeso:
                        if (!String.IsNullOrEmpty(mStampaPagamentoSospeso))
                        {
                            mStringaXonXoff.AppendFormat(mStampaPagamentoSospeso, sTotale, descrizione);
                        }
                        else
                        {
                            resStampa = false;
                            Errore = GetRisorsa("ErrComandoNonDisponibile");
                        }
                        break;
                }
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa righe fisse intestazione mobile
        /// </summary>
        /// <param name="messaggio"></param>
        /// <returns></returns>
        public override Boolean StampaRigheFisse(String[] messaggio)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaRigheFisse))
            {
                // A null array throws here. Each line is formatted but not truncated, and no count
                // limit is applied.
                foreach (String stringa in messaggio)
                {
                    mStringaXonXoff.AppendFormat(mStampaRigheFisse, GetStringaFormattata(stringa));
                    mStringaXonXoff.Append("\r\n");
                }
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        public override Boolean StampaCodFiscPIva(string codice)
        {
            Boolean resStampa = true;
            // The choice depends only on length: 11 characters use the partita IVA template and 16
            // use the fiscal-code template. Any other length, or an empty template, returns false
            // without setting Errore. A null code throws.
            if (codice.Length == 11)
            {
                if (!String.IsNullOrEmpty(mStampaPartitaIva))
                {
                    foreach (String str in mStampaPartitaIva.Split(';'))
                    {
                        mStringaXonXoff.AppendFormat(str, GetStringaFormattata(codice));
                        mStringaXonXoff.Append("\r\n");
                    }
                }
                else { resStampa = false; }
            }
            else if (codice.Length == 16)
            {
                if (!String.IsNullOrEmpty(mStampaCodiceFiscale))
                {
                    foreach (String str in mStampaCodiceFiscale.Split(';'))
                    {
                        mStringaXonXoff.AppendFormat(str, GetStringaFormattata(codice));
                        mStringaXonXoff.Append("\r\n");
                    }
                }
                else { resStampa = false; }
            }
            else { resStampa = false; }
            return resStampa;
        }

        /// <summary>
        /// Stampa righe di cortesia intestazione scontrino
        /// </summary>
        /// <param name="messaggio"></param>
        /// <returns></returns>
        public override Boolean StampaRigheCortesia(String[] messaggio)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Chiudi scontrino
        /// </summary>
        /// <param name="isTaglioCarta"></param>
        /// <returns></returns>
        public override Boolean ChiudiScontrino(Boolean isTaglioCarta)
        {
            // Returns true without sending anything, since FineStampa delivers the receipt.
            return true;
        }

        /// <summary>
        /// Ristampa scontrino
        /// </summary>
        /// <returns></returns>
        public override Boolean RistampaScontrino()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Chiusura giornaliera
        /// </summary>
        /// <returns></returns>
        public override Boolean ChiusuraGiornaliera()
        {
            Boolean resChiusura = true;
            if (!String.IsNullOrEmpty(mChiusuraGiornaliera))
            {
                // Immediate command: sent straight through Stampa, independent of mStringaXonXoff.
                // The result reports only whether the template exists.
                String buffer = mChiusuraGiornaliera;
                Stampa(buffer);
            }
            else
            {
                resChiusura = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resChiusura;
        }

        /// <summary>
        /// Apertura cassetto
        /// </summary>
        /// <returns></returns>
        public override Boolean AperturaCassetto()
        {
            Boolean resApertura = true;
            if (!String.IsNullOrEmpty(mAperturaCassetto))
            {
                Stampa(mAperturaCassetto);
            }
            else
            {
                resApertura = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resApertura;
        }

        /// <summary>
        /// Azzeramento reparti
        /// </summary>
        /// <returns></returns>
        public override Boolean AzzeraReparti()
        {
            Boolean resAzzera = true;
            if (!String.IsNullOrEmpty(mAzzeraReparti))
            {
                Stampa(mAzzeraReparti);
            }
            else
            {
                resAzzera = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resAzzera;
        }

        /// <summary>
        /// Stampa lettura reparti
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaLetturaReparti()
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaLetturaReparti))
            {
                Stampa(mStampaLetturaReparti);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Visualizza messaggio su display 
        /// </summary>
        /// <param name="messaggio"></param>
        /// <returns></returns>
        public override Boolean VisualizzaMessaggioDisplay(String messaggio)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mVisualizzaMessaggioDisplay))
            {
                // With 20 columns, "CIAO" is padded to 40 characters: the first row is "CIAO" plus
                // 16 spaces and the second is 20 spaces. A message over 40 characters keeps only
                // its first 40 in {1} and {2}, while {0} receives the whole message. A null
                // message throws at PadRight.
                Int32 numColonneDisplay = GetNumeroColonneDisplay();
                string displayLowerCase = messaggio.PadRight(2 * numColonneDisplay);
                String sStringa1 = displayLowerCase.Substring(0, numColonneDisplay);
                String sStringa2 = displayLowerCase.Substring(numColonneDisplay, numColonneDisplay);
                String buffer = String.Format(mVisualizzaMessaggioDisplay, GetStringaFormattata(messaggio), GetStringaFormattata(sStringa1), GetStringaFormattata(sStringa2));
                Stampa(buffer);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa dei totali dei reparti giornalieri
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaTotRepartiGiornaliero()
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaTotRepartiGiornaliero))
            {
                Stampa(mStampaTotRepartiGiornaliero);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa giornale fiscale giornaliero
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaGiornaleFiscale()
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaGiornaleFiscale))
            {
                Stampa(mStampaGiornaleFiscale);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Prelievo cassa
        /// </summary>
        /// <returns></returns>
        public override Boolean PrelievoCassa(Decimal importo)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mPrelievoCassa))
            {
                // An amount of 50 is formatted as "5000" in {0}. The command is sent at once
                // rather than buffered.
                String buffer = String.Format(mPrelievoCassa, GetFormatoImportoFiscale(importo));
                Stampa(buffer);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Deposito in cassa
        /// </summary>
        /// <returns></returns>
        public override Boolean Deposito(Decimal importo)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mDeposito))
            {
                // Same path as PrelievoCassa: formatted amount in {0}, sent immediately.
                String buffer = String.Format(mDeposito, GetFormatoImportoFiscale(importo));
                Stampa(buffer);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa chiusura giornaliera dettaglio
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaChiusuraGiornaliera(DateTime data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stampa lettura giornaliera dettaglio
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaLetturaGiornaliera()
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaLetturaGiornaliera))
            {
                Stampa(mStampaLetturaGiornaliera);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Stato stampante
        /// </summary>
        /// <returns></returns>
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            // A fixed answer. Nothing is read from the printer, consistent with
            // IsComunicazioneBidirezionale returning false.
            return Enumerazioni.StatoStampante.OnLine;
        }

        /// <summary>
        /// Stato scontrino
        /// </summary>
        /// <returns></returns>
        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            // A fixed answer, because the buffer is only sent at FineStampa and no state is read
            // back.
            return Enumerazioni.StatoScontrino.ScontriniNonInCorso;
        }

        /// <summary>
        /// Numero scontrino
        /// </summary>
        /// <returns></returns>
        public override Int32 GetNumeroScontrino()
        {
            // -1 stands for "no number available", since no data is read from the device.
            return -1;
        }

        /// <summary>
        /// IsComunicazioneBidirezionale
        /// </summary>
        /// <returns></returns>
        public override Boolean IsComunicazioneBidirezionale()
        {
            return false;
        }

        /// <summary>
        /// Stampa intestazione
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaIntestazione()
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mStampaIntestazione))
            {
                Stampa(mStampaIntestazione);
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        /// <summary>
        /// Stampa data registratore
        /// </summary>
        /// <returns></returns>
        public override Boolean StampaData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Boolean StampaScontrino(Int32 numeroScontrino)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Boolean Reso(String descrizione, Int32 reparto, Decimal importo)
        {
            Boolean resStampa = true;
            if (!String.IsNullOrEmpty(mReso))
            {
                String importoFormattato = GetFormatoImportoFiscale(importo);
                // {0} is the formatted amount and {1} the department. Unlike PrelievoCassa and
                // Deposito, the return goes into the buffer, and the non-fiscal flag does not
                // block it.
                mStringaXonXoff.AppendFormat(mReso, importoFormattato, reparto.ToString());
                mStringaXonXoff.Append("\r\n");
            }
            else
            {
                resStampa = false;
                Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
            return resStampa;
        }

        public override Int32 Operatore
        {
            get
            {
                throw new Exception("The method or operation is not implemented.");
            }
            set
            {
                // Sends the template at once, formatted with the operator number. An unavailable
                // template only sets Errore, with no exception.
                if (!String.IsNullOrEmpty(mSetOperatore))
                {
                    String buffer = String.Format(mSetOperatore, value.ToString());
                    Stampa(buffer);
                }
                else
                {
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                }
            }
        }

        public override Int32 NumeroColonne
        {
            get { return mNumeroColonne; }
            // Changes the truncation width: 40 columns allow 32-character descriptions. At 8,
            // descriptions become empty. Below 8, any non-null description makes Substring throw
            // ArgumentOutOfRangeException.
            set { mNumeroColonne = value; }
        }

        public override Int32 GetNumeroColonneDisplay()
        {
            return mNumeroColonneDisplay;
        }

        public override Int32 NumMaxRigheFisse
        {
            // Read-only here. Only CaricaXML changes it, and -1 is the fallback.
            get { return mNumMaxRigheFisse; }
        }

        public override DateTime DataCorrente
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        public override Boolean StampaLogo(Int32 num)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override Boolean SetIntestazione(String[] valore)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool IsStampeNonFiscaliAbilitate
        {
            // Loaded from IsStampeNonFiscaliAbilitate in the XML, and true when that element is
            // absent.
            get { return mIsStampeNonFiscaliAbilitate; }
        }

        public override bool IsSupportaEthernet
        {
            get { return true; }
        }

        public override bool IsScontriniSospesiAbilitati
        {
            get
            {
                // Suspended receipts count as available exactly when the suspended-payment
                // template is non-empty.
                return !string.IsNullOrEmpty(mStampaPagamentoSospeso);
            }
        }
        public override bool IsGestisceFattureSuFiscale
        {
            get { return mIsFatturaSuFiscaleAbilitata; }
        }

        public override bool IsDupliceCopiaFatturaAutomatica
        {
            get { return true; }
        }

        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            Boolean resStampa = true;
            String comandoBarcode = String.Empty;
            // Symbologies other than the three listed leave comandoBarcode empty. The error
            // message then names the requested type.
            switch (tipoCodice)
            {
                case Enumerazioni.EnumCodiciABarre.EAN8:
                    comandoBarcode = mStampaBarCodeEan8;
                    break;
                case Enumerazioni.EnumCodiciABarre.EAN13:
                    comandoBarcode = mStampaBarCodeEan13;
                    break;
                case Enumerazioni.EnumCodiciABarre.CODE39:
                    comandoBarcode = mStampaBarCode39;
                    break;
            }
            if (!string.IsNullOrEmpty(comandoBarcode))
            {
                String codiceSenzaIndiceCorrezioneErrore = valore;
                // An 8-character EAN8 value "80012345" gives "8001234" as {1}. A one-character or
                // empty value goes into {1} unchanged. Both placeholders pass through
                // GetStringaFormattata.
                if (!string.IsNullOrEmpty(valore) && valore.Length > 1)
                {
                    codiceSenzaIndiceCorrezioneErrore = valore.Substring(0, valore.Length - 1);
                }
                mStringaXonXoff.AppendFormat(comandoBarcode, GetStringaFormattata(valore), GetStringaFormattata(codiceSenzaIndiceCorrezioneErrore));
                mStringaXonXoff.Append("\r\n");
            }
            else
            {
                resStampa = false;
                Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaBarcode " + tipoCodice);
            }
            return resStampa;
        }

        public static String GetFormatoImportoFiscale(Decimal importo)
        {
            // 12.5 formats as "12.50" in the current culture, and removing that culture's decimal
            // separator leaves "1250". 0.5 gives "050", and -1.5 gives "-150". The pattern has no
            // grouping, so 1234.5 gives "123450".
            return importo.ToString("##0.00").Replace(System.Globalization.NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, "");
        }

        protected override String GetStringaFormattata(String stringa)
        {
            // Null or empty text is returned unchanged without calling the base formatter.
            if (!String.IsNullOrEmpty(stringa))
            {
                stringa = base.GetStringaFormattata(stringa);
                if (mTestoSoloMaiuscole)
                {
                    // ToUpper follows the current culture's casing rules.
                    stringa = stringa.ToUpper();
                }
            }
            return stringa;
        }

        private String GetStringaFormattata(String stringa, Boolean isTronca)
        {
            stringa = GetStringaFormattata(stringa);
            if (isTronca)
            {
                // With the default 32 columns, descriptions longer than 24 characters are cut to
                // 24.
                Int32 numColTronc = NumeroColonne - 8;
                if (stringa.Length > numColTronc)
                {
                    stringa = stringa.Substring(0, numColTronc);
                    // A cut that leaves one trailing apostrophe drops it, so the text ends one
                    // character shorter. A doubled "''" at the end is kept.
                    if (stringa.EndsWith("'") && !stringa.EndsWith("''"))
                    {
                        stringa = stringa.Remove(stringa.Length - 1, 1);
                    }
                }
            }
            return stringa;
        }
    }
}
/// ReSharper restore InconsistentNaming
