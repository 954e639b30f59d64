/*
 * Loads and holds the PreDesk database settings and contract values from PreDesk.xml in the
 * application base directory, and writes the XML configuration files of an installed service.
 * Istanza creates one shared object on first use and fills its PreDesk and CodiceContratto objects
 * through CaricaConfigurazione, while IsLive only tells whether that file is there. The parsed
 * XmlDocument sits in a static field shared by all instances and is replaced by every
 * InizializzaConfigurazione call. SetParMx rewrites selected options in an existing file, and
 * CreaFileConfigPBI either patches an existing service file or builds a complete one from an
 * InfoFileCfgPBI.
 */
using System;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using System.IO;

namespace frwsys.Predesk
{
    /// <summary>
    /// The static singleton and document fields are not instance state, so serialization covers
    /// only the PreDesk and CodiceContratto objects.
    /// </summary>
    [Serializable]
    public class ConfigurazioneLive
    {

        /// <summary>
        /// Values that CreaFileConfigPBI writes into the service file as given; PathServizio and
        /// NomeFileConfig are also joined to form the file's path.
        /// </summary>
        public struct InfoFileCfgPBI
        {
            public string NomeFileConfig;       // nome del file di configurazione
            public string NomeServizio;         // nome del servizio da installare
            public string PathServizio;         // path in cui installare il servizio
            public string PortaServizio;        // porta su cui far girare il servizio
            /// <summary>
            /// UtenteDB, PasswordDB and ServerDB go into every ConnessioneDB element alike; only
            /// the database name differs, MetaDB for metabase and DWDB for the rest.
            /// </summary>
            public string UtenteDB;             // username per connettersi al db
            public string PasswordDB;           // pass per connettersi al db
            public string ServerDB;             // server che ospiita il db del cliente
            public string MetaDB;               // nome metabase del cliente
            public string DWDB;                 // nome datawarehouse del cliente
            public string VersioneComm;         // versione commercializzazione
            public string NomeMetaFonte;        // nome della meta relativa all'installazione del cliente
            public string IndirizzoLDAP;        // ip server ldap
            public string IndirizzoYoupass;     // ip server youpass
            public string PathFileLic;          // path in cui si trova il file di licenza da copiare
        }

        /// <summary>
        /// On first access the object is constructed and PreDesk.xml is read; later accesses return
        /// that same object, so changes to the file after the first read are not seen here. When
        /// the file is missing, the object still exists with empty PreDesk and CodiceContratto.
        /// </summary>
        public static ConfigurazioneLive Istanza
        {
            get 
            {
                if (configurazione == null)
                {
                    configurazione = new ConfigurazioneLive();
                    // The constructor has already made fresh objects; CaricaConfigurazione makes
                    // them again before filling them from the file.
                    configurazione.CaricaConfigurazione();
                }
                    
                return configurazione; 
                
            }
            
        }

        
        #region Dati Privati
        
        /// <summary>
        /// Filled by CaricaConfigurazione and replaced by a new empty object on every
        /// InizializzaConfigurazione call.
        /// </summary>
        private CodiceContratto   codiceContratto;
        private PreDesk             preDesk;	
        #endregion

        #region Costruttore
        
        public ConfigurazioneLive()
        {
            // Construction alone reads no file; only Istanza goes on to load the values.
            InizializzaConfigurazione();    
        }
        
        #endregion
        
        #region Metodi Pubblici
        /// <summary>
        /// Metodo per l'inizializzazione
        /// </summary>
        public void InizializzaConfigurazione()
        {

            // oDoc is static, so this discards any document loaded through any other instance.
            oDoc = new XmlDocument();

            preDesk = new PreDesk();
            codiceContratto = new CodiceContratto();

        }

        #endregion
        #region Dati Pubblici


