/*
 * Loads the application configuration into static fields and exposes it through static properties.
 * The static constructor calls AggiornaImpostazioni. That method has LettoreFileConfigurazione
 * read the file, then queries it section by section by XPath. It checks element counts and
 * attribute values and throws ErroreFileConfigurazione or ErroreInterno at the first violation.
 * Sections are read in a fixed order because later steps reuse earlier results: the default
 * language falls back to the primary one, the bin folder to the installation folder, and the
 * active database is looked up among the connections just built. Derived paths, the repository
 * connection and ServerMexal are computed from the fields on every read, so a reload or a property
 * setter changes what they return.
 */
using System;
using System.Collections;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using System.Net;
using frwsys.Predesk;
using static frwsys.Utility;

namespace frwsys
{
    /// <summary>
    /// Informazioni relative alla configurazione dell'applicazione.
    /// </summary>
    public class ImpostazioniApplicazione
    {
        #region Costanti

        //Nomi delle connessioni di default
        private const string nomeConnessioneMetabase = "MetabaseFrw";
        /// <summary>
        /// Key that ConnessioneRepository looks up in ConnessioniDB; when no connection has this
        /// name, the active database is returned instead. The metabase name above is used the same
        /// way by ConnessioneMetabase, but with no fallback.
        /// </summary>
        private const string nomeConnessioneRepository = "Repository";

        //Tipi di criptazione presenti nel file di configurazione
        private const string criptazioneDisabilitata = "disabilitata";
        /// <summary>
        /// Values of the criptazione attribute on CanaleRemoto/Connessione elements. The switches
        /// in AggiornaImpostazioni match them case-sensitively, and any other value, including a
        /// missing one, stops the load.
        /// </summary>
        private const string criptazioneAlta = "alta";
        private const string criptazioneMedia = "media";

        //Tipi di connessione remota presenti nel file di configurazione
        private const string internet = "internet";
        /// <summary>
        /// Values of the tipo attribute of each remote-channel connection: intranet fills the
        /// intranet compression and encryption settings, internet fills the internet ones, and any
        /// other value stops the load.
        /// </summary>
        private const string intranet = "intranet";

        //Tipi di host presenti nel file di configurazione
        private const string tipoIIS = "IIS";
        /// <summary>
        /// Accepted values of the tipo attribute of the Host element. They are compared with ==, so
        /// case matters; only Gestore and WS also read nomeServizio.
        /// </summary>
        private const string tipoWindowsService = "WS";
        private const string tipoGestore = "Gestore";
        private const string tipoDebug = "Debug";

        //Nomi dei parametri di configurazione e relativi path XML
        private const string pathXmlApplicazione = "/ParametriConfigurazione/Installazione/Applicazione";
        /// <summary>
        /// Optional element: when it is absent or repeated, PathCodiceContratto becomes the empty
        /// string instead of raising an error.
        /// </summary>
        private const string pathXmlCodiceContratto = "/ParametriConfigurazione/Installazione/CodiceContratto";
        private const string pathXmlHost = "/ParametriConfigurazione/Installazione/Host";
        private const string pathXmlLinguaPrimariaApplicazione = "/ParametriConfigurazione/Installazione/LinguaPrimariaApplicazione";
        private const string pathXmlLinguaDefault = "/ParametriConfigurazione/Installazione/LinguaDefault";
        private const string pathXmlCanaleRemoto = "/ParametriConfigurazione/Installazione/CanaleRemoto";
        private const string pathXmlCartellaInstallazione = "/ParametriConfigurazione/Installazione/CartellaInstallazione";
        private const string pathXmlFileLog = "/ParametriConfigurazione/Installazione/FileLog";
        private const string pathXmlMaxUtenti = "/ParametriConfigurazione/Installazione/MaxUtenti";
        private const string pathXmlSicurezza = "/ParametriConfigurazione/Installazione/Sicurezza";

        /// <summary>
        /// Queried with GetAttributiConnessione rather than GetAttributiElemento. Each returned
        /// dictionary describes one connection, and its TipoDB entry selects the concrete
        /// InfoConnessione type.
        /// </summary>
        private const string pathXmlConnessioneDB = "/ParametriConfigurazione/ConnessioniDB/ConnessioneDB";
        private const string pathXmlConnessioneRemoting = "/ParametriConfigurazione/Installazione/CanaleRemoto/Connessione";
        private const string pathXmlDBOracle = "/ParametriConfigurazione/ConnessioniDB/ConnessioneDB/Oracle";
        private const string pathXmlDBMySql = "/ParametriConfigurazione/ConnessioniDB/ConnessioneDB/MySql";
        /// <summary>
        /// Its nome attribute must match the nome of one of the ConnessioneDB entries, otherwise
        /// loading fails.
        /// </summary>
        private const string pathXmlDBAttivo = "/ParametriConfigurazione/ConnessioniDB/DBAttivo";

        /// <summary>
        /// Each element at this path becomes one entry of OpzioniApplicazione, keyed by its nome
        /// attribute, with its valore as value.
        /// </summary>
        private const string pathXmlOpzioneApp = "/ParametriConfigurazione/OpzioniApplicazione/Opzione";

        /// <summary>
        /// Optional element; when it is absent, WebProxy returns null.
        /// </summary>
        private const string pathXmlProxy = "/ParametriConfigurazione/Proxy";

        //Opzioni FASP
        private const string pathFaspScaricaEntita = "/ParametriConfigurazione/frwfaspConfig/ScaricaEntita";
        /// <summary>
        /// These paths are read with GetValoreElemento, so they use element text rather than
        /// attributes. Each is optional; when one is missing, the matching OpzioniFASP field keeps
        /// whatever its constructor set.
        /// </summary>
        private const string pathFaspMostraErrore = "/ParametriConfigurazione/frwfaspConfig/MostraErrore";
        private const string pathFaspTimeoutSessionNoPagina = "/ParametriConfigurazione/frwfaspConfig/TimeoutSessionNoPagina";
        private const string pathFaspWarningCancellazione = "/ParametriConfigurazione/frwfaspConfig/warningCancellazione";
        private const string pathFaspErroreServer = "/ParametriConfigurazione/frwfaspConfig/erroreServer";
        private const string pathFaspConfermaChiusura = "/ParametriConfigurazione/frwfaspConfig/confermaChiusura";
        private const string pathFaspBrowserSupportati = "/ParametriConfigurazione/frwfaspConfig/BrowserSupportati";
        private const string pathFaspControlloBloccoPopUp = "/ParametriConfigurazione/frwfaspConfig/ControlloBloccoPopUp";

