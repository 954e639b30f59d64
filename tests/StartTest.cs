using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    /// <summary>
    /// Start come lo avvia l'utente: un processo ServerHost che serve Client e ClientStart, e Start.exe nella sua
    /// cartella con Remoting.config verso 127.0.0.1.
    /// </summary>
    public class StartTest : IDisposable
    {
        private readonly string mServer = Cartelle.Nuova();
        private readonly string mClient = Cartelle.Nuova();
        private readonly int mPorta = Porte.Libera();
        private Process mHost;

        public StartTest()
        {
            Directory.CreateDirectory(Path.Combine(mServer, "Client", "sub"));
            Directory.CreateDirectory(Path.Combine(mServer, "ClientStart"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Start.exe"), Path.Combine(mServer, "ClientStart", "Start.exe"));
            Compila(Path.Combine(mServer, "Client", "Applicazione.exe"), "1.0.0.0", "class P { static void Main() { System.IO.File.WriteAllText(\"avviato\", \"si\"); } }");
            Compila(Path.Combine(mServer, "Client", "sub", "Libreria.dll"), "2.0.0.0", "class L {}");
            Compila(Path.Combine(mServer, "Client", "Corrente.dll"), "1.0.0.0", "class C {}");
            Compila(Path.Combine(mClient, "Corrente.dll"), "1.0.0.0", "class C { void Locale() {} }");

            Programmi.Copia(mClient, "Start.exe");
            Programmi.Copia(mClient, "StartUpdater.exe");
            File.WriteAllText(Path.Combine(mClient, "Remoting.config"),
                "<Canali>\r\n<Canale nome=\"Negozio\" ordine=\"0\" url=\"gtcp://127.0.0.1:" + mPorta + "/BrokerFacade\" />\r\n</Canali>");
        }

        [Fact]
        public void ScaricaIFileNuoviOCambiatiEAvviaApplicazione()
        {
            AvviaHost();
            bool finestra = false;
            Process start = Avvia();
            while (!start.HasExited)
                finestra |= Finestra("Aggiornamento Negozio");

            AttendiAvvio();
            Assert.True(finestra);
            Assert.True(File.Exists(Path.Combine(mClient, "Applicazione.exe")));
            Assert.Equal(File.ReadAllBytes(Path.Combine(mServer, "Client", "sub", "Libreria.dll")), File.ReadAllBytes(Path.Combine(mClient, "sub", "Libreria.dll")));
            Assert.NotEqual(File.ReadAllBytes(Path.Combine(mServer, "Client", "Corrente.dll")), File.ReadAllBytes(Path.Combine(mClient, "Corrente.dll")));
        }

        [Fact]
        public void UnFileDiStartCambiatoPassaDaStartUpdaterEStartRiparte()
        {
            Compila(Path.Combine(mServer, "ClientStart", "Aggiunta.dll"), "3.0.0.0", "class A {}");
            AvviaHost();
            Avvia().WaitForExit();

            // solo lo Start riavviato da StartUpdater, senza più differenze, avvia Applicazione.exe
            AttendiAvvio();
            Assert.Equal(File.ReadAllBytes(Path.Combine(mServer, "ClientStart", "Aggiunta.dll")), File.ReadAllBytes(Path.Combine(mClient, "Aggiunta.dll")));
            Assert.False(File.Exists(Path.Combine(mClient, "Aggiunta.dll.new")));
        }

        [Fact]
        public void PortaSbagliataOFileRemotingMancanteMostranoLErrore()
        {
            // nessun server sulla porta
            Assert.True(Errore("MANCA CONNESSIONE"));
            File.Delete(Path.Combine(mClient, "Remoting.config"));
            Assert.True(Errore("Lettura del file"));
            Assert.False(File.Exists(Path.Combine(mClient, "Applicazione.exe")));
        }

        [Fact]
        public void ConCanaleLiveAccedeDalPreDeskAggiornaDalServerEScaricaApplicazioneDalRepository()
        {
            int portaPreDesk = Porte.Libera();
            string cartellaPreDesk = Cartelle.Nuova();
            Process servizio = Programmi.AvviaPreDesk(cartellaPreDesk, portaPreDesk, mPorta);
            try
            {
                // il server dichiara per il client live la versione 2.0.0.0, che sta solo nel repository
                File.WriteAllText(Path.Combine(mServer, "VersioniClient.xml"), File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "VersioniClient.xml")).Replace("Client=\"1.0.0.0\"", "Client=\"2.0.0.0\""));
                mHost = Programmi.AvviaHost(mServer, mPorta, "127.0.0.1:" + portaPreDesk);
                string repository = Path.Combine(cartellaPreDesk, "Repository", "Gestionale", "Client", "1.0");
                Directory.CreateDirectory(repository);
                Compila(Path.Combine(repository, "Applicazione.exe"), "2.0.0.0", "class P { static void Main() { System.IO.File.WriteAllText(\"avviato\", \"repository\"); } }");
                // l'url gtcp del canale non porta a nessun server: vale quello indicato dal PreDesk
                File.WriteAllText(Path.Combine(mClient, "Remoting.config"), "<Canali>\r\n<Canale nome=\"Live\" ordine=\"0\" url=\"gtcp://127.0.0.1:1/BrokerFacade\" server=\"http://127.0.0.1:"
                    + portaPreDesk + "\" live=\"true\" dominio=\"negozio\" />\r\n</Canali>");
                string config = Path.Combine(mClient, "Start.exe.config");
                File.WriteAllText(config, File.ReadAllText(config).Replace("\"UserName\" value=\"\"", "\"UserName\" value=\"mario\"").Replace("\"Password\" value=\"\"", "\"Password\" value=\"segreta\""));

                // senza record SRV del repository: errore, dopo l'aggiornamento dal server
                File.WriteAllText(Path.Combine(cartellaPreDesk, "RecordSRV.txt"), "_http._tcp.altro.example 10 5 80 127.0.0.1\n");
                Assert.True(Errore("Errore aggiornamento"));
                Assert.Equal(File.ReadAllBytes(Path.Combine(mServer, "Client", "sub", "Libreria.dll")), File.ReadAllBytes(Path.Combine(mClient, "sub", "Libreria.dll")));

                // con i record: l'FTP rifiuta, Applicazione.exe arriva via HTTP e parte
                File.WriteAllText(Path.Combine(cartellaPreDesk, "RecordSRV.txt"), "_ftp._tcp.repo.example 10 5 " + portaPreDesk + " 127.0.0.1\n_http._tcp.repo.example 10 5 " + portaPreDesk + " 127.0.0.1\n");
                Avvia().WaitForExit();
                AttendiAvvio();
                Assert.Equal("repository", File.ReadAllText(Path.Combine(mClient, "avviato")));
            }
            finally
            {
                servizio.Kill();
            }
        }

        private bool Errore(string testo)
        {
            Process start = Avvia();
            try
            {
                for (Stopwatch attesa = Stopwatch.StartNew(); attesa.Elapsed.TotalSeconds < 30; Thread.Sleep(100))
                    if (Finestra(testo))
                        return true;
                return false;
            }
            finally
            {
                start.Kill();
                start.WaitForExit();
            }
        }

        private void AvviaHost()
        {
            mHost = Programmi.AvviaHost(mServer, mPorta);
        }

        private Process Avvia()
        {
            return Process.Start(new ProcessStartInfo(Path.Combine(mClient, "Start.exe")) { UseShellExecute = false, WorkingDirectory = mClient });
        }

        private void AttendiAvvio()
        {
            for (int i = 0; i < 300 && !File.Exists(Path.Combine(mClient, "avviato")); i++)
                Thread.Sleep(100);
            Assert.True(File.Exists(Path.Combine(mClient, "avviato")));
        }

        private static bool Finestra(string nome)
        {
            Process xdotool = Process.Start(new ProcessStartInfo("xdotool", "search --onlyvisible --name \"" + nome + "\"") { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true });
            string trovate = xdotool.StandardOutput.ReadToEnd().Trim();
            xdotool.WaitForExit();
            return trovate.Length > 0;
        }

        private static void Compila(string file, string versione, string codice)
        {
            CompilerResults risultato = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = file.EndsWith(".exe"), OutputAssembly = file },
                "[assembly: System.Reflection.AssemblyFileVersion(\"" + versione + "\")] " + codice);
            Assert.Empty(risultato.Errors);
        }

        public void Dispose()
        {
            if (mHost != null)
                mHost.Kill();
        }
    }
}
