/*
 * Tests that send printer output to files instead of devices. The first test checks the XML
 * receipt file. The second checks the generic fiscal printer's command file, using a background
 * thread that plays the printer and writes an outcome file. The third checks static layout
 * helpers, and the last checks report rendering to PDF and HTML. Tests that write files take their
 * folder from Cartelle.Nuova, and the two PrinterManager tests read data from the application base
 * directory.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Threading;
using System.Xml;
using ComFacadeGUI.FacadeComune;
using frwsys;
using garbeTo;
using Xunit;

namespace Tests
{
    /// <summary>
    /// xUnit does not run test classes in the same named collection in parallel with each other.
    /// </summary>
    [Collection("Stampanti")]
    public class StampeFileTest
    {
        /// <summary>
        /// The same output path is used for both prints, and the file is reloaded after each one.
        /// The assertions expect it to hold only the latest print's content.
        /// </summary>
        [Fact]
        public void FiscaleSuFile_ComandoEScontrinoNonFiscaleInXml()
        {
            string cartella = Cartelle.Nuova();
            string uscita = Path.Combine(cartella, "scontrino.xml");
            ImpostazioniStampante impostazioni = new ImpostazioniStampante("File", uscita, null, null);
            PrinterManager manager = new PrinterManager(AppDomain.CurrentDomain.BaseDirectory, false, Lingua.ITALIANO);

            // A closing command with no data set is expected to produce only a ComandoFiscale node
            // and no ScontrinoFiscale.
            manager.Stampa(new ValoreStampa(impostazioni, ComandoFiscale.ChiusuraGiornaliera, null));
            XmlDocument comando = new XmlDocument();
            comando.Load(uscita);
            Assert.NotNull(comando.SelectSingleNode("/DatiScontrino/ComandoFiscale/ChiusuraGiornaliera"));
            Assert.Null(comando.SelectSingleNode("/DatiScontrino/ScontrinoFiscale"));

            // With no data set, the strings in StringaDaStampare are expected to become one
            // RigaNonFiscale each, in order, with the text in the Descrizione attribute.
            manager.Stampa(new ValoreStampa(impostazioni, ComandoFiscale.StampaDocumentoFiscale, null) { StringaDaStampare = new[] { "Riga uno", "Riga due" } });
            XmlDocument nonFiscale = new XmlDocument();
            nonFiscale.Load(uscita);
            XmlNodeList righe = nonFiscale.SelectNodes("/DatiScontrino/ScontrinoNonFiscale/RigaNonFiscale");
            Assert.Equal(2, righe.Count);
            Assert.Equal("Riga due", righe[1].Attributes["Descrizione"].Value);
        }

        /// <summary>
        /// The printer is driven directly rather than through PrinterManager. The test expects
        /// FineStampa to wait for the outcome file and turn its text into an exception.
        /// </summary>
        [Fact]
        public void FiscaleGenerica_ScriveIlFileComandiELeggeLEsito()
        {
            string cartella = Cartelle.Nuova();
            string comandi = Path.Combine(cartella, "comandi.txt");
            string esito = Path.Combine(cartella, "esito.txt");
            string protocollo = File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dati", "ProtocolloFiscaleGenerica.xml"));
            // ModalitaFileEsito.Errore is the mode under test here, in which any text found in the
            // outcome file is reported as a failure.
            StampanteFiscaleGenerica stampante = new StampanteFiscaleGenerica(EnumLingua.ITALIANO, comandi, null, protocollo, false)
            {
                PathFileEsito = esito,
                FileEsito = StampanteFiscaleGenerica.ModalitaFileEsito.Errore,
                TimeoutCheckFileEsito = 5000
            };
            // il programma della stampante: legge i comandi e scrive l'esito
            Thread programma = new Thread(() =>
            {
                // Polls up to 100 times at 50 ms each, about 5 seconds, for the command file to
                // appear before answering.
                for (int i = 0; i < 100 && !File.Exists(comandi); i++)
                    Thread.Sleep(50);
                // The short pause lets the printer side keep writing the command file before the
                // outcome appears.
                Thread.Sleep(100);
                File.WriteAllText(esito, "carta esaurita");
            });
            programma.Start();
            Assert.True(stampante.InizioComunicazione());
            stampante.InizioStampa();
            stampante.StampaRigaArticolo("Shampoo", 1, 2.5m, 2, 5m, 22m);
            stampante.StampaRigaReparto(3, 4m, 1, 4m, 22m);
            stampante.StampaModificatoreRiga(Enumerazioni.Modificatori.ScontoPercentualeRiga, 3, 10m, "Sconto", 22m, "");
            stampante.StampaPagamento(5m, Enumerazioni.TipoPagamento.Contanti, "");
            // The exception message is expected to be a fixed prefix followed by the raw outcome
            // file text.
            Exception errore = Assert.Throws<Exception>(() => stampante.FineStampa());
            // Joining first means the simulated printer has finished before the files are
            // inspected.
            programma.Join();
            Assert.Equal("Errore nella stampa dello scontrino: carta esaurita", errore.Message);
            string scritto = File.ReadAllText(comandi);
            Assert.StartsWith("INIZIO", scritto);
            // Amounts appear scaled by 100 in the command text. For example, 2.5m becomes 250, 4m
            // becomes 400, and the 10m discount becomes 1000.
            Assert.Contains("\"Shampoo\"2*250H1R", scritto);
            Assert.Contains("1*400H3R", scritto);
            Assert.Contains("1000*1M", scritto);
            Assert.Contains("H1T", scritto);
        }

        [Fact]
        public void RegoleStatiche_ColonneStampeNonFiscaliERigheFisse()
        {
            // Only the type and name are given here, and the rules below are expected to come from
            // that type alone.
            ImpostazioniStampante epson = new ImpostazioniStampante("Epson", ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90, (string)null);
            Assert.Equal(40, PrinterManager.GetNumeroColonneFiscali(epson, AppDomain.CurrentDomain.BaseDirectory, Lingua.ITALIANO));
            Assert.True(PrinterManager.IsStampeNonFiscaliAbilitate(epson, AppDomain.CurrentDomain.BaseDirectory, Lingua.ITALIANO));

            string[] barcode;
            // Placeholders are filled from the dictionary. A line starting with TagRigaBarcode is
            // left out of the printed lines, and its filled value is returned through barcode
            // instead.
            string[] righe = PrinterManager.GetRigheFisse("Conto {NumeroProgressivo}\r\n" + PrinterManager.TagRigaBarcode + "{NumeroProgressivoBarcode}\r\nGrazie",
                false, new Dictionary<PrinterManager.TipoCampoRigaCortesia, string>
                {
                    { PrinterManager.TipoCampoRigaCortesia.NumeroProgressivo, "42" },
                    { PrinterManager.TipoCampoRigaCortesia.NumeroProgressivoBarcode, "0042" }
                }, out barcode);
            Assert.Equal(new[] { "Conto 42", "Grazie" }, righe);
            Assert.Equal(new[] { "0042" }, barcode);
            // With the flag set to true and an empty value for the line's field, that whole line
            // is expected to be dropped.
            Assert.Equal(new[] { "Grazie" }, PrinterManager.GetRigheFisse("Conto {NumeroProgressivo}\r\nGrazie", true,
                new Dictionary<PrinterManager.TipoCampoRigaCortesia, string> { { PrinterManager.TipoCampoRigaCortesia.NumeroProgressivo, "" } }, out barcode));

            // Builds a one-article bill through the helper in PrinterManagerTest and takes the
            // DataTable behind its first detail section.
            DataTable articoli = PrinterManagerTest.Conto(epson, 10m, 0m, new object[] { "Shampoo", 3, 2.5m }).Detail[0] is TableFacade tf ? tf.Tabella : null;
            DataRow riga = articoli.Rows[0];
            // In Codice format the description is expected to be "Shampoo" before Nome is set and
            // "SH01" after. This shows that Nome takes precedence once it has a value.
            Assert.Equal("Shampoo", PrinterManager.GetDescrizioneVendita(riga, FormatoDescrizioneRigaScontrino.Codice, true, "EUR", Lingua.ITALIANO));
            riga["Nome"] = "SH01";
            Assert.Equal("SH01", PrinterManager.GetDescrizioneVendita(riga, FormatoDescrizioneRigaScontrino.Codice, true, "EUR", Lingua.ITALIANO));
            // The quantity-times-price format is expected to include the quantity, 3.
            Assert.Contains("3", PrinterManager.GetDescrizioneVendita(riga, FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitario, true, "EUR", Lingua.ITALIANO));
        }

        [Fact]
        public void ReportInPdfEHtml()
        {
            string cartella = Cartelle.Nuova();
            // The field text uses bracketed column names, which are filled from the matching row
            // values, giving "Shampoo x 2".
            string definizione = "<Reports><Report><Name>Conto</Name><Fields><Field><Name>Riga</Name><Text>[Descrizione] x [Quantita]</Text></Field></Fields></Report></Reports>";
            DataTable testata = new DataTable("Conto");
            testata.Columns.Add("Descrizione");
            testata.Columns.Add("Quantita", typeof(int));
            testata.Rows.Add("Shampoo", 2);
            // The email settings are filled in, but InviaEmail is false, so the test looks only at
            // the file written.
            ImpostazioniStampante impostazioni = new ImpostazioniStampante("Pdf", ImpostazioniStampante.TipoStampante.WindowsDriver)
            {
                IsStampaPDF = true,
                FullPathOutputFiscale = cartella,
                EmailNomeFileAllegato = "conto",
                InviaEmail = false,
                EmailMittente = "cassa@negozio.example",
                EmailDestinatario = "cliente@posta.example",
                EmailOggetto = "Il suo conto",
                EmailServerSMTP = "localhost",
                EmailUsaCredenzialiPredefinite = true
            };
            DataSet dati = new DataSet();
            dati.Tables.Add(testata);
            new PrinterManager(cartella, false, Lingua.ITALIANO).Stampa(new ValoreStampa(impostazioni, ComandoFiscale.StampaDocumentoFiscale, dati) { Impostazioni = definizione });

            // The PDF is named from EmailNomeFileAllegato plus ".pdf" inside
            // FullPathOutputFiscale. It is read as text so that literal content can be searched.
            string pdf = File.ReadAllText(Path.Combine(cartella, "conto.pdf"));
            Assert.StartsWith("%PDF-", pdf);
            Assert.Contains("(Shampoo x 2) '", pdf);

            C1.C1Report.C1Report report = new C1.C1Report.C1Report();
            XmlDocument xml = new XmlDocument();
            xml.LoadXml(definizione);
            report.Load(xml, "Conto");
            // The same table is bound through ValoreStampa's helper, so the HTML output is built
            // from the same data source setup as the PDF print.
            ValoreStampa.ImpostaDataSourceOrdinato(report, testata);
            string html = Path.Combine(cartella, "conto.html");
            ReportExtensions.RenderToFile(report, html, C1.C1Report.FileFormatEnum.HTML, true);
            Assert.Contains("<p>Shampoo x 2</p>", File.ReadAllText(html));
        }
    }
}