        //Lista degli attributi che possono trovarsi nelle varie sezioni del file di configurazione
        private const string attrXmllingua = "lingua";
        private const string attrXmlcompressione = "compressione";
        private const string attrXmlcriptazione = "criptazione";
        private const string attrXmltipo = "tipo";
        private const string attrXmlNomeApplicazione = "nome";
        /// <summary>
        /// Same attribute name as attrXmlpath: one reads path on CodiceContratto, the other on
        /// CartellaInstallazione.
        /// </summary>
        private const string attrXmlCodiceContratto = "path";
        private const string attrXmlnomeServizio = "nomeServizio";
        private const string attrXmlmodalitaSviluppo = "modalitaSviluppo";
        private const string attrXmlpath = "path";
        private const string attrXmlbin = "bin";
        private const string attrXmlvalore = "valore";
        private const string attrXmlabilitaSicurezza = "abilitaSicurezza";
        private const string attrXmlnome = "nome";
        /// <summary>
        /// Plain-text user and password of a proxy or database connection. They are ignored when a
        /// permessi attribute supplies the encrypted credentials instead.
        /// </summary>
        private const string attrXmlutente = "ut";
        private const string attrXmlpassword = "pw";
        /// <summary>
        /// Encrypted credentials. After CryInfo.Decripta, the value is split at the first
        /// Utility.SeparatoreCryInfo: the user is the text before it, the password everything after
        /// it.
        /// </summary>
        private const string attrXmlpermessi = "permessi";
        private const string attrXmlmetadataEF = "metadataEF";
        /// <summary>
        /// Parsed with Convert.ToInt32. For SqlServer both timeouts are required and must be
        /// non-zero; for MySql they default to 30 and 15; for SQLite only commandTimeout is read,
        /// defaulting to 30.
        /// </summary>
        private const string attrXmlcommandTimeout = "commandTimeout";
        private const string attrXmlconnectionTimeout = "connectionTimeout";
        private const string attrXmldatabase = "database";
        private const string attrXmlnomeFile = "nomeFile";
        private const string attrXmlserver = "server";
        private const string attrXmldatasource = "datasource";
        private const string attrXmlisTrusted = "isTrusted";
        private const string attrXmlfailoverPartner = "failoverPartner";
        private const string attrXmlhost = "host";
        private const string attrXmlporta = "porta";
        private const string attrxmldebug = "debug";
        private const string attrXmllivello = "livello";
        /// <summary>
        /// Log size limit in megabytes; AggiornaImpostazioni multiplies it by 1024 * 1024 to get
        /// bytes.
        /// </summary>
        private const string attrXmldimensioneMassima = "dimensioneMassima";
        private const string attrXmlindirizzo = "indirizzo";
        #endregion

        #region Variabili di istanza

        /// <summary>
        /// Left as WindowsService when reading the configuration file is disabled.
        /// </summary>
        private static TipoHost mHost;   //Host risultante dal file di configurazione
        private static Lingua mLinguaPrimariaApplicazione;
        private static Lingua mLinguaDefault;
        private static string mNomeServizioHostWS;
        /// <summary>
        /// True only when the Host element carries modalitaSviluppo with the exact text true; True
        /// or 1 gives false.
        /// </summary>
        private static bool mIsModalitaSviluppo;
        private static string mCartellaInstallazione;
        /// <summary>
        /// Equals mCartellaInstallazione when the bin attribute is missing or empty; the
        /// CartellaBin setter can later change it on its own.
        /// </summary>
        private static string mCartellaBin;
        /// <summary>
        /// -1 when there is no MaxUtenti element; otherwise the parsed valore, which is 0 when that
        /// attribute is missing.
        /// </summary>
        private static int mMaxUtenti;
        private static string mNomeApplicazione;
        private static string mPathCodiceContratto;
        private static OpzioniSicurezza mOpzioniSicurezza;
        /// <summary>
        /// Connections keyed by their nome attribute, rebuilt from scratch on each load; a repeated
        /// nome makes HybridDictionary.Add throw and stops the load.
        /// </summary>
        private static HybridDictionary mConnessioniDB;
        /// <summary>
        /// After a full load this is the entry of mConnessioniDB named by the DBAttivo element.
        /// </summary>
        private static InfoConnessione mDBAttivo;
        /// <summary>
        /// Numeric trace level; without a FileLog element it is (int)TraceLevel.Verbose, which is
        /// 4.
        /// </summary>
        private static int mLivelloLog;
        /// <summary>
        /// In bytes: a dimensioneMassima of 5 becomes 5 * 1024 * 1024 = 5242880, and the default of
        /// 10 MB is 10485760.
        /// </summary>
        private static long mDimensioneMassimaLogFile;
        /// <summary>
        /// Options keyed by the raw nome attribute. ListDictionary compares keys with Equals, so
        /// lookups such as INDIRIZZO in ServerMexal are case-sensitive.
        /// </summary>
        private static ListDictionary mOpzApplicazione;
        private static OpzioniFASP mOpzioniFASP;
        /// <summary>
        /// Replaced by a new instance on each full load, whether or not the file describes a remote
        /// channel.
        /// </summary>
        private static CanaleRemoto mCanaleRemoto;
        /// <summary>
        /// Null when the file has no Proxy element or when reading the configuration file is
        /// disabled.
        /// </summary>
        private static Proxy mProxy;

        #endregion

        #region Costruttore

        /// <summary>
        /// Richiama il metodo che carica le informazioni di configurazione.
        /// </summary>
        static ImpostazioniApplicazione()
        {
            // Runs once, before the first use of any static member. An exception from this first
            // load is discarded: fields keep the values set before the failing step, or their
            // defaults. Calling AggiornaImpostazioni again surfaces the error to the caller.
            try
            {
                AggiornaImpostazioni();
            }
            catch
            {
                //Errore nella lettura del file di configurazione
            }
        }

        #endregion

        #region Metodi pubblici