        /// <summary>
        /// The setters let callers swap in their own objects; a later InizializzaConfigurazione
        /// call replaces them with new empty ones.
        /// </summary>
        public CodiceContratto CodiceContratto
        {
            get { return this.codiceContratto; }
            set { this.codiceContratto = value; }
        }
        public PreDesk PreDesk
        {
            get { return this.preDesk; }
            set { this.preDesk = value; }
        }
        /// <summary>
        /// Checked again on every access, unlike Istanza, which reads the file only once.
        /// </summary>
        public static bool IsLive
        {
            get
            {
                string path = AppDomain.CurrentDomain.BaseDirectory;
                // The file name is appended without a separator, so this relies on BaseDirectory
                // ending with one, as it normally does.
                return File.Exists(path + FILE_XML);
            }
        }

        /// <summary>
        /// Metodo per settare i parametri 
        /// di connessione al server mexal
        /// </summary>
        public void SetParMx(string pathFileCfg, InfoServerMexal parMx)
        {
            // When pathFileCfg does not exist, the call does nothing and reports nothing;
            // otherwise the whole file is loaded, edited in memory and saved back over itself.
            if (File.Exists(pathFileCfg))
            {
                // creo un xDocument in cui importo il file
                XDocument xfile = XDocument.Load(pathFileCfg);

                // imposto i parametri di connessione al server mexal
                // in base ai dati che mi vengono passati
                foreach (XElement tag in xfile.Descendants("OpzioniApplicazione").Elements())
                {
                    // Children of every OpzioniApplicazione element are matched on their nome
                    // attribute; each child needs nome, and each matched one valore, because Value
                    // is used without null checks. Options not listed here, such as LOGINMXSRV or
                    // TERMINALE, keep their current valore.
                    switch (tag.Attribute("nome").Value)
                    {
                        case "INDIRIZZO":
                            tag.Attribute("valore").Value = parMx.INDIRIZZO;
                            break;
                        case "PORTA":
                            tag.Attribute("valore").Value = parMx.PORTA;
                            break;
                        case "AZIENDA":
                            tag.Attribute("valore").Value = parMx.AZIENDA;
                            break;
                        case "PASSWORDPASS":
                             // Only this option goes through Utility.CryInfo.Cripta before it is
                             // stored; the other four are copied from parMx as they are.
                             tag.Attribute("valore").Value = Utility.CryInfo.Cripta(parMx.PASSWORDPASS);
                            break;
                        case "DATAAPTERM":
                            tag.Attribute("valore").Value = parMx.DATAAPTTERM;
                            break;

                    }
                }
                // salvo il documento
                xfile.Save(pathFileCfg);
            }
        }

        /// <summary>
        /// Metodo per impostare un nuovo file di configurazione per 
        /// dare la possibilità di collegarsi a datawarehouse per 
        /// l'alimentazione di powerbi.
        /// </summary>
        /// <param name="info">dati del servizio, delle connessioni al db del cliente e della licenza</param>

