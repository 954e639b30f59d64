/*
 * Drives a fiscal receipt printer over a serial port or Ethernet by building short numeric text
 * commands and exchanging them as framed messages. Each operation formats its fields (amounts in
 * cents as nine digits, quantities in thousandths, text padded or cut to fixed widths), puts a
 * four-character command code and the operator code in front, and passes the string to
 * EseguiComando. EseguiComando frames it with CreaBuffer, writes it through WriteBytes, reads the
 * reply with LeggiDati and checks it with GestioneBufferRicevuto, which answers with an ACK byte
 * and turns printer error codes into messages. The frame counter contatore and the ACK-mode flag
 * are instance state shared by every exchange, so each command changes state that the next one
 * relies on. The status and counter readers index straight into the returned reply array.
 */
namespace garbeTo
{
	using System;
	using System.IO.Ports;
	using System.Collections.Generic;
	using System.Diagnostics.CodeAnalysis;
	using System.Threading;

	/// <summary>
	/// Most overrides build one command string and return the boolean from EseguiComando. False
	/// means the write failed, no reply arrived, the reply did not echo the command code, or the
	/// printer reported an error code, in which case Errore may hold a message.
	/// </summary>
	public class StampanteEpson : GestoreStampantiFiscali
	{
		/// <summary>
		/// Stampante Fiscale Epson
		/// </summary>

		#region Variabili

        private int mNumeroColonne = 40;
		/// <summary>
		/// Two-digit frame sequence number. CreaBuffer reduces it modulo 100 before writing it into
		/// each frame, and WriteBytes advances it after every multi-character write, so 99 is
		/// followed by 00.
		/// </summary>
		private int contatore;
        /// <summary>
        /// Starts true and is switched off for the rest of the instance's life by LeggiDati the
        /// first time the first reply byte is neither ACK nor NAK. While it is true, a reply is
        /// preceded by an ACK/NAK byte and accepted replies are answered with ACK (0x06).
        /// </summary>
        private bool mAbilitaGestionAck = true;
        /// <summary>
        /// Width in characters of the description field in item, refund, value-modifier and payment
        /// commands; texts are padded with spaces or cut to exactly this length.
        /// </summary>
        private int mNumeroCaratteriDescrizione = 25;
        /// <summary>
        /// Two-character operator code placed right after the command code in most commands; the
        /// date commands built in DataCorrente leave it out.
        /// </summary>
        private string mSOperatore = "01";

        #endregion
		
		#region Costruttore

        /// <summary>
        /// Always configures the serial port (COM1, 38400 baud, 8 data bits, no parity, one stop
        /// bit, RTS/CTS handshake) and passes true to the base constructor, unlike the overload
        /// that takes an interface type.
        /// </summary>
        public StampanteEpson(EnumLingua lingua)
            : base(true, lingua)
        {
            ImpostaSeriale("COM1", 38400, 8, Parity.None, StopBits.One, Handshake.RequestToSend);
            // Removes '/' from the substitution table and adds '/' and '%' to the allowed
            // characters; the Contains checks keep ListCharAmmessi free of duplicate entries.
            if (this.DizSostituzioni.ContainsKey("/"))
            {
                this.DizSostituzioni.Remove("/");
            }

            if (!this.ListCharAmmessi.Contains('/'))
            {
                this.ListCharAmmessi.Add('/'); 
            }

            if (!this.ListCharAmmessi.Contains('%'))
            {
                this.ListCharAmmessi.Add('%');
            }
        }

        /// <summary>
        /// Port settings are applied only for TipoInterfaccia.Seriale; other interface types get
        /// none here.
        /// </summary>
        public StampanteEpson(EnumLingua lingua, TipoInterfaccia tipoInterfaccia)
            : base(tipoInterfaccia, lingua)
        {
            if (tipoInterfaccia == TipoInterfaccia.Seriale)
            {
                ImpostaSeriale("COM1", 38400, 8, Parity.None, StopBits.One, Handshake.RequestToSend);
            }

            // Same character-table adjustment as the other constructor.
            if (this.DizSostituzioni.ContainsKey("/"))
            {
                this.DizSostituzioni.Remove("/");
            }

            if (!this.ListCharAmmessi.Contains('/'))
            {
                this.ListCharAmmessi.Add('/');
            }

            if (!this.ListCharAmmessi.Contains('%'))
            {
                this.ListCharAmmessi.Add('%');
            }
        }

        #endregion

        #region Comportamenti Speciali

        /// <summary>
        /// After the base open succeeds, sends the status query twice; the returned states are
        /// thrown away, so a printer reporting offline or a paper problem still gives true here. If
        /// the base open fails, nothing is sent.
        /// </summary>
        protected override bool Apri()
        {
            bool valRitorno = base.Apri();

            if (valRitorno)
            {
                //prova, bi per aprire il collegamento con il boccaglio 
                GetStatoStampante();
                GetStatoStampante();
            }

            return valRitorno;
        }

        #endregion

        #region  Comandi Metodi Ereditati
        public override bool Stampa()
        {
            return base.Stampa();
        }

        [SuppressMessage("Microsoft.Design", "CA1062:Convalidare gli argomenti di metodi visibili esternamente")]
        public override bool Stampa(string stringaFormattata, string nomeStampante)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Convenience entry points: the string form converts to chars and the char[] form drops
        /// the reply, so callers see only the success flag. Passing timeout true adds a 400 ms
        /// pause before the reply is read (see LeggiDati).
        /// </summary>
        protected bool EseguiComando(string comando, bool timeout)
        {
            return EseguiComando(comando.ToCharArray(), timeout);
        }

        private bool EseguiComando(char[] comando, bool timeout)
        {
            char[] risposta = null;
            return EseguiComando(comando, out risposta, timeout);
        }

        /// <summary>
        /// Sends a framed command and reads the reply. If the write fails, the result is false and
        /// risposta stays null. If the write succeeds but no reply is read, the result is false
        /// and risposta is null.
        /// </summary>
        private bool EseguiComando(char[] comando, out char[] risposta, bool timeout)
        {
            bool ritorno = true;

            // Framing uses the current contatore and WriteBytes advances it afterwards, so each
            // command carries the next sequence number.
            char[] messaggio = this.CreaBuffer(comando);
            risposta = null;

            if (this.WriteBytes(messaggio))
            {
                // LeggiDati returns null when the printer answers NAK. A non-null reply is judged
                // against the command code by GestioneBufferRicevuto, which also sends the ACK;
                // the reply array stays in risposta so status readers can index into it.
                risposta = this.LeggiDati(timeout);
                if (risposta != null)
                {
                    ritorno = GestioneBufferRicevuto(risposta, comando);
                }
                else
                {
                    ritorno = false;
                }
            }
            else
            {
                ritorno = false;
            }

           return  ritorno;
        }

        /// <summary>
        /// Any exception from Apri becomes false plus an Errore message. The serial message is a
        /// fixed resource text, while the Ethernet message puts ex.Message into the
        /// ErrConnessioneEth format.
        /// </summary>
        public override bool InizioComunicazione()
        {
            bool ritorno = true;

            try
            {
                ritorno = Apri();
            }
            catch (Exception ex)
            {
                if (mInterfaccia == TipoInterfaccia.Seriale)
                {
                    Errore = GetRisorsa("ErrConnessionePortaSeriale");
                }
                else
                {
                    Errore = string.Format(GetRisorsa("ErrConnessioneEth"), ex.Message);
                }

                ritorno = false;
            }

            return ritorno;
        }

        /// <summary>
        /// Exceptions from Chiudi are reported as false, with the full exception text in Errore.
        /// </summary>
        public override bool FineComunicazione()
        {
            bool ritorno = true;

            try
            {
                ritorno = Chiudi();
            }
            catch (Exception ex)
            {
                Errore = ex.ToString();
                ritorno = false;
            }

            return ritorno;
        }

