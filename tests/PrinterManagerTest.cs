using System;
using System.Collections;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Threading.Tasks;
using ComFacadeGUI.FacadeComune;
using frwsys;
using Microsoft.PointOfService;
using Xunit;

namespace Tests
{
    [Collection("Stampanti")]
    public class PrinterManagerTest
    {
        private static PrinterManager Manager()
        {
            // A fresh manager is built for every print, using the test's base directory and
            // Italian.
            return new PrinterManager(AppDomain.CurrentDomain.BaseDirectory, false, Lingua.ITALIANO);
        }

        /// <summary>Stampante fiscale in Ethernet verso il dispositivo su 127.0.0.1.</summary>
        private static ImpostazioniStampante Ethernet(string nome, ImpostazioniStampante.TipoStampanteFiscale tipo, int porta)
        {
            // Casting null to string selects the constructor overload whose third parameter is a
            // string.
            ImpostazioniStampante impostazioni = new ImpostazioniStampante(nome, tipo, (string)null);
            impostazioni.TipoConnessioneStampante = ImpostazioniStampante.TipoConnessione.Ethernet;
            impostazioni.IndirizzoIP = "127.0.0.1";
            impostazioni.PortaEth = porta;
            return impostazioni;
        }

        private static ImpostazioniStampante Epson(Dispositivi.StampanteEpson dispositivo)
        {
            // The printer points at the port the simulated Epson device listens on.
            return Ethernet("Epson", ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90, dispositivo.Porta);
        }

        /// <summary>Testata (una riga) e righe "Articoli" di un conto pagato in contanti.</summary>
        internal static ValoreStampa Conto(ImpostazioniStampante impostazioni, decimal ricevuto, decimal sconto, params object[][] articoli)
        {
            DataTable testata = new DataTable("Testata");
            // Row values are added by position later, so the order of these columns decides which
            // amount lands where.
            foreach (string colonna in new[] { "Ricevuto", "ImportoBuoniPasto", "ImportoSospeso", "ImportoContanti", "ImportoAssegno", "ImportoCartaCredito", "ImportoBancomat", "Sconto", "Servizio", "AbbuonoFinale", "TotaleDocumento", "TotaleDaPagare" })
                testata.Columns.Add(colonna, typeof(decimal));
            testata.Columns.Add("UsaModelloDocumento", typeof(bool));
            testata.Columns.Add("IsReso", typeof(bool));
            testata.Columns.Add("IdScontrinoParlante", typeof(string));
            testata.Columns.Add("Nota", typeof(string)).DefaultValue = string.Empty;
            foreach (string colonna in new[] { "NumeroProgressivo", "PAEsigibilitaIva", "MovimentazionePromozione1", "MovimentazionePromozione2", "MovimentazionePromozione3" })
                testata.Columns.Add(colonna, typeof(object));
            for (int i = 1; i <= 3; i++)
            {
                testata.Columns.Add("Promozione" + i + ".Nome", typeof(string)).DefaultValue = string.Empty;
                testata.Columns.Add("Promozione" + i + ".Tipo", typeof(object));
                testata.Columns.Add("Promozione" + i + ".Valore", typeof(object));
                testata.Columns.Add("Promozione" + i + ".Descrizione", typeof(object));
            }
            decimal totale = 0;
            DataTable righe = new DataTable("Articoli");
            righe.Columns.Add("Descrizione", typeof(string));
            righe.Columns.Add("Quantita", typeof(int));
            righe.Columns.Add("PrezzoUnitario", typeof(decimal));
            righe.Columns.Add("TotaleDiRiga", typeof(decimal));
            righe.Columns.Add("RepartoStampaFiscale", typeof(int));
            righe.Columns.Add("AliquotaIva.Percentuale", typeof(decimal));
            righe.Columns.Add("TipoVoce", typeof(string));
            righe.Columns.Add("IsReso", typeof(bool));
            righe.Columns.Add("Sconto", typeof(decimal));
            righe.Columns.Add("Nome", typeof(string));
            righe.Columns.Add("DescrizionePrimaria", typeof(string));
            righe.Columns.Add("DescrizioneSecondaria", typeof(string));
            righe.Columns.Add("QuantitaUM", typeof(decimal));
            righe.Columns.Add("PrezzoUnitarioNoUM", typeof(decimal));
            righe.Columns.Add("UDMPrimaria.Nome", typeof(string));
            righe.Columns.Add("Matricola", typeof(string));
            righe.Columns.Add("ListaVarianti", typeof(string));
            foreach (object[] articolo in articoli)
            {
                // Each item must be given as a name, a boxed int quantity and a boxed decimal
                // price, or the casts throw. For example, {"Shampoo", 2, 5m} gives a line total of
                // 10.
                decimal totaleRiga = (int)articolo[1] * (decimal)articolo[2];
                totale += totaleRiga;
                // Every line goes to department 1 at 22% VAT with unit "pz". The null entries
                // leave QuantitaUM, PrezzoUnitarioNoUM and ListaVarianti without a value.
                righe.Rows.Add(articolo[0], articolo[1], articolo[2], totaleRiga, 1, 22m, "Articolo", false, 0m, articolo[0], articolo[0], string.Empty, null, null, "pz", string.Empty, null);
            }
            // The 15 values fill the twelve decimal columns, then UsaModelloDocumento, IsReso and
            // IdScontrinoParlante. Columns left out keep their defaults, such as an empty Nota.
            // ricevuto counts both as received and as cash. TotaleDaPagare is the sum of the lines
            // minus the discount.
            testata.Rows.Add(ricevuto, 0m, 0m, ricevuto, 0m, 0m, 0m, sconto, 0m, 0m, totale, totale - sconto, false, false, string.Empty);
            return new ValoreStampa(impostazioni, ComandoFiscale.StampaDocumentoFiscale, null)
            {
                Testata = new TableFacade(testata) { TitoloStampa = "Testata" },
                Detail = new ArrayList { new TableFacade(righe) { TitoloStampa = "Articoli" } },
                StringaValuta = "EUR"
            };
        }

