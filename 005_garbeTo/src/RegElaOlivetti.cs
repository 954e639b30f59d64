/*
 * Drives a serial-attached fiscal printer by turning each receipt operation into a numbered
 * command frame, sending it and reading the printer's reply. Public operations format their text
 * and amounts, then call EseguiComando, which builds the frame with CreaBuffer, sends it through
 * SendToSerial and reads the reply with LeggiSeriale. SendToSerial and OnSerialDataReceived share
 * one AutoResetEvent: each send resets it, then blocks for up to five seconds until the data event
 * sets it. GetCampiRisposta splits each reply into length-prefixed fields, and
 * GetMessaggioStampanteFromCodice turns the first field, a status code, into a message and an
 * error flag. InizioComunicazione must open the port before any command is sent, and
 * FineComunicazione closes it afterwards.
 */
using System;
using System.Collections.Generic;
using System.IO.Ports;
using System.Threading;

namespace garbeTo
{
    public class RegElaOlivetti : GestoreStampantiFiscali
    {
        /// <summary>
        /// Paper widths accepted by SetTipoCarta; each width maps to a column count for printed
        /// lines.
        /// </summary>
        public enum TipoCarta
        { 
            Tipo57mm = 0,
            Tipo80mm = 1
        }

        #region private_variables
            /// <summary>
            /// OnSerialDataReceived sets this event, and SendToSerial resets it and then waits on
            /// it. A send therefore returns true only once some data has arrived after it. Because
            /// the event starts unsignalled, no wait can succeed before the first reply.
            /// </summary>
            private AutoResetEvent sem = new AutoResetEvent(false);
            /// <summary>
            /// Width of a printed line in characters; StampaStringa pads or cuts every line to this
            /// width. It starts at 24, the 57 mm value, until SetTipoCarta or NumeroColonne changes
            /// it.
            /// </summary>
            private int mNumeroColonne = 24;
        #endregion

        #region constructors

        /// <summary>
        /// Selects COM1 with the fixed line settings from ImpostaSeriale. To use another port, call
        /// ImpostaSeriale again before InizioComunicazione.
        /// </summary>
        public RegElaOlivetti(EnumLingua lingua):base(true, lingua)
        {
            this.ImpostaSeriale("COM1");
        }
        #endregion

        #region Metodi Pubblici

        /// <summary>
        /// Imposta il numero di colonne in base al tipo di carta
        /// </summary>
        /// <param name="tipo">Tipo di carta</param>
        public void SetTipoCarta(TipoCarta tipo)
        {
            // 80 mm paper gives 35 columns; 57 mm and any value outside the enum give 24.
            switch (tipo)
            {
                case TipoCarta.Tipo80mm:
                    this.mNumeroColonne = 35;
                    break;
                case TipoCarta.Tipo57mm:
                default:
                    this.mNumeroColonne = 24;
                    break;
            }
        }

        /// <summary>
        /// Applies the only line setup this class uses: 9600 baud, 8 data bits, no parity, two stop
        /// bits and no handshake. Only the port name can vary.
        /// </summary>
        public void ImpostaSeriale(String porta)
        {
            this.ImpostaSeriale(porta,
                                          9600,
                                          8,
                                          Parity.None,
                                          StopBits.Two,
                                          Handshake.None);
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
        /// Inizit della gestione della stampante
        /// </summary>
        /// <returns>Esito Operazione</returns>
        public override bool InizioComunicazione()
        {
            bool esito = true;

            try
            {
                //apro la seriale e svuoto il buffer di lettura
                esito = this.Apri();
                // This runs even when Apri returned false. On a closed port,
                // SerialPort.DiscardInBuffer throws InvalidOperationException, and the catch below
                // turns that into the connection error message. Emptying the buffer right after
                // opening keeps bytes left over from an earlier session from being read as the
                // first reply.
                this.SerialPort.DiscardInBuffer();
            }
            catch (System.Exception eccezione)
            {
                // Any failure while opening is reported through the localised
                // ErrConnessionePortaSeriale text instead of the exception text, and the method
                // returns false.
                this.Errore = base.GetRisorsa("ErrConnessionePortaSeriale");
                esito = false;
            }

            return esito;
        }

        /// <summary>
        /// Chiude la seriale
        /// </summary>
        /// <returns>Esito Operazione</returns>
        public override bool FineComunicazione()
        {
            bool esito = true;

            try
            {
                //se la serial è aperta allora la chiudo
                this.Chiudi();
            }
            catch (Exception ex)
            {
                // Unlike InizioComunicazione, a failure on close stores the full exception text in
                // Errore.
                this.Errore = ex.ToString();
                esito = false;
            }

            return esito;
        }
        public override bool InizioStampa()
        {
            // Sent with the single field "2" through the checked EseguiComando overload, so an
            // error code from the printer makes the result false and fills Errore.
            string comando = "1322";
            bool esito;

            esito = this.EseguiComando(comando, new string[] { "2" });

            return esito;
        }

        public override bool FineStampa()
        {
            // Counterpart of 1322 in InizioStampa. It has no fields, so the frame holds only the
            // length-prefixed command and the checksum.
            bool esito = this.EseguiComando("1323", null);

            return esito;
        }

        public override bool AvanzamentoCarta(int numRighe)
        {
            return true;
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
            // Same single field "2" as InizioStampa but a different command code;
            // FineStampaNonFiscale sends the matching 1321.
            string comando = "1320";
            bool esito;

            esito = this.EseguiComando(comando, new string[] { "2" });

            return esito;
        }

        public override bool FineStampaNonFiscale()
        {
            bool esito = this.EseguiComando("1321", null);

            return esito;
        }

        public override bool InizioFattura(string numero, decimal totale)
        {
            // Every invoice operation throws with the localised ErrStampaFattureNonGestita text,
            // which matches IsGestisceFattureSuFiscale returning false.
            throw new Exception(base.GetRisorsa("ErrStampaFattureNonGestita"));
        }

        public override bool FineFattura(string descrizione, decimal totale)
        {
            throw new Exception(base.GetRisorsa("ErrStampaFattureNonGestita"));
        }

        public override bool AnnullaFattura()
        {
            throw new Exception(base.GetRisorsa("ErrStampaFattureNonGestita"));
        }

        public override bool SetNumeroFattura(int numeroFattura)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Stampa una stringa.
        /// </summary>
        /// <param name="stringa"></param>
        /// <returns></returns>
        public override bool StampaStringa(string stringa)
        {
            bool esito = true;
            

            int nMaxCharpperLine;

            // An empty string skips formatting and is sent unchanged. StampaRigheFisse and
            // StampaCodFiscPIva rely on this to print a blank line. With 24 columns, "TOTALE"
            // becomes "TOTALE" followed by 18 spaces, and a 30-character line keeps only its first
            // 24 characters.
            if (stringa != string.Empty)
            {
                //la stampante non scala le righe. Uso pad e substring per scalare correttamente.
                nMaxCharpperLine = this.NumeroColonne;
                
                //effettua le sostituzioni che servono per effettuare correttamente la stampa con la cod page richiesta
                stringa = this.GetStringaFormattata(stringa);

                //la stampante non scala le righe. Uso pad e substring per scalare correttamente.
                stringa = stringa.PadRight(nMaxCharpperLine).Substring(0, nMaxCharpperLine);
            }
            
            // Every line, blank or not, is sent as command 112: the text first, then three fixed
            // fields. Because this is the checked overload, an error code from the printer makes
            // the result false.
            esito = this.EseguiComando("112", new string[] { stringa, "0", "1", "1" });

            return esito;
        }

        public override bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario,
                                                int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool esito = true;
            string idRep = reparto.ToString("00");
            // The amount sent is the line total, not unit price times quantity.
            // GetFormatoImportoFiscale gives two decimals with a dot, so 12.5 becomes "12.50".
            string importo = this.GetFormatoImportoFiscale(totale);
            // The rate is sent with two decimals and a dot whatever the current culture, so 22
            // becomes "22.00".
            string aliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');

            string campoQuantita = string.Empty;

            // The quantity field is filled only for more than one item, as quantity, star, then
            // unit price: 3 items at 1.5 give "3*1.50". For one item, zero or a negative quantity,
            // the field stays empty.
            if (quantita > 1)
                campoQuantita = quantita.ToString("#0.###") + "*" + prezzoUnitario.ToString("#0.00").Replace(',', '.');
            

            if (descrizione != string.Empty)
            {
                descrizione = this.GetStringaFormattata(descrizione);
                // Descriptions are fixed at 17 characters after formatting: shorter text is padded
                // with spaces and longer text is cut.
                descrizione = descrizione.PadRight(17).Substring(0, 17);
            }
            
            // Field order for 1325 is amount, description, rate, quantity field and a fixed "0".
            // StornaRigaArticolo, ResoArticolo and Reso send the same five-field layout.
            esito = this.EseguiComando("1325", new string[] { importo, descrizione, aliquota, campoQuantita, "0" });

            return esito;
        }

        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            //in questa stampante non ci sono campi riservati alla descrizione aggiuntiva. La stampo tramite il comando
            //standard di stampa. Lerrore e la riga di articolo che ho preceduto alla stampa hanno lo stesso numero di 
            //colonne. Quindi non uso il formatter della riga di articolo
            return this.StampaStringa(descrizione);
        }

