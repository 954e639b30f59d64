/*
 * Drives the Axon register on top of RegCassaMicrelec, and each operation formats a
 * slash-separated command string for EseguiComando. Replies go through GestioneBufferRicevuto,
 * which acknowledges any non-null buffer with ACK and reads a two-character hex error code. It
 * then uses the status bytes and GetErroreStampanteFromCodice to choose between busy, success and
 * failure, and a failure stores its message in Errore. SetTipoCarta sets the sale description
 * length returned by NumMaxCaratteriVendita, while NumeroColonne is a settable field defaulting to
 * 48. Invoices stay on the fiscal printer: InizioFattura opens one, customer data goes in one
 * nine-field command, and AnnullaFattura reuses receipt cancellation.
 */
using System;
using System.Collections.Generic;
using System.Globalization;

namespace garbeTo
{
    #region Stampante Axon Custom Fast
     /// <summary>
    /// Classe concreta per lo specifico registratore Axon
    /// </summary>
    public class StampanteAxon : RegCassaMicrelec
    {
        /// <summary>
        /// Backing value for NumeroColonne. It starts at 48 and changes only through that
        /// property's setter.
        /// </summary>
        private int mNumeroColonne = 48;

        /// <summary>
        /// Tipo di carta in stampa
        /// </summary>
        public enum TipoCarta
        {
            Tipo57mm = 0,
            Tipo80mm = 1,
        }

        /// <summary>
        /// Starts at 30, the 80mm value, so the 80mm width applies until SetTipoCarta is called.
        /// </summary>
        private int mNumMaxCaratteriVendita = 30;
        protected override int NumMaxCaratteriVendita
        {
            get
            {
                return mNumMaxCaratteriVendita;
            }
        }

        /// <summary>
        /// Setta il tipo di carta che è inserita nella stampante Axon
        /// </summary>
        public void SetTipoCarta(TipoCarta tipo)
        {
            // Only Tipo80mm gives 30. Tipo57mm, or any other value cast to the enum, gives 20.
            switch (tipo)
            {
                case TipoCarta.Tipo80mm:
                    mNumMaxCaratteriVendita = 30;
                    break;
                default:
                    mNumMaxCaratteriVendita = 20;
                    break;
            }
        }

        /// <summary>
        /// Nella stampante axon indica dei numeri da 1 a 4 anziché direttamente l'iva.
        /// Questo non va gestito.
        /// </summary>
        protected override bool InviaAliquota
        {
            get
            {
                return false;
            }
        }

        public StampanteAxon(EnumLingua lingua)
            : base(lingua)
        {
            // Makes '%' an allowed character. The Contains check keeps it from being added a
            // second time when the list already holds it.
            if (!this.ListCharAmmessi.Contains('%'))
            {
                ListCharAmmessi.Add('%');
            }
        }
        public override bool InizioFattura(string numero, decimal totale)
        {
            bool ret = true;
            // Sends a fixed open command. Neither the invoice number nor the total is passed to
            // the printer.
            ret = EseguiComando("3/F/OPEN//1/1/1//");
            return ret;
        }

        /// <summary>
        /// Sets the starting invoice number with an "I/" command whose third field is "1". A null
        /// or empty value sends the fixed default field instead.
        /// </summary>
        public bool ResetNumerazioneFatture(string numPartenza)
        {
            bool ret = true;
            string comando = null;
            if (!String.IsNullOrEmpty(numPartenza))
            {
                comando = String.Format("I/{0}/1/", numPartenza);
            }
            else
            {
                comando = "I/   000000/1/";
            }
            ret = EseguiComando(comando);
            return ret;
        }

