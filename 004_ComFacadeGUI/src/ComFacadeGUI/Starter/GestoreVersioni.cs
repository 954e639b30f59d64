using System;
using System.Security.Cryptography;
using System.Collections;
using System.IO;
using System.Text;
using System.Diagnostics;
using System.Net;
using System.Xml;

using frwsys;

using ICSharpCode.SharpZipLib.Zip;


namespace ComFacadeGUI.Starter
{
    /// <summary>
    /// Gestisce il meccanismo di aggiormamento automatico del client. Il client lo invoca per verificare le
    /// versioni degli assembly se non sono aggiornate con le versioni attuali del client richiede gli
    /// assembly aggiornati e procede a sostituire quelli non aggiornati all'avvio
    /// </summary>
    public sealed class GestoreVersioni : MarshalByRefObject, IGestoreVersioni
    {
        /// <summary>
        /// Each instance generates its own key pair. The public key from GetChiavePubblica only
        /// works with the instance that decrypts.
        /// </summary>
        private RSACryptoServiceProvider mRsa;

        /// <summary>
        /// Costruttore: verifica il broker e inizializza il provider RSA
        /// </summary>
        public GestoreVersioni()
        {
            try
            {
                // Creating the broker must succeed with no error, otherwise the service refuses to
                // build; any failure is rethrown with the "AutoUpdate client: " prefix.
                FacadeComune.Protocollo.BrokerFacade broker = new FacadeComune.Protocollo.BrokerFacade(true);
                if (broker.Errore != string.Empty)
                    throw new Exception(broker.Errore);
            }
            catch (Exception e)
            {
                throw new Exception("AutoUpdate client: " + e.ToString());
            }

            try
            {
                mRsa = new RSACryptoServiceProvider();
            }
            catch
            {
                // If the default provider can't be created, the key container is taken from the
                // machine key store instead.
                CspParameters csp = new CspParameters();
                csp.Flags = CspProviderFlags.UseMachineKeyStore;
                mRsa = new RSACryptoServiceProvider(csp);
            }
        }

        /// <summary>
        /// Indica al framework di non chiamare l' InitializeLifetimeService() sull' anchor predefinito del 
        /// subsystem remoting, altrimenti l' oggetto verrebbe rilasciato alla morte dell' anchor
        /// </summary>
        public override object InitializeLifetimeService()
        {
            return null;
        }

        /// <summary>
        /// Ritorna il messaggio di benvenuto.
        /// </summary>
        public string GetMessaggioBenvenuto(string messaggio)
        {
            // Always returns the same fixed text, whatever messaggio contains.
            return "RISPOSTA MESSAGGIO BENVENUTO EXAMPLESOFT FRW";
        }

        /// <summary>
        /// Ritorna l' elenco dei nomi assembly client e le relative versioni presenti sul server
        /// </summary>
        public Hashtable GetVersioniClient(Version versioneStart)
        {
            // In live mode the share connection stays open while the folders are read and is
            // disposed in finally.
            NetworkConnection conn = null;

            try
            {
                string cartellaClient = frwsys.ImpostazioniApplicazione.CartellaClient;

                //se non è un ws di AU
                if (frwsys.ImpostazioniApplicazione.IsLive)
                {
                    frwsys.Predesk.DTODataCenter param = frwsys.Predesk.SessioneLive.GetParDataCenter();
                    if (!string.IsNullOrEmpty(param.RepoUser))
                        conn = new frwsys.NetworkConnection(param.RepoServer, new NetworkCredential(param.RepoUser, param.RepoPwd));

                    // In live mode the repository server replaces the local client folder as the
                    // root to scan.
                    cartellaClient = param.RepoServer;
                }

                Hashtable Versioni = new Hashtable();

                //prendo i file nella cartella base                        
                GetVersioniClient(cartellaClient, "", Versioni);
                
                //passo a tutte le elementi nella cartella base e controllo se sono directory
                string[] elementi = Directory.GetDirectories(cartellaClient);

                // Only the root and its immediate subfolders are scanned; files nested deeper are
                // never listed.
                foreach (string elemento in elementi)
                {
                    this.GetVersioniClient(cartellaClient, Path.GetFileName(elemento), Versioni);
                }

                return Versioni;
            }
            catch (Exception e)
            {
                throw new Exception("AutoUpdate client: " + e.ToString());
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }

        /// <summary>
        /// Keys are the bare file name for the root, or "sub\file" for a subfolder; these are the
        /// same relative names GetAssemblyClient accepts.
        /// </summary>
        private void GetVersioniClient(string baseDir, string subDir, Hashtable versioni)
        {
            string dir = baseDir;
            if (!string.IsNullOrEmpty(subDir))
                dir = Path.Combine(dir, subDir);
            
            
            Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "Pre GetFiles");
            string[] files = Directory.GetFiles(dir);
            
            Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "Post GetFiles");