        public void CreaFileConfigPBI(InfoFileCfgPBI info)
        {

            #region Creazione o Aggiornamento del File Cfg
            // Both branches end by saving to the same path. A new file gets a CodiceContratto
            // inside Installazione and a ConnessioniDB that holds the metabase and datamart
            // connections plus a DBAttivo element. FieldTerminator and RowTerminator are verbatim
            // strings, so the file holds a backslash followed by a letter, not control characters.
            XDocument xfile;
            // The parts are joined with a backslash; for example PathServizio C:\Svc and
            // NomeFileConfig cfg.xml give C:\Svc\cfg.xml.
            string pathfile = info.PathServizio + @"\" + info.NomeFileConfig;
            // The update branch needs Host, CartellaInstallazione and CanaleRemoto elements, and
            // Installazione when no CodiceContratto exists, since First throws
            // InvalidOperationException on an empty sequence. Only CodiceContratto and the ut and
            // pw attributes are added when missing; everything else must already be there.
            if(File.Exists(pathfile))
            {
                // il file esiste (aggiorna)
                // creo un xDocument in cui importo il file
                xfile = XDocument.Load(pathfile);

                // imposto il nome del servizio
                xfile.Descendants("Host").First().Attribute("nomeServizio").Value = info.NomeServizio;

                // imposto il path del servizio
                xfile.Descendants("CartellaInstallazione").First().Attribute("path").Value = info.PathServizio;
                // Both path and bin get PathServizio, as in a newly created file.
                xfile.Descendants("CartellaInstallazione").First().Attribute("bin").Value = info.PathServizio;

                // imposto la porta X il servizio
                xfile.Descendants("CanaleRemoto").First().Attribute("porta").Value = info.PortaServizio;

                // imposto il path di installazione della licenza
                var tagLic = xfile.Descendants("CodiceContratto").FirstOrDefault();
                // A file without CodiceContratto gets one appended to its first Installazione
                // element, the same place a new file puts it.
                if (tagLic == null)
                {
                    tagLic = new XElement("CodiceContratto", new XAttribute("path", info.PathFileLic));
                    xfile.Descendants("Installazione").First().Add(tagLic);
                }
                else
                {
                    tagLic.Attribute("path").Value = info.PathFileLic;
                }

                // imposto le credenziali di accesso al db
                XAttribute xUt, xPW;
                // Every ConnessioneDB under any ConnessioniDB gets the same user, password and
                // server; the name check skips siblings such as DBAttivo, which a created file
                // also keeps inside ConnessioniDB.
                foreach (XElement tagcon in xfile.Descendants("ConnessioniDB").Elements())
                {
                    if (tagcon.Name == "ConnessioneDB")
                    {
                        
                        xUt = tagcon.Attribute("ut");
                        // A connection element that lacks ut or pw gains the attribute here
                        // instead of failing on a null value.
                        if(xUt==null)
                        {
                            xUt = new XAttribute("ut",info.UtenteDB);
                            tagcon.Add(xUt);
                        }
                        else
                        {
                            tagcon.Attribute("ut").Value = info.UtenteDB;
                        }
                        xPW = tagcon.Attribute("pw");
                        if (xPW == null)
                        {
                            xPW = new XAttribute("pw", info.PasswordDB);
                            tagcon.Add(xPW);
                        }
                        else
                        {
                            tagcon.Attribute("pw").Value = info.PasswordDB;
                        }

                        // imposto il server che ospita il db
                        tagcon.Element("SqlServer").Attribute("server").Value = info.ServerDB;

                        // imposto nome dei db
                        if (tagcon.Attribute("nome").Value == "metabase")
                        {
                            // Only nome equal to metabase receives MetaDB; any other, for example
                            // datamart, receives DWDB. Each ConnessioneDB needs a nome attribute
                            // and a SqlServer child with server and database attributes, because
                            // these are set without null checks.
                            tagcon.Element("SqlServer").Attribute("database").Value = info.MetaDB;
                        }
                        else
                        {
                            tagcon.Element("SqlServer").Attribute("database").Value = info.DWDB;
                        }
                    }
                }

                // imposto le opzioni strutturali
                foreach (XElement tagopt in xfile.Descendants("OpzioniApplicazione").Elements())
                {


                    // Only these four options are overwritten; the rest, including INDIRIZZO and
                    // PASSWORDPASS that SetParMx handles, keep their values. Each child needs a
                    // nome attribute.
                    switch (tagopt.Attribute("nome").Value)
                    {
                        case "NomeMetaFonte":
                            tagopt.Attribute("valore").Value = info.NomeMetaFonte;
                            break;
                        case "VersioneApplicazione":
                            tagopt.Attribute("valore").Value = info.VersioneComm;
                            break;
                        case "HostLDAP":
                            tagopt.Attribute("valore").Value = info.IndirizzoLDAP;
                            break;
                        case "HostYouPass":
                            tagopt.Attribute("valore").Value = info.IndirizzoYoupass;
                            break;

                    }
                }
            }
            else
            {
                // il file non esiste (crea)
                // Costruzione del file XML		
                xfile = new XDocument(
                    new XElement("ParametriConfigurazione",
                        new XElement("Installazione",
                            new XElement("Applicazione",
                                new XAttribute("nome", "PAN")),
                            new XElement("Host",
                                new XAttribute("tipo", "WS"),
                                new XAttribute("nomeServizio", info.NomeServizio)),
                                new XElement("LinguaPrimariaApplicazione",
                                    new XAttribute("lingua", "ITALIANO")),
                                new XElement("LinguaDefault",
                                    new XAttribute("lingua", "ITALIANO")),
                                new XElement("CartellaInstallazione",
                                    new XAttribute("path", info.PathServizio),
                                    new XAttribute("bin", info.PathServizio)),
                                new XElement("FileLog",
                                    new XAttribute("livello", "2"),
                                    new XAttribute("dimensioneMassima", "10")),
                                new XElement("MaxUtenti",
                                    new XAttribute("valore", "-1")),
                                new XElement("CanaleRemoto",
                                    new XAttribute("tipo", "gtcp"),
                                    new XAttribute("porta", info.PortaServizio),
                                        new XElement("Connessione",
                                            new XAttribute("tipo", "internet"),
                                            new XAttribute("criptazione", "alta"),
                                            new XAttribute("compressione", "true")),
                                        new XElement("Connessione",
                                            new XAttribute("tipo", "intranet"),
                                            new XAttribute("criptazione", "alta"),
                                            new XAttribute("compressione", "true"))),
                                new XElement("CodiceContratto",
                                      new XAttribute("path", info.PathFileLic))),
                        new XElement("Proxy",
                           new XAttribute("indirizzo", ""),
                           new XAttribute("porta", ""),
                           new XAttribute("permessi", "")),
                        new XElement("ConnessioniDB",
                            new XElement("ConnessioneDB",
                                new XAttribute("nome", "metabase"),
                                new XAttribute("ut", info.UtenteDB),
                                new XAttribute("pw", info.PasswordDB),
                                new XElement("SqlServer",
                                    new XAttribute("database", info.MetaDB),
                                    new XAttribute("server", info.ServerDB),
                                    new XAttribute("commandTimeout", "900"),
                                    new XAttribute("connectionTimeout", "30"))),
                        new XElement("ConnessioneDB",
                            new XAttribute("nome", "datamart"),
                            new XAttribute("ut", info.UtenteDB),
                            new XAttribute("pw", info.PasswordDB),
                                new XElement("SqlServer",
                                    new XAttribute("database", info.DWDB),
                                    new XAttribute("server", info.ServerDB),
                                    new XAttribute("commandTimeout", "900"),
                                    new XAttribute("connectionTimeout", "30"))),
                        new XElement("DBAttivo",
                            new XAttribute("nome", "metabase"))),
                        new XElement("OpzioniApplicazione",
                            new XElement("Opzione",
                                new XAttribute("nome", "NomeMetaFonte"), new XAttribute("valore", info.NomeMetaFonte)),
                            new XElement("Opzione",
                                new XAttribute("nome", "TimeoutDbFonte"), new XAttribute("valore", "43200")),
                            new XElement("Opzione",
                                new XAttribute("nome", "FieldTerminator"), new XAttribute("valore", @"\t")),
                            new XElement("Opzione",
                                new XAttribute("nome", "RowTerminator"), new XAttribute("valore", @"\r\n")),
                            new XElement("Opzione",
                                new XAttribute("nome", "IsFiltroVeloceGestito"), new XAttribute("valore", "true")),
                            new XElement("Opzione",
                                new XAttribute("nome", "IsOrdinamentoVeloceGestito"), new XAttribute("valore", "false")),
                            new XElement("Opzione",
                                new XAttribute("nome", "FiltroLookup"), new XAttribute("valore", "true")),
                            new XElement("Opzione",
                                new XAttribute("nome", "TipoTabellaLookup"), new XAttribute("valore", "Memoria")),
                            new XElement("Opzione",
                                new XAttribute("nome", "TipoMetodoLookup"), new XAttribute("valore", "DataViewFindRow")),
                            new XElement("Opzione",
                                new XAttribute("nome", "VersioneApplicazione"), new XAttribute("valore", info.VersioneComm)),
                            new XElement("Opzione",
                                new XAttribute("nome", "GetDWPBI"), new XAttribute("valore", "true")),
                            new XElement("Opzione",
                                new XAttribute("nome", "INDIRIZZO"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "PORTA"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "LOGINMXSRV"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "PASSWORDMXSRV"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "AZIENDA"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "TERMINALE"), new XAttribute("valore", "t0")),
                            new XElement("Opzione",
                                new XAttribute("nome", "DATAAPTERM"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "PASSWORDPASS"), new XAttribute("valore", "")),
                            new XElement("Opzione",
                                new XAttribute("nome", "HostLDAP"), new XAttribute("valore", info.IndirizzoLDAP)),
                            new XElement("Opzione",
                                new XAttribute("nome", "HostYouPass"), new XAttribute("valore", info.IndirizzoYoupass)))));
            }

            // salvo il file
            xfile.Save(pathfile);

            #endregion

        }