        /// <summary>
        /// Sends nothing and always reports success.
        /// </summary>
        public override bool FineStampaFiscale()
        {
            return true;
        }

        /// <summary>
        /// Opens the fiscal document with command 1085 and the operator code, e.g. "108501".
        /// </summary>
        public override bool InizioStampa()
        {
            bool ritorno = true;

            ritorno = EseguiComando("1085" + this.mSOperatore, false);

            return ritorno;
        }

        /// <summary>
        /// Closes the document opened by InizioStampa with command 1087, e.g. "108701".
        /// </summary>
        public override bool FineStampa()
        {
            bool valRitono = true;
            valRitono = EseguiComando("1087" + this.mSOperatore, false);
            return valRitono;
        }

        public virtual bool InizioNotaDiCredito()
        {
            bool ritorno = true;
            // " ".PadRight(32) is a string of 32 spaces, so the resource text is followed by 32
            // spaces and the field length depends on the resource length.
            string descNotaDiCredito = this.GetRisorsa("DescNotaDiCredito") + " ".PadRight(32);
            // Layout: 1078, operator, then "40001" and the description; the same 1078 code with
            // other selectors is used for fixed, courtesy and customer lines below.
            string comando = "1078" + mSOperatore + "40001" + descNotaDiCredito;
            ritorno = EseguiComando(comando, false);
            return ritorno;
        }
        
        /// <summary>
        /// Sends one single-line feed command per requested line; only the last command's result is
        /// returned, and numRighe of zero or less sends nothing and returns true. E.g. numRighe 3
        /// sends "1148011" three times.
        /// </summary>
        public override bool AvanzamentoCarta(int numRighe)
        {
            bool ritorno = true;
            for (int i = 0; i < numRighe; i++)
            {
                ritorno = EseguiComando("1148" + this.mSOperatore + "1", false);
            }
            return ritorno;
        }

        public override bool StampaComando(string stringaFormattata)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        public override bool TagliaCarta(Enumerazioni.TipoTaglio tipo)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Paired with FineStampaNonFiscale, which sends 1065 with the same operator code.
        /// </summary>
        public override bool InizioStampaNonFiscale()
        {
            bool ritorno = true;
            ritorno = EseguiComando("1063" + this.mSOperatore, false);
            return ritorno;
        }

        public override bool FineStampaNonFiscale()
        {
            bool ritorno = true;
            ritorno = EseguiComando("1065" + this.mSOperatore, false);
            return ritorno;
        }