            foreach (string file in files)
            {
                Version ver;
                try
                {
                    // A version is read only if the first ".dll" or ".exe" ends the name, so
                    // "a.dll" qualifies but "a.dll.config" does not. The check is case-sensitive.
                    if ((file.IndexOf(".dll") > -1 && file.IndexOf(".dll") + 4 == file.Length) || (file.IndexOf(".exe") > -1 && file.IndexOf(".exe") + 4 == file.Length))
                        ver = new Version(FileVersionInfo.GetVersionInfo(file).FileVersion);
                    else
                        ver = null;
                }
                catch
                {
                    // Any failure, such as a missing FileVersion, stores null, so the file is
                    // still listed but has no version.
                    ver = null;
                }

                string f = Path.GetFileName(file);
                if (string.IsNullOrEmpty(subDir))
                    versioni.Add(f, ver);
                else
                    versioni.Add(Path.Combine(subDir, f), ver);
            }
        }

        /// <summary>
        /// The trailing separator stops prefix matches on sibling folders, e.g. base "C:\Client"
        /// must not accept "C:\ClientOld\x.dll". GetFullPath resolves ".." before the check.
        /// </summary>
        private static bool IsInCartella(string baseDir, string percorso)
        {
            string basePath = Path.GetFullPath(baseDir);
            if (!basePath.EndsWith(Path.DirectorySeparatorChar.ToString()))
                basePath += Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(percorso);
            return fullPath.StartsWith(basePath, StringComparison.OrdinalIgnoreCase);
        }

        private string DecriptaMessaggio(byte[] messaggio)
        {
            UnicodeEncoding ByteConverter = new UnicodeEncoding();
            // false selects PKCS#1 v1.5 padding, so the sender must encrypt without OAEP, using
            // this instance's public key.
            byte[] bts = mRsa.Decrypt(messaggio, false);
            // The plaintext is read as UTF-16, so the sender must encode with UnicodeEncoding too.
            return ByteConverter.GetString(bts);
        }

        private void DecriptaLogin(byte[] datiLogin, out string nome, out string password)
        {
            string login = DecriptaMessaggio(datiLogin);
            // Without the separator the whole text is the name and the password is empty.
            int idx = login.IndexOf("1%&6ym!-");
            if (idx == -1)
            {
                nome = login;
                password = string.Empty;
            }
            else
            {
                nome = login.Substring(0, idx);
                password = login.Substring(idx + "1%&6ym!-".Length);
            }
        }

