/*
 * Drives a fiscal cash register over a serial port by turning receipt, invoice, payment, report
 * and drawer operations into slash-separated text commands, all sent through EseguiComando.
 * CreaBuffer frames each command with STX, a two-digit checksum and ETX. EseguiComando then sends
 * CAN, performs an ENQ/ACK handshake, sends the frame, reads the reply up to ETX and ACKs it, and
 * retries while the device reports busy, up to 40 tries. The shared AutoResetEvent sem is set by
 * OnSerialDataReceived and waited on by SendToSerial, so every send that expects an answer
 * consumes one data-received signal. Status queries "?/" read hex fields of the reply into the
 * DeviceStatus and FiscalStatus flags. The constructor only configures COM1; InizioComunicazione
 * must open the port before any command is sent.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO.Ports;
using System.Threading;

namespace garbeTo
{
    public class RegCassaMicrelec : GestoreStampantiFiscali
    {
        /// <summary>
        /// Counts every multi-character send made through SendToSerial; single control characters
        /// such as ENQ, CAN and ACK are not counted.
        /// </summary>
        int contatore;

        /// <summary>
        /// Bits of the device status byte, which the reply carries as two hex digits at positions 4
        /// and 5. GestioneBufferRicevuto and GetStatoStampante read it.
        /// </summary>
        [Flags]
        protected enum DeviceStatus
        {
            Busy = 1,
            Fatal = 2,
            PrinterPaperEnd = 4,
            PrinterTimeout = 8,
            PrinterOffline = 16,
            FiscalOffline = 64 
        }

        /// <summary>
        /// Bits of the fiscal status byte, read as two hex digits at reply positions 7 and 8 by
        /// GetStatoScontrino; only TransactionOpen and TransactionInPayment are tested here.
        /// </summary>
        [Flags]
        protected enum FiscalStatus
        {
            Euro = 1,
            DayOpen = 2,
            TransactionOpen = 4,
            TransactionInPayment = 16,
            CashInOpen = 32,
            CashOutIsOpen = 64,
            FiscalFileFull = 128
        }

        private bool mIsTaglioCarta;
        /// <summary>
        /// When this is false, item, department, void and return lines send an empty rate field. It
        /// is true by default through mInviaAliquota, and subclasses can override it.
        /// </summary>
        protected virtual bool InviaAliquota
        {
            get { return mInviaAliquota; }
        }
        /// <summary>
        /// Print width that StampaStringa cuts lines to; it can be changed through NumeroColonne.
        /// </summary>
        private int mNumeroColonne = 32;
        private bool mInviaAliquota = true;
        /// <summary>
        /// Set by OnSerialDataReceived and waited on by SendToSerial. Each Set releases one wait,
        /// and a Set with no waiter stays pending until the next WaitOne, so a late reply can
        /// satisfy a later wait.
        /// </summary>
        private AutoResetEvent sem = new AutoResetEvent(false);

        /// <summary>
        /// Passes true and the language to the base, then configures COM1 at 9600 baud, 8 data
        /// bits, no parity, one stop bit and no handshake. The port is opened later, by
        /// InizioComunicazione.
        /// </summary>
        public RegCassaMicrelec(EnumLingua lingua)
            : base(true, lingua)
        {
            ImpostaSeriale("COM1");
        }

        /// <summary>
        /// Changes only the port name; baud rate, framing and handshake stay at 9600 8N1 with no
        /// flow control.
        /// </summary>
        public void ImpostaSeriale(string porta)
        {
            ImpostaSeriale(porta, 9600, 8, Parity.None, StopBits.One, Handshake.None);
        }

        public override bool Stampa()
        {
            return base.Stampa();
        }

        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        protected override int ReadTimeout
        {
            get { return 5; }
        }

        protected override int ReadToCharTimeout
        {
            get { return 10; }
        }

        /// <summary>
        /// Opens the port through Apri. An exception becomes false with the localized connection
        /// error in Errore, while a false from Apri is returned as it is.
        /// </summary>
        public override bool InizioComunicazione()
        {
            bool ret = true;
            try
            {
                ret = Apri();
            }
            catch (Exception)
            {
                Errore = GetRisorsa("ErrConnessionePortaSeriale");
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Closes the port; any exception's full text is stored in Errore and false is returned.
        /// </summary>
        public override bool FineComunicazione()
        {
            bool ret = true;
            try
            {
                Chiudi();
            }
            catch (Exception eccezione)
            {
                Errore = eccezione.ToString();
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Width that sale, void and return descriptions are padded or cut to; subclasses can
        /// override it.
        /// </summary>
        protected virtual int NumMaxCaratteriVendita
        {
            get { return 20; }
        }

        public override bool InizioStampa()
        {
            bool ret = true;

            return ret;
        }

        public override bool FineStampa()
        {
            return false;
        }

        public override bool AvanzamentoCarta(int numRighe)
        {
            return false;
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
            bool ret = true;

            return ret;
        }

        /// <summary>
        /// Only the end of a non-fiscal print reaches the device, as "m/"; InizioStampaNonFiscale
        /// sends nothing.
        /// </summary>
        public override bool FineStampaNonFiscale()
        {
            bool ret = true;
            ret = EseguiComando("m/");

            return ret;
        }

        /// <summary>
        /// Opens the invoice with a fixed command; numero and totale are not sent.
        /// </summary>
        public override bool InizioFattura(String numero, decimal totale)
        {
            bool ret = true;

            ret = EseguiComando("3/F/OPEN//1/1/1/4/");

            return ret;
        }

        /// <summary>
        /// Sends the customer's VAT number, or the tax code when there is no VAT number, as an
        /// "I/…/0" command, then all customer lines in one "J/" command. If neither id is given,
        /// the first step is skipped and counts as success. An empty righeCliente sends no "J/"
        /// command, and a null one throws at .Length.
        /// </summary>
        public virtual bool StampaDatiClienteFattura(string[] righeCliente, string clienteCodiceFiscale, string clientePartitaIva)
        {
            bool ret = true;

            string comando = null;
            if (!string.IsNullOrEmpty(clientePartitaIva))
            {
                comando = string.Format("I/{0}/0", clientePartitaIva);
            }
            else if (!string.IsNullOrEmpty(clienteCodiceFiscale))
            {
                comando = string.Format("I/{0}/0", clienteCodiceFiscale);
            }

            if (!string.IsNullOrEmpty(comando))
            {
                ret = EseguiComando(comando);
            }
            else
            {
                ret = true;
            }

            if (ret && righeCliente.Length > 0)
            {
                // Each line is followed by a slash, so {"X","Y"} becomes "J/X/Y/" when
                // GetStringaFormattata leaves them unchanged.
                comando = "J/";
                foreach (var item in righeCliente)
                {
                    comando += string.Format("{0}/", GetStringaFormattata(item));
                }
                ret = EseguiComando(comando);
            }

            return ret;
        }

        public override bool FineFattura(string descrizione, decimal totale)
        {
            return true;
        }

        /// <summary>
        /// Reuses the receipt cancel "+/", including its 1.5 s pause.
        /// </summary>
        public override bool AnnullaFattura()
        {
            return AnnullaScontrino();
        }
         
        public override bool SetNumeroFattura(int numeroFattura)
        {
            bool ret = true;
            // The number is zero-padded to six digits and the first six characters are kept: 42
            // gives "000042", and 1234567 gives "123456".
            string strNumeroFattura = numeroFattura.ToString("000000", CultureInfo.InvariantCulture).Substring(0, 6);
            // Unlike the customer-id form "I/…/0", this form puts three spaces before the number
            // and ends with "1/".
            string comando = string.Format("I/   {0}/1/", strNumeroFattura);
            ret = EseguiComando(comando);

            return ret;
        }

        public override bool StampaStringa(string stringa)
        {
            bool ret = true;

            // Text is cut to NumeroColonne only when it is longer; shorter text is sent unpadded.
            // With 32 columns, a 40-character line keeps its first 32 characters. A NumeroColonne
            // of 0 empties any text, and a negative value makes PadRight throw.
            string stringaFormattata = GetStringaFormattata(stringa);
            if (stringaFormattata.Length > NumeroColonne)
            {
                stringaFormattata = stringaFormattata.PadRight(NumeroColonne).Substring(0, NumeroColonne);
            }
            string comando = string.Format("7/1/1/{0}/", stringaFormattata);
            ret = EseguiComando(comando);

            return ret;
        }

        public override bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            return StampaRigaArticolo(descrizione, reparto, prezzoUnitario, quantita, totale, string.Empty, aliquotaReparto);
        }

        /// <summary>
        /// Builds "3/S/description/extra/quantity/price/department/rate/". For "PANE", department
        /// 3, price 1.5, quantity 2 and rate 4, this gives "3/S/PANE" padded to 20 characters,
        /// followed by "//2.000/1.50/03/4.00/". totale is not sent.
        /// </summary>
        public bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, string descrizioneAggiuntiva, decimal aliquotaReparto)
        {
            bool ret = true;

            String strReparto = reparto.ToString("00");
            String strAliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');
            String strPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);
            // Numbers are formatted in the current culture, so the comma-to-dot replacement keeps
            // the decimal point a dot on cultures that use a comma; the formats have no grouping
            // separator.
            String strQuantita = quantita.ToString("#0.000").Replace(',', '.');

            // An empty description stays empty and is sent as an empty field; any other
            // description is padded or cut to NumMaxCaratteriVendita.
            if (descrizione != string.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(NumMaxCaratteriVendita).Substring(0, NumMaxCaratteriVendita);
            }
            if (!string.IsNullOrEmpty(descrizioneAggiuntiva))
            {
                descrizioneAggiuntiva = GetStringaFormattata(descrizioneAggiuntiva);
                // The extra description is padded or cut to exactly 30 characters here, unlike in
                // StornaRigaArticolo and ResoArticolo, where it is only formatted.
                descrizioneAggiuntiva = descrizioneAggiuntiva.PadRight(30).Substring(0, 30);
            }

            if (!InviaAliquota)
            {
                strAliquota = String.Empty;
            }

            string comando = string.Format("3/S/{0}/{4}/{1}/{2}/{3}/{5}/", descrizione, strQuantita, strPrezzoUnitario, strReparto, descrizioneAggiuntiva, strAliquota);
            ret = EseguiComando(comando);
            return ret;
        }

        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            return false;
        }

        /// <summary>
        /// Sends the same "3/S/" layout as an item sale, but with an empty description field, so
        /// the department alone identifies the line.
        /// </summary>
        public bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, string descrizioneAggiuntiva, int aliquotaReparto)
        {
            bool ret = true;

            String strReparto = reparto.ToString("00");
            // The rate is sent as a plain integer, so 22 gives "22" rather than the "22.00" that
            // item lines use.
            String strAliquota = aliquotaReparto.ToString();
            String strPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);
            string strQuantita = quantita.ToString("#0.000").Replace(',', '.');

            if (descrizioneAggiuntiva != string.Empty)
            {
                descrizioneAggiuntiva = GetStringaFormattata(descrizioneAggiuntiva);
                descrizioneAggiuntiva = descrizioneAggiuntiva.PadRight(30).Substring(0, 30);
            }
            if (!InviaAliquota)
            {
                strAliquota = String.Empty;
            }

            string comando = string.Format("3/S/{0}/{4}/{1}/{2}/{3}/{5}/", string.Empty, strQuantita, strPrezzoUnitario, strReparto, descrizioneAggiuntiva, strAliquota);
            ret = EseguiComando(comando);
            return ret;
        }

        public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            // Convert.ToInt32 rounds the decimal rate to the nearest integer, with ties going to
            // the even value: 22.0 gives 22, and 10.5 gives 10.
            return StampaRigaReparto(reparto, prezzoUnitario, quantita, totale, string.Empty, Convert.ToInt32(aliquotaReparto));
        }

        public override bool StampaSubtotale()
        {
            bool ret = true;

            // Subtotal is a single fixed command with no fields.
            String comandoSubtotale = "U/";
            ret = EseguiComando(comandoSubtotale);

            return ret;
        }

        /// <summary>
        /// Maps the modifier to a kind digit (0 discount, 1 surcharge) and a flag ("1" for an
        /// amount, "0" for a percentage). Any other modifier sets ErrModificatoreNonValido and
        /// returns false without sending anything. A 10% discount sends the amount as "10.00".
        /// </summary>
        public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria)
        {
            bool ret = true;

            String strImporto = GetFormatoImportoFiscale(importo);
            String strModificatore;
            String strPercentuale;

            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                    strModificatore = "0";
                    strPercentuale = "1";
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                    strModificatore = "1";
                    strPercentuale = "1";
                    break;
                case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                    strModificatore = "0";
                    strPercentuale = "0";
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
                    strModificatore = "1";
                    strPercentuale = "0";
                    break;
                default:
                    Errore = GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }


            String descrizioneB = GetStringaFormattata(descrizione);
            // Descriptions longer than 16 characters are cut; shorter ones are sent unpadded.
            if (descrizioneB.Length > 16)
            {
                descrizioneB = descrizioneB.PadRight(16).Substring(0, 16);
            }
            String descrizioneSec = GetStringaFormattata(descSecondaria);
            if (descrizioneSec.Length > 20)
            {
                descrizioneSec = descrizioneSec.PadRight(20).Substring(0, 20);
            }

            //X1 P KD D1 T1 TI 1
            string comando = string.Format("4/{0}/{1}/{4}/{2}/1/{3}/", strImporto, descrizioneB, strModificatore, strPercentuale, descrizioneSec);
            // For a 2.5 amount discount labelled "SCONTO" with an empty secondary text, this sends
            // "4/2.50/SCONTO//0/1/1/". The fixed 1 after the kind digit is the only difference
            // from StampaModificatoreRiga.
            ret = EseguiComando(comando);

            return ret;
        }

        /// <summary>
        /// Row variant of StampaModificatore. It accepts only the row modifiers and sends 0 in the
        /// fixed field; reparto and aliquotaReparto are not sent.
        /// </summary>
        public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquotaReparto, string descSecondaria)
        {
            bool ret = true;

            String strImporto = GetFormatoImportoFiscale(importo);
            String strModificatore;
            String strPercentuale;

            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                    strModificatore = "0";
                    strPercentuale = "1";
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                    strModificatore = "1";
                    strPercentuale = "1";
                    break;
                case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                    strModificatore = "0";
                    strPercentuale = "0";
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
                    strModificatore = "1";
                    strPercentuale = "0";
                    break;
                default:
                    Errore = GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }


            String descrizioneB = GetStringaFormattata(descrizione);
            if (descrizioneB.Length > 16)
            {
                descrizioneB = descrizioneB.PadRight(16).Substring(0, 16);
            }

            String descrizioneSec = GetStringaFormattata(descSecondaria);
            if (descrizioneSec.Length > 20)
            {
                descrizioneSec = descrizioneSec.PadRight(20).Substring(0, 20);
            }
            //X1 P KD D1 T1 TI 0
            string comando = string.Format("4/{0}/{1}/{4}/{2}/0/{3}/", strImporto, descrizioneB, strModificatore, strPercentuale, descrizioneSec);
            ret = EseguiComando(comando);

            return ret;
        }

        public override bool AnnullaScontrino()
        {
            bool ret = true;

            //Comando annulla scontrino
            ret = EseguiComando("+/");
            // The 1.5 s pause runs whether or not the cancel succeeded, so every cancel blocks the
            // caller for at least that long.
            Thread.Sleep(1500);

            return ret;
        }

        /// <summary>
        /// Uses the same field order as a sale but with type "V". The extra description is only
        /// passed through GetStringaFormattata; it is neither padded nor cut.
        /// </summary>
        public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto, string descrizioneAggiuntiva)
        {
            bool ret = true;

            //Storno
            String strReparto = reparto.ToString("00");
            String strAliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');
            String strPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);
            String strQuantita = quantita.ToString("#0.000").Replace(',', '.');

            if (descrizione != string.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(NumMaxCaratteriVendita).Substring(0, NumMaxCaratteriVendita);
            }
            if (descrizioneAggiuntiva != string.Empty)
            {
                descrizioneAggiuntiva = GetStringaFormattata(descrizioneAggiuntiva);
            }

            if (!InviaAliquota)
            {
                strAliquota = String.Empty;
            }

            string comando = string.Format("3/V/{0}/{4}/{1}/{2}/{3}/{5}/", descrizione, strQuantita, strPrezzoUnitario, strReparto, descrizioneAggiuntiva, strAliquota);
            ret = EseguiComando(comando);
            return ret;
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
        /// Maps the payment type to a device code: cash 1, credit card 2, cheque 3, meal voucher 4,
        /// debit card 5, unpaid 20. Any type not listed is treated as cash. Only the unpaid case
        /// fills the last field, with the PagSospeso text.
        /// </summary>
        public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
        {
            bool ret = true;

            String strImporto = GetFormatoImportoFiscale(importo);
            String strTipo;
            String descrizioneF = "";
            String descrizioneSospeso = "";
            switch (tipo) 
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    descrizioneF = GetRisorsa("PagAssegno");
                    strTipo = "3";
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    descrizioneF = GetRisorsa("PagBuoniPasto");
                    strTipo = "4";
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    descrizioneF = GetRisorsa("PagCartaCredito");
                    strTipo = "2";
                    break;
                case Enumerazioni.TipoPagamento.Bancomat:
                    descrizioneF = GetRisorsa("PagBancomat");
                    strTipo = "5";
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    descrizioneF = GetRisorsa("NonPagato");
                    strTipo = "20";
                    descrizioneSospeso = GetRisorsa("PagSospeso");
                    break;
                case Enumerazioni.TipoPagamento.Contanti:
                default:
                    descrizioneF = GetRisorsa("PagContanti");
                    strTipo = "1";
                    break;
            }

            // Without a caller description, the localized label is padded to 16 characters but not
            // cut. A caller description is padded or cut to 16 characters and does not go through
            // GetStringaFormattata.
            if (string.IsNullOrEmpty(descrizione))
            {
                descrizioneF = descrizioneF.PadRight(16, ' ');
            }
            else
            {
                descrizioneF = descrizione.PadRight(16, ' ').Substring(0, 16);
            }
             // For 10 in cash with no description, this sends "5/1/10.00/" followed by the cash
             // label padded to 16 characters and "/1.000000//". The 1.000000 field is always the
             // same.
             string comando = string.Format("5/{0}/{1}/{2}/1.000000/{3}/", strTipo, strImporto, descrizioneF, descrizioneSospeso);
            ret = EseguiComando(comando);

            return ret;
        }

        /// <summary>
        /// Sends up to three lines in one "j/a/b/c/" command and leaves missing ones empty; lines
        /// after the third are dropped. An empty array still sends a frame with no command text.
        /// </summary>
        public override bool StampaRigheFisse(string[] messaggio)
        {
            bool ret = true;

            String comando = string.Empty;
            if (messaggio.Length > 2)
            {
                comando = string.Format("j/{0}/{1}/{2}/", messaggio[0], messaggio[1], messaggio[2]);
            }
            else if (messaggio.Length == 2)
            {
                comando = string.Format("j/{0}/{1}//", messaggio[0], messaggio[1]);
            }
            else if (messaggio.Length == 1)
            {
                comando = string.Format("j/{0}///", messaggio[0]);
            }
            ret = EseguiComando(comando);

            return ret;
        }

        public override bool StampaRigheCortesia(string[] messaggio)
        {
            return false;
        }

        public override bool StampaCodFiscPIva(string codice)
        {
            return false;
        }

        public override bool ChiudiScontrino(bool isTaglioCarta)
        {
            return false;
        }

        /// <summary>
        /// Queries "9/" for the last receipt number, then reprints just that receipt. If the query
        /// fails, no reprint is sent and false is returned.
        /// </summary>
        public override bool RistampaScontrino()
        {
            bool ret = true;

            int numero = -1;
            char[] data = null;
            string valoreRitorno;
            string[] valoriRitorno;

            if (EseguiComando("9/", out data))
            {
                valoreRitorno = new string(data);
                valoriRitorno = valoreRitorno.Split('/');
                // Reply field 8 is the receipt number. A missing or non-numeric field leaves
                // numero at -1, so the reprint is not attempted.
                if (valoriRitorno.Length <= 8 || !Int32.TryParse(valoriRitorno[8], out numero)) //Numero scontrino
                {
                    numero = -1;
                }
            }
            if (numero > -1)
            {
                //Logo = 1, TIPO = 1 (fiscale), LINE = //, START, STOP = numero, TIPO_C = 0, //, AV = 1
                string comando = string.Format("@/1/1//{0}/{0}///1/", numero);
                ret = EseguiComando(comando);
            }
            else
            {
                return false;
            }

            return ret;
        }

        public override bool ChiusuraGiornaliera()
        {
            bool ret = true;

            // Sends the same "x/7///" command as StampaLetturaGiornaliera.
            ret = EseguiComando("x/7///");

            return ret;
        }

        public override bool AperturaCassetto()
        {
            bool ret = true;

            ret = EseguiComando("q/");

            return ret;
        }

        public override bool AzzeraReparti()
        {
            return false;
        }

        public override bool StampaLetturaReparti()
        {
            bool ret = true;

            // Department report command; it has no parameters.
            ret = EseguiComando("x/4///");

            return ret;
        }

        public override bool VisualizzaMessaggioDisplay(string messaggio)
        {
            bool ret = true;

            // The message is sent exactly as given. It is neither formatted nor cut to the 16
            // columns that GetNumeroColonneDisplay reports.
            string comando = string.Format("7/0/1/{0}/", messaggio);

            ret = EseguiComando(comando);

            return ret;
        }

        public override bool StampaTotRepartiGiornaliero()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaGiornaleFiscale()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool PrelievoCassa(decimal importo)
        {
            bool ret = true;

            // Cash out and deposit open with "6/", then send the amount as a cash payment followed
            // by a zero payment. A failure of the opening or of the amount is returned.
            ret = EseguiComando("6/1/"); ;
            // The && means the amount is not sent if the opening failed, but the zero payment
            // below is still sent.
            ret = ret && StampaPagamento(importo, Enumerazioni.TipoPagamento.Contanti, string.Empty);
            StampaPagamento(0, Enumerazioni.TipoPagamento.Contanti, string.Empty);
            return ret;
        }

        /// <summary>
        /// Same sequence as PrelievoCassa, with "6/0/" instead of "6/1/". The result of the closing
        /// zero payment is ignored.
        /// </summary>
        public override bool Deposito(decimal importo)
        {
            bool ret = true;

            ret = EseguiComando("6/0/");
            ret = ret && StampaPagamento(importo, Enumerazioni.TipoPagamento.Contanti, string.Empty);
            StampaPagamento(0, Enumerazioni.TipoPagamento.Contanti, string.Empty);
            return ret;
        }

        public override bool StampaChiusuraGiornaliera(DateTime data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaLetturaGiornaliera()
        {
            bool ret = true;
            ret = EseguiComando("x/7///");
            return ret;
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
        /// Return line with type "R" and the same field order as a sale. As in StornaRigaArticolo,
        /// the extra description is formatted but not cut.
        /// </summary>
        public bool ResoArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, string descrizioneAggiuntiva, decimal aliquotaReparto)
        {
            bool ret = true;

            //Reso
            String strReparto = reparto.ToString("00");
            String strAliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');
            String strPrezzoUnitario = GetFormatoImportoFiscale(prezzoUnitario);
            String strQuantita = quantita.ToString("#0.000").Replace(',', '.');

            if (descrizione != string.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(NumMaxCaratteriVendita).Substring(0, NumMaxCaratteriVendita);
            }
            if (descrizioneAggiuntiva != string.Empty)
            {
                descrizioneAggiuntiva = GetStringaFormattata(descrizioneAggiuntiva);
            }

            if (!InviaAliquota)
            {
                strAliquota = String.Empty;
            }

            string comando = string.Format("3/R/{0}/{4}/{1}/{2}/{3}/{5}/", descrizione, strQuantita, strPrezzoUnitario, strReparto, descrizioneAggiuntiva, strAliquota);
            ret = EseguiComando(comando);
            return ret;
        }

        public override bool Reso(string descrizione, int reparto, decimal importo)
        {
             return false;
        }

        public override int Operatore
        {
            get { throw new Exception("The method or operation is not implemented."); }
            set { throw new Exception("The method or operation is not implemented."); }
        }

        /// <summary>
        /// No range check. StampaStringa uses this value directly, so 0 truncates every non-empty
        /// line to nothing, and a negative value throws there.
        /// </summary>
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

        public override int GetNumeroColonneDisplay()
        {
            return 16;
        }

        public override int NumMaxRigheFisse
        {
            get { return 2; }
        }

        /// <summary>
        /// Sends "t/" and discards both its reply and its result, returning the local clock rather
        /// than the device's.
        /// </summary>
        public override DateTime DataCorrente
        {
            get 
            {
                string comando = "t/";
                EseguiComando(comando);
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

        public override bool IsScontriniSospesiAbilitati
        {
            get { return true; }
        }

        public override bool IsGestisceFattureSuFiscale
        {
            get { return false; }
        }

        public override bool IsDupliceCopiaFatturaAutomatica
        {
            get { return false; }
        }

        public override bool IsSupportaEthernet
        {
            get { return false; }
        }

        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            return false;
        }


        public override bool StampaDGFE(DateTime data, int daNumero, int aNumero)
        {
            bool ret = true;

            // Prints the journal by receipt range for one day, sending the day's date twice as
            // ddMMyy (two-digit day, month and year).
            string comando = string.Format("@/2///{0}/{1}/{2}/{2}/1/", daNumero, aNumero, data.ToString("ddMMyy"));
            ret = EseguiComando(comando);
            return ret;
        }

        public override bool StampaDGFE(DateTime daData, DateTime aData)
        {
            bool ret = true;

            // Prints the journal by date range. Both dates use the ddMMyy format, and the number
            // fields are left empty.
            string comando = string.Format("@/3/////{0}/{1}/1/", daData.ToString("ddMMyy"), aData.ToString("ddMMyy"));
            ret = EseguiComando(comando);
            return ret;
        }
        #region Funzioni Buffer

        /// <summary>
        /// Runs a command and discards the reply; the timeout flag is false.
        /// </summary>
        protected bool EseguiComando(string messaggio)
        {
            char[] risposta;
            return EseguiComando(messaggio, out risposta);
        }

        protected bool EseguiComando(string messaggio, out char[] risposta)
        {
            return EseguiComando(messaggio, out risposta, false);
        }

        /// <summary>
        /// Each pass sends CAN, does the ENQ/ACK handshake, sends the framed command, reads the
        /// reply and parses it. Only a busy reply keeps the loop going, with up to 40 counted
        /// tries. If the device is busy three times and then answers "00", four frames are sent and
        /// the result is true.
        /// </summary>
        protected bool EseguiComando(string messaggio, out char[] risposta, bool timeout)
        {
            bool ret = true;
            char[] buffer = CreaBuffer(messaggio);

            bool isStampaPronta = false;
            risposta = null;
            bool isBusy = false;

            int numeroTentativi = 0;
            do
            {
                // Sends CAN without waiting for an answer; its result is ignored.
                CancelWaiting();
                isStampaPronta = StartCommand();
                // A refused handshake counts a try but leaves isBusy as it was. On the first pass
                // isBusy is false, so the loop ends and the command fails.
                if (!isStampaPronta)
                {
                    ret = false;
                    Thread.Sleep(50);
                    numeroTentativi++;
                }
                else if (SendToSerial(buffer))
                {
                    risposta = LeggiSeriale(timeout);
                    // A null reply comes from a NAK or a failed read, and the command fails.
                    if (risposta != null)
                    {
                        ret = GestioneBufferRicevuto(risposta, out isBusy);
                    }
                    else
                    {
                        ret = false;
                    }
                    // GestioneBufferRicevuto returns true for a busy reply, so ret stays true here
                    // and only the check after the loop turns 40 busy replies into failure.
                    if (isBusy)
                    {
                        Thread.Sleep(50);
                        numeroTentativi++;
                    }
                }
                else
                {
                    // A failed or timed-out frame send clears isBusy, so the loop ends after this
                    // pass.
                    isBusy = false;
                    ret = false;
                }
            }
            while (numeroTentativi < 40 && isBusy != false);
            // Reached with isBusy still set only when all 40 tries got a busy reply.
            if (isBusy)
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Waits 50 ms, calls PulisciBuffer, sends ENQ (0x05) and waits for the data signal, then
        /// reads one byte. Any byte other than ACK (0x06) fails the handshake. A null read is
        /// treated as ready, and a send timeout returns false.
        /// </summary>
        protected bool StartCommand()
        {
            Thread.Sleep(50);
            bool ret = true;

            PulisciBuffer();
            char[] data;
            if (SendToSerial(new char[] { Convert.ToChar('\x05') }))
            {
                data = ReadByteFromSerial();
                if (data != null && data[0] != Convert.ToChar('\x6'))
                {
                    ret = false;
                }
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Always returns true in the shown code, because SendToSerial without waiting reports no
        /// failure.
        /// </summary>
        private bool CancelWaiting()
        {
            bool ret = true;
            if (!SendToSerial(new char[] {Convert.ToChar('\x18')}, false))
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// Frames a command as STX, text, two checksum digits, ETX. The checksum is the byte sum of
        /// the text, wrapping at 256 in the default unchecked context, taken modulo 100. For "U/",
        /// 85 + 47 = 132, giving "32". A sum of 300 wraps to 44, giving "44".
        /// </summary>
        private char[] CreaBuffer(string messaggio)
        {
            char[] buffer;
            int somma = 0;
            byte sommaByte = 0;
            int i;

            for (i = 0; i < messaggio.Length; i++)
            {
                // Convert.ToByte throws OverflowException for any character above 255, so such
                // text cannot be framed.
                sommaByte += System.Convert.ToByte(messaggio[i]);
            }
            somma = System.Convert.ToInt32(sommaByte);
            //trovo il checksum
            int modulo = somma % 100;
            string checkSum = modulo.ToString("00");
            //check sum da convertire
            char[] checkSumBytes = { checkSum[0], checkSum[1], Convert.ToChar('\x03') };
            //inizializzo il buffer
            buffer = new char[1 + messaggio.Length + checkSumBytes.Length];
            //gli inserisco il comando di start 0x02
            buffer[0] = Convert.ToChar('\x02');
            //gli inserisco il messaggio
            messaggio.ToCharArray().CopyTo(buffer, 1);
            //gli inserisco il checksum + il carattere di stop 0x03
            checkSumBytes.CopyTo(buffer, 1 + messaggio.Length);

            return buffer;
        }
        #endregion

        /// <summary>
        /// Runs the base handling first, then sets sem to release a SendToSerial waiting for a
        /// reply.
        /// </summary>
        protected override void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            base.OnSerialDataReceived(sender, e);
            sem.Set();
        }

        /// <summary>
        /// Sends and waits for a data signal by default; only CAN and the reply ACK skip the wait.
        /// </summary>
        protected override bool SendToSerial(char[] array)
        {
            return SendToSerial(array, true);
        }

        /// <summary>
        /// Sends through the base, then, when a reply is expected, waits up to 5 s for a
        /// data-received signal. On timeout, ErrTimeoutSeriale is stored and false is returned.
        /// Only the arrival of data is awaited, not its content.
        /// </summary>
        protected bool SendToSerial(char[] array, bool isAttendiRisposta)
        {
            base.SendToSerial(array);
            if (array.Length > 1)
            {
                contatore++;
            }
            if (isAttendiRisposta)
            {
                if (!sem.WaitOne(5000, true))
                {
                    Errore = GetRisorsa("ErrTimeoutSeriale");
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// If the first byte read is NAK (0x15), null is returned; otherwise the text up to ETX
        /// (0x03) is read and returned. A null first read still goes on to the ETX read.
        /// </summary>
        private char[] LeggiSeriale(bool timeout)
        {
            char[] data = ReadByteFromSerial();

            if (data != null)
            {
                if (data[0] == '\x15')
                {
                    return null;
                }
            }
            char[] lettura = ReadFromSerial('\x03');
            return lettura;
        }

        /// <summary>
        /// Characters 1 and 2 of the reply are the result code, and "00" means success. For any
        /// other code, characters 4 and 5 are read as hex device status. A reply shorter than six
        /// characters with a non-"00" code throws IndexOutOfRangeException.
        /// </summary>
        protected virtual bool GestioneBufferRicevuto(char[] bufferRicevuto, out bool isBusy)
        {
            isBusy = false;
            bool ret = true;

            if (bufferRicevuto != null)
            {
                //Recupero l'errore.
                string ricevutoSub = new string(new char[] { bufferRicevuto[1], bufferRicevuto[2] });

                // Every reply is acknowledged with ACK (0x06), without waiting for an answer,
                // before its status is checked.
                SendToSerial(new char[] { Convert.ToChar('\x06') }, false);

                #region VERIFICA STATO DELLA STAMPANTE
                if (ricevutoSub != "00")
                {
                    //Prendo il codice dello status.
                    string codEsito = new string(new char[] { bufferRicevuto[4], bufferRicevuto[5] });

                    codEsito = "0x" + codEsito;

                    int codice = 0;

                    try
                    {
                        codice = System.Convert.ToInt32(codEsito, 16);
                    }
                    catch 
                    {
                        // A status that is not valid hex is treated as Fatal, so it ends up as an
                        // error rather than a retry.
                        codice = (int)DeviceStatus.Fatal;
                    }
                    
                    DeviceStatus devStatus = (DeviceStatus)codice;
                    // Only a status exactly equal to Busy (1) triggers a retry. A combined status
                    // such as 0x05 (Busy plus paper end) is reported as an error.
                    if (devStatus == DeviceStatus.Busy)
                    {
                        isBusy = true;
                    }
                    else
                    {
                        //Calcolo del'errore
                        int esito = 0;
                        // The error text is stored in Errore and the command fails.
                        Errore = GetErroreStampanteFromCodice(ricevutoSub, out esito);
                        ret = false;
                    }
                }
                #endregion
            }
            else
            {
                ret = false;
            }

            return ret;
        }

        /// <summary>
        /// Sends "?/" and reads the hex device status at reply positions 4 and 5. Offline
        /// conditions (busy, fiscal offline, printer offline, printer timeout) take priority, then
        /// Fatal, then paper end. A failed query, or status bits outside these, reports OnLine.
        /// </summary>
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            Enumerazioni.StatoStampante ret = Enumerazioni.StatoStampante.OnLine;

            char[] data = null;
            if (EseguiComando("?/", out data))
            {
                string hexDevStatus = new string(new char[] {data[4], data[5]});

                hexDevStatus = "0x" + hexDevStatus;
                // Convert.ToInt32 with base 16 accepts the "0x" prefix. Non-hex characters throw
                // FormatException here, because this method, unlike GestioneBufferRicevuto, has no
                // catch.
                int devStatus = System.Convert.ToInt32(hexDevStatus, 16);

                if (devStatus != 0)
                {
                    DeviceStatus status = (DeviceStatus)devStatus;
                    // For 0x06 (Fatal plus paper end), no offline bit is set, so the result is
                    // Errore rather than CartaEsaurita.
                    if (((status) & DeviceStatus.Busy) == DeviceStatus.Busy
                        || ((status) & DeviceStatus.FiscalOffline) == DeviceStatus.FiscalOffline 
                        || ((status) & DeviceStatus.PrinterOffline) == DeviceStatus.PrinterOffline 
                        || ((status) & DeviceStatus.PrinterTimeout) == DeviceStatus.PrinterTimeout)
                    {
                        ret = Enumerazioni.StatoStampante.OffLine;
                    }
                    else if (((status) & DeviceStatus.Fatal) == DeviceStatus.Fatal)
                    {
                        ret = Enumerazioni.StatoStampante.Errore;
                    }
                    else if (((status) & DeviceStatus.PrinterPaperEnd) == DeviceStatus.PrinterPaperEnd)
                    {
                        ret = Enumerazioni.StatoStampante.CartaEsaurita;
                    }
                }
            }

            return ret;
        }

        /// <summary>
        /// Sends "?/" and reads the hex fiscal status at reply positions 7 and 8. An open
        /// transaction or one in payment means a fiscal receipt is in progress; every other value,
        /// including a failed query, means none is.
        /// </summary>
        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            Enumerazioni.StatoScontrino ret = Enumerazioni.StatoScontrino.ScontriniNonInCorso;

            char[] data = null;
            if (EseguiComando("?/", out data))
            {
                string hexFiscalStatus = new string(new char[] { data[7], data[8] });

                hexFiscalStatus = "0x" + hexFiscalStatus;
                int fiscalStatus = System.Convert.ToInt32(hexFiscalStatus, 16);

                if (fiscalStatus != 0)
                {
                    FiscalStatus status = (FiscalStatus)fiscalStatus;
                    if (((status) & FiscalStatus.TransactionOpen) == FiscalStatus.TransactionOpen
                        || ((status) & FiscalStatus.TransactionInPayment) == FiscalStatus.TransactionInPayment)
                    {
                        ret = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
                    }
                    else
                    {
                        ret = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
                    }
                }
            }

            return ret;
        }

        public override int GetNumeroScontrino()
        {
            return -1;
        }

        public override bool IsComunicazioneBidirezionale()
        {
            return true;
        }

        /// <summary>
        /// Looks up the resource "MICErrore" plus the code, for example "MICErrore12". If there is
        /// none, the code is placed into the generic "Errore" format. ritorno is always 0.
        /// </summary>
        public virtual string GetErroreStampanteFromCodice(string codErrore, out int ritorno)
        {
            ritorno = 0;
            string ret = string.Empty;
            ret = GetRisorsa("MICErrore" + codErrore);
            if (string.IsNullOrEmpty(ret))
            {
                ret = string.Format(GetRisorsa("Errore"), codErrore);
            }
            return ret;
        }

        /// <summary>
        /// Formats with two decimals and no grouping in the current culture, then turns a comma
        /// decimal separator into a dot: 1234.5 gives "1234.50", 0.5 gives "0.50", and -2 gives
        /// "-2.00".
        /// </summary>
        public string GetFormatoImportoFiscale(decimal importo)
        {
            string ret = importo.ToString("##0.00");
            ret = ret.Replace(",", ".");

            return ret;
        }
    }
}
