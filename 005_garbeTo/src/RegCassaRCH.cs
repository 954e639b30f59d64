/*
 * Drives a fiscal cash register over a serial line or Ethernet by turning the base class's
 * receipt, invoice, payment, discount, display and report operations into the device's short text
 * commands. Each command goes through EseguiComando, which frames it with CreaBuffer (header,
 * length, rolling packet digit, XOR checksum, ETX), writes it, reads the reply with LeggiDati and
 * acknowledges it in GestioneBufferRicevuto. EseguiComandi splits semicolon-separated sequences
 * into separate frames and stops at the first failure. Several command templates start with
 * built-in defaults that CaricaXML replaces from an xmlrch.xml file next to the assembly, when
 * that file exists. Slow operations raise SendTimeout and ReadTimeout for their duration and put
 * the saved values back afterwards.
 */
using System;
using System.Text;
using System.IO.Ports;
using System.Threading;
using System.Xml;
using System.Reflection;
using System.IO;

namespace garbeTo
{
    /// <summary>
    /// Some operations send nothing and return a fixed result: AnnullaFattura, FineStampa,
    /// ChiudiScontrino and StampaLetturaGiornaliera return true, while AzzeraReparti and
    /// StampaRigheCortesia return false.
    /// </summary>
    public class RegCassaRCH : GestoreStampantiFiscali
    {
        #region variabili private
        /// <summary>
        /// When true, InizioStampa reports success even if mInizioStampa is empty; when false, that
        /// case sets Errore and returns false.
        /// </summary>
        private bool mIgnoraComandoNonDefinito;
        private bool mInviaNotificaStampante;
        private bool mNonStampareNonFiscaleSuSNF;
        /// <summary>
        /// Single-digit packet counter that CreaBuffer appends to every frame and then advances,
        /// wrapping 0..9. It is shared by all commands and status queries, so it keeps counting
        /// across calls.
        /// </summary>
        private int packIDCorrente;
        /// <summary>
        /// Printer line width exposed through NumeroColonne; nothing in this class reads it when
        /// formatting text.
        /// </summary>
        private int mNumeroColonne = 32;
        #endregion

        #region Proprietà
        public bool NonStampareNonFiscaleSuSNF
        {
            get { return mNonStampareNonFiscaleSuSNF; }
            set { mNonStampareNonFiscaleSuSNF = value; }
        }

        public bool InviaNotificaStampante
        {
            get { return mInviaNotificaStampante; }
            set { mInviaNotificaStampante = value; }
        }
        #endregion

        #region Comandi da XML
        /// <summary>
        /// Payment templates: StampaPagamento fills {0} with the amount in cents from
        /// GetFormatoImportoFiscale and {1} with the padded description, which these defaults do
        /// not use. If the XML file exists but lacks a node, CaricaXML sets the matching template
        /// to an empty string.
        /// </summary>
        private string mStampaPagamentoContanti = "=T1/${0}";
        private string mStampaPagamentoSospeso = "=T2/${0}";
        private string mStampaPagamentoAssegno = "=T3/${0}";
        private string mStampaPagamentoCC = "=T4/${0}";
        private string mStampaPagamentoBancomat = "=T5/${0}";
        private string mStampaPagamentoBuonoPasto = "=T6/${0}";
        /// <summary>
        /// Value-modifier templates filled by StampaModificatoreInterna: {0} is the amount in cents
        /// and, for the row variants, {1} is the department. For example, a row discount of 2.50
        /// with the default gives "=V/$250".
        /// </summary>
        private string mScontoValoreRiga = "=V/${0}";
        private string mScontoValoreSubtotale = "=V/${0}";
        private string mMaggiorazioneValoreRiga = "=V+/${0}";
        private string mMaggiorazioneValoreSubtotale = "=V+/${0}";
        private string mScontoPercentualeRiga = "=%/*{0}";
        private string mScontoPercentualeSubtotale = "=%/*{0}";
        private string mMaggiorazionePercentualeRiga = "=%+/*{0}";
        private string mMaggiorazionePercentualeSubtotale = "=%+/*{0}";
        /// <summary>
        /// Semicolon-separated sequence run by StampaLetturaReparti through EseguiComandi, one
        /// frame per element. Unlike the other templates, it keeps this default when the XML node
        /// is missing.
        /// </summary>
        private string mStampaLetturaReparti = "=C2;=C501/$1;=C1";
        /// <summary>
        /// {0} receives one line of text, or a single space for blank lines, in StampaRigheFisse.
        /// </summary>
        private string mStampaRigheFisse = "=\"/?A/({0})";
        /// <summary>
        /// Extra characters that the constructors add to ListCharAmmessi. Only CaricaXML can fill
        /// it, so with no XML file nothing is added.
        /// </summary>
        private string mCaratteriAmmessi = string.Empty;
        /// <summary>
        /// InizioStampa only checks that this is non-empty and then sends the literal "=K".
        /// CaricaXML does not read a value for it.
        /// </summary>
        private string mInizioStampa = "=K";



        #endregion


        /// <summary>
        /// Calls the base constructor with true and sets up the default serial port COM1 at 9600
        /// 8N1. SendTimeout 5 is in seconds, because SendToSerial multiplies it by 1000 for its
        /// wait. CaricaXML must run before the merge loop, because mCaratteriAmmessi only gets
        /// content from the XML file.
        /// </summary>
        public RegCassaRCH(EnumLingua lingua)
            : base(true, lingua)
        {
            //setta porta seriale di default
            this.ImpostaSeriale("COM1");
            this.SendTimeout = 5;
            this.ReadTimeout = 3;

            CaricaXML();
            // Adds each allowed character once; characters already in ListCharAmmessi, or repeated
            // in the XML value, are skipped.
            foreach (char c in mCaratteriAmmessi)
            {
                if (!ListCharAmmessi.Contains(c))
                {
                    ListCharAmmessi.Add(c);
                }
            }
        }