        private void GetVersioneClientLive(
            out string famiglia, out string prodotto, out string verCommServer, out string verClient, out string verClientStart)
        {
            famiglia = string.Empty;
            prodotto = string.Empty;
            verCommServer = string.Empty;
            verClient = string.Empty;
            verClientStart = string.Empty;

            string percorso = Path.Combine(frwsys.ImpostazioniApplicazione.CartellaInstallazione, "VersioniClient.xml");
            if (File.Exists(percorso))
            {
                XmlDocument doc = new XmlDocument();
                // A null resolver keeps Load from fetching external DTDs or entities.
                doc.XmlResolver = null;
                doc.Load(percorso);

                // Only the first Server and Versioni nodes are read. A missing node leaves the
                // empty strings, while a missing attribute returns null and makes .Value throw.
                XmlNodeList listaNodi = doc.DocumentElement.SelectNodes("/Dati/Server");
                if (listaNodi != null && listaNodi.Count > 0)
                {
                    XmlNode nodo = listaNodi[0];
                    famiglia = nodo.Attributes["Famiglia"].Value;
                    prodotto = nodo.Attributes["Prodotto"].Value;
                    verCommServer = nodo.Attributes["VersioneCommercialeServer"].Value;
                }
                listaNodi = doc.DocumentElement.SelectNodes("/Dati/Versioni");
                if (listaNodi != null && listaNodi.Count > 0)
                {
                    XmlNode nodo = listaNodi[0];
                    verClient = nodo.Attributes["Client"].Value;
                    verClientStart = nodo.Attributes["ClientStart"].Value;
                }
            }
            else
            {
                // A missing file is an error, not a fallback to empty values.
                throw new Exception("GetVersioneClientLive - File versioni client mancante");
            }
        }

        /// <summary>
        /// Analizza i nomi degli assembly richiesti dal client e ritorna uno stream contenenti gli assembly
        /// </summary>
        public byte[] GetAssemblyClient(byte[] login, IList fileRichiesti)
		{
            NetworkConnection conn = null;
            try
            {
                // Same root choice as GetVersioniClient, so requested names resolve against the
                // folder that was listed.
                string cartellaClient = frwsys.ImpostazioniApplicazione.CartellaClient;

                //se non è un ws di AU
                if (frwsys.ImpostazioniApplicazione.IsLive)
                {
                    frwsys.Predesk.DTODataCenter param = frwsys.Predesk.SessioneLive.GetParDataCenter();
                    if (!string.IsNullOrEmpty(param.RepoUser))
                        conn = new frwsys.NetworkConnection(param.RepoServer, new NetworkCredential(param.RepoUser, param.RepoPwd));

                    cartellaClient = param.RepoServer;
                }

                
                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 1");

                //creo il flusso da restituire
                MemoryStream ms = new MemoryStream();
                //creo lo stream di uscita
                ZipOutputStream zipOut = new ZipOutputStream(ms);
                //imposto la compressione
                zipOut.SetLevel(ICSharpCode.SharpZipLib.Zip.Compression.Deflater.DEFAULT_COMPRESSION);
                //ciclo i file da trasmettere
                foreach (String f in fileRichiesti)
                {
                    //creo il path calcolato
                    string percorso = Path.Combine(cartellaClient, f);
                    //se il file non è presente nella cartella client sollevo un eccezzione
                    if (!IsInCartella(cartellaClient, percorso) || !File.Exists(percorso))
                        throw new Exception("AutoUpdate client: il client ha richiesto un file non presente");

                    // Every requested file must resolve inside the client folder and exist. One
                    // bad name fails the whole call, so no partial zip is returned.
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 2");

                    //apro i file e lo copio nel buffer gestito dallo strem di uscita
                    FileStream fs = File.Open(percorso, FileMode.Open, FileAccess.Read, FileShare.Read);
                    
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 3");

                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();

                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 4");

                    // The entry name is the requested relative name, so the client unpacks to the
                    // same layout.
                    ZipEntry ent = new ZipEntry(f);
                    zipOut.PutNextEntry(ent);
                    
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 5");

                    zipOut.Write(buffer, 0, buffer.Length);

                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 6");
                }
                //chiudo lo stream di uscita
                zipOut.Finish();
                
                // Finish writes the zip central directory; reading ms before it would give a
                // truncated archive.
                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 7");

                //creo il buffer da restituire
                byte[] retbuffer = new byte[ms.Length];
                //ci sposto il flusso dei dati
                ms.Position = 0;
                ms.Read(retbuffer, 0, retbuffer.Length);
                
                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClient 8");

                //richiudo lo stream
                zipOut.Close();

                // The bytes are copied before Close, because closing the zip stream also closes
                // ms.
                return retbuffer;
            }
            catch (Exception e)
            {
                throw new Exception("AutoUpdate client: " + e.ToString());
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }		
		}

