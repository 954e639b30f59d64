/*
 * Connection settings for four database kinds plus an application-server parameter set. An
 * abstract base holds user, password and command timeout, and each derived class adds the fields
 * its database needs. All values arrive through the constructor and are read through properties
 * with private setters, so nothing outside the constructors can change them. The parameter class
 * at the end is the exception: it uses public fields that any holder can reassign. Every type is
 * marked Serializable, so instances can go through binary serialization.
 */
using System;

namespace frwsys
{
    /// <summary>
    /// Parametri di una connessione al database letti dal file di configurazione.
    /// </summary>
    [Serializable]
    public abstract class InfoConnessione
    {
        /// <summary>
        /// Protected, so instances come only from the derived classes; each decides what it passes
        /// for the three shared values.
        /// </summary>
        protected InfoConnessione(string utente, string password, int commandTimeout)
        {
            Utente = utente;
            Password = password;
            CommandTimeout = commandTimeout;
        }

        /// <summary>
        /// The setter is private to the base, so derived classes cannot change it after
        /// construction either.
        /// </summary>
        public string Utente { get; private set; }

        public string Password { get; private set; }

        /// <summary>Timeout dei comandi in secondi.</summary>
        public int CommandTimeout { get; private set; }
    }

    [Serializable]
    public class InfoConnessioneSQLServer : InfoConnessione
    {
        /// <summary>
        /// Every argument is stored exactly as given, without checks; null strings and zero
        /// timeouts are kept as they are.
        /// </summary>
        public InfoConnessioneSQLServer(string utente, string password, string server, string database, int commandTimeout, int connectionTimeout, bool isTrusted, string failoverPartner, string metadataEF)
            : base(utente, password, commandTimeout)
        {
            Server = server;
            Database = database;
            ConnectionTimeout = connectionTimeout;
            IsTrusted = isTrusted;
            FailoverPartner = failoverPartner;
            MetadataEF = metadataEF;
        }

        public string Server { get; private set; }
        public string Database { get; private set; }
        public int ConnectionTimeout { get; private set; }
        public bool IsTrusted { get; private set; }
        public string FailoverPartner { get; private set; }
        public string MetadataEF { get; private set; }
    }

    [Serializable]
    public class InfoConnessioneOracle : InfoConnessione
    {
        /// <summary>
        /// The command timeout is fixed at 0 for the base, so CommandTimeout reads 0 for every
        /// instance of this class whatever the caller wants.
        /// </summary>
        public InfoConnessioneOracle(string utente, string password, string datasource)
            : base(utente, password, 0)
        {
            Datasource = datasource;
        }

        public string Datasource { get; private set; }
    }

    [Serializable]
    public class InfoConnessioneMySql : InfoConnessione
    {
        /// <summary>
        /// The port is kept as a string, unlike the integer timeouts, so it is not checked to be
        /// numeric here.
        /// </summary>
        public InfoConnessioneMySql(string utente, string password, string host, string porta, string database, int commandTimeout, int connectionTimeout, string metadataEF)
            : base(utente, password, commandTimeout)
        {
            Host = host;
            Porta = porta;
            Database = database;
            ConnectionTimeout = connectionTimeout;
            MetadataEF = metadataEF;
        }

        public string Host { get; private set; }
        public string Porta { get; private set; }
        public string Database { get; private set; }
        public int ConnectionTimeout { get; private set; }
        public string MetadataEF { get; private set; }
    }

    [Serializable]
    public class InfoConnessioneSQLite : InfoConnessione
    {
        /// <summary>
        /// User and password are passed as null, so Utente and Password are always null for this
        /// class; only the file name and the timeout come from the caller.
        /// </summary>
        public InfoConnessioneSQLite(string nomeFile, int commandTimeout)
            : base(null, null, commandTimeout)
        {
            NomeFile = nomeFile;
        }

        public string NomeFile { get; private set; }
    }

    /// <summary>
    /// Parametri di connessione all'Application Server di Mexal (OpzioniApplicazione del file di configurazione).
    /// </summary>
    [Serializable]
    public class InfoServerMexal
    {
        /// <summary>
        /// Each argument is copied to the field in the same position; the last one, dataApTerm,
        /// goes to DATAAPTTERM.
        /// </summary>
        public InfoServerMexal(string indirizzo, string porta, string loginMxSrv, string passwordMxSrv, string passwordPass, string azienda, string terminale, string dataApTerm)
        {
            INDIRIZZO = indirizzo;
            PORTA = porta;
            LOGINMXSRV = loginMxSrv;
            PASSWORDMXSRV = passwordMxSrv;
            PASSWORDPASS = passwordPass;
            AZIENDA = azienda;
            TERMINALE = terminale;
            DATAAPTTERM = dataApTerm;
        }

        /// <summary>
        /// Public mutable fields rather than properties, unlike the connection classes above, so
        /// values can change after construction.
        /// </summary>
        public string INDIRIZZO;
        public string PORTA;
        public string LOGINMXSRV;
        public string PASSWORDMXSRV;
        public string PASSWORDPASS;
        public string AZIENDA;
        public string TERMINALE;
        public string DATAAPTTERM;
    }
}