        #endregion
        #region Metodi Privati
        /// <summary>
        /// Metodo per inizializzare le variabili per la gestione della configurazione dei siti
        /// </summary>
        private void CaricaConfigurazione()
        {
            
            // When PreDesk.xml is absent, nothing is read and the empty objects from the
            // constructor remain.
            string path = AppDomain.CurrentDomain.BaseDirectory;

            // configurazione LIVE
            if (File.Exists(path + FILE_XML))
            {

                // Recreates oDoc, PreDesk and CodiceContratto so that every value comes from the
                // file now being loaded.
                InizializzaConfigurazione();

                // With no XmlResolver, Load does not fetch external resources such as DTDs or
                // external entities named in the file.
                oDoc.XmlResolver = null;
                oDoc.Load(path + FILE_XML );

                // Only the first PreDesk element is read; its server, database, user and password
                // attributes are passed through Xml.LeggiAttributoFromNodo into the PreDesk
                // object.
                XmlNodeList lista = oDoc.GetElementsByTagName("PreDesk");
                this.PreDesk.Server = Xml.LeggiAttributoFromNodo(lista[0], "server");
                this.PreDesk.DataBase = Xml.LeggiAttributoFromNodo(lista[0], "database");
                this.PreDesk.User = Xml.LeggiAttributoFromNodo(lista[0], "user");
                this.PreDesk.Password = Xml.LeggiAttributoFromNodo(lista[0], "password");
                // Any exception while reading CodiceContratto is caught and ignored: values
                // assigned before it stay, later ones stay null, and the PreDesk values above are
                // kept.
                try
                {
                    lista = oDoc.GetElementsByTagName("CodiceContratto");
                    this.CodiceContratto.Path = Xml.LeggiAttributoFromNodo(lista[0], "path");
                    this.CodiceContratto.ServerLDAP= Xml.LeggiAttributoFromNodo(lista[0], "serverLDAP");
                    this.CodiceContratto.ServerYOUPASS= Xml.LeggiAttributoFromNodo(lista[0], "serverYOUPASS");
                    this.CodiceContratto.IntervalloLDAP = Xml.LeggiAttributoFromNodo(lista[0], "intervalloLDAP");
                    // nuovo con api fatturapa
                    this.CodiceContratto.UrlApiFatturaPA = Xml.LeggiAttributoFromNodo(lista[0], "urlApiFatturaPA");
                }
                catch
                {

                }


            }
        }


