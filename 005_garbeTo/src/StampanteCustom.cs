/*
 * Drives a fiscal receipt printer over a serial port or Ethernet. Each receipt, invoice, report,
 * cash and status operation becomes a short command string built from digits and fixed-width
 * fields: amounts in cents padded to nine digits, and descriptions cut or padded to a set length.
 * Every command passes through EseguiComando. It frames the command with CreaBuffer, writes it,
 * reads the reply with LeggiDati and checks the reply with GestioneBufferRicevuto, which also
 * sends the ACK and fills Errore. The object holds shared state: a rolling two-digit frame
 * counter, an ACK-handling flag that can switch off for good, and read/write timeouts that the
 * invoice start methods raise and only FineFattura or FineFatturaECR restore. ChiudiScontrino
 * stores the paper-cut choice that FineStampa reads later, so the two calls must happen in that
 * order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.IO.Ports;
using System.Threading;

namespace garbeTo
{
    /// <summary>
    /// Gestione stampante con comandi e protocollo custom
    /// </summary>
    public class StampanteCustom : GestoreStampantiFiscali
    {
        /// <summary>
        /// Sequence number written into every frame as two digits. CreaBuffer reduces it modulo
        /// 100, so 99 is followed by 00. WriteBytes and the two-argument SendToSerial add one after
        /// each write longer than one character, so single ACK bytes never move it.
        /// </summary>
        private int contatore = 0;
        /// <summary>
        /// Written only by ChiudiScontrino and read by FineStampa. It stays false until the first
        /// ChiudiScontrino, so FineStampa sends its non-cut variant until then.
        /// </summary>
        private bool mIsTaglioCarta = false;
        /// <summary>
        /// When true, StampaRigaArticolo puts "&lt;quantity&gt;X " before descriptions whose
        /// quantity is above 1. For example, 3 and "PANE" become "3X PANE" before the text is cut
        /// to 22 characters.
        /// </summary>
        public bool StampaQuantitaVendita
        {
            get { return mStampaQuantitaVendita; }
            set { mStampaQuantitaVendita = value; }
        } private bool mStampaQuantitaVendita = true;
        /// <summary>
        /// Line width used by StampaStringa, StampaRigaFissa and StampaRigaClienteFatturaECR to pad
        /// or cut text. The footer, courtesy and additional-description lines use a fixed 32
        /// instead.
        /// </summary>
        private int mNumeroColonne = 32;
        /// <summary>
        /// While true, LeggiDati expects a leading ACK/NAK byte and GestioneBufferRicevuto answers
        /// every reply with ACK. LeggiDati clears it on Ethernet when the first byte is neither ACK
        /// nor NAK, and nothing sets it back.
        /// </summary>
        private bool mAbilitaGestionAck = true;
        /// <summary>
        /// Set by OnSerialDataReceived. The two-argument SendToSerial resets it before writing and
        /// then waits on it, so only data that arrives after the write can end the wait.
        /// </summary>
        private AutoResetEvent sem = new AutoResetEvent(false);
        /// <summary>
        /// Normal read timeout in milliseconds for serial use; the constructors and the
        /// invoice-closing methods assign it.
        /// </summary>
        private const int TIMEOUT_READ_DEFAULT = 10000;
        private const int TIMEOUT_WRITE_DEFAULT = 8000;
        /// <summary>
        /// Longer timeout in milliseconds that the invoice and credit-note methods apply to reads,
        /// to the serial port and to the send wait while on serial.
        /// </summary>
        private const int TIMEOUT_FATTURA = 20000;
        /// <summary>
        /// How long SendToSerial waits for incoming data after a write. Invoice starts raise it to
        /// TIMEOUT_FATTURA, and FineFattura and FineFatturaECR return it to TIMEOUT_WRITE_DEFAULT.
        /// </summary>
        private int mTimeoutSendToSerial = TIMEOUT_WRITE_DEFAULT;

        /// <summary>
        /// Costruttore seriale
        /// </summary>
        /// <param name="lingua"></param>
        public StampanteCustom(EnumLingua lingua)
            : base(true, lingua)
        {
            // This constructor always sets up COM1 with the serial timeouts, whatever interface is
            // used later.
            ReadToCharTimeout = TIMEOUT_READ_DEFAULT;
            ReadTimeout = TIMEOUT_READ_DEFAULT;
            ImpostaSeriale("COM1");
            // Drops any base-class replacement rule for '/' and adds '/' and '%' to the allowed
            // characters. The empty branches make each character get added only when it is
            // missing, so the list gets no duplicates.
            if (DizSostituzioni.ContainsKey("/"))
            {
                DizSostituzioni.Remove("/");
            }
            if (ListCharAmmessi.Contains('/'))
            {
            }
            else
            {
                ListCharAmmessi.Add('/');
            }
            if (ListCharAmmessi.Contains('%'))
            {
            }
            else
            {
                ListCharAmmessi.Add('%');
            }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="lingua"></param>
        /// <param name="tipoInterfaccia"></param>
        public StampanteCustom(EnumLingua lingua, TipoInterfaccia tipoInterfaccia)
            : base(tipoInterfaccia, lingua)
        {
            // Only the serial interface opens COM1 and uses the 10000 timeouts. Any other
            // interface gets short timeouts of 10 and no port settings.
            if (tipoInterfaccia == TipoInterfaccia.Seriale)
            {
                ReadToCharTimeout = TIMEOUT_READ_DEFAULT;
                ReadTimeout = TIMEOUT_READ_DEFAULT;
                ImpostaSeriale("COM1");
            }
            else
            {
                ReadToCharTimeout = 10;
                ReadTimeout = 10;
            }
            // Same character adjustments as the serial-only constructor: no '/' replacement, and
            // '/' and '%' allowed exactly once.
            if (DizSostituzioni.ContainsKey("/"))
            {
                DizSostituzioni.Remove("/");
            }
            if (ListCharAmmessi.Contains('/'))
            {
            }
            else
            {
                ListCharAmmessi.Add('/');
            }
            if (ListCharAmmessi.Contains('%'))
            {
            }
            else
            {
                ListCharAmmessi.Add('%');
            }
        }

        /// <summary>
        /// Imposta la seriale
        /// </summary>
        /// <param name="porta"></param>
        public void ImpostaSeriale(string porta)
        {
            // 19200 baud, 7 data bits, odd parity, one stop bit and RTS/CTS hardware handshake.
            ImpostaSeriale(porta, 19200, 7, Parity.Odd, StopBits.One, Handshake.RequestToSend);
        }

        /// <summary>
        /// Override del metodo ancestor di stampa.
        /// </summary>
        /// <returns></returns>
        public override bool Stampa()
        {
            return base.Stampa();
        }

        /// <summary>
        /// Overlap method
        /// </summary>
        /// <param name="stringaFormattata"></param>
        /// <param name="nomeStampante"></param>
        /// <returns></returns>
        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #region STAMPA SCONTRINI

        public override bool InizioComunicazione()
        {
            // Returns whatever Apri returns. An exception becomes false plus a message in Errore:
            // a fixed resource text on serial, or a formatted text carrying the exception message
            // on other interfaces.
            bool ris = true;
            try
            {
                ris = Apri();
            }
            catch (Exception ex)
            {
                if (mInterfaccia == TipoInterfaccia.Seriale)
                    Errore = GetRisorsa("ErrConnessionePortaSeriale");
                else
                    Errore = String.Format(GetRisorsa("ErrConnessioneEth"), ex.Message);
                ris = false;
            }
            return ris;
        }

        public override bool FineComunicazione()
        {
            // Errore receives the full exception text, including the stack trace from ToString,
            // when Chiudi throws.
            bool ris = true;
            try
            {
                Chiudi();
            }
            catch (Exception ex)
            {
                Errore = ex.ToString();
                ris = false;
            }
            return ris;

        }

        public override bool InizioStampa()
        {
            // No command is needed to begin a print job, so this always succeeds without touching
            // the port.
            return true;
        }

        public override bool FineStampa()
        {
            // The command depends on the paper-cut flag stored by the last ChiudiScontrino call.
            if (mIsTaglioCarta)
                return EseguiComando("3015");
            else
                return EseguiComando("3013");
        }

        public override bool AvanzamentoCarta(int numRighe)
        {
            // Only the last decimal digit of numRighe is sent. For example, 12 sends '2', 7 sends
            // '7', and -3 also sends '3' because the minus sign is not the last character.
            char scarto = numRighe.ToString()[numRighe.ToString().Length - 1];
            string comando = "70011" + scarto;
            return EseguiComando(comando);
        }

        public override bool StampaComando(string stringaFormattata)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool TagliaCarta(Enumerazioni.TipoTaglio tipo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool InizioStampaNonFiscale()
        {
            // Opens a non-fiscal document. AnnullaScontrino closes such a document through
            // FineStampaNonFiscale instead of cancelling it.
            bool ris = EseguiComando("40011");
            return ris;
        }

        public override bool FineStampaNonFiscale()
        {
            return EseguiComando("4004");
        }

        #endregion
        #region STAMPA FATTURE

        /// <summary>
        /// Apertura nota di credito
        /// </summary>
        /// <returns></returns>
        public virtual bool InizioNotaDiCredito()
        {
            // On serial, every timeout, including the port's own ReadTimeout, goes up to 20000.
            // Without a port the read timeouts become 20. Only FineFattura and FineFatturaECR
            // bring the values back.
            if (SerialPort != null)
            {
                ReadToCharTimeout = TIMEOUT_FATTURA;
                ReadTimeout = TIMEOUT_FATTURA;
                mTimeoutSendToSerial = TIMEOUT_FATTURA;
                SerialPort.ReadTimeout = TIMEOUT_FATTURA;
            }
            else
            {
                ReadToCharTimeout = 20;
                ReadTimeout = 20;
            }
            string comando = "7102600000";
            return EseguiComando(comando);
        }

        /// <summary>
        /// Fine nota di credito
        /// </summary>
        /// <returns></returns>
        public virtual bool FineNotaDiCredito(int numero)
        {
            string numeroStr = numero.ToString("000000000000");
            // Applies the same longer timeouts as the credit-note opening.
            if (SerialPort != null)
            {
                ReadToCharTimeout = TIMEOUT_FATTURA;
                ReadTimeout = TIMEOUT_FATTURA;
                mTimeoutSendToSerial = TIMEOUT_FATTURA;
                SerialPort.ReadTimeout = TIMEOUT_FATTURA;
            }
            else
            {
                ReadToCharTimeout = 20;
                ReadTimeout = 20;
            }
            string comando = "3010P12600000";
            // The second command is sent only if the first succeeded, so a failure leaves the
            // document open and the method returns false.
            bool ris = EseguiComando(comando);
            if (ris)
                ris = EseguiComando("3011");
            return ris;
        }

        public bool ResetNumerazioneFatture()
        {
            bool ris = true;
            // The same command that InizioFatturaECR sends before setting the invoice number.
            string comando = "71043C";
            ris = EseguiComando(comando);
            return ris;
        }

        public override bool InizioFattura(string numero, decimal totale)
        {
            // Raises the timeouts for the invoice. They stay raised until FineFattura or
            // FineFatturaECR.
            if (SerialPort != null)
            {
                ReadToCharTimeout = TIMEOUT_FATTURA;
                ReadTimeout = TIMEOUT_FATTURA;
                mTimeoutSendToSerial = TIMEOUT_FATTURA;
                SerialPort.ReadTimeout = TIMEOUT_FATTURA;
            }
            else
            {
                ReadToCharTimeout = 20;
                ReadTimeout = 20;
            }
            // The total is sent in cents as at least nine digits. For example, 12.34 gives 1234
            // and then "000001234". Totals of 10,000,000.00 or more produce more digits, and
            // negative totals get a leading '-'.
            string comando = "400121" + (totale * (new decimal(100))).ToString("000000000");
            return EseguiComando(comando);
        }

        public override bool FineFattura(string descrizione, decimal totale)
        {
            // The total line comes first, and the closing command is sent only if that line
            // succeeded.
            bool ris = StampaTotaleFattura(descrizione, totale);
            if (ris)
                ris = EseguiComando("4006");
            // Timeouts are restored whether or not the commands succeeded. The serial port's own
            // ReadTimeout goes to 15000, not to TIMEOUT_READ_DEFAULT.
            if (SerialPort != null)
            {
                ReadToCharTimeout = TIMEOUT_READ_DEFAULT;
                ReadTimeout = TIMEOUT_READ_DEFAULT;
                SerialPort.ReadTimeout = 15000;
            }
            else
            {
                ReadToCharTimeout = 10;
                ReadTimeout = 10;
            }
            mTimeoutSendToSerial = TIMEOUT_WRITE_DEFAULT;
            return ris;
        }

        private bool StampaTotaleFattura(string descrizione, decimal totale)
        {
            // An empty or null description is replaced with the resource text, which is used as it
            // is. A caller's text goes through GetStringaFormattata first.
            if (String.IsNullOrEmpty(descrizione))
            {
                descrizione = GetRisorsa("DescrTotaleDaPagare");
            }
            else
            {
                descrizione = GetStringaFormattata(descrizione);
            }
            // Forces exactly 22 characters. For example, "TOTALE" becomes "TOTALE" plus 16 spaces,
            // and longer text loses everything after the 22nd character.
            descrizione = descrizione.PadRight(22).Substring(0, 22);
            // Layout: "4003F22", then 22 description characters, then the amount in cents padded
            // to nine digits.
            string comando = "4003F22" + descrizione + (totale * (new decimal(100))).ToString("000000000");
            return EseguiComando(comando);
        }

        public override bool AnnullaFattura()
        {
            // Nothing is sent to the printer; the cancellation always reports success.
            return true;
        }

        public override bool SetNumeroFattura(int numeroFattura)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        #endregion

        public bool InizioFatturaECR(string numero)
        {
            // Raises the timeouts just like InizioFattura. FineFatturaECR restores them.
            if (SerialPort != null)
            {
                ReadToCharTimeout = TIMEOUT_FATTURA;
                ReadTimeout = TIMEOUT_FATTURA;
                mTimeoutSendToSerial = TIMEOUT_FATTURA;
                SerialPort.ReadTimeout = TIMEOUT_FATTURA;
            }
            else
            {
                ReadToCharTimeout = 20;
                ReadTimeout = 20;
            }
            // The counter command is sent first. The number is set only if that command succeeds.
            bool ris = EseguiComando("71043C");
            if (ris)
            {
                // Keeps the last five characters after left-padding with zeros. For example, "42"
                // becomes "00042", and "1234567" becomes "34567".
                string comando = "71023" + numero.PadLeft(5, '0').Substring(numero.PadLeft(5, '0').Length - 5, 5);
                ris = EseguiComando(comando);
            }
            return ris;
        }

        public bool FineFatturaECR()
        {
            bool ris = true;
            // The result of this command is not checked; only FineStampa decides the return value.
            EseguiComando("3011");
            // FineStampa picks the cut or no-cut command from the flag left by the last
            // ChiudiScontrino.
            ris = FineStampa();
            // Restores the normal timeouts raised by InizioFatturaECR, setting the port's
            // ReadTimeout to 15000.
            if (SerialPort != null)
            {
                ReadToCharTimeout = TIMEOUT_READ_DEFAULT;
                ReadTimeout = TIMEOUT_READ_DEFAULT;
                SerialPort.ReadTimeout = 15000;
            }
            else
            {
                ReadToCharTimeout = 10;
                ReadTimeout = 10;
            }
            mTimeoutSendToSerial = TIMEOUT_WRITE_DEFAULT;
            return ris;
        }
        public bool StampaRigaClienteFatturaECR(string rigaCliente)
        {
            int numColonne = NumeroColonne;
            rigaCliente = GetStringaFormattata(rigaCliente);
            // The line is forced to exactly NumeroColonne characters, after GetStringaFormattata.
            if (rigaCliente.Length > numColonne)
                rigaCliente = rigaCliente.Substring(0, numColonne);
            else
                rigaCliente = rigaCliente.PadRight(numColonne, ' ');

            // The width is appended as plain decimal text. For example, 32 gives "3010C132"
            // followed by 32 characters. A width below 10 adds a single digit.
            string comando = "3010C" + "1" + numColonne + rigaCliente;
            return EseguiComando(comando);
        }
        /// <summary>
        /// Stampa stringa normale o evidenziata
        /// </summary>
        /// <param name="stringa"></param>
        /// <param name="formato"></param>
        /// <returns></returns>
        public bool StampaStringa(string stringa, Enumerazioni.FormatoStringaCustom formato)
        {
            char tipoCarattere;
            int numColonne = NumeroColonne;
            string comando;
            // Each format maps to one code character, and anything not listed prints as normal
            // ('1'). Compressed text gains 10 columns, so the default 32 becomes 42.
            switch (formato)
            {
                case Enumerazioni.FormatoStringaCustom.Compresso:
                    tipoCarattere = '3';
                    numColonne += 10;
                    break;
                case Enumerazioni.FormatoStringaCustom.Corsivo:
                    tipoCarattere = '6';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaAltezza:
                    tipoCarattere = '4';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaLarghezza:
                    tipoCarattere = '5';
                    break;
                case Enumerazioni.FormatoStringaCustom.Grassetto:
                    tipoCarattere = '2';
                    break;
                default:
                    tipoCarattere = '1';
                    break;
            }
            stringa = GetStringaFormattata(stringa);
            // The text is cut or padded so its length equals the column count placed in the
            // header.
            if (stringa.Length > numColonne)
                stringa = stringa.Substring(0, numColonne);
            else if (stringa.Length < numColonne)
                stringa = stringa.PadRight(numColonne, ' ');
            // The width is sent as two digits. For example, a compressed default line gives
            // "4003342" followed by 42 characters.
            comando = "4003" + tipoCarattere + numColonne.ToString("00")[0] + numColonne.ToString("00")[1] + stringa;
            return EseguiComando(comando);
        }

        public override bool StampaStringa(string stringa)
        {
            return StampaStringa(stringa, Enumerazioni.FormatoStringaCustom.Normale);
        }

        public override bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {

            // The department becomes two digits, so 5 becomes "05". For three-digit values the
            // Substring keeps only the first two, so 123 sends "12".
            string repartoStr = reparto.ToString("00");
            // The amount sent is totale in cents, not prezzoUnitario. For example, 1.50 becomes
            // "000000150".
            string importo = (totale * (new decimal(100))).ToString("000000000");
            // An empty description sends the "00" length marker with no text. Otherwise the marker
            // is "22" followed by exactly 22 characters.
            if (descrizione != string.Empty)
            {
                // The quantity prefix counts toward the 22-character limit, so a long description
                // loses its tail.
                if (StampaQuantitaVendita && quantita > 1)
                    descrizione = quantita.ToString() + "X " + descrizione;
                descrizione = GetStringaFormattata(descrizione);
                if (descrizione.Length > 22)
                    descrizione = descrizione.Substring(0, 22);
                else
                    descrizione = descrizione.PadRight(22, ' ');
                descrizione = "22" + descrizione;
            }
            else
                descrizione = "00";
            // Example for department 3, "PANE" and 1.50: "31011", "03", "22", "PANE" padded to 22,
            // then "000000150", for 40 characters in total.
            string messaggio = "31011" + repartoStr.Substring(0, 2) + descrizione + importo;
            char[] arrayMess = messaggio.ToCharArray();
            CreaBuffer(arrayMess);
            return EseguiComando(arrayMess);
        }

        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            return StampaDescrizioneAggiuntivaArticolo(descrizione, Enumerazioni.FormatoStringaCustom.Normale);
        }

        /// <summary>
        /// Works like StampaStringa but with the header "3002" and a fixed 32-column text, whatever
        /// NumeroColonne says.
        /// </summary>
        public bool StampaDescrizioneAggiuntivaArticolo(string descrizione, Enumerazioni.FormatoStringaCustom formato)
        {
            char tipoCarattere;
            switch (formato)
            {
                case Enumerazioni.FormatoStringaCustom.Compresso:
                    tipoCarattere = '3';
                    break;
                case Enumerazioni.FormatoStringaCustom.Corsivo:
                    tipoCarattere = '6';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaAltezza:
                    tipoCarattere = '4';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaLarghezza:
                    tipoCarattere = '5';
                    break;
                case Enumerazioni.FormatoStringaCustom.Grassetto:
                    tipoCarattere = '2';
                    break;
                default:
                    tipoCarattere = '1';
                    break;
            }
            // Seven header characters plus 32 text characters. The text is fitted to the 32
            // characters left after the header.
            char[] arrayMess = new char[39];
            arrayMess[0] = '3';
            arrayMess[1] = '0';
            arrayMess[2] = '0';
            arrayMess[3] = '2';
            arrayMess[4] = tipoCarattere;
            arrayMess[5] = '3';
            arrayMess[6] = '2';
            int num = 7;
            // The text is formatted before it is fitted, so any characters the formatter adds or
            // removes count toward the 32.
            descrizione = GetStringaFormattata(descrizione);
            int numCol = arrayMess.Length - num;
            if (descrizione.Length > numCol)
                descrizione = descrizione.Substring(0, numCol);
            else
                descrizione = descrizione.PadRight(numCol, ' ');
            foreach (char c in descrizione)
                arrayMess[num++] = c;
            CreaBuffer(arrayMess);
            bool ris = EseguiComando(arrayMess);
            return ris;
        }

        public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            // A department sale is an article line with an empty description, so the frame carries
            // the "00" marker instead of text.
            return StampaRigaArticolo(string.Empty, reparto, prezzoUnitario, quantita, totale, aliquotaReparto);
        }

        public override bool StampaSubtotale()
        {
            return EseguiComando("3003");
        }

        public bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo)
        {
            // Only the two subtotal modifiers get a resource description. Any other value passes
            // an empty text and is rejected by the overload with ErrModificatoreNonValido.
            string desc = string.Empty;
            if (mod == Enumerazioni.Modificatori.ScontoValoreSubtotale)
                desc = GetRisorsa("DescSconto");
            else if (mod == Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale)
                desc = GetRisorsa("DescMaggiorazione");

            return StampaModificatore(mod, importo, desc, string.Empty);
        }

        public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria)
        {
            // The amount is in cents, padded to nine digits.
            string impStr = (importo * (new decimal(100))).ToString("000000000");
            char tipoMod;
            // '3' selects the discount and '2' the surcharge. Any other modifier sets Errore and
            // returns false before anything is sent.
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                    tipoMod = '3';
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                    tipoMod = '2';
                    break;
                default:
                    Errore = GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }
            // 31 characters: the 7-character header "3001" + type + "15", then 15 description
            // characters, then 9 amount characters.
            char[] arrayMess = new char[31];
            arrayMess[0] = '3';
            arrayMess[1] = '0';
            arrayMess[2] = '0';
            arrayMess[3] = '1';
            arrayMess[4] = tipoMod;
            arrayMess[5] = '1';
            arrayMess[6] = '5';
            int num = 7;
            // Unlike the row variant, the description is not passed through GetStringaFormattata;
            // it is only cut or padded to 15.
            if (descrizione.Length > 15)
                descrizione = descrizione.Substring(0, 15);
            else
                descrizione = descrizione.PadRight(15, ' ');
            foreach (char c in descrizione)
                arrayMess[num++] = c;
            foreach (char c in impStr)
                arrayMess[num++] = c;
            CreaBuffer(arrayMess);
            return EseguiComando(arrayMess);
        }

        public bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descSecondaria)
        {
            string desc = string.Empty;
            // The description comes from resources as in the subtotal overload. The overload
            // receives aliquota 0 and an empty secondary text.
            if (mod == Enumerazioni.Modificatori.ScontoValoreRiga)
                desc = GetRisorsa("DescSconto");
            else if (mod == Enumerazioni.Modificatori.MaggiorazioneValoreRiga)
                desc = GetRisorsa("DescMaggiorazione");

            return StampaModificatoreRiga(mod, reparto, importo, desc, 0, string.Empty);
        }

        public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquotaReparto, string descSecondaria)
        {
            string repStr = reparto.ToString("00");
            // The three format sections keep the field at nine characters. For example, 5.00 gives
            // "000000500", -5.00 gives "-00000500" (sign plus eight digits), and zero gives
            // "000000000".
            string impStr = (importo * (new decimal(100))).ToString("000000000;-00000000;000000000");
            descrizione = GetStringaFormattata(descrizione);
            char tipoMod;
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                    tipoMod = '3';
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                    tipoMod = '2';
                    break;
                default:
                    Errore = GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }
            // 33 characters: the 9-character header "3101" + type + two department digits + "15",
            // then 15 description characters, then 9 amount characters.
            char[] arrayMess = new char[33];
            arrayMess[0] = '3';
            arrayMess[1] = '1';
            arrayMess[2] = '0';
            arrayMess[3] = '1';
            arrayMess[4] = tipoMod;
            arrayMess[5] = repStr[0];
            arrayMess[6] = repStr[1];
            arrayMess[7] = '1';
            arrayMess[8] = '5';
            int num = 9;
            if (descrizione.Length > 15)
                descrizione = descrizione.Substring(0, 15);
            else
                descrizione = descrizione.PadRight(15, ' ');
            foreach (char c in descrizione)
                arrayMess[num++] = c;
            foreach (char c in impStr)
                arrayMess[num++] = c;
            CreaBuffer(arrayMess);
            return EseguiComando(arrayMess);
        }

        public override bool AnnullaScontrino()
        {
            // The printer is asked for its receipt state first. An open non-fiscal document is
            // only closed, and no cancellation line is sent.
            Enumerazioni.StatoScontrino stato = GetStatoScontrino();
            if (stato == Enumerazioni.StatoScontrino.ScontrinoNonFiscaleInCorso)
                return FineStampaNonFiscale();

            // The resource text is padded to 22 but not cut, and it is not passed through
            // GetStringaFormattata.
            string descrizione01 = GetRisorsa("DescScontrinoAnnullato");
            string imp = "000000000";
            // 38 characters: the header "30018" + "22", then 22 description characters, then nine
            // zeros as the amount.
            char[] arrayMess = new char[38];
            arrayMess[0] = '3';
            arrayMess[1] = '0';
            arrayMess[2] = '0';
            arrayMess[3] = '1';
            arrayMess[4] = '8';
            arrayMess[5] = '2';
            arrayMess[6] = '2';
            int num = 7;
            descrizione01 = descrizione01.PadRight(22, ' ');
            foreach (char c in descrizione01)
                arrayMess[num++] = c;
            foreach (char c in imp)
                arrayMess[num++] = c;
            CreaBuffer(arrayMess);
            return EseguiComando(arrayMess);
        }

        public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota, string descSecondaria)
        {
            string repStr = reparto.ToString("00");
            // The refund uses prezzoUnitario in cents, not totale.
            string impStr = (prezzoUnitario * (new decimal(100))).ToString("000000000");
            // 40 characters fit the longest form, 7 + 2 + 22 + 9. With no description the frame is
            // cut to the 18 positions filled.
            char[] arrayMess = new char[40];
            arrayMess[0] = '3';
            arrayMess[1] = '1';
            arrayMess[2] = '0';
            arrayMess[3] = '1';
            arrayMess[4] = '4';
            arrayMess[5] = repStr[0];
            arrayMess[6] = repStr[1];
            int num = 7;
            // With a description the frame is header + "22" + 22 characters + amount, which is 40
            // positions. Without one it is header + "00" + amount, which is 18.
            if (descrizione != string.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                arrayMess[num++] = '2';
                arrayMess[num++] = '2';
                if (descrizione.Length > 22)
                    descrizione = descrizione.Substring(0, 22);
                else
                    descrizione = descrizione.PadRight(22, ' ');
                foreach (char c in descrizione)
                    arrayMess[num++] = c;
            }
            else
            {
                arrayMess[num++] = '0';
                arrayMess[num++] = '0';
            }
            foreach (char c in impStr)
                arrayMess[num++] = c;
            // Trims the unused tail, so the frame holds exactly the positions written.
            Array.Resize(ref arrayMess, num);
            CreaBuffer(arrayMess);
            return EseguiComando(arrayMess);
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

        public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
        {
            bool ris = true;
            // The amount is in cents, padded to nine digits.
            string impStr = (importo * (new decimal(100))).ToString("000000000");
            // 31 characters: the 6-character header "300" + type digit + "16", then 16 description
            // characters, then 9 amount characters.
            char[] arrayMess = new char[31];
            arrayMess[0] = '3';
            arrayMess[1] = '0';
            arrayMess[2] = '0';
            // Suspended and meal-voucher payments use '5' in the fourth position. All other
            // payment types use '4'.
            if (tipo.Equals(Enumerazioni.TipoPagamento.Sospeso) || tipo.Equals(Enumerazioni.TipoPagamento.BuonoPasto))
                arrayMess[3] = '5';
            else
                arrayMess[3] = '4';

            arrayMess[4] = '1';
            arrayMess[5] = '6';

            int num = 6;
            string desc = string.Empty;
            // Cash and any unlisted payment type share the cash resource text.
            switch (tipo)
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    desc = GetRisorsa("PagAssegno");
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    desc = GetRisorsa("PagBuoniPasto");
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    desc = GetRisorsa("PagCartaCredito");
                    break;
                case Enumerazioni.TipoPagamento.Bancomat:
                    desc = GetRisorsa("PagBancomat");
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    desc = GetRisorsa("PagSospeso");
                    break;
                case Enumerazioni.TipoPagamento.Contanti:
                default:
                    desc = GetRisorsa("PagContanti");
                    break;
            }
            // A caller's description replaces the resource text and is padded then cut to exactly
            // 16. The resource text is only padded. Neither goes through GetStringaFormattata.
            if (string.IsNullOrEmpty(descrizione))
            {
                desc = desc.PadRight(16, ' ');
            }
            else
            {
                desc = descrizione.PadRight(16, ' ').Substring(0, 16);
            }
            foreach (char c in desc)
                arrayMess[num++] = c;

            foreach (char c in impStr)
                arrayMess[num++] = c;

            CreaBuffer(arrayMess);
            ris = EseguiComando(arrayMess);
            return ris;
        }

        public override bool StampaRigheFisse(string[] messaggio)
        {
            bool ris = true;
            // Every line is attempted even after a failure. The result is false if any line
            // failed, and an empty array returns true.
            foreach (string str in messaggio)
                if (!StampaRigaFissa(str, Enumerazioni.FormatoStringaCustom.Normale))
                    ris = false;
            return ris;
        }

        public bool StampaRigaFissa(string descrizione, Enumerazioni.FormatoStringaCustom formato)
        {
            char tipoCarattere;
            // Same width rules as StampaStringa, except that compressed text does not widen the
            // line here.
            int numCol = NumeroColonne;
            string comando;
            switch (formato)
            {
                case Enumerazioni.FormatoStringaCustom.Compresso:
                    tipoCarattere = '3';
                    break;
                case Enumerazioni.FormatoStringaCustom.Corsivo:
                    tipoCarattere = '6';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaAltezza:
                    tipoCarattere = '4';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaLarghezza:
                    tipoCarattere = '5';
                    break;
                case Enumerazioni.FormatoStringaCustom.Grassetto:
                    tipoCarattere = '2';
                    break;
                default:
                    tipoCarattere = '1';
                    break;
            }
            descrizione = GetStringaFormattata(descrizione);
            if (descrizione.Length > numCol)
                descrizione = descrizione.Substring(0, numCol);
            else
                descrizione = descrizione.PadRight(numCol, ' ');

            // The width is appended as plain text. For example, the default gives "30101" + "32" +
            // 32 characters.
            comando = "3010" + tipoCarattere + numCol + descrizione;
            return EseguiComando(comando);
        }

        public override bool StampaRigheCortesia(string[] messaggio)
        {
            bool ris = true;
            // Like StampaRigheFisse: all lines are attempted, and the result is false if any one
            // failed.
            foreach (string str in messaggio)
                if (!StampaRigaCortesia(str, Enumerazioni.FormatoStringaCustom.Normale))
                    ris = false;
            return ris;
        }

        public bool StampaRigaCortesia(string descrizione, Enumerazioni.FormatoStringaCustom formato)
        {
            char tipoCarattere;
            switch (formato)
            {
                case Enumerazioni.FormatoStringaCustom.Compresso:
                    tipoCarattere = '3';
                    break;
                case Enumerazioni.FormatoStringaCustom.Corsivo:
                    tipoCarattere = '6';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaAltezza:
                    tipoCarattere = '4';
                    break;
                case Enumerazioni.FormatoStringaCustom.DoppiaLarghezza:
                    tipoCarattere = '5';
                    break;
                case Enumerazioni.FormatoStringaCustom.Grassetto:
                    tipoCarattere = '2';
                    break;
                default:
                    tipoCarattere = '1';
                    break;
            }
            // Same layout as the additional-description frame, with header "3012": 7 header
            // characters plus a fixed 32 text characters.
            char[] arrayMess = new char[39];
            arrayMess[0] = '3';
            arrayMess[1] = '0';
            arrayMess[2] = '1';
            arrayMess[3] = '2';
            arrayMess[4] = tipoCarattere;
            arrayMess[5] = '3';
            arrayMess[6] = '2';
            int num = 7;
            int numCol = arrayMess.Length - num;

            descrizione = GetStringaFormattata(descrizione);
            if (descrizione.Length > numCol)
                descrizione = descrizione.Substring(0, numCol);
            else
                descrizione = descrizione.PadRight(numCol, ' ');
            foreach (char c in descrizione)
                arrayMess[num++] = c;
            CreaBuffer(arrayMess);
            bool ris = EseguiComando(arrayMess);
            return ris;
        }

        
        public override bool StampaCodFiscPIva(string codice)
        {
            // Nothing is sent; the fiscal-code line always reports failure.
            return false;
        }

        public override bool ChiudiScontrino(bool isTaglioCarta)
        {
            // The flag is stored before the closing command so that the following FineStampa can
            // pick the cut variant.
            this.mIsTaglioCarta = isTaglioCarta;
            return EseguiComando("3011");
        }

        public override bool RistampaScontrino()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ChiusuraGiornaliera()
        {
            // The department totals are reset only when the daily-closure command succeeded.
            bool ris = EseguiComando("2002");
            if (ris)
                ris = AzzeraReparti();
            return ris;
        }

        public override bool AperturaCassetto()
        {
            return EseguiComando("70081");
        }
        /// <summary>
        /// Azzera i totali  dei reparti
        /// </summary>
        /// <returns></returns>
        public override bool AzzeraReparti()
        {
            return EseguiComando("2102");
        }

        public override bool StampaLetturaReparti()
        {
            return EseguiComando("2103");
        }

        /// <summary>
        /// Override del metodo definito nella classe padre.
        /// Mostra un messaggio sul display esterno della stampante fiscale
        /// </summary>
        /// <param name="messaggio"></param>
        /// <returns></returns>
        public override bool VisualizzaMessaggioDisplay(string messaggio)
        {
            // The text is always padded or cut to 40 characters, independent of the 20 reported by
            // GetNumeroColonneDisplay.
            string comando = "7007" + messaggio.PadRight(40, ' ').Substring(0, 40);
            return EseguiComando(comando);
        }

        public override bool StampaTotRepartiGiornaliero()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaGiornaleFiscale()
        {
            return EseguiComando("5004");
        }

        public override bool PrelievoCassa(decimal importo)
        {
            // 'P' and 'D' pick withdrawal or deposit. Both use the nine-digit cents amount; for
            // example, 100.00 gives "000010000".
            string comando = "7106P" + (importo * (new decimal(100))).ToString("000000000");
            return EseguiComando(comando);
        }

        public override bool Deposito(decimal importo)
        {
            string comando = "7106D" + (importo * (new decimal(100))).ToString("000000000");
            return EseguiComando(comando);
        }

        public override bool StampaChiusuraGiornaliera(DateTime data)
        {
            // A single-day report is a range whose start and end are the same day.
            return StampaChiusureGiornaliere(data, data);
        }

        public bool StampaChiusureGiornaliere(DateTime dataInizio, DateTime dataFine)
        {
            // Each date is sent as six digits, day, month and two-digit year, so the command is
            // "5002" followed by 12 digits.
            string comando = "5002" + dataInizio.ToString("ddMMyy") + dataFine.ToString("ddMMyy");
            return EseguiComando(comando);
        }

        public override bool StampaLetturaGiornaliera()
        {
            return EseguiComando("2003");
        }

        public override bool StampaIntestazione()
        {
            return EseguiComando("4002");
        }

        public override bool StampaData()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaScontrino(int numeroScontrino)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool Reso(string descrizione, int reparto, decimal importo)
        {
            string repStr = reparto.ToString("00");
            string impStr = (importo * (new decimal(100))).ToString("000000000");
            char[] arrayMess = new char[40];
            arrayMess[0] = '3';
            arrayMess[1] = '1';
            arrayMess[2] = '0';
            arrayMess[3] = '1';
            arrayMess[4] = '9';
            arrayMess[5] = repStr[0];
            arrayMess[6] = repStr[1];
            arrayMess[7] = '2';
            arrayMess[8] = '2';
            int num = 9;
            descrizione = GetStringaFormattata(descrizione);
            if (descrizione.Length > 22)
                descrizione = descrizione.Substring(0, 22);
            else
                descrizione = descrizione.PadRight(22, ' ');
            foreach (char c in descrizione)
                arrayMess[num++] = c;
            foreach (char c in impStr)
                arrayMess[num++] = c;
            return EseguiComando(arrayMess);
        }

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
            // A plain width with no range check. Values of 100 or more lose digits in
            // StampaStringa's two-digit field.
            get { return mNumeroColonne; }
            set { mNumeroColonne = value; }
        }

        /// <summary>
        /// Restituisce il numero di colonne effettivo del display
        /// </summary>
        /// <returns></returns>
        public override int GetNumeroColonneDisplay()
        {
            // A fixed value; the printer is not asked for its display width.
            return 20;
        }

        public override int NumMaxRigheFisse
        {
            get { return -1; }
        }

        #region PROPRIETA' STAMPANTE
        public override DateTime DataCorrente
        {
            get
            {
                // Reads the printer clock. Unlike other queries, it goes through SendToSerial,
                // which waits for incoming data before LeggiDati runs.
                char[] comando = new char[] { '1', '0', '0', '1' };
                char[] bufferInvio = CreaBuffer(comando);
                if (SendToSerial(bufferInvio))
                {
                    char[] bufferRicevuto = LeggiDati(false);
                    if (GestioneBufferRicevuto(bufferRicevuto, comando))
                    {
                        // Reply characters 8 to 17 are read as day, month, two-digit year, hour
                        // and minute. The year is taken as 2000 plus the two digits, and seconds
                        // are always 0.
                        string gg = new String(new char[] { bufferRicevuto[8], bufferRicevuto[9] });
                        string mm = new String(new char[] { bufferRicevuto[10], bufferRicevuto[11] });
                        string aa = new String(new char[] { bufferRicevuto[12], bufferRicevuto[13] });
                        string hh = new String(new char[] { bufferRicevuto[14], bufferRicevuto[15] });
                        string min = new String(new char[] { bufferRicevuto[16], bufferRicevuto[17] });
                        DateTime ret = new DateTime(Convert.ToInt32(aa) + 2000, Convert.ToInt32(mm), Convert.ToInt32(gg), Convert.ToInt32(hh), Convert.ToInt32(min), 0);
                        return ret;
                    }
                }
                // Any send failure or rejected reply falls back to the PC clock rather than
                // reporting an error. Non-numeric digits in an accepted reply still throw from
                // Convert.ToInt32.
                return DateTime.Now;
            }
            set
            {
                // Sends the new time as ten digits: day, month, year, hour and minute. The
                // command's result is not reported, because a setter cannot return it.
                EseguiComando("2001" + value.ToString("ddMMyyHHmm"));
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
                return true;
            }
        }
        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            string numColonne, tipo, comando;

            // The value's length is sent as two digits. For example, a 13-character EAN13 code
            // gives "3021" + "1" + "2" + "00" + "13" + the value. Lengths of 100 or more send only
            // the first two digits.
            int lenColonne = valore.Length;
            numColonne = lenColonne.ToString("00");
            tipo = "";
            // Any barcode type not listed leaves the type empty, so the command is one character
            // shorter.
            switch (tipoCodice)
            {
                 case Enumerazioni.EnumCodiciABarre.EAN8:
                    tipo = "2";
                    break;
                case Enumerazioni.EnumCodiciABarre.EAN13:
                    tipo = "1";
                    break;
                case Enumerazioni.EnumCodiciABarre.CODE39:
                    tipo = "3";
                    break;
            }
            comando = "3021" + tipo + "2" + "00" + numColonne[0] + numColonne[1] + valore;
            return EseguiComando(comando);
        }

        #endregion

        public override bool StampaDGFE(DateTime data, int daNumero, int aNumero)
        {
            // Layout: "8002", the six-digit date, the start and end numbers as four digits each,
            // and a closing "0". Numbers above 9999 widen their field.
            string comando = "8002" + data.ToString("ddMMyy") + daNumero.ToString("0000") + aNumero.ToString("0000") + "0";
            return EseguiComando(comando);
        }

        public override bool StampaDGFE(DateTime daData, DateTime aData)
        {
            // Sends the same command as StampaChiusureGiornaliere for the same date pair.
            string comando = "5002" + daData.ToString("ddMMyy") + aData.ToString("ddMMyy");
            return EseguiComando(comando);
        }

        /// <summary>
        /// Crea il buffer da passare alla stampante
        /// </summary>
        /// <param name="messaggio">messaggio da stampare</param>
        private char[] CreaBuffer(char[] messaggio)
        {
            // Builds the frame: STX (0x02), two counter digits, '0', the message, two checksum
            // digits and ETX (0x03), so the frame is the message length plus 7. The counter is
            // read but not advanced here; the write methods advance it.
            char[] ret;
            char[] buf01 = new char[4];
            buf01[0] = (char)0x02;
            // The modulo keeps the counter in 0..99 and also stores the reduced value back into
            // the field.
            contatore = contatore % 100;
            string cont = contatore.ToString("00");
            buf01[1] = cont[0]; 
            buf01[2] = cont[1]; 
            buf01[3] = '0'; 
            // The checksum is the sum of the character codes of the counter digits, the '0' and
            // the whole message, keeping the last two decimal digits. For example, counter 7 with
            // "3003" gives 48+55+48 = 151 plus 51+48+48+51 = 198, so 349, and "49" is sent.
            int somma = 0;
            somma = somma + buf01[1];
            somma = somma + buf01[2];
            somma = somma + buf01[3];
            for (int i = 0; i < messaggio.Length; i++)
            {
                somma = somma + messaggio[i];
            }
            string strsomma = somma.ToString();
            char[] buf03 = new char[3];
            // The sum is always at least 144 (three '0' characters alone), so it has at least
            // three digits and both indexes are valid.
            buf03[0] = strsomma[strsomma.Length - 2]; 
            buf03[1] = strsomma[strsomma.Length - 1];
            buf03[2] = (char)0x03;
            ret = new char[buf01.Length + buf03.Length + messaggio.Length];
            buf01.CopyTo(ret, 0);
            messaggio.CopyTo(ret, buf01.Length);
            buf03.CopyTo(ret, buf01.Length + messaggio.Length);
            return ret;
        }

        #region PORTA SERIALE
        protected override void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // Any incoming data wakes a pending SendToSerial wait, whether or not it is a full
            // reply.
            base.OnSerialDataReceived(sender, e);
            sem.Set();
        }

        protected override bool WriteBytes(char[] bytesToWrite)
        {
            // Single-character writes, such as the ACK from GestioneBufferRicevuto, leave the
            // frame counter unchanged.
            if (bytesToWrite.Length > 1)
            {
                contatore++;
            }            
            return base.WriteBytes(bytesToWrite);
        }

        protected override bool SendToSerial(char[] array)
        {
            // The one-argument overload always waits for a reply.
            return SendToSerial(array, true);
        }

        protected bool SendToSerial(char[] array, bool isAttendiRisposta)
        {
            // Reset comes before the write so that data received earlier cannot satisfy the wait
            // that follows.
            sem.Reset();
            base.SendToSerial(array);
            // Counts the frame the same way WriteBytes does, so a frame sent either way moves the
            // counter by one.
            if (array.Length > 1)
            {
                contatore++;
            }
            // With isAttendiRisposta false, as for the serial ACK, the method returns true without
            // waiting. Otherwise a timeout puts the resource message in Errore and returns false.
            if (isAttendiRisposta && (!sem.WaitOne(mTimeoutSendToSerial, true)))
            {
                Errore = GetRisorsa("ErrTimeoutSeriale");
                return false;
            }
            return true;
        }

        /// <summary>
        /// Legge i dati dalla porta seriale
        /// </summary>
        private char[] LeggiDati(bool timeout)
        {
            // Holds a first byte that turned out not to be ACK on Ethernet, so it can be put back
            // in front of the reply.
            char[] ritornoAck = null;
            // When the flag is set, the method waits a fixed 400 ms before reading. EseguiComando
            // and DataCorrente both pass false.
            if (timeout)
                Thread.Sleep(400);
            if (mAbilitaGestionAck)
            {
                char[] ack = ReadByte();
                if (ack != null)
                {
                    // NAK (21) means the printer refused the frame. Returning null makes
                    // EseguiComando report ErrInvioComando.
                    if (ack[0] == 21) //NAK
                    {
                        return null;
                    }
                    else if (ack[0] != 6 && mInterfaccia == TipoInterfaccia.Ethernet)
                    {
                        mAbilitaGestionAck = false;
                        ritornoAck = ack;
                    }
                }
            }
            // Reads up to and including ETX (0x03). A serial first byte that is neither ACK nor
            // NAK is dropped.
            char[] rx = ReadBytes(new char[] { (char)0x03 });
            if (ritornoAck != null && ritornoAck.Length > 0)
            {
                List<char> l = new List<char>(rx);
                l.InsertRange(0, ritornoAck);
                rx = l.ToArray();
            }
            return rx;
        }

        private bool GestioneBufferRicevuto(char[] bufferRicevuto, char[] messaggio)
        {
            // Since && binds tighter than ||, a reply is accepted when it is null or longer than 9
            // characters and positions 4 to 7 repeat the first four command characters. Those are
            // the positions where CreaBuffer's layout puts the message start.
            if (
                  bufferRicevuto == null ||
                        bufferRicevuto.Length > 9 &&
                        bufferRicevuto[4] == messaggio[0] && bufferRicevuto[5] == messaggio[1] &&
                        bufferRicevuto[6] == messaggio[2] && bufferRicevuto[7] == messaggio[3])
            {
                // invio Ack
                if (mAbilitaGestionAck)
                {
                    // ACK goes out with WriteBytes on Ethernet. On serial it uses the no-wait
                    // SendToSerial so the ACK does not block waiting for data.
                    if (mInterfaccia == TipoInterfaccia.Ethernet)
                        WriteBytes(new char[] { (char)0x06 });
                    else
                        SendToSerial(new char[] { (char)0x06 }, false);
                }
                // A null reply still gets an ACK but returns false, and Errore is not set here.
                if (bufferRicevuto != null)
                {
                    return true;
                }
                return false;
            }
            // A mismatched reply is still acknowledged before its error code is read.
            if (mAbilitaGestionAck)
            {
                if (mInterfaccia == TipoInterfaccia.Ethernet)
                    WriteBytes(new char[] { (char)0x06 });
                else
                    SendToSerial(new char[] { (char)0x06 }, false);
            }
            string erroreStr = string.Empty;
            if (bufferRicevuto != null && bufferRicevuto.Length > 9)
            {
                int codErrore;
                // The error code is the two digits at positions 7 and 8. A non-numeric pair throws
                // from Convert.ToInt32.
                codErrore = Convert.ToInt32(new string(new char[] { bufferRicevuto[7], bufferRicevuto[8] }));
                // Two digits top out at 99, so only code 99 triggers the detail query. An empty
                // detail falls back to the code table.
                if (codErrore >= 99)
                {
                    erroreStr = GetDettaglioErrore();

                    if (string.IsNullOrEmpty(erroreStr))
                        erroreStr = GetErroreStampanteFromCodice(codErrore);
                }
                else
                    erroreStr = GetErroreStampanteFromCodice(codErrore);
            }
            else
                erroreStr = GetRisorsa("ErrGenerico");

            Errore = erroreStr;
            return false;
        }

        private string GetDettaglioErrore()
        {
            string dettaglio = string.Empty;
            // The exception flag is turned off for the nested command and restored in finally,
            // even when an exception is swallowed.
            bool oldIsLanciaEccezioneInErrore = IsLanciaEccezioneInErrore;
            try
            {
                string comandoDettaglio = "1015";
                IsLanciaEccezioneInErrore = false;
                char[] bufferRicevuto;
                // The nested query goes through the normal send path, so it uses its own frame
                // counter value and ACK exchange.
                if (EseguiComando(comandoDettaglio.ToCharArray(),out bufferRicevuto))
                {
                    int codErrore;
                    codErrore = Convert.ToInt32(new string(new char[] { bufferRicevuto[11], bufferRicevuto[12], bufferRicevuto[13] }));
                    // The text is gathered from position 14 up to, but not including, the last
                    // three characters, skipping any ETX (3). The three-digit code parsed just
                    // before is not used in the result.
                    for (int i = 14; i < bufferRicevuto.Length - 3; i++)
                    {
                        if (bufferRicevuto[i] != 3)
                            dettaglio += bufferRicevuto[i];
                    }
                }
            }
            catch { }
            finally
            {
                IsLanciaEccezioneInErrore = oldIsLanciaEccezioneInErrore;

            }
            return dettaglio;
        }

        private bool EseguiComando(string comando)
        {
            // Convenience overloads funnel every string or char[] command into the three-argument
            // version.
            return EseguiComando(comando.ToCharArray());
        }

        private bool EseguiComando(char[] comando)
        {
            char[] risposta = null;
            return EseguiComando(comando, out risposta); 
        }

        private bool EseguiComando(char[] comando, out char[] risposta)
        {
            bool ris = true;
            risposta = null;
            // The command is framed once here, so callers must pass the bare message. The frames
            // built by their own CreaBuffer calls are not what gets sent.
            char[] bufferInvio = CreaBuffer(comando);
            if (WriteBytes(bufferInvio))
            {
                // EseguiComando writes through WriteBytes without waiting on the semaphore;
                // LeggiDati alone waits for the reply.
                risposta = LeggiDati(false);
                if (risposta != null)
                {
                    // The result of the reply check is not used for the return value. A rejected
                    // reply reaches the caller only through Errore, and the method still returns
                    // true.
                    GestioneBufferRicevuto(risposta, comando);
                    ris = true; // se non solleva eccezioni, è andata a buon fine
                }
                else
                {
                    ris = false;
                    Errore = string.Format(GetRisorsa("ErrInvioComando"), new string(comando));
                }
            }
            else
            {
                // A failed write returns false without setting Errore here.
                ris = false;
            }
            return ris;
        }
        #endregion

        #region STATUS
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            Enumerazioni.StatoStampante ret = Enumerazioni.StatoStampante.OnLine;
            char[] bufferRicevuto = null;
            // If the query fails, the printer is reported as on line.
            if (!EseguiComando("1009".ToCharArray(), out bufferRicevuto))
                return ret;

            // Characters 8 and 9 of the reply give the state. "12" and "10" map to cover open,
            // "01" and "11" to paper out, "02" to paper low, and every other pair to on line.
            switch (new string(new char[] { bufferRicevuto[8], bufferRicevuto[9] }))
            {
                case "12":
                case "10":
                    ret = Enumerazioni.StatoStampante.CoperchioAperto;
                    break;
                case "01":
                    ret = Enumerazioni.StatoStampante.CartaEsaurita;
                    break;
                case "11":
                    ret = Enumerazioni.StatoStampante.CartaEsaurita;
                    break;
                case "02":
                    ret = Enumerazioni.StatoStampante.CartaInEsaurimento;
                    break;
                case "00":
                default:
                    ret = Enumerazioni.StatoStampante.OnLine;
                    break;
            }
            return ret;
        }

        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            Enumerazioni.StatoScontrino ret = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
            char[] bufferRicevuto = null;
            // If the query fails, no receipt is reported as open.
            if (!EseguiComando("1011".ToCharArray(), out bufferRicevuto))
                return ret;

            // Character 8 set to '1' marks a fiscal receipt. Character 9 is checked afterwards, so
            // when both are '1' the non-fiscal state wins.
            char s = bufferRicevuto[8];
            if (s == '1')
                ret = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
            char s2 = bufferRicevuto[9];
            if (s2 == '1')
                ret = Enumerazioni.StatoScontrino.ScontrinoNonFiscaleInCorso;
            return ret;
        }

        public override int GetNumeroScontrino()
        {
            int numScontrino = -1;
            try
            {
                char[] bufferRicevuto;
                if (EseguiComando("1017".ToCharArray(), out bufferRicevuto))
                {
                    int numScontrinoTrovato = -1;
                    // Takes the four digits at positions 18 to 21. If TryParse fails, the value
                    // becomes 0, not -1.
                    int.TryParse(new string(new char[] { bufferRicevuto[18], bufferRicevuto[19], bufferRicevuto[20], bufferRicevuto[21] }), out numScontrinoTrovato);
                    // The number is kept only when position 31 is not '1' (code 49) and position
                    // 32 is not '0'; otherwise the result stays -1.
                    if (bufferRicevuto[31] != 49 && bufferRicevuto[32] != '0')
                        numScontrino = numScontrinoTrovato;
                }
            }
            catch
            {
                // A reply too short for the positions read ends here with -1.
                numScontrino = -1;
            }
            return numScontrino;
        }
        #endregion

        public override bool IsComunicazioneBidirezionale()
        {
            return true;
        }

        public string GetErroreStampanteFromCodice(int codErrore)
        {
            string ret = string.Empty;
            // Listed codes map to their resource text. 0 returns an empty string. Any other code
            // gets a fixed message with the number appended; for example, 17 is not listed and
            // produces that fixed text ending in 17.
            if (codErrore == 2)
                ret = GetRisorsa("CUSErrore2");
            else if (codErrore == 3)
                ret = GetRisorsa("CUSErrore3");
            else if (codErrore == 5)
                ret = GetRisorsa("CUSErrore5");
            else if (codErrore == 6)
                ret = GetRisorsa("CUSErrore6");
            else if (codErrore == 7)
                ret = GetRisorsa("CUSErrore7");
            else if (codErrore == 8)
                ret = GetRisorsa("CUSErrore8");
            else if (codErrore == 9)
                ret = GetRisorsa("CUSErrore9");
            else if (codErrore == 10)
                ret = GetRisorsa("CUSErrore10");
            else if (codErrore == 11)
                ret = GetRisorsa("CUSErrore11");
            else if (codErrore == 12)
                ret = GetRisorsa("CUSErrore12");
            else if (codErrore == 13)
                ret = GetRisorsa("CUSErrore13");
            else if (codErrore == 14)
                ret = GetRisorsa("CUSErrore14");
            else if (codErrore == 15)
                ret = GetRisorsa("CUSErrore15");
            else if (codErrore == 16)
                ret = GetRisorsa("CUSErrore16");
            else if (codErrore == 18)
                ret = GetRisorsa("CUSErrore18");
            else if (codErrore == 19)
                ret = GetRisorsa("CUSErrore19");
            else if (codErrore == 20)
                ret = GetRisorsa("CUSErrore20");
            else if (codErrore == 21)
                ret = GetRisorsa("CUSErrore21");
            else if (codErrore == 22)
                ret = GetRisorsa("CUSErrore22");
            else if (codErrore == 23)
                ret = GetRisorsa("CUSErrore23");
            else if (codErrore == 24)
                ret = GetRisorsa("CUSErrore24");
            else if (codErrore == 25)
                ret = GetRisorsa("CUSErrore25");
            else if (codErrore == 30)
                ret = GetRisorsa("CUSErrore30");
            else if (codErrore == 31)
                ret = GetRisorsa("CUSErrore31");
            else if (codErrore == 32)
                ret = GetRisorsa("CUSErrore32");
            else if (codErrore == 33)
                ret = GetRisorsa("CUSErrore33");
            else if (codErrore == 35)
                ret = GetRisorsa("CUSErrore35");
            else if (codErrore == 36)
                ret = GetRisorsa("CUSErrore36");
            else if (codErrore == 37)
                ret = GetRisorsa("CUSErrore37");
            else if (codErrore == 38)
                ret = GetRisorsa("CUSErrore38");
            else if (codErrore == 40)
                ret = GetRisorsa("CUSErrore40");
            else if (codErrore == 50)
                ret = GetRisorsa("CUSErrore50");
            else if (codErrore == 51)
                ret = GetRisorsa("CUSErrore51");
            else if (codErrore == 52)
                ret = GetRisorsa("CUSErrore52");
            else if (codErrore == 53)
                ret = GetRisorsa("CUSErrore53");
            else if (codErrore == 54)
                ret = GetRisorsa("CUSErrore54");
            else if (codErrore == 55)
                ret = GetRisorsa("CUSErrore55");
            else if (codErrore == 56)
                ret = GetRisorsa("CUSErrore56");
            else if (codErrore == 57)
                ret = GetRisorsa("CUSErrore57");
            else if (codErrore == 59)
                ret = GetRisorsa("CUSErrore59");
            else if (codErrore == 60)
                ret = GetRisorsa("CUSErrore60");
            else if (codErrore != 0)
                ret = "Si è verificato un errore sulla stampa. Codice errore: " + codErrore;
            return ret;
        }
    }
}