        /// <summary>
        /// Stampa i dati cliente. La stampante gestisce direttamente anche le giustificazioni dei campi per fatture
        /// </summary>
        /// <param name="righeCliente">Dati cliente da stampare</param>
        /// <param name="clienteCodiceFiscale">Se non vuoto viene stampato il codice fiscale</param>
        /// <param name="clientePartitaIva">Se non vuoto viene stampata la partita iva</param>
        /// <returns></returns>
        /// <remarks>
        /// Il comando va ripetuto per ogni riga da inviare e il numero massimo di caratteri per riga è 32
        /// </remarks>
        public override bool StampaDatiClienteFattura(string[] righeCliente, string clienteCodiceFiscale, string clientePartitaIva)
        {
            // Both Inserts go to position 0, and the fiscal code is inserted after the VAT number,
            // so the fiscal code ends up first. For example, rows ["Name","Street"] with both
            // codes become ["C.F. x", "P.IVA y", "Name", "Street"].
            bool ret = true;
            string comando = null;

            List<string> righe = new List<string>(righeCliente);
            if (!string.IsNullOrEmpty(clientePartitaIva))
            {
                righe.Insert(0, "P.IVA " + clientePartitaIva);
            }
            if (!string.IsNullOrEmpty(clienteCodiceFiscale))
            {
                righe.Insert(0, "C.F. " + clienteCodiceFiscale);
            }
            righeCliente = righe.ToArray();

            // With no rows and no codes, nothing is sent and the method returns true.
            if (righeCliente.Length > 0)
            {
                comando = "J/";
                // Always produces exactly nine fields: rows past the ninth are dropped and missing
                // rows become empty fields. Four rows a, b, c, d give "J/a/b/c/d//////".
                for (int i = 0; i < 9; i++)
                {
                    if (righeCliente.Length <= i)
                    {
                        comando += "/";
                    }
                    else
                    {
                        string riga = righeCliente[i];
                        // The 32-character limit is applied before formatting.
                        if (riga.Length > 32)
                        {
                            riga = riga.Substring(0, 32);
                        }
                        comando += this.GetStringaFormattata(riga) + "/";
                    }
                }

                ret = this.EseguiComando(comando);
            }
            return ret;
        }

        public override bool FineFattura(string descrizione, decimal totale) { return true; }
        public override bool AnnullaFattura()
        {
            // Cancelling an invoice uses the same command path as cancelling a receipt.
            return this.AnnullaScontrino();
        }

        /// <summary>
        /// A null or empty code returns false without sending anything. Otherwise the code goes in
        /// an "I/" command whose third field is "0".
        /// </summary>
        public override bool StampaCodFiscPIva(string codice)
        {
            bool ret = true;
            string comando = null;
            if (!string.IsNullOrEmpty(codice))
            {
                comando = string.Format("I/{0}/0/", codice);
                ret = EseguiComando(comando);
            }
            else
            {
                ret = false;
            }
            return ret;
        }

        /// <summary>
        /// The error code is read from buffer positions 1–2 and, when it is not "00", the status
        /// from positions 4–5. A non-null buffer therefore needs at least 3 characters, and 6 when
        /// an error is reported.
        /// </summary>
        protected override bool GestioneBufferRicevuto(char[] bufferRicevuto, out bool isBusy)
        {
            isBusy = false;
            bool ret = true;

            if (bufferRicevuto != null)
            {
                string codErrore = new string(new char[] { bufferRicevuto[1], bufferRicevuto[2] });
                // The ACK goes out for every non-null buffer, before the error code is examined,
                // so error replies are acknowledged too.
                char[] stTrasmissione = { (char)ASCII.ACK };
                SendToSerial(stTrasmissione, false);

                // se l'errore non è 00
                if (codErrore != "00")
                {
                    string statoStampante = new string(new char[] { bufferRicevuto[4], bufferRicevuto[5] });

                    int statoRegistratore = 0;
                    // Convert.ToInt32 with base 16 accepts the "0x" prefix. Text that does not
                    // parse falls back to a status value of 2.
                    statoStampante = "0x" + statoStampante;
                    try
                    {
                        statoRegistratore = Convert.ToInt32(statoStampante, 16);
                    }
                    catch
                    {
                        statoRegistratore = 2;
                    }

                    DeviceStatus cassaStatus = (DeviceStatus)statoRegistratore;

                    // A busy status returns true with isBusy set and no error message.
                    if ((cassaStatus & DeviceStatus.Busy) == DeviceStatus.Busy)
                    {
                        isBusy = true;
                    }
                    else
                    {
                        int ritornoErr;
                        string errore = GetErroreStampanteFromCodice(codErrore, out ritornoErr);
                        // Only class 1 is treated as busy. For example, code "1A" is hex 26, which
                        // GetErroreStampanteFromCodice maps to class 1.
                        if (ritornoErr == 1)
                        {
                            isBusy = true;
                        }
                        else
                        {
                            // Every other class fails and stores the message. An unknown code
                            // stores an empty message.
                            this.Errore = errore;
                            ret = false;
                        }
                    }
                }
            }
            else
            {
                // A null buffer returns false with isBusy false, and no ACK is sent.
                ret = false;
            }
            return ret;
        }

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