        /// <summary>
        /// Metodo per ottenere l'xml document
        /// </summary>

        public XmlDocument GetDocument()
        {
            // Returns the static document, which holds the parsed PreDesk.xml only until some
            // instance is constructed or InizializzaConfigurazione runs again.
            return oDoc;
        }
        #endregion

        #region Dati Statici
        /// <summary>
        /// Static Properties
        /// </summary>
        private static ConfigurazioneLive configurazione = null;

        /// <summary>
        /// Looked up in the application base directory by both IsLive and CaricaConfigurazione.
        /// </summary>
        private const string  FILE_XML = "PreDesk.xml";
        /// <summary>
        /// Shared by all instances, unlike the preDesk and codiceContratto fields that each
        /// instance holds.
        /// </summary>
        private static XmlDocument oDoc;

        #endregion
    }
    
    #region Classi Server

    /// <summary>
    /// Holds the values read from the CodiceContratto element of PreDesk.xml; Attributi gives the
    /// attribute names used in that element.
    /// </summary>
    [Serializable]
    public class CodiceContratto
    {
        /// <summary>
        /// Same tag name that CaricaConfigurazione and CreaFileConfigPBI write as literals.
        /// </summary>
        public const String ELEMENTO				    = "CodiceContratto";
      
        private String path;            // path del file contenente il codice contratto
        private String serverLDAP;      // attributo per modificare il server LDAP
        private String serverYOUPASS;   // attributo per modificare il server YOUPASS
        private String intervalloLDAP;  // attributo per modificare all'invio di mail di servizio
        private String urlApiFatturaPA; // url server api inviofatturapa
        /// <summary>
        /// Unlike the other values this is a bool, false until set.
        /// </summary>
        private bool speseSanitarieTest;// utilizzo lett seriale per le spese sanitarie

