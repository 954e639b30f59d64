/*
 * Drives a fiscal register over a serial port by turning each receipt, payment and report
 * operation into short text commands. The commands come from template strings held in fields. With
 * the first constructor those fields keep their built-in defaults; with the second, each one is
 * replaced from an XML description that is checked against an embedded schema. An operation checks
 * that its template is present, then hands it to EseguiComandi, which splits it on ';', fills
 * every piece from one shared parameter array and sends the pieces in order, stopping at the first
 * failure. Each piece is sent with a trailing carriage return; the sender waits up to ten seconds
 * for the data-received event, reads the reply and scans it for a "DE" error code that becomes a
 * localized message in Errore. Receipt state is kept only locally, in mStatoScontrino, and changes
 * only through the start, end and cancel calls.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.IO.Ports;
using System.Xml.Schema;
using System.IO;
using System.Threading;
using System.Reflection;

namespace garbeTo
{
    /// <summary>
    /// Most operations return false with Errore set when the reply carries an error code, when the
    /// reply wait times out, or when their template is empty. InizioStampa, FineStampa,
    /// TagliaCarta, AvanzamentoCarta and AnnullaScontrino differ on an empty template: they send
    /// nothing and return true. Amounts are sent as hundredths, so 12.34 becomes 1234 before zero
    /// padding.
    /// </summary>
    public class RegCassaSweda: GestoreStampantiFiscali
    {
        #region Attributi

        private Enumerazioni.RegCassaSweda mModelloSweda;
        /// <summary>
        /// Templates declared without an initializer stay null with the first constructor. Every
        /// use tests them with String.IsNullOrEmpty, so null and empty both mean the command is not
        /// available.
        /// </summary>
        private String mInizioStampaFiscale;
        private String mFineStampaFiscale;
        private String mTagliaCarta;
        private String mInizioStampaNonFiscale;
        private String mFineStampaNonFiscale;
        /// <summary>
        /// The single placeholder {0} receives the caller's text after GetStringaFormattata.
        /// StampaStringa supplies only one parameter, so a template loaded from XML may use no
        /// placeholder above {0}.
        /// </summary>
        private String mStampaStringa = "KXSE{0}";
        private String mAvanzamentoCarta = "KXRF";
        /// <summary>
        /// Split on ';' into two commands, each formatted with the same four parameters: {0}
        /// quantity, {1} unit price in hundredths padded to nine digits, {2} department, {3}
        /// description. For quantity 3, price 1.50 and department 5 this sends "KX3* " and then
        /// "KX000000150R5" followed by the padded description.
        /// </summary>
        private String mStampaRigaArticolo = "KX{0}* ;KX{1}R{2}{3}";
        /// <summary>
        /// Receives the same four parameters as the multi-quantity template but uses only {1} to
        /// {3}, so the quantity is not sent. With price 1.50 and department 5 the command starts
        /// "KX000000150R5".
        /// </summary>
        private String mStampaRigaArticoloUnitario = "KX{1}R{2}{3}";
        /// <summary>
        /// Same shape as the article template but with no description: for quantity 3, price 1.50
        /// and department 5 it sends "KX3* " and then "KX000000150R5".
        /// </summary>
        private String mStampaRigaReparto = "KX{0}* ;KX{1}R{2}";
        private String mStampaRigaRepartoUnitario = "KX{1}R{2}";
        private String mStampaSubtotale = "KXST";
        /// <summary>
        /// {0} is the amount times 100 with at least four digits, so a 10 percent discount sends
        /// "KX- " and then "KX1000%". The subtotal variant on the next line has the same default
        /// text.
        /// </summary>
        private String mScontoPercentualeRiga = "KX- ;KX{0}%";
        private String mScontoPercentualeSubtotale = "KX- ;KX{0}%";
        /// <summary>
        /// A value discount of 2.50 becomes "0250", giving the two commands "KX- " and "KX0250GE".
        /// The subtotal variant has the same default.
        /// </summary>
        private String mScontoValoreRiga = "KX- ;KX{0}GE";
        private String mScontoValoreSubtotale = "KX- ;KX{0}GE";
        /// <summary>
        /// Surcharges use the same number format as discounts but without the leading "KX- "
        /// command: a 10 percent surcharge is the single command "KX1000%".
        /// </summary>
        private String mMaggiorazionePercentualeRiga = "KX{0}%";
        private String mMaggiorazionePercentualeSubtotale = "KX{0}%";
        private String mMaggiorazioneValoreRiga = "KX{0}GE";
        private String mMaggiorazioneValoreSubtotale = "KX{0}GE";
        /// <summary>
        /// Sent with no parameters by all four AnnullaModificatore overloads through
        /// AnnullaOperazioneInterna, whatever modifier, amount or department they receive.
        /// </summary>
        private String mAnnullaModificatore = "KXVO";
        /// <summary>
        /// Has no default, so with the first constructor AnnullaScontrino sends nothing and still
        /// returns true.
        /// </summary>
        private String mAnnullaScontrino;
        /// <summary>
        /// StornaRigaArticolo passes total, department, quantity, unit price and description as {0}
        /// to {4}. The default uses only the total and the department, for example "KX000000250VO"
        /// then "KXR4".
        /// </summary>
        private String mStornaRigaArticolo = "KX{0}VO;KXR{1}";
        /// <summary>
        /// {0} is the amount in hundredths padded to nine digits, or empty when the amount is zero
        /// or negative: 10.00 gives "KX000001000T1" and 0 gives "KXT1". The payment templates below
        /// differ from this one only in the digit after T.
        /// </summary>
        private String mStampaPagamentoContanti = "KX{0}T1";
        private String mStampaPagamentoAssegno = "KX{0}T2";
        private String mStampaPagamentoCC = "KX{0}T3";
        private String mStampaPagamentoBuonoPasto = "KX{0}T4";
        private String mStampaPagamentoBancomat = "KX{0}T5";
        /// <summary>
        /// Empty by default, so suspended payments fail with ErrComandoNonDisponibile and
        /// IsScontriniSospesiAbilitati reports false unless the XML supplies a template.
        /// </summary>
        private String mStampaPagamentoSospeso = "";

        /// <summary>
        /// Sent once per fixed line, with the formatted line as {0}.
        /// </summary>
        private String mStampaRigheFisse = "KXSE{0}";
        /// <summary>
        /// Sent without parameters, so it goes to the device exactly as written.
        /// </summary>
        private String mChiusuraGiornaliera = "KZ021T1";
        private String mAperturaCassetto = "KXAC";
        private String mAzzeraReparti;
        private String mStampaLetturaReparti = "KX1T1";
        private String mVisualizzaMessaggioDisplay;
        private String mStampaTotRepartiGiornaliero;
        /// <summary>
        /// Three commands, and only the middle one is formatted: withdrawing 50.00 sends "KX333ST",
        /// "KX000005000T1" and "KXST". The deposit template below has the same shape with a
        /// different first command.
        /// </summary>
        private String mPrelievoCassa = "KX333ST;KX{0}T1;KXST";
        private String mDeposito = "KX999ST;KX{0}T1;KXST";
        /// <summary>
        /// {0} is the amount in hundredths padded to nine digits and {1} is the department: 4.00 to
        /// department 2 sends "KX- " and then "KX000000400R2".
        /// </summary>
        private String mReso = "KX- ;KX{0}R{1}";
        private String mStampaLetturaGiornaliera = "KX0T1";
        /// <summary>
        /// Not read from the device. InizioStampaFiscale, FineStampaFiscale and AnnullaScontrino
        /// are its only writers, and GetStatoScontrino returns it.
        /// </summary>
        private Enumerazioni.StatoScontrino mStatoScontrino = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
        private String mStampaIntestazione;
        private String mStampaData;
        /// <summary>
        /// Read through the NumeroColonne property to size article descriptions at NumeroColonne -
        /// 6 characters, which is 19 with the default of 25.
        /// </summary>
        private int mNumeroColonne = 25;
        private int mNumeroColonneDisplay = 10;
        /// <summary>
        /// The field default is true, but CaricaXML sets false when the element is missing or
        /// empty, so the two constructors differ here.
        /// </summary>
        private bool mTestoSoloMaiuscole = true;
        private bool mIsStampeNonFiscaliAbilitate = false;
        /// <summary>
        /// Nothing in the class assigns this field, so IsGestisceFattureSuFiscale reports false.
        /// </summary>
        private bool mIsFatturaSuFiscaleAbilitata = false;

        /// <summary>
        /// The Operatore setter formats the operator number into {0}: operator 3 becomes "KX3AC".
        /// </summary>
        private String mSetOperatore = "KX{0}AC";
        private String mGetOperatore;

        /// <summary>
        /// Both tax-code templates default to the same text. StampaCodFiscPIva picks between them
        /// by code length only.
        /// </summary>
        private String mStampaCodiceFiscale = "KX{0}CF";
        private String mStampaPartitaIva = "KX{0}CF";
        /// <summary>
        /// Shared between the serial data-received callback, which sets it, and SendToSerial, which
        /// resets it before sending and then waits on it. Because it auto-resets, one signal
        /// releases one wait and then clears itself.
        /// </summary>
        private AutoResetEvent sem = new AutoResetEvent(false);

        /// <summary>
        /// Reported by NumMaxRigheFisse. It is 2 unless the XML sets another value.
        /// </summary>
        private Int32 mNumMaxRigheFisse = 2;
        #endregion

        #region Costruttori

        /// <summary>
        /// Keeps every built-in template default and configures COM1 through ImpostaSeriale with
        /// its fixed line settings.
        /// </summary>
        public RegCassaSweda(EnumLingua lingua)
            : base(true, lingua)
        {
            //inizializzazioni di base
            ImpostaSeriale("COM1");
        }

        /// <summary>
        /// xmlDocument is XML text, not a file path, because CaricaXML uses LoadXml. Parse, schema
        /// and validation errors propagate out of the constructor. Unlike the other constructor,
        /// this one makes no ImpostaSeriale call.
        /// </summary>
        public RegCassaSweda(EnumLingua lingua, String xmlDocument)
            : base(true, lingua)
        {
            CaricaXML(xmlDocument);
        }

        #endregion

        #region Metodi Privati e Protetti

        /// <summary>
        /// Only errors abort; warnings return quietly. Because the exception is thrown from inside
        /// XmlDocument.Validate, validation stops at the first error and CaricaXML reads no values.
        /// </summary>
        protected virtual void PostValidazioneXml(object sender, ValidationEventArgs e)
        {
            if (e.Severity == XmlSeverityType.Error)
            {
                throw new Exception(string.Format(GetRisorsa("ErrXmlProtocolloSweda"), e.Message));
            }
        }

        /// <summary>
        /// Parses the text, loads the embedded schema that matches the document's versione
        /// attribute, validates, then copies each Modello/&lt;name&gt;/Valore text into its field.
        /// Every field read here is replaced, so an element missing from the XML disables that
        /// command even if the field had a built-in default.
        /// </summary>
        private void CaricaXML(String xml)
        {
            //Carica il file
            System.Xml.XmlNode lNode;
            System.Xml.XmlDocument lXmlDocFunctions = new System.Xml.XmlDocument();
            lXmlDocFunctions.LoadXml(xml);
            Assembly lAssembly;

            lAssembly = Assembly.GetAssembly(this.GetType());
            Stream stream = null;
            // FirstChild.NextSibling is the second top-level node, which is the root element when
            // the document opens with an XML declaration. A document with a single top-level node
            // has no such sibling, and the attribute lookup then throws NullReferenceException.
            if (lXmlDocFunctions.FirstChild.NextSibling.Attributes["versione"] != null)
            {
                // A versione of "1.1" or "1.2" selects the matching schema. Any other value leaves
                // stream null, and no attribute at all selects the unversioned schema.
                if (lXmlDocFunctions.FirstChild.NextSibling.Attributes["versione"].Value == "1.1")
                    stream = lAssembly.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLSwedaSimulazioneTastiera11.xsd");
                else if (lXmlDocFunctions.FirstChild.NextSibling.Attributes["versione"].Value == "1.2")
                    stream = lAssembly.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLSwedaSimulazioneTastiera12.xsd");
            }
            else
                stream = lAssembly.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLSwedaSimulazioneTastiera.xsd");

            // Routes every validation message to PostValidazioneXml, which decides whether it
            // aborts loading.
            ValidationEventHandler lEventHandler = new ValidationEventHandler(PostValidazioneXml);
            // A null stream, from an unrecognized versione, makes XmlSchema.Read throw. With a
            // null handler, errors in the schema itself also throw.
            System.Xml.Schema.XmlSchema lSchema = System.Xml.Schema.XmlSchema.Read(stream, null);
            lXmlDocFunctions.Schemas.Add(lSchema);
            // Validation runs against the schema just added, before any value is read, so an
            // invalid document never changes a field.
            lXmlDocFunctions.Validate(lEventHandler);

            //inizio stampa fiscale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/InizioStampaFiscale");
            // The same pattern repeats for each element below: a missing element gives
            // String.Empty. A present element must have a Valore child, because lNode["Valore"]
            // returns null otherwise and .InnerText then throws NullReferenceException.
            if (lNode != null)
                mInizioStampaFiscale = lNode["Valore"].InnerText;
            else
                mInizioStampaFiscale = String.Empty;

            //fine stampa fiscale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/FineStampaFiscale");
            if (lNode != null)
                mFineStampaFiscale = lNode["Valore"].InnerText;
            else
                mFineStampaFiscale = String.Empty;

            //taglio carta
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/TagliaCarta");
            if (lNode != null)
                mTagliaCarta = lNode["Valore"].InnerText;
            else
                mTagliaCarta = String.Empty;

            //inizio stampa non fiscale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/InizioStampaNonFiscale");
            if (lNode != null)
                mInizioStampaNonFiscale = lNode["Valore"].InnerText;
            else
                mInizioStampaNonFiscale = String.Empty;

            //fine stampa non fiscale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/FineStampaNonFiscale");
            if (lNode != null)
                mFineStampaNonFiscale = lNode["Valore"].InnerText;
            else
                mFineStampaNonFiscale = String.Empty;

            //stampa stringa
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaStringa");
            // Once XML is loaded, StampaStringa and StampaDescrizioneAggiuntivaArticolo depend on
            // this element; there is no fallback to the built-in "KXSE{0}".
            if (lNode != null)
                mStampaStringa = lNode["Valore"].InnerText;
            else
                mStampaStringa = String.Empty;

            //avanzamento carta
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/AvanzamentoCarta");
            if (lNode != null)
                mAvanzamentoCarta = lNode["Valore"].InnerText;
            else
                mAvanzamentoCarta = String.Empty;

            //stampa riga articolo
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaRigaArticolo");
            // Templates read here are later passed through String.Format when the operation has
            // parameters, so literal braces in a Valore must be written doubled.
            if (lNode != null)
                mStampaRigaArticolo = lNode["Valore"].InnerText;
            else
                mStampaRigaArticolo = String.Empty;

            //stampa riga articolo unitario
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaRigaArticoloUnitario");
            if (lNode != null)
                mStampaRigaArticoloUnitario = lNode["Valore"].InnerText;
            else
                mStampaRigaArticoloUnitario = String.Empty;

            //stampa riga reparto
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaRigaReparto");
            if (lNode != null)
                mStampaRigaReparto = lNode["Valore"].InnerText;
            else
                mStampaRigaReparto = String.Empty;

            //stampa riga reparto unitario
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaRigaRepartoUnitario");
            if (lNode != null)
                mStampaRigaRepartoUnitario = lNode["Valore"].InnerText;
            else
                mStampaRigaRepartoUnitario = String.Empty;

            //stampa sottototale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaSubtotale");
            if (lNode != null)
                mStampaSubtotale = lNode["Valore"].InnerText;
            else
                mStampaSubtotale = String.Empty;

            //sconto percentuale riga
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeRiga");
            if (lNode != null)
                mScontoPercentualeRiga = lNode["Valore"].InnerText;
            else
                mScontoPercentualeRiga = String.Empty;

            //sconto percentuale subtotale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeSubtotale");
            if (lNode != null)
                mScontoPercentualeSubtotale = lNode["Valore"].InnerText;
            else
                mScontoPercentualeSubtotale = String.Empty;

            //sconto valore riga
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/ScontoValoreRiga");
            if (lNode != null)
                mScontoValoreRiga = lNode["Valore"].InnerText;
            else
                mScontoValoreRiga = String.Empty;

            //sconto valore subtotale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/ScontoValoreSubtotale");
            if (lNode != null)
                mScontoValoreSubtotale = lNode["Valore"].InnerText;
            else
                mScontoValoreSubtotale = String.Empty;

            //maggiorazione percentuale riga
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeRiga");
            if (lNode != null)
                mMaggiorazionePercentualeRiga = lNode["Valore"].InnerText;
            else
                mMaggiorazionePercentualeRiga = String.Empty;

            //maggiorazione percentuale subtotale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeSubtotale");
            if (lNode != null)
                mMaggiorazionePercentualeSubtotale = lNode["Valore"].InnerText;
            else
                mMaggiorazionePercentualeSubtotale = String.Empty;

            //maggiorazione valore riga
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreRiga");
            if (lNode != null)
                mMaggiorazioneValoreRiga = lNode["Valore"].InnerText;
            else
                mMaggiorazioneValoreRiga = String.Empty;

            //maggiorazione valore subtotale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreSubtotale");
            if (lNode != null)
                mMaggiorazioneValoreSubtotale = lNode["Valore"].InnerText;
            else
                mMaggiorazioneValoreSubtotale = String.Empty;

            //annulla modificatore
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/AnnullaModificatore");
            if (lNode != null)
                mAnnullaModificatore = lNode["Valore"].InnerText;
            else
                mAnnullaModificatore = String.Empty;

            //annulla scontrino
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/AnnullaScontrino");
            // AnnullaScontrino treats an empty value as nothing to send and still returns true.
            if (lNode != null)
                mAnnullaScontrino = lNode["Valore"].InnerText;
            else
                mAnnullaScontrino = String.Empty;

            //storna riga articolo
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StornaRigaArticolo");
            if (lNode != null)
                mStornaRigaArticolo = lNode["Valore"].InnerText;
            else
                mStornaRigaArticolo = String.Empty;

            //stampa pagamento con contanti
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPagamentoContanti");
            if (lNode != null)
                mStampaPagamentoContanti = lNode["Valore"].InnerText;
            else
                mStampaPagamentoContanti = String.Empty;

            //stampa pagamento con assegno
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPagamentoAssegno");
            if (lNode != null)
                mStampaPagamentoAssegno = lNode["Valore"].InnerText;
            else
                mStampaPagamentoAssegno = String.Empty;

            //stampa pagamento con carta di credito
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPagamentoCC");
            if (lNode != null)
                mStampaPagamentoCC = lNode["Valore"].InnerText;
            else
                mStampaPagamentoCC = String.Empty;

            //stampa pagamento con buono pasto
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBuonoPasto");
            if (lNode != null)
                mStampaPagamentoBuonoPasto = lNode["Valore"].InnerText;
            else
                mStampaPagamentoBuonoPasto = String.Empty;

            //stampa pagamento con bancomat
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBancomat");
            if (lNode != null)
                mStampaPagamentoBancomat = lNode["Valore"].InnerText;
            else
                mStampaPagamentoBancomat = String.Empty;

            //stampa pagamento sospeso
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPagamentoSospeso");
            // This element alone decides IsScontriniSospesiAbilitati.
            if (lNode != null)
                mStampaPagamentoSospeso = lNode["Valore"].InnerText;
            else
                mStampaPagamentoSospeso = String.Empty;

            //stampa righe fisse
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaRigheFisse");
            if (lNode != null)
                mStampaRigheFisse = lNode["Valore"].InnerText;
            else
                mStampaRigheFisse = String.Empty;

            //chiusura giornaliera
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/ChiusuraGiornaliera");
            // Sent verbatim by ChiusuraGiornaliera, with no parameters.
            if (lNode != null)
                mChiusuraGiornaliera = lNode["Valore"].InnerText;
            else
                mChiusuraGiornaliera = String.Empty;

            //apertura cassetto
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/AperturaCassetto");
            if (lNode != null)
                mAperturaCassetto = lNode["Valore"].InnerText;
            else
                mAperturaCassetto = String.Empty;

            //azzera reparti
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/AzzeraReparti");
            if (lNode != null)
                mAzzeraReparti = lNode["Valore"].InnerText;
            else
                mAzzeraReparti = String.Empty;

            //stampa lettura reparti
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaLetturaReparti");
            if (lNode != null)
                mStampaLetturaReparti = lNode["Valore"].InnerText;
            else
                mStampaLetturaReparti = String.Empty;

            //visualizza messaggio display
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/VisualizzaMessaggioDisplay");
            if (lNode != null)
                mVisualizzaMessaggioDisplay = lNode["Valore"].InnerText;
            else
                mVisualizzaMessaggioDisplay = String.Empty;

            //stampa totale giornaliero reparti
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaTotRepartiGiornaliero");
            if (lNode != null)
                mStampaTotRepartiGiornaliero = lNode["Valore"].InnerText;
            else
                mStampaTotRepartiGiornaliero = String.Empty;

            //stampa prelievo di cassa
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/PrelievoCassa");
            if (lNode != null)
                mPrelievoCassa = lNode["Valore"].InnerText;
            else
                mPrelievoCassa = String.Empty;

            //stampa deposito
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/Deposito");
            if (lNode != null)
                mDeposito = lNode["Valore"].InnerText;
            else
                mDeposito = String.Empty;

            //stampa reso
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/Reso");
            if (lNode != null)
                mReso = lNode["Valore"].InnerText;
            else
                mReso = String.Empty;

            //stampa lettura giornaliera
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaLetturaGiornaliera");
            if (lNode != null)
                mStampaLetturaGiornaliera = lNode["Valore"].InnerText;
            else
                mStampaLetturaGiornaliera = String.Empty;

            //stampa intestazione (testa di stampa)
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaIntestazione");
            // StampaIntestazione and StampaData have no built-in default, so they work only when
            // the XML supplies them.
            if (lNode != null)
                mStampaIntestazione = lNode["Valore"].InnerText;
            else
                mStampaIntestazione = String.Empty;

            //stampa data e ora (piede di stampa)
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaData");
            if (lNode != null)
                mStampaData = lNode["Valore"].InnerText;
            else
                mStampaData = String.Empty;

            //numero colonne
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/NumeroColonne");
            // Convert.ToInt32 parses with the current culture. A value that is not an integer
            // throws FormatException, while a missing or empty element gives 25.
            if (lNode != null && !String.IsNullOrEmpty(lNode["Valore"].InnerText))
                mNumeroColonne = Convert.ToInt32(lNode["Valore"].InnerText);
            else
                mNumeroColonne = 25;

            //numero colonne display
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/NumeroColonneDisplay");
            // Same rules as NumeroColonne, with 10 as the fallback.
            if (lNode != null && !String.IsNullOrEmpty(lNode["Valore"].InnerText))
                mNumeroColonneDisplay = Convert.ToInt32(lNode["Valore"].InnerText);
            else
                mNumeroColonneDisplay = 10;

            //testo solo maiuscole
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/TestoSoloMaiuscole");
            // Convert.ToBoolean accepts only "true" or "false" in any letter case, so "1" or "0"
            // throws FormatException. A missing or empty element gives false, not the field's
            // initial true.
            if (lNode != null && !String.IsNullOrEmpty(lNode["Valore"].InnerText))
                mTestoSoloMaiuscole = Convert.ToBoolean(lNode["Valore"].InnerText);
            else
                mTestoSoloMaiuscole = false;

            //attiva stampe non fiscali
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/IsStampeNonFiscaliAbilitate");
            // Same parsing rules as TestoSoloMaiuscole; the value only feeds the
            // IsStampeNonFiscaliAbilitate property.
            if (lNode != null && !String.IsNullOrEmpty(lNode["Valore"].InnerText))
                mIsStampeNonFiscaliAbilitate = Convert.ToBoolean(lNode["Valore"].InnerText);
            else
                mIsStampeNonFiscaliAbilitate = false;

            //set operatore
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/SetOperatore");
            if (lNode != null)
                mSetOperatore = lNode["Valore"].InnerText;
            else
                mSetOperatore = String.Empty;

            //get operatore
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/GetOperatore");
            // With no GetOperatore element, the Operatore getter sends nothing.
            if (lNode != null)
                mGetOperatore = lNode["Valore"].InnerText;
            else
                mGetOperatore = String.Empty;

            //stampa codice fiscale
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaCodiceFiscale");
            if (lNode != null)
                mStampaCodiceFiscale = lNode["Valore"].InnerText;
            else
                mStampaCodiceFiscale = String.Empty;

            //stampa partita iva
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/StampaPartitaIva");
            if (lNode != null)
                mStampaPartitaIva = lNode["Valore"].InnerText;
            else
                mStampaPartitaIva = String.Empty;
            
            //numero massimo di righe fisse
            lNode = lXmlDocFunctions.DocumentElement.SelectSingleNode("Modello/NumMaxRigheFisse");
            // Same integer rules as NumeroColonne, falling back to 2.
            if (lNode != null && !String.IsNullOrEmpty(lNode["Valore"].InnerText))
                mNumMaxRigheFisse = Convert.ToInt32(lNode["Valore"].InnerText);
            else
                mNumMaxRigheFisse = 2;
        }

        /// <summary>
        /// Only the port name varies. The line settings passed on are always 2400, 7, Parity.Even,
        /// StopBits.One and Handshake.None.
        /// </summary>
        public void ImpostaSeriale(String porta)
        {
            ImpostaSeriale(porta, 2400, 7, Parity.Even, StopBits.One, Handshake.None);
        }

        public override bool Stampa()
        {
            return base.Stampa();
        }

        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Returns the fixed value 15 for the base class's read timeout.
        /// </summary>
        protected override int ReadToCharTimeout
        {
            get
            {
                return 15;
            }
        }

        /// <summary>
        /// Makes one round trip: append a carriage return, send, wait for the data event, read the
        /// reply, then scan it for a device error. When the send times out, buffer is null and
        /// Errore already holds the timeout message set by SendToSerial.
        /// </summary>
        private bool EseguiComandoGenerico(String comando, out char[] buffer)
        {
            bool result = true;
            // The terminating carriage return is added here, so templates must not contain one.
            char[] buf = CreaBuffer(comando);
            if (SendToSerial(buf))
            {
                // LeggiSeriale(true) pauses 50 ms before reading, after the data event has already
                // fired.
                buffer = LeggiSeriale(true);
                result = GestioneBufferRicevuto(buffer);
            }
            else
            {
                buffer = null;
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Expands one template into its commands. For "KX{0}* ;KX{1}R{2}{3}" with parameters ["3",
        /// "000000150", "5", "PANE"] it sends "KX3* " and then "KX000000150R5PANE", each formatted
        /// from the full parameter array.
        /// </summary>
        private bool EseguiComandi(String comandi, String[] parametri)
        {
            bool result = true;
            char[] buffer;
            String strTmp;
            String[] strTmpSplit;

            // An empty template throws rather than returning false; every caller in this class
            // tests its template first.
            if (String.IsNullOrEmpty(comandi))
                throw new Exception(GetRisorsa("ErrComandoNonSpecificato"));

            // Split keeps empty pieces, so a trailing ';' yields an empty command that is sent as
            // a lone carriage return.
            strTmpSplit = comandi.Split(';');
            foreach (String singoloComando in strTmpSplit)
            {
                strTmp = singoloComando;
                // With null parameters no formatting happens and braces are sent as written. With
                // parameters, a placeholder index past the end of the array throws
                // FormatException.
                if (parametri != null)
                    strTmp = String.Format(singoloComando, parametri);
                // Only pass or fail is kept; the reply text itself is dropped here.
                result = EseguiComandoGenerico(strTmp, out buffer);
                // Commands already sent before a failure are not undone; the remaining pieces are
                // skipped.
                if (!result)
                    break;
            }
            return result;
        }

        #endregion

        #region Metodi di Base

        /// <summary>
        /// An exception from Apri becomes a localized Errore and a false result. A false returned
        /// by Apri itself passes through unchanged.
        /// </summary>
        public override bool InizioComunicazione()
        {
            bool result = true;
            try
            {
                //tenta l'apertura della porta seriale
                result = this.Apri();
            }
            catch (Exception)
            {
                Errore = GetRisorsa("ErrConnessionePortaSeriale");
                result = false;
            }
            return result;
        }

        public override bool FineComunicazione()
        {
            bool result = true;
            try
            {
                this.Chiudi();
            }
            catch (Exception e)
            {
                // e.ToString() stores the exception type, message and stack trace in Errore, not
                // just the message.
                Errore = e.ToString();
                result = false;
            }
            return result;
        }

        #endregion

        #region Stampa Fiscale

        /// <summary>
        /// An empty template sends nothing and returns true, unlike InizioStampaNonFiscale, which
        /// reports ErrComandoNonDisponibile.
        /// </summary>
        public override bool InizioStampa()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mInizioStampaFiscale))
                result = EseguiComandi(mInizioStampaFiscale, null);
            return result;
        }

        public override bool FineStampa()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mFineStampaFiscale))
                result = EseguiComandi(mFineStampaFiscale, null);
            return result;
        }

        public override bool InizioStampaFiscale()
        {
            // The state changes before the base call, so it reads ScontrinoFiscaleInCorso even if
            // the base returns false.
            mStatoScontrino = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
            return base.InizioStampaFiscale();
        }

        public override bool FineStampaFiscale()
        {
            // Likewise reset before the base call, whatever its result.
            mStatoScontrino = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
            return base.FineStampaFiscale();
        }

        /// <summary>
        /// Sends the template once per line. A zero or negative numRighe sends nothing and returns
        /// true. The loop keeps going after a failure, so the result reflects only the last line.
        /// </summary>
        public override bool AvanzamentoCarta(int numRighe)
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mAvanzamentoCarta))
            {
                for (int i = 0; i < numRighe; i++)
                    result = EseguiComandi(mAvanzamentoCarta, null);
            }
            return result;
        }

        public override bool StampaComando(string stringaFormattata)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// An empty template sends nothing and returns true.
        /// </summary>
        public override bool TagliaCarta(Enumerazioni.TipoTaglio tipo)
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mTagliaCarta))
                result = EseguiComandi(mTagliaCarta, null);
            return result;
        }

        #endregion

        #region Stampa Non Fiscale

        /// <summary>
        /// Unlike the fiscal start, an empty template is an error here: Errore gets
        /// ErrComandoNonDisponibile and the result is false.
        /// </summary>
        public override bool InizioStampaNonFiscale()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mInizioStampaNonFiscale))
                result = EseguiComandi(mInizioStampaNonFiscale, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        public override bool FineStampaNonFiscale()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mFineStampaNonFiscale))
                result = EseguiComandi(mFineStampaNonFiscale, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }
        #endregion

        #region Metodi StampaFiscale
        /// <summary>
        /// Invoices are refused by throwing with a localized message, not by returning false, so
        /// callers must catch. AnnullaFattura and FineFattura do the same.
        /// </summary>
        public override bool InizioFattura(string numero, decimal totale)
        {
            throw new Exception(GetRisorsa("ErrStampaFattureNonGestita"));
        }

        public override bool AnnullaFattura()
        {
            throw new Exception(GetRisorsa("ErrStampaFattureNonGestita"));
        }

        public override bool SetNumeroFattura(int numeroFattura)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool FineFattura(string descrizione, decimal totale)
        {
            throw new Exception(GetRisorsa("ErrStampaFattureNonGestita"));
        }

        /// <summary>
        /// The text goes through GetStringaFormattata, which removes dots and may uppercase it, and
        /// becomes the only format parameter.
        /// </summary>
        public override bool StampaStringa(String stringa)
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mStampaStringa))
            {
                String lComandoCorrente = mStampaStringa;
                String[] pStampaStringa = new string[1] { GetStringaFormattata(stringa) };
                result = EseguiComandi(lComandoCorrente, pStampaStringa);
            }
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        public override bool StampaRigaArticolo(String descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool result = true;
            string repartostr;
            string strPrezzo;
            decimal lPrezzoUnitario;
            String[] parametri;

            repartostr = reparto.ToString();
            // Amounts go out in hundredths with nine-digit zero padding: 1.50 becomes 150.00 and
            // then "000000150". The custom format rounds fractions of a hundredth, so 0.999 gives
            // "000000100". A value needing more than nine digits keeps all its digits.
            lPrezzoUnitario = prezzoUnitario * 100;
            strPrezzo = lPrezzoUnitario.ToString("000000000");

            // Only non-empty descriptions are formatted, so a null reaches the next line and
            // becomes empty there.
            if (!string.IsNullOrEmpty(descrizione))
                descrizione = GetStringaFormattata(descrizione);
            // The description is forced to exactly NumeroColonne - 6 characters. With 25 columns,
            // "PANE" gains 15 trailing spaces and a 30-character text is cut to 19. A
            // NumeroColonne below 6 makes PadRight throw ArgumentOutOfRangeException.
            descrizione = (descrizione ?? String.Empty).PadRight(NumeroColonne - 6).Substring(0, NumeroColonne - 6);

            // Both article templates receive this same order, so a template from XML must use {0}
            // for quantity, {1} for price, {2} for department and {3} for description.
            parametri = new string[] { quantita.ToString(), strPrezzo, repartostr, descrizione };
            // Quantities of 1, 0 or below all take the unit template, which does not send the
            // quantity.
            if (quantita > 1)
            {
                if (!string.IsNullOrEmpty(mStampaRigaArticolo))
                    result = EseguiComandi(this.mStampaRigaArticolo, parametri);
                else
                {
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                    result = false;
                }
            }
            else
                if (!string.IsNullOrEmpty(mStampaRigaArticoloUnitario))
                    result = EseguiComandi(this.mStampaRigaArticoloUnitario, parametri);
                else
                {
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                    result = false;
                }
            return result;
        }

        /// <summary>
        /// Sent exactly like any free text line, through StampaStringa.
        /// </summary>
        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            return this.StampaStringa(descrizione);
        }

        /// <summary>
        /// Uses the same price encoding and quantity rule as StampaRigaArticolo but has no
        /// description parameter, so a reparto template may use only {0} to {2}.
        /// </summary>
        public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool result = true;
            string repartostr;
            string strPrezzo;
            decimal lPrezzoUnitario;            
            String[] parametri;
            
            repartostr = reparto.ToString();
            lPrezzoUnitario = prezzoUnitario * 100;
            strPrezzo = lPrezzoUnitario.ToString("000000000");

            parametri = new string[] { quantita.ToString(), strPrezzo, repartostr };
            if (quantita > 1)
            {
                if (!string.IsNullOrEmpty(mStampaRigaReparto))
                    result = EseguiComandi(this.mStampaRigaReparto, parametri);
                else
                {
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                    result = false;
                }
            }
            else
                if (!string.IsNullOrEmpty(mStampaRigaRepartoUnitario))
                    result = EseguiComandi(this.mStampaRigaRepartoUnitario, parametri);
                else
                {
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
                    result = false;
                }
            return result;
        }

        /// <summary>
        /// Sent without parameters; an empty template is reported as ErrComandoNonDisponibile.
        /// </summary>
        public override bool StampaSubtotale()
        {
            bool result = true;
            if (!string.IsNullOrEmpty(mStampaSubtotale))
                result = EseguiComandi(mStampaSubtotale, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Fills a localized description for the four subtotal modifier kinds, leaves it empty for
        /// any other kind, then calls the full overload.
        /// </summary>
        public bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo)
        {
            string lDescrizione = String.Empty;
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                    lDescrizione = GetRisorsa("DescSconto");
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
                    lDescrizione = GetRisorsa("DescMaggiorazione");
                    break;
                default:
                    break;
            }

            return StampaModificatore(mod, importo, lDescrizione, String.Empty);
        }

        /// <summary>
        /// Only the four subtotal kinds send anything. Any other kind, including the row kinds,
        /// returns true without sending.
        /// </summary>
        public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, String descrizione, String descSecondaria)
        {
            bool result = true;
            String strImporto;            
            decimal valore;

            // {0} is the amount times 100 with at least four digits: 15 gives "1500", 0.5 gives
            // "0050" and 2.5 gives "0250".
            valore = importo * 100;
            strImporto = valore.ToString("0000");
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                    if (!String.IsNullOrEmpty(mScontoPercentualeSubtotale))
                        result = EseguiComandi(mScontoPercentualeSubtotale, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                    if (!String.IsNullOrEmpty(mScontoValoreSubtotale))
                        result = EseguiComandi(mScontoValoreSubtotale, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
                    if (!String.IsNullOrEmpty(mMaggiorazionePercentualeSubtotale))
                        result = EseguiComandi(mMaggiorazionePercentualeSubtotale, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                    if (!String.IsNullOrEmpty(mMaggiorazioneValoreSubtotale))
                        result = EseguiComandi(mMaggiorazioneValoreSubtotale, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// Row counterpart of the short StampaModificatore overload; it passes 0 as the department
        /// rate.
        /// </summary>
        public bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo)
        {
            string lDescrizione = String.Empty;
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                    lDescrizione = GetRisorsa("DescSconto");
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
                    lDescrizione = GetRisorsa("DescMaggiorazione");
                    break;
                default:
                    break;
            }
            return StampaModificatoreRiga(mod, reparto, importo, lDescrizione, 0, String.Empty);
        }

        /// <summary>
        /// Only the four row kinds send anything; other kinds return true without sending. The
        /// amount is encoded as in StampaModificatore.
        /// </summary>
        public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, String descrizione, decimal aliquotaReparto, String descSecondaria)
        {
            bool result = true;
            String strImporto;            
            decimal valore;

            valore = importo * 100;
            strImporto = valore.ToString("0000");
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                    if (!String.IsNullOrEmpty(mScontoPercentualeRiga))
                        result = EseguiComandi(mScontoPercentualeRiga, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                    if (!String.IsNullOrEmpty(mScontoValoreRiga))
                        result = EseguiComandi(mScontoValoreRiga, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
                    if (!String.IsNullOrEmpty(mMaggiorazionePercentualeRiga))
                        result = EseguiComandi(mMaggiorazionePercentualeRiga, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                    if (!String.IsNullOrEmpty(mMaggiorazioneValoreRiga))
                        result = EseguiComandi(mMaggiorazioneValoreRiga, new String[] { strImporto });
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                default:
                    break;
            }
            return result;
        }

        /// <summary>
        /// The local state is cleared before the command, so it reads ScontriniNonInCorso even if
        /// the cancel fails. With no template the method sends nothing and returns true.
        /// </summary>
        public override bool AnnullaScontrino()
        {
            mStatoScontrino = Enumerazioni.StatoScontrino.ScontriniNonInCorso;

            bool result = true;
            if (!string.IsNullOrEmpty(mAnnullaScontrino))
                result = EseguiComandi(this.mAnnullaScontrino, null);
            return result;
        }

        /// <summary>
        /// A null description is passed as a null parameter, which String.Format renders as empty
        /// text.
        /// </summary>
        public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota, string descSecondaria)
        {
            bool result = true;
            String strTotale, strPrezzo;
            decimal lTotale, lPrezzoUnitario;
            String[] parametri;

            // Total and unit price both go out in hundredths with nine-digit padding. With the
            // default template, a total of 2.50 for department 4 gives "KX000000250VO" and "KXR4".
            lTotale = totale * 100;
            strTotale = lTotale.ToString("000000000");
            lPrezzoUnitario = prezzoUnitario * 100;
            strPrezzo = lPrezzoUnitario.ToString("000000000");
            if (!string.IsNullOrEmpty(descrizione))
                descrizione = GetStringaFormattata(descrizione);
            parametri = new string[] { strTotale, reparto.ToString(), quantita.ToString(), strPrezzo, descrizione };
            if (!string.IsNullOrEmpty(mStornaRigaArticolo))
                result = EseguiComandi(this.mStornaRigaArticolo, parametri);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// All four undo overloads send the same command through AnnullaOperazioneInterna; none of
        /// their arguments reaches the device.
        /// </summary>
        public override bool AnnullaModificatore(Enumerazioni.Modificatori mod, decimal importo)
        {
            return this.AnnullaOperazioneInterna();
        }

        public override bool AnnullaModificatorePercentuale(Enumerazioni.Modificatori mod, int percentuale)
        {
            return this.AnnullaOperazioneInterna();
        }

        public override bool AnnullaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo)
        {
            return this.AnnullaOperazioneInterna();
        }

        public override bool AnnullaModificatorePercentualeRiga(Enumerazioni.Modificatori mod, int reparto, int percentuale)
        {
            return this.AnnullaOperazioneInterna();
        }

        /// <summary>
        /// Reports ErrComandoNonDisponibile when mAnnullaModificatore is empty, which happens only
        /// with XML that lacks that element.
        /// </summary>
        private bool AnnullaOperazioneInterna()
        {
            bool result = true;
            if (!string.IsNullOrEmpty(mAnnullaModificatore))
                result = EseguiComandi(this.mAnnullaModificatore, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Picks the template by payment type and sends the amount as {0} and the description as
        /// {1}.
        /// </summary>
        public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
        {
            bool result = true;
            String strImporto;
            String[] parametri;
            decimal valore;

            // Zero or negative amounts are sent as empty text, so "KX{0}T1" collapses to "KXT1".
            // An amount of 12.30 becomes "000001230" and the command "KX000001230T1".
            if (importo > 0)
            {
                valore = importo * 100;
                strImporto = valore.ToString("000000000");
            }
            else
                strImporto = "";
            parametri = new string[] { strImporto, descrizione };

            switch (tipo)
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    if (!string.IsNullOrEmpty(mStampaPagamentoAssegno))
                        result = EseguiComandi(mStampaPagamentoAssegno, parametri);
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    if (!string.IsNullOrEmpty(mStampaPagamentoBuonoPasto))
                        result = EseguiComandi(mStampaPagamentoBuonoPasto, parametri);
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    if (!string.IsNullOrEmpty(mStampaPagamentoCC))
                        result = EseguiComandi(mStampaPagamentoCC, parametri);
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.TipoPagamento.Bancomat:
                    if (!string.IsNullOrEmpty(mStampaPagamentoBancomat))
                        result = EseguiComandi(mStampaPagamentoBancomat, parametri);
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    if (!string.IsNullOrEmpty(mStampaPagamentoSospeso))
                        result = EseguiComandi(mStampaPagamentoSospeso, parametri);
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
                // Contanti and any type not listed above use the cash template.
                case Enumerazioni.TipoPagamento.Contanti:
                default:
                    if (!string.IsNullOrEmpty(mStampaPagamentoContanti))
                        result = EseguiComandi(this.mStampaPagamentoContanti, parametri);
                    else
                    {
                        Errore = GetRisorsa("ErrComandoNonDisponibile");
                        result = false;
                    }
                    break;
            }
            return result;
        }

        /// <summary>
        /// The length alone decides: 11 characters selects the partita IVA template and 16 the
        /// codice fiscale one. Any other length, or an empty template, returns false without
        /// setting Errore, and a null code throws NullReferenceException. The code is sent as
        /// given, without GetStringaFormattata.
        /// </summary>
        public override bool StampaCodFiscPIva(String codice)
        {
            bool result = true;
            string[] parametri;
            if (codice.Length == 11)
            {
                parametri = new string[] { codice };
                if (!String.IsNullOrEmpty(mStampaPartitaIva))
                    result = EseguiComandi(mStampaPartitaIva, parametri);
                else
                    result = false;
            }
            else if (codice.Length == 16)
            {
                parametri = new string[] { codice };
                if (!String.IsNullOrEmpty(mStampaCodiceFiscale))
                    result = EseguiComandi(mStampaCodiceFiscale, parametri);
                else
                    result = false;
            }
            else
                result = false;
            return result;
        }

        /// <summary>
        /// Each line goes through GetStringaFormattata and is sent as its own command. A null array
        /// throws; an empty array sends nothing and returns true. The loop continues after a
        /// failure, so the result is that of the last line sent.
        /// </summary>
        public override bool StampaRigheFisse(String[] messaggio)
        {
            String riga;
            String[] parametri;

            bool result = true;
            if (!String.IsNullOrEmpty(mStampaRigheFisse))
            {
                for (int i = 0; i < messaggio.Length; i++)
                {
                    // Stops once the index passes 2, so at most three lines go out. Given five
                    // lines, only the first three are printed.
                    if (i > 2)
                        break;
                    riga = messaggio[i];

                    riga = GetStringaFormattata(riga);
                    parametri = new string[] { riga };
                    result = EseguiComandi(mStampaRigheFisse, parametri);
                }
            }
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Sends nothing, sets ErrComandoNonDisponibile and returns false.
        /// </summary>
        public override bool StampaRigheCortesia(String[] messaggio)
        {
            Errore = GetRisorsa("ErrComandoNonDisponibile");
            return false;
        }

        /// <summary>
        /// Sends nothing, returns true and leaves mStatoScontrino unchanged.
        /// </summary>
        public override bool ChiudiScontrino(bool isTaglioCarta)
        {
            return true;
        }

        public override bool RistampaScontrino()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// With the default template this sends "KZ021T1" verbatim.
        /// </summary>
        public override bool ChiusuraGiornaliera()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mChiusuraGiornaliera))
                result = EseguiComandi(mChiusuraGiornaliera, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        public override bool AperturaCassetto()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mAperturaCassetto))
                result = EseguiComandi(mAperturaCassetto, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Has no built-in default, so it works only when the XML supplies AzzeraReparti.
        /// </summary>
        public override bool AzzeraReparti()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mAzzeraReparti))
                result = EseguiComandi(mAzzeraReparti, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// With the default template this sends "KX1T1" with no parameters.
        /// </summary>
        public override bool StampaLetturaReparti()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mStampaLetturaReparti))
                result = EseguiComandi(mStampaLetturaReparti, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// The message passes through GetStringaFormattata and is the only format parameter.
        /// </summary>
        public override bool VisualizzaMessaggioDisplay(String messaggio)
        {
            String[] pDisplay;
            bool result = true;
            if (!String.IsNullOrEmpty(mVisualizzaMessaggioDisplay))
            {                
                pDisplay = new string[1] { GetStringaFormattata(messaggio) };
                result = EseguiComandi(mVisualizzaMessaggioDisplay, pDisplay);
            }
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Has no built-in default, so it works only with an XML template.
        /// </summary>
        public override bool StampaTotRepartiGiornaliero()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mStampaTotRepartiGiornaliero))
                result = EseguiComandi(mStampaTotRepartiGiornaliero, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Returns false without setting Errore, unlike the other operations that report a missing
        /// command.
        /// </summary>
        public override bool StampaGiornaleFiscale()
        {
            return false;
        }

        /// <summary>
        /// Withdrawal amounts use the nine-digit hundredths format, and a negative amount keeps its
        /// minus sign: -5 gives "-000000500".
        /// </summary>
        public override bool PrelievoCassa(decimal importo)
        {
            bool result = true;
            String strImporto = (importo * 100).ToString("000000000");
            if (!String.IsNullOrEmpty(mPrelievoCassa))
                result = EseguiComandi(mPrelievoCassa, new String[] { strImporto });
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Uses the same encoding and three-command shape as PrelievoCassa.
        /// </summary>
        public override bool Deposito(decimal importo)
        {
            bool result = true;
            String strImporto = (importo * 100).ToString("000000000");
            if (!String.IsNullOrEmpty(mDeposito))
                result = EseguiComandi(mDeposito, new String[] { strImporto });
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        public override bool StampaChiusuraGiornaliera(DateTime data)
        {
            Errore = GetRisorsa("ErrComandoNonDisponibile");
            return false;
        }

        /// <summary>
        /// With the default template this sends "KX0T1" with no parameters.
        /// </summary>
        public override bool StampaLetturaGiornaliera()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mStampaLetturaGiornaliera))
                result = EseguiComandi(mStampaLetturaGiornaliera, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Has no built-in default, so it sends nothing unless the XML supplies StampaIntestazione.
        /// </summary>
        public override bool StampaIntestazione()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mStampaIntestazione))
                result = EseguiComandi(mStampaIntestazione, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Has no built-in default, so it works only when the XML supplies StampaData.
        /// </summary>
        public override bool StampaData()
        {
            bool result = true;
            if (!String.IsNullOrEmpty(mStampaData))
                result = EseguiComandi(mStampaData, null);
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }

        public override bool StampaScontrino(int numeroScontrino)
        {
            Errore = GetRisorsa("ErrComandoNonDisponibile");
            return false;
        }

        /// <summary>
        /// The amount becomes {0} in nine-digit hundredths and the department becomes {1}.
        /// </summary>
        public override bool Reso(string descrizione, int reparto, decimal importo)
        {
            bool result = true;
            String strImporto;           
            decimal valore;

            valore = importo * 100;
            strImporto = valore.ToString("000000000");            
            if (!String.IsNullOrEmpty(mReso))
                result = EseguiComandi(mReso, new String[] { strImporto, reparto.ToString() });
            else
            {
                Errore = GetRisorsa("ErrComandoNonDisponibile");
                result = false;
            }
            return result;
        }
        #endregion

        #region Proprietà

        /// <summary>
        /// The getter sends the GetOperatore template when present but does not parse the reply, so
        /// it returns -1 in every case. The setter cannot return a result, so a failure is visible
        /// only in Errore.
        /// </summary>
        public override int Operatore
        {
            get
            {
                if (!String.IsNullOrEmpty(mGetOperatore))
                    EseguiComandi(mGetOperatore, null);
                return -1;
            }
            set
            {
                if (!String.IsNullOrEmpty(mSetOperatore))
                    EseguiComandi(mSetOperatore, new String[] { value.ToString() });
                else
                    Errore = GetRisorsa("ErrComandoNonDisponibile");
            }
        }

        /// <summary>
        /// Changing this at run time changes the description width that StampaRigaArticolo uses on
        /// its next call.
        /// </summary>
        public override int NumeroColonne
        {
            get { return mNumeroColonne; }
            set { mNumeroColonne = value; }
        }

        /// <summary>
        /// Taken from NumeroColonneDisplay in the XML, or 10.
        /// </summary>
        public override int GetNumeroColonneDisplay()
        {
            return mNumeroColonneDisplay;
        }

        public override int NumMaxRigheFisse
        {
            get { return mNumMaxRigheFisse; }
        }
        #endregion

        #region Funzioni non gestite
        /// <summary>
        /// Reads the local machine clock, not the device's.
        /// </summary>
        public override DateTime DataCorrente
        {
            get
            {
                return DateTime.Now;
            }
            set
            {
                throw new Exception("The method or operation is not implemented.");
            }
        }

        public override bool StampaLogo(int num)
        {
            Errore = GetRisorsa("ErrComandoNonDisponibile");
            return false;
        }

        public override bool SetIntestazione(String[] valore)
        {
            Errore = GetRisorsa("ErrComandoNonDisponibile");
            return false;
        }


        public override bool IsStampeNonFiscaliAbilitate
        {
            get
            {
                return mIsStampeNonFiscaliAbilitate;
            }
        }

        public override bool IsSupportaEthernet
        {
            get { return false; }
        }

        /// <summary>
        /// True exactly when a suspended-payment template is configured, which is not the case with
        /// the built-in defaults.
        /// </summary>
        public override bool IsScontriniSospesiAbilitati
        {
            get 
            {
                return (!String.IsNullOrEmpty(mStampaPagamentoSospeso));
            }
        }

        public override bool IsGestisceFattureSuFiscale
        {
            get
            {
                return mIsFatturaSuFiscaleAbilitata;
            }
        }

        public override bool IsDupliceCopiaFatturaAutomatica
        {
            get
            {
                return true;
            }
        }



        /// <summary>
        /// Returns false without sending anything or setting Errore.
        /// </summary>
        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            return false;
        }

        /// <summary>
        /// Both StampaDGFE overloads throw NotImplementedException with a localized message naming
        /// the method.
        /// </summary>
        public override bool StampaDGFE(System.DateTime data, int daNumero, int aNumero)
        {
            throw new NotImplementedException(String.Format(GetRisorsa("ComandoNonGestitoParametro"), "StampaDGFE"));
        }

        public override bool StampaDGFE(System.DateTime daData, System.DateTime aData)
        {
            throw new NotImplementedException(String.Format(GetRisorsa("ComandoNonGestitoParametro"), "StampaDGFE"));
        }
        #endregion

        #region Attributi Protected Private
        /// <summary>
        /// Converts the text and delegates to the array overload.
        /// </summary>
        private char[] CreaBuffer(String messaggio)
        {
            return CreaBuffer(messaggio.ToCharArray());
        }

        /// <summary>
        /// Copies the command and adds a carriage return at the end: "KXST" becomes the five
        /// characters K, X, S, T and '\r'.
        /// </summary>
        private char[] CreaBuffer(char[] messaggio)
        {
            char[] buffer = new char[messaggio.Length + 1];
            messaggio.CopyTo(buffer, 0);
            buffer[buffer.Length - 1] = '\r';
            return buffer;
        }

        /// <summary>
        /// The signal is raised after the base handler returns, and it releases a SendToSerial that
        /// is waiting for a reply.
        /// </summary>
        protected override void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            base.OnSerialDataReceived(sender, e);
            sem.Set();
        }

        /// <summary>
        /// Any send through this override waits for a reply.
        /// </summary>
        protected override bool SendToSerial(char[] array)
        {
            return SendToSerial(array, true);
            
        }
        protected bool SendToSerial(char[] array, bool isAttendiRisposta)
        {
            // Clears a signal left by earlier data, so only data arriving after this reset
            // releases the wait below.
            sem.Reset();
            base.SendToSerial(array);

            // Waits at most 10000 ms, and when no data event arrives Errore gets
            // ErrTimeoutSeriale. With isAttendiRisposta false the method returns true as soon as
            // the base send returns.
            if (isAttendiRisposta && !sem.WaitOne(10000, true))
            {
                //Eccezione 
                Errore = GetRisorsa("ErrTimeoutSeriale");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Every caller in this class passes true, so each read follows a 50 ms pause after the
        /// data event.
        /// </summary>
        private char[] LeggiSeriale(bool timeout)
        {
            if (timeout)
                System.Threading.Thread.Sleep(50);
            char[] buffer;
            // The characters 0x04 and 0x0D are handed to ReadFromSerial as the terminator set.
            char[] stringaTerminazione = new char[2] { (char)0x04, (char)0x0D };
            buffer = ReadFromSerial(stringaTerminazione);
            return buffer;
        }

        /// <summary>
        /// Scans a reply for a device error. A reply containing "DE" followed by a code of one or
        /// two letters or digits, such as "...DE12...", gives the code "E12". That code is looked up with
        /// GetErroreStampanteFromCodice, stored in Errore, and the command counts as failed. A null
        /// buffer, or a reply without "DE", counts as success.
        /// </summary>
        private bool GestioneBufferRicevuto(char[] bufferRicevuto)
        {
            bool result = true;
            if (bufferRicevuto != null)
            {
                String risposta = new String(bufferRicevuto);
                // Only the first "DE" in the reply is examined.
                if (risposta.IndexOf("DE") >= 0)
                {
                    // Starts one character after the 'D', so the code keeps its leading 'E' and
                    // takes up to two following letters or digits.
                    int inizio = risposta.IndexOf("DE") + 1;
                    int fine = inizio + 1;
                    while (fine < risposta.Length && fine < inizio + 3 && char.IsLetterOrDigit(risposta[fine]))
                        fine++;
                    // For a reply of "DE7" followed by '\r', the scan takes '7' and stops at the
                    // carriage return, giving "E7". For "DE5A" it takes both characters and gives
                    // "E5A", which GetErroreStampanteFromCodice maps to the generic message.
                    string strErrore = risposta.Substring(inizio, fine - inizio);

                    // A code after the 'E' marks the reply as an error. A bare "DE" leaves the
                    // result true.
                    if (strErrore.Length > 1)
                    {
                        Errore = GetErroreStampanteFromCodice(strErrore);
                        result = false;
                    }
                }
            }
            return result;
        }
        #endregion

        #region Metodi di Stato

        /// <summary>
        /// Polls with "KXCL". An error code in the reply, or no reply, yields Errore; otherwise the
        /// result is OnLine.
        /// </summary>
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            Enumerazioni.StatoStampante result = Enumerazioni.StatoStampante.OnLine;
            String lComandoCorrente = "KXCL";
            char[] buf = CreaBuffer(lComandoCorrente);
            if (SendToSerial(buf))
            {
                // The reply goes through the same error scan as EseguiComandoGenerico. A timed-out
                // send leaves the timeout message in Errore.
                char[] buffer = LeggiSeriale(true);
                if(!GestioneBufferRicevuto(buffer))
                    result = Enumerazioni.StatoStampante.Errore;
            }
            else
                result = Enumerazioni.StatoStampante.Errore;
            return result;
        }

        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            return mStatoScontrino;
        }

        /// <summary>
        /// The receipt number is not read from the device; the result is always -1.
        /// </summary>
        public override int GetNumeroScontrino()
        {
            return -1;
        }

        #endregion

        #region IgestoriStatoStampante Members


        public override bool IsComunicazioneBidirezionale()
        {
            return true;
        }

        #endregion

        /// <summary>
        /// Maps a code produced by GestioneBufferRicevuto to a localized message. Several codes
        /// share one resource: "E10", "E11" and "E12" all give SWDErroreE10-11-12. Any code not
        /// listed, such as "E13", gives SWDErroreGenerico rather than an empty string.
        /// </summary>
        public String GetErroreStampanteFromCodice(String codErrore)
        {
            String result = String.Empty;
            switch (codErrore)
            {
                case "E1":
                    result = GetRisorsa("SWDErroreE1");
                    break;
                case "E2":
                    result = GetRisorsa("SWDErroreE2");
                    break;
                case "E3":
                    result = GetRisorsa("SWDErroreE3");
                    break;
                case "E4":
                    result = GetRisorsa("SWDErroreE4");
                    break;
                case "E5":
                    result = GetRisorsa("SWDErroreE5");
                    break;
                case "E6":
                    result = GetRisorsa("SWDErroreE6");
                    break;
                case "E7":
                    result = GetRisorsa("SWDErroreE7");
                    break;
                case "E8":
                    result = GetRisorsa("SWDErroreE8");
                    break;
                case "E9":
                    result = GetRisorsa("SWDErroreE9");
                    break;
                case "E10":
                case "E11":
                case "E12":
                    result = GetRisorsa("SWDErroreE10-11-12");
                    break;
                case "E15":
                case "E75":
                    result = GetRisorsa("SWDErroreE15-75");
                    break;
                case "E18":
                    result = GetRisorsa("SWDErroreE18");
                    break;
                case "E20":
                    result = GetRisorsa("SWDErroreE20");
                    break;
                case "E21":
                    result = GetRisorsa("SWDErroreE21");
                    break;
                case "E23":
                    result = GetRisorsa("SWDErroreE23");
                    break;
                case "E27":
                    result = GetRisorsa("SWDErroreE27");
                    break;
                case "E40":
                    result = GetRisorsa("SWDErroreE40");
                    break;
                case "E44":
                    result = GetRisorsa("SWDErroreE44");
                    break;
                case "E50":
                    result = GetRisorsa("SWDErroreE50");
                    break;
                case "E51":
                    result = GetRisorsa("SWDErroreE51");
                    break;
                case "E52":
                    result = GetRisorsa("SWDErroreE52");
                    break;
                case "E53":
                    result = GetRisorsa("SWDErroreE53");
                    break;
                case "E54":
                    result = GetRisorsa("SWDErroreE54");
                    break;
                case "E55":
                case "E56":
                    result = GetRisorsa("SWDErroreE55-56");
                    break;
                case "E57":
                    result = GetRisorsa("SWDErroreE57");
                    break;
                case "E59":
                    result = GetRisorsa("SWDErroreE59");
                    break;
                case "E66":
                    result = GetRisorsa("SWDErroreE66");
                    break;
                case "E69":
                    result = GetRisorsa("SWDErroreE69");
                    break;
                case "E79":
                    result = GetRisorsa("SWDErroreE79");
                    break;
                case "E84":
                    result = GetRisorsa("SWDErroreE84");
                    break;
                case "E90":
                case "E91":
                case "E92":
                case "E93":
                    result = GetRisorsa("SWDErroreE90-91-92-93");
                    break;
                case "E94":
                    result = GetRisorsa("SWDErroreE94");
                    break;
                case "E95":
                    result = GetRisorsa("SWDErroreE95");
                    break;
                case "E96":
                    result = GetRisorsa("SWDErroreE96");
                    break;
                case "E97":
                    result = GetRisorsa("SWDErroreE97");
                    break;
                case "E98":
                    result = GetRisorsa("SWDErroreE98");
                    break;
                case "EFC":
                    result = GetRisorsa("SWDErroreEFC");
                    break;
                default:
                    result = GetRisorsa("SWDErroreGenerico");
                    break;
            }
            return result;
        }

        #region Metodi Protetti e Provati

        /// <summary>
        /// Runs the base formatting first, then removes every '.', then uppercases with the current
        /// culture when mTestoSoloMaiuscole is set. For text the base step leaves alone, "Art. 1.5"
        /// becomes "Art 15", or "ART 15" in uppercase mode.
        /// </summary>
        protected override string GetStringaFormattata(string stringa)
        {
            stringa = base.GetStringaFormattata(stringa);
            stringa = stringa.Replace(".", "");
            if (mTestoSoloMaiuscole)
                return stringa.ToUpper();
            return stringa;
        }

        #endregion
    }
}