		/// <summary>
		/// Ritorna la chiave pubblica per la criptazione delle informazioni in rete.
		/// </summary>
		public RSAParameters GetChiavePubblica()
		{
			return mRsa.ExportParameters(false);
		}

        /// <summary>
        /// Ritorna l' elenco dei nomi assembly del client start e le relative versioni presenti sul server
        /// </summary>
        public Hashtable GetVersioniClientStart(Version versioneStart)
        {
            NetworkConnection conn = null;

            try
            {
                string cartellaClientStart = frwsys.ImpostazioniApplicazione.CartellaClientStart;

                //se non è un ws di AU
                if (frwsys.ImpostazioniApplicazione.IsLive)
                {
                    frwsys.Predesk.DTODataCenter param = frwsys.Predesk.SessioneLive.GetParDataCenter();
                    if (!string.IsNullOrEmpty(param.RepoUser))
                        conn = new frwsys.NetworkConnection(param.RepoServer, new NetworkCredential(param.RepoUser, param.RepoPwd));

                    // "Start" is appended directly, so RepoServer needs a trailing separator, e.g.
                    // "\\srv\repo\" gives "\\srv\repo\Start".
                    cartellaClientStart = param.RepoServer + @"Start";
                }

                //creo un hash table per mettere tutte le info
                //e la aggancio allo stream di uscita
                Hashtable Versioni = new Hashtable();

                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetVersioniClientStart 0.1");

                //prendo i file nella cartella base
                this.GetVersioniClient(cartellaClientStart, "", Versioni);

                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetVersioniClientStart 0.2");

                //passo a tutte le elementi nella cartella base e controllo se sono directory
                string[] elementi = Directory.GetDirectories(cartellaClientStart);

                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetVersioniClientStart 0.3");

                foreach (string elemento in elementi)
                {
                    this.GetVersioniClient(cartellaClientStart, Path.GetFileName(elemento), Versioni);
                }

                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetVersioniClientStart 0.4");

                return Versioni;
            }
            catch (Exception e)
            {
                throw new Exception("AutoUpdate client start: " + e.ToString());
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }

        /// <summary>
        /// Ritorna uno stream compresso contenente tutti i file del client start
        /// </summary>
        public byte[] GetAssemblyClientStart(byte[] login)
        {
            NetworkConnection conn = null;
            try
            {
                string cartellaClientStart = frwsys.ImpostazioniApplicazione.CartellaClientStart;

                //se non è un ws di AU
                if (frwsys.ImpostazioniApplicazione.IsLive)
                {
                    frwsys.Predesk.DTODataCenter param = frwsys.Predesk.SessioneLive.GetParDataCenter();
                    if (!string.IsNullOrEmpty(param.RepoUser))
                        conn = new frwsys.NetworkConnection(param.RepoServer, new NetworkCredential(param.RepoUser, param.RepoPwd));

                    cartellaClientStart = param.RepoServer + @"Start";
                }

                //creo il flusso da restituire
                MemoryStream ms = new MemoryStream();
                //creo lo stream di uscita
                ZipOutputStream zipOut = new ZipOutputStream(ms);
                //imposto la compressione
                zipOut.SetLevel(ICSharpCode.SharpZipLib.Zip.Compression.Deflater.DEFAULT_COMPRESSION);
                
                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 1");

                // i file elencati da GetVersioniClientStart, sottocartelle comprese, con il nome relativo
                ICollection files = this.GetVersioniClientStart(null).Keys;

                // The file list comes from the server's own listing, root plus one subfolder
                // level, so every client start file is sent.
                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 2");

                foreach (string file in files)
                {
                    //creo il path calcolato
                    string percorso = Path.Combine(cartellaClientStart, file);
                    //se il file non è presente sollevo un eccezzione
                    if (!File.Exists(percorso))
                        throw new Exception("AutoUpdate client start: il client ha richiesto un file non presente");

                    //apro i file e lo copio nel buffer gestito dallo strem di uscita
                    FileStream fs = File.Open(percorso, FileMode.Open, FileAccess.Read, FileShare.Read);

                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 3");

                    byte[] buffer = new byte[fs.Length];
                    fs.Read(buffer, 0, buffer.Length);
                    fs.Close();

                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 4");

                    // Entry names keep the "sub\file" form from the listing, preserving the folder
                    // layout.
                    ZipEntry ent = new ZipEntry(file);
                    zipOut.PutNextEntry(ent);
                    
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 5");

                    zipOut.Write(buffer, 0, buffer.Length);
                    
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 6");
                }
                //chiudo lo stream di uscita
                zipOut.Finish();

                //creo il buffer da restituire
                byte[] retbuffer = new byte[ms.Length];
                //ci sposto il flusso dei dati
                ms.Position = 0;
                ms.Read(retbuffer, 0, retbuffer.Length);

                Trace.WriteLineIf(Diagnostica.traceSwitch.TraceVerbose, "GetAssemblyClientStart 7");

                //richiudo lo stream
                zipOut.Close();

                return retbuffer;
            }
            catch (Exception e)
            {
                // Errors here carry the same prefix as GetAssemblyClient, not "client start".
                throw new Exception("AutoUpdate client: " + e.ToString());
            }
            finally
            {
                if (conn != null)
                    conn.Dispose();
            }
        }

		/// <summary>
		/// Ritorna elenco parametri client in caso di AU live.
		/// </summary>
		public Hashtable GetParametriClientLive()
		{
			NetworkConnection conn = null;

			try
			{
				Hashtable ret = new Hashtable();

				// Both base addresses come from DNS SRV lookups; any failure is rethrown with the
				// method prefix.
				string ftp = frwsys.nDnsQuery.GetSRVRecords("_ftp._tcp.repo.example");
				string http = frwsys.nDnsQuery.GetSRVRecords("_http._tcp.repo.example");
				
				//ottengo informazioni
				string famiglia = string.Empty;
				string prodotto = string.Empty;
				string verCommServer = string.Empty;
				string verClient = string.Empty;
				string verClientStart = string.Empty;
				this.GetVersioneClientLive(out famiglia, out prodotto, out verCommServer, out verClient, out verClientStart);
				/* Struttura delle cartella
				 * repo/
				 *			        Famiglia/
				 *					        Prodotto/
				 *								VersioneCommercialeServer/
				 *									                      Applicazione.exe (file di avvio del client)
				 *														  Start.exe (File di avvio Start)
				 */
				//creo percorsi singoli dei prodotti
				ftp = ftp + @"/" + famiglia + @"/" + prodotto + @"/" + verCommServer + @"/";
				// For example, a base "h" with famiglia F, prodotto P and server version 1.0 gives
				// "h/F/P/1.0/".
				http = http + @"/" + famiglia + @"/" + prodotto + @"/" + verCommServer + @"/";

				ret.Add("ftp", ftp);
				ret.Add("http", http);
				// These two keys map to version strings from the XML file, not to paths.
				ret.Add("Applicazione.exe", verClient);
				ret.Add("Start.exe", verClientStart);

				return ret;
			}
			catch (Exception e)
			{
				throw new Exception("GetParametriClientLive client: " + e.ToString());
			}
			finally
			{
				if (conn != null)
					conn.Dispose();
			}
		}
    }
}
