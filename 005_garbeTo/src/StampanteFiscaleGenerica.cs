/*
 * Turns the base class's generic fiscal-printer calls into text commands that are written to a
 * file for another program to send to the printer. The command templates are read once from an XML
 * configuration that is checked against a schema. Each operation fills its template with formatted
 * amounts and texts and appends the result to a StringBuilder through EseguiComandi. EseguiComandi
 * splits a template on the instruction separator and fills the pieces with values ordered by the
 * {n} attributes of the XML Valore element. Stampa writes the buffer to the output path, can wait
 * for an earlier file to be consumed, can launch an external program on the file, and can poll a
 * result file. With grouping on, the buffer lives from InizioComunicazione to FineComunicazione
 * and is written once; otherwise each receipt start resets it, and each receipt end or standalone
 * operation writes it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Xml;
using System.IO;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using System.Xml.Schema;
using System.Reflection;

namespace garbeTo
{
  /// <summary>
  /// Each fiscal operation either appends to mStringaFiscale and returns true, or sets Errore and
  /// returns false when its template is empty and mIgnoraComandoNonDefinito is false. Flags for an
  /// open invoice and an open non-fiscal receipt decide which template is used and which calls are
  /// refused.
  /// </summary>
  public class StampanteFiscaleGenerica : GestoreStampantiFiscali
  {
    #region Attributi

    /// <summary>
    /// When true, an operation whose template is empty does nothing and still returns true, instead
    /// of setting Errore and returning false.
    /// </summary>
    private bool mIgnoraComandoNonDefinito;

    //Modello
    private string mInizioStampaFiscale;
    private string mFineStampaFiscale;
    private string mTagliaCarta;

    //ModelloNonFiscali
    private string mVisualizzaMessaggioDisplay;
    private string mStampaTotRepartiGiornaliero;
    private string mStampaGiornaleFiscale;
    private string mPrelievoCassa;
    private string mDeposito;
    private string mInizioPraticaDiReso;
    private string mFinePraticaDiReso;

    //ModelloFisc
    private string mStampaChiusuraGiornaliera;
    private string mStampaIntestazione;
    private string mStampaData;

    /// <summary>
    /// Read from the XML and exposed as IsGestisceFattureSuFiscale; nothing in this class checks it
    /// before the invoice methods run.
    /// </summary>
    private bool mIsFatturaSuFiscaleAbilitata;
    private bool mIsDupliceCopiaFatturaAutomatica;

    private string mSetOperatore;

    /// <summary>
    /// Passed to GetFormatoImportoFiscale. When false, the decimal separator is stripped, so 12.50
    /// is sent as "1250"; when true, the separator is kept and adjusted to mSeparatoreDecimali.
    /// </summary>
    private bool mVirgolaImporti;

    /// <summary>
    /// When true, GetStringaFormattata doubles every apostrophe, so "L'ACQUA" becomes "L''ACQUA".
    /// The truncation in the two-argument GetStringaFormattata avoids splitting such a pair.
    /// </summary>
    private bool mEscapeApostrofi;

    private bool mIsContenutoTestualeFattura;

    /// <summary>
    /// InizioFattura and InizioFatturaAnonima set this, and FineFattura clears it when its template
    /// exists. InizioStampaFiscale and InizioStampaNonFiscale also reset it. It selects the invoice
    /// string template and the zero-price flag used for invoices.
    /// </summary>
    private bool mIsFatturaInCorso;

    /// <summary>
    /// When the flag that applies is true, sales, department lines and returns with a zero amount
    /// are printed as a plain text line built by GetRigaDescrizioneImportoZero instead of as a
    /// fiscal sale.
    /// </summary>
    private bool mStampaVenditeImportoZeroComeTesto;
    private bool mStampaVenditeImportoZeroComeTestoFattura;

    /// <summary>
    /// Decides what Stampa does when the previous output file is still there after every retry:
    /// overwrite it when true, throw ErrFileEsistente when false.
    /// </summary>
    private bool mIsSovrascriviFile;

    /// <summary>
    /// Applied last but one in GetStringaFormattata: text is upper-cased after apostrophe escaping
    /// and before disallowed characters are replaced.
    /// </summary>
    private bool mTestoSoloMaiuscole;

    /// <summary>
    /// Grouping mode. The buffer is created by InizioComunicazione and written only by
    /// FineComunicazione, so the start and end methods of single receipts neither reset it nor
    /// write it. Standalone operations such as ChiusuraGiornaliera still call Stampa directly.
    /// </summary>
    private bool mRaggruppaStampe;

    /// <summary>
    /// Kept after loading because GetParametriOrdinati and GetValoreParametro read the attributes
    /// of the Valore elements each time a command is built. It stays null when the constructor gets
    /// no XML.
    /// </summary>
    private XmlDocument doc;
    /// <summary>
    /// Accumulates every command line, each ending in CRLF. It is null until a start method,
    /// InizioComunicazione in grouping mode, or the first EseguiComandi creates it. Stampa does
    /// nothing while it is null.
    /// </summary>
    private StringBuilder mStringaFiscale;
    /// <summary>
    /// True between InizioStampaNonFiscale and FineStampaNonFiscale. While it is set, fiscal
    /// operations such as sales, subtotal, modifiers, voids and payments refuse with
    /// ErrComandoScNonFiscInCorso, and StampaStringa skips the receipt-specific template.
    /// </summary>
    private bool isScontrinoNonFiscale;

    /// <summary>
    /// Abilita o disabilita la stampa della fattura attraverso comandi che utilizzano una stringa di testo esadecimale il cui contenuto è presente nel file XML
    /// </summary>
    public bool IsContenutoTestualeFattura
    {
      get { return mIsContenutoTestualeFattura; }
      set { mIsContenutoTestualeFattura = value; }
    }

     //Standard value
    private string mFormatoImporti = "##0.00";
    /// <summary>
    /// These starting templates apply only when no XML is given. CaricaXML replaces every one of
    /// them with the XML entry, or with an empty string when the entry is missing, and an empty
    /// string disables the command.
    /// </summary>
    private string mAvanzamentoCarta = "\" \"@";
    private string mInizioStampaNonFiscale = "j";
    private string mFineStampaNonFiscale = "J";
    private string mStampaStringa = "\"{0}\"@";
    private string mStampaStringaScontrino = string.Empty; //Se non viene indicato uno specifico comando per la stampa di stringhe da scontrino l'applicativo utilizza il comando  mStampaStringa
    private string mStampaStringaFattura = string.Empty;   //Se non viene indicato uno specifico comando per la stampa di stringhe da fattura l'applicativo utilizza il comando  mStampaStringa
    private string mStampaDescrizioneAggiuntivaArticolo = "\"{0}\"@";
    /// <summary>
    /// The placeholders are filled by rank: value k is the parameter name whose XML attribute holds
    /// the k-th smallest {n}, not a fixed field.
    /// </summary>
    private string mStampaRigaArticolo = "\"{0}\"{1}*{2}H{3}R";
    private string mStampaRigaArticoloUnitario = "";
    private string mStampaRigaReparto = "{0}*{1}H{2}R";
    private string mStampaSubtotale = "=";
    private string mScontoPercentualeRiga = "{0}*1M";
    private string mScontoPercentualeSubtotale = "{0}*2M";
    private string mScontoValoreRiga = "{0}H3M";
    private string mScontoValoreSubtotale = "{0}H4M";
    private string mMaggiorazionePercentualeRiga = "{0}*5M";
    private string mMaggiorazionePercentualeSubtotale = "{0}*6M";
    private string mMaggiorazioneValoreRiga = "{0}H7M";
    private string mMaggiorazioneValoreSubtotale = "{0}H8M";
    private string mAnnullaScontrino = "K";
    private string mStornaRigaArticolo = "0M\"{0}\"{1}*{2}H{3}R";
    private string mStampaPagamentoContanti = "{0}H1T";
    private string mStampaPagamentoAssegno = "{0}H2T";
    private string mStampaPagamentoCC = "{0}H3T";
    private string mStampaPagamentoBuonoPasto = "{0}H5T";
    private string mStampaPagamentoBancomat = "{0}H4T";
    private string mStampaPagamentoSospeso = "{0}H6T";
    private string mStampaBarCodeEan8 = string.Empty;
    private string mStampaBarCodeEan13 = string.Empty;
    private string mStampaBarCode39 = string.Empty;
    private string mStampaRigheFisse = "\"{0}\"@";
    private string mChiusuraGiornaliera = "1F";
    private string mAperturaCassetto = "a";
    private string mAzzeraReparti = "2F";
    private string mStampaLetturaReparti = "2f";
    private string mReso = "9M{0}H{1}R";
    private string mStampaLetturaGiornaliera = "1f";
    private bool mIsStampeNonFiscaliAbilitate = true;
    private string mStampaCodiceFiscale = "\"{0}\"@;39F";
    private string mStampaPartitaIva = "\"{0}\"@;39F";
    private string mInizioFattura = string.Empty;
    private string mInizioFatturaAnonima = string.Empty;
    private string mSetNumeroFattura = string.Empty;
    private string mStampaDatiClienteFattura = string.Empty;
    private string mStampaDatiClienteFatturaAnonima = string.Empty;
    private string mFineFattura = string.Empty;
    private string mStampaDGFEPerData = string.Empty;
    private string mStampaDGFEPerScontrino = string.Empty;
    /// <summary>
    /// Stays -1 without XML; once XML is loaded a missing entry gives 2.
    /// </summary>
    private int mNumMaxRigheFisse = -1;
    /// <summary>
    /// Each character listed here is replaced by a space as the last step of GetStringaFormattata.
    /// </summary>
    private string mCaratteriNonAmmessi = string.Empty;
    /// <summary>
    /// Each character listed here is added to the base class's ListCharAmmessi before the base
    /// formatting runs, so it is accepted by that formatting.
    /// </summary>
    private string mCaratteriAmmessi = string.Empty;
    /// <summary>
    /// Milliseconds Stampa sleeps before each check for whether the previous output file has been
    /// consumed.
    /// </summary>
    private int mTimeoutAttesa = 500;
    /// <summary>
    /// How many times Stampa checks for the previous output file. With 1 and 500 ms, it waits once
    /// for half a second before giving up.
    /// </summary>
    private int mNumeroTentativi = 1;
    private int mNumeroColonne = 24;
    private int mNumeroColonneDisplay = 16;
    /// <summary>
    /// Splits one template into several instructions. Each piece becomes its own CRLF-terminated
    /// line, and empty pieces are dropped.
    /// </summary>
    private string mSeparatoreIstruzioni = ";";
    /// <summary>
    /// The decimal separator the printer expects. GetFormatoImportoFiscale compares it with the
    /// current culture's separator and swaps "." and "," when they differ.
    /// </summary>
    private string mSeparatoreDecimali = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

    #endregion

    #region Costruttori

    /// <summary>
    /// path is where the command file is written. pathApplicazioneDaAvviare, when not empty, is the
    /// executable or batch file to run on that file. Without xmlDocument the field initializers
    /// stay in effect and doc stays null.
    /// </summary>
    public StampanteFiscaleGenerica(EnumLingua lingua,
                                    string path,
                                    string pathApplicazioneDaAvviare,
                                    string xmlDocument,
                                    bool raggruppaStampe)
      : base(false,lingua)
    {
      mPathOutput = path;
      mPathApplicazioneDaAvviare = pathApplicazioneDaAvviare;
      mRaggruppaStampe = raggruppaStampe;

      // An empty or null XML skips loading completely. Methods that look up parameter attributes
      // (GetParametriOrdinati, GetValoreParametro) then have no document to read.
      if (!string.IsNullOrEmpty(xmlDocument))
        CaricaXML(xmlDocument);
    }

    #endregion

    #region Gestione Xml

    /// <summary>
    /// Only schema errors stop the load, with the ErrXmlProtocollo message; warnings are ignored.
    /// </summary>
    protected virtual void PostValidazioneXml(object sender, ValidationEventArgs e)
    {
      if (e.Severity == XmlSeverityType.Error)
        throw new Exception(String.Format(GetRisorsa("ErrXmlProtocollo"),e.Message));
    }

    /// <summary>
    /// Loads the XML, picks the embedded schema that matches the root element name and its versione
    /// attribute, and validates against it. It then copies every Modello/&lt;Command&gt;/Valore
    /// entry into its field, and an absent entry becomes empty or a fixed fallback.
    /// </summary>
    private void CaricaXML(string xml)
    {
      doc = new XmlDocument();
      // With no resolver, loading does not fetch any external DTD or entity the document refers
      // to.
      doc.XmlResolver = null;
      doc.LoadXml(xml);

      XmlNode nodo;

      Stream st = null;
      Assembly asm = Assembly.GetAssembly(GetType());

      // The root element is expected right after the first node, normally the XML declaration. A
      // root named XonXoff maps to versions 1.1–1.3 or to the unversioned schema, Sweda maps to
      // 1.1–1.2 or the unversioned one, and any other root is matched only by versione 1.0–1.3.
      if (doc.FirstChild.NextSibling.Name == "XonXoff")
      {
        if (doc.FirstChild.NextSibling.Attributes["versione"] != null)
        {
          if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.1")
            st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff11.xsd");
          else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.2")
            st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff12.xsd");
          else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.3")
            st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff13.xsd");
        }
        else
          st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLXonXoff.xsd");
      }
      else if (doc.FirstChild.NextSibling.Name == "Sweda")
      {
        if (doc.FirstChild.NextSibling.Attributes["versione"] != null)
        {
          if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.1")
            st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLSwedaSimulazioneTastiera11.xsd");
          else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.2")
            st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLSwedaSimulazioneTastiera12.xsd");
        }
        else
          st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLSwedaSimulazioneTastiera.xsd");
      }
      else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.0")
        st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLFiscaleGenerica10.xsd");
      else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.1")
        st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLFiscaleGenerica11.xsd");
      else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.2")
        st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLFiscaleGenerica12.xsd");
      else if (doc.FirstChild.NextSibling.Attributes["versione"].Value == "1.3")
        st = asm.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLFiscaleGenerica13.xsd");

      // Validation runs before any value is read, so a document that breaks the schema stops the
      // load with an exception before any field changes.
      ValidationEventHandler eventHandler = new ValidationEventHandler(PostValidazioneXml);
      XmlSchema schema = XmlSchema.Read(st, null);
      doc.Schemas.Add(schema);
      doc.Validate(eventHandler);

      //Modello
      nodo = doc.DocumentElement.SelectSingleNode("Modello/InizioStampaFiscale");
      // Template text is taken with InnerXml, so the exact markup inside Valore is kept;
      // characters such as & stay in their escaped form. The invoice and journal entries further
      // down use InnerText instead.
      if (nodo != null)
        mInizioStampaFiscale = nodo["Valore"].InnerXml;
      else
        mInizioStampaFiscale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/FineStampaFiscale");
      if (nodo != null)
        mFineStampaFiscale = nodo["Valore"].InnerXml;
       else
        mFineStampaFiscale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/TagliaCarta");
      if (nodo != null)
        mTagliaCarta = nodo["Valore"].InnerXml;
       else
        mTagliaCarta = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/InizioStampaNonFiscale");
      if (nodo != null)
        mInizioStampaNonFiscale = nodo["Valore"].InnerXml;
      else
        mInizioStampaNonFiscale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/FineStampaNonFiscale");
      if (nodo != null)
        mFineStampaNonFiscale = nodo["Valore"].InnerXml;
      else
        mFineStampaNonFiscale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaStringa");
      if (nodo != null)
        mStampaStringa = nodo["Valore"].InnerXml;
      else
        mStampaStringa = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaStringaScontrino");
      if (nodo != null)
        mStampaStringaScontrino = nodo["Valore"].InnerXml;
      else
        mStampaStringaScontrino = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaStringaFattura");
      if (nodo != null)
        mStampaStringaFattura = nodo["Valore"].InnerXml;
      else
        mStampaStringaFattura = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaDescrizioneAggiuntivaArticolo");
      if (nodo != null)
        mStampaDescrizioneAggiuntivaArticolo = nodo["Valore"].InnerXml;
      else
        mStampaDescrizioneAggiuntivaArticolo = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/AvanzamentoCarta");
      if (nodo != null)
        mAvanzamentoCarta = nodo["Valore"].InnerXml;
      else
        mAvanzamentoCarta = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaRigaArticolo");
      if (nodo != null)
        mStampaRigaArticolo = nodo["Valore"].InnerXml;
       else
        mStampaRigaArticolo = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaRigaArticoloUnitario");
      if (nodo != null)
        mStampaRigaArticoloUnitario = nodo["Valore"].InnerXml;
      else
        mStampaRigaArticoloUnitario = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaRigaReparto");
      if (nodo != null)
        mStampaRigaReparto = nodo["Valore"].InnerXml;
      else
        mStampaRigaReparto = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaSubtotale");
      if (nodo != null)
        mStampaSubtotale = nodo["Valore"].InnerXml;
      else
        mStampaSubtotale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeRiga");
      if (nodo != null)
        mScontoPercentualeRiga = nodo["Valore"].InnerXml;
      else
        mScontoPercentualeRiga = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeSubtotale");
      if (nodo != null)
        mScontoPercentualeSubtotale = nodo["Valore"].InnerXml;
      else
        mScontoPercentualeSubtotale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/ScontoValoreRiga");
      if (nodo != null)
        mScontoValoreRiga = nodo["Valore"].InnerXml;
      else
        mScontoValoreRiga = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/ScontoValoreSubtotale");
      if (nodo != null)
        mScontoValoreSubtotale = nodo["Valore"].InnerXml;
      else
        mScontoValoreSubtotale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeRiga");
      if (nodo != null)
        mMaggiorazionePercentualeRiga = nodo["Valore"].InnerXml;
      else
        mMaggiorazionePercentualeRiga = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeSubtotale");
      if (nodo != null)
        mMaggiorazionePercentualeSubtotale = nodo["Valore"].InnerXml;
      else
        mMaggiorazionePercentualeSubtotale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreRiga");
      if (nodo != null)
        mMaggiorazioneValoreRiga = nodo["Valore"].InnerXml;
      else
        mMaggiorazioneValoreRiga = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreSubtotale");
      if (nodo != null)
        mMaggiorazioneValoreSubtotale = nodo["Valore"].InnerXml;
      else
        mMaggiorazioneValoreSubtotale = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/AnnullaScontrino");
      if (nodo != null)
        mAnnullaScontrino = nodo["Valore"].InnerXml;
      else
        mAnnullaScontrino = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StornaRigaArticolo");
      if (nodo != null)
        mStornaRigaArticolo = nodo["Valore"].InnerXml;
      else
        mStornaRigaArticolo = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoContanti");
      if (nodo != null)
        mStampaPagamentoContanti = nodo["Valore"].InnerXml;
      else
        mStampaPagamentoContanti = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoAssegno");
      if (nodo != null)
        mStampaPagamentoAssegno = nodo["Valore"].InnerXml;
       else
        mStampaPagamentoAssegno = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoCC");
      if (nodo != null)
        mStampaPagamentoCC = nodo["Valore"].InnerXml;
      else
        mStampaPagamentoCC = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBuonoPasto");
      if (nodo != null)
        mStampaPagamentoBuonoPasto = nodo["Valore"].InnerXml;
       else
        mStampaPagamentoBuonoPasto = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBancomat");
      if (nodo != null)
        mStampaPagamentoBancomat = nodo["Valore"].InnerXml;
      else
        mStampaPagamentoBancomat = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoSospeso");
      if (nodo != null)
        mStampaPagamentoSospeso = nodo["Valore"].InnerXml;
      else
        mStampaPagamentoSospeso = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaRigheFisse");
      if (nodo != null)
        mStampaRigheFisse = nodo["Valore"].InnerXml;
      else
        mStampaRigheFisse = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/ChiusuraGiornaliera");
      if (nodo != null)
        mChiusuraGiornaliera = nodo["Valore"].InnerXml;
       else
        mChiusuraGiornaliera = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/AperturaCassetto");
      if (nodo != null)
        mAperturaCassetto = nodo["Valore"].InnerXml;
      else
        mAperturaCassetto = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/AzzeraReparti");
      if (nodo != null)
        mAzzeraReparti = nodo["Valore"].InnerXml;
      else
        mAzzeraReparti = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaLetturaReparti");
      if (nodo != null)
        mStampaLetturaReparti = nodo["Valore"].InnerXml;
      else
        mStampaLetturaReparti = string.Empty;

      //ModelloNonFiscali
      nodo = doc.DocumentElement.SelectSingleNode("Modello/VisualizzaMessaggioDisplay");
      if (nodo != null)
        mVisualizzaMessaggioDisplay = nodo["Valore"].InnerXml;
      else
        mVisualizzaMessaggioDisplay = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaTotRepartiGiornaliero");
      if (nodo != null)
        mStampaTotRepartiGiornaliero = nodo["Valore"].InnerXml;
      else
        mStampaTotRepartiGiornaliero = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/PrelievoCassa");
      if (nodo != null)
        mPrelievoCassa = nodo["Valore"].InnerXml;
      else
        mPrelievoCassa = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/Deposito");
      if (nodo != null)
        mDeposito = nodo["Valore"].InnerXml;
      else
        mDeposito = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/InizioPraticaDiReso");
      if (nodo != null)
        mInizioPraticaDiReso = nodo["Valore"].InnerXml;
      else
        mInizioPraticaDiReso = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/FinePraticaDiReso");
      if (nodo != null)
        mFinePraticaDiReso = nodo["Valore"].InnerXml;
      else
        mFinePraticaDiReso = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/Reso");
      if (nodo != null)
        mReso = nodo["Valore"].InnerXml;
      else
        mReso = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaLetturaGiornaliera");
      if (nodo != null)
        mStampaLetturaGiornaliera = nodo["Valore"].InnerXml;
      else
        mStampaLetturaGiornaliera = string.Empty;

      //ModelloFisc
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaIntestazione");
      if (nodo != null)
        mStampaIntestazione = nodo["Valore"].InnerXml;
      else
        mStampaIntestazione = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaData");
      if (nodo != null)
        mStampaData = nodo["Valore"].InnerXml;
      else
        mStampaData = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/NumeroColonne");
      // Numeric and boolean entries are converted with Convert. Text that cannot be converted
      // throws, and a missing or empty element falls back to the literal default in the else
      // branch.
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mNumeroColonne = Convert.ToInt32(nodo["Valore"].InnerText);
      else
        mNumeroColonne = 24;

      // Once XML is loaded, a missing entry gives 20 display columns, not the initial 16.
      nodo = doc.DocumentElement.SelectSingleNode("Modello/NumeroColonneDisplay");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mNumeroColonneDisplay = Convert.ToInt32(nodo["Valore"].InnerText);
      else
        mNumeroColonneDisplay = 20;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/TestoSoloMaiuscole");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mTestoSoloMaiuscole = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mTestoSoloMaiuscole = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/IsStampeNonFiscaliAbilitate");
      // Once XML is loaded, non-fiscal printing is off unless the XML enables it, even though the
      // initial value was true.
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mIsStampeNonFiscaliAbilitate = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mIsStampeNonFiscaliAbilitate = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/IsFatturaSuFiscaleAbilitata");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mIsFatturaSuFiscaleAbilitata = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mIsFatturaSuFiscaleAbilitata = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/SetOperatore");
      if (nodo != null)
        mSetOperatore = nodo["Valore"].InnerXml;
      else
        mSetOperatore = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/VirgolaImporti");
      if (nodo != null && !String.IsNullOrEmpty(nodo["Valore"].InnerText))
        mVirgolaImporti = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mVirgolaImporti = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/EscapeApostrofi");
      if (nodo != null && !String.IsNullOrEmpty(nodo["Valore"].InnerText))
        mEscapeApostrofi = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mEscapeApostrofi = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/SeparatoreIstruzioni");
      // The separator is read with InnerText, so an element that is present gives its literal
      // text; only an absent element restores ";".
      if (nodo != null)
        mSeparatoreIstruzioni = nodo["Valore"].InnerText;
      else
        mSeparatoreIstruzioni = ";";

      nodo = doc.DocumentElement.SelectSingleNode("Modello/SeparatoreDecimali");
      // Without this entry the current culture's separator is used, so GetFormatoImportoFiscale
      // leaves the number as formatted.
      if (nodo != null)
        mSeparatoreDecimali = nodo["Valore"].InnerText;
      else
        mSeparatoreDecimali = CultureInfo.CurrentCulture.NumberFormat.NumberDecimalSeparator;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaCodiceFiscale");
      if (nodo != null)
        mStampaCodiceFiscale = nodo["Valore"].InnerXml;
      else
        mStampaCodiceFiscale = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaPartitaIva");
      if (nodo != null)
        mStampaPartitaIva = nodo["Valore"].InnerXml;
      else
        mStampaPartitaIva = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/NumMaxRigheFisse");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mNumMaxRigheFisse = Convert.ToInt32(nodo["Valore"].InnerText);
      else
        mNumMaxRigheFisse = 2;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaBarCodeEan8");
      if (nodo != null)
        mStampaBarCodeEan8 = nodo["Valore"].InnerXml;
      else
        mStampaBarCodeEan8 = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaBarCodeEan13");
      if (nodo != null)
        mStampaBarCodeEan13 = nodo["Valore"].InnerXml;
      else
        mStampaBarCodeEan13 = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaBarCode39");
      if (nodo != null)
        mStampaBarCode39 = nodo["Valore"].InnerXml;
      else
        mStampaBarCode39 = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/CaratteriNonAmmessi");
      if (nodo != null)
        mCaratteriNonAmmessi = nodo["Valore"].InnerXml;
      else
        mCaratteriNonAmmessi = string.Empty;
      nodo = doc.DocumentElement.SelectSingleNode("Modello/CaratteriAmmessi");
      if (nodo != null)
        mCaratteriAmmessi = nodo["Valore"].InnerXml;
      else
        mCaratteriAmmessi = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaVenditeImportoZeroComeTesto");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mStampaVenditeImportoZeroComeTesto = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mStampaVenditeImportoZeroComeTesto = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaVenditeImportoZeroComeTestoFattura");
      // Must be read after StampaVenditeImportoZeroComeTesto, because when this entry is missing
      // the invoice flag copies the receipt flag.
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mStampaVenditeImportoZeroComeTestoFattura = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mStampaVenditeImportoZeroComeTestoFattura = mStampaVenditeImportoZeroComeTesto;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/InizioFattura");
      // Invoice and journal templates are read with InnerText, so escaped characters arrive
      // decoded, and an element with no text counts as absent.
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mInizioFattura = nodo["Valore"].InnerText;
      else
        mInizioFattura = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/InizioFatturaAnonima");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mInizioFatturaAnonima = nodo["Valore"].InnerText;
      else
        mInizioFatturaAnonima = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaDatiClienteFattura");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mStampaDatiClienteFattura = nodo["Valore"].InnerText;
      else
        mStampaDatiClienteFattura = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaDatiClienteFatturaAnonima");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mStampaDatiClienteFatturaAnonima = nodo["Valore"].InnerText;
      else
        mStampaDatiClienteFatturaAnonima = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/FineFattura");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mFineFattura = nodo["Valore"].InnerText;
      else
        mFineFattura = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaDGFEPerData");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mStampaDGFEPerData = nodo["Valore"].InnerText;
      else
        mStampaDGFEPerData = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/StampaDGFEPerScontrino");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mStampaDGFEPerScontrino = nodo["Valore"].InnerText;
      else
        mStampaDGFEPerScontrino = string.Empty;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/IgnoraComandoNonDefinito");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mIgnoraComandoNonDefinito = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mIgnoraComandoNonDefinito = false;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/FormatoImporti");
      // A .NET custom numeric format used by GetFormatoImportoFiscale. With "##0.00", 5 becomes
      // "5.00" in a culture whose separator is ".".
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mFormatoImporti = nodo["Valore"].InnerText;
      else
        mFormatoImporti = "##0.00";

      nodo = doc.DocumentElement.SelectSingleNode("Modello/IsContenutoTestualeFattura");
      if (nodo != null && !string.IsNullOrEmpty(nodo["Valore"].InnerText))
        mIsContenutoTestualeFattura = Convert.ToBoolean(nodo["Valore"].InnerText);
      else
        mIsContenutoTestualeFattura = false;
    }

    #endregion

    #region Getter/Setter

    /// <summary>
    /// Percorso del file XML gestito dalla classe per la stampa su stampante fiscale/cassa
    /// </summary>
    public string PathOutput
    {
      get { return mPathOutput; }
      set { mPathOutput = value; }
    }

    /// <summary>
    /// Tempo di attesa tra un tentativo e l'altro per verificare se il file XML è stato eliminato/processato dal programma che deve leggere il file generato
    /// </summary>
    public int TempoAttesa
    {
      // In milliseconds: Stampa passes it to Thread.Sleep before each check of the output file.
      get { return mTimeoutAttesa; }
      set { mTimeoutAttesa = value; }
    }

    /// <summary>
    /// Numero di tentativi da effettuare per verificare se il file XML è stato eliminato/processato dal programma che deve leggere il file generato
    /// </summary>
    public int NumeroTentativi
    {
      // Setting it to 0 skips the wait: Stampa then writes the file at once and overwrites any
      // earlier file.
      get { return mNumeroTentativi; }
      set { mNumeroTentativi = value; }
    }

    /// <summary>
    /// Abilita o disabilita la possibilità di sovrascrivere il file del comando precedente qualora non sia stato processato
    /// </summary>
    public bool IsSovrascriviFileAlTimeout
    {
      // Only used after all retries in Stampa have found the output file still present.
      get { return mIsSovrascriviFile; }
      set { mIsSovrascriviFile = value; }
    }

    /// <summary>
    /// Full path of the command file that CopiaFilePerStampa writes and that AvviaProgramma passes
    /// to the external program.
    /// </summary>
    private string mPathOutput;
    /// <summary>
    /// May include arguments after the .exe or .bat name. "[NomeFile]" in them marks where the
    /// output path goes.
    /// </summary>
    private string mPathApplicazioneDaAvviare;


    #region File di esito


    /// <summary>
    /// Path del file di esito
    /// </summary>
    public string PathFileEsito { get; set; }

    /// <summary>
    /// Modalità di salvataggio del file di esito
    /// </summary>
    public ModalitaFileEsito FileEsito { get; set; }

    /// <summary>
    /// Timoute entro il quale la classe NET deve controllare per finire la stampa
    /// </summary>
    public int TimeoutCheckFileEsito
    {
      // Compared with a counter that grows by 100 per 100 ms poll in CheckFileEsito. A value of
      // 2000 allows about 20 polls, and the default of 3 stops after the first one.
      get { return mTimeoutCheckFileEsito; }
      set { mTimeoutCheckFileEsito = value; }
    }
    private int mTimeoutCheckFileEsito = 3;
    /// <summary>
    /// Nessuno skips the result check. With Successo the result file must appear to count as
    /// success. With Errore, a result file with text means failure, and no file or an empty file
    /// means success.
    /// </summary>
    public enum ModalitaFileEsito:int
    {
      Nessuno,
      Successo,
      Errore
    }

    #endregion

    /// <summary>
    /// Ritorna il contenuto del file XML che verrà inviato alla stampante
    /// </summary>
    public string Valore
    {
      // Reads the buffered commands without writing them. The buffer must already exist: a start
      // method or a command creates it.
      get { return mStringaFiscale.ToString(); }
    }

    /// <summary>
    /// Abilita o disabilita la stampa dei prezzi a zero attraverso la stampa di una riga descrittivo del conenuto attraverso il metodo StampaStringa
    /// </summary>
    private bool IsStampaVenditeImportoZeroComeTesto
    {
      // Chooses the invoice setting while an invoice is open and the receipt setting otherwise, so
      // the same zero-price sale can print differently in the two documents.
      get
      {
        bool risultato = false;
        if (!mIsFatturaInCorso)
          risultato = mStampaVenditeImportoZeroComeTesto;
        else
          risultato = mStampaVenditeImportoZeroComeTestoFattura;
        return risultato;
      }
    }
    #endregion

    #region Metodi privati/protetti

    /// <summary>
    /// Runs the configured program on the command file and deletes the file if the program exits
    /// within 10 seconds. A program that takes longer leaves the file for the next Stampa to find.
    /// </summary>
    private void AvviaProgramma(string pathApplicazione, string pathFile)
    {
      string eseguibile;
      string argomenti;
      // Finds where the executable name ends: after ".bat" if present, otherwise after ".exe".
      // Both extensions are four characters long, hence the +4.
      string estensione = pathApplicazione.IndexOf(".bat") >= 0 ? ".bat" : ".exe";
      int fineEseguibile = pathApplicazione.IndexOf(estensione) + 4;

      eseguibile = pathApplicazione.Substring(0, fineEseguibile);
      // Example: "C:\drv\send.exe /p [NomeFile]" gives executable "C:\drv\send.exe" and arguments
      // "/p [NomeFile]".
      argomenti = pathApplicazione.Remove(0, fineEseguibile).Trim();

      Process processo = new Process();
      processo.StartInfo.FileName = eseguibile;
      processo.StartInfo.WorkingDirectory = Path.GetDirectoryName(eseguibile);
      // "[NomeFile]" becomes the output path. Without that placeholder the path is appended
      // directly with no space, so arguments "/p" give "/pC:\out.txt", and empty arguments give
      // just the path.
      if (argomenti.IndexOf("[NomeFile]") >= 0)
        processo.StartInfo.Arguments = string.Format(argomenti.Replace("[NomeFile]", "{0}"), pathFile);
      else
        processo.StartInfo.Arguments = argomenti + pathFile;
      processo.Start();

      try
      {
        // Errors while waiting or deleting are swallowed, so the file may stay behind; Stampa then
        // treats it as still being processed next time.
        if (processo.WaitForExit(10000) && File.Exists(pathFile))
          File.Delete(pathFile);
      }
      catch { }
    }

    /// <summary>
    /// Returns the value of a named attribute on Modello/&lt;comando&gt;/Valore, such as
    /// lenDescrizione or formatoData, or null when the attribute is absent. Callers use it only
    /// after finding the matching template non-empty.
    /// </summary>
    private string GetValoreParametro(string comando, string parametro)
    {
      string risultato = null;
      XmlElement nodo = null;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/" + comando)["Valore"];
      if (nodo != null)
      {
        XmlAttribute attributo = nodo.Attributes[parametro];
        if (attributo != null)
          risultato = attributo.Value;
      }

      return risultato;
    }
    /// <summary>
    /// Returns the parameter names of a command in placeholder order. Each attribute of its Valore
    /// element whose value looks like "{n}" maps n to the attribute's name. Example:
    /// descrizione="{0}" prezzo="{2}" reparto="{1}" gives [descrizione, reparto, prezzo]. Callers
    /// fill their value array in this order.
    /// </summary>
    private string[] GetParametriOrdinati(string comando)
    {
      string[] risultato = new string[0];
      XmlElement nodo = null;

      nodo = doc.DocumentElement.SelectSingleNode("Modello/" + comando)["Valore"];
      if (nodo != null)
      {
        // Sorting by the parsed number gives the order. Two attributes with the same {n} make
        // SortedList.Add throw an ArgumentException.
        SortedList<Int32, string> parametri = new SortedList<int, string>(nodo.Attributes.Count);
        for (int i = 0; i < nodo.Attributes.Count; i++)
        {
          int posizione = 0;
          // Attributes without braces, such as lenDescrizione="20" or formatoData="ddMMyy", are
          // skipped, so they configure the command without taking a position.
          if (nodo.Attributes[i].Value.Contains("{") && nodo.Attributes[i].Value.Contains("}") && int.TryParse((nodo.Attributes[i].Value.Replace("{", "").Replace("}", "")), out posizione))
            parametri.Add(posizione, nodo.Attributes[i].Name);
        }
        // Values are indexed by rank, not by the literal n, so the template's placeholders have to
        // run 0..count-1 with no gaps for each one to find its value.
        risultato = new string[parametri.Count];
        int k = 0;

        IEnumerator<KeyValuePair<Int32, string>> enumeratore = parametri.GetEnumerator();
        while (enumeratore.MoveNext())
          risultato[k++] = enumeratore.Current.Value;
      }

      return risultato;
    }

    /// <summary>
    /// Appends the expanded template to the buffer and creates the buffer if needed. The result is
    /// always true.
    /// </summary>
    private bool EseguiComandi(string comandi, string[] parametri)
    {
      bool route = true;

      if (mStringaFiscale == null)
        mStringaFiscale = new StringBuilder();

      mStringaFiscale.Append(GetValoreComando(comandi, parametri));

      return route;
    }

    /// <summary>
    /// Expands a template into CRLF-terminated lines. Example with separator ";": "\"{0}\"@;39F"
    /// and parameter "ABC" gives "\"ABC\"@", CRLF, "39F", CRLF. It is public so callers such as
    /// GetDatiClienteFattura can get the text without buffering it.
    /// </summary>
    public string GetValoreComando(string comandi, string[] parametri)
    {
      StringBuilder risultato = new StringBuilder();

      string[] cmds = comandi.Split(new string[] { mSeparatoreIstruzioni }, StringSplitOptions.RemoveEmptyEntries);

      foreach (string item in cmds)
      {
        string temp = item + "\r\n";
        // Each piece is formatted on its own, so every piece may use any of the values. A null
        // value formats as an empty string, and a placeholder beyond the array throws
        // FormatException.
        if (parametri != null)
          risultato.AppendFormat(temp, parametri);
        else
          risultato.Append(temp);
      }
      return risultato.ToString();
    }

    #region IGestoreStampantiFiscali Membri di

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

    #endregion

    #region IGestoreStampantiFiscali Membri di

    /// <summary>
    /// Writes the buffer to the output file. If a previous file is still there, it first waits for
    /// it to disappear. It then checks the result file when exceptions are enabled. Failures
    /// propagate only when IsLanciaEccezioneInErrore is true; otherwise they are swallowed and true
    /// is returned.
    /// </summary>
    public override bool Stampa()
    {
      if (mStringaFiscale != null)
      {
        try
        {
          // Any old result file is deleted first, so CheckFileEsito can only see a result written
          // for this print. Delete errors are ignored.
          if (!string.IsNullOrEmpty(PathFileEsito) && FileEsito != ModalitaFileEsito.Nessuno)
          {
            try
            {
              if (File.Exists(PathFileEsito))
                File.Delete(PathFileEsito);
            }
            catch { }
          }

          // Waiting happens only when retries and a wait time are set and a previous file exists.
          // Otherwise the file is written at once and any existing file is replaced.
          if (mNumeroTentativi != 0 && File.Exists(mPathOutput) && mTimeoutAttesa != 0)
          {
            bool copiato = false;
            for (int i = 0; i < mNumeroTentativi; i++)
            {
              // Each attempt sleeps before it checks, so the longest wait is mNumeroTentativi ×
              // mTimeoutAttesa ms, for example 3 × 500 = 1500 ms.
              Thread.Sleep(mTimeoutAttesa);
              bool fileEsistente = File.Exists(mPathOutput);
              if (!fileEsistente)
              {
                CopiaFilePerStampa();
                copiato = true;
                break;
              }
            }

            // The previous file outlasted every attempt: mIsSovrascriviFile chooses between
            // overwriting it and failing with ErrFileEsistente.
            if (!copiato)
            {
              if (!mIsSovrascriviFile)
                throw new Exception(string.Format(GetRisorsa("ErrFileEsistente"), mPathOutput));
              else
                CopiaFilePerStampa();
            }
          }
          else
            CopiaFilePerStampa();

          //check stampa andata a buonfine
          if (IsLanciaEccezioneInErrore)
            CheckFileEsito();
        }
        catch
        {
          // When exceptions are disabled, any failure in the file handling, the program launch or
          // the result check is dropped. The caller sees true and the buffer is kept.
          if (IsLanciaEccezioneInErrore)
            throw;
        }
      }
      return true;
    }

    /// <summary>
    /// Checks the external program's result file according to FileEsito. Without PathFileEsito
    /// nothing is checked. The counter grows by 100 per 100 ms poll and is compared with
    /// TimeoutCheckFileEsito.
    /// </summary>
    private void CheckFileEsito()
    {
      int timeout = 0;
      if (!string.IsNullOrEmpty(PathFileEsito))
      {
        int timeOutEsito = TimeoutCheckFileEsito;
        switch (FileEsito)
        {
          case ModalitaFileEsito.Nessuno:
            break;

          case ModalitaFileEsito.Successo:
            // An extra 500 ms is given before polling starts. If the file has not appeared once
            // the counter passes the limit, ErrFileEsitoPositivo is thrown.
            System.Threading.Thread.Sleep(500);
            bool checkok = false;
            do
            {
              if (!File.Exists(PathFileEsito))
              {
                System.Threading.Thread.Sleep(100);

                timeout += 100;
                if (timeout > timeOutEsito)
                  throw new Exception(GetRisorsa("ErrFileEsitoPositivo"));
              }
              else
                checkok = true;
            }
            while (!checkok);
            break;

          // In Errore mode a missing file counts as success once the limit is passed, so the
          // default limit of 3 ends after one 100 ms poll.
          case ModalitaFileEsito.Errore:
            bool esito = false;
            do
            {
              if (!File.Exists(PathFileEsito))
              {
                System.Threading.Thread.Sleep(100);

                timeout += 100;
                if (timeout > timeOutEsito)
                  esito = true;
              }
              else
              {
                //controlla che esistano gli esiti negativi all'interno del file
                string sResult = File.ReadAllText(PathFileEsito); //importante seconfigurazione:  protocollo chiudi file
                // File text is taken as the printer's error and put into ErrStampaScontrino, while
                // an empty file counts as success. The file is read as soon as it exists, so the
                // external program must have finished writing it by then.
                if (!string.IsNullOrEmpty(sResult))
                  throw new Exception(string.Format(GetRisorsa("ErrStampaScontrino"), sResult));
                else
                  esito = true;
              }
            }
            while (!esito);
            break;
        }
      }
    }

    /// <summary>
    /// Replaces the output file with the buffer contents, then runs the configured program on it.
    /// An existing file must be deleted first.
    /// </summary>
    private void CopiaFilePerStampa()
    {
      if (File.Exists(mPathOutput))
      {
        bool primaVolta = true;
        int attesa = 0;
        while (primaVolta)
        {
          try
          {
            // A short pause follows a successful delete before the new file is created.
            File.Delete(mPathOutput);
            System.Threading.Thread.Sleep(250);
            primaVolta = false;
          }
          catch
          {
            //se il file XML deve essere passato a un altro programma ma non è stato ancora specificato il percorso dell'applicazione che lo dovrebbe leggere 
            //rilancia l'eccezione lanciata dalla delete
            if (!string.IsNullOrEmpty(mPathApplicazioneDaAvviare))
            {
              System.Threading.Thread.Sleep(250);
              attesa++;
              // When an external program is configured, the delete is retried every 250 ms for 20
              // failed attempts (about 5 seconds) and then rethrown. Without a program the first
              // failure is rethrown at once.
              if (attesa == 20)
                throw;
            }
            else
              throw;
          }
        }
      }

      // The whole buffer is written in one go, and the file is closed before the external program
      // is started, so that program sees complete content.
      StreamWriter sw = new StreamWriter(mPathOutput);
      sw.Write(mStringaFiscale.ToString());
      sw.Flush();
      sw.Close();

      // The buffer is not cleared here; a later start method or InizioComunicazione replaces it.
      if (!string.IsNullOrEmpty(mPathApplicazioneDaAvviare))
        AvviaProgramma(mPathApplicazioneDaAvviare, mPathOutput);
    }

    /// <summary>
    /// Printing arbitrary formatted text to a named printer is not supported here and reports false
    /// without doing anything.
    /// </summary>
    public override bool Stampa(string stringaFormattata, string nomeStampante)
    {
      return false;
    }

    /// <summary>
    /// Only in grouping mode does the session begin with a fresh buffer. Receipts started after
    /// this add to the same buffer until FineComunicazione.
    /// </summary>
    public override bool InizioComunicazione()
    {
      if (mRaggruppaStampe)
      {
        mStringaFiscale = new StringBuilder();
      }
      return true;
    }

    /// <summary>
    /// In grouping mode this is the one point where the accumulated commands are written. Outside
    /// grouping mode it does nothing.
    /// </summary>
    public override bool FineComunicazione()
    {
      if (mRaggruppaStampe)
        Stampa();

      return true;
    }

    /// <summary>
    /// Starting a fiscal receipt closes the invoice context, so StampaStringa and the zero-price
    /// rule go back to the receipt settings.
    /// </summary>
    public override bool InizioStampaFiscale()
    {
      mIsFatturaInCorso = false;
      InizioStampa();
      return true;
    }

    public override bool FineStampaFiscale()
    {
      return FineStampa();
    }

    /// <summary>
    /// Outside grouping mode, each receipt starts with an empty buffer, which drops anything not
    /// yet written.
    /// </summary>
    public override bool InizioStampa()
    {
      if (!mRaggruppaStampe)
        mStringaFiscale = new StringBuilder();

      if (!string.IsNullOrEmpty(mInizioStampaFiscale))
        EseguiComandi(mInizioStampaFiscale, null);

      return true;
    }

    /// <summary>
    /// Outside grouping mode, the closing template and the write happen together, so each receipt
    /// ends up in its own file.
    /// </summary>
    public override bool FineStampa()
    {
      if (!string.IsNullOrEmpty(mFineStampaFiscale))
        EseguiComandi(mFineStampaFiscale, null);

      if (!mRaggruppaStampe)
        Stampa();

      return true;
    }

    /// <summary>
    /// Feeds are added only to a buffer that already holds commands, so a feed is never the first
    /// line of a file. A numRighe of zero or less adds nothing.
    /// </summary>
    public override bool AvanzamentoCarta(int numRighe)
    {
      if (mStringaFiscale != null && mStringaFiscale.Length > 0 && !string.IsNullOrEmpty(mAvanzamentoCarta))
      {
        for (int i = 0; i < numRighe; i++)
          EseguiComandi(mAvanzamentoCarta, null);
      }
      return true;
    }

    /// <summary>
    /// Appends the caller's text as a template, split on the separator but with no parameters. The
    /// result is false even though the text is appended.
    /// </summary>
    public override bool StampaComando(string stringaFormattata)
    {
      EseguiComandi(stringaFormattata, null);
      return false;
    }

    /// <summary>
    /// The cut type is not used; the same template is appended for every kind of cut.
    /// </summary>
    public override bool TagliaCarta(Enumerazioni.TipoTaglio tipo)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mTagliaCarta))
        EseguiComandi(mTagliaCarta, null);
      else if (!mIgnoraComandoNonDefinito)
      {
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "TagliaCarta");
        route = false;
      }

      return route;
    }

    /// <summary>
    /// Opens a non-fiscal receipt. It clears the invoice context, resets the buffer outside
    /// grouping mode and sets isScontrinoNonFiscale, which makes the fiscal operations refuse. The
    /// flag is set even when the start template is missing.
    /// </summary>
    public override bool InizioStampaNonFiscale()
    {
      bool route = true;
      mIsFatturaInCorso = false;
      if (!mRaggruppaStampe)
        mStringaFiscale = new StringBuilder();

      if (!string.IsNullOrEmpty(mInizioStampaNonFiscale))
        EseguiComandi(mInizioStampaNonFiscale, null);
      else if (!mIgnoraComandoNonDefinito)
      {
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "InizioStampaNonFiscale");
        route = false;
      }
      isScontrinoNonFiscale = true;
      return route;
    }

    /// <summary>
    /// Closes the non-fiscal receipt: appends the end template if there is one, writes the file
    /// outside grouping mode, and lifts the block on fiscal operations.
    /// </summary>
    public override bool FineStampaNonFiscale()
    {
      bool route = true;
      if (!string.IsNullOrEmpty(mFineStampaNonFiscale))
        EseguiComandi(mFineStampaNonFiscale, null);

      if (!mRaggruppaStampe)
        Stampa();
      isScontrinoNonFiscale = false;

      return route;
    }

    /// <summary>
    /// Invoices here need customer data, so this overload always throws ErrOverride; callers use
    /// the ten-argument InizioFattura or InizioFatturaAnonima.
    /// </summary>
    public override bool InizioFattura(string numero, decimal totale)
    {
      throw new Exception(GetRisorsa("ErrOverride"));
    }


    public override bool AnnullaFattura()
    {
      throw new Exception(GetRisorsa("ErrAnnulloFattureNonGestito"));
    }

    /// <summary>
    /// "numero" is the only parameter name it fills. The anonymous invoice start is appended with
    /// that value before the SetNumeroFattura template, and the buffer is written at once.
    /// </summary>
    public override bool SetNumeroFattura(int numeroFattura)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mSetNumeroFattura))
      {
        string[] parametriOrdinati = GetParametriOrdinati("SetNumeroFattura");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "numero":
              valori[k++] = numeroFattura.ToString();
              break;
          }
        }
        EseguiComandi(mInizioFatturaAnonima, valori);
        EseguiComandi(mSetNumeroFattura, parametriOrdinati);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "SetNumeroFattura");
      }

      return route;
    }

    /// <summary>
    /// Opens an invoice with customer data. Each parameter name listed in the InizioFattura
    /// attributes gets its value in placeholder order, and the invoice context is then set so
    /// string printing and zero-price rules use the invoice settings.
    /// </summary>
    public bool InizioFattura(string numero, decimal totale, string cliRagSoc, string cliPIVA, string cliCF,
                              string cliInd, string cliCap, string cliCitta, string cliProv, string cliTessera)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mInizioFattura))
      {
        // Here the total goes through GetFormatoImportoFiscale, unlike InizioFatturaAnonima and
        // FineFattura, which send a nine-digit count of cents.
        string sTot = GetFormatoImportoFiscale(totale, mVirgolaImporti);
        string[] parametriOrdinati = GetParametriOrdinati("InizioFattura");
        string[] valori = new string[parametriOrdinati.Length];
        int pIndex = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "numero":
              valori[pIndex++] = numero;
              break;
            case "totale":
              valori[pIndex++] = sTot;
              break;
            case "cliRagSoc":
              valori[pIndex++] = cliRagSoc;
              break;
            case "cliPIVA":
              valori[pIndex++] = cliPIVA;
              break;
            case "cliCF":
              valori[pIndex++] = cliCF;
              break;
            case "cliInd":
              valori[pIndex++] = cliInd;
              break;
            case "cliCap":
              valori[pIndex++] = cliCap;
              break;
            case "cliCitta":
              valori[pIndex++] = cliCitta;
              break;
            case "cliProv":
              valori[pIndex++] = cliProv;
              break;
            case "cliTessera":
              valori[pIndex++] = cliTessera;
              break;
            case "cliPIVA_CF":
              // cliPIVA_CF sends the VAT number when there is one and the fiscal code otherwise.
              valori[pIndex++] = (!string.IsNullOrEmpty(cliPIVA) ? cliPIVA : cliCF);
              break;

          }
        }
        EseguiComandi(mInizioFattura, valori);
        mIsFatturaInCorso = true;
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "InizioFattura");
      }
      return route;
    }

    /// <summary>
    /// Opens an invoice without customer data. Only "numero" and "totale" are recognized, and the
    /// invoice context is set only when the template exists.
    /// </summary>
    public bool InizioFatturaAnonima(string numero, decimal totale)
    {
      bool route = true;
      if (!string.IsNullOrEmpty(mInizioFatturaAnonima))
      {
        // Example: 12.34 × 100 = 1234.00, and the "000000000" format gives "000001234", so the
        // total is always nine digits of cents with no separator.
        string sTot = (totale * 100).ToString("000000000");
        string[] parametriOrdinati = GetParametriOrdinati("InizioFatturaAnonima");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "numero":
              valori[k++] = numero;
              break;
            case "totale":
              valori[k++] = sTot;
              break;
          }
        }
        EseguiComandi(mInizioFatturaAnonima, valori);

        mIsFatturaInCorso = true;
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "InizioFatturaAnonima");
      }
      return route;
    }

    /// <summary>
    /// Builds the customer block with the same parameter names as InizioFattura and returns it as
    /// text instead of buffering it, so the caller decides where it goes. It returns an empty
    /// string when the template is missing.
    /// </summary>
    public string GetDatiClienteFattura(string cliRagSoc, string cliPIVA, string cliCF,
                                        string cliInd, string cliCap, string cliCitta, string cliProv, string cliTessera)
    {
      string risultato = string.Empty;

      if (!string.IsNullOrEmpty(mStampaDatiClienteFattura))
      {
        string[] parametriOrdinati = GetParametriOrdinati("StampaDatiClienteFattura");
        string[] valori = new string[parametriOrdinati.Length];
        int pIndex = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "cliRagSoc":
              valori[pIndex++] = cliRagSoc;
              break;
            case "cliPIVA":
              valori[pIndex++] = cliPIVA;
              break;
            case "cliCF":
              valori[pIndex++] = cliCF;
              break;
            case "cliInd":
              valori[pIndex++] = cliInd;
              break;
            case "cliCap":
              valori[pIndex++] = cliCap;
              break;
            case "cliCitta":
              valori[pIndex++] = cliCitta;
              break;
            case "cliProv":
              valori[pIndex++] = cliProv;
              break;
            case "cliTessera":
              valori[pIndex++] = cliTessera;
              break;
            case "cliPIVA_CF":
              valori[pIndex++] = (!string.IsNullOrEmpty(cliPIVA) ? cliPIVA : cliCF);
              break;

          }
        }
        risultato = GetValoreComando(mStampaDatiClienteFattura, valori);
      }
      return risultato;
    }

    /// <summary>
    /// Returns the fixed anonymous-customer block, expanded into lines with no parameters, or an
    /// empty string when it is not configured.
    /// </summary>
    public string GetDatiClienteFatturaAnonima()
    {
      string risultato = string.Empty;

      if (!string.IsNullOrEmpty(mStampaDatiClienteFatturaAnonima))
        risultato = GetValoreComando(mStampaDatiClienteFatturaAnonima, null);

      return risultato;
    }

    /// <summary>
    /// Closes the invoice with its number and the total in nine-digit cents, as in
    /// InizioFatturaAnonima. Outside grouping mode the buffer is written even when the end template
    /// is missing.
    /// </summary>
    public override bool FineFattura(string numero, decimal totale)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mFineFattura))
      {
        string sTot = (totale * 100).ToString("000000000");
        string[] parametriOrdinati = GetParametriOrdinati("FineFattura");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "numero":
              valori[k++] = numero;
              break;
            case "totale":
              valori[k++] = sTot;
              break;
          }
        }
        EseguiComandi(mFineFattura, valori);

        // The invoice context is cleared only when the end template exists; without it,
        // mIsFatturaInCorso stays true until the next receipt start.
        mIsFatturaInCorso = false;
      }

      if (!mRaggruppaStampe)
        Stampa();

      return route;
    }

    /// <summary>
    /// Picks the template for a free text line. The receipt template is used whenever the current
    /// document is not a non-fiscal receipt and that template exists, and it wins over the invoice
    /// template. The invoice template is used only when the first condition does not apply, and
    /// mStampaStringa otherwise.
    /// </summary>
    public override bool StampaStringa(string stringa)
    {
      bool route = true;
      string comando = mStampaStringa;
      if (!isScontrinoNonFiscale && !string.IsNullOrEmpty(mStampaStringaScontrino))
        comando = mStampaStringaScontrino;
      else if (mIsFatturaInCorso && !string.IsNullOrEmpty(mStampaStringaFattura))
        comando = mStampaStringaFattura;

      if (!string.IsNullOrEmpty(comando))
      {
        // The text is cleaned by GetStringaFormattata (allowed characters, apostrophes, case) but
        // not truncated, and fills {0}.
        EseguiComandi(comando, new string[] { GetStringaFormattata(stringa) });
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaStringa");
      }
      return route;
    }

    /// <summary>
    /// Without a separate net total, the gross total is used as the net value.
    /// </summary>
    public override bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota)
    {
      return StampaRigaArticolo(descrizione, reparto, prezzoUnitario, quantita, totale, aliquota, totale);
    }

    /// <summary>
    /// Stampa una riga articolo su scontrino 
    /// </summary>
    /// <param name="descrizione">Descrizione articolo</param>
    /// <param name="reparto">Numero del reparto</param>
    /// <param name="prezzoUnitario">Prezzo unitario dell'articolo</param>
    /// <param name="quantita">Quantità sotto forma di intero</param>
    /// <param name="totale">Prezzo totale dell'articolo</param>
    /// <param name="aliquota">Aliquota iva del reparto</param>
    /// <param name="totaleNetto">Prezzo totale dell'articolo</param>
    public bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota, decimal totaleNetto)
    {
      // Validation order: an open non-fiscal receipt refuses the sale first; then a zero total
      // with the zero-price rule active prints a text line; only then is the fiscal line built.
      bool route = true;

      // A zero-price sale sent as text goes through StampaStringa. Both 0 and 0.00 count as zero,
      // because the int literal is compared as a decimal.
      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else if (totale.Equals(0) && IsStampaVenditeImportoZeroComeTesto)
        StampaStringa(GetRigaDescrizioneImportoZero(descrizione, quantita));
      else
      {
        // The description is cleaned and cut to NumeroColonne - 8 characters, for example 16 with
        // 24 columns. Every amount, including the VAT rate, goes through the same amount
        // formatting.
        string sDescrizione = GetStringaFormattata(descrizione, true);
        string sPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario, mVirgolaImporti);
        string sTotale = GetFormatoImportoFiscale(totale, mVirgolaImporti);
        string sTotaleNetto = GetFormatoImportoFiscale(totaleNetto, mVirgolaImporti);
        string sAliquota = GetFormatoImportoFiscale(aliquota, mVirgolaImporti);

        // Choosing the template: the unit template is used only for a quantity of 1 or less and
        // only if it exists. A quantity of 3 always uses StampaRigaArticolo, and so does a
        // quantity of 1 when no unit template is configured.
        if (quantita > 1 || string.IsNullOrEmpty(mStampaRigaArticoloUnitario))
        {
          if (!string.IsNullOrEmpty(mStampaRigaArticolo))
          {
            // A positive lenDescrizione attribute pads or cuts the description to that exact
            // width: with 20, "PANE" becomes "PANE" followed by 16 spaces.
            string lenDescr = GetValoreParametro("StampaRigaArticolo", "lenDescrizione");
            int tlenDescr = 0;
            if (!string.IsNullOrEmpty(lenDescr) && int.TryParse(lenDescr, out tlenDescr) && tlenDescr > 0)
              sDescrizione = sDescrizione.PadRight(tlenDescr).Substring(0, tlenDescr);

            string[] parametriOrdinati = GetParametriOrdinati("StampaRigaArticolo");
            string[] valori = new string[parametriOrdinati.Length];
            int pIndex = 0;
            foreach (string parametro in parametriOrdinati)
            {
              switch (parametro)
              {
                case "descrizione":
                  valori[pIndex++] = sDescrizione;
                  break;
                case "quantita":
                  valori[pIndex++] = quantita.ToString();
                  break;
                case "prezzo":
                case "prezzoUnitario":
                  valori[pIndex++] = sPrezzoUnitario;
                  break;
                case "reparto":
                  valori[pIndex++] = reparto.ToString();
                  break;
                case "totaleRiga":
                  valori[pIndex++] = sTotale;
                  break;
                case "aliquotaIva":
                  valori[pIndex++] = sAliquota;
                  break;
                case "totaleRigaNetto":
                  valori[pIndex++] = sTotaleNetto;
                  break;
                // Names it does not recognize still take their position, filled with an empty
                // string, so later values stay at the right placeholder.
                default:
                  valori[pIndex++] = string.Empty;
                  break;
              }
            }
            EseguiComandi(mStampaRigaArticolo, valori);
          }
          else if (!mIgnoraComandoNonDefinito)
          {
            route = false;
            Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaRigaArticolo");
          }
        }
        else if (!string.IsNullOrEmpty(mStampaRigaArticoloUnitario))
        {
          // The unit template has no quantity or line total parameters; its amounts come from the
          // unit price, the VAT rate and the net total.
          string[] parametriOrdinati = GetParametriOrdinati("StampaRigaArticoloUnitario");
          string[] valori = new string[parametriOrdinati.Length];
          int pIndex = 0;
          string lenDescr = GetValoreParametro("StampaRigaArticoloUnitario", "lenDescrizione");
          int tlenDescr = 0;
          if (!string.IsNullOrEmpty(lenDescr) && int.TryParse(lenDescr, out tlenDescr) && tlenDescr > 0)
            sDescrizione = sDescrizione.PadRight(tlenDescr).Substring(0, tlenDescr);
          foreach (string parametro in parametriOrdinati)
          {
            switch (parametro)
            {
              case "descrizione":
                valori[pIndex++] = sDescrizione;
                break;
              case "prezzo":
              case "prezzoUnitario":
                valori[pIndex++] = sPrezzoUnitario;
                break;
              case "reparto":
                valori[pIndex++] = reparto.ToString();
                break;
              case "aliquotaIva":
                valori[pIndex++] = sAliquota;
                break;
              case "totaleRigaNetto":
                valori[pIndex++] = sTotaleNetto;
                break;
              default:
                valori[pIndex++] = string.Empty;
                break;
            }
          }
          EseguiComandi(mStampaRigaArticoloUnitario, valori);
        }
        else if (!mIgnoraComandoNonDefinito)
        {
          route = false;
          Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaRigaArticoloUnitario");
        }
      }
      return route;
    }

    /// <summary>
    /// When no dedicated template exists, the extra description is sent as an ordinary text line
    /// through StampaStringa. The result is true whichever path is taken.
    /// </summary>
    public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaDescrizioneAggiuntivaArticolo))
        EseguiComandi(mStampaDescrizioneAggiuntivaArticolo, new string[] { GetStringaFormattata(descrizione) });
      else StampaStringa(descrizione);

      return route;
    }

    /// <summary>
    /// A department sale follows the same checks as StampaRigaArticolo. A zero-price line uses the
    /// text "REPARTO " plus the department number as its description.
    /// </summary>
    public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaIva)
    {
      bool route = true;

      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else if (totale.Equals(0) && IsStampaVenditeImportoZeroComeTesto)
      {
        StampaStringa(GetRigaDescrizioneImportoZero("REPARTO " + reparto.ToString(), quantita));
      }
      else
      {
        string sPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario, mVirgolaImporti);
        string sTotale = GetFormatoImportoFiscale(totale, mVirgolaImporti);
        string sAliquotario = GetFormatoImportoFiscale(aliquotaIva, mVirgolaImporti);
        if (!string.IsNullOrEmpty(mStampaRigaReparto))
        {
          string[] parametriOrdinati = GetParametriOrdinati("StampaRigaReparto");
          // lenDescrizione here pads or cuts the department number, not a description: with 3,
          // department 5 becomes "5" followed by two spaces.
          string lenRep = GetValoreParametro("StampaRigaReparto", "lenDescrizione");
          int tlenRep = 0;
          string repS = reparto.ToString();
          if (!string.IsNullOrEmpty(lenRep) && int.TryParse(lenRep, out tlenRep) && tlenRep > 0)
            repS = repS.PadRight(tlenRep).Substring(0, tlenRep);
          string[] valori = new string[parametriOrdinati.Length];
          int k = 0;
          foreach (string parametro in parametriOrdinati)
          {
            switch (parametro)
            {
              case "quantita":
                valori[k++] = quantita.ToString();
                break;
              case "prezzoUnitario":
                valori[k++] = sPrezzoUnitario;
                break;
              case "reparto":
                valori[k++] = repS;
                break;
              case "totaleRiga":
                valori[k++] = sTotale;
                break;
              case "aliquotaIva":
                valori[k++] = sAliquotario;
                break;
              default:
                valori[k++] = string.Empty;
                break;
            }
          }
          EseguiComandi(mStampaRigaReparto, valori);
        }
        else if (!mIgnoraComandoNonDefinito)
        {
          route = false;
          Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaRigaReparto");
        }
      }
      return route;
    }

    /// <summary>
    /// The subtotal takes no parameters and is refused while a non-fiscal receipt is open.
    /// </summary>
    public override bool StampaSubtotale()
    {
      bool route = true;

      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else if (!string.IsNullOrEmpty(mStampaSubtotale))
        EseguiComandi(mStampaSubtotale, null);
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaSubtotale");
      }
      return route;
    }

    /// <summary>
    /// Handles only the four subtotal modifiers. Any other Modificatori value, including the row
    /// ones, leaves the command empty and returns true without output or error.
    /// </summary>
    public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria)
    {
      bool route = true;
      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else
      {
        // Percentages go through the same amount formatting: 10 becomes "10.00", and with
        // mVirgolaImporti false the separator is removed, giving "1000".
        string sImporto = GetFormatoImportoFiscale(importo, mVirgolaImporti);

        string comando = string.Empty;
        string[] parametriOrdinati = null;
        switch (mod)
        {
          case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
            if (!string.IsNullOrEmpty(mScontoPercentualeSubtotale))
            {
              parametriOrdinati = GetParametriOrdinati("ScontoPercentualeSubtotale");
              comando = mScontoPercentualeSubtotale;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatore");
            }
            break;

          case Enumerazioni.Modificatori.ScontoValoreSubtotale:
            if (!string.IsNullOrEmpty(mScontoValoreSubtotale))
            {
              parametriOrdinati = GetParametriOrdinati("ScontoValoreSubtotale");
              comando = mScontoValoreSubtotale;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatore");
            }
            break;
          case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
            if (!string.IsNullOrEmpty(mMaggiorazionePercentualeSubtotale))
            {
              parametriOrdinati = GetParametriOrdinati("MaggiorazionePercentualeSubtotale");
              comando = mMaggiorazionePercentualeSubtotale;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatore");
            }
            break;
          case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
            if (!string.IsNullOrEmpty(mMaggiorazioneValoreSubtotale))
            {
              parametriOrdinati = GetParametriOrdinati("MaggiorazioneValoreSubtotale");
              comando = mMaggiorazioneValoreSubtotale;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatore");
            }
            break;
        }
        // The parameter array is built only when a template was found, so parametriOrdinati is
        // never used while null.
        if (comando != string.Empty)
        {
          string[] valori = new string[parametriOrdinati.Length];
          int k = 0;
          foreach (string parametro in parametriOrdinati)
          {
            switch (parametro)
            {
              case "importo":
              case "percentuale":
                valori[k++] = sImporto;
                break;
              case "descrizione":
                valori[k++] = GetStringaFormattata(descrizione);
                break;
              case "descSecondaria":
                valori[k++] = GetStringaFormattata(descSecondaria);
                break;
              default:
                valori[k++] = string.Empty;
                break;
            }
          }
          EseguiComandi(comando, valori);
        }
      }
      return route;
    }

    /// <summary>
    /// Handles only the four row modifiers, with an extra "reparto" parameter. Other modifier
    /// kinds, like the subtotal ones, fall through without output and with a true result.
    /// </summary>
    public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquotaReparto, string descSecondaria)
    {
      bool route = true;
      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else
      {
        string sImporto = GetFormatoImportoFiscale(importo, mVirgolaImporti);

        string comando = string.Empty;
        string[] parametriOrdinati = null;
        switch (mod)
        {
          case Enumerazioni.Modificatori.ScontoPercentualeRiga:
            if (!string.IsNullOrEmpty(mScontoPercentualeRiga))
            {
              parametriOrdinati = GetParametriOrdinati("ScontoPercentualeRiga");
              comando = mScontoPercentualeRiga;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatoreRiga");
            }
            break;

          case Enumerazioni.Modificatori.ScontoValoreRiga:
            if (!string.IsNullOrEmpty(mScontoValoreRiga))
            {
              parametriOrdinati = GetParametriOrdinati("ScontoValoreRiga");
              comando = mScontoValoreRiga;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatoreRiga");
            }
            break;

          case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
            if (!string.IsNullOrEmpty(mMaggiorazionePercentualeRiga))
            {
              parametriOrdinati = GetParametriOrdinati("MaggiorazionePercentualeRiga");
              comando = mMaggiorazionePercentualeRiga;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatoreRiga");
            }
            break;

          case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
            if (!string.IsNullOrEmpty(mMaggiorazioneValoreRiga))
            {
              parametriOrdinati = GetParametriOrdinati("MaggiorazioneValoreRiga");
              comando = mMaggiorazioneValoreRiga;
            }
            else if (!mIgnoraComandoNonDefinito)
            {
              route = false;
              Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaModificatoreRiga");
            }
            break;

        }
        if (comando != string.Empty)
        {
          string[] valori = new string[parametriOrdinati.Length];
          int k = 0;
          foreach (string parametro in parametriOrdinati)
          {
            switch (parametro)
            {
              case "importo":
              case "percentuale":
                valori[k++] = sImporto;
                break;
              case "reparto":
                valori[k++] = reparto.ToString();
                break;
              case "descrizione":
                valori[k++] = GetStringaFormattata(descrizione);
                break;
              case "descSecondaria":
                valori[k++] = GetStringaFormattata(descSecondaria);
                break;
              default:
                valori[k++] = string.Empty;
                break;
            }
          }
          EseguiComandi(comando, valori);
        }
      }
      return route;
    }

    /// <summary>
    /// Voiding appends the cancel template and writes the buffer at once, even in grouping mode.
    /// </summary>
    public override bool AnnullaScontrino()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mAnnullaScontrino))
      {
        EseguiComandi(mAnnullaScontrino, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "AnnullaScontrino");
      }
      return route;
    }

    /// <summary>
    /// Builds a voided line with the same parameter names as StampaRigaArticolo plus
    /// descSecondaria. Both descriptions are cleaned and cut to the column limit.
    /// </summary>
    public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaIva, string descSecondaria)
    {
      bool route = true;
      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else if (!string.IsNullOrEmpty(mStornaRigaArticolo))
      {
        string sDescrizione = GetStringaFormattata(descrizione, true);
        string sDescrizioneSecondaria = GetStringaFormattata(descSecondaria, true);
        string sPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario, mVirgolaImporti);
        string sAliquotaIva = GetFormatoImportoFiscale(aliquotaIva, mVirgolaImporti);
        string sTotale = GetFormatoImportoFiscale(totale, mVirgolaImporti);

        string[] parametriOrdinati = GetParametriOrdinati("StornaRigaArticolo");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "descrizione":
              valori[k++] = sDescrizione.ToString();
              break;
            case "quantita":
              valori[k++] = quantita.ToString();
              break;
            case "prezzoUnitario":
              valori[k++] = sPrezzoUnitario;
              break;
            case "reparto":
              valori[k++] = reparto.ToString();
              break;
            case "totaleRiga":
              valori[k++] = sTotale;
              break;
            case "aliquotaIva":
              valori[k++] = sAliquotaIva;
              break;
            case "descSecondaria":
              valori[k++] = sDescrizioneSecondaria.ToString();
              break;
            default:
              valori[k++] = string.Empty;
              break;
          }
        }
        EseguiComandi(mStornaRigaArticolo, valori);
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StornaRigaArticolo");
      }
      return route;
    }

    public override bool AnnullaModificatore(Enumerazioni.Modificatori mod, decimal importo)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override bool AnnullaModificatorePercentuale(Enumerazioni.Modificatori mod, int percentuale)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override bool AnnullaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override bool AnnullaModificatorePercentualeRiga(Enumerazioni.Modificatori mod, int reparto, int percentuale)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Payments do not use named parameters: {0} is always the formatted total and {1} the
    /// description. The description is a localized resource for the payment type unless the caller
    /// passes one.
    /// </summary>
    public override bool StampaPagamento(decimal totale, Enumerazioni.TipoPagamento tipo, string descrizione)
    {
      bool route = true;

      if (isScontrinoNonFiscale)
      {
        route = false;
        Errore = GetRisorsa("ErrComandoScNonFiscInCorso");
      }
      else
      {
        string comando = string.Empty;
        string sTotale = GetFormatoImportoFiscale(totale, mVirgolaImporti);
        string sDescrizione = string.Empty;
        switch (tipo)
        {
          case Enumerazioni.TipoPagamento.Assegno:
            comando = mStampaPagamentoAssegno;
            sDescrizione = GetRisorsa("PagAssegno");
            break;
          case Enumerazioni.TipoPagamento.BuonoPasto:
            comando = mStampaPagamentoBuonoPasto;
            sDescrizione = GetRisorsa("PagBuoniPasto");
            break;
          case Enumerazioni.TipoPagamento.CartaDiCredito:
            comando = mStampaPagamentoCC;
            sDescrizione = GetRisorsa("PagCartaCreditoComp");
            break;
          case Enumerazioni.TipoPagamento.Bancomat:
            comando = mStampaPagamentoBancomat;
            sDescrizione = GetRisorsa("PagBancomat");
            break;
          case Enumerazioni.TipoPagamento.Sospeso:
            comando = mStampaPagamentoSospeso;
            sDescrizione = GetRisorsa("PagSospeso");
            break;
          case Enumerazioni.TipoPagamento.Contanti:
            comando = mStampaPagamentoContanti;
            sDescrizione = GetRisorsa("PagContanti");
            break;
        }
        if (!string.IsNullOrEmpty(descrizione))
          sDescrizione = descrizione;

        // A payment type with no case here, or with an empty template, leaves the command empty
        // and reports the missing command with the type name.
        if (!string.IsNullOrEmpty(comando))
          EseguiComandi(comando, new string[] { sTotale, sDescrizione });
        else if (!mIgnoraComandoNonDefinito)
        {
          route = false;
          Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaPagamento " + tipo);
        }
      }
      return route;
    }

    /// <summary>
    /// Each line is sent with {0} as the cleaned text and {1} as its 1-based position, so the
    /// template can address header slot 1, 2, and so on.
    /// </summary>
    public override bool StampaRigheFisse(string[] messaggio)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaRigheFisse))
      {
        int indRigaFissa = 1;
        foreach (string riga in messaggio)
        {

          string paramRiga = GetStringaFormattata(riga);
          EseguiComandi(mStampaRigheFisse, new string[] { paramRiga, indRigaFissa.ToString() });
          indRigaFissa++;
        }
      }
      else
        if (!mIgnoraComandoNonDefinito)
        {
          route = false;
          Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaRigheFisse");
        }
      return route;
    }

    /// <summary>
    /// The code is routed by length: 11 characters go to the VAT template and 16 to the fiscal-code
    /// template. Any other length, or a missing template, returns false without setting Errore.
    /// </summary>
    public override bool StampaCodFiscPIva(string codice)
    {
      bool route = true;
      if (codice.Length == 11)
      {
        if (!string.IsNullOrEmpty(mStampaPartitaIva))
          EseguiComandi(mStampaPartitaIva, new string[] { GetStringaFormattata(codice) });
        else route = false;
      }
      else if (codice.Length == 16)
      {
        if (!string.IsNullOrEmpty(mStampaCodiceFiscale))
          EseguiComandi(mStampaCodiceFiscale, new string[] { GetStringaFormattata(codice) });
        else route = false;
      }
      else
        route = false;
      return route;
    }

    public override bool StampaRigheCortesia(string[] messaggio)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Nothing is appended here; the receipt's closing text comes from the FineStampaFiscale
    /// template through FineStampa.
    /// </summary>
    public override Boolean ChiudiScontrino(Boolean isTaglioCarta)
    {
      return true;
    }

    public override bool RistampaScontrino()
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Like the other report and cash-drawer operations, this writes the buffer as soon as its
    /// template is appended.
    /// </summary>
    public override bool ChiusuraGiornaliera()
    {
      bool route = true;
      if (!string.IsNullOrEmpty(mChiusuraGiornaliera))
      {
        EseguiComandi(mChiusuraGiornaliera, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "ChiusuraGiornaliera");
      }

      return route;
    }

    /// <summary>
    /// Unlike most operations, a missing template gives true with no error, whatever
    /// mIgnoraComandoNonDefinito says.
    /// </summary>
    public override bool AperturaCassetto()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mAperturaCassetto))
      {
        EseguiComandi(mAperturaCassetto, null);
        Stampa();
      }

      return route;
    }

    public override bool AzzeraReparti()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mAzzeraReparti))
      {
        EseguiComandi(mAzzeraReparti, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "AzzeraReparti");
      }

      return route;
    }

    public override bool StampaLetturaReparti()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaLetturaReparti))
      {
        EseguiComandi(mStampaLetturaReparti, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaLetturaReparti");
      }

      return route;
    }

    /// <summary>
    /// Shows a message on the customer display. The cleaned text is padded to two rows of display
    /// width, and the whole text or each row is passed by parameter name.
    /// </summary>
    public override bool VisualizzaMessaggioDisplay(string messaggio)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mVisualizzaMessaggioDisplay))
      {
        messaggio = GetStringaFormattata(messaggio);
        int len = GetNumeroColonneDisplay();
        // Example with 20 columns: "BUONGIORNO" is padded to 40 characters; row 1 is the first 20
        // and row 2 is 20 spaces. Text past 40 characters appears only in "messaggio".
        string s = messaggio.PadRight(2 * len);
        string riga1 = s.Substring(0, len);
        string riga2 = s.Substring(len, len);

        string[] parametriOrdinati = GetParametriOrdinati("VisualizzaMessaggioDisplay");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "messaggio":
              valori[k++] = messaggio;
              break;
            case "messaggioRiga1":
              valori[k++] = riga1;
              break;
            case "messaggioRiga2":
              valori[k++] = riga2;
              break;
            default:
              valori[k++] = string.Empty;
              break;
          }
        }
        // Outside grouping mode the display command replaces the buffer and is written on its own,
        // which drops any receipt lines not yet written.
        if (!mRaggruppaStampe)
          mStringaFiscale = new StringBuilder();

        EseguiComandi(mVisualizzaMessaggioDisplay, valori);

        if (!mRaggruppaStampe)
          Stampa();
      }
      return route;
    }

    public override bool StampaTotRepartiGiornaliero()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaTotRepartiGiornaliero))
      {
        EseguiComandi(mStampaTotRepartiGiornaliero, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaTotRepartiGiornaliero");
      }
      return route;
    }

    public override bool StampaGiornaleFiscale()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaGiornaleFiscale))
      {
        EseguiComandi(mStampaGiornaleFiscale, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaGiornaleFiscale");
      }

      return route;
    }

    /// <summary>
    /// {0} is the formatted amount. Like Deposito, the buffer is written straight after.
    /// </summary>
    public override bool PrelievoCassa(decimal importo)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mPrelievoCassa))
      {
        EseguiComandi(mPrelievoCassa, new string[] { GetFormatoImportoFiscale(importo, mVirgolaImporti) });
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "PrelievoCassa");
      }

      return route;
    }

    public override bool Deposito(decimal importo)
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mDeposito))
      {
        EseguiComandi(mDeposito, new string[] { GetFormatoImportoFiscale(importo, mVirgolaImporti) });
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "Deposito");
      }
      return route;
    }

    public override bool StampaChiusuraGiornaliera(System.DateTime data)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override bool StampaLetturaGiornaliera()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaLetturaGiornaliera))
      {
        EseguiComandi(mStampaLetturaGiornaliera, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaLetturaGiornaliera");
      }

      return route;
    }

    /// <summary>
    /// No status can be read back through a file, so these methods return fixed values: always
    /// online, never a receipt in progress, and one-way communication.
    /// </summary>
    public override Enumerazioni.StatoStampante GetStatoStampante()
    {
      return Enumerazioni.StatoStampante.OnLine;
    }

    public override Enumerazioni.StatoScontrino GetStatoScontrino()
    {
      return Enumerazioni.StatoScontrino.ScontriniNonInCorso;
    }

    public override int GetNumeroScontrino()
    {
      return -1; //non disponibile
    }

    public override bool IsComunicazioneBidirezionale()
    {
      return false;
    }

    public override bool StampaIntestazione()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaIntestazione))
      {
        EseguiComandi(mStampaIntestazione, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaIntestazione");
      }
      return route;
    }

    public override bool StampaData()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mStampaData))
      {
        EseguiComandi(mStampaData, null);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaData");
      }
      return route;
    }

    public override bool StampaScontrino(int numeroScontrino)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    /// <summary>
    /// Returns false when the template is missing without setting Errore, regardless of
    /// mIgnoraComandoNonDefinito. The same applies to FinePraticaDiReso.
    /// </summary>
    public bool InizioPraticaDiReso()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mInizioPraticaDiReso))
        EseguiComandi(mInizioPraticaDiReso, null);
      else
        route = false;

      return route;
    }

    public bool FinePraticaDiReso()
    {
      bool route = true;

      if (!string.IsNullOrEmpty(mFinePraticaDiReso))
        EseguiComandi(mFinePraticaDiReso, null);
      else
        route = false;

      return route;
    }

    /// <summary>
    /// A returned item. A zero amount with the zero-price rule prints a text line for quantity 1,
    /// described by the DescResoArticolo resource filled with the department number. Otherwise
    /// descrizione, importo, reparto and aliquotaIva fill the Reso template.
    /// </summary>
    public bool Reso(string descrizione, int reparto, decimal importo, decimal aliquotaIva)
    {
      bool route = true;

      if (importo.Equals(0) && IsStampaVenditeImportoZeroComeTesto)
        StampaStringa(GetRigaDescrizioneImportoZero(string.Format(GetRisorsa("DescResoArticolo"), reparto.ToString()), 1));
      else if (!string.IsNullOrEmpty(mReso))
      {
        string sDescrizione = GetStringaFormattata(descrizione, true);
        string sImporto = GetFormatoImportoFiscale(importo, mVirgolaImporti);
        string sAliquotaIva = GetFormatoImportoFiscale(aliquotaIva, mVirgolaImporti);
        string[] parametriOrdinati = GetParametriOrdinati("Reso");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "descrizione":
              valori[k++] = sDescrizione;
              break;
            case "importo":
              valori[k++] = sImporto;
              break;
            case "reparto":
              valori[k++] = reparto.ToString();
              break;
            case "aliquotaIva":
              valori[k++] = sAliquotaIva.ToString();
              break;
            default:
              valori[k++] = string.Empty;
              break;
          }
        }
        EseguiComandi(mReso, valori);
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "Reso");
      }

      return route;
    }

    /// <summary>
    /// Without a VAT rate, 0 is passed, which becomes "000" after formatting with "##0.00" and the
    /// separator removed.
    /// </summary>
    public override bool Reso(string descrizione, int reparto, decimal importo)
    {
      return Reso(descrizione, reparto, importo, 0.0M);
    }

    /// <summary>
    /// Setting appends the SetOperatore template with no parameters, so the assigned number itself
    /// is not sent.
    /// </summary>
    public override int Operatore
    {
      get
      {
        throw new Exception("The method or operation is not implemented.");
      }
      set
      {
        if (!string.IsNullOrEmpty(mSetOperatore))
          EseguiComandi(mSetOperatore, null);
        else if (!mIgnoraComandoNonDefinito)
          Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "Operatore");
      }
    }



    /// <summary>
    /// Also sets the truncation limit in the two-argument GetStringaFormattata (NumeroColonne - 8)
    /// and the line width in GetRigaDescrizioneImportoZero.
    /// </summary>
    public override int NumeroColonne
    {
      get
      {
        return mNumeroColonne;
      }
      set { mNumeroColonne = value; }
    }

    public override int GetNumeroColonneDisplay()
    {
      return mNumeroColonneDisplay;
    }

    public override int NumMaxRigheFisse
    {
      get { return mNumMaxRigheFisse; }
    }

    public override System.DateTime DataCorrente
    {
      get
      {
        throw new Exception("The method or operation is not implemented.");
      }
      set
      {
        throw new Exception("The method or operation is not implemented.");
      }
    }

    public override bool StampaLogo(int num)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override bool SetIntestazione(string[] valore)
    {
      throw new Exception("The method or operation is not implemented.");
    }

    public override bool IsStampeNonFiscaliAbilitate
    {
      get { return mIsStampeNonFiscaliAbilitate; }
    }

    public override bool IsSupportaEthernet
    {
      get { return false; }
    }

    /// <summary>
    /// Suspended receipts count as supported exactly when a template for the suspended payment type
    /// is configured.
    /// </summary>
    public override bool IsScontriniSospesiAbilitati
    {
      get { return !string.IsNullOrEmpty(mStampaPagamentoSospeso); }
    }

    public override bool IsGestisceFattureSuFiscale
    {
      get { return mIsFatturaSuFiscaleAbilitata; }
    }

    public override bool IsDupliceCopiaFatturaAutomatica
    {
      get { return mIsDupliceCopiaFatturaAutomatica; }
    }

    /// <summary>
    /// Chooses the template by barcode type. {0} is the full cleaned value and {1} the value
    /// without its last character; a one-character value is passed whole in both.
    /// </summary>
    public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
    {
      bool route = true;
      string comando = string.Empty;

      switch (tipoCodice)
      {
        case Enumerazioni.EnumCodiciABarre.EAN8:
          comando = mStampaBarCodeEan8;
          break;

        case Enumerazioni.EnumCodiciABarre.EAN13:
          comando = mStampaBarCodeEan13;
          break;
        case Enumerazioni.EnumCodiciABarre.CODE39:
          comando = mStampaBarCode39;
          break;

        default:
          break;
      }

      if (!string.IsNullOrEmpty(comando))
      {
        string ean = valore;
        // Example: "8001234567890" gives {1} "800123456789".
        if (!string.IsNullOrEmpty(valore) && valore.Length > 1)
          ean = valore.Substring(0, valore.Length - 1);

        EseguiComandi(comando, new string[] { GetStringaFormattata(valore), GetStringaFormattata(ean) });
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaBarcode " + tipoCodice);
      }

      return route;
    }

    /// <summary>
    /// Journal print by receipt range. Dates use the formatoData attribute, or "ddMMyy" (two digits
    /// each for day, month and year) when none is set. Numbers use formatoNumero, so "0000" turns
    /// 12 into "0012", and without it the default integer format is used.
    /// </summary>
    public override bool StampaDGFE(DateTime data, int daNumero, int aNumero)
    {
      bool route = true;

      string comando = mStampaDGFEPerScontrino;
      if (!string.IsNullOrEmpty(comando))
      {
        string formatoData = GetValoreParametro("StampaDGFEPerScontrino", "formatoData");
        string formatoNumero = GetValoreParametro("StampaDGFEPerScontrino", "formatoNumero");

        string[] parametriOrdinati = GetParametriOrdinati("StampaDGFEPerScontrino");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "data":
              if (!string.IsNullOrEmpty(formatoData))
                valori[k++] = data.ToString(formatoData);
              else
                valori[k++] = data.ToString("ddMMyy");
              break;
            case "daScontrino":
              valori[k++] = daNumero.ToString(formatoNumero);
              break;
            case "aScontrino":
              valori[k++] = aNumero.ToString(formatoNumero);
              break;
          }
        }
        EseguiComandi(comando, valori);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaDGFE");
      }

      return route;
    }

    /// <summary>
    /// Journal print by date range. Both dates use the same formatoData attribute, or "ddMMyy" by
    /// default, and the buffer is written straight after.
    /// </summary>
    public override bool StampaDGFE(DateTime daData, DateTime aData)
    {
      bool route = true;

      string comando = mStampaDGFEPerData;
      if (!string.IsNullOrEmpty(comando))
      {
        string formatoData = GetValoreParametro("StampaDGFEPerData", "formatoData");
        string[] parametriOrdinati = GetParametriOrdinati("StampaDGFEPerData");
        string[] valori = new string[parametriOrdinati.Length];
        int k = 0;
        foreach (string parametro in parametriOrdinati)
        {
          switch (parametro)
          {
            case "daData":
              if (!string.IsNullOrEmpty(formatoData))
                valori[k++] = daData.ToString(formatoData);
              else
                valori[k++] = daData.ToString("ddMMyy");
              break;
            case "aData":
              if (!string.IsNullOrEmpty(formatoData))
                valori[k++] = aData.ToString(formatoData);
              else
                valori[k++] = aData.ToString("ddMMyy");
              break;
          }
        }
        EseguiComandi(comando, valori);
        Stampa();
      }
      else if (!mIgnoraComandoNonDefinito)
      {
        route = false;
        Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "StampaDGFE");
      }
      return route;
    }

    /// <summary>
    /// Formatta come stringa un valore in base allo stile impostato per l'xml
    /// </summary>
    /// <param name="importo"></param>
    /// <param name="usaVirgolaImporti"></param>
    /// <returns></returns>
    public string GetFormatoImportoFiscale(decimal importo, bool usaVirgolaImporti)
    {
      // The amount is formatted in the current culture with mFormatoImporti. Example with "##0.00"
      // and a "," culture: 12.5 becomes "12,50". Without mVirgolaImporti this becomes "1250"; with
      // it and mSeparatoreDecimali ".", it becomes "12.50".
      string risultato = importo.ToString(mFormatoImporti);
      if (!usaVirgolaImporti)
        risultato = risultato.Replace(NumberFormatInfo.CurrentInfo.NumberDecimalSeparator, "");
      else if (mSeparatoreDecimali == "." && NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ",")
        risultato = risultato.Replace(",", ".");
      else if (mSeparatoreDecimali == "," && NumberFormatInfo.CurrentInfo.NumberDecimalSeparator == ".")
        risultato = risultato.Replace(".", ",");

      return risultato;
    }

    /// <summary>
    /// Formatta la stringa da stampare accorciandola al numero massimo di colonne standard-8 caratteri
    /// </summary>
    /// <param name="stringa"></param>
    /// <returns></returns>
    private string GetStringaFormattata(string stringa, bool isTronca)
    {
      // Cleans the text first and then truncates it, so the cut counts the doubled apostrophes and
      // upper-case form.
      stringa = GetStringaFormattata(stringa);
      if (isTronca && stringa != null)
      {
        // The limit is NumeroColonne - 8, for example 16 with 24 columns.
        int limiteColonna = NumeroColonne - 8; //codice di 8 caratteri per apertura cassetto
        if (stringa.Length > limiteColonna)
        {
          stringa = stringa.Substring(0, limiteColonna);
          // When the cut falls between the two apostrophes of an escaped pair, the leftover single
          // one is removed, so "L''" cut after "L'" becomes "L".
          if (stringa.EndsWith("'") && !stringa.EndsWith("''"))
            stringa = stringa.Remove(stringa.Length - 1, 1);
        }
      }

      return stringa;
    }

    /// <summary>
    /// Order matters: the XML's allowed characters are added to the base list, base formatting
    /// runs, then apostrophe escaping, upper-casing, and finally replacement of disallowed
    /// characters with spaces. If ' is also disallowed, "L'A" becomes "L  A" after escaping. Null
    /// or empty text comes back unchanged.
    /// </summary>
    protected override string GetStringaFormattata(string stringa)
    {
      if (!string.IsNullOrEmpty(stringa))
      {
        // The allowed list belongs to the base class and only grows; a character already in it is
        // not added again.
        foreach (char car in mCaratteriAmmessi)
        {
          if (!ListCharAmmessi.Contains(car))
            ListCharAmmessi.Add(car);
        }

        stringa = base.GetStringaFormattata(stringa);

        if (mEscapeApostrofi)
          stringa = stringa.Replace("'", "''");

        if (mTestoSoloMaiuscole)
          stringa = stringa.ToUpper();

        if (!string.IsNullOrEmpty(mCaratteriNonAmmessi))
        {
          foreach (char car in mCaratteriNonAmmessi)
            stringa = stringa.Replace(car, ' ');
        }
      }

      return stringa;
    }

    /// <summary>
    /// Restituisce la stringa di descrizione per prezzi a zero
    /// </summary>
    /// <param name="descrizione">Descrizione dell'articolo da stampare nel prezzo a zero</param>
    /// <param name="quantita">La quantià dell'articolo venduto a zero</param>
    /// <returns>Il testo formattato da inviare alla stampate</returns>
    private string GetRigaDescrizioneImportoZero(string descrizione, int quantita)
    {
      // Builds a fixed-width text line ending in " 0,00" for zero-price items. With 24 columns and
      // quantity 1, the description is padded or cut to 19 characters. With quantity 3, the line
      // starts with "3x" and the description gets 17 characters, so the line is still 24
      // characters.
      string risultato = string.Empty;
      //con la dimensione standard 0,00 sono 4 lettere
      int dimPrezzo = " 0,00".Length;
      descrizione = GetStringaFormattata(descrizione);
      if (quantita == 1)
        risultato = descrizione.PadRight(mNumeroColonne - dimPrezzo).Substring(0, mNumeroColonne - dimPrezzo) + " 0,00";
      else
      {
        risultato = quantita.ToString() + "x";
        //inserisce la lunghezza del prezzo e della quantità
        dimPrezzo += risultato.Length;
        risultato += descrizione.PadRight(mNumeroColonne - dimPrezzo).Substring(0, mNumeroColonne - dimPrezzo) + " 0,00";
      }

      return risultato;
    }
    #endregion
  }
}
