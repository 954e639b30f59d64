/*
 * Runs BrokerEntita end to end against one ServerHost process that is shared by every test in the
 * class, writing and reading sample entities over remoting. The business types at the top are the
 * entities and the list that the broker writes and returns. HostEntita starts the host on a free
 * port, stores that port in a separate client AppDomain and runs each test body there through
 * DoCallBack. Each body calls Broker(), which reads the port back from the domain data, so
 * Broker() only works inside Esegui. Because the host's data lives for the whole class, each test
 * reads back only the codes it wrote.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using BrokerEntitaRemote;
using Xunit;

namespace EntitaBusiness
{
    public enum StatoArticolo { Attivo, Sospeso }

    public class Articolo : IEntita
    {
        /// <summary>
        /// Marks Codice as the logical key. The first test expects a second write with the same
        /// code to replace the first, and an Articolo without a code to be refused.
        /// </summary>
        [MetaChiaveLogica]
        public string Codice { get; set; }
        public string Descrizione { get; set; }
        public decimal? Prezzo { get; set; }
        public DateTime? DataCreazione { get; set; }
        public StatoArticolo? Stato { get; set; }
        public string Fornitore_Codice { get; set; }
    }

    /// <summary>
    /// ILista lets Scrivi take a whole batch. The progressivi test fills it with MovimentoMagazzino
    /// items, so nothing here restricts the element type.
    /// </summary>
    public class ListaArticolo : ArrayList, ILista
    {
    }

    /// <summary>
    /// A warehouse movement. The last test expects GetProgressivi to sum Carico, Scarico and
    /// Inventario per article for one warehouse up to a cut-off date.
    /// </summary>
    public class MovimentoMagazzino : IEntita
    {
        public string CodiceArticolo { get; set; }
        public string Magazzino { get; set; }
        public DateTime? Data { get; set; }
        public decimal? Carico { get; set; }
        public decimal? Scarico { get; set; }
        public decimal? Inventario { get; set; }
    }
}

namespace Tests
{
    using EntitaBusiness;

    /// <summary>
    /// Il ServerHost, con le classi EntitaBusiness di questi test accanto, e un dominio client a parte (il canale
    /// registrato da BrokerEntita vale per tutto il dominio), per tutti i test della classe.
    /// </summary>
    public class HostEntita : IDisposable
    {
        private readonly Process mHost;
        /// <summary>
        /// Created when the field is initialized, before the constructor body runs. Its base is the
        /// test folder, so DoCallBack can load this assembly inside it.
        /// </summary>
        private readonly AppDomain mClient = AppDomain.CreateDomain("client", null, new AppDomainSetup { ApplicationBase = AppDomain.CurrentDomain.BaseDirectory });

        public HostEntita()
        {
            // A free loopback port. AvviaHost writes it into the host's copied configuration
            // before starting it.
            int porta = Porte.Libera();
            mHost = Programmi.AvviaHost(Cartelle.Nuova(), porta);
            // Passed to the client domain as data, because the static Broker() running there
            // cannot reach this instance. The value is stored as a boxed int to match the cast in
            // Broker().
            mClient.SetData("porta", porta);
        }

        /// <summary>
        /// The test lambdas use only static helpers and locals, so no instance of the test class
        /// has to cross into the client domain.
        /// </summary>
        public void Esegui(CrossAppDomainDelegate prova)
        {
            // Broker() switches the thread to Italian culture. DoCallBack runs on this same
            // thread, so the previous culture is saved and put back so it does not leak into later
            // tests.
            CultureInfo cultura = Thread.CurrentThread.CurrentCulture;
            try
            {
                mClient.DoCallBack(prova);
            }
            finally
            {
                Thread.CurrentThread.CurrentCulture = cultura;
            }
        }

        /// <summary>
        /// xUnit calls this once after every test of the class has run. It unloads the client
        /// domain together with its channel and then kills the host.
        /// </summary>
        public void Dispose()
        {
            AppDomain.Unload(mClient);
            mHost.Kill();
        }
    }

    /// <summary>BrokerEntita come lo usa il client (cultura italiana), un'istanza per test, verso il ServerHost su 127.0.0.1 via gtcp.</summary>
    public class BrokerEntitaTest : IClassFixture<HostEntita>
    {
        private readonly HostEntita mHost;

        public BrokerEntitaTest(HostEntita host)
        {
            mHost = host;
        }

        /// <summary>
        /// The port comes from the current domain's data. Outside the client domain that data is
        /// null, and unboxing null to int throws.
        /// </summary>
        private static BrokerEntita Broker()
        {
            Thread.CurrentThread.CurrentCulture = new CultureInfo("it-IT");
            return new BrokerEntita(new DatiConnessione("gtcp", "127.0.0.1", (int)AppDomain.CurrentDomain.GetData("porta")), typeof(Articolo).Assembly);
        }

        private static Articolo Articolo(string codice, decimal prezzo)
        {
            // Uses fixed values so that each field's round trip can be asserted. The supplier code
            // is F followed by the article code, so A1 gives FA1.
            return new Articolo { Codice = codice, Descrizione = "Articolo " + codice, Prezzo = prezzo, DataCreazione = new DateTime(2026, 3, 1, 10, 30, 0), Stato = StatoArticolo.Sospeso, Fornitore_Codice = "F" + codice };
        }

        /// <summary>
        /// The broker returns a single match in entita and several matches in lista, so codes are
        /// gathered from both. They are sorted so the assertions do not depend on server order.
        /// When nothing matches, the result is an empty list.
        /// </summary>
        private static ArrayList Leggi(BrokerEntita broker, params ISelezione[] filtri)
        {
            IEntita entita;
            ILista lista;
            broker.Leggi("Articolo", filtri, out entita, out lista);
            ArrayList codici = new ArrayList();
            if (entita != null)
                codici.Add(((Articolo)entita).Codice);
            if (lista != null)
                foreach (Articolo articolo in lista)
                    codici.Add(articolo.Codice);
            codici.Sort();
            return codici;
        }

        [Fact]
        public void ScriveUnEntitaELaRileggePerFiltro()
        {
            mHost.Esegui(() =>
            {
                BrokerEntita broker = Broker();
                broker.Scrivi(Articolo("A1", 10m));
                // The second write has the same key, so it overwrites the price; the read must
                // find exactly one entity with price 12.5.
                broker.Scrivi(Articolo("A1", 12.5m));

                IEntita entita;
                ILista lista;
                broker.Leggi("Articolo", new ISelezione[] { new Selezione { NomeAttributo = "Codice", Operatore = Operatore.uguale, Valore = "A1" } }, out entita, out lista);

                // A single match comes back in entita, with lista left null.
                Assert.Null(lista);
                Articolo letto = Assert.IsType<Articolo>(entita);
                Assert.Equal(12.5m, letto.Prezzo);
                Assert.Equal("Articolo A1", letto.Descrizione);
                Assert.Equal(new DateTime(2026, 3, 1, 10, 30, 0), letto.DataCreazione);
                Assert.Equal(StatoArticolo.Sospeso, letto.Stato);
                Assert.Equal("FA1", letto.Fornitore_Codice);
                // Assert.Throws requires the exact type, so the refused write is expected to throw
                // a plain Exception.
                Assert.Throws<Exception>(() => broker.Scrivi(new Articolo { Descrizione = "senza codice" }));
            });
        }

        [Fact]
        public void ScriveUnaListaELeggeConIFiltri()
        {
            mHost.Esegui(() =>
            {
                BrokerEntita broker = Broker();
                ListaArticolo nuovi = new ListaArticolo { Articolo("B1", 5m), Articolo("B2", 15m), Articolo("B3", 25m) };
                ((Articolo)nuovi[2]).DataCreazione = new DateTime(2026, 4, 2, 8, 0, 0);
                // The third article has a different creation date, so the date filter below
                // selects only it.
                broker.Scrivi(nuovi);

                Selezione codiciB = new Selezione { NomeAttributo = "Codice", Operatore = Operatore.like, Valore = "B%" };
                // Filters with no battery must all hold. B1 at 5 and B2 at 15 fall between 1 and
                // 20, while B3 at 25 does not.
                Assert.Equal(new ArrayList { "B1", "B2" }, Leggi(broker, codiciB, new SelezioneBetween { NomeAttributo = "Prezzo", PrimoValore = 1m, SecondoValore = 20m }));
                // SelezioneData matches on the day, so B3's time of day still matches a value set
                // at midnight.
                Assert.Equal(new ArrayList { "B3" }, Leggi(broker, codiciB, new SelezioneData { NomeAttributo = "DataCreazione", Valore = new DateTime(2026, 4, 2) }));
                // IN takes an ArrayList of values; the unknown X simply matches nothing.
                Assert.Equal(new ArrayList { "B1", "B3" }, Leggi(broker, new Selezione { NomeAttributo = "Codice", Operatore = Operatore.IN, Valore = new ArrayList { "B1", "B3", "X" } }));
                // una batteria: basta uno dei suoi filtri
                Assert.Equal(new ArrayList { "B1", "B3" }, Leggi(broker, codiciB,
                    new Selezione { NomeAttributo = "Prezzo", Operatore = Operatore.minore, Valore = 6m, Batteria = "1" },
                    new Selezione { NomeAttributo = "Prezzo", Operatore = Operatore.maggiore, Valore = 20m, Batteria = "1" }));
                // The underscore-named supplier property can be filtered like any other attribute.
                Assert.Equal(new ArrayList { "B2" }, Leggi(broker, new Selezione { NomeAttributo = "Fornitore_Codice", Operatore = Operatore.uguale, Valore = "FB2" }));
            });
        }

        [Fact]
        public void UnFiltroSenzaCorrispondenzeNonDaNulla()
        {
            mHost.Esegui(() =>
            {
                BrokerEntita broker = Broker();
                IEntita entita;
                ILista lista;
                broker.Leggi("Articolo", new ISelezione[] { new Selezione { NomeAttributo = "Codice", Operatore = Operatore.uguale, Valore = "NESSUNO" } }, out entita, out lista);
                Assert.Null(entita);
                // When nothing matches, both outputs stay null instead of holding an empty list.
                Assert.Null(lista);

                // un'entita' che il server non conosce: il suo messaggio arriva al client
                Exception errore = Assert.ThrowsAny<Exception>(() => broker.Leggi("Sconosciuta", new ISelezione[0], out entita, out lista));
                // Exception.ToString includes inner exceptions, so the server's text is found even
                // if it is wrapped.
                Assert.Contains("Entita' non prevista: Sconosciuta", errore.ToString());
            });
        }

        [Fact]
        public void LeggiListaDaUnaTabella()
        {
            mHost.Esegui(() =>
            {
                BrokerEntita broker = Broker();
                broker.Scrivi(Articolo("L1", 7.25m));
                // Other tests write to the same host, so Select picks out the row written here by
                // its code.
                DataTable tabella = broker.LeggiLista(new RichiestaLista { Entita = "Articolo" });
                DataRow riga = tabella.Select("Codice = 'L1'")[0];
                // This Assert.Equal compares boxed objects, so the column must hold a decimal and
                // not a double.
                Assert.Equal(7.25m, riga["Prezzo"]);
                Assert.Equal("FL1", riga["Fornitore_Codice"]);
            });
        }

        [Fact]
        public void GetProgressiviSommaIMovimentiFinoAllaData()
        {
            mHost.Esegui(() =>
            {
                BrokerEntita broker = Broker();
                ListaArticolo movimenti = new ListaArticolo
                {
                    new MovimentoMagazzino { CodiceArticolo = "P1", Magazzino = "SEDE", Data = new DateTime(2026, 1, 1), Inventario = 10m },
                    new MovimentoMagazzino { CodiceArticolo = "P1", Magazzino = "SEDE", Data = new DateTime(2026, 2, 1), Carico = 5.5m },
                    new MovimentoMagazzino { CodiceArticolo = "P1", Magazzino = "SEDE", Data = new DateTime(2026, 2, 2), Scarico = 3m },
                    new MovimentoMagazzino { CodiceArticolo = "P1", Magazzino = "FILIALE", Data = new DateTime(2026, 2, 2), Carico = 100m },
                    new MovimentoMagazzino { CodiceArticolo = "P1", Magazzino = "SEDE", Data = new DateTime(2026, 6, 1), Carico = 100m },
                };
                broker.Scrivi(movimenti);

                // P2 has no movements, yet the test expects an entry for it with zero stock.
                Dictionary<string, ValoreProgressivi> progressivi = broker.GetProgressivi(new List<string> { "P1", "P2" }, "SEDE", new DateTime(2026, 3, 1));

                Assert.Equal(5.5m, progressivi["P1"].Carico);
                Assert.Equal(3m, progressivi["P1"].Scarico);
                Assert.Equal(10m, progressivi["P1"].Inventario);
                // 10 inventory plus 5.5 loaded minus 3 unloaded gives 12.5. The load in the other
                // warehouse and the load after the cut-off date are not counted.
                Assert.Equal(12.5m, progressivi["P1"].Esistenza);
                Assert.Equal(0m, progressivi["P2"].Esistenza);
            });
        }
    }
}