        /// <summary>
        /// A non-empty descrizione replaces the resource label. For cash with no descrizione, the
        /// label is empty and becomes 16 spaces.
        /// </summary>
        public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
        {

            bool ritorno = true;

            // For example, 12.5 is formatted as "12.50".
            string importoStr = GetFormatoImportoFiscale(importo);
            string tipoPag;
            string desc = string.Empty;
            string tipoDesc = string.Empty;

            string comandoPag;

            switch (tipo)
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    desc = this.GetRisorsa("PagAssegno");
                    tipoPag = "4";
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    desc = this.GetRisorsa("PagBuoniPasto");
                    tipoPag = "3";
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    desc = this.GetRisorsa("PagCartaCredito");
                    tipoPag = "5";
                    break;
                // Card and Bancomat payments send the same type code, "5". Only their labels
                // differ.
                case Enumerazioni.TipoPagamento.Bancomat:
                    desc = this.GetRisorsa("PagBancomat");
                    tipoPag = "5";
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    desc = this.GetRisorsa("PagSospeso");
                    tipoPag = "2";
                    break;
                case Enumerazioni.TipoPagamento.Contanti:
                default:
                    tipoPag = "1";
                    break;
            }

            if (String.IsNullOrEmpty(descrizione))
            {
                // The resource label is padded here but not cut, so a label longer than 16
                // characters is sent whole.
                desc = desc.PadRight(16, ' ');
            }
            else
            {
                desc = descrizione.PadRight(16, ' ').Substring(0, 16);
            }

            // Fields: type, amount, 16-character description, an empty field, then tipoDesc, which
            // is always empty. For example, a card payment of 12.5 gives "5/5/12.50/<label>///".
            comandoPag = "5/{0}/{1}/{2}//{3}/";
            comandoPag = string.Format(comandoPag, tipoPag, importoStr, desc, tipoDesc);

            ritorno = EseguiComando(comandoPag);

            return ritorno;
        }

        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            bool ritorno = true;
            string codBarre = string.Empty;
            string numDigit = string.Empty;
            switch (tipoCodice)
            {
                case Enumerazioni.EnumCodiciABarre.EAN8:
                    codBarre = "68"; //colonna 1CC
                    numDigit = "7";
                    // An 8-digit value loses its last digit, the EAN-8 check digit, so exactly the
                    // seven declared digits are sent.
                    if (valore.Length == 8)
                    {
                        valore = valore.Substring(0, 7);
                    }
                    break;
                case Enumerazioni.EnumCodiciABarre.EAN13:
                    codBarre = "67";
                    numDigit = "12";
                    // A 13-digit value likewise loses its last (check) digit, leaving the twelve
                    // declared digits.
                    if (valore.Length == 13)
                    {
                        valore = valore.Substring(0, 12);
                    }
                    break;
                case Enumerazioni.EnumCodiciABarre.CODE39:
                    codBarre = "69";
                    // For CODE39 the digit count is simply the length of the value.
                    numDigit = valore.Length.ToString();
                    break;
                // Any other barcode type leaves the type and digit fields empty, but the command
                // is still sent.
                default:
                    break;
            }

