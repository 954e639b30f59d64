// Stand-ins for fiscal printers in Ethernet mode (devices these machines lack): Epson, and the common
// part of the STX/ETX protocols it shares with Custom.
// Frames: STX, two-digit counter, 'E', command, two-digit checksum, ETX. Each good frame is
// acknowledged with ACK and answered with STX counter 'E' command "00" data checksum ETX; a frame
// with a wrong checksum gets NAK; a command that the receipt state does not allow gets error 10
// (comando non eseguibile). A lone ACK from the driver is read and dropped.
using System;
using System.Collections.Generic;
using System.Text;

namespace Dispositivi
{
    /// <summary>
    /// Parte comune dei protocolli a frame STX ... ETX con contatore, marcatore e checksum (Epson, Custom).
    /// </summary>
    public abstract class StampanteFiscaleStx : DispositivoTcp
    {
        public enum Stato { Libera, ScontrinoFiscale, NonFiscale }

        private readonly StringBuilder mFrame = new StringBuilder();
        private bool mInFrame;
        private readonly char mMarcatore;

        protected StampanteFiscaleStx(char marcatore)
        {
            mMarcatore = marcatore;
        }

        public Stato StatoCorrente { get; protected set; }

        /// <summary>Comandi ricevuti (senza contatore ne' checksum), in ordine.</summary>
        public List<string> Comandi { get; } = new List<string>();

        /// <summary>Totale e pagato dello scontrino in corso, in centesimi.</summary>
        public long Totale { get; protected set; }

        public long Pagato { get; protected set; }

        public int NumeroScontrino { get; protected set; }


        protected override byte[] Ricevi(byte dato)
        {
            if (dato == 0x02)
            {
                mInFrame = true;
                mFrame.Clear();
                return null;
            }
            if (!mInFrame)
                return null;
            if (dato != 0x03)
            {
                mFrame.Append((char)dato);
                return null;
            }
            mInFrame = false;
            string frame = mFrame.ToString();
            if (frame.Length < 6 || Checksum(frame.Substring(0, frame.Length - 2)) != frame.Substring(frame.Length - 2))
                return new byte[] { 0x15 };
            string contatore = frame.Substring(0, 2);
            string comando = frame.Substring(3, frame.Length - 5);
            Comandi.Add(comando);
            int errore;
            string dati = Esegui(comando, out errore);
            string corpo = contatore + mMarcatore + (errore == 0 ? comando.Substring(0, 4) + dati : Errore(errore));
            return Bytes("\x06\x02" + corpo + Checksum(corpo) + "\x03");
        }

        /// <summary>Risposta (dopo contatore e marcatore) che riporta il codice di errore.</summary>
        protected abstract string Errore(int codice);

        /// <summary>Esegue il comando; restituisce i dati della risposta o imposta il codice di errore.</summary>
        protected abstract string Esegui(string comando, out int errore);

        /// <summary>Chiude lo scontrino se il pagato copre il totale.</summary>
        protected void Paga(long importo)
        {
            Pagato += importo;
            if (Pagato >= Totale)
            {
                StatoCorrente = Stato.Libera;
                NumeroScontrino++;
                Totale = 0;
                Pagato = 0;
            }
        }

        private static string Checksum(string testo)
        {
            int somma = 0;
            foreach (char c in testo)
                somma += c;
            string s = somma.ToString("00");
            return s.Substring(s.Length - 2);
        }
    }

    public class StampanteEpson : StampanteFiscaleStx
    {
        public StampanteEpson() : base('E')
        {
        }

        /// <summary>Stato del rotolo di carta, riportato alla posizione 20 dello stato ('2').</summary>
        public bool CartaInEsaurimento { get; set; }

        /// <summary>Comando "0000", codice alle posizioni 9 e 10.</summary>
        protected override string Errore(int codice)
        {
            return "0000" + "0" + codice.ToString("00");
        }

        protected override string Esegui(string comando, out int errore)
        {
            errore = 0;
            // comando: codice (4), operatore (2), parametri
            string parametri = comando.Length > 6 ? comando.Substring(6) : string.Empty;
            switch (comando.Substring(0, 4))
            {
                case "1074":
                    // posizioni 20, 21 e 23 della risposta: stampante, giornale, documento in corso
                    char documento = StatoCorrente == Stato.ScontrinoFiscale ? '0' : StatoCorrente == Stato.NonFiscale ? '2' : '1';
                    return "00" + "0000000000" + (CartaInEsaurimento ? '2' : '0') + "0" + "0" + documento;
                case "1070":
                    return "00" + NumeroScontrino.ToString("0000") + "0";
                case "1080":
                    if (StatoCorrente == Stato.NonFiscale)
                    {
                        errore = 10;
                        break;
                    }
                    // descrizione (25), quantita' in millesimi (7), prezzo in centesimi (9), reparto (2)
                    long quantita = long.Parse(parametri.Substring(25, 7));
                    long prezzo = long.Parse(parametri.Substring(32, 9));
                    StatoCorrente = Stato.ScontrinoFiscale;
                    Totale += quantita * prezzo / 1000;
                    break;
                case "1081":
                    if (StatoCorrente == Stato.NonFiscale)
                    {
                        errore = 10;
                        break;
                    }
                    // reso: stessi campi della vendita, l'importo si toglie dal totale
                    StatoCorrente = Stato.ScontrinoFiscale;
                    Totale -= long.Parse(parametri.Substring(25, 7)) * long.Parse(parametri.Substring(32, 9)) / 1000;
                    break;
                case "1083":
                    if (StatoCorrente != Stato.ScontrinoFiscale)
                    {
                        errore = 10;
                        break;
                    }
                    // descrizione (25), importo in centesimi (9), operazione: 0 e 2 sconto (riga, subtotale), 3 e 7 maggiorazione
                    long modifica = long.Parse(parametri.Substring(25, 9));
                    Totale += parametri[34] == '0' || parametri[34] == '2' ? -modifica : modifica;
                    break;
                case "1028":
                    // annullo dello scontrino in corso
                    if (StatoCorrente == Stato.ScontrinoFiscale)
                    {
                        StatoCorrente = Stato.Libera;
                        Totale = 0;
                        Pagato = 0;
                    }
                    break;
                case "1084":
                    if (StatoCorrente != Stato.ScontrinoFiscale)
                    {
                        errore = 10;
                        break;
                    }
                    // descrizione (25), importo in centesimi (9): il pagamento che copre il totale chiude lo scontrino
                    Paga(long.Parse(parametri.Substring(25, 9)));
                    break;
                case "1063":
                    if (StatoCorrente != Stato.Libera)
                        errore = 10;
                    else
                        StatoCorrente = Stato.NonFiscale;
                    break;
                case "1065":
                    if (StatoCorrente != Stato.NonFiscale)
                        errore = 10;
                    else
                        StatoCorrente = Stato.Libera;
                    break;
            }
            return "00";
        }
    }
}