        [Fact]
        public void ScontrinoFiscaleEpsonDalleTabelle()
        {
            using (Dispositivi.StampanteEpson dispositivo = new Dispositivi.StampanteEpson())
            {
                // 19,55 con uno sconto di 1,55 pagato al netto: lo scontrino si chiude
                Manager().Stampa(Conto(Epson(dispositivo), 18m, 1.55m, new object[] { "Shampoo", 2, 5m }, new object[] { "Balsamo", 1, 9.55m }));
                Assert.Equal(1, dispositivo.NumeroScontrino);
                // The checks look for the discount 1.55 and the 18.00 received written as cents
                // padded to nine digits, 000000155 and 000001800.
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("1080") && c.Contains("0002000000000500"));
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("1083") && c.Contains("000000155"));
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("1084") && c.Contains("000001800"));
            }
        }

        [Fact]
        public void ResoEFatturaSullaStampanteFiscale()
        {
            using (Dispositivi.StampanteEpson dispositivo = new Dispositivi.StampanteEpson())
            {
                ValoreStampa reso = Conto(Epson(dispositivo), 10m, 0m, new object[] { "Shampoo", 1, 10m });
                // Marking the Testata row as a return after Conto has built it is enough to change
                // the commands sent.
                reso.Testata.Tabella.Rows[0]["IsReso"] = true;
                Manager().Stampa(reso);
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("1081"));

                ValoreStampa fattura = Conto(Epson(dispositivo), 10m, 0m, new object[] { "Shampoo", 1, 10m });
                DataTable testata = fattura.Testata.Tabella;
                // Columns added after the row exists give that row their default value. The string
                // columns default to empty, and the bool and decimal ones are set by hand below.
                foreach (string campo in new[] { "RagioneSociale", "Indirizzo", "Cap", "Citta", "Provincia", "PartitaIva", "CodiceFiscale", "CodiceTessera" })
                    testata.Columns.Add("Cliente.Anagrafica." + campo, typeof(string)).DefaultValue = string.Empty;
                testata.Columns.Add("Cliente.IsClienteAnonimo", typeof(bool));
                testata.Columns.Add("ServizioEuro", typeof(decimal));
                testata.Rows[0]["Cliente.Anagrafica.RagioneSociale"] = "Rossi Srl";
                testata.Rows[0]["Cliente.Anagrafica.PartitaIva"] = "01234567897";
                testata.Rows[0]["Cliente.IsClienteAnonimo"] = false;
                testata.Rows[0]["ServizioEuro"] = 0m;
                fattura.TipoDocFiscale = TipoDocumentoFiscale.Fattura;
                // For an invoice, the lines in StringaDaStampare are sent to the printer, and the
                // check finds "Fattura 7" among the commands.
                fattura.StringaDaStampare = new[] { "Fattura 7", "", "Shampoo 10,00" };
                Manager().Stampa(fattura);
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("1095"));
                Assert.Contains(dispositivo.Comandi, c => c.Contains("Fattura 7"));
            }
        }

        [Fact]
        public void ScontrinoFiscaleCustomInEthernet()
        {
            using (Dispositivi.StampanteCustom dispositivo = new Dispositivi.StampanteCustom())
            {
                ImpostazioniStampante impostazioni = Ethernet("Custom", ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom, dispositivo.Porta);
                // rotolo da 48 colonne: la riga aggiuntiva resta nei 32 caratteri del comando
                impostazioni.NumeroColonne = 48;
                impostazioni.IsStampaRigaAggiuntivaScontrino = true;
                impostazioni.FormatoRigaAggiuntivaScontrino = FormatoDescrizioneRigaScontrino.Descrizione;
                Manager().Stampa(Conto(impostazioni, 18m, 1.55m, new object[] { "Shampoo", 1, 19.55m }));
                Assert.Equal(1, dispositivo.NumeroScontrino);
                // The description in this command is padded with spaces to exactly 32 characters.
                Assert.Contains("3002132" + "Shampoo".PadRight(32), dispositivo.Comandi);
                // Amounts end the commands as cents padded to nine digits: 19.55 becomes
                // 000001955, 1.55 becomes 000000155 and 18.00 becomes 000001800.
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("3101") && c.EndsWith("000001955"));
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("3001") && c.EndsWith("000000155"));
                Assert.Contains(dispositivo.Comandi, c => c.StartsWith("3004") && c.EndsWith("000001800"));
            }
        }

        [Fact]
        public void ConnessioneChiusaDallaStampanteDaErrore()
        {
            // la stampante legge il primo comando e chiude la connessione senza rispondere
            TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            listener.BeginAcceptTcpClient(r =>
            {
                // The callback reads bytes until it gets the value 3, then disposes the client,
                // which closes the connection without any reply.
                using (TcpClient client = listener.EndAcceptTcpClient(r))
                    while (client.GetStream().ReadByte() != 3)
                    {
                    }
            }, null);
            ImpostazioniStampante impostazioni = Ethernet("Epson", ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90, ((IPEndPoint)listener.LocalEndpoint).Port);
            // Stampa runs on a separate task so the test can wait with a time limit instead of
            // hanging.
            Task stampa = Task.Run(() => Manager().Stampa(Conto(impostazioni, 10m, 0m, new object[] { "Shampoo", 1, 10m })));
            // The task must finish within 30 seconds, and a non-null Exception means Stampa failed
            // instead of completing.
            Assert.True(((IAsyncResult)stampa).AsyncWaitHandle.WaitOne(TimeSpan.FromSeconds(30)));
            Assert.NotNull(stampa.Exception);
            listener.Stop();
        }

        [Fact]
        public void StatoDellaStampanteFiscaleRiportatoComeErrore()
        {
            using (Dispositivi.StampanteEpson dispositivo = new Dispositivi.StampanteEpson { CartaInEsaurimento = true })
            {
                // The device status is reported in the exception message. The check runs before
                // any command starting with 1080 is sent.
                Exception errore = Assert.ThrowsAny<Exception>(() => Manager().Stampa(Conto(Epson(dispositivo), 10m, 0m, new object[] { "Shampoo", 1, 10m })));
                Assert.Contains("Stato della stampante: CartaInEsaurimento", errore.Message);
                Assert.DoesNotContain(dispositivo.Comandi, c => c.StartsWith("1080"));
            }
        }

        [Fact]
        public void ChiusuraGiornalieraSullaStampanteFiscale()
        {
            using (Dispositivi.StampanteEpson dispositivo = new Dispositivi.StampanteEpson())
            {
                Manager().Stampa(new ValoreStampa(Epson(dispositivo), ComandoFiscale.ChiusuraGiornaliera, null));
                Assert.Contains("300101", dispositivo.Comandi);
            }
        }

        [Fact]
        public void ScontrinoNonFiscaleAllaStampanteTestuale()
        {
            // A GUID in "N" form makes the printer name, and so its .prn file, unique to this run.
            string nome = "Cassa-" + Guid.NewGuid().ToString("N");
            ImpostazioniStampante impostazioni = new ImpostazioniStampante(nome, ImpostazioniStampante.TipoStampante.Testuale);
            Manager().Stampa(new ValoreStampa(impostazioni, ComandoFiscale.StampaDocumentoFiscale, null) { StringaDaStampare = new[] { "Grazie", "Arrivederci" } });
            // The text printer's output is read from a .prn file named after the printer in
            // RawPrinterHelper.Cartella.
            string file = Path.Combine(garbeTo.RawPrinterHelper.Cartella, nome + ".prn");
            Assert.Contains("Grazie", File.ReadAllText(file));
            Assert.Contains("Arrivederci", File.ReadAllText(file));
        }

        [Fact]
        public void MessaggioSulDisplayOpos()
        {
            LineDisplay display = new LineDisplay();
            // The display is registered under the same name as the printer settings, which is how
            // the print finds it.
            PosExplorer.Dispositivi["Display cassa"] = display;
            ImpostazioniStampante impostazioni = new ImpostazioniStampante("Display cassa", ImpostazioniStampante.TipoStampanteFiscale.DisplayOPOS, (string)null);
            Manager().Stampa(new ValoreStampa(impostazioni, ComandoFiscale.VisualizzaMessaggioDisplay, null) { StringaDaStampare = new[] { "Totale 12,50" } });
            Assert.Equal("Totale 12,50", display.TestoVisualizzato);
            // The test expects the display to be released rather than left claimed once Stampa
            // returns.
            Assert.False(display.Claimed);
        }
    }
}
