/*
 * Helpers that start the programs under test in isolation: a fresh temporary folder, a free
 * loopback port, and ServerHost or PreDesk launched from a copy in that folder. AvviaHost and
 * AvviaPreDesk copy the test folder's libraries, patch the shipped configuration by plain text
 * replacement so it uses the chosen port, and start the process with its output redirected. They
 * then block until the process writes its first line.
 */
using System;
using System.Diagnostics;
using System.IO;

namespace Tests
{
    static class Cartelle
    {
        public static string Nuova()
        {
            // A GUID in the name keeps the folders of different tests and runs apart.
            string cartella = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cartella);
            return cartella;
        }
    }
}

namespace Tests
{
    static class Porte
    {
        public static int Libera()
        {
            // Binding port 0 lets the system pick an unused port, which is read from the endpoint
            // before the listener is stopped.
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int porta = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return porta;
        }
    }
}

namespace Tests
{
    static class Programmi
    {
        /// <summary>Il programma con le librerie della cartella dei test.</summary>
        public static void Copia(string cartella, string programma)
        {
            // Copies every DLL plus each file whose name starts with the program name, such as its
            // .config, overwriting any earlier copy.
            foreach (string file in Directory.GetFiles(AppDomain.CurrentDomain.BaseDirectory))
                if (file.EndsWith(".dll") || Path.GetFileName(file).StartsWith(programma))
                    File.Copy(file, Path.Combine(cartella, Path.GetFileName(file)), true);
        }

        /// <summary>
        /// ServerHost nella cartella, sulla porta data, con il name server dato (o quelli della macchina); ritorna
        /// quando e' in ascolto.
        /// </summary>
        public static Process AvviaHost(string cartella, int porta, string serverDns = "")
        {
            Copia(cartella, "ServerHost.exe");
            string config = Path.Combine(cartella, "ServerHost.exe.config");
            // A plain text replacement. It only changes the file if the ServerDns entry appears
            // with an empty value written exactly this way; otherwise the text is written back
            // unchanged.
            File.WriteAllText(config, File.ReadAllText(config).Replace("\"ServerDns\" value=\"\"", "\"ServerDns\" value=\"" + serverDns + "\""));
            // Swaps the shipped port attribute for the chosen port, under the same exact-text
            // rule.
            File.WriteAllText(Path.Combine(cartella, "ParametriConfigurazione.xml"),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "ParametriConfigurazione.xml")).Replace("porta=\"7600\"", "porta=\"" + porta + "\""));
            Process host = Process.Start(new ProcessStartInfo(Path.Combine(cartella, "ServerHost.exe")) { UseShellExecute = false, WorkingDirectory = cartella, RedirectStandardOutput = true });
            // Waits for the first output line, taken as the sign the host is listening. If the
            // process exits first, ReadLine returns null and the method returns anyway.
            host.StandardOutput.ReadLine();
            return host;
        }

        /// <summary>
        /// Il servizio PreDesk nella cartella, sulla porta data, con gli utenti di Utenti.xml che accedono al server
        /// su portaServer; ritorna quando e' in ascolto.
        /// </summary>
        public static Process AvviaPreDesk(string cartella, int porta, int portaServer)
        {
            Copia(cartella, "PreDesk.exe");
            File.WriteAllText(Path.Combine(cartella, "Utenti.xml"),
                File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Utenti.xml")).Replace("PortaPubb=\"7600\"", "PortaPubb=\"" + portaServer + "\""));
            Directory.CreateDirectory(Path.Combine(cartella, "Repository"));
            // The port is passed on the command line here rather than written into a file, and the
            // Repository folder is created beforehand.
            Process servizio = Process.Start(new ProcessStartInfo(Path.Combine(cartella, "PreDesk.exe"), porta.ToString()) { UseShellExecute = false, WorkingDirectory = cartella, RedirectStandardOutput = true });
            servizio.StandardOutput.ReadLine();
            return servizio;
        }
    }
}