        public override bool InizioFattura(string numero, decimal totale)
        {
            bool ritorno = true;
            // Total in cents as nine digits: 123.45 becomes 12345 and then "000012345"; the
            // command ends with four zeros.
            string s = (totale * 100).ToString("000000000");
            string test = "1095" + this.mSOperatore + s + "0000";
            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        public override bool AnnullaFattura()
        {
            bool ritorno = true;
            string test = "1088" + this.mSOperatore;
            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        public override bool SetNumeroFattura(int numeroFattura)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends two commands in order, 1096 then 1097, each followed by "0000"; the second goes
        /// out only if the first succeeded.
        /// </summary>
        public override bool FineFattura(string descrizione, decimal totale)
        {
            bool ritorno = true;
            string s = (totale * 100).ToString("000000000");
            string test = "1096" + this.mSOperatore + "0000";
            ritorno = EseguiComando(test, false);

            if (ritorno)
            {
                test = "1097" + this.mSOperatore + "0000";
                ritorno = EseguiComando(test, false);
            }

            return ritorno;
        }

        public bool StampaDatiClienteFatturaDiretta(string[] stringa)
        {
            bool ritorno = true;
            int rig = 0;
            // With no customer lines, 5 blank lines numbered 01-05 are sent. Otherwise the lines
            // are numbered from 01 and each is cut or padded to the column count. Only the last
            // command's result is returned.
            if (stringa == null || stringa.Length == 0)
            {
                for (int i = 0; i < 5; i++)
                {
                    // For i = 0 and the default 40 columns the command is "1078" + "01" + "6" +
                    // "01" + "01" + 40 spaces. The '6' sits where StampaRigaFissa sends '2' and
                    // StampaRigaCortesia '3', and the trailing "01" matches the '0' plus format
                    // digit those methods send for normal text.
                    string test = "1078" + this.SOperatore + "6" + (i + 1).ToString("00").Substring(0, 2) + "01" + new string(' ', this.NumeroColonne);
                    ritorno = EseguiComando(test, false);
                }      
            }
            else
            {
                foreach (string s in stringa)
                {
                    rig++;
                    string rigaP = rig.ToString("00");
                    // The cut and pad below apply to the result of GetStringaFormattata, so the
                    // width is measured on the text that is actually sent.
                    string testo = GetStringaFormattata(s);
                    int colonne = this.NumeroColonne;
                    if (testo.Length > colonne)
                    {
                        testo = testo.Substring(0, colonne);
                    }
                    else if (testo.Length < colonne)
                    {
                        testo = testo.PadRight(colonne, ' ');
                    }

                    string test = "1078" + this.SOperatore + "6" + rigaP.Substring(0, 2) + "01" + testo;
                    ritorno = EseguiComando(test, false);     
                }
            }

            return ritorno;
        }

        /// <summary>
        /// The invoice number is appended exactly as passed, with no padding or length check.
        /// </summary>
        public bool InizioFatturaDiretta(string numero, decimal totale)
        {
            bool ritorno = true;
            string test = "1089" + this.SOperatore + numero;
            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        /// <summary>
        /// Format digits: normal 1, highlighted 2, double 3, double highlighted 4; any other enum
        /// value falls back to 1.
        /// </summary>
        public bool StampaStringa(string stringa, Enumerazioni.FormatoStringaEpson formato)
        {
            bool ritorno = true;
            char formatoChr;
            switch (formato)
            {
                case Enumerazioni.FormatoStringaEpson.Doppia:
                    formatoChr = '3';
                    break;
                case Enumerazioni.FormatoStringaEpson.DoppiaEvidenziata:
                    formatoChr = '4';
                    break;
                case Enumerazioni.FormatoStringaEpson.Evidenziata:
                    formatoChr = '2';
                    break;
                case Enumerazioni.FormatoStringaEpson.Normale:
                default:
                    formatoChr = '1';
                    break;
            }

            int colonne = this.NumeroColonne;

            stringa = GetStringaFormattata(stringa);
            // Text is fitted to NumeroColonne: with 40 columns "GRAZIE" becomes those 6 characters
            // plus 34 spaces, and a 50-character line loses its last 10.
            if (stringa.Length > colonne)
            {
                stringa = stringa.Substring(0, colonne);
            }
            else if (stringa.Length < colonne)
            {
                stringa = stringa.PadRight(colonne, ' ');
            }

            // Final layout: 1064, operator, one format digit, then exactly NumeroColonne
            // characters.
            string test = "1064" + this.mSOperatore + formatoChr + stringa;
            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        public override bool StampaStringa(string stringa)
        {
            return this.StampaStringa(stringa, Enumerazioni.FormatoStringaEpson.Normale);
        }

        public override bool StampaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            bool ritorno = true;

            string repartoP = reparto.ToString("00");
            string importoUnitario;
            string quan;

            // Unit price in cents, nine digits: 12.50 becomes 1250.00 and then "000001250"; the
            // custom format rounds any fraction of a cent to a whole number.
            decimal prezzo = prezzoUnitario * 100;
            importoUnitario = prezzo.ToString("000000000");

            // Quantity in thousandths, seven digits: 2 becomes 2000 and then "0002000". The
            // parameter is an int, so only whole quantities can be sent.
            int quan2 = quantita * 1000;
            quan = quan2.ToString("0000000");

            descrizione = GetStringaFormattata(descrizione);

            // Description is fitted to NumeroCaratteriDescrizione (25 by default); the else branch
            // also covers an exact fit, where PadRight leaves the text unchanged.
            if (descrizione.Length > this.NumeroCaratteriDescrizione)
            {
                descrizione = descrizione.Substring(0, this.NumeroCaratteriDescrizione);
            }
            else
            {
                descrizione = descrizione.PadRight(this.NumeroCaratteriDescrizione, ' ');
            }

            // Layout: 1080, operator, description, 7-digit quantity, 9-digit unit price, 2-digit
            // department, then '1'. E.g. "PANE", quantity 2, 12.50, department 3 gives "108001" +
            // "PANE" + 21 spaces + "0002000" + "000001250" + "03" + "1".
            string test = "1080" + this.mSOperatore + descrizione + quan + importoUnitario + repartoP.Substring(0, 2) + '1';

            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        /// <summary>
        /// Extra description line for an item: always exactly 32 characters whatever
        /// NumeroCaratteriDescrizione is, sent with command 1066.
        /// </summary>
        public override bool StampaDescrizioneAggiuntivaArticolo(string descrizione)
        {
            bool ritorno = true;

            descrizione = GetStringaFormattata(descrizione);
            if (descrizione.Length > 32)
            {
                descrizione = descrizione.Substring(0, 32);
            }
            else if (descrizione.Length < 32)
            {
                descrizione = descrizione.PadRight(32, ' ');
            }

            string test = "1066" + this.mSOperatore + descrizione;

            ritorno = EseguiComando(test, false);

            return ritorno;
        }

        /// <summary>
        /// A department sale is an item line with an empty description, so the description field
        /// goes out as 25 spaces by default.
        /// </summary>
        public override bool StampaRigaReparto(int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquotaReparto)
        {
            return this.StampaRigaArticolo(string.Empty, reparto, prezzoUnitario, quantita, totale, aliquotaReparto);
        }

        /// <summary>
        /// Uses the printer target, which maps to type character '1' in the overload below.
        /// </summary>
        public override bool StampaSubtotale()
        {
            decimal val;
            return this.StampaSubtotale(Enumerazioni.TipoStampa.Stampante, out val); 
        }

        /// <summary>
        /// Type characters: Nessuno 3, Display 2, StampanteDisplay 0, anything else (Stampante
        /// included) 1. The command is 1086, operator, type character, "00".
        /// </summary>
        public bool StampaSubtotale(Enumerazioni.TipoStampa tipo, out decimal valore)
        {
            bool ritorno = true;
            valore = 0;

            char tipoChr;
            switch (tipo)
            {
                case Enumerazioni.TipoStampa.Nessuno:
                    tipoChr = '3';
                    break;
                case Enumerazioni.TipoStampa.Display:
                    tipoChr = '2';
                    break;
                case Enumerazioni.TipoStampa.StampanteDisplay:
                    tipoChr = '0';
                    break;
                default:
                    tipoChr = '1';
                    break;
            }

            string test = "1086" + this.mSOperatore + tipoChr + "00";
            ritorno = EseguiComando(test, false);

            return ritorno;
        }

        /// <summary>
        /// Picks a resource text by modifier kind and passes it as the printed description. Any
        /// modifier that is not one of the four subtotal kinds gets an empty text, and the overload
        /// below sends nothing for it.
        /// </summary>
        public void StampaModificatore(Enumerazioni.Modificatori mod, decimal importo)
        {
            string descSecondaria = string.Empty;
            if (mod == Enumerazioni.Modificatori.ScontoValoreSubtotale || mod == Enumerazioni.Modificatori.ScontoPercentualeSubtotale)
            {
                descSecondaria = this.GetRisorsa("DescSconto");
            }
            else if (mod == Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale || mod == Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale)
            {
                descSecondaria = this.GetRisorsa("DescMaggiorazione");
            }

            this.StampaModificatore(mod, importo, descSecondaria, string.Empty);
        }

        /// <summary>
        /// Value modifiers go through StampaModificatoreValoreInterna with department 0; percentage
        /// modifiers send command 102x, where x is 6 for a discount and 5 for a surcharge. Any
        /// other modifier matches neither branch and returns true without sending.
        /// </summary>
        public override bool StampaModificatore(Enumerazioni.Modificatori mod, decimal importo, string descrizione, string descSecondaria)
        {
            bool ritorno = true;
            if (mod == Enumerazioni.Modificatori.ScontoValoreSubtotale || mod == Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale)
            {
                ritorno = StampaModificatoreValoreInterna(mod, 0, importo, descrizione);
            }
            else if (mod == Enumerazioni.Modificatori.ScontoPercentualeSubtotale || mod == Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale)
            {
                // Percentage times 100 as four digits: 10 becomes "1000" and 12.5 becomes "1250";
                // Substring(0, 4) then keeps the first four characters.
                decimal imp = importo * 100;
                string importoP = imp.ToString("0000");

                char tickP;
                switch (mod)
                {
                    case Enumerazioni.Modificatori.ScontoPercentualeSubtotale:
                        tickP = '6';
                        break;
                    case Enumerazioni.Modificatori.MaggiorazionePercentualeSubtotale:
                        tickP = '5';
                        break;
                    default:
                        this.Errore = GetRisorsa("ErrModificatoreNonValido");
                        return false;
                }

                // E.g. a 10% subtotal discount sends "1026011000".
                string comando = "102" + tickP + this.mSOperatore + importoP.Substring(0, 4);
                ritorno = EseguiComando(comando, false);
            }

            return ritorno;
        }

        /// <summary>
        /// Row version of StampaModificatore: chooses the text by row modifier kind and calls the
        /// row overload with department rate 0.
        /// </summary>
        public void StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo)
        {
            string descSecondaria = string.Empty;

            if (mod == Enumerazioni.Modificatori.ScontoValoreRiga || mod == Enumerazioni.Modificatori.ScontoPercentualeRiga)
            {
                descSecondaria = this.GetRisorsa("DescSconto");
            }
            else if (mod == Enumerazioni.Modificatori.MaggiorazioneValoreRiga || mod == Enumerazioni.Modificatori.MaggiorazionePercentualeRiga)
            {
                descSecondaria = this.GetRisorsa("DescMaggiorazione");
            }

            this.StampaModificatoreRiga(mod, reparto, importo, descSecondaria, 0, string.Empty);
        }

        /// <summary>
        /// Row value modifiers keep their department; row percentages use 3 for a discount and 2
        /// for a surcharge in the 102x code. Subtotal modifiers match neither branch and return
        /// true without sending.
        /// </summary>
        public override bool StampaModificatoreRiga(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione, decimal aliquotaReparto, string descSecondaria)
        {
            bool ritorno = true;
            if (mod == Enumerazioni.Modificatori.ScontoValoreRiga || mod == Enumerazioni.Modificatori.MaggiorazioneValoreRiga)
            {
                ritorno = StampaModificatoreValoreInterna(mod, reparto, importo, descrizione);
            }
            else if (mod == Enumerazioni.Modificatori.ScontoPercentualeRiga || mod == Enumerazioni.Modificatori.MaggiorazionePercentualeRiga)
            {
                decimal imp = importo * 100;
                string importoP = imp.ToString("0000");

                char tickP;
                switch (mod)
                {
                    case Enumerazioni.Modificatori.ScontoPercentualeRiga:
                        tickP = '3';
                        break;
                    case Enumerazioni.Modificatori.MaggiorazionePercentualeRiga:
                        tickP = '2';
                        break;
                    default:
                        Errore = GetRisorsa("ErrModificatoreNonValido");
                        return false;
                }

                // E.g. a 5% row surcharge sends "1022" + "01" + "0500".
                string comando = "102" + tickP + this.mSOperatore + importoP.Substring(0, 4);
                ritorno = EseguiComando(comando, false);
            }

            return ritorno;
        }

        /// <summary>
        /// Builds command 1083 for the four value modifiers. Operation characters: subtotal
        /// discount 2, subtotal surcharge 7, row surcharge 3, row discount 0; any other modifier
        /// sets Errore to ErrModificatoreNonValido and returns false before anything is sent.
        /// </summary>
        private bool StampaModificatoreValoreInterna(Enumerazioni.Modificatori mod, int reparto, decimal importo, string descrizione)
        {
            bool ritorno = true;
            string importoP;
            string repartoP;
            char opP;

            // Amount in cents, nine digits: 1.50 becomes "000000150". Subtotal callers pass
            // department 0, which is sent as "00".
            decimal imp = importo * 100;
            importoP = imp.ToString("000000000");
            repartoP = reparto.ToString("00");

            descrizione = GetStringaFormattata(descrizione);
            switch (mod)
            {
                case Enumerazioni.Modificatori.ScontoValoreSubtotale:
                    opP = '2';
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreSubtotale:
                    opP = '7';
                    break;
                case Enumerazioni.Modificatori.MaggiorazioneValoreRiga:
                    opP = '3';
                    break;
                case Enumerazioni.Modificatori.ScontoValoreRiga:
                    opP = '0';
                    break;
                default:
                    this.Errore = GetRisorsa("ErrModificatoreNonValido");
                    return false;
            }

            if (descrizione.Length > this.NumeroCaratteriDescrizione)
            {
                descrizione = descrizione.Substring(0, this.NumeroCaratteriDescrizione);
            }
            else
            {
                descrizione = descrizione.PadRight(this.NumeroCaratteriDescrizione, ' ');
            }

            // Layout: 1083, operator, fitted description, amount, operation character, department,
            // '1'. E.g. a 1.50 subtotal discount is "108301" + description + "000000150" + "2" +
            // "00" + "1".
            string comando = "1083" + this.mSOperatore + descrizione + importoP + opP + repartoP.Substring(0, 2) + "1";
            ritorno = EseguiComando(comando, false);

            return ritorno;
        }

        /// <summary>
        /// Cancels the receipt in progress with command 1028.
        /// </summary>
        public override bool AnnullaScontrino()
        {
            bool ritorno = true;
            string test = "1028" + this.mSOperatore;
            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        /// <summary>
        /// Same field layout as StampaRigaArticolo under command 1082, but sent with timeout true,
        /// so LeggiDati sleeps 400 ms before reading the reply.
        /// </summary>
        public override bool StornaRigaArticolo(string descrizione, int reparto, decimal prezzoUnitario, int quantita, decimal totale, decimal aliquota, string descSecondaria)
        {
            bool ritorno = true;

            string repartoP = reparto.ToString("00");
            string importoUnitario;
            string quan;

            decimal prezzo = prezzoUnitario * 100;
            importoUnitario = prezzo.ToString("000000000");

            int quan2 = quantita * 1000;
            quan = quan2.ToString("0000000");

            descrizione = GetStringaFormattata(descrizione);
            if (descrizione.Length > this.NumeroCaratteriDescrizione)
            {
                descrizione = descrizione.Substring(0, this.NumeroCaratteriDescrizione);
            }
            else
            {
                descrizione = descrizione.PadRight(this.NumeroCaratteriDescrizione, ' ');
            }

            string test = "1082" + this.mSOperatore + descrizione + quan + importoUnitario + repartoP.Substring(0, 2) + '1';
            ritorno = EseguiComando(test, true);

            return ritorno;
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
        /// Each payment kind selects a resource label, a type character and a two-digit code;
        /// Contanti and any unlisted kind use PagContanti, '0' and "00". Bancomat shares '0' with
        /// cash but sends "01", and BuonoPasto and Sospeso share '3' but differ in code ("01"
        /// against "05").
        /// </summary>
        public override bool StampaPagamento(decimal importo, Enumerazioni.TipoPagamento tipo, string descrizione)
        {
            bool ritorno = true;
            string importoP, codiceOpConf, pagamentoP;
            char top;

            // Amount in cents, nine digits: 20 becomes "000002000".
            decimal imp = importo * 100;
            importoP = imp.ToString("000000000");

            codiceOpConf = "00";
            pagamentoP = string.Empty;

            switch (tipo)
            {
                case Enumerazioni.TipoPagamento.Assegno:
                    pagamentoP = this.GetRisorsa("PagAssegno");
                    top = '1';
                    codiceOpConf = "01";
                    break;
                case Enumerazioni.TipoPagamento.BuonoPasto:
                    pagamentoP = this.GetRisorsa("PagBuoniPasto");
                    top = '3';
                    codiceOpConf = "01";
                    break;
                case Enumerazioni.TipoPagamento.Sospeso:
                    pagamentoP = this.GetRisorsa("PagSospeso");
                    top = '3';
                    codiceOpConf = "05";
                    break;
                case Enumerazioni.TipoPagamento.CartaDiCredito:
                    pagamentoP = this.GetRisorsa("PagCartaCredito");
                    top = '2';
                    codiceOpConf = "01";
                    break;
                case Enumerazioni.TipoPagamento.Bancomat:
                    pagamentoP = this.GetRisorsa("PagBancomat");
                    top = '0';
                    codiceOpConf = "01";
                    break;
                case Enumerazioni.TipoPagamento.Contanti:
                default:
                    pagamentoP = this.GetRisorsa("PagContanti");
                    top = '0';
                    codiceOpConf = "00";
                    break;
            }

            // A caller's description replaces the resource label and is padded, then cut to
            // exactly NumeroCaratteriDescrizione; the resource label is only padded, so a label
            // longer than the field is sent at its full length.
            if (string.IsNullOrEmpty(descrizione))
            {
                pagamentoP = pagamentoP.PadRight(this.NumeroCaratteriDescrizione, ' ');
            }
            else
            {
                pagamentoP = descrizione.PadRight(this.NumeroCaratteriDescrizione, ' ').Substring(0, this.NumeroCaratteriDescrizione);
            }

            // E.g. 20.00 in cash: "108401" + label padded to 25 + "000002000" + "0" + "00" + "1".
            string comando = "1084" + this.mSOperatore + pagamentoP + importoP + top + codiceOpConf + "1";
            ritorno = EseguiComando(comando, false);

            return ritorno;
        }

        /// <summary>
        /// Lines are numbered from 1 in array order; every line is tried even after a failure, and
        /// the result is false if any one of them failed.
        /// </summary>
        public override bool StampaRigheFisse(string[] messaggio)
        {
            bool ritorno = true;

            int rig = 0;
            foreach (string s in messaggio)
            {
                rig++;
                if (!StampaRigaFissa(s, Enumerazioni.FormatoStringaEpson.Normale, rig))
                {
                    ritorno = false;
                }
            }

            return ritorno;
        }
        
        public bool StampaRigaFissa(string descrizione, Enumerazioni.FormatoStringaEpson formato, int nr)
        {
            bool ritorno = true;
            string linea = nr.ToString("00");

            char formatoChr;
            switch (formato)
            {
                case Enumerazioni.FormatoStringaEpson.Doppia:
                    formatoChr = '3';
                    break;
                case Enumerazioni.FormatoStringaEpson.DoppiaEvidenziata:
                    formatoChr = '4';
                    break;
                case Enumerazioni.FormatoStringaEpson.Evidenziata:
                    formatoChr = '2';
                    break;
                case Enumerazioni.FormatoStringaEpson.Normale:
                default:
                    formatoChr = '1';
                    break;
            }
            descrizione = this.GetStringaFormattata(descrizione);

            int colonne = this.NumeroColonne;
            if (descrizione.Length > colonne)
            {
                descrizione = descrizione.Substring(0, colonne);
            }
            else if (descrizione.Length < colonne)
            {
                descrizione = descrizione.PadRight(colonne, ' ');
            }

            string test = "1078" + this.mSOperatore + "2" + linea.Substring(0, 2) + "0" + formatoChr + descrizione;
            ritorno = EseguiComando(test, false);

            return ritorno;
        }
        /// <summary>
        /// Same loop as StampaRigheFisse: numbering from 1, every line tried, false if any line
        /// fails.
        /// </summary>
        public override bool StampaRigheCortesia(string[] messaggio)
        {
            bool ritorno = true;

            int rig = 0;
            foreach (string s in messaggio)
            {
                rig++;
                if (!StampaRigaCortesia(s, Enumerazioni.FormatoStringaEpson.Normale, rig))
                {
                    ritorno = false;
                }
            }

            return ritorno;
        }

        public bool StampaRigaCortesia(string descrizione, Enumerazioni.FormatoStringaEpson formato, int nr) 
        {
            bool ritorno = true;
            string linea = nr.ToString("00");

            char formatoChr;
            switch (formato)
            {
                case Enumerazioni.FormatoStringaEpson.Doppia:
                    formatoChr = '3';
                    break;
                case Enumerazioni.FormatoStringaEpson.DoppiaEvidenziata:
                    formatoChr = '4';
                    break;
                case Enumerazioni.FormatoStringaEpson.Evidenziata:
                    formatoChr = '2';
                    break;
                case Enumerazioni.FormatoStringaEpson.Normale:
                default:
                    formatoChr = '1';
                    break;
            }

            descrizione = this.GetStringaFormattata(descrizione);

            int colonne = this.NumeroColonne;
            if (descrizione.Length > colonne)
            {
                descrizione = descrizione.Substring(0, colonne);
            }
            else if (descrizione.Length < colonne)
            {
                descrizione = descrizione.PadRight(colonne, ' ');
            }

            // Differs from StampaRigaFissa only in the block character '3' after the operator
            // code.
            string test = "1078" + this.mSOperatore + "3" + linea.Substring(0, 2) + "0" + formatoChr + descrizione;
            
            ritorno = EseguiComando(test, false);

            return ritorno;
        }

        public override bool StampaCodFiscPIva(string codice)
        {
            bool ritorno = true;

            //Aggiungo 0 se mancano per completare il codice fiscale a 16 char o a 11 per la partita IVa
            if (!string.IsNullOrEmpty(codice) && codice.Length != 11 && codice.Length < 16)
            {
                // E.g. "12345" (5 characters) becomes eleven zeros plus "12345"; an 11-character
                // value, and anything of 16 characters or more, is sent unchanged.
                codice = codice.PadLeft(16, '0');
            }

            // Length 11 selects command 1060 and every other length 1061; the test runs after
            // padding, so a padded code always goes out as 1061.
            string test = "106" + (codice.Length == 11 ? "0" : "1");
            test = test + this.mSOperatore + codice;
            ritorno = EseguiComando(test, false);

            return ritorno;
        }

        /// <summary>
        /// Sends nothing and reports success.
        /// </summary>
        public override bool ChiudiScontrino(bool isTaglioCarta)
        {
            return true;
        }

        /// <summary>
        /// Raises SendTimeout and ReadTimeout to 180 for this one command; the finally block
        /// restores the saved values even if EseguiComando throws.
        /// </summary>
        public override bool RistampaScontrino()
        {
            bool valRitorno = true;
            int timeoutInit = this.SendTimeout;
            int timeoutRInit = this.ReadTimeout;
            try
            {            
                this.SendTimeout = 180;
                this.ReadTimeout = 180;
                // Same 3098 layout as StampaDGFE by number: today's date as ddMMyy, then 9999 in
                // both four-digit number fields.
                string comando = "3098" + this.mSOperatore + DateTime.Now.ToString("ddMMyy") + "99999999";
                valRitorno = EseguiComando(comando, true);
            }
            finally 
            {
                this.SendTimeout = timeoutInit;
                this.ReadTimeout = timeoutRInit;
            }

            return valRitorno;
        }

        public override bool ChiusuraGiornaliera()
        {
            bool ritorno = true;
            string test = "3001" + this.mSOperatore;

            ritorno = EseguiComando(test, false);

            return ritorno;
        }

        public override bool AperturaCassetto()
        {
            bool ritorno = true;
            string test = "1050" + this.mSOperatore;

            ritorno = EseguiComando(test, false);

            return ritorno;
        }

        public override bool AzzeraReparti()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Command 2003 with selector "00"; StampaTotRepartiGiornaliero sends the same code with
        /// "01".
        /// </summary>
        public override bool StampaLetturaReparti()
        {
            bool ritorno = true;
            string test = "2003" + this.mSOperatore + "00";

            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        /// <summary>
        /// Text is fitted to NumeroColonne and sent as 1062, operator, '0', the text, "01".
        /// </summary>
        public override bool VisualizzaMessaggioDisplay(string stringa)
        {
            bool ritorno = true;
            stringa = GetStringaFormattata(stringa);
            int colonne = this.NumeroColonne;
            if (stringa.Length > colonne)
            {
                stringa = stringa.Substring(0, colonne);
            }
            else if (stringa.Length < colonne)
            {
                stringa = stringa.PadRight(colonne, ' ');
            }

            string test = "1062" + this.mSOperatore + "0" + stringa + "01";

            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        public override bool StampaTotRepartiGiornaliero()
        {
            bool ritorno = true;
            string test = "2003" + this.mSOperatore + "01";
            ritorno = EseguiComando(test, false);
            return ritorno;
        }

        public override bool StampaGiornaleFiscale()
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Withdrawal (1032) and deposit (1031) share one layout: operator, then the amount in
        /// cents as nine digits, e.g. 50 becomes "000005000".
        /// </summary>
        public override bool PrelievoCassa(decimal importo)
        {
            bool valRitorno = true;

            string importo2 = (importo * 100).ToString("000000000");
            string comando = "1032" + this.mSOperatore + importo2;
            valRitorno = EseguiComando(comando, false);

            return valRitorno;
        }

        public override bool Deposito(decimal importo)
        {
            bool valRitorno = true;

            string importo2 = (importo * 100).ToString("000000000");
            string comando = "1031" + this.mSOperatore + importo2;
            valRitorno = EseguiComando(comando, false);

            return valRitorno;        
        }
        
        public override bool StampaLetturaGiornaliera()
        {
            bool valRit = true;
            string comando = "2001" + this.mSOperatore;
            valRit = EseguiComando(comando, false);
            return valRit;
        }

        public override bool StampaChiusuraGiornaliera(DateTime data)
        {
            throw new Exception("The method or operation is not implemented.");
        }

        /// <summary>
        /// Sends the status query 1074 and reads the reply by position. If the exchange fails, the
        /// default OnLine is returned.
        /// </summary>
        public override Enumerazioni.StatoStampante GetStatoStampante()
        {
            Enumerazioni.StatoStampante ritorno = Enumerazioni.StatoStampante.OnLine;
            string comando = "1074" + this.mSOperatore;
            char[] risposta;
            char statoS, statoG;

            bool res = this.EseguiComando(comando.ToCharArray(), out risposta, false);

            if (res)
            {
                // Character 20 holds the paper state: '3' offline, '2' paper low, '0' or any other
                // value online.
                statoS = risposta[20];
                switch (statoS)
                {
                    case '3':
                        ritorno = Enumerazioni.StatoStampante.OffLine;
                        break;
                    case '2':
                        ritorno = Enumerazioni.StatoStampante.CartaInEsaurimento;
                        break;
                    case '0':
                    default:
                        ritorno = Enumerazioni.StatoStampante.OnLine;
                        break;
                }

                // Character 21 (journal) is read only when character 20 reported online, so a
                // paper state hides any journal state. '1' journal low, '2' to '4' journal error,
                // '5' journal exhausted; other values leave OnLine.
                if (ritorno == Enumerazioni.StatoStampante.OnLine)
                {
                    statoG = risposta[21];
                    switch (statoG)
                    {
                        case '1':
                            ritorno = Enumerazioni.StatoStampante.GiornaleInEsaurimento;
                            break;
                        case '2':
                        case '3':
                        case '4':
                            ritorno = Enumerazioni.StatoStampante.GiornaleErrore;
                            break;
                        case '5':
                            ritorno = Enumerazioni.StatoStampante.GiornaleEsaurito;
                            break;
                    }
                }
            }

            return ritorno;
        }

        /// <summary>
        /// Combines the results of GetStatoStampante and GetStatoScontrino from a single 1074
        /// exchange; if it fails, both outputs keep their defaults, OnLine and ScontriniNonInCorso.
        /// </summary>
        public void GetStato(out Enumerazioni.StatoStampante statoStampante, out Enumerazioni.StatoScontrino statoScontrino)
        {
            statoStampante = Enumerazioni.StatoStampante.OnLine;
            statoScontrino = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
            string comando = "1074" + this.mSOperatore;

            char[] risposta;
            bool res = this.EseguiComando(comando.ToCharArray(), out risposta, false);
            char stato;

            if (res)
            { 
                stato = risposta[20];
                switch (stato)
                {
                    case '3':
                        statoStampante = Enumerazioni.StatoStampante.OffLine;
                        break;
                    case '2':
                        statoStampante = Enumerazioni.StatoStampante.CartaInEsaurimento;
                        break;
                    case '0':
                    default:
                        statoStampante = Enumerazioni.StatoStampante.OnLine;
                        break;
                }

                if (statoStampante == Enumerazioni.StatoStampante.OnLine)
                {
                    stato = risposta[21];
                    switch (stato)
                    {
                        case '1':
                            statoStampante = Enumerazioni.StatoStampante.GiornaleInEsaurimento;
                            break;
                        case '2':
                        case '3':
                        case '4':
                            statoStampante = Enumerazioni.StatoStampante.GiornaleErrore;
                            break;
                        case '5':
                            statoStampante = Enumerazioni.StatoStampante.GiornaleEsaurito;
                            break;
                    }
                }

                // Character 23 holds the document state: '0', '3' or '5' fiscal receipt in
                // progress, '2' or '6' non-fiscal, '8' invoice, anything else none.
                stato = risposta[23];
                switch (stato)
                {
                    case '0':
                    case '3':
                    case '5':
                        statoScontrino = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
                        return;
                    case '2':
                    case '6':
                        statoScontrino = Enumerazioni.StatoScontrino.ScontrinoNonFiscaleInCorso;
                        return;
                    case '8':
                        statoScontrino = Enumerazioni.StatoScontrino.FattureFiscaliInCorso;
                        return;
                    default:
                        statoScontrino = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
                        return;
                }
            }
        }
              
        /// <summary>
        /// Sends its own 1074 query and applies the same character 23 mapping as GetStato.
        /// </summary>
        public override Enumerazioni.StatoScontrino GetStatoScontrino()
        {
            Enumerazioni.StatoScontrino ritorno = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
            string comando = "1074" + this.mSOperatore;

            char[] risposta;
            bool res = this.EseguiComando(comando.ToCharArray(), out risposta, false);
            char stato;

            if (res)
            {
                stato = risposta[23];
                switch (stato)
                {
                    case '0':
                    case '3':
                    case '5':
                        ritorno = Enumerazioni.StatoScontrino.ScontrinoFiscaleInCorso;
                        break;
                    case '2':
                    case '6':
                        ritorno = Enumerazioni.StatoScontrino.ScontrinoNonFiscaleInCorso;
                        break;
                    case '8':
                        ritorno = Enumerazioni.StatoScontrino.FattureFiscaliInCorso;
                        break;
                    default:
                        ritorno = Enumerazioni.StatoScontrino.ScontriniNonInCorso;
                        break;
                }
            }

            return ritorno;
        }

        /// <summary>
        /// Command 1070 returns the counter at reply characters 10 to 13; the result is -1 if the
        /// exchange fails or those four characters do not parse as an integer.
        /// </summary>
        public override int GetNumeroScontrino()
        {
            int ritorno = -1;
            string comando = "1070" + this.mSOperatore;
            char[] risposta;

            bool res = this.EseguiComando(comando.ToCharArray(), out risposta, false);

            if (res)
            {
                string num = new string(new char[] { risposta[10], risposta[11], risposta[12], risposta[13] });
                // E.g. "0042" with character 14 equal to '1' returns 41; with any other character
                // 14 it returns 42.
                if (int.TryParse(num, out ritorno))
                {
                    // se il registratore è in formazione documenti non fiscali la stampa del documento fa aumentare
                    // di 1 il numero dello scontrino anche se in realtà l'ultimo scontrino inviato è stato il precedente
                    // perciò devo sottrarre 1 se la condizione è verificata
                    if (risposta[14] == '1')
                    {
                        ritorno--;
                    }
                }
                else
                {
                    // TryParse sets ritorno to 0 when it fails, so -1 has to be set again here.
                    ritorno = -1;
                }
            }

            return ritorno;
        }
    
        public override bool IsComunicazioneBidirezionale()
        {
            return true;
        }

        /// <summary>
        /// Prints the header with command 1049 and the operator code.
        /// </summary>
        public override bool StampaIntestazione()
        {
            bool valRitorno = true;
            string comando = "1049" + this.mSOperatore;

            valRitorno = EseguiComando(comando, false);

            return valRitorno;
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
        /// Refund of a single unit; quantity 1 goes out as "0001000".
        /// </summary>
        public override bool Reso(string descrizione, int reparto, decimal importo)
        {
            return this.Reso(descrizione, reparto, importo, 1);
        }

        /// <summary>
        /// Same field layout as the item line under command 1081: fitted description, quantity in
        /// thousandths, amount in cents in the unit price field, department, '1'.
        /// </summary>
        public bool Reso(string descrizione, int reparto, decimal importo, int quantita)
        {
            bool ritorno = true;

            string repartoP = reparto.ToString("00");
            string importoP;
            string quanP;

            decimal importoD = importo * 100;
            importoP = importoD.ToString("000000000");

            int quan2 = quantita * 1000;
            quanP = quan2.ToString("0000000");

            descrizione = GetStringaFormattata(descrizione);
            if (descrizione.Length > this.NumeroCaratteriDescrizione)
            {
                descrizione = descrizione.Substring(0, this.NumeroCaratteriDescrizione);
            }
            else
            {
                descrizione = descrizione.PadRight(this.NumeroCaratteriDescrizione, ' ');
            }

            string test = "1081" + this.mSOperatore + descrizione + quanP + importoP + repartoP.Substring(0, 2) + '1';
            ritorno = EseguiComando(test, false);

            return ritorno;        
        }

        /// <summary>
        /// Type characters: EAN8 3, EAN13 2, CODE39 4; other types keep '0'. valore is appended as
        /// given, and the command uses the 400 ms pause before reading.
        /// </summary>
        public override bool StampaBarcode(string valore, Enumerazioni.EnumCodiciABarre tipoCodice)
        {
            bool ritorno = true;
            char tipoChr = '0';
            switch (tipoCodice)
            {
                case Enumerazioni.EnumCodiciABarre.EAN8:
                    tipoChr = '3';
                    break;
                case Enumerazioni.EnumCodiciABarre.EAN13:
                    tipoChr = '2';
                    break;
                case Enumerazioni.EnumCodiciABarre.CODE39:
                    tipoChr = '4';
                    break;
            }

            string comando = "1071" + this.mSOperatore + tipoChr + valore;
            ritorno = EseguiComando(comando, true);
            return ritorno;
        }

        /// <summary>
        /// Same timeout handling as RistampaScontrino; the range is one day plus first and last
        /// number as four digits each, e.g. numbers 5 to 12 give "0005" and "0012".
        /// </summary>
        public override bool StampaDGFE(DateTime data, int daNumero, int aNumero)
        {
            bool valRitorno = true;
            int timeoutInit = this.SendTimeout;
            int timeoutRInit = this.ReadTimeout;
            try
            {
                this.SendTimeout = 180;
                this.ReadTimeout = 180;
                string comando = "3098" + this.mSOperatore + data.ToString("ddMMyy") + daNumero.ToString("0000") + aNumero.ToString("0000");
                valRitorno = EseguiComando(comando, true);
            }
            finally
            {
                this.SendTimeout = timeoutInit;
                this.ReadTimeout = timeoutRInit;
            }

            return valRitorno;
        }

        public override bool StampaDGFE(DateTime daData, DateTime aData)
        {
            bool valRitorno = true;
            int timeoutInit = this.SendTimeout;
            int timeoutRInit = this.ReadTimeout;
            try
            {
                this.SendTimeout = 180;
                this.ReadTimeout = 180;
                // Date-range form with command 3099: two ddMMyy dates, start then end.
                string comando = "3099" + this.mSOperatore + daData.ToString("ddMMyy") + aData.ToString("ddMMyy");
                valRitorno = EseguiComando(comando, true);
            }
            finally
            {
                this.SendTimeout = timeoutInit;
                this.ReadTimeout = timeoutRInit;
            }

            return valRitorno;
        }

        #endregion

        #region Proprietà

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
        /// Changing it changes the fitted description width in item, refund, value-modifier and
        /// payment commands.
        /// </summary>
        public int NumeroCaratteriDescrizione
        {
            get { return this.mNumeroCaratteriDescrizione; }
            set { this.mNumeroCaratteriDescrizione = value; }
        }

        protected string SOperatore
        {
            get { return this.mSOperatore; }
        }

        /// <summary>
        /// Width used to fit text lines, fixed and courtesy lines, customer lines and display text;
        /// 40 by default.
        /// </summary>
        public override int NumeroColonne
        {
            get { return this.mNumeroColonne; }
            set { this.mNumeroColonne = value; }
        }

        public override int GetNumeroColonneDisplay()
        {
            return 20;
        }

        public override int NumMaxRigheFisse
        {
            get { return -1; }
        }

        public override DateTime DataCorrente
        {
            get
            {
                // Query 4201 has no operator code and goes out through SendToSerial, which waits
                // up to 5 s for the data-received signal, instead of through EseguiComando.
                char[] comando = new char[] { '4', '2', '0', '1' };
                char[] buffer = this.CreaBuffer(comando);
                char[] risposta;

                if (SendToSerial(buffer))
                {
                    risposta = LeggiDati(false);
                    // Reply characters 8 to 17 hold day, month, two-digit year, hour and minute,
                    // two digits each; the year is offset by 2000 and seconds are set to 0. If the
                    // send, the wait or the reply check fails, the local DateTime.Now is returned.
                    if (GestioneBufferRicevuto(risposta, comando))
                    {
                        string giorno = new string(new char[] { risposta[8], risposta[9] });
                        string mese = new string(new char[] { risposta[10], risposta[11] });
                        string anno = new string(new char[] { risposta[12], risposta[13] });
                        string ore = new string(new char[] { risposta[14], risposta[15] });
                        string minuti = new string(new char[] { risposta[16], risposta[17] });

                        DateTime data = new DateTime(Convert.ToInt32(anno) + 2000, Convert.ToInt32(mese), Convert.ToInt32(giorno), Convert.ToInt32(ore), Convert.ToInt32(minuti), 0);

                        return data;
                    }
                }

                return DateTime.Now;
            }

            set
            {
                // Sends 4001 with the value as ddMMyyHHmm and no operator code; the result of
                // EseguiComando is discarded.
                string comando = "4001" + value.ToString("ddMMyyHHmm");
                this.EseguiComando(comando, false);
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
        /// These capability flags are constant true for this printer.
        /// </summary>
        public override bool IsStampeNonFiscaliAbilitate
        {
            get { return true; }
        }

        public override bool IsScontriniSospesiAbilitati
        {
            get { return true; }
        }

        public override bool IsSupportaEthernet
        {
            get { return true; }
        }

        public override bool IsGestisceFattureSuFiscale
        {
            get { return true; }
        }

        public override bool IsDupliceCopiaFatturaAutomatica
        {
            get { return true; }
        }

        #endregion
        
        #region Metodi Interni

        /// <summary>
        /// Richiesta seriale ad una stampante fiscale
        /// </summary>
        /// <param name="messaggio">
        /// comando All'interno del buffer, esempio 1050 impartisce il comando di apertura cassetto
        /// </param>
        ///<returns>
        /// Buffer completo di STX, contatore, CHK ed ETX
        ///</returns>
        private char[] CreaBuffer(char[] messaggio)
        {
            char[] inizio = new char[4];
            inizio[0] = (char)02;

            // Reducing modulo 100 here keeps the field at two digits: after WriteBytes raises 99
            // to 100, the next frame carries "00".
            this.contatore = this.contatore % 100;
            string cont = this.contatore.ToString("00");

            inizio[1] = cont[0];
            inizio[2] = cont[1];
            inizio[3] = 'E';

            // The checksum sums the character codes of the counter digits, 'E' and the command,
            // but not STX, and keeps the last two decimal digits. E.g. counter 07 and "105001":
            // 48+55+69 = 172, plus 49+48+53+48+48+49 = 295, gives 467, so "67" is sent.
            int C = 0;
            C += inizio[1];
            C += inizio[2];
            C += inizio[3];

            for (int i = 0; i < messaggio.Length; i++)
            {
                C += messaggio[i];
            }

            string Chk = C.ToString();
            char[] fine = new char[3];
            // The sum is at least 165 ('0'+'0'+'E'), so its string always has three or more digits
            // and both indexes are valid.
            fine[0] = Chk[Chk.Length - 2];
            fine[1] = Chk[Chk.Length - 1];
            fine[2] = (char)03;

            // Frame order: STX, two counter digits, 'E', command, two checksum digits, ETX; the
            // example above becomes STX "07E105001" "67" ETX.
            char[] result = new char[inizio.Length + fine.Length + messaggio.Length];
            inizio.CopyTo(result, 0);
            messaggio.CopyTo(result, inizio.Length);
            fine.CopyTo(result, inizio.Length + messaggio.Length);

            return result;
        }

        /// <summary>
        /// String form that produces the same frame and checksum as the char[] version.
        /// </summary>
        private char[] CreaBuffer(string messaggio)
        {
            this.contatore = this.contatore % 100;
            string cont = this.contatore.ToString("00");
            string totale = string.Concat(cont[0], cont[1], 'E', messaggio);

            int C = 0;
            for (int i = 0; i < totale.Length; i++)
            {
                C += totale[i];
            }

            string Chk = C.ToString();

            string buffer = (char)02 + totale + Chk[Chk.Length - 2] + Chk[Chk.Length - 1] + (char)03;

            return buffer.ToCharArray();
        }

        /// <summary>
        /// Sets sem after the base handling, so a SendToSerial waiting for a reply can go on.
        /// </summary>
        protected override void OnSerialDataReceived(object sender, SerialDataReceivedEventArgs e)
        {
            base.OnSerialDataReceived(sender, e);
            sem.Set();
        }

        protected override bool SendToSerial(char[] array)
        {
            return this.SendToSerial(array, true);
        }

        /// <summary>
        /// The event is reset before sending, so a signal left over from earlier data is not taken
        /// as this reply. With isAttendiRisposta true it waits up to 5000 ms and sets
        /// ErrTimeoutSeriale on expiry; the serial ACK from GestioneBufferRicevuto passes false and
        /// does not wait.
        /// </summary>
        protected bool SendToSerial(char[] array, bool isAttendiRisposta)
        {
            sem.Reset();
            base.SendToSerial(array);

            //attendo il messaggio di risposta
            if (isAttendiRisposta && !sem.WaitOne(5000, true))
            {
                Errore = GetRisorsa("ErrTimeoutSeriale");
                return false;
            }

            return true;
        }

        /// <summary>
        /// contatore advances after every write longer than one character, whatever the write
        /// result, so single ACK bytes do not use up a sequence number.
        /// </summary>
        protected override bool WriteBytes(char[] array)
        {
            bool ritorno = base.WriteBytes(array);

            if (array.Length > 1)
            {
                this.contatore++;
            }

            return ritorno;
        }

        /// <summary>
        /// AutoResetEvent: each Set releases one WaitOne and then resets itself.
        /// </summary>
        private AutoResetEvent sem = new AutoResetEvent(false);

        /// <summary>
        /// Passing timeout true adds a fixed 400 ms sleep before anything is read.
        /// </summary>
        private char[] LeggiDati(bool timeout)
        {
            char[] risposta = null;

            if (timeout)
            {
                Thread.Sleep(400);
            }

            // In ACK mode the first byte is read on its own: NAK (0x15) makes the whole read
            // return null, ACK (0x06) is dropped, and any other byte switches ACK mode off for
            // good and is kept as the start of the reply.
            if (this.mAbilitaGestionAck)
            {
                char[] dato = ReadByte();
                if (dato != null)
                {
                    if (dato[0] == 0x15)
                    {
                        return null;
                    }
                    else if (dato[0] != 0x06)
                    {
                        this.mAbilitaGestionAck = false;
                        risposta = dato;
                    }
                }
            }

            // The rest is read with ETX (0x03) passed to ReadBytes; a byte kept from the ACK check
            // is put back in front so reply positions stay aligned with the frame.
            char[] dati = ReadBytes(new char[] { (char)0x03 });

            if (risposta != null && risposta.Length > 0)
            {
                List<char> listaDati = new List<char>(dati);
                listaDati.InsertRange(0, risposta);
                dati = listaDati.ToArray();
            }

            return dati;
        }

        /// <summary>
        /// Gestisce le risposte delle richieste di stampa
        /// </summary>
        /// <param name="bufferRicevuto">
        /// il buffer di risposta meno il check le stx e le etx
        /// </param>
        private bool GestioneBufferRicevuto(char[] bufferRicevuto, char[] messaggio)
        {
            bool isBloccante;
            string msgErrore;
            int codErrore;

            // A reply is accepted when it is longer than 9 characters and characters 4 to 7 repeat
            // the first four characters of the command; e.g. sending "107401" expects "1074"
            // there. A null buffer also enters this branch, sends the ACK if enabled and returns
            // false.
            if (bufferRicevuto == null || (bufferRicevuto.Length > 9 && bufferRicevuto[4] == messaggio[0] && bufferRicevuto[5] == messaggio[1] && bufferRicevuto[6] == messaggio[2] && bufferRicevuto[7] == messaggio[3]))
            {
                if (this.mAbilitaGestionAck)
                {
                    // On the Ethernet path the ACK is a one-byte WriteBytes call, which leaves
                    // contatore unchanged; the serial path sends it without waiting for an answer.
                    if (this.mInterfaccia == TipoInterfaccia.Ethernet)
                    {
                        this.WriteBytes(new char[] { (char)0x06 });
                    }
                    else
                    {
                        SendToSerial(new char[] { (char)0x06 }, false);
                    }
                }

                return bufferRicevuto != null;
            }

            isBloccante = true;
            msgErrore = GetRisorsa("ErrComunicazioneStampante");

            // Any other reply counts as a printer error. Characters 9 and 10 are read as a
            // two-digit error code when present; shorter replies keep the generic
            // ErrComunicazioneStampante message and are treated as blocking.
            if (bufferRicevuto.Length > 10)
            {
                codErrore = Convert.ToInt32(new string(new char[] { bufferRicevuto[9], bufferRicevuto[10] }));
                msgErrore = this.GetErroreStampanteFromCodice(codErrore, out isBloccante);
            }

            // Every error reply is followed by a one-second pause before the reaction below.
            Thread.Sleep(1000);

            // Blocking errors store the message in Errore and send no ACK; non-blocking ones are
            // acknowledged and leave Errore unchanged. Either way the command reports false.
            if (isBloccante)
            {
                Errore = msgErrore;
            }
            else
            {
                if (this.mAbilitaGestionAck)
                {
                    if (this.mInterfaccia == TipoInterfaccia.Ethernet)
                    {
                        this.WriteBytes(new char[] { (char)0x06 });
                    }
                    else
                    {
                        SendToSerial(new char[] { (char)0x06 }, false);
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Codes 1 and 2 are the only non-blocking ones; every other code, listed or not, stays
        /// blocking. An unlisted code such as 4 returns an empty string, which the caller then
        /// stores in Errore.
        /// </summary>
        private string GetErroreStampanteFromCodice(int codErrore, out bool isBloccante)
        {
            isBloccante = true;
            string risultato = string.Empty;

            switch (codErrore)
            {
                case 1: // Errore di stampa fiscale
                    risultato = this.GetRisorsa("EPSErrore1");
                    isBloccante = false;
                    break;
                case 2: // Errore di stampa fiscale
                    risultato = this.GetRisorsa("EPSErrore2");
                    isBloccante = false;
                    break;
                case 3: // Errore di stampa fiscale
                    risultato = this.GetRisorsa("EPSErrore3");
                    break;
                case 7: // Comando privo di applicazione
                    risultato = this.GetRisorsa("EPSErrore7");
                    break;
                case 8: // Campo dati errato
                    risultato = this.GetRisorsa("EPSErrore8");
                    break;
                case 9: // Formato dati errato
                    risultato = this.GetRisorsa("EPSErrore9");
                    break;
                case 10: // Comando non eseguibile
                    risultato = this.GetRisorsa("EPSErrore10");
                    break;

                case 11: // Errore di Overflow
                    risultato = this.GetRisorsa("EPSErrore11");
                    break;
                case 12: // Errore in memoria fiscale
                    risultato = this.GetRisorsa("EPSErrore12");
                    break;
                case 13: // Esaurimento scorta di paper
                    risultato = this.GetRisorsa("EPSErrore13");
                    break;
                case 14: // Esaurimento scorta di paper
                    risultato = this.GetRisorsa("EPSErrore14");
                    break;
                case 15: // Errore di comunicazione seriale fra le schede
                    risultato = this.GetRisorsa("EPSErrore15");
                    break;
                case 16: // Errore di comunicazione seriale fra le schede
                    risultato = this.GetRisorsa("EPSErrore16");
                    break;
                case 17: // Errore interno di stampa
                    risultato = this.GetRisorsa("EPSErrore17");
                    break;
                case 18: // Errore di temperatura
                    risultato = this.GetRisorsa("EPSErrore18");
                    break;
                case 19: // Errore di mancanza stampante
                    risultato = this.GetRisorsa("EPSErrore19");
                    break;
                case 20: // Non esiste cassa
                    risultato = this.GetRisorsa("EPSErrore20");
                    break;
                case 21: // Manca record intestazione
                    risultato = this.GetRisorsa("EPSErrore21");
                    break;
                case 22: // Codice operatore errato
                    risultato = this.GetRisorsa("EPSErrore22");
                    break;
                case 23: // Non sono ammessi pagamenti in buoni pasto
                    risultato = this.GetRisorsa("EPSErrore23");
                    break;
                case 24: // Dati accumulato di reparto non validi
                    risultato = this.GetRisorsa("EPSErrore24");
                    break;
                case 25: // Registratore di cassa non memorizzato
                    risultato = this.GetRisorsa("EPSErrore25");
                    break;
                case 26: // Con sospeso non è ammesso il contante
                    risultato = this.GetRisorsa("EPSErrore26");
                    break;
                case 27: // Comando attivo solo x non fiscale
                    risultato = this.GetRisorsa("EPSErrore27");
                    break;
                case 29: // Errore di comunicazione Flash +
                    risultato = this.GetRisorsa("EPSErrore29");
                    break;
                case 30: // Errore di comunicazione Flash +
                    risultato = this.GetRisorsa("EPSErrore30");
                    break;
                default:
                    break;
            }

            return risultato;
        }

        #endregion
    }
}