        public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool esito = true;
            // Builds the description from the DescReparto resource and the department number, then
            // prints it as an ordinary article line, so the same 17-character limit applies.
            string descrizioneReparto = string.Format(base.GetRisorsa("DescReparto"), reparto.ToString());

            esito = this.StampaRigaArticolo(descrizioneReparto, reparto, prezzoUnitario, quantita, totale, aliquotaReparto);

            return esito;
        }

        public override bool StampaSubtotale()
        {
            bool esito = true;
            // Subtotal command with no fields, sent through the checked path.
            esito = this.EseguiComando("1332", null);

            return esito;
        }

        public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria)
        {
            bool esito = true;
            // The amount uses the same dot-decimal two-digit format as article lines.
            string importoMod = this.GetFormatoImportoFiscale(importo);

            if (descrizione != string.Empty)
            {
                descrizione = this.GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(17).Substring(0, 17);
            }

            string comando = string.Empty;

            // Only value discounts (1327) and value surcharges (1328) on the subtotal are sent.
            // Percentage discounts, percentage surcharges and any other modifier put
            // ErrModificatoreNonValido in Errore and return false before anything reaches the
            // port.
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                    comando = "1327";
                    break;
                case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                    this.Errore = base.GetRisorsa("ErrModificatoreNonValido");
                    return false;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                    comando = "1328";
                    break;
                case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:                
                default:
                    this.Errore = base.GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }
          
            // Two fields are sent: the formatted amount, then the 17-character description.
            esito = this.EseguiComando(comando, new string[] { importoMod, descrizione });

            return esito;
        }

        public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquota, string descSecondaria)
        {
            bool esito = true;
            string importoMod = this.GetFormatoImportoFiscale(importo);

            if (descrizione != string.Empty)
            {
                descrizione = this.GetStringaFormattata(descrizione);
                // "SCONTO" is removed after the cut to 17 characters, so a description containing
                // it ends up shorter. "SCONTO CLIENTE" padded to 17 becomes " CLIENTE" plus three
                // spaces, 11 characters in all. The replacement is case-sensitive.
                descrizione = descrizione.PadRight(17).Substring(0, 17).Replace("SCONTO", string.Empty);
            }

            string comando = string.Empty;

            // Uses the same command codes as StampaModificatore, keyed on the per-line modifier
            // values. Percentage and other modifiers are refused with ErrModificatoreNonValido,
            // and nothing is sent.
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                    comando = "1327";
                    break;
                case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                    this.Errore = base.GetRisorsa("ErrModificatoreNonValido");
                    return false;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                    comando = "1328";
                    break;
                default:
                    this.Errore = base.GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }

            esito = this.EseguiComando(comando, new string[] { importoMod, descrizione });

            return esito;
        }

        public override bool AnnullaScontrino()
        {
            bool esito = false;
            // GetStatoScontrino sends 1300 first. Only a fiscal or a non-fiscal receipt in
            // progress leads to any further command; in every other state the method returns
            // false.
            Enumerazioni.StatoScontrino statoScontrino = this.GetStatoScontrino();

            //annullamento dello scontrino solo se è aperto uno scontrino fiscale
            if (statoScontrino == Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso)
            {
                //Controllo se è possibile ripristinare lo scontrino. 
                bool isAnnullaScontrinoAbilitato = true;
                char[] risposta = null;
                // Asks for the state again through the raw overload so the reply fields can be
                // inspected here. That overload sends no ACK or NAK back and does not interpret
                // the status code.
                esito = this.EseguiComando("1300", null, out risposta);

                if (esito)
                {
                    string[] campi = this.GetCampiRisposta(risposta, "1300");

                    if (campi.Length > 0)
                    {
                        string stato = campi[0];

                        // An empty first field is the printer's OK status, and the second field is
                        // then the receipt state.
                        if ((stato == string.Empty || string.IsNullOrEmpty(stato))
                            && campi.Length > 1)
                        {
                            //campi[1] --> Stato dello scontrino
                            //45 --> Art./PRE scontrino fiscale (non annullo)
                            if (campi[1] == "45")
                            {
                                isAnnullaScontrinoAbilitato = false;
                                // FineStampaFiscale runs before the exception is thrown, so the
                                // caller only receives ErrRipristinoScontrino after that call has
                                // completed.
                                this.FineStampaFiscale();
                                throw new Exception(base.GetRisorsa("ErrRipristinoScontrino"));                                
                            }
                        }
                    }
                }

                //Ripristino dello scontrino solo se ammesso
                if (isAnnullaScontrinoAbilitato)
                {
                    // These three steps run in this order with no check between them. The results
                    // of 1399 and 1324 are overwritten, and only FineStampaFiscale decides the
                    // return value.
                    esito = this.EseguiComando("1399", null, out risposta);
                    esito = this.EseguiComando("1324", null);
                    esito = this.FineStampaFiscale();
                }

            }
            else if (statoScontrino == Enumerazioni.StatoScontrino.ScontrinoNonFiscaleInCorso)
            {
                // A non-fiscal receipt is closed with 1321 through FineStampaNonFiscale.
                esito = this.FineStampaNonFiscale();
            }
            return esito;
        }

        public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto, string descSecondaria)
        {
            bool esito = true;
            string idRep = reparto.ToString("00");
            // A minus sign in front of the formatted total turns the 1325 article command into a
            // reversal; a total of 4.5 is sent as "-4.50".
            string importo = "-" + this.GetFormatoImportoFiscale(totale);
            string aliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');

            string campoQuantita = string.Empty;
            // The quantity field is built as in StampaRigaArticolo, and only for more than one
            // item.
            if (quantita > 1)
                campoQuantita = quantita.ToString("#0.###") + "*" + prezzoUnitario.ToString("#0.00");

            if (descrizione != string.Empty)
            {
                descrizione = this.GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(17).Substring(0, 17);
            }

            esito = this.EseguiComando("1325", new string[] { importo, descrizione, aliquota, campoQuantita, "0" });

            return esito;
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
            bool esito = true;
            // Amount in the same dot-decimal format as the article lines.
            string importoPagamento = this.GetFormatoImportoFiscale(importo);
            string descPagamento = string.Empty;
            // Most payment types use 1329; meal vouchers and suspended payments switch to 1330.
            string comando = "1329";

            switch (tipo)
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    descPagamento = base.GetRisorsa("PagAssegno");
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    descPagamento = base.GetRisorsa("PagBuoniPasto");
                    comando = "1330";
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    descPagamento = base.GetRisorsa("PagCartaCredito");
                    break;
                case Enumerazioni.TipoPagamento.Bancomat:
                    descPagamento = base.GetRisorsa("PagBancomat");
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    descPagamento = base.GetRisorsa("PagSospeso");
                    comando = "1330";
                    break;
                case Enumerazioni.TipoPagamento.Contanti:
                // Cash and any type not listed above fall back to the PagContanti text with
                // command 1329.
                default:
                    descPagamento = base.GetRisorsa("PagContanti");
                    break;
            }

            // A description from the caller replaces the resource text and is forced to exactly 16
            // characters. The resource text is only padded, so a resource longer than 16
            // characters is sent whole.
            if (string.IsNullOrEmpty(descrizione))
                descPagamento = descPagamento.PadRight(16, ' ');
            else
                descPagamento = descrizione.PadRight(16, ' ').Substring(0, 16);

            esito = this.EseguiComando(comando, new string[] { importoPagamento, descPagamento });

            return esito;
        }

        public bool StampaPagamentoReso(string descrizione)
        {
            bool esito = true;

            // 1349 goes first, and 1351 is sent only when it succeeded. The description is padded
            // to 16 but not cut. A null description throws NullReferenceException at PadRight.
            esito = this.EseguiComando("1349", null);

            if (esito)
            {
                descrizione = descrizione.PadRight(16, ' ');
                esito = this.EseguiComando("1351", new string[] { string.Empty, descrizione, string.Empty, "0" });
            }
                

            return esito;
        }

        public override bool StampaRigheFisse(string[] messaggio)
        { 
            bool esito = true;

            // A blank line is printed before the rows. Only the last StampaStringa result is
            // returned, so a failure on an earlier row is hidden if the last row succeeds. An
            // empty array returns the blank line's result, and a null array throws in the foreach.
            esito = this.StampaStringa(string.Empty);

            foreach (string riga in messaggio)
            {
                esito = this.StampaStringa(riga);
            }

            return esito;
        }

        public override bool StampaRigheCortesia(string[] messaggio)
        {
            return false;
        }

        public override bool StampaCodFiscPIva(string codice)
        {
            bool esito = true;

            // A blank line goes first, and the code is printed only if that succeeded. The code
            // passes through StampaStringa, so it is padded or cut to the column count.
            esito = this.StampaStringa(string.Empty);

            if(esito)
                esito = this.StampaStringa(codice);

            return esito;
        }

        public override bool ChiudiScontrino(bool isTaglioCarta)
        {
            return false;
        }

        public override bool RistampaScontrino()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool ChiusuraGiornaliera()
        {
            bool esito = true;

            // Two commands in a fixed order; 1334 is sent only when 1333 succeeded, and the result
            // is that of the last command sent.
            esito = this.EseguiComando("1333", null);

            if(esito)
                esito = this.EseguiComando("1334", null);

            return esito;
        }

        public override bool AperturaCassetto()
        {
            bool esito = true;
            // Drawer command sent with the single field "1" through the checked path.
            string comando = "912";
            esito = this.EseguiComando(comando, new string[] { "1" });

            return esito;
        }

        public override bool AzzeraReparti()
        {
            return false;
        }

        public override bool StampaLetturaReparti()
        {
            bool esito = false;
            
            return esito;

        }

        public override bool VisualizzaMessaggioDisplay(string messaggio)
        {
            //la stampante ha un display a due righe per 16 caratteri.
            bool esito = true;
            // The width comes from GetNumeroColonneDisplay, which returns 16 for this class.
            int nMaxDisplayCharpperLine = this.GetNumeroColonneDisplay();
            string riga1 = string.Empty;
            string riga2 = string.Empty;

            //suddivido in due gruppi di riga massimo 16 carattere
            if (messaggio.Length > nMaxDisplayCharpperLine)
            {
                // Messages longer than one row are padded to two rows and split. A 20-character
                // message gives a 16-character first row and a second row of the last 4 characters
                // plus 12 spaces. Past 32 characters the padding has no effect, and the second row
                // holds everything after the 16th character: 24 characters for a 40-character
                // message. A null message throws at Length.
                messaggio = messaggio.PadRight(nMaxDisplayCharpperLine * 2);

                riga1 = messaggio.Substring(0, nMaxDisplayCharpperLine);
                riga2 = messaggio.Substring(nMaxDisplayCharpperLine, messaggio.Length - nMaxDisplayCharpperLine);
            }
            else
            {
                // Messages of 16 characters or fewer go unchanged to row 1 only, and no row 2
                // command is sent.
                riga1 = messaggio;
            }

            // The same rows go to both displays, operator first, and each command carries the row
            // number "1" or "2" before the text. Only the result of the last command sent is
            // returned, so earlier failures are overwritten.
            esito = this.EseguiComando("212", new string[] { "1", riga1 }); //Comando scrittura dati lunghi display operatore

            if (!string.IsNullOrEmpty(riga2))
                esito = this.EseguiComando("212", new string[] { "2", riga2 }); //Comando scrittura dati lunghi display operatore

            esito = this.EseguiComando("312", new string[] { "1", riga1 }); //Comando scrittura dati lunghi display cliente

            if (!string.IsNullOrEmpty(riga2))
                esito = this.EseguiComando("312", new string[] { "2", riga2 }); //Comando scrittura dati lunghi display cliente

            return esito;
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
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool Deposito(decimal importo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaChiusuraGiornaliera(DateTime data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool StampaLetturaGiornaliera()
        {
            bool esito = true;

            return esito;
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

        public bool ResoArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            //prima di emettere lo scontrino di reso devo emettere un bonifico
            //che indica che il cliente non ha ritirato i soldi
            SetDescrittoreBonifico();

            bool esito = true;
            string idRep = reparto.ToString("00");
            string importo = this.GetFormatoImportoFiscale(totale);
            string aliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');

            string campoQuantita = string.Empty;

            if (quantita > 1)
                campoQuantita = quantita.ToString("#0.###") + "*" + prezzoUnitario.ToString("#0.00");

            if (descrizione != string.Empty)
            {
                descrizione = this.GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(17).Substring(0, 17);
            }

            // Sent after the 1305 descriptor from SetDescrittoreBonifico. Command 1326 takes the
            // same field layout as the 1325 article line.
            esito = this.EseguiComando("1326", new string[] { importo, descrizione, aliquota, campoQuantita, "0" });

            return esito;
        }

        private void SetDescrittoreBonifico()
        {
            try
            {
                // Sends 1305 with "RESO", "0", "1" through the checked overload. Exceptions are
                // swallowed and a false result is ignored, so ResoArticolo always goes on to send
                // its own command.
                this.EseguiComando("1305", new string[] { "RESO", "0", "1" });
            }
            catch
            { 
                //Nessun errore non gestto potrebbbe non essere ancora aperto lo scontrino
            }
        }
        
        public bool Reso(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool esito = true;
            string idRep = reparto.ToString("00");
            string importo = this.GetFormatoImportoFiscale(totale);
            string aliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');

            string campoQuantita = string.Empty;

            if (quantita > 1)
                campoQuantita = quantita.ToString("#0.###") + "*" + prezzoUnitario.ToString("#0.00");

            if (descrizione != string.Empty)
            {
                descrizione = this.GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(17).Substring(0, 17);
            }

            // Same article layout as StampaRigaArticolo, sent with 1350. Unlike ResoArticolo, no
            // 1305 descriptor is sent first.
            esito = this.EseguiComando("1350", new string[] { importo, descrizione, aliquota, campoQuantita, "0" });
            return esito;
        }

        public bool InizioNotaDiCredito()
        {
            bool esito = true;
            esito = this.EseguiComando("1348", new string[] { "1" }); //Apre scontrino non fiscale di reso

            return esito;
        }
        
        public override bool Reso(string descrizione, int reparto, decimal importo)
        {
            throw new Exception("Usa override");
        }
        #endregion

        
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

        
        /// <summary>
        /// The setter accepts any value with no range check. StampaStringa pads and cuts to this
        /// value, so a negative value makes PadRight throw ArgumentOutOfRangeException.
        /// </summary>
        public override int NumeroColonne
        {
            get
            {
                return this.mNumeroColonne;
            }
            set
            {
                this.mNumeroColonne = value;
            }
        }

        /// <summary>
        /// Restituisce il numerro max di colonne disponibili su display
        /// </summary>
        /// <returns></returns>
        public override int GetNumeroColonneDisplay()
        {
            // Fixed at 16; VisualizzaMessaggioDisplay splits messages on this width.
            return 16;
        }

        
        public override int NumMaxRigheFisse
        {
            get
            {
                //Non so
                return -1;
            }
        }

        
        public override DateTime DataCorrente
        {
            get
            {
                // Returns the computer's clock, since no command is sent to read a date from the
                // printer.
                return DateTime.Now;
            }
            set
            {
                //Non ha funzioni di impostazioe data corrente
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

        /// <summary>
        /// Fixed capability answers: non-fiscal printing and suspended receipts are reported as
        /// available, while Ethernet and invoices on the fiscal unit are reported as unavailable.
        /// </summary>
        public override bool IsStampeNonFiscaliAbilitate
        {
            get { return true;}
        }

        public override bool IsScontriniSospesiAbilitati
        {
            get { return true; }
        }

        public override bool IsSupportaEthernet
        {
            get { return false; }
        }

        public override bool IsGestisceFattureSuFiscale
        {
            get { return false; }
        }

        public override bool IsDupliceCopiaFatturaAutomatica
        {
            get { return true; }
        }

        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            return false;
        }

        #region private methods

        /// <summary>
        /// Checked command path. Each pass resends the whole frame. A reply whose first byte is not
        /// ACK costs 50 ms and one attempt, and after three such passes the loop stops with false.
        /// A send that gets no data within five seconds ends the loop at once. When a reply does
        /// arrive, its status code decides the result through GestioneBufferRicevuto.
        /// </summary>
        private bool EseguiComando(string comando, string[] campi)
        {
            bool esito = true;
            char[] risposta = null;
            // The frame is built once and reused unchanged for every retry.
            char[] buffer = this.CreaBuffer(comando, campi);
            bool isFine = false;
            int conta = 0;
            do
            {               
                if (this.SendToSerial(buffer))
                {
                    // LeggiSeriale returns true only when the first byte back was ACK. It then
                    // also fills risposta, which ends the loop.
                    isFine = this.LeggiSeriale(out risposta);

                    if (isFine)
                    {
                        // An ACK reply is parsed here. The printer's status code in the first
                        // field decides whether ACK or NAK is sent back, and whether Errore is
                        // set. esito is false when the printer reports an error code.
                        esito = this.GestioneBufferRicevuto(comando, risposta);
                    }
                    else
                    {
                        // A non-ACK reply makes this pass count as a failed attempt before the
                        // frame is resent.
                        System.Threading.Thread.Sleep(50);
                        conta++;
                        esito = false;
                    }
                }
                else
                {
                    esito = false;
                    // A send timeout leaves conta unchanged, so the ErrInvioComando text below is
                    // not written and Errore keeps the timeout message from SendToSerial.
                    break;
                }

                                
            } while (conta < 3 && risposta == null);
            //esci dal ciclo quando non ho ritenutato o errori o ne ho ritentuati 3 consecutivi
            

            if (risposta == null && conta > 0)
                this.Errore = string.Format(GetRisorsa("ErrInvioComando"), comando);

            // The result is that of the last pass: true only when a reply arrived and its status
            // code was not an error. ErrInvioComando replaces Errore only when at least one
            // non-ACK reply came and no reply was kept.
            return esito;
        }

        /// <summary>
        /// Raw path for callers that parse the reply themselves: GetStatoStampante,
        /// GetStatoScontrino and AnnullaScontrino.
        /// </summary>
        private bool EseguiComando(string comando, string[] campi, out char[] risposta)
        {
            //mi aspetto una risposta correjtta, inoltre leggo la risposta e la restituisco indietro
            //senza gestirla.

            return EseguiComando(comando, campi, out risposta, false);
        }

        /// <summary>
        /// A single attempt with no retry, and no ACK or NAK sent back. True only means the printer
        /// sent some data within five seconds, not that it accepted the command. risposta stays
        /// null when the first byte was not ACK, so callers must check the fields.
        /// </summary>
        private bool EseguiComando(string comando, string[] campi, out char[] risposta, bool timeout)
        {
            //mi aspetto una risposta correjtta, inoltre leggo la risposta e la restituisco indietro
            //senza gestirla.

            bool esito = true;
            risposta = null;
            char[] prepComando = this.CreaBuffer(comando, campi);
            
            if (this.SendToSerial(prepComando))
            {
                this.LeggiSeriale(out risposta);
            }
            else
                esito = false;

            return esito;
        }

        /// <summary>
        /// Crea il buffer da inviare alla stampante
        /// </summary>
        /// <param name="comando">comando da inviare</param>
        /// <param name="campi">Campi del comando</param>
        /// <returns></returns>
        private char[] CreaBuffer(string comando, string[] campi)
        {
            char[] buffer;
            // Frame layout: STX, then the command and each field, each preceded by one character
            // whose code is 32 plus its length, then four uppercase hex checksum digits and ETX.
            // For command "1322" with field "2" the body is '$' (36) "1322" '!' (33) "2". Its
            // codes add up to 36+49+51+50+50+33+50 = 319, which is hex 13F, padded to "013F".
            int conta = 32 + comando.Length;
            string comRicevuto = Convert.ToChar(conta) + comando;

            if (campi != null)
            {
                foreach (string campo in campi)
                {
                    conta = 32 + campo.Length;
                    comRicevuto += Convert.ToChar(conta) + campo;
                }
            }

            //crc: somma dei caratteri in esadecimale su 4 cifre

            conta = 0;
            // The checksum is the plain sum of the character codes between STX and ETX.
            // Convert.ToByte throws OverflowException for any code above 255. So a field longer
            // than 223 characters, whose length prefix would exceed 255, or text with such
            // characters cannot be framed.
            foreach (char car in comRicevuto)
            {
                conta += Convert.ToByte(car);
            }

            String crc = Convert.ToString(conta, 16).ToUpper().PadLeft(4, '0');
            char[] crc2 = new char[5] { crc[0], crc[1], crc[2], crc[3], (char)0x03 };

            // Length is STX, the body and the five checksum-and-ETX characters. For command "100"
            // with no fields, the body is "#100", the codes add up to 180, the checksum is "00B4",
            // and the buffer holds 10 characters.
            buffer = new char[1 + crc2.Length + comRicevuto.Length];
            //crea il blocco
            buffer[0] = (char)0x02;
            comRicevuto.ToCharArray().CopyTo(buffer, 1);

            //inserisci il codice di controllo
            crc2.CopyTo(buffer, 1 + comRicevuto.Length);

            return buffer;
        }

        protected override void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            // The base handler runs first, then the event is set, waking any send blocked in
            // SendToSerial.
            base.OnSerialDataReceived(sender, e);

            sem.Set();
        }

        /// <summary>
        /// Sends through this override always wait for a reply.
        /// </summary>
        protected override bool SendToSerial(char[] array)
        {
            return this.SendToSerial(array, true);
        }

        protected bool SendToSerial(char[] array, bool isAttendiRisposta)
        {
            // Reset before sending so a data event from an earlier exchange cannot satisfy this
            // wait.
            this.sem.Reset();
           
            base.SendToSerial(array);

            int len = array.Length;
            
            // The ACK and NAK replies from GestioneBufferRicevuto pass false and return right
            // after writing. On a five-second timeout, Errore gets ErrTimeoutSeriale and the
            // result is false, even though the frame has already been written.
            if(isAttendiRisposta && !sem.WaitOne(5000, true)) //Attende 5 secondi
            {
                this.Errore = GetRisorsa("ErrTimeoutSeriale");
                return false;
            }

            return true;
        }
        
        /// <summary>
        /// Reads one byte. ACK (0x06) means a reply follows, which is read up to ETX (0x03) into
        /// risposta. NAK (0x15), any other byte, or no data gives false with risposta left null.
        /// </summary>
        private bool LeggiSeriale(out char[] risposta)
        {
            bool esito = false;
            risposta = null;
            char[] carRicevuto = base.ReadByteFromSerial();

            if (carRicevuto != null)
            {
                // The NAK branch only restates the false default; it does not read any further.
                if (carRicevuto[0] == (char)0x15)
                {                    
                    esito = false;
                }

                if (carRicevuto[0] == (char)0x06)
                {
                    esito = true;
                    risposta = base.ReadFromSerial((char)0x03);
                }
            }

            return esito;
        }

        /// <summary>
        /// Drops index 0 and the last five characters, then comando.Length + 1 characters for the
        /// echoed command and its length prefix. Each field is a length character (code minus 32)
        /// followed by that many characters. For example, "!0#ABC" yields "0" and "ABC", and a
        /// space (code 32) yields an empty field. A null buffer gives an empty array. A buffer too
        /// short for these cuts throws before the try.
        /// </summary>
        private string[] GetCampiRisposta(char[] bufferRicevuto, string comando)
        {
            string comRicevuto = string.Empty;

            if (bufferRicevuto != null)
            {
                //elimino [STX] e [EOT] e [CRC]
                comRicevuto = new string(bufferRicevuto, 1, bufferRicevuto.Length - 2 - 4);

                //elimino il comando
                comRicevuto = comRicevuto.Remove(0, comando.Length + 1);
            }

            List<string> campiRicevuti = new List<string>();

            if (comRicevuto.Length > 0)
            {
                try
                {
                    bool fineCampi = true;
                    int idx = 0;
                    //suddivisione dei campi
                    do
                    {
                        int count = Convert.ToInt32(comRicevuto[idx]) - 32;
                        string campo = string.Empty;

                        // A zero-length field leaves the loop body unrun, so an empty string is
                        // added. This is how an OK status reaches callers as an empty first field.
                        if (idx + count >= 1)
                        {
                            for (int conta = (idx + 1);
                                        conta <= (idx + count);
                                        conta++)
                            {
                                campo += comRicevuto[conta];
                            }
                        }

                        campiRicevuti.Add(campo);

                        // Moves past the length character and the field itself. The loop ends at
                        // the end of the text. A length that runs past the end raises an index
                        // exception, which the catch swallows, so only the fields read so far are
                        // returned.
                        idx += count + 1;

                        if (idx >= comRicevuto.Length)
                            fineCampi = false;

                    } while (fineCampi);
                }
                catch { }
            }

            return campiRicevuti.ToArray();
        }

        /// <summary>
        /// The first field is the status code. An error code gets NAK sent back and its message
        /// stored in Errore. Any other code, or a reply with no fields, gets ACK.
        /// </summary>
        private bool GestioneBufferRicevuto(string comando, char[] risposta)
        {
            string[] campi = this.GetCampiRisposta(risposta, comando);
            bool esitoProcedura = false;

            if (campi.Length > 0)
            {
                string codiceRitornato = this.GetMessaggioStampanteFromCodice(campi[0], out esitoProcedura);

                if (esitoProcedura) // Impostazione messaggio di errore
                {
                    // Replies to the printer are sent with isAttendiRisposta false, so they never
                    // block on the data event.
                    char[] buffer = new char[1] { (char)0x15 }; //NAK
                    this.SendToSerial(buffer, false);

                    this.Errore = codiceRitornato;
                }
                else
                {
                    char[] buffer = new char[1] { (char)0x06 }; //ACK
                    this.SendToSerial(buffer, false);
                }
                
            }
            else
            {
                char[] buffer = new char[1] { (char)0x06 }; //ACK
                this.SendToSerial(buffer, false);
            }

            // Returns the inverse of the error flag. An empty field list leaves esitoProcedura
            // false, so such a reply counts as success.
            return !esitoProcedura;
        }

        #endregion

        #region Metodi di ritorno dello stato della stampante
        /// <summary>
        /// Sends 100 through the raw path and maps the reply. OnLine is returned when the send
        /// fails, the reply has no fields, or a code is not listed below.
        /// </summary>
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            //chiedo lo stato della stampante
            Enumerazioni.StatoStampante stato = Enumerazioni.StatoStampante.OnLine;

            string comando = "100";
            char[] risposta = null;

            if (this.EseguiComando(comando, null, out risposta))
            {
                string[] campi = this.GetCampiRisposta(risposta, comando);

                if (campi.Length > 0)
                {
                    string codice = campi[0];

                    // An empty first field means OK. The second field is then the printer state,
                    // and for state "7" the third field names the special condition.
                    if (codice == string.Empty || string.IsNullOrEmpty(codice))
                    {
                        if (campi.Length > 1)
                        {
                            string statoStampantePresso = campi[1];

                            switch (statoStampantePresso)
                            {
                                case "0":
                                    stato = Enumerazioni.StatoStampante.OnLine;
                                    break;
                                case "6":
                                    stato = Enumerazioni.StatoStampante.CoperchioAperto;
                                    break;
                                case "8":
                                    stato = Enumerazioni.StatoStampante.Errore;
                                    break;
                                case "7":
                                    //la componete da un messaggio di comdizione speciale. 
                                    //Verifico che condizione è segnalata al momento
                                    if (campi.Length > 2)
                                    {
                                        // Several conditions collapse together: 10 and 14 give
                                        // CartaInEsaurimento, 11 and 16 give CartaEsaurita, and
                                        // 13, 15 and 17 give GiornaleEsaurito. Any other value
                                        // keeps OnLine.
                                        switch (campi[2])
                                        {
                                            case "10":
                                                //Esaurimento carta in corso
                                                stato = Enumerazioni.StatoStampante.CartaInEsaurimento;
                                                break;
                                            case "11":
                                                //Carta esaurita
                                                stato = Enumerazioni.StatoStampante.CartaEsaurita;
                                                break;
                                            case "12":
                                                //Esaurimento giornale non in corso
                                                stato = Enumerazioni.StatoStampante.GiornaleInEsaurimento;
                                                break;
                                            case "13":
                                                //Giornale esaurito
                                                stato = Enumerazioni.StatoStampante.GiornaleEsaurito;
                                                break;
                                            case "14":
                                                //Esaurimento carta perssocchè in corso
                                                stato = Enumerazioni.StatoStampante.CartaInEsaurimento;
                                                break;
                                            case "15":
                                                //Giornale ESAURITO ma inserito
                                                stato = Enumerazioni.StatoStampante.GiornaleEsaurito;
                                                break;
                                            case "16":
                                                //Carta ESAURITA ma inserita
                                                stato = Enumerazioni.StatoStampante.CartaEsaurita;
                                                break;
                                            case "17":
                                                //Carta ESAURITA e Giornale ESAURITO ma inseriti
                                                stato = Enumerazioni.StatoStampante.GiornaleEsaurito;
                                                break;
                                        }
                                    }
                                    break;
                            }
                        }
                    }
                    else
                    {
                        // A non-empty first field is an error code: "1" maps to OffLine, and "2",
                        // "9" and "999" map to Errore.
                        switch (codice)
                        {
                            case "1":
                                stato = Enumerazioni.StatoStampante.OffLine;
                                break;
                            case "9":
                            case "2":
                            case "999":
                                stato = Enumerazioni.StatoStampante.Errore;
                                break;
                        }
                    }
                }
            }

            return stato;
        }

        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            /*	1300	Operatore Fiscale			Acquisizione dello stato dello scontrino fiscale/non fiscale.
                    Codice	Segnalazione						Descrizione segnalazione
                    42		Stato scontrino fiscale in corso	Indica se stato scontrino fiscale in corso.
                    43		Stato scontrino non fiscale in corso Indica se stato scontrino non fiscale è in corso.
                    44		PRE scontrino fiscale				Indica se stato scontrino fiscale in corso (stato iniziale).
                    45		Art./PRE scontrino fiscale			Indica se stato scontrino fiscale in corso (stato intermedio).
                    46		Subtotale scontrino fiscale			Indica se stato scontrino fiscale in corso (stato intermedio).
                    47		Totale scontrino fiscale			Indica se stato scontrino fiscale in corso (stato finale).
            */

            Enumerazioni.StatoScontrino stato = Enumerazioni.StatoScontrino.ScontriniNonInCorso;

            // Sent through the raw path. States 42, 44 to 47 and 49 give ScontrinoFiscaleInCorso,
            // and 43 gives ScontrinoNonFiscaleInCorso. Any other state, a failed send, or a
            // non-empty error code leaves ScontriniNonInCorso. AnnullaScontrino uses this result
            // to pick which receipt to close.
            string comando = "1300";
            char[] risposta = null;

            if (this.EseguiComando(comando, null, out risposta))
            {
                string[] campi = this.GetCampiRisposta(risposta, comando);

                if (campi.Length > 0)
                {
                    string codice = campi[0];

                    if ((codice == string.Empty || string.IsNullOrEmpty(codice)))
                    {
                        if (campi.Length > 1)
                        {
                            string statoStampantePresso = campi[1];

                            if (statoStampantePresso == "42" ||
                                statoStampantePresso == "44" || 
                                statoStampantePresso == "45" ||
                                statoStampantePresso == "46" ||
                                statoStampantePresso == "47" ||
                                statoStampantePresso == "49" ) //Pagamento Pendente
                            {
                                stato = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
                            }
                            else if ( statoStampantePresso == "43" )
                            {
                                stato = Enumerazioni.StatoScontrino.ScontrinoNonFiscaleInCorso;
                            }
                        }
                    }
                    else
                    {
                        switch (codice)
                        {
                            case "1":
                            case "2":
                            case "999":
                                stato = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
                                break;
                        }
                    }
                }
            }

            return stato;
        }
        #endregion
        

        public override int GetNumeroScontrino()
        {
            //Non restituisce dati numero scontrino.
            return -1;
        }

        /// <summary>
        /// True because every command path reads a reply from the printer.
        /// </summary>
        public override bool IsComunicazioneBidirezionale()
        {
            return true;
        }

        public override bool StampaDGFE(DateTime data, int daNumero, int aNumero)
        {
            throw new NotImplementedException(string.Format(base.GetRisorsa("ComandoNonGestitoParametro"),"StampaDGFE"));
        }

        public override bool StampaDGFE(DateTime daData, DateTime aData)
        {
            throw new NotImplementedException(string.Format(base.GetRisorsa("ComandoNonGestitoParametro"),"StampaDGFE"));
        }

        #region metodi Pubblici ausiliari
        /// <summary>
        /// Gestisce il codice ritornato e restituisce la stringa di disrizione dello stesso
        /// </summary>
        /// <param name="codice">Codice ritornato dalla stampante</param>
        /// <param name="isErrore">Se è errore o stato</param>
        /// <returns></returns>
        public string GetMessaggioStampanteFromCodice(string codice, out bool isErrore)
        {
            // Starts as an error, so any code not listed here, such as "18", returns true with an
            // empty description. GestioneBufferRicevuto then stores that empty text in Errore.
            isErrore = true;
            string descrizioneCodice = string.Empty;

            // "0" and an empty code are OK. Status codes 10, 12, 14, 26, 29 and 41 to 49 also
            // return false, so they get ACK; every other listed code is an error. The description
            // comes from a resource key built from the code.
            if (codice == "0" || string.IsNullOrEmpty(codice))
            {
                isErrore = false;
                descrizioneCodice = "OK";
            }
            else if (codice == "1")
            { descrizioneCodice = base.GetRisorsa("OLIErrore1"); }
            else if (codice == "2")
            { descrizioneCodice = base.GetRisorsa("OLIErrore2"); }
            else if (codice == "3")
            { descrizioneCodice = base.GetRisorsa("OLIErrore3"); }
            else if (codice == "4")
            { descrizioneCodice = base.GetRisorsa("OLIErrore4"); }
            else if (codice == "5")
            { descrizioneCodice = base.GetRisorsa("OLIErrore5"); }
            else if (codice == "6")
            { descrizioneCodice = base.GetRisorsa("OLIErrore6"); }
            else if (codice == "7")
            { descrizioneCodice = base.GetRisorsa("OLIErrore7"); }
            else if (codice == "8")
            { descrizioneCodice = base.GetRisorsa("OLIErrore8"); }
            else if (codice == "9")
            { descrizioneCodice = base.GetRisorsa("OLIErrore9"); }
            else if (codice == "10")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore10"); }
            else if (codice == "11")
            { descrizioneCodice = base.GetRisorsa("OLIErrore11"); }
            else if (codice == "12")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore12"); }
            else if (codice == "13")
            { descrizioneCodice = base.GetRisorsa("OLIErrore13"); }
            else if (codice == "14")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore14"); }
            else if (codice == "15")
            { descrizioneCodice = base.GetRisorsa("OLIErrore15"); }
            else if (codice == "16")
            { descrizioneCodice = base.GetRisorsa("OLIErrore16"); }
            else if (codice == "17")
            { descrizioneCodice = base.GetRisorsa("OLIErrore17"); }
            else if (codice == "26")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore26"); }
            else if (codice == "27")
            { descrizioneCodice = base.GetRisorsa("OLIErrore27"); }
            else if (codice == "29")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore29"); }
            else if (codice == "30")
            { descrizioneCodice = base.GetRisorsa("OLIErrore30"); }
            else if (codice == "31")
            { descrizioneCodice = base.GetRisorsa("OLIErrore31"); }
            else if (codice == "32")
            { descrizioneCodice = base.GetRisorsa("OLIErrore32"); }
            else if (codice == "33")
            { descrizioneCodice = base.GetRisorsa("OLIErrore33"); }
            else if (codice == "35")
            { descrizioneCodice = base.GetRisorsa("OLIErrore35"); }
            else if (codice == "37")
            { descrizioneCodice = base.GetRisorsa("OLIErrore37"); }
            else if (codice == "38")
            { descrizioneCodice = base.GetRisorsa("OLIErrore38"); }
            else if (codice == "39")
            { descrizioneCodice = base.GetRisorsa("OLIErrore39"); }
            else if (codice == "40")
            { descrizioneCodice = base.GetRisorsa("OLIErrore40"); }
            else if (codice == "41")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore41"); }
            else if (codice == "42")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore42"); }
            else if (codice == "43")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore43"); }
            else if (codice == "44")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore44"); }
            else if (codice == "45")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore45"); }
            else if (codice == "46")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore46"); }
            else if (codice == "47")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore47"); }
            else if (codice == "48")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore48"); }
            else if (codice == "49")
            { isErrore = false; descrizioneCodice = base.GetRisorsa("OLIErrore49"); }
            else if (codice == "50")
            { descrizioneCodice = base.GetRisorsa("OLIErrore50"); }
            else if (codice == "51")
            { descrizioneCodice = base.GetRisorsa("OLIErrore51"); }
            else if (codice == "52")
            { descrizioneCodice = base.GetRisorsa("OLIErrore52"); }
            else if (codice == "53")
            { descrizioneCodice = base.GetRisorsa("OLIErrore53"); }
            else if (codice == "54")
            { descrizioneCodice = base.GetRisorsa("OLIErrore54"); }
            else if (codice == "55")
            { descrizioneCodice = base.GetRisorsa("OLIErrore55"); }
            else if (codice == "56")
            { descrizioneCodice = base.GetRisorsa("OLIErrore56"); }
            else if (codice == "82")
            { descrizioneCodice = base.GetRisorsa("OLIErrore82"); }
            else if (codice == "83")
            { descrizioneCodice = base.GetRisorsa("OLIErrore83"); }
            else if (codice == "85")
            { descrizioneCodice = base.GetRisorsa("OLIErrore85"); }
            else if (codice == "95")
            { descrizioneCodice = base.GetRisorsa("OLIErrore95"); }
            else if (codice == "101")
            { descrizioneCodice = base.GetRisorsa("OLIErrore101"); }
            else if (codice == "998")
            { descrizioneCodice = base.GetRisorsa("OLIErrore998"); }
            else if (codice == "999")
            { descrizioneCodice = base.GetRisorsa("OLIErrore999"); }

            return descrizioneCodice;
        }

        public string GetFormatoImportoFiscale(decimal importo)
        {
            // The format has no grouping and uses the current culture's decimal separator, which
            // is then forced to a dot: 1234.5 becomes "1234.50", and -3 becomes "-3.00".
            string risultato = importo.ToString("##0.00");

            risultato = risultato.Replace(",", ".");            
            
            return risultato;
        }
        #endregion
    }
}