        /// <summary>
        /// Carica le informazioni di configurazione.
        /// </summary>
        public static void AggiornaImpostazioni()
        {
            //Leggo il file di configurazione
            if (LettoreFileConfigurazione.DisabilitaFileConfigurazione)
            {
                //Caso del constructor senza costruttore del gestore del timer in fase di installazione,
                //durante la creazione del file di configurazione
                mNomeServizioHostWS = string.Empty;
                // Fixed values used while reading the configuration file is disabled. Fields not
                // assigned here, such as connections, paths and options, keep whatever they held
                // before.
                mHost = TipoHost.WindowsService;
                mIsModalitaSviluppo = false;
                mNomeApplicazione = string.Empty;
                mPathCodiceContratto = string.Empty;
                mLinguaPrimariaApplicazione = Lingua.Default;
                mLinguaDefault = Lingua.Default;
                mLivelloLog = 0;
                mDimensioneMassimaLogFile = 0;
                mProxy = null;
            }
            else
            {
                // Must run before every query below, which all work on the content this call
                // loads.
                LettoreFileConfigurazione.LeggiFile();

                // Tipo di Host
                IList xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlHost);
                // Exactly one Host element is required; zero or several stop the load.
                if (xmlparametri.Count != 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlHost));
                IDictionary attributi = (System.Collections.IDictionary)xmlparametri[0];

                //Nome servizio
                mNomeServizioHostWS = string.Empty;

