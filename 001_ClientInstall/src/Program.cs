/*
 * Sets up a client in two ways: a Windows Forms launcher, and an installer class run by the
 * System.Configuration.Install framework. The launcher reads three display flags from appSettings
 * and opens the connection form. Before install, the installer stops client executables running
 * from its own folder. During install it stores the product name for uninstall and widens the
 * folder's access rules. It then either writes Remoting.config and Start.exe.config from setup
 * parameters or opens the same connection form. Uninstall removes the product's registry key and
 * deletes the install folder.
 */
using Microsoft.Win32;
using System;
using System.Collections;
using System.ComponentModel;
using System.Configuration.Install;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Security.AccessControl;
using System.Security.Permissions;
using System.Text;
using System.Windows.Forms;
using System.Reflection;
using System.Xml;

namespace ClientInstall
{
    /// <summary>
    /// Runs the connection form as a standalone application; the installer below opens the same
    /// form with different constructor flags.
    /// </summary>
    public class ClientInstall
    {
        private static void Main()
        {
            Application.EnableVisualStyles();
            Application.DoEvents();
            bool visualizzaLive = false;
            bool isVisualizzaTuttiCanali = false;
            bool isVisualizzaMexal = false;
            try
            {
                // Each flag is true for any value other than the exact lowercase "false", so
                // "False" or "0" turn it on. A missing key makes ToString throw on null. The empty
                // catch then leaves that flag and every later one false: without IsVisualizzaLive,
                // the Mexal flag is never read.
                isVisualizzaTuttiCanali = System.Configuration.ConfigurationSettings.AppSettings["IsVediTuttiCanali"].ToString() == "false" ? false : true;
                visualizzaLive = System.Configuration.ConfigurationSettings.AppSettings["IsVisualizzaLive"].ToString() == "false" ? false : true;
                isVisualizzaMexal = System.Configuration.ConfigurationSettings.AppSettings["IsConnessioneMexalAttiva"].ToString() == "false" ? false : true;
            }
            catch
            {
            }

            try
            {
                // The first argument is false here, while VisualizzaFormInstall passes true. This
                // launcher forwards the all-channels flag from config; the installer path always
                // passes false for it.
                Application.Run(new Utility.FormInstall(false, isVisualizzaTuttiCanali, visualizzaLive, isVisualizzaMexal));
            }
            catch (Exception ex)
            {
                // Any exception escaping the form's message loop ends the program after this
                // message, with the exception text formatted into the resource string.
                MessageBox.Show(string.Format(Utility.Multilingua.GetRisorsa("ErrAvvioProgramma"), ex.Message));
            }
        }
    }
    
    /// <summary>
    /// Installer per il client
    /// </summary>
    [RunInstaller(true)]
    public class InstallerClient : Installer
    {
        /// <summary>
        /// Product names that VisualizzaFormInstall compares with the ProductName parameter to
        /// choose a default local port; the comparison is exact and case-sensitive.
        /// </summary>
        public const string NomeProgrammaMenu = "Lanrotia Menu Client";
        public const string NomeProgrammaBeauty = "Lanrotia Beauty Client";
        public const string NomeProgrammaRetail = "Lanrotia Retail Client";
        public const string NomeProgrammaPlan = "Lanrotia Plan Client";
        /// <summary>
        /// Parameter names read from the installer context in Install. ParUsaPalmSecure and
        /// ParUsaCodiceTessera are also matched as appSettings keys in Start.exe.config.
        /// </summary>
        public const string ParUsaPalmSecure = "UsaPalmSecure";
        public const string ParUsaCodiceTessera = "UsaCodiceTessera";
        public const string ParAttivaLoginBio = "AttivaLoginBio";
        public const string ParAttivaLoginTessera = "AttivaLoginTessera";
        public const string ParIndirizzoSrv = "IndirizzoSrv";
        public const string ParPortaSrv = "PortaSrv";
        public const string ParCanaleSrv = "CanaleSrv";
        public const string ParNomeConnessioneSrv = "NomeConnessioneSrv";
        public const string ParUtenteDefault = "UtenteDefault";
        public const string ParPasswordDefault = "PasswordDefault";
        public const string ParDisableJavascriptDebugger = "DisableJavascriptDebugger";
        public const string ParVisualizzaParametriLive = "VisualizzaParametriLive";
        public const string ParIsConnessioneMexalAttiva = "IsConnessioneMexalAttiva";

