/*
 * Tests against a PreDesk service process started on loopback for each test instance, with its own
 * folder and a free port. xUnit creates a new class instance per test, so every test gets a fresh
 * process, and Dispose kills it. The login test calls PreDeskUtil.GetUrlLive, and the repository
 * test reaches the static GetFileRepository of Start.UtilityLive through reflection.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using Start.Configurazione;
using Xunit;

namespace Tests
{
    /// <summary>Il servizio PreDesk di prova su 127.0.0.1 per il login live e il repository.</summary>
    public class PreDeskTest : IDisposable
    {
        private readonly string mCartella = Cartelle.Nuova();
        private readonly int mPorta = Porte.Libera();
        private readonly Process mServizio;

        public PreDeskTest()
        {
            // 7600 is passed to the service here and comes back as the port in the gtcp URL that
            // the login test expects.
            mServizio = Programmi.AvviaPreDesk(mCartella, mPorta, 7600);
        }

        [Fact]
        public void LoginLiveDaIlServerEIlTokenOppureLErrore()
        {
            CanaleRemotoLive canale = PreDeskUtil.GetUrlLive("http://127.0.0.1:" + mPorta, "negozio", "mario", "segreta");
            Assert.Equal("gtcp://127.0.0.1:7600/BrokerFacade", canale.Url);
            Assert.Equal("1", canale.IDCliente);
            Assert.Equal("100", canale.IDInstallazione);
            Assert.NotEmpty(canale.Token);

            // A wrong password surfaces as a plain Exception whose message carries the service's
            // text.
            Exception errore = Assert.Throws<Exception>(() => PreDeskUtil.GetUrlLive("http://127.0.0.1:" + mPorta, "negozio", "mario", "sbagliata"));
            Assert.Equal("Utente o password errati", errore.Message);

            // una password con caratteri riservati negli URL
            string utenti = Path.Combine(mCartella, "Utenti.xml");
            // The password is rewritten in the service's Utenti.xml with '&' escaped for XML, so
            // the stored value is "sole&luna+1". The login succeeds only if '&' and '+' reach the
            // service intact.
            File.WriteAllText(utenti, File.ReadAllText(utenti).Replace("password=\"segreta\"", "password=\"sole&amp;luna+1\""));
            Assert.NotEmpty(PreDeskUtil.GetUrlLive("http://127.0.0.1:" + mPorta, "negozio", "mario", "sole&luna+1").Token);
        }

        [Fact]
        public void IlRepositoryScaricaInHttpDopoITentativiFtp()
        {
            string percorso = Path.Combine(mCartella, "Repository", "Gestionale", "Client", "1.0");
            Directory.CreateDirectory(percorso);
            File.WriteAllText(Path.Combine(percorso, "Applicazione.exe"), "applicazione");
            string locale = Cartelle.Nuova();

            MethodInfo scarica = typeof(PreDeskUtil).Assembly.GetType("Start.UtilityLive").GetMethod("GetFileRepository");
            // Arguments are the source URL under the service port, the file name, the local target
            // folder, 3 and false. Invoke passes them in declaration order.
            scarica.Invoke(null, new object[] { "ftp://127.0.0.1:" + mPorta + "/Gestionale/Client/1.0/", "Applicazione.exe", locale, 3, false });

            // The file placed under Repository/Gestionale/Client/1.0 in the service folder must
            // appear in the local folder with the same content.
            Assert.Equal("applicazione", File.ReadAllText(Path.Combine(locale, "Applicazione.exe")));
        }

        public void Dispose()
        {
            mServizio.Kill();
        }
    }
}
