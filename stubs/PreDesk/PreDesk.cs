// Stand-in: the PreDesk web service (login of the live channels) and the live repository, which are not
// here. One HTTP server on 127.0.0.1 at the port given as argument: PredeskPBI.aspx answers QueryDominio,
// QueryLogin and CreaToken from Utenti.xml in the working folder; any other path is a file of the folder
// Repository. The repository has no FTP: an FTP client, which waits for the server to speak first, gets
// "421" and the connection closes. The DNS of the repository's SRV records answers on the same port (Dns.cs).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;

namespace PreDesk
{
    class Program
    {
        static void Main(string[] args)
        {
            TcpListener listener = new TcpListener(IPAddress.Loopback, int.Parse(args[0]));
            listener.Start();
            new Thread(delegate () { Dns.Servi(int.Parse(args[0])); }) { IsBackground = true }.Start();
            mIndirizzo = "http://127.0.0.1:" + args[0];
            Console.WriteLine("PreDesk in ascolto sulla porta {0}", args[0]);
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(delegate () { Servi(client); }) { IsBackground = true }.Start();
            }
        }

        private static void Servi(TcpClient client)
        {
            using (client)
            {
                NetworkStream stream = client.GetStream();
                if (!client.Client.Poll(1000000, SelectMode.SelectRead))
                {
                    byte[] rifiuto = Encoding.ASCII.GetBytes("421 FTP non disponibile\r\n");
                    stream.Write(rifiuto, 0, rifiuto.Length);
                    return;
                }
                StreamReader reader = new StreamReader(stream, Encoding.ASCII);
                string percorso = reader.ReadLine().Split(' ')[1];
                while (!string.IsNullOrEmpty(reader.ReadLine()))
                {
                }

                int stato = 200;
                byte[] corpo;
                if (percorso.StartsWith("/PredeskPBI.aspx"))
                    corpo = Encoding.UTF8.GetBytes(Rispondi(Parametri(percorso)));
                else
                {
                    string file = Path.Combine(Path.GetFullPath("Repository"), Uri.UnescapeDataString(percorso.TrimStart('/')));
                    stato = File.Exists(file) ? 200 : 404;
                    corpo = stato == 200 ? File.ReadAllBytes(file) : new byte[0];
                }
                byte[] intestazione = Encoding.ASCII.GetBytes(string.Format("HTTP/1.1 {0} {1}\r\nContent-Length: {2}\r\nConnection: close\r\n\r\n",
                    stato, stato == 200 ? "OK" : "Not Found", corpo.Length));
                stream.Write(intestazione, 0, intestazione.Length);
                stream.Write(corpo, 0, corpo.Length);
            }
        }

        private static Dictionary<string, string> Parametri(string percorso)
        {
            Dictionary<string, string> parametri = new Dictionary<string, string>();
            int inizio = percorso.IndexOf('?');
            if (inizio >= 0)
                foreach (string coppia in percorso.Substring(inizio + 1).Split('&'))
                {
                    int uguale = coppia.IndexOf('=');
                    if (uguale > 0)
                        parametri[coppia.Substring(0, uguale)] = Uri.UnescapeDataString(coppia.Substring(uguale + 1));
                }
            return parametri;
        }

        private static string Valore(Dictionary<string, string> parametri, string nome)
        {
            return parametri.ContainsKey(nome) ? parametri[nome] : string.Empty;
        }

        /// <summary>
        /// Risposta XML di un servizio PredeskPBI.
        /// </summary>
        private static string Rispondi(Dictionary<string, string> parametri)
        {
            XmlDocument utenti = new XmlDocument();
            utenti.Load("Utenti.xml");
            XmlElement utente = null;
            foreach (XmlElement u in utenti.DocumentElement.GetElementsByTagName("Utente"))
                if ((u.GetAttribute("dominio") == Valore(parametri, "Dominio") || u.GetAttribute("IDUser") == Valore(parametri, "IDUser"))
                    && (utente == null || u.GetAttribute("login") == Valore(parametri, "Login")))
                    utente = u;

            switch (Valore(parametri, "Servizio"))
            {
                case "QueryDominio":
                    if (utente == null)
                        return "<errore titolo=\"Dominio non trovato\" />";
                    return "<redirect urlpredesk=\"" + mIndirizzo + "\" />";
                case "QueryLogin":
                case "CreaToken":
                    if (utente == null || utente.GetAttribute("login") != Valore(parametri, "Login") || utente.GetAttribute("password") != Valore(parametri, "Password"))
                        return "<errore titolo=\"Utente o password errati\" />";
                    if (Valore(parametri, "Servizio") == "CreaToken")
                        return "<token valore=\"" + Guid.NewGuid().ToString("N") + "\" />";
                    return string.Format("<risposta><user IDCliente=\"{0}\" IDUser=\"{1}\" /><installazione IDInstallazione=\"{2}\" IpAddressPubb=\"{3}\" PortaPubb=\"{4}\" /></risposta>",
                        utente.GetAttribute("IDCliente"), utente.GetAttribute("IDUser"), utente.GetAttribute("IDInstallazione"), utente.GetAttribute("IpAddressPubb"), utente.GetAttribute("PortaPubb"));
                default:
                    return "<errore titolo=\"Servizio non previsto\" />";
            }
        }

        /// <summary>Indirizzo di questo servizio, che QueryDominio indica come server farm.</summary>
        private static string mIndirizzo;
    }
}