        public struct Attributi
        {
            public const string PATH                = "path";
            public const string SERVERLDAP          = "serverLDAP";
            public const string SERVERYOUPASS       = "serverYOUPASS";
            public const string INTERVALLOLDAP      = "intervalloLDAP";
            public const string URLAPIFATTURAPA     = "urlApiFatturaPA";
            public const string SPESESANITARIETEST = "speseSanitarieTest";
        }

        #region Metodi Pubblici Dati
		
        public string Path
        {
            get
            {
                return path;
            }
            set
            {
                path = value;
            }
        }

        public string ServerLDAP
        {
            get
            {
                return serverLDAP;
            }
            set
            {
                serverLDAP = value;
            }
        }


        public string ServerYOUPASS
        {
            get
            {
                return serverYOUPASS;
            }
            set
            {
                serverYOUPASS = value;
            }
        }
        public string IntervalloLDAP
        {
            get
            {
                return intervalloLDAP;
            }
            set
            {
                intervalloLDAP = value;
            }
        }

        public string UrlApiFatturaPA
        {
            get
            {
                return urlApiFatturaPA;
            }
            set
            {
                urlApiFatturaPA = value;
            }
        }
        public bool SpeseSanitarieTest
        {
            get { return speseSanitarieTest; }
            set { speseSanitarieTest = value; }
        }

        #endregion
    }

    /// <summary>
    /// Database connection values taken from the server, database, user and password attributes of
    /// the first PreDesk element; Attributi gives those names.
    /// </summary>
    [Serializable]
    public class PreDesk 
    {
        /// <summary>
        /// Same tag name that CaricaConfigurazione looks up as a literal.
        /// </summary>
        public const String ELEMENTO				= "PreDesk";

        private String server;
        private String user;
        private String password;
        private String database;

        public struct Attributi
        {
            public const string SERVER = "server";
            public const string USER = "user";
            public const string PASSWORD = "password";
            public const string DATABASE = "database";
        }

        #region Metodi Pubblici Dati
		

        public string Server
        {
            get
            {
                return server;
            }
            set
            {
                server = value;
            }
        }
        
        public string User
        {
            get
            {
                return user;
            }
            set
            {
                user = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public string DataBase
        {
            get
            {
                return database;
            }
            set
            {
                database = value;
            }
        }

        #endregion
    }	
    #endregion

}
