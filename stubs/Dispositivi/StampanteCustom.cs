// Stand-in for a Custom fiscal printer in Ethernet mode (a device these machines lack): frames as the
// Epson one with '0' as marker; the reply data follow the echoed command and an error is a reply whose
// positions 7 and 8 hold the code. It keeps the receipt: sale lines (3101, 5th character 1) add to the
// total, discounts (3101 on a line, 3001 on the subtotal; 5th character 3) take from it and surcharges
// (5th character 2) add, payments (3004/3005) go to the paid amount, and closing (3011) prints the
// receipt when the paid amount covers the total, or answers error 10.
namespace Dispositivi
{
    public class StampanteCustom : StampanteFiscaleStx
    {
        public StampanteCustom() : base('0')
        {
        }

        /// <summary>Comando "000" seguito dal codice (posizioni 7 e 8).</summary>
        protected override string Errore(int codice)
        {
            return "000" + codice.ToString("00") + "00";
        }

        protected override string Esegui(string comando, out int errore)
        {
            errore = 0;
            string codice = comando.Substring(0, 4);
            switch (codice)
            {
                case "1009":
                    // posizioni 8 e 9: stato della stampante, "00" in linea
                    return "00";
                case "1011":
                    // posizione 8: scontrino fiscale aperto, 9: documento non fiscale aperto
                    return (StatoCorrente == Stato.ScontrinoFiscale ? "1" : "0") + (StatoCorrente == Stato.NonFiscale ? "1" : "0");
                case "1017":
                    // posizioni 18-21: numero dell'ultimo scontrino
                    return "0000000000" + NumeroScontrino.ToString("0000") + "0000000000000";
                case "3101":
                case "3001":
                    if (StatoCorrente == Stato.NonFiscale || codice == "3001" && StatoCorrente != Stato.ScontrinoFiscale)
                    {
                        errore = 10;
                        break;
                    }
                    StatoCorrente = Stato.ScontrinoFiscale;
                    long importo = long.Parse(comando.Substring(comando.Length - 9));
                    Totale += comando[4] == '3' ? -importo : importo;
                    break;
                case "3004":
                case "3005":
                    if (StatoCorrente != Stato.ScontrinoFiscale)
                    {
                        errore = 10;
                        break;
                    }
                    Pagato += long.Parse(comando.Substring(comando.Length - 9));
                    break;
                case "3011":
                    if (StatoCorrente != Stato.ScontrinoFiscale || Pagato < Totale)
                    {
                        errore = 10;
                        break;
                    }
                    Paga(0);
                    break;
            }
            return string.Empty;
        }
    }
}