        /// <summary>
        /// Designer container created in InitializeComponent and released in Dispose; nothing is
        /// added to it in this class.
        /// </summary>
        private System.ComponentModel.Container components;
        
        /// <summary>
        /// Costruttore 
        /// </summary>
        public InstallerClient()
        {
            //
            // Richiesto per il supporto della finestra di progettazione
            //
            InitializeComponent();
        }

        /// <summary> 
        /// Ogni risorsa in uso deve essere ripulita
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        #region Codice generato da Progettazione componenti

        /// <summary> 
        /// Metodo necessario per il supporto della finestra di progettazione. Non modificare
        /// il contenuto del metodo con l'editor di codice.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
        }
        #endregion

        /// <summary>
        /// Installa 
        /// </summary>
        /// <param name="stateSaver"></param>
        /// <returns></returns>
        public override void Install(IDictionary stateSaver)
        {
            // Stays empty when no ProductName parameter is passed. That skips both the early exit
            // below and the per-product port defaults in VisualizzaFormInstall.
            string productName = string.Empty;
            base.Install(stateSaver);
            if (Context.Parameters.ContainsKey("ProductName"))
            {
                productName = Context.Parameters["ProductName"];
                // The name goes into stateSaver because Uninstall receives this dictionary back as
                // savedState and uses it to find the registry key to delete. Updating an existing
                // entry instead of calling Add avoids a duplicate-key exception.
                if (stateSaver.Contains("ProductName"))
                {
                    stateSaver["ProductName"] = Context.Parameters["ProductName"];
                }
                else
                {
                    stateSaver.Add("ProductName", Context.Parameters["ProductName"]);
                }
            }
            try
            {
                // The install folder is the directory that holds this assembly, as found by
                // GetPath.
                string path = this.GetPath();
                if (Directory.Exists(path))
                {
                    // Adds an allow rule giving the Everyone account full control of the folder,
                    // inherited by subfolders and files.
                    AddDirectorySecurity(path,
                                        "everyone",
                                        System.Security.AccessControl.FileSystemRights.FullControl,
                                        System.Security.AccessControl.AccessControlType.Allow,
                                        System.Security.AccessControl.InheritanceFlags.ContainerInherit | System.Security.AccessControl.InheritanceFlags.ObjectInherit,
                                        System.Security.AccessControl.PropagationFlags.None);
                }
            }
            catch (Exception ex)
            {
                // A failure here does not stop the install. It is written to the event log under
                // the InstallerClient source when that is possible, and the user only sees a
                // warning.
                try
                {
                    System.Diagnostics.EventLog.WriteEntry("InstallerClient", "Eccezione: " + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
                MessageBox.Show("Non è possibile impostare i permessi nella cartella, il programma potrebbe non funzionare correttamente. Per i dettagli consultare il file di log di Windows", Utility.Multilingua.GetRisorsa("Attenzione"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }

            // For this name, compared case-insensitively, setup ends after the folder permissions:
            // no parameters are read, no files are written and no antivirus notice is shown.
            if (string.Compare(productName, "Client SIA", true) == 0)
            {
                return;
            }


            String usaPalmSecure = string.Empty;
            String usaCodiceTessera = string.Empty;
            String attivaLoginBio = string.Empty;
            String attivaLoginTessera = string.Empty;
            String indirizzoSrv = string.Empty;
            String portaSrv = string.Empty;
            String canaleSrv = string.Empty;
            String nomeConnessioneSrv = string.Empty;
            String utenteDefault = string.Empty;
            String passwordDefault = string.Empty;
            String disableJavascriptDebugger = string.Empty;
            bool visualizzaParLive = false;
            bool isVisualizzaMexal = false;
            // bPortaPresente tracks the one parameter with no default. bParametriPresenti becomes
            // true once any of the nine string parameters is non-empty; default user, default
            // password and the two boolean flags never set it.
            bool bPortaPresente = true;
            bool bParametriPresenti = false;



            // Each parameter is copied only if its key exists; a key given with an empty value is
            // treated below exactly like an absent one.
            if (Context.Parameters.ContainsKey(ParUsaPalmSecure))
            {
                usaPalmSecure = Context.Parameters[ParUsaPalmSecure];
            }
            if (Context.Parameters.ContainsKey(ParUsaCodiceTessera))
            {
                usaCodiceTessera = Context.Parameters[ParUsaCodiceTessera];
            }
            if (Context.Parameters.ContainsKey(ParAttivaLoginBio))
            {
                attivaLoginBio = Context.Parameters[ParAttivaLoginBio];
            }
            if (Context.Parameters.ContainsKey(ParAttivaLoginTessera))
            {
                attivaLoginTessera = Context.Parameters[ParAttivaLoginTessera];
            }
            if (Context.Parameters.ContainsKey(ParIndirizzoSrv))
            {
                indirizzoSrv = Context.Parameters[ParIndirizzoSrv];
            }
            if (Context.Parameters.ContainsKey(ParPortaSrv))
            {
                portaSrv = Context.Parameters[ParPortaSrv];
            }
            if (Context.Parameters.ContainsKey(ParCanaleSrv))
            {
                canaleSrv = Context.Parameters[ParCanaleSrv];
            }
            if (Context.Parameters.ContainsKey(ParNomeConnessioneSrv))
            {
                nomeConnessioneSrv = Context.Parameters[ParNomeConnessioneSrv];
            }
            if (Context.Parameters.ContainsKey(ParUtenteDefault))
            {
                utenteDefault = Context.Parameters[ParUtenteDefault];
            }
            if (Context.Parameters.ContainsKey(ParPasswordDefault))
            {
                passwordDefault = Context.Parameters[ParPasswordDefault];
            }
            if (Context.Parameters.ContainsKey(ParDisableJavascriptDebugger))
            {
                disableJavascriptDebugger = Context.Parameters[ParDisableJavascriptDebugger];
            }
            if (Context.Parameters.ContainsKey(ParVisualizzaParametriLive))
            {
                // A value TryParse cannot read, such as "1" or "yes", leaves the flag false.
                bool.TryParse(Context.Parameters[ParVisualizzaParametriLive], out visualizzaParLive);
            }
            if (Context.Parameters.ContainsKey(ParIsConnessioneMexalAttiva))
            {
                bool.TryParse(Context.Parameters[ParIsConnessioneMexalAttiva], out isVisualizzaMexal);
            }

            // Missing values get defaults here, so the four login flags reach SalvaFileConfigStart
            // as "false" rather than empty. As a result, those settings are written whenever that
            // method runs from Install.
            if (string.IsNullOrEmpty(usaPalmSecure))
            {
                //Default
                usaPalmSecure = "false";
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(usaCodiceTessera))
            {
                //Default
                usaCodiceTessera = "false";
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(attivaLoginBio))
            {
                //Default
                attivaLoginBio = "false";
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(attivaLoginTessera))
            {
                //Default
                attivaLoginTessera = "false";
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(indirizzoSrv))
            {
                //Default
                indirizzoSrv = "localhost";
            }
            else
            {
                bParametriPresenti = true;
            }
            // The port has no default, so whether it was given is what chooses between the silent
            // path and the prompt below.
            if (string.IsNullOrEmpty(portaSrv))
            {
                bPortaPresente = false;
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(canaleSrv))
            {
                //Default
                canaleSrv = "gtcp";
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(nomeConnessioneSrv))
            {
                //Default
                nomeConnessioneSrv = "Server";
            }
            else
            {
                bParametriPresenti = true;
            }
            if (string.IsNullOrEmpty(disableJavascriptDebugger))
            {
                //Default
                disableJavascriptDebugger = "false";
            }
            else
            {
                bParametriPresenti = true;
            }

            // There are three paths: parameters with a port configure silently, parameters without
            // a port ask the user, and no parameters open the form directly.
            if (bParametriPresenti)
            {
                //Parametri presenti ma senza porta, chiedo se aprire il form amministrazione
                if( !bPortaPresente)
                {
                    // Answering No throws, which makes the install fail; answering Yes opens the
                    // form, and cancelling the form also throws.
                    if (DialogResult.Yes == MessageBox.Show(Utility.Multilingua.GetRisorsa("MsgConfigAutoParametri"), Utility.Multilingua.GetRisorsa("Attenzione"), MessageBoxButtons.YesNo, MessageBoxIcon.Asterisk))
                    {
                        VisualizzaFormInstall(productName, visualizzaParLive, isVisualizzaMexal);
                    }
                    else
                    {
                        throw new Exception(Utility.Multilingua.GetRisorsa("InstallazioneInterrotta"));
                    }
                    // Login settings are saved only if a default user or password was given, or
                    // one of the four login keys was passed at all. The check uses key presence
                    // because those variables were already defaulted to "false" above.
                    if(!string.IsNullOrEmpty(utenteDefault) || !string.IsNullOrEmpty(passwordDefault) || Context.Parameters.ContainsKey(ParUsaPalmSecure) || Context.Parameters.ContainsKey(ParUsaCodiceTessera) || Context.Parameters.ContainsKey(ParAttivaLoginBio) || Context.Parameters.ContainsKey(ParAttivaLoginTessera))
                    {
                        this.SalvaFileConfigStart(usaPalmSecure, usaCodiceTessera, attivaLoginBio, attivaLoginTessera, utenteDefault, passwordDefault);
                    }
                    
                }
                else
                {
                    //Parametri completi, non apro form amministrazione
                    CreaConnessione(nomeConnessioneSrv, indirizzoSrv, portaSrv);
                    // CreaConnessione runs first because it deletes and recreates Remoting.config;
                    // SalvaFileConfigStart then adds the login attributes to the new file rather
                    // than having them wiped. Both methods return false on failure, which is not
                    // checked here.
                    SalvaFileConfigStart(usaPalmSecure, usaCodiceTessera, attivaLoginBio, attivaLoginTessera, utenteDefault, passwordDefault);
                }
                // This is an exact, case-sensitive match, so "True" or "TRUE" leaves the debugger
                // settings untouched.
                if (disableJavascriptDebugger =="true")
                {
                    this.SetDisableJavascriptDebugging();
                }
            }
            else
            {
                //Non ci sono parametri, apro form amministrazione
                VisualizzaFormInstall(productName, visualizzaParLive, isVisualizzaMexal);
                // With no parameters, only a default user or password triggers the save; the palm,
                // card and login flags are then written as "false" from the defaults.
                if (!string.IsNullOrEmpty(utenteDefault) || !string.IsNullOrEmpty(passwordDefault))
                {
                    this.SalvaFileConfigStart(usaPalmSecure, usaCodiceTessera, attivaLoginBio, attivaLoginTessera, utenteDefault, passwordDefault);
                }
            }

            // Reached at the end of every path that does not throw, the silent one included; only
            // the early product-name exit skips this notice.
            string messaggioAntivirus = "Se è installato un antivirus, aggiungere nelle eccezioni:\r\n" +
                                       "- Tutti i file eseguibili presenti nella cartella del client (il file Applicazione.exe va aggiunto dopo la prima connessione)\r\n" +
                                       "- Il percorso su cui è installato il client.\r\n\r\n" +
                                       "Per ulteriori dettagli consultare il chiarimento su EasyPass raggiungibile dal link sottostante.";

            Utility.LinkMessageBox.Show("ATTENZIONE", messaggioAntivirus, "Apri chiarimento 48881", "https://easypass.example/Soluzione/48881", SystemIcons.Warning);

        }

        /// <summary>
        /// Viasaulizza form di installazione
        /// </summary>
        /// <param name="productName"></param>
        private static void VisualizzaFormInstall(string productName, bool visualizzaLive, bool isVisualizzaMexal)
        {
            // In this installer path the first argument is true and the all-channels flag is
            // always false.
            var frm = new Utility.FormInstall(true, false, visualizzaLive, isVisualizzaMexal);

            // Each known product name pre-fills a local connection on localhost with its own port:
            // Menu 7600, Retail 7700, Beauty 7800, Plan 7900. For example, NomeProgrammaRetail
            // gives port 7700. Any other name keeps the form's own defaults.
            if ( !string.IsNullOrEmpty(productName) )
            {
                if (productName.Equals(NomeProgrammaMenu))
                {
                    frm.ImpostaDefaultCampi(Utility.Multilingua.GetRisorsa("ConnessioneLocale"), "localhost", 7600);
                }
                else
                    if (productName.Equals(NomeProgrammaRetail))
                    {
                        frm.ImpostaDefaultCampi(Utility.Multilingua.GetRisorsa("ConnessioneLocale"), "localhost", 7700);
                    }
                    else
                        if (productName.Equals(NomeProgrammaBeauty))
                        {
                            frm.ImpostaDefaultCampi(Utility.Multilingua.GetRisorsa("ConnessioneLocale"), "localhost", 7800);
                        }
                        else
                            if (productName.Equals(NomeProgrammaPlan))
                            {
                                frm.ImpostaDefaultCampi(Utility.Multilingua.GetRisorsa("ConnessioneLocale"), "localhost", 7900);
                            }
            }
            // TopMost keeps the form above other windows, and ShowDialog blocks until the form
            // closes.
            frm.TopMost = true;
            System.Windows.Forms.DialogResult dr = frm.ShowDialog();
            // Only Cancel aborts the install by throwing; every other dialog result lets Install
            // continue.
            if( dr == System.Windows.Forms.DialogResult.Cancel )
            {
                throw new Exception( Utility.Multilingua.GetRisorsa("InstallazioneInterrotta") );
            }
        }
        

        /// <summary>
        /// Disinstalla
        /// </summary>
        /// <param name="savedState"></param>
        /// <returns></returns>
        public override void Uninstall(IDictionary savedState)
        {
            string productName;
            // savedState holds what Install stored; without a ProductName entry, no registry key
            // is removed.
            if (savedState.Contains("ProductName"))
            {
                productName = (string)savedState["ProductName"];
                if (string.Compare(productName, "Client SIA", true) != 0)
                {
                    try
                    {
                        // Failures here, such as a key that still has subkeys or no rights on
                        // HKLM, are ignored so that uninstall continues.
                        InstallerClient.EliminaChiaveRegistry(productName);
                    }
                    catch
                    {
                    }
                }
            }
            base.Uninstall(savedState);

            // This is the folder of this assembly, the same one Install granted permissions on.
            string path = this.GetPath();
            try
            {
                if (path != string.Empty)
                {
                    // DLL files are deleted one by one first, then the folder with everything left
                    // in it. Any failure, such as a locked file, silently stops the cleanup and
                    // leaves the remaining files in place.
                    string[] path_files = Directory.GetFiles(path, "*.dll");
                    foreach (string path_file in path_files)
                    {
                        File.Delete(path_file);
                    }
                    Directory.Delete(path, true);
                }
            }
            catch
            {
            }

        }
        /// <summary>
        /// Rimuovo la chiave di registro del mio programma
        /// </summary>
        public static void EliminaChiaveRegistry(String productName)
        {
            RegistryKey key = Registry.LocalMachine;
            // Removes HKLM\SOFTWARE\<productName>. The false argument means an absent key is not
            // an error; a key with child subkeys makes the call throw.
            key.DeleteSubKey("SOFTWARE\\" + productName, false);
        }
        /// <summary>
        /// Restitusce il percorso di installazione
        /// </summary>
        /// <returns></returns>
        private string GetPath()
        {
            try
            {
                // Uses the assembly that defines the running installer type, and its directory is
                // the result. For example, a Location of C:\App\ClientInstall.exe gives C:\App.
                System.Reflection.Assembly assm = System.Reflection.Assembly.GetAssembly(this.GetType());
                string pathApp = assm.Location;
                pathApp = System.IO.Path.GetDirectoryName(pathApp);
                return pathApp;
            }
            catch
            {
                // Uninstall checks for this empty result. The other callers pass it to
                // Path.Combine, which then yields a bare file name resolved against the current
                // directory.
                return string.Empty;
            }
        }
        /// <summary>
        /// CReazione di una connessione
        /// </summary>
        private bool CreaConnessione(string nomeConnessione, string indirizzoServer, string portaServer)
        {
            // Returns false after showing a warning if any step fails. By then the old
            // Remoting.config may already have been deleted.
            bool result = true;
            try
            {
                //Elimino il file se esiste
                string pathFileRemoting = Path.Combine(this.GetPath(), "Remoting.config");

                if (File.Exists(pathFileRemoting))
                {
                    // The file is replaced rather than edited, so any channels already configured
                    // are lost and the new channel is the only entry.
                    File.Delete(pathFileRemoting);
                }

                this.CreaFileConfigurazione();

                XmlDocument doc = new XmlDocument();
                doc.Load(pathFileRemoting);

                //Nuovo canale
                string ordine = "0";
                string url = string.Format("{0}://{1}:{2}/BrokerFacade", "gtcp", indirizzoServer, portaServer);

                XmlElement newElem = doc.CreateElement("Canale");
                newElem.SetAttribute("nome", nomeConnessione);
                newElem.SetAttribute("ordine", ordine);
                newElem.SetAttribute("url", url);
                // /Canali is an absolute XPath for the root written by CreaFileConfigurazione. A
                // root with another name would return null here and fall into the catch.
                doc.DocumentElement.SelectSingleNode("/Canali").AppendChild(newElem);

                doc.Save(pathFileRemoting);
            }
            catch
            {
                MessageBox.Show(Utility.Multilingua.GetRisorsa("ErrConfigPermessi"), Utility.Multilingua.GetRisorsa("Connessione"), MessageBoxButtons.OK, MessageBoxIcon.Warning);
                result = false;
            }
            return result;

        }
        /// <summary>
        /// creazione file in caso di connessione
        /// </summary>
        private void CreaFileConfigurazione()
        {
            // File.Create creates or truncates the file, leaving only an empty Canali root for
            // CreaConnessione to load.
            string pathFileRemoting = Path.Combine(this.GetPath(), "Remoting.config");
            FileStream fs = File.Create(pathFileRemoting);
            string cnt = "<Canali>\r\n</Canali>";
            // The text is encoded with the system's default ANSI code page.
            fs.Write(Encoding.Default.GetBytes(cnt), 0, cnt.Length);
            fs.Close();
        }

        /// <summary>
        /// Writes login options into two files that must already exist next to this assembly:
        /// appSettings entries in Start.exe.config and root attributes in Remoting.config. A
        /// missing file is skipped. Any exception, such as an add element without a key or value
        /// attribute, returns false and skips the remaining steps.
        /// </summary>
        private bool SalvaFileConfigStart(string usaPalmSecure, string usaCodiceTessera, string attivaLoginBio, string attivaLoginTessera, string utenteDefault, string passwordDefault)
        {
            bool result = true;
            try
            {
                string startPath = Path.Combine(GetPath(), "Start.exe.config");
                if (File.Exists(startPath))
                {
                    XmlDocument doc = new XmlDocument();
                    doc.Load(startPath);
                    // The path is relative to the root element, so it matches the usual
                    // configuration/appSettings/add layout.
                    XmlNodeList xNodeList = doc.DocumentElement.SelectNodes("appSettings/add");
                    bool trovatoutentedefault = false;
                    bool trovatapassworddefault = false;
                    foreach (XmlNode n in xNodeList)
                    {
                        // Existing keys are overwritten only when the new value is non-empty. The
                        // palm and card keys are never added if absent, unlike UserName and
                        // Password below.
                        if (n.Attributes["key"].Value.Equals(ParUsaPalmSecure) && !string.IsNullOrEmpty(usaPalmSecure))
                        {
                            n.Attributes["value"].Value = usaPalmSecure;
                        }
                        if (n.Attributes["key"].Value.Equals(ParUsaCodiceTessera) && !string.IsNullOrEmpty(usaCodiceTessera))
                        {
                            n.Attributes["value"].Value = usaCodiceTessera;
                        }
                        if (n.Attributes["key"].Value.Equals("UserName"))
                        {
                            // The found flag is set even when the new value is empty, so an
                            // existing entry is never duplicated by the add step below.
                            trovatoutentedefault = true;
                            if (!string.IsNullOrEmpty(utenteDefault))
                            {
                                n.Attributes["value"].Value = utenteDefault;
                            }
                        }
                        if (n.Attributes["key"].Value.Equals("Password"))
                        {
                            trovatapassworddefault = true;
                            if (!string.IsNullOrEmpty(passwordDefault))
                            {
                                n.Attributes["value"].Value = passwordDefault;
                            }
                        }
                    }

                    //Se non trovo i parametri aggiungo lu utente e password di default
                    if (!trovatoutentedefault && !string.IsNullOrEmpty(utenteDefault))
                    {
                        // Appends a missing UserName entry under the first appSettings element,
                        // but only when a value was given; the Password block below works the same
                        // way.
                        XmlElement newElem = doc.CreateElement("add");
                        newElem.SetAttribute("key", "UserName");
                        newElem.SetAttribute("value", utenteDefault);
                        doc.DocumentElement.SelectSingleNode("appSettings").AppendChild(newElem);
                    }
                    if (!trovatapassworddefault && !string.IsNullOrEmpty(passwordDefault))
                    {
                        XmlElement newElem = doc.CreateElement("add");
                        newElem.SetAttribute("key", "Password");
                        newElem.SetAttribute("value", passwordDefault);
                        doc.DocumentElement.SelectSingleNode("appSettings").AppendChild(newElem);
                    }

                    doc.Save(startPath);

                }

                // Runs whenever either flag is non-empty. From Install both are at least "false",
                // so these attributes are always written when Remoting.config exists.
                if (!string.IsNullOrEmpty(attivaLoginBio) || !string.IsNullOrEmpty(attivaLoginTessera) )
                {
                    startPath = Path.Combine(GetPath(), "Remoting.config");
                    if (File.Exists(startPath))
                    {
                        XmlDocument doc = new XmlDocument();
                        doc.Load(startPath);
                        if (!string.IsNullOrEmpty(attivaLoginBio))
                        {
                            // If the attribute is missing, it is first appended empty and then
                            // set, so it ends up with the given value either way.
                            if( !doc.DocumentElement.HasAttribute("IsAttivaLoginBiometrico") )
                            {
                                XmlAttribute attributeIsAttivaLoginBiometrico = doc.CreateAttribute("IsAttivaLoginBiometrico");
                                doc.DocumentElement.Attributes.Append(attributeIsAttivaLoginBiometrico);
                            }
                            doc.DocumentElement.SetAttribute("IsAttivaLoginBiometrico", attivaLoginBio);
                        }
                        if (!string.IsNullOrEmpty(attivaLoginTessera))
                        {
                            if (!doc.DocumentElement.HasAttribute("IsAttivaLoginCodiceTessera"))
                            {
                                XmlAttribute attributeIsAttivaLoginCodiceTessera = doc.CreateAttribute("IsAttivaLoginCodiceTessera");
                                doc.DocumentElement.Attributes.Append(attributeIsAttivaLoginCodiceTessera);
                            }
                            doc.DocumentElement.SetAttribute("IsAttivaLoginCodiceTessera", attivaLoginTessera);
                        }

                        doc.Save(startPath);
                    }
                    
                }
            }
            catch
            {
                result = false;
            }
            return result;
        }

        /// <summary>
        /// Switches Internet Explorer's two script debugger values under the current user's key to
        /// "yes" when they currently read "no".
        /// </summary>
        private void SetDisableJavascriptDebugging()
        {
            string subKey = @"Software\Microsoft\Internet Explorer\Main";

            try
            {
                //Senza non funziona Win7
                RegistryPermission connectPermission = new RegistryPermission(RegistryPermissionAccess.Write, @"HKEY_CURRENT_USER\"+subKey );
                // A failed permission demand is only logged; the registry write below is attempted
                // anyway.
                connectPermission.Demand();
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.EventLog.WriteEntry("InstallerClient", "Eccezione in SetDisableJavascriptDebugging RegistryPermission.Demand: " + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
            }

            try
            {
                // Opens the key for writing under HKCU of the account running setup. If the key is
                // missing, OpenSubKey returns null and the next call throws; the catch logs it.
                RegistryKey skey = Registry.CurrentUser.OpenSubKey(subKey, true);

                String valoredebug = (String)skey.GetValue("Disable Script Debugger");
                // Values that are absent, or anything other than "no" in any letter case, are left
                // unchanged. A non-string value makes the cast throw, which is logged by the
                // catch.
                if (valoredebug != null && valoredebug.ToLower() == "no")
                {
                    skey.SetValue("Disable Script Debugger", "yes");
                }
                valoredebug = (String)skey.GetValue("DisableScriptDebuggerIE");
                if (valoredebug != null && valoredebug.ToLower() == "no")
                {
                    skey.SetValue("DisableScriptDebuggerIE", "yes");
                }

                if (skey != null)
                {
                    skey.Close();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    System.Diagnostics.EventLog.WriteEntry("InstallerClient", "Eccezione in SetDisableJavascriptDebugging : " + ex.ToString(), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
            }

        }

        /// <summary>
        ///  Fa il kill di tutti i programmi prima di installarli
        /// </summary>
        protected override void OnBeforeInstall(IDictionary savedState)
        {
            // Runs before the install step and stops client processes started from the install
            // folder. After Applicazione there is a two-second pause, taken only when at least one
            // instance was killed.
            base.OnBeforeInstall(savedState);
            KillExeClientAttivi("Start");
            if (KillExeClientAttivi("Applicazione"))
            {
                System.Threading.Thread.Sleep(2000);
            }
            KillExeClientAttivi("ClientInstall");
            KillExeClientAttivi("Tastiera");
        }

        /// <summary>
        /// Termina i processi del client in esecuzione dalla cartella di installazione
        /// </summary>
        /// <returns></returns>
        private bool KillExeClientAttivi(String nome)
        {
            // True when at least one process was killed.
            bool trovato = false;
            try
            {
                // Any exception, such as access denied on MainModule, ends the scan for the
                // remaining processes and returns what was found so far.
                Process processoCorrente = Process.GetCurrentProcess();
                Process[] processi = Process.GetProcessesByName(nome);
                if (processi.Length > 0)
                {
                    foreach (Process pr in processi)
                    {
                        // A process matches only if its main module path equals <install
                        // folder>\<nome>.exe exactly. The comparison is case-sensitive, so a path
                        // reported in different case is not killed. The current process is always
                        // skipped by the Id check.
                        string filename = Path.Combine(GetPath(), nome + ".exe");
                        if (processoCorrente.Id != pr.Id &&
                            pr.MainModule.FileName.Equals(filename))
                        {
                            pr.Kill();
                            trovato = true;
                        }
                    }
                }
            }
            catch
            {
            }
            return trovato;
        }

        /// <summary>
        /// CReazione dei permessi di scrittura
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns></returns>
        public static void AddDirectorySecurity(string fileName,
                                 string account,
                                 FileSystemRights rights,
                                 AccessControlType controlType,
                                 InheritanceFlags inheritanceFlags,
                                 PropagationFlags propagationFlags)
        {
            // Create a new DirectoryInfo object.
            DirectoryInfo dInfo = new DirectoryInfo(fileName);

            // Get a DirectorySecurity object that represents the 
            // current security settings.
            DirectorySecurity dSecurity = dInfo.GetAccessControl();

            // Add the FileSystemAccessRule to the security settings. 
            dSecurity.AddAccessRule(new FileSystemAccessRule(account,
                                                             rights, inheritanceFlags, propagationFlags, controlType));

            // Set the new access settings.
            dInfo.SetAccessControl(dSecurity);

        }

    }
}