                // Service name was just reset to empty, so IIS and Debug hosts never keep a name
                // from an earlier load. A missing tipo yields null and reaches the final throw.
                string tipo = (string)attributi[attrXmltipo];
                if (tipo == tipoIIS)
                {
                    mHost = TipoHost.IIS;
                }
                else if (tipo == tipoDebug)
                {
                    mHost = TipoHost.Debug;
                }
                else if (tipo == tipoGestore)
                {
                    mHost = TipoHost.Gestore;
                    // A missing nomeServizio leaves the service name null for Gestore and WS
                    // hosts.
                    mNomeServizioHostWS = (string)attributi[attrXmlnomeServizio];
                }
                else if (tipo == tipoWindowsService)
                {
                    mHost = TipoHost.WindowsService;
                    mNomeServizioHostWS = (string)attributi[attrXmlnomeServizio];
                }
                else throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlHost));
                // Only the literal text true turns development mode on; a missing attribute or any
                // other spelling leaves it off.
                if (attributi.Contains(attrXmlmodalitaSviluppo) && (string) attributi[attrXmlmodalitaSviluppo] == "true" )
                    mIsModalitaSviluppo = true;
                else
                    mIsModalitaSviluppo = false;


                // Nome Applicazione 
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlApplicazione);
                // Both the Applicazione element and its nome attribute are mandatory.
                if (xmlparametri.Count != 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlApplicazione));
                attributi = (IDictionary)xmlparametri[0];
                if (attributi.Contains(attrXmlNomeApplicazione))
                    mNomeApplicazione = (string)attributi[attrXmlNomeApplicazione];
                else
                    throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}' manca l'attributo 'nome'", pathXmlApplicazione));

                //Informazioni sul codice contratto dell'applicazione
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlCodiceContratto);
                // Zero or several CodiceContratto elements are treated alike and give an empty
                // contract path.
                if (xmlparametri.Count != 1)
                {
                    mPathCodiceContratto = string.Empty;
                }
                else
                {
                    attributi = (IDictionary)xmlparametri[0];
                    if (attributi.Contains(attrXmlCodiceContratto))
                        mPathCodiceContratto = (string)attributi[attrXmlCodiceContratto];
                    else
                        mPathCodiceContratto = string.Empty;
                }

                // Lingua Primaria Applicazione
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlLinguaPrimariaApplicazione);
                if (xmlparametri.Count != 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlLinguaPrimariaApplicazione));
                attributi = (System.Collections.IDictionary)xmlparametri[0];

                try
                {
                    // An empty or missing lingua is rejected before parsing. The value is
                    // upper-cased and trimmed, so ' xx ' is looked up as 'XX' in Lingua.
                    if (attributi[attrXmllingua] == null || (string)attributi[attrXmllingua] == string.Empty) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlLinguaPrimariaApplicazione));
                    mLinguaPrimariaApplicazione = (Lingua)Enum.Parse(typeof(Lingua), ((string)attributi[attrXmllingua]).ToUpper().Trim());
                }
                catch (System.ArgumentException)
                {
                    // Enum.Parse fails with ArgumentException for names not in Lingua; that
                    // failure is rethrown as ErroreFileConfigurazione quoting the raw attribute
                    // value.
                    throw new ErroreFileConfigurazione(String.Format("Errore nel file di configurazione relativo alla lingua primaria dell'applicazione: {0} non è riconosciuta tra le lingue supportate dall'applicazione. ", (string)attributi[attrXmllingua]));
                }

                // Lingua Default Applicazione
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlLinguaDefault);
                // LinguaDefault is optional but may appear at most once. Its lingua attribute
                // follows the same parsing rules as the primary language.
                if (xmlparametri.Count > 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlLinguaDefault));
                if (xmlparametri.Count > 0)
                {
                    attributi = (System.Collections.IDictionary)xmlparametri[0];
                    try
                    {
                        if (attributi[attrXmllingua] == null || (string)attributi[attrXmllingua] == string.Empty) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlLinguaDefault));
                        mLinguaDefault = (Lingua)Enum.Parse(typeof(Lingua), ((string)attributi[attrXmllingua]).ToUpper().Trim());
                    }
                    catch (System.ArgumentException)
                    {
                        throw new ErroreFileConfigurazione(String.Format("Errore nel file di configurazione relativo alla lingua default dell'applicazione: {0} non è riconosciuta tra le lingue supportate dall'applicazione. ", (string)attributi[attrXmllingua]));
                    }
                }
                else
                {
                    // Falls back to the primary language read just above, which is why the two
                    // sections run in this order.
                    mLinguaDefault = mLinguaPrimariaApplicazione;
                }

                //Informazioni relative al canale remoto (se presente)
                mCanaleRemoto = new CanaleRemoto(true);

                // At most one CanaleRemoto element is allowed; with none, the instance built with
                // true just above stays in place.
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(pathXmlCanaleRemoto);
                if (xmlparametri.Count > 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlCanaleRemoto));
                if (xmlparametri.Count == 1)
                {
                    // The instance built with false replaces it and is the one filled from the
                    // attributes below.
                    mCanaleRemoto = new CanaleRemoto(false);
                    attributi = (System.Collections.IDictionary)xmlparametri[0];
                    try
                    {
                        // A missing porta gives Convert.ToInt32(null) = 0 with no error. A
                        // non-numeric value such as abc throws, and is reported as a bad porta
                        // attribute.
                        mCanaleRemoto.porta = Convert.ToInt32((string)attributi[attrXmlporta]);
                    }
                    catch
                    {
                        throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}', attributo porta.", pathXmlCanaleRemoto));
                    }
                    // Case-sensitive: only tcp, gtcp and http are accepted, so TCP or a missing
                    // tipo stops the load.
                    switch ((string)attributi[attrXmltipo])
                    {
                        case "tcp":
                            mCanaleRemoto.tipo = TipoCanale.Tcp;
                            break;
                        case "gtcp":
                            mCanaleRemoto.tipo = TipoCanale.GTcp;
                            break;
                        case "http":
                            mCanaleRemoto.tipo = TipoCanale.Http;
                            break;
                        default:
                            throw new ErroreFileConfigurazione(String.Format("Tipo canale remoto {0} non previsto", (string)attributi[attrXmltipo]));
                    }

                    try
                    {
                        // debug is lenient: a missing attribute or text that Convert.ToBoolean
                        // cannot parse, such as yes, both end as false.
                        if (attributi.Contains(attrxmldebug))
                            mCanaleRemoto.debug = Convert.ToBoolean(attributi[attrxmldebug]);
                        else
                            mCanaleRemoto.debug = false;
                    }
                    catch
                    {
                        mCanaleRemoto.debug = false;
                    }

                    // Once a channel is declared, at least one Connessione child is required.
                    // Entries are applied in order, so a later intranet or internet entry
                    // overwrites an earlier one of the same kind.
                    xmlparametri = LettoreFileConfigurazione.GetAttributiConnessione(pathXmlConnessioneRemoting);
                    if (xmlparametri.Count < 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlConnessioneRemoting));

                    foreach (System.Collections.IDictionary connessione in xmlparametri)
                    {
                            if ((string)connessione[attrXmltipo] == ImpostazioniApplicazione.intranet)
                            {
                                // A missing compressione attribute becomes false through
                                // Convert.ToBoolean(null); any criptazione value outside the three
                                // constants stops the load.
                                mCanaleRemoto.compressioneIntranet = Convert.ToBoolean(connessione[attrXmlcompressione]);
                                switch ((string)connessione[attrXmlcriptazione])
                                {
                                    case ImpostazioniApplicazione.criptazioneDisabilitata:
                                        mCanaleRemoto.criptazioneIntranet = LivelloCriptazione.Disabilitata;
                                        break;
                                    case ImpostazioniApplicazione.criptazioneAlta:
                                        mCanaleRemoto.criptazioneIntranet = LivelloCriptazione.Alta;
                                        break;
                                    case ImpostazioniApplicazione.criptazioneMedia:
                                        mCanaleRemoto.criptazioneIntranet = LivelloCriptazione.Media;
                                        break;
                                    default:
                                        throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlConnessioneRemoting));
                                }
                            }
                            else if ((string)connessione[attrXmltipo] == ImpostazioniApplicazione.internet)
                            {
                                // Same rules as the intranet branch, applied to the internet
                                // compression and encryption fields.
                                mCanaleRemoto.compressioneInternet = Convert.ToBoolean(connessione[attrXmlcompressione]);
                                switch  ((string) connessione[attrXmlcriptazione])
                                {
                                    case ImpostazioniApplicazione.criptazioneDisabilitata:
                                        mCanaleRemoto.criptazioneInternet = LivelloCriptazione.Disabilitata;
                                        break;
                                    case ImpostazioniApplicazione.criptazioneAlta:
                                        mCanaleRemoto.criptazioneInternet = LivelloCriptazione.Alta;
                                        break;
                                    case ImpostazioniApplicazione.criptazioneMedia:
                                        mCanaleRemoto.criptazioneInternet = LivelloCriptazione.Media;
                                        break;
                                    default:
                                        throw new ErroreFileConfigurazione(string.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlConnessioneRemoting));
                                }
                            }
                            else
                            {
                                // A connection whose tipo is neither intranet nor internet, or is
                                // missing, stops the load.
                                throw new ErroreFileConfigurazione(string.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlConnessioneRemoting));
                            }
                    }
                }

                // Directory installazione
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlCartellaInstallazione);
                // Exactly one CartellaInstallazione element is required. Its path attribute is not
                // checked, so without it the folder stays null and the path properties below throw
                // in Path.Combine.
                if (xmlparametri.Count != 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlCartellaInstallazione));
                attributi = (System.Collections.IDictionary)xmlparametri[0];
                mCartellaInstallazione = (string)attributi[attrXmlpath];
                mCartellaBin = (string)attributi[attrXmlbin];
                // Example: path C:\App with no bin attribute gives CartellaBin C:\App, so
                // starter.dll and frwfui.dll are looked for in the installation folder.
                if (mCartellaBin == null || mCartellaBin == string.Empty) mCartellaBin = mCartellaInstallazione;


                // Utenti massimi
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlMaxUtenti);
                // At most one MaxUtenti element; a non-numeric valore throws FormatException from
                // Convert, unwrapped.
                if (xmlparametri.Count > 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlMaxUtenti));
                if (xmlparametri.Count == 1)
                {
                    attributi = (IDictionary)xmlparametri[0];
                    mMaxUtenti = Convert.ToInt32((string)attributi[attrXmlvalore]);
                }
                else
                {
                    mMaxUtenti = -1; //Nessun limite
                }

                // Opzioni di sicurezza
                mOpzioniSicurezza = new OpzioniSicurezza();
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlSicurezza);
                // Optional element. abilitaSicurezza goes through Convert.ToBoolean, so missing
                // gives false, True or TRUE are accepted, and other text throws FormatException.
                if (xmlparametri.Count > 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlSicurezza));
                if (xmlparametri.Count == 1)
                {
                    attributi = (System.Collections.IDictionary)xmlparametri[0];
                    mOpzioniSicurezza.isSicurezzaAbilitata = Convert.ToBoolean((string)attributi[attrXmlabilitaSicurezza]);
                }
                else
                {
                    mOpzioniSicurezza.isSicurezzaAbilitata = false;
                }

                //Opzioni di log
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(ImpostazioniApplicazione.pathXmlFileLog);
                // Optional FileLog element. When it is present, a missing livello becomes 0 and
                // non-numeric text throws FormatException.
                if (xmlparametri.Count > 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlFileLog));
                if (xmlparametri.Count == 1)
                {
                    attributi = (System.Collections.IDictionary)xmlparametri[0];
                    mLivelloLog = Convert.ToInt32((string)attributi[attrXmllivello]);
                    // Without dimensioneMassima the limit is 10 MB, the same default used when the
                    // whole element is absent.
                    if (attributi.Contains(attrXmldimensioneMassima))
                        mDimensioneMassimaLogFile = Convert.ToInt64((string)attributi[attrXmldimensioneMassima]) * (1024 * 1024); //Conversione da mega a byte
                    else
                        mDimensioneMassimaLogFile = 1024 * 1024 * 10; //Default: 10 Mega
                }
                else
                {
                    // Default
                    mLivelloLog = (int)TraceLevel.Verbose;
                    mDimensioneMassimaLogFile = 1024 * 1024 * 10; //Default: 10 Mega
                }

                // Proxy
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(pathXmlProxy);
                // Optional, at most once. Indirizzo and Porta are copied as strings, with no check
                // on format or presence.
                if (xmlparametri.Count > 1) throw new ErroreFileConfigurazione(string.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlProxy));
                if (xmlparametri.Count == 1)
                {
                    mProxy = new Proxy();
                    attributi = (IDictionary)xmlparametri[0];

                    mProxy.Indirizzo = (string)attributi[attrXmlindirizzo];
                    mProxy.Porta = (string)attributi[attrXmlporta];

                    string cred;
                    // An encrypted permessi attribute takes precedence over ut and pw, which are
                    // then ignored; if it decrypts to an empty string, Utente and Password stay
                    // unset.
                    if (attributi.Contains(attrXmlpermessi))
                    {
                        cred = CryInfo.Decripta((string)attributi[attrXmlpermessi]);

                        if (!String.IsNullOrEmpty(cred))
                        {
                            // Splits at the first separator. A decrypted value without the
                            // separator makes IndexOf return -1, and Substring then throws
                            // ArgumentOutOfRangeException.
                            mProxy.Utente = cred.Substring(0, cred.IndexOf(Utility.SeparatoreCryInfo));
                            mProxy.Password = cred.Substring(cred.IndexOf(Utility.SeparatoreCryInfo) + Utility.SeparatoreCryInfo.Length);
                        }

                    }
                    else
                    {
                        // Without permessi, ut and pw are each optional and copied as given.
                        if (attributi.Contains(attrXmlutente))  //Solo se ci sono le credenziali per il proxy
                        {
                            mProxy.Utente = (string)attributi[attrXmlutente];
                        }

                        if (attributi.Contains(attrXmlpassword))
                        {
                            mProxy.Password = (string)attributi[attrXmlpassword];
                        }
                    }
                }
                else
                {
                    mProxy = null;
                }

                // Informazioni relative alle connessioni al database
                mConnessioniDB = new HybridDictionary();
                // At least one ConnessioneDB is required. The dictionary was just recreated, so a
                // failure part-way leaves only the connections added before it.
                xmlparametri = LettoreFileConfigurazione.GetAttributiConnessione(pathXmlConnessioneDB);
                if (xmlparametri.Count < 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlConnessioneDB));

                foreach (System.Collections.IDictionary connessione in xmlparametri)
                {
                    // nome becomes the dictionary key: a repeated nome makes HybridDictionary.Add
                    // throw ArgumentException, and a missing one throws ArgumentNullException.
                    string nome = (string)connessione[attrXmlnome];
                    string utente = (string)connessione[attrXmlutente];
                    string password = (string)connessione[attrXmlpassword];
                    string permessi=(string)connessione[attrXmlpermessi];
                    string metadataEF=(string)connessione[attrXmlmetadataEF];

                    //Se è presente l'argomento permessi allora decritto
                    if (permessi!=null &&  permessi!=string.Empty)
                    {
                        // A non-empty permessi overrides ut and pw, split at the first separator
                        // as for the proxy; an absent or empty one keeps the plain values.
                        permessi=CryInfo.Decripta(permessi);
                        utente=permessi.Substring(0, permessi.IndexOf(Utility.SeparatoreCryInfo));
                        password=permessi.Substring(permessi.IndexOf(Utility.SeparatoreCryInfo)+Utility.SeparatoreCryInfo.Length);
                    }

                    // TipoDB is compared exactly against SqlServer, Oracle, MySql and SQLite; any
                    // other value, including null, throws ErroreInterno rather than
                    // ErroreFileConfigurazione.
                    string tipoDB = (string)connessione["TipoDB"];


                    InfoConnessione infoConnessione;

                    switch (tipoDB)
                    {
                        case "SqlServer":
                            {

                                string server = (string)connessione[attrXmlserver];
                                string database = (string)connessione[attrXmldatabase];
                                int commandTimeout;
                                int connectionTimeout;
                                bool isTrusted;
                                string failoverPartner;

                                // isTrusted is optional: missing or blank means false. Otherwise
                                // only true or false are accepted, in any case and with
                                // surrounding spaces; anything else throws ErroreInterno.
                                if (connessione[attrXmlisTrusted] == null || ((string)connessione[attrXmlisTrusted]).Trim() == "")
                                    isTrusted = false;
                                else
                                {

                                    if (((string)connessione[attrXmlisTrusted]).ToLower().Trim() == "true" || ((string)connessione[attrXmlisTrusted]).ToLower().Trim() == "false")
                                        isTrusted = Convert.ToBoolean((string)connessione[attrXmlisTrusted]);
                                    else
                                    {
                                        throw new ErroreInterno("Nel file di configurazione per il campo isTrusted occorre impostare il valore true o il valore false");
                                    }
                                }
                                // A missing SqlServer timeout converts to 0 and triggers the error
                                // below, as does an explicit 0; negative values pass this check.
                                commandTimeout = Convert.ToInt32(connessione[attrXmlcommandTimeout]);
                                connectionTimeout = Convert.ToInt32(connessione[attrXmlconnectionTimeout]);
                                if (commandTimeout == 0 || connectionTimeout == 0)
                                    throw new ErroreFileConfigurazione("I timeout si SQLServer non sono stati impostati");

                                // failoverPartner is trimmed; missing or blank becomes the empty
                                // string.
                                if (connessione[attrXmlfailoverPartner] != null && ((string)connessione[attrXmlfailoverPartner]).Trim() != "")
                                {
                                    failoverPartner = ((string)connessione[attrXmlfailoverPartner]).Trim();
                                }
                                else
                                {
                                    failoverPartner = string.Empty;
                                }

                                // Credentials come from ut/pw or from the decrypted permessi
                                // chosen above; metadataEF is passed as read and may be null.
                                infoConnessione = new InfoConnessioneSQLServer(utente, password, server, database, commandTimeout, connectionTimeout, isTrusted, failoverPartner, metadataEF);
                                break;

                            }
                        case "Oracle":
                            {

                                string datasource = (string)connessione[attrXmldatasource];
                                // Oracle uses only the credentials and datasource; timeouts and
                                // metadataEF are not read for it.
                                infoConnessione = new InfoConnessioneOracle(utente, password, datasource);
                                break;
                            }
                        case "MySql":
                            {

                                string host = (string)connessione[attrXmlhost];
                                string porta = (string)connessione[attrXmlporta];
                                string database = (string)connessione[attrXmldatabase];

                                int commandTimeout;
                                // MySql timeouts are optional, but an attribute that is present
                                // and empty makes Convert.ToInt32 throw FormatException.
                                if (connessione.Contains(attrXmlcommandTimeout))
                                    commandTimeout = Convert.ToInt32(connessione[attrXmlcommandTimeout]);
                                else
                                    commandTimeout = 30;

                                int connectionTimeout;
                                if (connessione.Contains(attrXmlconnectionTimeout))
                                    connectionTimeout = Convert.ToInt32(connessione[attrXmlconnectionTimeout]);
                                else
                                    connectionTimeout = 15;

                                infoConnessione = new InfoConnessioneMySql(utente, password, host, porta, database, commandTimeout, connectionTimeout, metadataEF);
                                break;

                            }
                        case "SQLite":
                        {

                            // SQLite takes only the file name and an optional command timeout
                            // defaulting to 30; the credentials read above are not passed on.
                            string nomeFile = (string)connessione[attrXmlnomeFile];
                            string porta = (string)connessione[attrXmlporta];
                            
                            int commandTimeout;
                            if (connessione.Contains(attrXmlcommandTimeout))
                                commandTimeout = Convert.ToInt32(connessione[attrXmlcommandTimeout]);
                            else
                                commandTimeout = 30;

                            infoConnessione = new InfoConnessioneSQLite(nomeFile, commandTimeout);
                            break;

                        }
                        default:
                            {
                                throw new ErroreInterno(string.Format("Caso '{0}' non previsto", tipoDB));
                            }
                    }

                    // Added only after the type-specific object is built, so an entry that fails
                    // validation never reaches the dictionary.
                    mConnessioniDB.Add(nome, infoConnessione);

                }

                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(pathXmlDBAttivo);
                // Exactly one DBAttivo element is required. It is read after all connections are
                // stored, because the active one is resolved by name among them.
                if (xmlparametri.Count != 1) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlDBAttivo));
                attributi = (System.Collections.IDictionary)xmlparametri[0];
                string nomeDBAttivo = (string)attributi[attrXmlnome];
                mDBAttivo = (InfoConnessione)mConnessioniDB[nomeDBAttivo];
                // A nome that matches no stored connection leaves the lookup null and stops the
                // load.
                if (mDBAttivo == null) throw new ErroreFileConfigurazione(String.Format("Il file di configurazione non è conforme allo schema per l'elemento '{0}'", pathXmlDBAttivo));

                //Legge le opzioni dell'applicazione
                mOpzApplicazione = new ListDictionary();
                // Opzione elements are optional. With none, OpzioniApplicazione is empty and
                // ServerMexal fails at its first check; a repeated or missing nome makes
                // ListDictionary.Add throw.
                xmlparametri = LettoreFileConfigurazione.GetAttributiElemento(pathXmlOpzioneApp);
                foreach (System.Collections.IDictionary connessione in xmlparametri)
                {
                    mOpzApplicazione.Add(connessione[attrXmlnome], connessione[attrXmlvalore]);
                }


                // Lettura opzioni FASP
                mOpzioniFASP = new OpzioniFASP();
                // Each FASP option uses only the first text value returned. Missing elements keep
                // the defaults, while text that is not a valid boolean throws FormatException.
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspScaricaEntita);
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.scaricaEntita =  Convert.ToBoolean((string)xmlparametri[0]);
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspMostraErrore);
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.mostraErrore =  Convert.ToBoolean((string) xmlparametri[0]);
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspTimeoutSessionNoPagina);
                // Parsed as Int32, so non-numeric text throws FormatException.
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.timeoutSessionNoPagina =  Convert.ToInt32((string)xmlparametri[0]);
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspWarningCancellazione);
                // Message texts are copied verbatim, with no trimming.
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.warningCancellazione =  (string)xmlparametri[0];
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspErroreServer);
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.erroreServer =  (string)xmlparametri[0];
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspConfermaChiusura);
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.confermaChiusura =  (string)xmlparametri[0];
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspBrowserSupportati);
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.browserSupportati =  (string)xmlparametri[0];
                xmlparametri = LettoreFileConfigurazione.GetValoreElemento(pathFaspControlloBloccoPopUp);
                if (xmlparametri.Count > 0)
                    mOpzioniFASP.controlloBloccoPopUp =  Convert.ToBoolean((string)xmlparametri[0]);
                
            }
            
        }

        /// <summary>
        /// Restituisce le informazioni relative ai parametri per la connessione all'Application Server di Mexal.
        /// </summary>
        /// <remarks>
        /// Se le informazioni sono descritte nel file di configurazione restituisce un'istanza di <see cref="InfoServerMexal">InfoServerMexal</see> altrimenti lancia un'eccezione di tipo <see cref="ErroreFileConfigurazione">ErroreFileConfigurazione</see>.
        /// </remarks>
        public static InfoServerMexal ServerMexal
        {
            // Rebuilt on every read from OpzioniApplicazione, so each mandatory key is checked and
            // any encrypted password is decrypted again. The checks run in a fixed order, and the
            // first missing key decides the error message.
            get
            {
                if (!OpzioniApplicazione.Contains("INDIRIZZO"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione non è stato definito il campo INDIRIZZO per il server Mexal");
                string indirizzoApplicationServer = (string)OpzioniApplicazione["INDIRIZZO"];

                if (!OpzioniApplicazione.Contains("PORTA"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione non è stato definito il campo PORTA per il server Mexal");
                string portaApplicationServer = (string)OpzioniApplicazione["PORTA"];

                if (!OpzioniApplicazione.Contains("LOGINMXSRV"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione non è stato definito il campo LOGINMXSRV per il server Mexal");
                string loginMxSrv = (string)OpzioniApplicazione["LOGINMXSRV"];

                string passwordMxSrv;
                string passwordPass;
                //Password possono essere in chiaro, comunque vengono generate cifrate
                if (!OpzioniApplicazione.Contains("PASSWORDMXSRV") && !OpzioniApplicazione.Contains("PASSWORDMXSRV_CHIARO")) 
                    throw new ErroreFileConfigurazione("Nel file di configurazione per il server di Mexal deve essere definito o il campo PASSWORDMXSRV o il campo PASSWORDMXSRV_CHIARO ");

                // Each password must appear exactly once, either encrypted or plain; giving both
                // forms of the same password is rejected here.
                if (OpzioniApplicazione.Contains("PASSWORDMXSRV") && OpzioniApplicazione.Contains("PASSWORDMXSRV_CHIARO"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione per il server di Mexal deve essere definito o il campo PASSWORDMXSRV o il campo PASSWORDMXSRV_CHIARO ");

                if (!OpzioniApplicazione.Contains("PASSWORDPASS") && !OpzioniApplicazione.Contains("PASSWORDPASS_CHIARO")) 
                    throw new ErroreFileConfigurazione("Nel file di configurazione per il server di Mexal deve essere definito o il campo PASSWORDPASS o il campo PASSWORDPASS_CHIARO ");

                if (OpzioniApplicazione.Contains("PASSWORDPASS") && OpzioniApplicazione.Contains("PASSWORDPASS_CHIARO"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione per il server di Mexal deve essere definito o il campo PASSWORDPASS o il campo PASSWORDPASS_CHIARO ");

                // Both passwords must use the same form: both encrypted go through
                // CryInfo.Decripta, both plain are used as they are. A mixed pair, such as
                // PASSWORDMXSRV with PASSWORDPASS_CHIARO, passes the checks above but reaches the
                // final else.
                if (OpzioniApplicazione.Contains("PASSWORDMXSRV") && OpzioniApplicazione.Contains("PASSWORDPASS"))
                {
                    passwordMxSrv = CryInfo.Decripta((string)OpzioniApplicazione["PASSWORDMXSRV"]);
                    passwordPass = CryInfo.Decripta((string)OpzioniApplicazione["PASSWORDPASS"]);
                }
                else if (OpzioniApplicazione.Contains("PASSWORDMXSRV_CHIARO") && OpzioniApplicazione.Contains("PASSWORDPASS_CHIARO"))
                {
                    passwordMxSrv = (string)OpzioniApplicazione["PASSWORDMXSRV_CHIARO"];
                    passwordPass = (string)OpzioniApplicazione["PASSWORDPASS_CHIARO"];
                }
                else
                    throw new ErroreFileConfigurazione("Formato del file di configurazione errato per quel che riguarda la sezione relativa al server Mexal");


                // AZIENDA, TERMINALE and DATAAPTERM are passed on as raw strings, with no format
                // check.
                if (!OpzioniApplicazione.Contains("AZIENDA"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione non è stato definito il campo AZIENDA per il server Mexal");
                string azienda = (string)OpzioniApplicazione["AZIENDA"];

                if (!OpzioniApplicazione.Contains("TERMINALE"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione non è stato definito il campo TERMINALE per il server Mexal");
                string terminale = (string)OpzioniApplicazione["TERMINALE"];

                if (!OpzioniApplicazione.Contains("DATAAPTERM"))
                    throw new ErroreFileConfigurazione("Nel file di configurazione non è stato definito il campo DATAAPTERM per il server Mexal");
                string dataAPTERM = (string)OpzioniApplicazione["DATAAPTERM"];

                // Arguments follow the constructor order: address, port, login, the two passwords,
                // then the three remaining values.
                return new InfoServerMexal(indirizzoApplicationServer,
                portaApplicationServer,
                loginMxSrv,
                passwordMxSrv,
                passwordPass,
                azienda,
                terminale,
                dataAPTERM);

            }
        }

        /// <summary>
        /// Restituisce la lingua primaria utilizzata per l'applicazione.
        /// </summary>
        public static Lingua LinguaPrimariaApplicazione
        { get { return mLinguaPrimariaApplicazione; } }
        /// <summary>
        /// Equals LinguaPrimariaApplicazione when the file has no LinguaDefault element.
        /// </summary>
        public static Lingua LinguaDefault
        { get { return mLinguaDefault; } }        
        
        /// <summary>
        /// Comes from the mandatory nome attribute of Applicazione; empty when reading the
        /// configuration file is disabled.
        /// </summary>
        public static string NomeApplicazione
        { get { return mNomeApplicazione; } }

        /// <summary>
        /// Empty when the file has zero or several CodiceContratto elements, or no path attribute.
        /// </summary>
        public static string PathCodiceContratto
        { get { return mPathCodiceContratto; } }

        /// <summary>
        /// Restituisce il tipo di host attivo.
        /// </summary>
        public static TipoHost HostAttivo
        { get { return mHost; } }

        /// <summary>
        /// Restituisce informazioni relative al proxy da utilizzare nella connessione a internet.
        /// </summary>
        /// <remarks>
        /// Se il proxy non è definito all'interno del file di configurazione restituisce il valore <c>NULL</c>.
        /// </remarks>
        public static Proxy WebProxy
        { get { return mProxy; } }

        /// <summary>
        /// Restituisce le informazioni relative al canale remoto descritte nel file di configurazione.
        /// </summary>
        public static CanaleRemoto CanaleRemoto
        { get { return mCanaleRemoto; } }

        /// <summary>
        /// Restituisce il nome del servizio corrente (nel caso di hosting come servizio Windows).
        /// </summary>
        public static string NomeServizioHostWS
        { get { return mNomeServizioHostWS; } }
        
        public static bool IsModalitaSviluppo
        { get { return mIsModalitaSviluppo; } }

        /// <summary>
        /// Restituisce il path della cartella di installazione dell'applicazione.
        /// </summary>
        public static string CartellaInstallazione
        { 
            get { return mCartellaInstallazione; } 
            // Setting it moves CartellaClient, CartellaClientStart, CartellaMetadati and FileLog,
            // which are combined with this value on each read, but leaves CartellaBin unchanged.
            set { mCartellaInstallazione = value; }
        }


        /// <summary>
        /// Restituisce il path della cartella Client dove sono contenute le dll che devono essere fornite al client.
        /// </summary>
        public static string CartellaClient
        { get { return Path.Combine(mCartellaInstallazione, "Client"); } }

        /// <summary>
        /// Restituisce il path della cartella ClientStart dove si trova l'applicazione eseguibile Client.exe di avvio dell'aggiornamento remoto delle dll da fornire al client.
        /// </summary>
        public static string CartellaClientStart
        { get { return Path.Combine(mCartellaInstallazione, "ClientStart"); } }


        /// <summary>
        /// Recupera il numero di versione dell'eseguibile Applicazione.exe che viene fornito al client 
        /// </summary>
        /// <remarks>
        /// Normalmente occorre tenere conto del fatto che queste dll sono generate mediante il making manager 
        /// che forza lo stesso numero di versione di quasi tutte le dll a meno del numero di revisione. Gli altri
        /// tre numeri sono la versione principale, la versione secondaria e la build. In pratica i progetti hanno solo numeri di
        /// revisione tutti diversi tra loro. Comunque se il metodo non va in eccezione vuole dire che l' applicazione è abilitata al client ed il numero di versione si ottiene dal metodo.
        /// </remarks>
        public static Version VersioneClientAbilitato
        {
            get
            {
                NetworkConnection nc = null;
                // Starts from the local Client folder, e.g. C:\App\Client for an installation
                // folder of C:\App.
                string CartellaClient = ImpostazioniApplicazione.CartellaClient;
                try
                {
                    // In live mode the repository server from SessioneLive replaces the local
                    // folder. When a repository user is configured, a NetworkConnection with those
                    // credentials is opened first so the share can be read.
                    if (ConfigurazioneLive.IsLive)
                    {
                        DTODataCenter par = SessioneLive.GetParDataCenter();
                        //La login utente può non essercì nel file di riferimento predesk.xml per cui occorre gestire anche questo caso
                        if (!string.IsNullOrEmpty(par.RepoUser))
                        {
                            nc = new NetworkConnection(par.RepoServer, new NetworkCredential(par.RepoUser, par.RepoPwd));
                        }

                        CartellaClient = par.RepoServer;
                    }
                    // AssemblyName.GetAssemblyName reads only the identity of Applicazione.exe
                    // without loading it; a missing file or folder throws and lands in the catch.
                    return System.Reflection.AssemblyName.GetAssemblyName(Path.Combine(CartellaClient, "Applicazione.exe")).Version;
                }
                catch (Exception e)
                {
                    // Any failure is traced at error level and returned as null, so callers must
                    // test for null rather than catch an exception.
                    System.Diagnostics.Trace.WriteLineIf(frwsys.Diagnostica.traceSwitch.TraceError,
                      string.Format("Impossibile trovare nella cartella '{0}' le DLL di aggiornamento del client. Dettagli: {1}", CartellaClient, e.ToString()));
                    return null;
                }
                finally
                {
                    // Disposed whether or not the read succeeded; nc stays null when no live
                    // credentials were needed.
                    if (nc != null) nc.Dispose();
                }
            }
        }

        /// <summary>
        /// Restituisce il path completo del file di log dell'applicazione.
        /// </summary>
        public static string FileLog
        {
            // Fixed file name under the installation folder; the FileLog element sets only the
            // level and size, not this path.
            get { return Path.Combine(CartellaInstallazione, "TraceServer.log"); }
        }

        /// <summary>
        /// Restituisce il path completo del file dll starter.
        /// </summary>
        public static string AssemblyStarter
        { get { return Path.Combine(CartellaBin, "starter.dll"); } }

        /// <summary>
        /// Restituisce il path completo del file dll frwfui.
        /// </summary>
        public static string AssemblyFrwfui
        { get {return Path.Combine(CartellaBin, "frwfui.dll"); } }


        /// <summary>
        /// Restituisce il path della cartella dei binari dell'applicazione.
        /// </summary>
        public static string CartellaBin
        {
            get { return mCartellaBin; }
            // Setting it changes AssemblyStarter and AssemblyFrwfui, which are combined with this
            // value on each read.
            set { mCartellaBin = value; }
        }

        /// <summary>
        /// Restituisce il path della cartella dei metadati dell'applicazione.
        /// </summary>
        public static string CartellaMetadati
        { get { return Path.Combine(mCartellaInstallazione, "MetaFrw"); } }

        /// <summary>
        /// Restituisce il numero massimo di utenti che possono accedere all'applicazione.
        /// </summary>
        public static int MaxUtenti
        { get { return mMaxUtenti; } }

        /// <summary>
        /// Restituisce le informazioni relative a eventuali opzioni di sicurezza configurate nel file di configurazione.
        /// </summary>
        public static OpzioniSicurezza OpzioniSicurezza
        { get { return mOpzioniSicurezza; } }

        /// <summary>
        /// Restituisce le opzioni descritte all'interno del file di configurazione.
        /// </summary>
        public static IDictionary OpzioniApplicazione
        { get { return mOpzApplicazione; } }

        /// <summary>
        /// Filled from the frwfaspConfig section; options absent from the file keep the defaults of
        /// OpzioniFASP.
        /// </summary>
        public static OpzioniFASP OpzioniFASP
        { get { return mOpzioniFASP; } }


        /// <summary>
        /// Restituisce una collezione contenente tutte le informazioni relative alle connessioni database descritte all'interno del file di configurazione.
        /// </summary>
        public static IDictionary ConnessioniDB
        { get { return mConnessioniDB; } }

        /// <summary>
        /// Restituisce le informazioni relative al database attivo.
        /// </summary>
        public static InfoConnessione DBAttivo
        { get { return mDBAttivo; } }

        /// <summary>
        /// Restituisce le informazioni relative al database in cui sono contenuti i metadati dell'applicazione.
        /// </summary>
        public static InfoConnessioneSQLServer ConnessioneMetabase
        { get { return (InfoConnessioneSQLServer)ConnessioniDB[nomeConnessioneMetabase]; } }

        /// <summary>
        /// Restituisce le informazioni relative al database in cui verranno persistiti i dati dell'applicazione.
        /// </summary>
        /// <remarks>
        /// Se la connessione al repository non è specificata nel file di configurazione viene restituita l'attuale connessione al database attivo.
        /// </remarks>
        public static InfoConnessione ConnessioneRepository
        {
            get
            {
                // HybridDictionary returns null for a missing key, so without a Repository
                // connection the active database is returned.
                if (ConnessioniDB[nomeConnessioneRepository] != null)
                {
                    return (InfoConnessione)ConnessioniDB[nomeConnessioneRepository];
                }
                else
                {
                    return DBAttivo;
                }
            }
        }

        /// <summary>
        /// Restituisce il livello corrente dei messaggi generati dall'applicazione da scrivere nel file di log.
        /// </summary>
        public static int LivelloLog
        { get { return mLivelloLog; } }

        /// <summary>
        /// Restituisce la dimensione massima raggiungibile dal file di log prima di effettuare nuovamente il <i>rolling back</i> delle informazioni.
        /// </summary>
        public static long DimensioneMassimaLogFile
        { get { return mDimensioneMassimaLogFile; } }

        /// <summary>
        /// Forwards to ConfigurazioneLive.IsLive on each read; the same flag decides where
        /// VersioneClientAbilitato reads the client version.
        /// </summary>
        public static bool IsLive { get { return frwsys.Predesk.ConfigurazioneLive.IsLive; } }
        #endregion
    }
}