        /// <summary>
        /// Same setup as the other constructor, except that the COM1 default and the 5/3 timeouts
        /// apply only to the serial interface. Ethernet instances keep whatever timeouts the base
        /// class sets.
        /// </summary>
        public RegCassaRCH(EnumLingua lingua, TipoInterfaccia tipoInterfaccia)
            : base(tipoInterfaccia, lingua)
        {
            // Timeouts are set only inside this branch, so an Ethernet instance never receives the
            // 5/3 values.
            if (tipoInterfaccia == TipoInterfaccia.Seriale)
            {
                this.ImpostaSeriale("COM1");
                this.SendTimeout = 5;
                this.ReadTimeout = 3;
            }
            CaricaXML();
            foreach (char c in mCaratteriAmmessi)
            {
                if (!ListCharAmmessi.Contains(c))
                {
                    ListCharAmmessi.Add(c);
                }
            }
        }
        #region Caricamento Variabili dall'XML
        /// <summary>
        /// Looks for xmlrch.xml in the assembly's directory, not the working directory. With no
        /// file, every template keeps its default. With a file, each entry is read from
        /// Modello/&lt;Name&gt;/Valore. A present node must have a Valore child, because its text
        /// is read directly. A missing node empties that template, which for modifiers means
        /// StampaModificatoreInterna sends nothing.
        /// </summary>
        void CaricaXML()
        {
            var di = Path.GetDirectoryName(Assembly.GetAssembly(this.GetType()).Location);
            var filexml = Path.Combine(di, "xmlrch.xml");
            if (File.Exists(filexml))
            {
                var xmlfile = File.ReadAllText(filexml);
                //carica e imposta le variabili
                string xmlvalue;
                XmlDocument savedoc = new XmlDocument();
                // With no resolver, the parser does not fetch external DTDs or entities referenced
                // by the file.
                savedoc.XmlResolver = null;
                savedoc.LoadXml(xmlfile);

                XmlNode modello = savedoc.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeRiga");
                if (modello != null)
                {
                    mScontoPercentualeRiga = modello["Valore"].InnerText;
                }
                else
                {
                    mScontoPercentualeRiga = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/ScontoPercentualeSubtotale");
                if (modello != null)
                {
                    mScontoPercentualeSubtotale = modello["Valore"].InnerText;
                }
                else
                {
                    mScontoPercentualeSubtotale = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/ScontoValoreRiga");
                if (modello != null)
                {
                    mScontoValoreRiga = modello["Valore"].InnerText;
                }
                else
                {
                    mScontoValoreRiga = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/ScontoValoreSubtotale");
                if (modello != null)
                {
                    mScontoValoreSubtotale = modello["Valore"].InnerText;
                }
                else
                {
                    mScontoValoreSubtotale = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeRiga");
                if (modello != null)
                {
                    mMaggiorazionePercentualeRiga = modello["Valore"].InnerText;
                }
                else
                {
                    mMaggiorazionePercentualeRiga = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/MaggiorazionePercentualeSubtotale");
                if (modello != null)
                {
                    mMaggiorazionePercentualeSubtotale = modello["Valore"].InnerText;
                }
                else
                {
                    mMaggiorazionePercentualeSubtotale = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreRiga");
                if (modello != null)
                {
                    mMaggiorazioneValoreRiga = modello["Valore"].InnerText;
                }
                else
                {
                    mMaggiorazioneValoreRiga = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/MaggiorazioneValoreSubtotale");
                if (modello != null)
                {
                    mMaggiorazioneValoreSubtotale = modello["Valore"].InnerText;
                }
                else
                {
                    mMaggiorazioneValoreSubtotale = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoContanti");
                if (modello != null)
                {
                    mStampaPagamentoContanti = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaPagamentoContanti = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoAssegno");
                if (modello != null)
                {
                    mStampaPagamentoAssegno = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaPagamentoAssegno = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoCC");
                if (modello != null)
                {
                    mStampaPagamentoCC = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaPagamentoCC = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBuonoPasto");
                if (modello != null)
                {
                    mStampaPagamentoBuonoPasto = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaPagamentoBuonoPasto = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoBancomat");
                if (modello != null)
                {
                    mStampaPagamentoBancomat = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaPagamentoBancomat = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaPagamentoSospeso");
                if (modello != null)
                {
                    mStampaPagamentoSospeso = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaPagamentoSospeso = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaRigheFisse");
                if (modello != null)
                {
                    mStampaRigheFisse = modello["Valore"].InnerText;
                }
                else
                {
                    mStampaRigheFisse = string.Empty;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/StampaLetturaReparti");
                if (modello != null)
                {
                    // No else branch here: a missing StampaLetturaReparti node leaves the default
                    // sequence in place instead of clearing it.
                    mStampaLetturaReparti = modello["Valore"].InnerText;
                }

                modello = savedoc.DocumentElement.SelectSingleNode("Modello/CaratteriAmmessi");
                if (modello != null)
                {
                    // InnerXml returns markup, so characters written as entities in the file reach
                    // ListCharAmmessi in their escaped form, one character at a time, rather than
                    // decoded.
                    mCaratteriAmmessi = modello["Valore"].InnerXml;
                }
                else
                {
                    mCaratteriAmmessi = string.Empty;
                }
            }
        }
        #endregion

        #region Impostazione Seriale da Codice
        /// <summary>
        /// Fixed line settings: 9600 baud, 8 data bits, no parity, one stop bit and no flow
        /// control, passed to the base overload that takes all six values.
        /// </summary>
        public void ImpostaSeriale(string porta)
        {
            this.ImpostaSeriale(porta, 9600, 8, Parity.None, StopBits.One, Handshake.None);
        }
        #endregion

        public override bool Stampa()
        {
            return base.Stampa();
        }

        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Any exception from Apri becomes false plus a message in Errore. On serial the message is
        /// a fixed resource text; on Ethernet it includes the exception's own message.
        /// </summary>
        public override bool InizioComunicazione()
        {
            bool ris = true;
            try
            {
                ris = Apri();
            }
            catch (Exception ex)
            {
                if (this.mInterfaccia == TipoInterfaccia.Seriale)
                    this.Errore = GetRisorsa("ErrConnessionePortaSeriale");
                else
                    this.Errore = string.Format(GetRisorsa("ErrConnessioneEth"), ex.Message);
                ris = false;
            }
            return ris;
        }

        /// <summary>
        /// Stores the full exception text, stack trace included, in Errore when Chiudi fails.
        /// </summary>
        public override bool FineComunicazione()
        {
            bool ris = true;
            try
            {
                this.Chiudi();
            }
            catch (Exception ex)
            {
                this.Errore = ex.ToString();
                ris = false;
            }
            return ris;
        }

        /// <summary>
        /// Returns the result of the "=K" command. Only an empty mInizioStampa with the ignore flag
        /// off yields an error without sending anything.
        /// </summary>
        public override bool InizioStampa()
        {
            bool ris = true; ;
            if (!String.IsNullOrEmpty(mInizioStampa))
                ris = EseguiComando("=K");
            else
            {
                if (!mIgnoraComandoNonDefinito)
                {
                    ris = false;
                    this.Errore = string.Format(GetRisorsa("ErrComandoXXNonDisponibile"), "InizioStampa");
                }
            }
            return ris;
        }

        public override bool FineStampa()
        {
            return true;
        }

        /// <summary>
        /// Sends a single "=f" whatever numRighe is.
        /// </summary>
        public override bool AvanzamentoCarta(int numRighe)
        {
            bool ris = EseguiComando("=f");
            return ris;
        }

        public override bool StampaComando(string stringaFormattata)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool TagliaCarta(garbeTo.Enumerazioni.TipoTaglio tipo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool InizioStampaNonFiscale()
        {
            bool ris;
            if (mNonStampareNonFiscaleSuSNF)
                ris = EseguiComando("=o/*1");
            else
                ris = EseguiComando("=o");
            return ris;
        }

        public override bool FineStampaNonFiscale()
        {
            bool ris = EseguiComando("=c");
            return ris;
        }

        /// <summary>
        /// With an empty code, sends five "=A/$n/(...)" fields, padded or cut to 30 characters for
        /// the name and 36 for the rest. With a code, it wraps five "&gt;&gt;/?A/(11" records
        /// between "=C4" and "=C1", each with a 20-character text. The code is left-padded with
        /// zeros to 13 digits, so "42" gives "0000000000042"; longer codes are not cut. Command
        /// results are not checked, and the method returns true.
        /// </summary>
        public virtual bool ConfiguraClienteFattura(string codice, string nominativo, string indirizzo1,
            string indirizzo2, string partitaiva, string descrizione)
        {
            bool ris=true;
            if (String.IsNullOrEmpty(codice))
            {
                // PadRight followed by Substring makes the field exactly the given width: "abc"
                // becomes "abc" plus 27 spaces, and longer text is cut at 30.
                EseguiComando("=A/$1/(" + GetStringaFormattata(nominativo).PadRight(30).Substring(0, 30) + ")");
                EseguiComando("=A/$2/(" + GetStringaFormattata(indirizzo1).PadRight(36).Substring(0, 36) + ")");
                EseguiComando("=A/$3/(" + GetStringaFormattata(indirizzo2).PadRight(36).Substring(0, 36) + ")");
                EseguiComando("=A/$4/(" + GetStringaFormattata(partitaiva).PadRight(36).Substring(0, 36) + ")");
                EseguiComando("=A/$5/(" + GetStringaFormattata(descrizione).PadRight(36).Substring(0, 36) + ")");
            }
            else
            {
                EseguiComando("=C4");
                EseguiComando(">>/?A/(11" + codice.PadLeft(13,'0') 
                    + GetStringaFormattata(nominativo).PadRight(20).Substring(0, 20)
                    + "00000000101");
                EseguiComando(">>/?A/(11" + codice.PadLeft(13, '0') 
                    + GetStringaFormattata(indirizzo1).PadRight(20).Substring(0, 20)
                    + "00000000002");
                EseguiComando(">>/?A/(11" + codice.PadLeft(13, '0') 
                    + GetStringaFormattata(indirizzo2).PadRight(20).Substring(0, 20)
                    + "00000000003");
                EseguiComando(">>/?A/(11" + codice.PadLeft(13, '0') 
                    + GetStringaFormattata(partitaiva).PadRight(20).Substring(0, 20)
                    + "00000000004");
                EseguiComando(">>/?A/(11" + codice.PadLeft(13, '0') 
                    + GetStringaFormattata(descrizione).PadRight(20).Substring(0, 20)
                    + "00000000005");
                EseguiComando("=C1");
            }
            return ris;
        }

        public override bool InizioFattura(string numero, decimal totale)
        {
            bool ris = EseguiComando("=F/*4");
            return ris;
        }

        /// <summary>
        /// Sends "=K", "=C1" and then "=A" plus the customer id, and only the last result is kept.
        /// If it succeeds, the two-argument InizioFattura runs, but its result is not returned.
        /// </summary>
        public virtual bool InizioFattura(string numero, decimal totale, string idCliente)
        {
            bool ris = EseguiComando("=K");
            ris = EseguiComando("=C1");
            ris = EseguiComando("=A"+idCliente);
            if (ris)
            {
                this.InizioFattura(numero, totale);
            }
            return ris;
        }

        public override bool AnnullaFattura()
        {

            return true;
        }

        public override bool SetNumeroFattura(int numeroFattura)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Closing an invoice is the same as closing a fiscal receipt here: it delegates to
        /// FineStampaFiscale.
        /// </summary>
        public override bool FineFattura(string descrizione, decimal totale)
        {
            return this.FineStampaFiscale();
        }

        /// <summary>
        /// Null or empty input is replaced by one space, so the command always carries a character
        /// between the parentheses. Text is not cut to the line width here.
        /// </summary>
        public override bool StampaStringa(string stringa)
        {
            bool ris = true;
            if (String.IsNullOrEmpty(stringa))
                stringa = " ";
            else
                stringa = GetStringaFormattata(stringa);

            string comando = string.Format("=\"/({0})", stringa);
            ris = EseguiComando(comando);
            return ris;
        }

        public override bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario,
            int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool ris = true;
            string sreparto = reparto.ToString();
            string sprezzo = GetFormatoImportoFiscale(prezzoUnitario);
            string squantita = quantita.ToString();
            // An empty description skips formatting and padding and is sent as empty parentheses.
            if (descrizione != String.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(20).Substring(0, 20);
            }
            string comando = string.Format("=R{3}/${2}/({0})/*{1}", descrizione, squantita, sprezzo, sreparto);
            ris = EseguiComando(comando);
            return ris;
        }

        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            bool ris = true;
            // Uses the same "?A" line form as the default fixed-line template, with no truncation
            // of the text.
            string comando = string.Format("=\"/?A/({0})", GetStringaFormattata(descrizione));
            ris = EseguiComando(comando);
            return ris;
        }

        /// <summary>
        /// Reuses StampaRigaArticolo with a description built from the "DescReparto" resource and
        /// the department number, so it goes through the same padding to 20 characters.
        /// </summary>
        public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita,
            decimal totale, decimal aliquotaReparto)
        {
            bool ris = true;
            string descrizione = string.Format(GetRisorsa("DescReparto"), reparto.ToString());
            ris = StampaRigaArticolo(descrizione, reparto, prezzoUnitario, quantita, totale, aliquotaReparto);
            return ris;
        }

        public override bool StampaSubtotale()
        {
            bool ris = true;
            ris = EseguiComando("=S");
            return ris;
        }

        /// <summary>
        /// Subtotal variant: StampaModificatoreInterna receives department 1, which only the row
        /// templates place in the command.
        /// </summary>
        public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria)
        {
            return this.StampaModificatoreInterna(mod, importo, 1, descrizione, descSecondaria);
        }

        /// <summary>
        /// Row variant: passes the department through, and aliquota is not used.
        /// </summary>
        public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquota, string descSecondaria)
        {
            return this.StampaModificatoreInterna(mod, importo, reparto, descrizione, descSecondaria);
        }

        /// <summary>
        /// Chooses the template for mod and fills it. Value modifiers get the amount in cents;
        /// percentage modifiers get "#0.00" text. Subtotal templates take {0} amount, {1}
        /// description, {2} secondary description. Row templates insert the department as {1} and
        /// shift the descriptions, and percentage templates have no secondary description. An
        /// unknown mod or an empty template leaves comando empty: nothing is sent and the result is
        /// true.
        /// </summary>
        private bool StampaModificatoreInterna(Enumerazioni.Modificatori mod, decimal importo, int reparto, string descrizione, string descrizioneSecondaria)
        {
            bool ris = true;
            string simporto = string.Empty;
            string modificatore = string.Empty;
            string comando=string.Empty;
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                    modificatore = mScontoValoreSubtotale;
                    simporto = GetFormatoImportoFiscale(importo);
                    comando = string.Format(modificatore, simporto, descrizione, descrizioneSecondaria);
                    break;
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                    modificatore = mScontoValoreRiga;
                    simporto = GetFormatoImportoFiscale(importo);
                    comando = string.Format(modificatore, simporto, reparto, descrizione, descrizioneSecondaria);
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                    modificatore = mMaggiorazioneValoreSubtotale;
                    simporto = GetFormatoImportoFiscale(importo);
                    comando = string.Format(modificatore, simporto, descrizione, descrizioneSecondaria);
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                    modificatore = mMaggiorazioneValoreRiga;
                    simporto = GetFormatoImportoFiscale(importo);
                    comando = string.Format(modificatore, simporto, reparto, descrizione, descrizioneSecondaria);
                    break;
                case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                    modificatore = mScontoPercentualeSubtotale;
                    // The comma-to-dot replacement gives a dot decimal separator even under a
                    // culture that formats 10 as "10,00".
                    simporto = importo.ToString("#0.00").Replace(",", ".");
                    comando = string.Format(modificatore, simporto, descrizione);
                    break;
                case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                    modificatore = mScontoPercentualeRiga;
                    simporto = importo.ToString("#0.00").Replace(",", ".");
                    comando = string.Format(modificatore, simporto, reparto, descrizione);
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
                    modificatore = mMaggiorazionePercentualeSubtotale;
                    simporto = importo.ToString("#0.00").Replace(",", ".");
                    comando = string.Format(modificatore, simporto, descrizione);
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
                    modificatore = mMaggiorazionePercentualeRiga;
                    simporto = importo.ToString("#0.00").Replace(",", ".");
                    comando = string.Format(modificatore, simporto, reparto, descrizione);
                    break;
            }
            // This guard is what makes a template emptied by CaricaXML a silent no-op instead of
            // an empty frame.
            if (!string.IsNullOrEmpty(comando))
            {
                ris = EseguiComando(comando);
            }
            return ris;
        }


        public override bool AnnullaScontrino()
        {
            bool ris = true;
            ris = EseguiComando("=k");
            return ris;
        }

        /// <summary>
        /// Sends "=s" and then the row command as two frames through EseguiComandi, with a 40 ms
        /// pause between them, and stops if "=s" fails. The department is two digits and the
        /// quantity has three decimals with a dot, so (3, 2) gives "=R03" and "*2.000". A semicolon
        /// inside the description would also be taken as a separator.
        /// </summary>
        public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario,
            int quantita, decimal totale, decimal aliquota, string descSecondaria)
        {
            bool ris = true;
            string sreparto = reparto.ToString("00");
            string sprezzo = GetFormatoImportoFiscale(prezzoUnitario);
            string squantita = quantita.ToString("#0.000").Replace(',', '.');
            if (descrizione != String.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(20).Substring(0, 20);
            }
            string comando = string.Format("=s;=R{3}/${2}/({0})/*{1}", descrizione, squantita, sprezzo, sreparto);
            ris = EseguiComandi(comando);
            return ris;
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
        /// Unlisted payment types fall through to the cash template. The description is padded or
        /// cut to 18 characters and offered as {1}. Both ReadTimeout and ReadToCharTimeout are set
        /// to 60000 for this one command, and on serial the port's own ReadTimeout too. The
        /// object's values are restored in the finally block.
        /// </summary>
        public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
        {
            bool ris = true;
            string sImporto = GetFormatoImportoFiscale(importo);
            string comando;
            string stampaPagamento = string.Empty;

            switch (tipo)
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    stampaPagamento = mStampaPagamentoAssegno;
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    stampaPagamento = mStampaPagamentoBuonoPasto;
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    stampaPagamento = mStampaPagamentoCC;
                    break;
                case Enumerazioni.TipoPagamento.Bancomat:
                    stampaPagamento = mStampaPagamentoBancomat;
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    stampaPagamento = mStampaPagamentoSospeso;
                    break;
                case Enumerazioni.TipoPagamento.Contanti:
                default:
                    stampaPagamento = mStampaPagamentoContanti;
                    break;
            }

            if (!string.IsNullOrEmpty(descrizione))
                descrizione = descrizione.PadRight(18, ' ').Substring(0, 18);
            //questo modello non prevede la descrizione
            comando = string.Format(stampaPagamento, sImporto, descrizione);
            // Saves the current values so the finally block can restore them after the long wait
            // for the payment reply.
            int timeout = this.ReadTimeout;
            int rtc = this.ReadToCharTimeout;
            try
            {
                this.ReadTimeout = 60000;
                this.ReadToCharTimeout = 60000;
                int tmpReadTimeout = 0;
                if (this.mInterfaccia == TipoInterfaccia.Seriale)
                {
                    tmpReadTimeout = this.SerialPort.ReadTimeout;
                    this.SerialPort.ReadTimeout = 60000;
                }
                ris = EseguiComando(comando);
                if (this.mInterfaccia == TipoInterfaccia.Seriale)
                {
                    this.SerialPort.ReadTimeout = tmpReadTimeout;
                }
            }
            finally
            {
                this.ReadTimeout = timeout;
                this.ReadToCharTimeout = rtc;
            }
            return ris;
        }

        /// <summary>
        /// Sends one blank line first, then one command per message, with null or empty entries
        /// printed as a space; two messages therefore give three commands. A failed line does not
        /// stop the loop, and only the last command's result is returned.
        /// </summary>
        public override bool StampaRigheFisse(string[] messaggio)
        {
            bool ris = true;
            ris = EseguiComando(string.Format(mStampaRigheFisse, " "));
            foreach (var msg in messaggio)
            {
                string tmpstr=string.Format(mStampaRigheFisse, " ");
                if (!String.IsNullOrEmpty(msg))
                    tmpstr = string.Format(mStampaRigheFisse, GetStringaFormattata(msg));
                ris = EseguiComando(tmpstr);
            }
            return ris;
        }

        public override bool StampaRigheCortesia(string[] messaggio)
        {
            return false;
        }

        /// <summary>
        /// Prints a blank line and then the code, each through StampaStringa; the code is sent only
        /// if the blank line succeeded.
        /// </summary>
        public override bool StampaCodFiscPIva(string codice)
        {
            bool ris = true;
            ris = StampaStringa(string.Empty);
            if (ris)
                ris=StampaStringa(codice);
            return ris;
        }

        public override bool ChiudiScontrino(bool isTaglioCarta)
        {
            //non esiste comando: solo del pagamento
            return true;
        }

        /// <summary>
        /// Raises SendTimeout to 10 seconds and restores it in the finally block. When rch.txt
        /// exists in the working directory, only its presence is checked. In that case the first
        /// two commands are sent, then a one-second pause precedes "=C1"; otherwise all three go as
        /// one sequence. In the first case, only the result of "=C1" is returned.
        /// </summary>
        public override bool RistampaScontrino()
        {
            bool ris;
            int tempst = SendTimeout;
            this.SendTimeout = 10;
            try
            {
                if (File.Exists("rch.txt"))
                {
                    ris = EseguiComandi("=C3;=C453/$1");
                    Thread.Sleep(1000);
                    ris = EseguiComandi("=C1");
                }
                else
                    ris = EseguiComandi("=C3;=C453/$1;=C1");
            }
            finally
            {
                this.SendTimeout = tempst;
            }
            return ris;
        }

        /// <summary>
        /// Sets both timeouts to 20 for the run. It reads rch.txt from the working directory first
        /// and falls back to the assembly's directory only when that file does not exist. The whole
        /// content must equal "true" ignoring case, so a trailing newline makes the comparison
        /// fail. Any read exception is swallowed and counts as false. The saved timeouts are put
        /// back at the end.
        /// </summary>
        public override bool ChiusuraGiornaliera()
        {
            bool ris;
            //mantenendo per retrocompatibilita' anche se il chiusura fiscale viene richiesto anche in caso non siano state fatte vendite
            int stime = this.SendTimeout;
            int rtime = this.ReadTimeout;
            this.SendTimeout=20;
            this.ReadTimeout=20;
            bool isChiusuraFiscale = false;
            try
            {
                if (File.Exists("rch.txt"))
                {
                    string fileValue = File.ReadAllText("rch.txt");
                    if (!string.IsNullOrEmpty(fileValue) && string.Compare(fileValue, "true", true) == 0)
                        isChiusuraFiscale = true;
                }
                else
                {
                    string dirName = Path.GetDirectoryName(this.GetType().Assembly.Location);
                    string ric = Path.Combine(dirName, "rch.txt");
                    if (File.Exists(ric))
                    {
                        string fileValue = File.ReadAllText(ric);
                        if (!string.IsNullOrEmpty(fileValue) && string.Compare(fileValue, "true", true) == 0)
                            isChiusuraFiscale = true;
                    }
                }
            }
            catch { }
            // With the flag, the "=C3;=C10" sequence is wrapped by the extra command groups;
            // without it, only that sequence runs. Intermediate results are overwritten.
            if (isChiusuraFiscale)
            {
                ris = EseguiComandi("=K;=C1;=C4;=C119;=R1;=C;=C121;=R1;=C");
                ris = EseguiComandi("=C3;=C10");
                ris = EseguiComandi("=C4;=C119;=R0;=C");
            }
            else
            {
                ris = EseguiComandi("=C3;=C10");
            }
            // After a 300 ms pause, "=K;=C1" runs in every case, and its result is the one
            // returned.
            Thread.Sleep(300);
            ris=EseguiComandi("=K;=C1");

            this.SendTimeout = stime;
            this.ReadTimeout = rtime;
            return ris;
        }

        public override bool AperturaCassetto()
        {
            bool ris = EseguiComando("=C86");
            return ris;
        }

        public override bool AzzeraReparti()
        {
            return false;
        }

        /// <summary>
        /// Runs the configurable sequence with SendTimeout 10 and then puts the previous value
        /// back.
        /// </summary>
        public override bool StampaLetturaReparti()
        {
            bool ris;
            int tempst = SendTimeout;
            SendTimeout = 10;
            ris = EseguiComandi(mStampaLetturaReparti);
            SendTimeout = tempst;
            return ris;
        }

        /// <summary>
        /// Clears both 20-column display rows with spaces, then replaces the "DescTotale" resource
        /// text with "TOT   ". Messages under 20 characters go to row one only. A null or empty
        /// message returns false even after a successful clear, and so does a failed clear of row
        /// two.
        /// </summary>
        public override bool VisualizzaMessaggioDisplay(string messaggio)
        {
            bool ris = true;
            //Pulisce display
            string ridef = new string(' ', this.GetNumeroColonneDisplay());
            ris = EseguiComando(string.Format("=D1/({0})", ridef));
            if (ris)
            {
                ris = EseguiComando(string.Format("=D2/({0})", ridef));
                if (ris && !String.IsNullOrEmpty(messaggio))
                {
                    string descTotale = GetRisorsa("DescTotale");
                    if (!String.IsNullOrEmpty(descTotale) && messaggio.Contains(descTotale))
                    {
                        messaggio = messaggio.Replace(descTotale, "TOT   ");
                    }
                    if (messaggio.Length < this.GetNumeroColonneDisplay())
                    {
                        ridef = string.Format("=D1/({0})", messaggio);
                        ris = EseguiComando(ridef);
                    }
                    else
                    {
                        // For 20 or more characters, row one gets the first 20 characters and row
                        // two the rest; a message of exactly 20 characters gives an
                        // empty second row.
                        string rigauno = messaggio.Substring(0, GetNumeroColonneDisplay());
                        // Row two is not cut to the display width, so a 45-character message sends
                        // 25 characters there.
                        string rigadue = messaggio.Substring(GetNumeroColonneDisplay(), messaggio.Length - rigauno.Length);
                        rigauno = string.Format("=D1/({0})", rigauno);
                        rigadue = string.Format("=D2/({0})", rigadue);
                        ris = EseguiComando(rigauno);
                        if (ris)
                        {
                            ris = EseguiComando(rigadue);
                        }
                    }
                }
                else
                    ris = false;
            }
            return ris;
        }

        public override bool StampaTotRepartiGiornaliero()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaGiornaleFiscale()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Amount in cents: a 100.00 withdrawal becomes "=p/$10000". It goes through EseguiComandi,
        /// so it also gets the 40 ms pause.
        /// </summary>
        public override bool PrelievoCassa(decimal importo)
        {
            bool ris = true;
            string simporto = GetFormatoImportoFiscale(importo);
            string comando = string.Format("=p/${0}", simporto);
            ris = EseguiComandi(comando);
            return ris;
        }

        /// <summary>
        /// Same form as PrelievoCassa with the "=e" command; 12.30 becomes "=e/$1230".
        /// </summary>
        public override bool Deposito(decimal importo)
        {
            bool ris = true;
            string simporto = GetFormatoImportoFiscale(importo);
            string comando = string.Format("=e/${0}", simporto);
            ris = EseguiComandi(comando);
            return ris;
        }

        public override bool StampaChiusuraGiornaliera(DateTime data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaLetturaGiornaliera()
        {
            bool ris = true;
            return ris;
        }

        public override bool StampaIntestazione()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaScontrino(int numeroScontrino)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Same layout as StornaRigaArticolo, but the prefix frame is "=r". The two-digit
        /// department, three-decimal quantity and 20-character description apply here too.
        /// </summary>
        public bool Reso(string descrizione, int reparto, decimal prezzoUnitario,
            int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool ris = true;
            string sreparto = reparto.ToString("00");
            string sprezzo = GetFormatoImportoFiscale(prezzoUnitario);
            string squantita = quantita.ToString("#0.000").Replace(',', '.');
            if (descrizione != String.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(20).Substring(0, 20);
            }
            string comando = string.Format("=r;=R{3}/${2}/({0})/*{1}", descrizione, squantita, sprezzo, sreparto);
            ris = EseguiComandi(comando);
            return ris;
        }

        public override bool Reso(string descrizione, int reparto, decimal importo)
        {
            throw new Exception("Usa override");
        }

        #region Property

        public override int Operatore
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

        public override int NumeroColonne
        {
            get
            {
                return mNumeroColonne;
            }
            set
            {
                mNumeroColonne = value;
            }
        }

        /// <summary>
        /// The fixed display width that VisualizzaMessaggioDisplay uses both to build the clearing
        /// string and to split long messages.
        /// </summary>
        public override int GetNumeroColonneDisplay()
        {
            return 20;
        }

        public override int NumMaxRigheFisse
        {
            get { return -1; }
        }

        /// <summary>
        /// Returns the local system clock, not a time read from the device.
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
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool SetIntestazione(string[] valore)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool IsStampeNonFiscaliAbilitate
        {
            get { return true; }
        }

        public override bool IsSupportaEthernet
        {
            get
            {
                return true;
            }
        }

        public override bool IsScontriniSospesiAbilitati
        {
            get
            {
                return true;
            }
        }

        public override bool IsGestisceFattureSuFiscale
        {
            get
            {
                return true;
            }
        }

        public override bool IsDupliceCopiaFatturaAutomatica
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Selects the "$n" type field for EAN8, EAN13 or CODE39 and places the value between
        /// parentheses without checking or formatting it. Any other type leaves the command empty,
        /// and that empty command is still sent as a frame.
        /// </summary>
        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            bool ris = false;
            string comando = string.Empty;
            switch (tipoCodice)
            {
                case Enumerazioni.EnumCodiciABarre.EAN8:
                    comando = "=\"/$3/(" + valore + ")";
                    break;
                case Enumerazioni.EnumCodiciABarre.EAN13:
                    comando = "=\"/$2/(" + valore + ")";
                    break;
                case Enumerazioni.EnumCodiciABarre.CODE39:
                    comando = "=\"/$4/(" + valore + ")";
                    break;
            }
            ris = EseguiComando(comando);
            return ris;
        }

        #endregion


        /// <summary>
        /// Uses ReadTimeout and SendTimeout of 180 and restores them in the finally block. The date
        /// is written as six digits, ddMMyy. The whole semicolon string goes through EseguiComando,
        /// so it travels as one frame rather than being split.
        /// </summary>
        public override bool StampaDGFE(DateTime data, int daNumero, int aNumero)
        {
            bool ris;
            int tempst = SendTimeout;
            int tprt = this.ReadTimeout;
            SendTimeout = 180;
            this.ReadTimeout = 180;
            try
            {
                ris= EseguiComando(string.Format("=C3;=C452/$1/&{0}/[{1}/]{2};=C1", data.ToString("ddMMyy"),
                    daNumero.ToString(), aNumero.ToString()));
            }
            finally
            {
                SendTimeout = tempst;
                this.ReadTimeout = tprt;
            }
            return ris;
        }
        /// <summary>
        /// Same handling as the number-range overload, with both dates as ddMMyy and the full
        /// sequence sent in a single frame.
        /// </summary>
        public override bool StampaDGFE(DateTime daData, DateTime aData)
        {
            bool ris;
            int tempst = SendTimeout;
            int tprt = this.ReadTimeout;
            SendTimeout = 180;
            this.ReadTimeout = 180;
            try
            {
                ris=EseguiComando(string.Format("=C3;=C451/$1/&{0}/[{1};=C1", daData.ToString("ddMMyy"), aData.ToString("ddMMyy")));
            }
            finally
            {
                SendTimeout = tempst;
                this.ReadTimeout = tprt;
            }
            return ris;
        }

        #region Funzioni preposte a eseguire i comandi
        /// <summary>
        /// Splits on ';' and sends each part as its own frame, for example "=C3;=C10" becomes two
        /// frames. There is a 40 ms pause after every frame, failed ones included, and the loop
        /// stops at the first failure. An empty string or a trailing ';' produces an empty command
        /// that is still sent.
        /// </summary>
        private bool EseguiComandi(string comandi)
        {
            bool risposta = true;
            string[] sarray = comandi.Split(';');
            foreach (string comando in sarray)
            {
                risposta = this.EseguiComando(comando);
                Thread.Sleep(40);
                if (!risposta)
                    break;
            }
            return risposta;
        }
       
        /// <summary>
        /// A command succeeds when the write succeeds and a reply other than NAK arrives; a null
        /// reply after a good write counts as failure in the three-argument overload.
        /// </summary>
        protected bool EseguiComando(string messaggio)
        {
            // The reply is discarded; callers of this overload see only success or failure.
            char[] risposta = new char[0];
            return EseguiComando(messaggio, out risposta);
        }
        private bool EseguiComando(string messaggio, out char[] risposta)
        {
            return this.EseguiComando(messaggio, out risposta, false);
        }
        /// <summary>
        /// Builds the frame, writes it and reads the reply. LeggiDati returns null for a NAK or no
        /// reply, which gives false. Any non-null reply is acknowledged and gives true, even when
        /// it carries an 'E' error marker; that case only fills Errore.
        /// </summary>
        private bool EseguiComando(string messaggio, out char[] risposta, bool timeout)
        {
            bool ok = true;
            char[] comando = CreaBuffer(messaggio);
            risposta = null;
            if (WriteBytes(comando))
            {
                risposta = LeggiDati();
                if (risposta != null)
                {
                    ok = GestioneBufferRicevuto(risposta);
                }
                else
                    ok = false;
            }
            else
                ok = false;
            return ok;
        }
        /// <summary>
        /// The frame is STX, "01", the command length as three digits, 'N', the command, the packet
        /// digit, two uppercase hex checksum characters and ETX. The checksum is the XOR of every
        /// character before it. For "=S" with packet digit 0, the body "01002N=S0" after STX XORs
        /// to 0x21, giving "...0" "21" ETX. Convert.ToByte throws for characters above 0xFF.
        /// </summary>
        private char[] CreaBuffer(string comando)
        {
            string comandoHeader = new string(new char[] { (char)0x02, '0', '1' });
            StringBuilder sb = new StringBuilder();
            sb.Append(comandoHeader);
            // The length counts only the command text, not the header or trailer, so "=S" gives
            // "002".
            sb.Append(comando.Length.ToString("000"));
            sb.Append("N");  //parte comando
            sb.Append(comando);
            // Advances after use and wraps with %= 10, so the digit sequence is 0,1,...,9,0,...
            sb.Append(this.packIDCorrente.ToString());
            this.packIDCorrente++;
            this.packIDCorrente %= 10;
            int cc = 0;
            int i;
            for (i = 0; i < sb.Length; i++)
                cc ^= Convert.ToByte(sb[i]);

            //aggiunge i due caratteri di CRC in esadecimale
            string sCrc = Convert.ToString(cc, 16).ToUpper().PadLeft(2, '0');
            sb.Append(sCrc.Substring(sCrc.Length - 2, 2));
            //ETX
            sb.Append((char)0x03);
            return sb.ToString().ToCharArray();
        }
        #endregion

        #region Funzioni preposte a leggere dalla porta seriale
        /// <summary>
        /// Signalled by OnSerialDataReceived and waited on by SendToSerial, so that a serial send
        /// can block until the device starts answering.
        /// </summary>
        System.Threading.AutoResetEvent sem = new AutoResetEvent(false);
        /// <summary>
        /// The base handler runs first, then the event is set so that a waiting SendToSerial wakes
        /// up.
        /// </summary>
        protected override void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            base.OnSerialDataReceived(sender, e);
            sem.Set();
        }
        /// <summary>
        /// Routes the base single-argument send through the waiting variant, so each such send
        /// waits for incoming data.
        /// </summary>
        protected override bool SendToSerial(char[] array)
        {
            return this.SendToSerial(array, true);
        }
        /// <summary>
        /// Resets the event before writing, so data left over from an earlier exchange cannot
        /// satisfy this wait. The wait is SendTimeout seconds, for example 5 gives 5000 ms. On
        /// timeout, the "ErrTimeoutSeriale" text goes to Errore and false is returned.
        /// </summary>
        protected bool SendToSerial(char[] array, bool isAttendiRisposta)
        {
            sem.Reset();
            base.SendToSerial(array);
            if (isAttendiRisposta)
            {
                if (!sem.WaitOne(this.SendTimeout * 1000, true))
                {
                    Errore = GetRisorsa("ErrTimeoutSeriale");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Reads one character first: a NAK (0x15) returns null, which callers treat as failure.
        /// Otherwise it reads up to ETX and returns only that second read. The indexes used by
        /// GestioneBufferRicevuto and the status queries refer to this buffer.
        /// </summary>
        private char[] LeggiDati()
        {
            char[] ris = ReadByte();
            if (ris != null)
            {
                if (ris[0] == 0x15)
                {
                    return null;
                }
            }
            char[] etx = { (char)0x03 };
            char[] risposta = ReadBytes(etx);
            return risposta;
        }

        /// <summary>
        /// Sends ACK (0x06) with a 3-second SendTimeout, restored in the finally block. On serial
        /// it does not wait for data after the ACK. The reply is then inspected: 'E' at index 7
        /// marks an error, with the family at 8 and a four-character code at 9..12, so error
        /// replies must be at least 13 characters long. Only true errors set Errore, since warnings
        /// come back with isErrore false. The result is true whenever a buffer was given.
        /// </summary>
        private bool GestioneBufferRicevuto(char[] bufferRicevuto)
        {
            bool risposta = true;
            if (bufferRicevuto != null)
            {
                int tempSendTimeout = SendTimeout;
                SendTimeout = 3;
                try
                {
                    //ACK
                    if (this.mInterfaccia == TipoInterfaccia.Ethernet)
                    {
                        char[] ack = { (char)0x6 };
                        this.WriteBytes(ack);
                    }
                    else
                    {
                        char[] ack = { (char)0x6 };
                        // The false argument skips the reply wait, so the ACK does not block on
                        // the response semaphore.
                        SendToSerial(ack, false);
                    }
                }
                finally
                {
                    SendTimeout = tempSendTimeout;
                }
                char ricevuto = bufferRicevuto[7];
                if (ricevuto == 'E')
                {
                    char famigliaErrore = bufferRicevuto[8];
                    string codErrore = new string(new char[] { bufferRicevuto[9], bufferRicevuto[10],
                    bufferRicevuto[11],bufferRicevuto[12]});
                    bool isErrore = true;
                    string err = this.GetErroreStampanteFromCodice(famigliaErrore,
                        codErrore, out isErrore);
                    if (isErrore)
                    {
                        this.Errore = err;
                    }
                }
            }
            else
            {
                risposta = false;
            }
            return risposta;
        }
        #endregion

        /// <summary>
        /// Sends the "&lt;&lt;/?s" status query directly, without the ACK step of
        /// GestioneBufferRicevuto. A failed write, a NAK or no reply leaves the result OnLine. With
        /// 'E' at index 7, index 8 is mapped: 'C' to CoperchioAperto, 'G', 'S' and 'W' to Errore,
        /// 'P' to CartaEsaurita, and anything else to OnLine. Timeouts are set to 12 and put back
        /// at the end.
        /// </summary>
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            int tempst = SendTimeout;
            int rt = ReadTimeout;
            SendTimeout = 12;
            this.ReadTimeout = 12;
            Enumerazioni.StatoStampante ret = Enumerazioni.StatoStampante.OnLine;
            string comando = "<</?s";
            char[] comando2 = CreaBuffer(comando);
            char[] dataRead=null;
            if (WriteBytes(comando2))
            {
                dataRead = LeggiDati();
                if (dataRead != null)
                {
                    char famigliaErrore = dataRead[7];
                    bool hasError = (famigliaErrore == 'E');
                    if(hasError)
                    {
                        char statoErrore = dataRead[8];
                        switch (statoErrore)
                        {
                            case 'C':
                                ret = Enumerazioni.StatoStampante.CoperchioAperto;
                                break;
                            case 'G':
                            case 'S':
                            case 'W':
                                ret = Enumerazioni.StatoStampante.Errore;
                                break;
                            case 'P':
                                ret = Enumerazioni.StatoStampante.CartaEsaurita;
                                break;
                            default:
                                ret = Enumerazioni.StatoStampante.OnLine;
                                break;
                        }
                    }
                }
            }
            SendTimeout = tempst;
            this.ReadTimeout = rt;
            IsLanciaEccezioneInErrore = true;
            return ret;
        }

        /// <summary>
        /// Uses the same status query and reads the two-digit field at indexes 12..13. "00" to
        /// "04", "07" and "08" mean ScontrinoFiscaleInCorso; "05", "06", "09", "10", unknown codes,
        /// and no reply mean ScontriniNonInCorso.
        /// </summary>
        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            int tempst = SendTimeout;
            int rt = ReadTimeout;
            SendTimeout = 12;
            this.ReadTimeout = 12;
            Enumerazioni.StatoScontrino ret = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
            string comando = "<</?s";
            char[] comando2 = CreaBuffer(comando);
            char[] dataRead = null;
            if (WriteBytes(comando2))
            {
                dataRead = LeggiDati();
                if (dataRead != null)
                {
                    string trattamentoBiglietto = new string(new char[]{dataRead[12],dataRead[13]});
                    switch (trattamentoBiglietto)
                    {
                        case "05":
                        case "06":
                        case "09":
                        case "10":
                            ret = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
                            break;
                        case "00":
                        case "01":
                        case "02":
                        case "03":
                        case "04":
                        case "07":
                        case "08":
                            ret = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
                            break;
                        default:
                            ret = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
                            break;
                    }
                }
            }
            SendTimeout = tempst;
            this.ReadTimeout = rt;
            return ret;
        }

        /// <summary>
        /// Uses the same status query and parses the four characters at indexes 16..19, so "0123"
        /// gives 123. No reply or non-numeric text gives -1.
        /// </summary>
        public override int GetNumeroScontrino()
        {
            int tempst = SendTimeout;
            int rt = ReadTimeout;
            SendTimeout = 12;
            this.ReadTimeout = 12;
            int ris = -1;
            string comando = "<</?s";
            char[] comando2 = CreaBuffer(comando);
            char[] dataRead = null;
            if (WriteBytes(comando2))
            {
                dataRead = LeggiDati();
                if (dataRead != null)
                {
                    string nscontrino = new string(new char[] { dataRead[16],dataRead[17],dataRead[18],
                        dataRead[19]});
                    if (!int.TryParse(nscontrino, out ris))
                        ris = -1;
                }
            }
            SendTimeout = tempst;
            this.ReadTimeout = rt;
            return ris;
        }

        public override bool IsComunicazioneBidirezionale()
        {
            return true;
        }


        #region Gestione Errori
        /// <summary>
        /// Gestisce gli errori del RCH segnalati nel manuale operatore
        /// </summary>
        public string GetErroreStampanteFromCodice(char famigliaErrore, string codErrore, out bool isErrore)
        {
            // The first switch picks a resource text per family. 'W' also clears isErrore, while
            // 'N', 'O' and unknown families leave the text empty. The second switch wraps every
            // family except 'N', 'P' and 'C' into the "RCHErrore" format with the code. For
            // example, 'S' with "0012" becomes that format filled with the "RCHErrS" text and
            // "0012", while 'P' returns its resource text alone and 'N' returns an empty string.
            isErrore = true;
            string ret = string.Empty;
            switch (famigliaErrore)
            {
                case 'N':
                    break;
                case 'C':
                    ret = GetRisorsa("RCHErrC");
                    break;
                case 'P':
                    ret = GetRisorsa("RCHErrP");
                    break;
                case 'S':
                    ret = GetRisorsa("RCHErrS");
                    break;
                case 'W':
                    ret = GetRisorsa("RCHErrW");
                    isErrore = false;
                    break;
                case 'O':
                    //listino non attivo
                    break;
                case 'G':
                    ret = GetRisorsa("RCHErrG");
                    break;
                default:
                    break;
            }
            switch (famigliaErrore)
            {
                case 'N':
                case 'P':
                case 'C':
                    //niente: gestito a parte
                    break;
                default:
                    ret = string.Format(GetRisorsa("RCHErrore"), ret, codErrore);
                    break;
            }
            return ret;
        }
        #endregion

        #region utility
        /// <summary>
        /// Converts an amount to whole cents with at least three digits: 1.50 gives "150", 0.05
        /// gives "005", 0 gives "000", and negative amounts keep a leading minus. The format rounds
        /// away any fraction of a cent, so 12.345 gives "1235". There is no decimal separator, so
        /// the result does not depend on culture.
        /// </summary>
        public string GetFormatoImportoFiscale(decimal importo)
        {
            string ret = (importo * 100).ToString("#000");
            return ret;
        }
        #endregion
    }
}
