/*
 * Tests parts of ComFacadeGUI: how GestoreVersioni lists and zips client files, remoting
 * publication of BrokerFacade and GestoreVersioni between two AppDomains, building, cloning,
 * merging and optimizing the RispostaInterfaccia object tree, and the planning and lookup value
 * types. The classes that touch ImpostazioniApplicazione belong to the Impostazioni collection, so
 * they never run in parallel with the configuration tests, and they reload settings when they
 * finish. Interno reaches internal members of ComFacadeGUI through reflection.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Data;
using System.IO;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters.Binary;
using ComFacadeGUI.FacadeComune;
using ComFacadeGUI.FacadeComune.Protocollo;
using ComFacadeGUI.FacadeComune.StruttureComuni;
using ComFacadeGUI.Starter;
using frwsys;
using ICSharpCode.SharpZipLib.Zip;
using Xunit;

namespace Tests
{
    [Collection("Impostazioni")]
    public class GestoreVersioniTest
    {
        /// <summary>Installazione del server: Client (con sub) e ClientStart (con lingua).</summary>
        internal static string CreaInstallazione()
        {
            string cartella = Cartelle.Nuova();
            // Files copied from the xUnit assembly carry a version the test can read again through
            // typeof(Assert).
            string conVersione = typeof(Assert).Assembly.Location;
            Directory.CreateDirectory(Path.Combine(cartella, "Client", "sub"));
            Directory.CreateDirectory(Path.Combine(cartella, "ClientStart", "lingua"));
            File.Copy(conVersione, Path.Combine(cartella, "Client", "Applicazione.exe"));
            // A text file with no assembly version, which the listing is expected to report with a
            // null version.
            File.WriteAllText(Path.Combine(cartella, "Client", "dati.txt"), "dati");
            File.Copy(conVersione, Path.Combine(cartella, "Client", "sub", "b.dll"));
            File.Copy(conVersione, Path.Combine(cartella, "ClientStart", "Start.exe"));
            File.Copy(conVersione, Path.Combine(cartella, "ClientStart", "lingua", "x.dll"));
            // Lies outside both Client and ClientStart and is used to check that a relative path
            // cannot reach it.
            File.WriteAllText(Path.Combine(cartella, "fuori.txt"), "segreto");
            return cartella;
        }

        /// <summary>
        /// Unzips into a map from entry name to text. Zip entry names use forward slashes, so
        /// subfolder keys look like sub/b.dll.
        /// </summary>
        internal static Dictionary<string, string> Scompatta(byte[] zip)
        {
            Dictionary<string, string> voci = new Dictionary<string, string>();
            using (ZipInputStream input = new ZipInputStream(new MemoryStream(zip)))
            {
                ZipEntry voce;
                while ((voce = input.GetNextEntry()) != null)
                    voci[voce.Name] = new StreamReader(input).ReadToEnd();
            }
            return voci;
        }

        [Fact]
        public void VersioniEFileDelClientEDelloStart()
        {
            // Reloads settings first so that an installation folder left by an earlier test does
            // not carry over.
            ImpostazioniApplicazione.AggiornaImpostazioni();
            string cartella = CreaInstallazione();
            ImpostazioniApplicazione.CartellaInstallazione = cartella;
            try
            {
                GestoreVersioni gestore = new GestoreVersioni();
                Hashtable client = gestore.GetVersioniClient(null);
                // Three entries are expected: the exe, the text file and the DLL in sub.
                // ClientStart files are listed separately.
                Assert.Equal(3, client.Count);
                // The version string is parsed again and only the major part is compared.
                Assert.Equal(new Version(typeof(Assert).Assembly.GetName().Version.ToString()).Major, ((Version)client["Applicazione.exe"]).Major);
                Assert.Null(client["dati.txt"]);
                // Files in subfolders are keyed by a platform path relative to Client, unlike the
                // zip names further down.
                Assert.True(client.ContainsKey(Path.Combine("sub", "b.dll")));
                Hashtable start = gestore.GetVersioniClientStart(null);
                Assert.True(start.ContainsKey("Start.exe") && start.ContainsKey(Path.Combine("lingua", "x.dll")));

                // GetAssemblyClient expects an encrypted login, so the text is encrypted with the
                // same manager's public key.
                byte[] login = UtilityStarter.CriptaMessaggio(gestore.GetChiavePubblica(), "utente1%&6ym!-password");
                // Requested names use forward slashes, matching the keys of the returned zip.
                Dictionary<string, string> voci = Scompatta(gestore.GetAssemblyClient(login, new ArrayList { "dati.txt", "sub/b.dll" }));
                Assert.Equal("dati", voci["dati.txt"]);
                Assert.True(voci.ContainsKey("sub/b.dll"));
                // i file dello Start sono spediti con i nomi con cui sono elencati, sottocartelle comprese
                Assert.Equal(new HashSet<string> { "Start.exe", "lingua/x.dll" }, new HashSet<string>(Scompatta(gestore.GetAssemblyClientStart(login)).Keys));
                // After the downloads, the settings are expected to hold the version of the
                // delivered files as the enabled client version.
                Assert.Equal(typeof(Assert).Assembly.GetName().Version, ImpostazioniApplicazione.VersioneClientAbilitato);

                // A relative path that climbs out of Client is reported as a file not present, and
                // an unknown name throws as well.
                Exception fuori = Assert.Throws<Exception>(() => gestore.GetAssemblyClient(login, new ArrayList { "../fuori.txt" }));
                Assert.Contains("file non presente", fuori.Message);
                Assert.Throws<Exception>(() => gestore.GetAssemblyClient(login, new ArrayList { "manca.dll" }));
            }
            finally
            {
                // Reloads settings from the file so that the installation folder set here does not
                // leak into later tests.
                ImpostazioniApplicazione.AggiornaImpostazioni();
            }
        }
    }

    /// <summary>Server e client in domini applicativi a parte: il server con il suo file di configurazione.</summary>
    public class DominioRemoting : MarshalByRefObject
    {
        public void AvviaServer()
        {
            // Runs in the server domain, whose ConfigurationFile points to the parameters the test
            // wrote, so the channel is set up from that file.
            UtilityComFacGui.ConfiguraCanaleServer();
        }

        /// <summary>Il client raggiunge BrokerFacade (canale tipo) e GestoreVersioni (tcp, porta + 1).</summary>
        public string[] Client(int porta, string tipo)
        {
            UtilityComFacGui.ConfiguraCanaleClient(string.Format("{0}://127.0.0.1:{1}/BrokerFacade", tipo, porta), false);
            BrokerFacade broker = new BrokerFacade();
            // This is the first remote call; the cast checks that the key arrives as
            // RSAParameters.
            System.Security.Cryptography.RSAParameters chiave = (System.Security.Cryptography.RSAParameters)broker.GetChiavePubblica();
            // Registering a second channel under the same name fails, so a plain tcp client
            // channel is added only if none is registered yet.
            if (ChannelServices.GetChannel("tcp") == null)
                ChannelServices.RegisterChannel(new TcpChannel(), false);
            IGestoreVersioni gestore = (IGestoreVersioni)Activator.GetObject(typeof(IGestoreVersioni), string.Format("tcp://127.0.0.1:{0}/GestoreVersioni", porta + 1));
            // Only strings are returned, so nothing but plain data crosses back to the test
            // domain.
            return new[] { System.Runtime.Remoting.RemotingServices.IsTransparentProxy(broker).ToString(), broker.Errore, Convert.ToBase64String(chiave.Modulus), gestore.GetMessaggioBenvenuto("ciao") };
        }
    }

    [Collection("Impostazioni")]
    public class RemotingTest
    {
        [Theory]
        [InlineData("gtcp")]
        [InlineData("tcp")]
        public void ServerPubblicaBrokerFacadeEGestoreVersioni(string tipo)
        {
            string cartella = Cartelle.Nuova();
            int porta = Porte.Libera();
            string parametri = Path.Combine(cartella, "ParametriConfigurazione.xml");
            // Copies the shipped parameters, rewriting port, path and channel type by their exact
            // text.
            File.WriteAllText(parametri, File.ReadAllText(LettoreFileConfigurazione.PathFile)
                .Replace("porta=\"7600\"", "porta=\"" + porta + "\"").Replace("path=\".\"", "path=\"" + cartella + "\"").Replace("tipo=\"gtcp\"", "tipo=\"" + tipo + "\""));
            string config = Path.Combine(cartella, "server.config");
            File.WriteAllText(config, "<configuration><appSettings><add key=\"PathFileConfigurazione\" value=\"" + parametri + "\" /></appSettings></configuration>");
            // Each domain keeps its own remoting channels, so server and client can both register
            // inside one process.
            AppDomain server = AppDomain.CreateDomain("server", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory, ConfigurationFile = config });
            AppDomain client = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });
            try
            {
                Nuovo(server).AvviaServer();
                string[] risposte = Nuovo(client).Client(porta, tipo);
                // True means the broker is a transparent proxy, so the call really went through
                // the channel. An empty Errore and a non-empty modulus are expected as well.
                Assert.Equal("True", risposte[0]);
                Assert.Equal(string.Empty, risposte[1]);
                Assert.NotEmpty(risposte[2]);
                Assert.Equal("RISPOSTA MESSAGGIO BENVENUTO EXAMPLESOFT FRW", risposte[3]);
            }
            finally
            {
                AppDomain.Unload(client);
                AppDomain.Unload(server);
            }
        }

        private static DominioRemoting Nuovo(AppDomain dominio)
        {
            // DominioRemoting derives from MarshalByRefObject, so the object is created inside the
            // given domain and a proxy comes back.
            return (DominioRemoting)dominio.CreateInstanceAndUnwrap(typeof(DominioRemoting).Assembly.FullName, typeof(DominioRemoting).FullName);
        }
    }

    public class ProtocolloTest
    {
        /// <summary>
        /// Joins path segments. F1, R1, S1 and C1 name a document, a group, a tab and a control, in
        /// that nesting order.
        /// </summary>
        private const string S = Oggetto.SeparatorePath;

        /// <summary>
        /// Adds the elements in order. The tests expect any missing objects along each path to be
        /// created automatically.
        /// </summary>
        private static RispostaInterfaccia Risposta(params DatiElemento[] elementi)
        {
            RispostaInterfaccia risposta = new RispostaInterfaccia(1);
            foreach (DatiElemento elemento in elementi)
                risposta.AggiungiElemento(elemento);
            return risposta;
        }

        private static DatiElemento Campo(object proprieta, object valore)
        {
            // Always uses the same control path, so several calls set different properties of a
            // single control.
            return new DatiElemento(CategoriaFacade.Documento, "F1" + S + "R1" + S + "S1" + S + "C1", proprieta, valore);
        }

        [Fact]
        public void AlberoDaiDatiElemento_TrovaCancellaEClona()
        {
            RispostaInterfaccia risposta = Risposta(
                new DatiElemento(CategoriaFacade.Documento, "F1", ProprietaFinestraDettaglioEntita.TITOLO, "Clienti"),
                Campo(ProprietaCampo.VALORE, "Rossi"),
                new DatiElemento(CategoriaFacade.Documento, "F1" + S + "R1" + S + "S1" + S + "C1", "Click", "Cerca", ComponenteOggetto.AzioneDefault),
                new DatiElemento(CategoriaFacade.BarraStrumenti, "B1" + S + "Salva", "Testo", "Salva"));

            ComDocumento documento = (ComDocumento)risposta.FindOggetto("F1");
            // TipoRisposta is internal and read through reflection. For this mix of elements it is
            // expected to combine GuiDinamica and Dati.
            Assert.Equal(TipoRisposta.GuiDinamica | TipoRisposta.Dati, Interno.Leggi<TipoRisposta>(documento, "TipoRisposta"));
            Assert.IsType<ComRaggruppamento>(risposta.FindOggetto("F1" + S + "R1"));
            Assert.IsType<ComScheda>(risposta.FindOggetto("F1" + S + "R1" + S + "S1"));
            Assert.Equal("Rossi", risposta.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1").Proprieta[ProprietaCampo.VALORE]);
            // The toolbar category turns the path B1 / Salva into a button.
            Assert.IsType<ComBottone>(risposta.FindOggetto("B1" + S + "Salva"));

            RispostaInterfaccia profonda = risposta.Clone(true);
            RispostaInterfaccia superficiale = risposta.Clone(false);
            Assert.NotSame(documento, profonda.FindOggetto("F1"));
            Assert.Equal("Rossi", profonda.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1").Proprieta[ProprietaCampo.VALORE]);
            // A deep clone copies the whole tree, while a shallow clone copies the root objects
            // without their children.
            Assert.Empty(superficiale.FindOggetto("F1").OggettiInterni);
            // un'azione aggiunta alla copia non compare nell'originale
            ((ComControllo)profonda.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1")).Azioni["Invio"] = "Salva";
            // Changing the copy's Azioni leaves the original unchanged, which shows the deep clone
            // copies that map too.
            Assert.False(((ComControllo)risposta.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1")).Azioni.Contains("Invio"));

            risposta.CancellaOggetto("F1" + S + "R1" + S + "S1" + S + "C1");
            // After deletion, lookup throws ErroreInterno instead of returning null, and deleting
            // an unknown path throws too.
            Assert.Throws<ErroreInterno>(() => risposta.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1"));
            Assert.NotNull(profonda.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1"));
            Assert.Throws<ErroreInterno>(() => risposta.CancellaOggetto("F9"));
        }

        [Fact]
        public void DeltaUnitoAllAlberoInCache()
        {
            RispostaInterfaccia cache = Risposta(Campo(ProprietaCampo.VALORE, "Rossi"));
            RispostaInterfaccia delta = Risposta(Campo(ProprietaCampo.VALORE, "Bianchi"), Campo(ProprietaCampo.POSIZIONE, new Coordinate(1, 2)),
                new DatiElemento(CategoriaFacade.Documento, "F1" + S + "R1" + S + "S2", ProprietaScheda.TITOLO, "Altro"),
                new DatiElemento(CategoriaFacade.Documento, "F1" + S + "R2", ProprietaRaggruppamento.NOME, "R2"));

            Oggetto documento = cache.FindOggetto("F1");
            Assert.Equal(TipoRisposta.Dati, Interno.Leggi<TipoRisposta>(documento, "TipoRisposta"));
            // With false as the second argument, cached values are kept. The value stays as cached
            // while the new position, tab and group are added.
            documento.Merge(delta.FindOggetto("F1"), false, true);
            Oggetto campo = cache.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1");
            Assert.Equal("Rossi", campo.Proprieta[ProprietaCampo.VALORE]);
            Assert.Equal(new Coordinate(1, 2), campo.Proprieta[ProprietaCampo.POSIZIONE]);
            // TipoRisposta widens to include the GUI kinds the delta brings.
            Assert.Equal(TipoRisposta.Dati | TipoRisposta.GuiStatica | TipoRisposta.GuiDinamica, Interno.Leggi<TipoRisposta>(documento, "TipoRisposta"));
            // un raggruppamento nuovo entra nella finestra, una scheda nuova nel raggruppamento
            Assert.Equal("R2", cache.FindOggetto("F1" + S + "R2").Proprieta[ProprietaRaggruppamento.NOME]);
            Assert.Equal("Altro", cache.FindOggetto("F1" + S + "R1" + S + "S2").Proprieta[ProprietaScheda.TITOLO]);

            // With true, the value from the delta replaces the cached value.
            documento.Merge(delta.FindOggetto("F1"), true, true);
            Assert.Equal("Bianchi", campo.Proprieta[ProprietaCampo.VALORE]);
            // Merging an object into itself is refused.
            Assert.Throws<ErroreInternoFramework>(() => documento.Merge(documento, true, true));
        }

        [Fact]
        public void OttimizzatoreTogliGliOggettiNascosti()
        {
            RispostaInterfaccia risposta = Risposta(
                Campo(ProprietaCampo.VALORE, "Rossi"), Campo(ProprietaCampo.VISIBILE, false), Campo(ProprietaCampo.STILE, 3),
                new DatiElemento(CategoriaFacade.Documento, "F1" + S + "R1" + S + "S1" + S + "C2", ProprietaCampo.VALORE, "visibile"));
            // Of the hidden control's three properties, only VISIBILE and STILE remain, so its
            // value is dropped. The visible control keeps its value.
            Ottimizzatore.OttimizzaRisposta(risposta);
            IDictionary nascosto = risposta.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C1").Proprieta;
            Assert.Equal(2, nascosto.Count);
            Assert.Equal(false, nascosto[ProprietaCampo.VISIBILE]);
            Assert.Equal(3, nascosto[ProprietaCampo.STILE]);
            Assert.Equal("visibile", risposta.FindOggetto("F1" + S + "R1" + S + "S1" + S + "C2").Proprieta[ProprietaCampo.VALORE]);
        }
    }

    /// <summary>Membri interni di ComFacadeGUI letti per riflessione.</summary>
    static class Interno
    {
        public static T Leggi<T>(object oggetto, string proprieta)
        {
            // If the name is wrong, GetProperty returns null and the call throws a null reference
            // exception.
            return (T)oggetto.GetType().GetProperty(proprieta, System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(oggetto, null);
        }

        public static string Risorsa(string id, Lingua lingua)
        {
            // Multilingua is not public, so it is found by type name and GetRisorsa is invoked as
            // a static method.
            return (string)typeof(UtilityComFacGui).Assembly.GetType("ComFacadeGUI.Multilingua").GetMethod("GetRisorsa").Invoke(null, new object[] { id, lingua });
        }
    }

    public class ValoriTest
    {
        private static DsAppuntamentiADV.DtAppuntamentiADVDataTable Appuntamenti()
        {
            DsAppuntamentiADV.DtAppuntamentiADVDataTable tabella = new DsAppuntamentiADV().DtAppuntamentiADV;
            DsAppuntamentiADV.DtAppuntamentiADVRow riga = tabella.NewDtAppuntamentiADVRow();
            // XOID 7 is the row id that the updates below refer to.
            riga.XOID = 7;
            riga.Titolo = "Taglio";
            riga.Inizio = new DateTime(2026, 12, 14, 9, 0, 0);
            riga.Fine = new DateTime(2026, 12, 14, 10, 0, 0);
            tabella.AddDtAppuntamentiADVRow(riga);
            return tabella;
        }

        [Fact]
        public void PlanningUnisceLeModifiche()
        {
            DateTime giorno = new DateTime(2026, 12, 14);
            ValorePlanningADV planning = new ValorePlanningADV(giorno, giorno.AddHours(23), Appuntamenti());
            // A range inside a single day gives the Giorno view.
            Assert.Equal(TipoVisualizzazionePlanningADV.Giorno, planning.TipoVisualizzazione);

            HybridDictionary valori = new HybridDictionary { { ValorePlanningADV.NomeColonnaTitolo, "Piega" } };
            // An update addressed by row XOID edits the planning in place and returns the same
            // object.
            ValorePlanningADV aggiornato = ValorePlanningADV.AggiornaValore(planning, new ValorePlanningADV(new ValoreRiga(valori, 7), TipoValorePlanningADV.ModificaAppuntamento));
            Assert.Same(planning, aggiornato);
            Assert.Equal("Piega", ((DsAppuntamentiADV.DtAppuntamentiADVRow)planning.Appuntamenti.Rows[0]).Titolo);

            // An update for an XOID with no matching row throws.
            Assert.Throws<ErroreInternoApplicazione>(() => ValorePlanningADV.AggiornaValore(planning, new ValorePlanningADV(new ValoreRiga(valori, 99), TipoValorePlanningADV.ModificaAppuntamento)));
            ValorePlanningADV.AggiornaValore(planning, new ValorePlanningADV(new List<int> { 7 }, TipoValorePlanningADV.CancellaAppuntamento));
            Assert.Equal(0, planning.Appuntamenti.Rows.Count);

            ValorePlanningADV nuovo = new ValorePlanningADV(giorno, giorno.AddDays(7), Appuntamenti());
            // A complete planning value replaces the old one, so the new object comes back.
            Assert.Same(nuovo, ValorePlanningADV.AggiornaValore(planning, nuovo));
            // A delete built from a ValoreRiga also removes row 7.
            ValorePlanningADV.AggiornaValore(nuovo, new ValorePlanningADV(new ValoreRiga(valori, 7), TipoValorePlanningADV.CancellaAppuntamento));
            Assert.Equal(0, nuovo.Appuntamenti.Rows.Count);

            DateTime inizioMese, fineMese;
            ValorePlanningADV.GetIntervalloMese(giorno, out inizioMese, out fineMese);
            // The end of the month is the last second of its last day.
            Assert.Equal(new DateTime(2026, 12, 31, 23, 59, 59), fineMese);

            // la colonna di un reparto che segue un altro reparto
            ColonnaPlanningADV marco = new ColonnaPlanningADV("M", "Marco"), anna = new ColonnaPlanningADV("A", "Anna");
            ColonnaPlanningADV parrucchieri = new ColonnaPlanningADV("P", "Parrucchieri"), estetica = new ColonnaPlanningADV("E", "Estetica");
            parrucchieri.SottoAlbero.Add(marco);
            estetica.SottoAlbero.Add(anna);
            // The lookup by display name is expected to find a column nested in the SottoAlbero of
            // a department that is not the first.
            Assert.Same(anna, ValorePlanningADV.GetColonnaCustom(new List<ColonnaPlanningADV> { parrucchieri, estetica }, "Anna", 2));
        }

        [Fact]
        public void ValoreCASopravviveAllaSerializzazione()
        {
            DataTable lista = new DataTable("Clienti");
            lista.Columns.Add("XOID", typeof(int));
            lista.Columns.Add("Nome");
            lista.Rows.Add(3, "Rossi");
            ValoreCA valore = new ValoreCA(lista, 3, "Rossi", "Nome");

            BinaryFormatter formatter = new BinaryFormatter();
            MemoryStream stream = new MemoryStream();
            // A BinaryFormatter round trip in which every field and the list rows must survive.
            formatter.Serialize(stream, valore);
            stream.Position = 0;
            ValoreCA copia = (ValoreCA)formatter.Deserialize(stream);

            Assert.Equal(3, copia.XOIDRigaSelezionata);
            Assert.Equal("Rossi", copia.ValoreTesto);
            Assert.Equal("Nome", copia.NomeColonnaDecodifica);
            Assert.Equal("Rossi", copia.ListaRI.Rows[0]["Nome"]);
            // A fresh value's modification kind is expected to come through the copy as Nulla.
            Assert.Equal(TipoModificaCA.Nulla, copia.TipoModificaCA);
        }

        [Fact]
        public void MultilinguaRestituisceLeRisorse()
        {
            // The format string comes back with its placeholder untouched, and a null id gives an
            // empty string.
            Assert.Equal("P.IVA {0}", Interno.Risorsa("PIVA", Lingua.ITALIANO));
            Assert.Equal(string.Empty, Interno.Risorsa(null, Lingua.ITALIANO));
        }
    }
}
