/*
 * Client launcher. It reads the first channel from Remoting.config and reaches the version service
 * over TCP on the channel port plus one, then compares the server's file versions with those on
 * disk. Outdated launcher files are extracted with a ".new" suffix and handed to StartUpdater.exe,
 * which ends this run. Otherwise outdated client files are extracted in place, and a live channel
 * may also fetch Applicazione.exe from the repository. Applicazione.exe is then started. Any
 * failure closes the progress forms, shows an error and leaves the application unstarted.
 */
using System;
using System.Collections;
using System.Configuration;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Threading;
using System.Windows.Forms;
using System.Xml;
using ComFacadeGUI.Starter;
using ICSharpCode.SharpZipLib.Zip;
using Start.Configurazione;

namespace Start
{
    /// <summary>
    /// Avvio del client: aggiorna dal server i file del client e di Start, poi avvia Applicazione.exe
    /// </summary>
    public class Start
    {
        #region variabili private

        /// <summary>
        /// Empty until Main has read the channel; GetName returns it.
        /// </summary>
        private static string mNome = string.Empty;

        #endregion variabili private

        #region metodi publici

        /// <summary>
        /// Icona del programma, null se non disponibile
        /// </summary>
        public static Icon GetIcon()
        {
            try
            {
                // Any failure while extracting the icon yields null instead of an exception.
                return Icon.ExtractAssociatedIcon(Application.ExecutablePath);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Nome della connessione in uso, vuoto se non ancora letta
        /// </summary>
        public static string GetName()
        {
            return mNome;
        }

        #endregion metodi publici

        [STAThread]
        static void Main()
        {
            string cartella = Application.StartupPath;
            // On a missing or unreadable file, LeggiCanale has already shown the error and returns
            // null, so Main simply exits.
            CanaleRemoto canale = LeggiCanale(Path.Combine(cartella, "Remoting.config"));
            if (canale == null)
                return;
            mNome = canale.Nome;

            // The delegate given to the form ends the whole process with exit code 0.
            FormAggiornamento.Visualizza(delegate { Environment.Exit(0); }, null);
            AttendiForm();
            try
            {
                string utente = ConfigurationManager.AppSettings["UserName"];
                string password = ConfigurationManager.AppSettings["Password"];
                // canale live: il servizio PreDesk indica il server dell'installazione
                string url = canale.Live ? PreDeskUtil.GetUrlLive(canale.Server, canale.Dominio, utente, password).Url : canale.Url;

                // il gestore delle versioni è pubblicato sulla porta del canale remoto + 1
                Uri uri = new Uri(url);
                // The client channel must exist before Activator.GetObject builds the proxy.
                ChannelServices.RegisterChannel(new TcpChannel(), false);
                // GetObject only builds a proxy; connection errors first surface at the first
                // remote call, GetChiavePubblica, and are caught below.
                IGestoreVersioni gv = (IGestoreVersioni)Activator.GetObject(typeof(IGestoreVersioni),
                    string.Format("tcp://{0}:{1}/GestoreVersioni", uri.Host, uri.Port + 1));
                Version versione = Assembly.GetExecutingAssembly().GetName().Version;
                // User and password are joined by a fixed literal and encrypted as one string with
                // the server's public key; the same login bytes serve both download calls.
                byte[] login = UtilityStarter.CriptaMessaggio(gv.GetChiavePubblica(), utente + "1%&6ym!-" + password);

                // i file di Start sono sostituiti da StartUpdater, che poi riavvia Start
                ArrayList fileStart = FileDaAggiornare(gv.GetVersioniClientStart(versione), cartella);
                // Launcher files come first: they are written beside the originals with ".new",
                // and StartUpdater receives their names comma-joined in one quoted argument, e.g.
                // "Start.exe,BusyBar.dll". The method then returns without starting the
                // application.
                if (fileStart.Count > 0)
                {
                    Scompatta(gv.GetAssemblyClientStart(login), cartella, fileStart, ".new");
                    FormAggiornamento.Chiudi();
                    Process.Start(Path.Combine(cartella, "StartUpdater.exe"), "\"" + string.Join(",", (string[])fileStart.ToArray(typeof(string))) + "\"");
                    return;
                }

                // Client files are checked only when no launcher file needed updating.
                ArrayList fileClient = FileDaAggiornare(gv.GetVersioniClient(versione), cartella);
                FormAggiornamento.Chiudi();
                if (fileClient.Count > 0)
                {
                    // The form shows the file count, and Scompatta updates the displayed name for
                    // each extracted entry.
                    FormScaricamento.Visualizza(fileClient.Count, null);
                    AttendiForm();
                    Scompatta(gv.GetAssemblyClient(login, fileClient), cartella, fileClient, string.Empty);
                    FormScaricamento.Chiudi();
                }

                // client live: Applicazione.exe dal repository se la sua versione è un'altra
                if (canale.Live)
                {
                    Hashtable parametri = UtilityLive.GetParametriLive(gv);
                    // The server's value is compared with the local version as a string; a missing
                    // or unreadable file gives null, which Convert.ToString turns into an empty
                    // string, so the file is downloaded.
                    if (!Equals(parametri["Applicazione.exe"], Convert.ToString(VersioneFile(Path.Combine(cartella, "Applicazione.exe")))))
                        UtilityLive.GetFileRepository("ftp://" + parametri["ftp"], "Applicazione.exe", cartella);
                }
            }
            catch (Exception e)
            {
                FormAggiornamento.Chiudi();
                FormScaricamento.Chiudi();
                // Socket and remoting errors get the connection message; anything else gets the
                // update message, and both show the full exception text.
                string testo = e is SocketException || e is RemotingException ? Properties.Resources.ErrConnessione : Properties.Resources.ErrAggiornamentoStart;
                FinestraEccezione.Show(testo, Properties.Resources.ErrAggiornamento, e.ToString(), false);
                return;
            }
            // Reached only when nothing failed and no launcher file needed updating.
            Process.Start(Path.Combine(cartella, "Applicazione.exe"));
        }

        #region metodi privati

        /// <summary>
        /// Attende che la form appena visualizzata sia aperta nel suo thread: sotto Mono due thread che
        /// creano finestre insieme fanno cadere il processo
        /// </summary>
        private static void AttendiForm()
        {
            // Waits at most 100 × 50 ms, that is 5 seconds, and returns as soon as any form is
            // open; after the limit it continues silently.
            for (int i = 0; i < 100 && Application.OpenForms.Count == 0; i++)
                Thread.Sleep(50);
        }

        /// <summary>
        /// Legge i canali del file remoting e ritorna il primo per ordine; null, mostrato l'errore, se non c'è
        /// </summary>
        private static CanaleRemoto LeggiCanale(string fileRemoting)
        {
            if (!File.Exists(fileRemoting))
            {
                FinestraEccezione.Show(string.Format(Properties.Resources.ErrFileRemoting, fileRemoting), Properties.Resources.Errore, false);
                return null;
            }
            SortedList canali = new SortedList();
            try
            {
                XmlDocument doc = new XmlDocument();
                doc.Load(fileRemoting);
                foreach (XmlElement elemento in doc.GetElementsByTagName(CanaleRemoto.ELEMENTO))
                {
                    CanaleRemoto canale = new CanaleRemoto();
                    canale.Nome = elemento.GetAttribute(CanaleRemoto.Attributi.NOME);
                    canale.Url = elemento.GetAttribute(CanaleRemoto.Attributi.URL);
                    canale.Server = elemento.GetAttribute(CanaleRemoto.Attributi.SERVER);
                    // A missing attribute reads as an empty string, so Live is true only for the
                    // exact text "true".
                    canale.Live = elemento.GetAttribute(CanaleRemoto.Attributi.LIVE) == "true";
                    canale.Dominio = elemento.GetAttribute(CanaleRemoto.Attributi.DOMINIO);
                    // The key is ordine × 1000 plus the count so far, so equal ordine values keep
                    // file order without colliding: ordine 2 on the first and third elements gives
                    // 2000 and 2002. A missing or non-numeric ordine throws and ends in the catch.
                    canali.Add(int.Parse(elemento.GetAttribute("ordine")) * 1000 + canali.Count, canale);
                }
            }
            catch (Exception e)
            {
                FinestraEccezione.Show(Properties.Resources.ErrLetturaFileRemoting, Properties.Resources.Errore, e.ToString(), false);
                return null;
            }
            // Only the lowest key is considered; an empty Url there rejects the file even if a
            // later channel has one.
            if (canali.Count == 0 || string.IsNullOrEmpty(((CanaleRemoto)canali.GetByIndex(0)).Url))
            {
                FinestraEccezione.Show(Properties.Resources.ErrUrlServer, Properties.Resources.Errore, false);
                return null;
            }
            return (CanaleRemoto)canali.GetByIndex(0);
        }

        /// <summary>
        /// Nomi dei file del server che mancano nella cartella o vi hanno un'altra versione
        /// </summary>
        private static ArrayList FileDaAggiornare(Hashtable versioni, string cartella)
        {
            ArrayList file = new ArrayList();
            // A file is listed when it is missing locally, or when the server gives a version
            // different from the local one. A null server version means presence alone is enough,
            // and an unreadable local version never equals a non-null server version.
            foreach (DictionaryEntry voce in versioni)
            {
                string percorso = Path.Combine(cartella, (string)voce.Key);
                if (!File.Exists(percorso) || (voce.Value != null && !voce.Value.Equals(VersioneFile(percorso))))
                    file.Add(voce.Key);
            }
            return file;
        }

        private static Version VersioneFile(string percorso)
        {
            try
            {
                // A missing FileVersion, or one that does not parse as a Version, throws and is
                // turned into null.
                return new Version(FileVersionInfo.GetVersionInfo(percorso).FileVersion);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Scrive nella cartella i file richiesti contenuti nello zip, aggiungendo il suffisso al nome
        /// </summary>
        private static void Scompatta(byte[] zip, string cartella, IList richiesti, string suffisso)
        {
            // Entries not requested are skipped, so the zip may hold more than needed. Subfolders
            // in entry names are created first, and File.Create overwrites existing files.
            using (ZipInputStream zipIn = new ZipInputStream(new MemoryStream(zip)))
            {
                ZipEntry voce;
                while ((voce = zipIn.GetNextEntry()) != null)
                {
                    if (!richiesti.Contains(voce.Name))
                        continue;
                    FormScaricamento.SetNomeFile(voce.Name);
                    string percorso = Path.Combine(cartella, voce.Name + suffisso);
                    Directory.CreateDirectory(Path.GetDirectoryName(percorso));
                    using (FileStream fs = File.Create(percorso))
                        zipIn.CopyTo(fs);
                }
            }
        }

        #endregion metodi privati
    }
}
