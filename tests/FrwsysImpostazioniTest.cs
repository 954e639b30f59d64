/*
 * Tests frwsys: settings read from the shipped parameters file, including protected credentials
 * and errors for bad files, the DataSet pool, live configuration from PreDesk.xml, rounding,
 * discount parsing, XSD validation and the update agent's web service. The collection definition
 * places every class that edits or reads the process-wide configuration in one collection that
 * does not run in parallel. ConFile rewrites the shipped file for a single check and always
 * restores and reloads it, so other tests see the original values.
 */
using System;
using System.Data;
using System.Globalization;
using System.IO;
using System.ServiceModel;
using System.Threading;
using frwsys;
using frwsys.AgentSrv;
using frwsys.Predesk;
using TraduttoreXmlSql;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Le prove che leggono il file di configurazione dell'applicazione (unico per processo).
    /// </summary>
    [CollectionDefinition("Impostazioni", DisableParallelization = true)]
    public class CollezioneImpostazioni { }

    [Collection("Impostazioni")]
    public class FrwsysImpostazioniTest
    {
        /// <summary>
        /// The same shipped file that RemotingTest copies and that ConFile edits in place.
        /// </summary>
        private static readonly string FileConfigurazione = LettoreFileConfigurazione.PathFile;

        /// <summary>Legge il file spedito con frwsys, eventualmente modificato, e lo ripristina.</summary>
        private static void ConFile(Func<string, string> modifica, Action prova)
        {
            string originale = File.ReadAllText(FileConfigurazione);
            try
            {
                File.WriteAllText(FileConfigurazione, modifica(originale));
                prova();
            }
            finally
            {
                // Runs even when the check fails, so later tests in the collection read the
                // original text and settings.
                File.WriteAllText(FileConfigurazione, originale);
                ImpostazioniApplicazione.AggiornaImpostazioni();
            }
        }

        [Fact]
        public void ImpostazioniDalFileDiConfigurazione()
        {
            ImpostazioniApplicazione.AggiornaImpostazioni();
            // The expected values are those of the shipped file, such as the GTcp channel and the
            // SQLite database.
            Assert.Equal(TipoHost.Debug, ImpostazioniApplicazione.HostAttivo);
            Assert.Equal(TipoCanale.GTcp, ImpostazioniApplicazione.CanaleRemoto.tipo);
            Assert.Equal(7600, ImpostazioniApplicazione.CanaleRemoto.porta);
            Assert.Equal(LivelloCriptazione.Disabilitata, ImpostazioniApplicazione.CanaleRemoto.criptazioneIntranet);
            Assert.Equal(Lingua.ITALIANO, ImpostazioniApplicazione.LinguaDefault);
            Assert.Equal(".", ImpostazioniApplicazione.CartellaBin);
            Assert.Equal("Gestionale.db", ((InfoConnessioneSQLite)ImpostazioniApplicazione.DBAttivo).NomeFile);
            Assert.Equal("true", ImpostazioniApplicazione.OpzioniApplicazione["AbilitaDatasetPool"]);
            Assert.Null(ImpostazioniApplicazione.WebProxy);
        }

        [Fact]
        public void CredenzialiProtetteDiProxyEDatabase()
        {
            // User and password are joined with the library's separator and encrypted, and the
            // password must not appear in clear text.
            string permessi = frwsys.Utility.CryInfo.Cripta("utente" + frwsys.Utility.SeparatoreCryInfo + "segreta");
            Assert.DoesNotContain("segreta", permessi);
            // Adds a SQL Server connection and a proxy that carry the encrypted credentials, then
            // makes the SQL connection active. Each replacement depends on the exact text of the
            // shipped file.
            ConFile(f => f.Replace("<ConnessioneDB nome=\"locale\">",
                    "<ConnessioneDB nome=\"locale\"><SqlServer server=\"srv\" database=\"db\" commandTimeout=\"30\" connectionTimeout=\"15\" /></ConnessioneDB><ConnessioneDB nome=\"sql\" permessi=\"" + permessi + "\">")
                    .Replace("</Installazione>", "</Installazione><Proxy indirizzo=\"proxy\" porta=\"8080\" permessi=\"" + permessi + "\" />")
                    .Replace("<DBAttivo nome=\"locale\" />", "<DBAttivo nome=\"sql\" />")
                    .Replace("<SQLite nomeFile=\"Gestionale.db\" />", "<SqlServer server=\"srv\" database=\"db\" commandTimeout=\"30\" connectionTimeout=\"15\" />"),
                () =>
                {
                    // Reloads inside the callback so that the rewritten file is the one read.
                    ImpostazioniApplicazione.AggiornaImpostazioni();
                    Assert.Equal("utente", ImpostazioniApplicazione.WebProxy.Utente);
                    Assert.Equal("segreta", ImpostazioniApplicazione.WebProxy.Password);
                    InfoConnessioneSQLServer sql = (InfoConnessioneSQLServer)ImpostazioniApplicazione.DBAttivo;
                    Assert.Equal("srv", sql.Server);
                    Assert.Equal("segreta", sql.Password);
                });
        }

        [Fact]
        public void FileMancanteOErratoSegnalato()
        {
            // Lower-case debug is rejected, and the message names the XPath of the bad node.
            ConFile(f => f.Replace("<Host tipo=\"Debug\" />", "<Host tipo=\"debug\" />"),
                () => Assert.Contains("/ParametriConfigurazione/Installazione/Host", Assert.Throws<ErroreFileConfigurazione>(() => ImpostazioniApplicazione.AggiornaImpostazioni()).Message));
            ConFile(f => f.Replace("tipo=\"gtcp\"", "tipo=\"udp\""),
                () => Assert.Equal("Tipo canale remoto udp non previsto", Assert.Throws<ErroreFileConfigurazione>(() => ImpostazioniApplicazione.AggiornaImpostazioni()).Message));
            ConFile(f => f.Replace("<DBAttivo nome=\"locale\" />", "<DBAttivo nome=\"altro\" />"),
                () => Assert.Throws<ErroreFileConfigurazione>(() => ImpostazioniApplicazione.AggiornaImpostazioni()));
            // Keeping only the first 100 characters leaves malformed XML, which is reported with
            // the same error type.
            ConFile(f => f.Substring(0, 100), () => Assert.Throws<ErroreFileConfigurazione>(() => ImpostazioniApplicazione.AggiornaImpostazioni()));
            ConFile(f => f, () =>
            {
                // Deleted inside ConFile so that its finally writes the file back.
                File.Delete(FileConfigurazione);
                Assert.Contains("non esiste", Assert.Throws<ErroreFileConfigurazione>(() => ImpostazioniApplicazione.AggiornaImpostazioni()).Message);
            });
        }

        [Fact]
        public void DataSetPoolRestituisceIDataSetConLeColonneRegistrate()
        {
            ImpostazioniApplicazione.AggiornaImpostazioni();
            DataSet registrato = new DataSet();
            DataTable tabella = registrato.Tables.Add("Clienti");
            tabella.Columns.Add("OID", typeof(long));
            tabella.Columns.Add("Nome");
            // Registers the column layout under a key; the pool is expected to reset later data
            // sets to these columns.
            DataSetPool.SetColonneDataSet("App.Clienti", registrato);

            DataSet usato = registrato.Copy();
            usato.Tables[0].Columns.Add("Calcolata");
            usato.Tables[0].DefaultView.Sort = "Calcolata";
            usato.Tables[0].Rows.Add(1L, "Rossi", "x");
            // Hands back a data set that has a row, an extra column and a sort on that column.
            DataSetPool.SetDataSet("App.Clienti", usato);

            DataSet restituito = DataSetPool.GetDataSet("App.Clienti");
            Assert.Same(usato, restituito);
            Assert.Equal(0, restituito.Tables[0].Rows.Count);
            Assert.Equal(new[] { "OID", "Nome" }, new[] { restituito.Tables[0].Columns[0].ColumnName, restituito.Tables[0].Columns[1].ColumnName });
            Assert.Equal(2, restituito.Tables[0].Columns.Count);
            // The pool returns the same instance emptied and cut back to the registered columns,
            // and it hands it out only once.
            Assert.Null(DataSetPool.GetDataSet("App.Clienti"));
        }

        [Fact]
        public void ConfigurazioneLiveDaPreDesk()
        {
            // come la legge ConfigurazioneLive: cartella dell'applicazione + nome del file
            string preDesk = AppDomain.CurrentDomain.BaseDirectory + "PreDesk.xml";
            // The file's presence alone is expected to make IsLive true, with values read from the
            // PreDesk and CodiceContratto attributes.
            File.WriteAllText(preDesk, "<Configurazione><PreDesk server=\"srvlive\" database=\"predesk\" user=\"sa\" password=\"pw\" /><CodiceContratto path=\"lic.dat\" serverLDAP=\"ldap\" /></Configurazione>");
            try
            {
                Assert.True(ConfigurazioneLive.IsLive);
                ConfigurazioneLive live = ConfigurazioneLive.Istanza;
                Assert.Equal("srvlive", live.PreDesk.Server);
                Assert.Equal("predesk", live.PreDesk.DataBase);
                Assert.Equal("lic.dat", live.CodiceContratto.Path);
                Assert.Equal("ldap", live.CodiceContratto.ServerLDAP);
            }
            finally
            {
                File.Delete(preDesk);
            }
            // Checked after deletion: IsLive is expected to follow the file's presence rather than
            // a value cached earlier.
            Assert.False(ConfigurazioneLive.IsLive);
        }
    }

    public class FrwsysRegoleTest
    {
        [Fact]
        public void Arrotondamenti_ScontiEValidazione()
        {
            // 2.345 rounds to 2.34 with ArrotondamentoMatematico and to 2.35 with
            // ArrotondamentoMedioEccesso, which gives -2.35 for negatives. ArrotondamentoSuperiore
            // rounds toward plus infinity, so -2.341 gives -2.34.
            Assert.Equal(2.34m, Arrotondamenti.ArrotondamentoMatematico(2.345m, 2));
            Assert.Equal(2.35m, Arrotondamenti.ArrotondamentoMedioEccesso(2.345m, 2));
            Assert.Equal(-2.35m, Arrotondamenti.ArrotondamentoMedioEccesso(-2.345m, 2));
            Assert.Equal(2.35m, Arrotondamenti.ArrotondamentoSuperiore(2.341m, 2));
            Assert.Equal(-2.34m, Arrotondamenti.ArrotondamentoSuperiore(-2.341m, 2));
            Assert.Equal(2.34m, Arrotondamenti.ArrotondamentoInferiore(2.349m, 2));
        }

        [Fact]
        public void TipoSconto_PercentualiConcatenatiEVirgola()
        {
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            // In Italian culture the comma is the decimal separator, so 12,5 reads as 12.5, while
            // CheckTipoFromValore returns null for 12.5.
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            try
            {
                Assert.Equal(TipoSconto.TipoValoreSconto.Percentuale, TipoSconto.GetTipoFromValore("10%"));
                Assert.Equal(10m, TipoSconto.GetPercentuale("10%"));
                Assert.Equal(TipoSconto.TipoValoreSconto.NumeriConcatenati, TipoSconto.GetTipoFromValore("1000+100"));
                Assert.Equal(new[] { 1000m, 100m }, TipoSconto.GetNumeriConcatenati("1000+100"));
                Assert.Equal(12.5m, TipoSconto.GetNumeroPositivo("12,5"));
                Assert.Equal(TipoSconto.TipoValoreSconto.NumeroNegativo, TipoSconto.GetTipoFromValore("-5"));
                Assert.Null(TipoSconto.CheckTipoFromValore("12.5"));
                // Text that fits no pattern falls back to NumeroPositivo in GetTipoFromValore.
                Assert.Equal(TipoSconto.TipoValoreSconto.NumeroPositivo, TipoSconto.GetTipoFromValore("abc"));
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        [Fact]
        public void ValidatoreXsd()
        {
            string schema = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Dati", "Ordine.xsd");
            // IsValido(schema) checks the XML given to the constructor, and the two-argument form
            // checks other XML. Valida throws ErroreValidazione instead of returning false.
            Validatore validatore = new Validatore("<Ordine><Riga quantita=\"2\" /></Ordine>");
            Assert.True(validatore.IsValido(schema));
            Assert.False(validatore.IsValido("<Ordine><Riga quantita=\"due\" /></Ordine>", schema));
            Assert.Throws<ErroreValidazione>(() => validatore.Valida("<Ordine />", schema));
        }

        [Fact]
        public void AgenteRiportaAvanzamento()
        {
            // The agent listens on a free port and is disposed at the end. InCorso is what the web
            // call is expected to report.
            using (AgenteAggiornamento.Agente agente = new AgenteAggiornamento.Agente(Porte.Libera()))
            {
                agente.InCorso = new UpdateInfo { Nome = "Hotfix 12", Stato = UpdateInfo.EnumStato.DownloadServer, Tentativi = 1 };
                // A WCF client over basic HTTP to the agent's address, closed before the agent is
                // disposed.
                AgentServiceWebClient client = new AgentServiceWebClient(new BasicHttpBinding(), new EndpointAddress(agente.Indirizzo));
                UpdateInfo avanzamento = client.CheckAvanzamentoWeb();
                Assert.Equal("Hotfix 12", avanzamento.Nome);
                Assert.Equal(UpdateInfo.EnumStato.DownloadServer, avanzamento.Stato);
                client.Close();
            }
        }
    }
}