            string comando = string.Format("[/40/2/2/{0}/{1}/{2}/", codBarre, numDigit, valore);
            ritorno = EseguiComando(comando);
            return ritorno;
        }

        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            // Additional descriptions are printed as plain strings rather than as sale lines.
            return this.StampaStringa(descrizione);
        }

        public override bool StampaRigheFisse(string[] messaggio)
        {
            bool ritorno = true;
            // An empty array sends nothing and returns true. Otherwise a blank line is printed
            // first, and its result is not checked.
            if (messaggio.Length > 0)
            {
                StampaStringa(" ");
                foreach (string righe in messaggio)
                {
                    ritorno = StampaStringa(righe);
                    if (!ritorno)
                    {
                        // Stops at the first line that fails and returns false. Later lines are
                        // not sent.
                        break;
                    }
                }
            }
            return ritorno;
        }

        public override bool StampaRigheCortesia(string[] messaggio)
        {
            // Courtesy lines are printed exactly like fixed lines.
            return this.StampaRigheFisse(messaggio);
        }

        public override bool VisualizzaMessaggioDisplay(string messaggio)
        {
            bool ret = true;
            int numCharDisplay = this.GetNumeroColonneDisplay();
            // Padding to twice the display width lets the text be split into two rows, and text
            // beyond that is dropped. With a width of 20, a 25-character message gives characters
            // 0–19 on row 1 and 20–24 plus 15 spaces on row 2.
            messaggio = messaggio.PadRight(2 * numCharDisplay);
            string rigaA = messaggio.Substring(0, numCharDisplay);
            string rigaB = messaggio.Substring(numCharDisplay, numCharDisplay);

            string comando1 = string.Format("7/0/1/{0}/", rigaA);
            string comando2 = string.Format("7/0/2/{0}/", rigaB);
            ret = this.EseguiComando(comando1);
            // The second row is sent only if the first was accepted.
            if (ret)
            {
                ret = this.EseguiComando(comando2);
            }

            return ret;
        }

        #region Diagnostica
        public override int NumMaxRigheFisse
        {
            get { return -1; }
        }
        #endregion

        #region Metodi specifici del Modello

        public override bool AperturaCassetto()
        {
            bool ret = true;
            string comando = "q/1/";
            ret = this.EseguiComando(comando);
            return ret;
        }

        public bool InizioNotaDiCredito(string num)
        {
            bool ret = true;
            // The number is appended after "N. " without further formatting.
            string comando = "-/N. " + num;
            ret = this.EseguiComando(comando);
            return ret;
        }

        /// <summary>
        /// The total is not sent. Fields follow the format indexes: description, additional
        /// description, quantity, unit price, department, VAT rate. For example, department 3 gives
        /// "03", rate 22 gives "22.00" and quantity 2 gives "2.000".
        /// </summary>
        public bool Reso(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, string descrizioneAggiuntiva, decimal aliquotaReparto)
        {
            bool ret = true;
            string strReparto = reparto.ToString("00");
            // Replacing the comma keeps a dot decimal separator regardless of culture.
            string strAliquota = aliquotaReparto.ToString("#0.00").Replace(',', '.');
            string strPrezzoUnitario = this.GetFormatoImportoFiscale(prezzoUnitario);
            string strQuantita = quantita.ToString("#0.000").Replace(',', '.');

            // An empty description stays empty. Otherwise it is formatted and fitted to exactly 20
            // characters.
            if (descrizione != string.Empty)
            {
                descrizione = GetStringaFormattata(descrizione);
                descrizione = descrizione.PadRight(20).Substring(0, 20);
            }
            if (descrizioneAggiuntiva != string.Empty)
            {
                descrizioneAggiuntiva = GetStringaFormattata(descrizioneAggiuntiva);

            }

            string comandoVendita = "3/N/{0}/{4}/{1}/{2}/{3}/{5}/";
            string comando;
            comando = string.Format(comandoVendita, descrizione, strQuantita, strPrezzoUnitario, strReparto, descrizioneAggiuntiva, strAliquota);

            ret = EseguiComando(comando);

            return ret;
        }

        /// <summary>
        /// Parses the code as hexadecimal, so "0A" gives 10 and AXNErrore10. Non-hex text makes
        /// int.Parse throw. Results fall into classes 1, 2, 4 and 9; only code 26 gives 1, which
        /// GestioneBufferRicevuto treats as busy. Code 71 and any code above 111 leave the class at
        /// 0, and codes above 111 also return an empty message.
        /// </summary>
        public override string GetErroreStampanteFromCodice(string codErrore, out int ritorno)
        {
            string ret = string.Empty;
            ritorno = 0;
            int nCodErrore = int.Parse(codErrore, NumberStyles.AllowHexSpecifier);
            switch (nCodErrore)
            {
                case 1:
                    ret = GetRisorsa("AXNErrore1");
                    ritorno = 2;
                    break;
                case 2:
                    ret = GetRisorsa("AXNErrore2");
                    ritorno = 2;
                    break;
                case 3:
                    ret = GetRisorsa("AXNErrore3");
                    ritorno = 2;
                    break;
                case 4:
                    ret = GetRisorsa("AXNErrore4");
                    ritorno = 2;
                    break;
                case 5:
                    ret = GetRisorsa("AXNErrore5");
                    ritorno = 2;
                    break;
                case 6:
                    ret = GetRisorsa("AXNErrore6");
                    ritorno = 2;
                    break;
                case 7:
                    ret = GetRisorsa("AXNErrore7");
                    ritorno = 2;
                    break;
                case 8:
                    ret = GetRisorsa("AXNErrore8");
                    ritorno = 2;
                    break;
                case 9:
                    ret = GetRisorsa("AXNErrore9");
                    ritorno = 2;
                    break;
                case 10:
                    ret = GetRisorsa("AXNErrore10");
                    ritorno = 2;
                    break;
                case 11:
                    ret = GetRisorsa("AXNErrore11");
                    ritorno = 2;
                    break;
                case 12:
                    ret = GetRisorsa("AXNErrore12");
                    ritorno = 2;
                    break;
                case 13:
                    ret = GetRisorsa("AXNErrore13");
                    ritorno = 2;
                    break;
                case 14:
                    ret = GetRisorsa("AXNErrore14");
                    ritorno = 2;
                    break;
                case 15:
                    ret = GetRisorsa("AXNErrore15");
                    ritorno = 2;
                    break;
                case 16:
                    ret = GetRisorsa("AXNErrore16");
                    ritorno = 2;
                    break;
                case 17:
                    ret = GetRisorsa("AXNErrore17");
                    ritorno = 2;
                    break;
                case 18:
                    ret = GetRisorsa("AXNErrore18");
                    ritorno = 2;
                    break;
                case 19:
                    ret = GetRisorsa("AXNErrore19");
                    ritorno = 2;
                    break;
                case 20:
                    ret = GetRisorsa("AXNErrore20");
                    ritorno = 2;
                    break;
                case 21:
                    ret = GetRisorsa("AXNErrore21");
                    ritorno = 2;
                    break;
                case 22:
                    ret = GetRisorsa("AXNErrore22");
                    ritorno = 2;
                    break;
                case 23:
                    ret = GetRisorsa("AXNErrore23");
                    ritorno = 2;
                    break;
                case 24:
                    ret = GetRisorsa("AXNErrore24");
                    ritorno = 2;
                    break;
                case 25:
                    ret = GetRisorsa("AXNErrore25");
                    ritorno = 2;
                    break;
                case 26:
                    ret = GetRisorsa("AXNErrore26");
                    ritorno = 1;
                    break;
                case 27:
                    ret = GetRisorsa("AXNErrore27");
                    ritorno = 2;
                    break;
                case 28:
                    ret = GetRisorsa("AXNErrore28");
                    ritorno = 2;
                    break;
                case 29:
                    ret = GetRisorsa("AXNErrore29");
                    ritorno = 9;
                    break;
                case 30:
                    ret = GetRisorsa("AXNErrore30");
                    ritorno = 2;
                    break;
                case 31:
                    ret = GetRisorsa("AXNErrore31");
                    ritorno = 2;
                    break;
                case 32:
                    ret = GetRisorsa("AXNErrore32");
                    ritorno = 2;
                    break;
                case 33:
                    ret = GetRisorsa("AXNErrore33");
                    ritorno = 2;
                    break;
                case 34:
                    ret = GetRisorsa("AXNErrore34");
                    ritorno = 2;
                    break;
                case 35:
                    ret = GetRisorsa("AXNErrore35");
                    ritorno = 2;
                    break;
                case 36:
                    ret = GetRisorsa("AXNErrore36");
                    ritorno = 2;
                    break;
                case 37:
                    ret = GetRisorsa("AXNErrore37");
                    ritorno = 2;
                    break;
                case 38:
                    ret = GetRisorsa("AXNErrore38");
                    ritorno = 2;
                    break;
                case 39:
                    ret = GetRisorsa("AXNErrore39");
                    ritorno = 2;
                    break;
                case 40:
                    ret = GetRisorsa("AXNErrore40");
                    ritorno = 2;
                    break;
                case 41:
                    ret = GetRisorsa("AXNErrore41");
                    ritorno = 2;
                    break;
                case 42:
                    ret = GetRisorsa("AXNErrore42");
                    ritorno = 9;
                    break;
                case 43:
                    ret = GetRisorsa("AXNErrore43");
                    ritorno = 9;
                    break;
                case 44:
                    ret = GetRisorsa("AXNErrore44");
                    ritorno = 4;
                    break;
                case 45:
                    ret = GetRisorsa("AXNErrore45");
                    ritorno = 9;
                    break;
                case 46:
                    ret = GetRisorsa("AXNErrore46");
                    ritorno = 9;
                    break;
                case 47:
                    ret = GetRisorsa("AXNErrore47");
                    ritorno = 9;
                    break;
                case 48:
                    ret = GetRisorsa("AXNErrore48");
                    ritorno = 9;
                    break;
                case 49:
                    ret = GetRisorsa("AXNErrore49");
                    ritorno = 9;
                    break;
                case 50:
                    ret = GetRisorsa("AXNErrore50");
                    ritorno = 9;
                    break;
                case 51:
                    ret = GetRisorsa("AXNErrore51");
                    ritorno = 4;
                    break;
                case 52:
                    ret = GetRisorsa("AXNErrore52");
                    ritorno = 9;
                    break;
                case 53:
                    ret = GetRisorsa("AXNErrore53");
                    ritorno = 2;
                    break;
                case 54:
                    ret = GetRisorsa("AXNErrore54");
                    ritorno = 2;
                    break;
                case 55:
                    ret = GetRisorsa("AXNErrore55");
                    ritorno = 2;
                    break;
                case 56:
                    ret = GetRisorsa("AXNErrore56");
                    ritorno = 2;
                    break;
                case 57:
                    ret = GetRisorsa("AXNErrore57");
                    ritorno = 2;
                    break;
                case 58:
                    ret = GetRisorsa("AXNErrore58");
                    ritorno = 2;
                    break;
                case 59:
                    ret = GetRisorsa("AXNErrore59");
                    ritorno = 2;
                    break;
                case 60:
                    ret = GetRisorsa("AXNErrore60");
                    ritorno = 9;
                    break;
                case 61:
                    ret = GetRisorsa("AXNErrore61");
                    ritorno = 2;
                    break;
                case 62:
                    ret = GetRisorsa("AXNErrore62");
                    ritorno = 2;
                    break;
                case 63:
                    ret = GetRisorsa("AXNErrore63");
                    ritorno = 2;
                    break;
                case 64:
                    ret = GetRisorsa("AXNErrore64");
                    ritorno = 2;
                    break;
                case 65:
                    ret = GetRisorsa("AXNErrore65");
                    ritorno = 2;
                    break;
                case 66:
                    ret = GetRisorsa("AXNErrore66");
                    ritorno = 2;
                    break;
                case 67:
                    ret = GetRisorsa("AXNErrore67");
                    ritorno = 2;
                    break;
                case 68:
                    ret = GetRisorsa("AXNErrore68");
                    ritorno = 2;
                    break;
                case 69:
                    ret = GetRisorsa("AXNErrore69");
                    ritorno = 2;
                    break;
                case 70:
                    ret = GetRisorsa("AXNErrore70");
                    ritorno = 2;
                    break;
                case 71:
                    ret = GetRisorsa("AXNErrore71");
                    break;
                case 72:
                    ret = GetRisorsa("AXNErrore72");
                    ritorno = 2;
                    break;
                case 73:
                    ret = GetRisorsa("AXNErrore73");
                    ritorno = 2;
                    break;
                case 74:
                    ret = GetRisorsa("AXNErrore74");
                    ritorno = 2;
                    break;
                case 75:
                    ret = GetRisorsa("AXNErrore75");
                    ritorno = 2;
                    break;
                case 76:
                    ret = GetRisorsa("AXNErrore76");
                    ritorno = 2;
                    break;
                case 77:
                    ret = GetRisorsa("AXNErrore77");
                    ritorno = 2;
                    break;
                case 78:
                    ret = GetRisorsa("AXNErrore78");
                    ritorno = 2;
                    break;
                case 79:
                    ret = GetRisorsa("AXNErrore79");
                    ritorno = 2;
                    break;
                case 80:
                    ret = GetRisorsa("AXNErrore80");
                    ritorno = 2;
                    break;
                case 81:
                    ret = GetRisorsa("AXNErrore81");
                    ritorno = 2;
                    break;
                case 82:
                    ret = GetRisorsa("AXNErrore82");
                    ritorno = 2;
                    break;
                case 83:
                    ret = GetRisorsa("AXNErrore83");
                    ritorno = 2;
                    break;
                case 84:
                    ret = GetRisorsa("AXNErrore84");
                    ritorno = 2;
                    break;
                case 85:
                    ret = GetRisorsa("AXNErrore85");
                    ritorno = 2;
                    break;
                case 86:
                    ret = GetRisorsa("AXNErrore86");
                    ritorno = 2;
                    break;
                case 87:
                    ret = GetRisorsa("AXNErrore87");
                    ritorno = 9;
                    break;
                case 88:
                    ret = GetRisorsa("AXNErrore88");
                    ritorno = 9;
                    break;
                case 89:
                    ret = GetRisorsa("AXNErrore89");
                    ritorno = 9;
                    break;
                case 90:
                    ret = GetRisorsa("AXNErrore90");
                    ritorno = 9;
                    break;
                case 91:
                    ret = GetRisorsa("AXNErrore91");
                    ritorno = 9;
                    break;
                case 92:
                    ret = GetRisorsa("AXNErrore92");
                    ritorno = 9;
                    break;
                case 93:
                    ret = GetRisorsa("AXNErrore93");
                    ritorno = 9;
                    break;
                case 94:
                    ret = GetRisorsa("AXNErrore94");
                    ritorno = 9;
                    break;
                case 95:
                    ret = GetRisorsa("AXNErrore95");
                    ritorno = 9;
                    break;
                case 96:
                    ret = GetRisorsa("AXNErrore96");
                    ritorno = 9;
                    break;
                case 97:
                    ret = GetRisorsa("AXNErrore97");
                    ritorno = 9;
                    break;
                case 98:
                    ret = GetRisorsa("AXNErrore98");
                    ritorno = 9;
                    break;
                case 99:
                    ret = GetRisorsa("AXNErrore99");
                    ritorno = 9;
                    break;
                case 100:
                    ret = GetRisorsa("AXNErrore100");
                    ritorno = 9;
                    break;
                case 101:
                    ret = GetRisorsa("AXNErrore101");
                    ritorno = 9;
                    break;
                case 102:
                    ret = GetRisorsa("AXNErrore102");
                    ritorno = 9;
                    break;
                case 103:
                    ret = GetRisorsa("AXNErrore103");
                    ritorno = 9;
                    break;
                case 104:
                    ret = GetRisorsa("AXNErrore104");
                    ritorno = 9;
                    break;
                case 105:
                    ret = GetRisorsa("AXNErrore105");
                    ritorno = 9;
                    break;
                case 106:
                    ret = GetRisorsa("AXNErrore106");
                    ritorno = 9;
                    break;
                case 107:
                    ret = GetRisorsa("AXNErrore107");
                    ritorno = 9;
                    break;
                case 108:
                    ret = GetRisorsa("AXNErrore108");
                    ritorno = 9;
                    break;
                case 109:
                    ret = GetRisorsa("AXNErrore109");
                    ritorno = 9;
                    break;
                case 110:
                    ret = GetRisorsa("AXNErrore110");
                    ritorno = 9;
                    break;
                case 111:
                    ret = GetRisorsa("AXNErrore111");
                    ritorno = 9;
                    break;
                default:
                    ret = string.Empty;
                    ritorno = 0;
                    break;
            }
            return ret;
        }

        /// <summary>
        /// Always gives at least one integer digit and exactly two decimals, with no thousands
        /// grouping, and swaps a comma for a dot. For example, 0.5 becomes "0.50" and 1234.5
        /// becomes "1234.50".
        /// </summary>
        public string GetFormatoImportoFiscale(decimal importo)
        {
            string ret = importo.ToString("##0.00");
            ret = ret.Replace(",", ".");
            return ret;
        }

        #endregion
    }
    #endregion
}
