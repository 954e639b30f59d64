/*
 * Reads configuration, installation, user, token and version data from a SQL Server database whose
 * connection string is built once, in the static constructor, from
 * ConfigurazioneLive.Istanza.PreDesk. Inizializzazione stores per-session values, and TipoProdotto
 * and Versione from it later shape the repository path and the version lookup. Every query method
 * first checks that the connection string exists. Each then opens its own connection, reads the
 * first row or a whole result into DTOs, and closes reader and connection in a finally block.
 * Tokenize consumes a token after checking its age against the timeout from GetParDataCenter,
 * AggiornaUtentiLive writes user changes in one transaction, and RichiestaAggiornamentoLiveupdate
 * picks the next version as an UpdateInfo.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using System.Data.Common;
using System.Security.Principal;
using System.Globalization;

namespace frwsys.Predesk
{
    public static class SessioneLive
    {
        /// <summary>
        /// Stays null when the PreDesk configuration section is null, and each public method checks
        /// for this and throws ErroreInternoApplicazione before opening any connection.
        /// </summary>
        static readonly string ConnectionString;

        /// <summary>
        /// Runs once, on first use of the class. The password is wrapped in double quotes, so User
        /// "u", Password "p", DataBase "d" and Server "s" give: user
        /// id=u;password="p";database=d;server=s.
        /// </summary>
        static SessioneLive()
        {
            PreDesk predesk = ConfigurazioneLive.Istanza.PreDesk;
            if (predesk != null)
                ConnectionString = "user id=" + predesk.User + ";password=\"" + predesk.Password + "\";database="
                    + predesk.DataBase + ";server=" + predesk.Server;
        }

        /// <summary>
        /// These are set only through Inizializzazione. Until it runs, TipoProdotto is Nullo and
        /// Versione is null, and both feed GetPathClient and the tipoPBI parameter of the
        /// live-update queries.
        /// </summary>
        public static string Dominio { get; private set; }
        public static string CodService { get; private set; }
        public static int IDInstallazione { get; private set; }
        public static EnumTipoProdotto TipoProdotto { get; private set; }
        public static string Versione { get; private set; }

        /// <summary>
        /// The numeric values matter, because RichiestaAggiornamentoLiveupdate sends
        /// (int)TipoProdotto - 1 as tipoPBI: PBIMexal becomes 0, PBIHoReCa becomes 1 and Nullo
        /// becomes -1.
        /// </summary>
        public enum EnumTipoProdotto
        {
            Nullo = 0,
            PBIMexal = 1,
            PBIHoReCa = 2
        }

        /// <summary>
        /// Overwrites all five session values on every call, with no checks, so a later call
        /// replaces the product and version seen by the other methods.
        /// </summary>
        public static void Inizializzazione(string dominio, string codService, int idInstallazione, EnumTipoProdotto tipoProdotto, string versione)
        {
            Dominio = dominio;
            CodService = codService;
            IDInstallazione = idInstallazione;
            TipoProdotto = tipoProdotto;
            Versione = versione;
        }

        /// <summary>
        /// Maps DBNull or null to String.Empty, so callers never get null, and trims other values.
        /// A column that is not a string throws InvalidCastException at the cast.
        /// </summary>
        static string GetStringReader(SqlDataReader reader, int pos)
        {
            object obj = reader.GetValue(pos);
            if (obj == DBNull.Value || obj == null)
                return String.Empty;
            else
                return ((string)obj).Trim();
        }

        #region DTOs
        /// <summary>
        /// Returns null when pbiDataCenter has no rows, and only the first row is read. The batch
        /// opens the symmetric key with the certificate, decrypts the two credential columns to
        /// varchar and closes the key, so the key stays open only for this select.
        /// </summary>
        public static DTODataCenter GetParDataCenter()
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            DTODataCenter dto = null;
            string queryString =
                "OPEN SYMMETRIC KEY KeyPBILive DECRYPTION BY CERTIFICATE CertPBILive; " +
                "select RepoServer,CONVERT(varchar, DecryptByKey(RepoUser)) AS RepoUser, " +
                "CONVERT(varchar, DecryptByKey(RepoPwd)) AS RepoPwd,TimeOutToken,WsProtocolloPriv," +
                "WsHostPriv,WsPortaPriv " +
                "from pbiDataCenter; " +
                "CLOSE SYMMETRIC KEY KeyPBILive";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            connection.Open();
            SqlDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    dto = new DTODataCenter();
                    // Appends the product-specific client path. For example, RepoServer
                    // "\\srv\repo", PBIMexal and Versione "5.1" give
                    // "\\srv\repo\PBILive\5.1\Client".
                    dto.RepoServer = GetStringReader(reader, 0) + GetPathClient();
                    dto.RepoUser = GetStringReader(reader, 1);
                    dto.RepoPwd = GetStringReader(reader, 2);
                    // A NULL timeout falls back to 3. Tokenize compares this value against a
                    // token's age in minutes.
                    object tmp = reader.GetValue(3);
                    if (tmp == DBNull.Value || tmp == null)
                        dto.TokenTimeout = 3;
                    else
                        dto.TokenTimeout = (int)tmp;

                    string protPriv = GetStringReader(reader, 4);
                    string hostPriv = GetStringReader(reader, 5);
                    string portPriv = GetStringReader(reader, 6);
                    dto.WebServiceSFPP = protPriv + @"://" + hostPriv + ":" + portPriv;
                }
            }
            finally
            {
                // Runs even when ExecuteReader or a cast throws, and closes the reader before the
                // connection. Open is called before the try, so a failed Open leaves nothing to
                // close.
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            return dto;
        }

        /// <summary>
        /// Builds the relative client folder from TipoProdotto and Versione. Nullo, or any value
        /// outside the two products, gives just "\" + Versione + "\Client", and a null Versione is
        /// concatenated as an empty segment.
        /// </summary>
        private static string GetPathClient()
        {
            switch (TipoProdotto)
            {
                case EnumTipoProdotto.PBIMexal:
                    return @"\PBILive\" + Versione + @"\Client";
                case EnumTipoProdotto.PBIHoReCa:
                    return @"\PBIHLive\" + Versione + @"\Client";
                default:
                    return @"\" + Versione + @"\Client";
            }
        }

        /// <summary>
        /// Returns String.Empty both when no client has this ID and when DominioCliente is NULL.
        /// The ID is passed as a SQL parameter.
        /// </summary>
        public static string GetDominioCliente(int idCliente)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            string dominio = String.Empty;

            string queryString = "SELECT DominioCliente FROM pbiClienti where IDCliente=@idCliente";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@idCliente", idCliente));

            connection.Open();
            SqlDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    dominio = GetStringReader(reader, 0);
                }
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            return dominio;
        }

        /// <summary>
        /// Returns null when no installation matches, and only the first row is used. Ordinals
        /// follow the select list: 0 IDInstallazione, 3 CodService, 4 IDCliente, 8 NomeDB, 9
        /// ServerDB, 10 UtenteDB, 11 PasswordDB, 12 NomeDBDw. Editing the column list shifts these
        /// indices. GetString throws on a NULL in any of the string columns read.
        /// </summary>
        public static DTOInstallazione GetInstallazioneByCodService(string codService)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            DTOInstallazione dto = null;

            string queryString =
                "SELECT IDInstallazione,DirDati,IDVersione,CodService,IDCliente,CC,CodiceInstallazione," +
                "Prodotto,NomeDB,ServerDB,UtenteDB,PasswordDB,NomeDBDw " +
                "FROM pbiInstallazioni " +
                "where CodService=@codService";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@codService", codService));

            connection.Open();
            SqlDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    dto = new DTOInstallazione();
                    dto.IDInstallazione = reader.GetInt32(0);
                    dto.CodService = reader.GetString(3).Trim();
                    dto.IDCliente = reader.GetInt32(4);
                    dto.NomeDB = reader.GetString(8).Trim();
                    dto.NomeDW = reader.GetString(12).Trim();
                    dto.UtenteDB = reader.GetString(10).Trim();
                    dto.PasswordDB = reader.GetString(11).Trim();
                    dto.ServerDB = reader.GetString(9).Trim();
                }
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            return dto;
        }

        /// <summary>
        /// Same column list and ordinal mapping as GetInstallazioneByCodService, keyed on
        /// IDInstallazione instead, so the two must change together.
        /// </summary>
        public static DTOInstallazione GetInstallazioneByIDInstallazione(int idInst)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            DTOInstallazione dto = null;

            string queryString =
                "SELECT IDInstallazione,DirDati,IDVersione,CodService,IDCliente,CC,CodiceInstallazione," +
                "Prodotto,NomeDB,ServerDB,UtenteDB,PasswordDB,NomeDBDw " +
                "FROM pbiInstallazioni " +
                "where IDInstallazione=@idInst";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@idInst", idInst));

            connection.Open();
            SqlDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    dto = new DTOInstallazione();
                    dto.IDInstallazione = reader.GetInt32(0);
                    dto.CodService = reader.GetString(3).Trim();
                    dto.IDCliente = reader.GetInt32(4);
                    dto.NomeDB = reader.GetString(8).Trim();
                    dto.NomeDW = reader.GetString(12).Trim();
                    dto.UtenteDB = reader.GetString(10).Trim();
                    dto.PasswordDB = reader.GetString(11).Trim();
                    dto.ServerDB = reader.GetString(9).Trim();
                }
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            return dto;
        }

        /// <summary>
        /// ServiceID goes into CodService without trimming, unlike the other readers. Returns null
        /// when pbiMxServerIni has no row for the installation.
        /// </summary>
        public static DTOMxServerIni GetMxServerIniByIDInst(int idInst)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            DTOMxServerIni dto = null;

            string queryString =
                "select ServiceID, IDInst, PortaPubb " +
                "from pbiMxServerIni where IDInst=@idInst";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@idInst", idInst));

            connection.Open();
            SqlDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    dto = new DTOMxServerIni();
                    dto.CodService = reader.GetString(0);
                    dto.IDInstallazione = reader.GetInt32(1);
                    dto.Porta = reader.GetInt32(2);
                }
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            return dto;
        }

        /// <summary>
        /// Returns true only if the token exists, its stored time parses, and its age is below
        /// TokenTimeout minutes. Whenever the token exists, it is then deleted, so each token is
        /// accepted at most once. A missing token returns false and deletes nothing.
        /// </summary>
        public static bool Tokenize(string token)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            bool ret = false;

            string queryString =
                "select tempo from pbiToken " +
                "where Token=@token";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@token", token));

            connection.Open();
            SqlDataReader reader = null;
            try
            {
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    string tmpTime = reader.GetString(0);

                    DateTime time;
                    // The it-IT culture makes the stored text parse with day before month, and
                    // AssumeLocal compares it against DateTime.Now in local time.
                    CultureInfo provider = CultureInfo.CreateSpecificCulture("it-IT");
                    if (DateTime.TryParse(tmpTime, provider, DateTimeStyles.AssumeLocal, out time))
                    {
                        // Opens a second connection through GetParDataCenter while this one is
                        // still open. With a timeout of 3, a token stored 2 minutes ago passes (2
                        // < 3), and one stored 3 or more minutes ago fails.
                        int tempoScadenza = GetParDataCenter().TokenTimeout;
                        if ((DateTime.Now - time).TotalMinutes < tempoScadenza)
                            ret = true;
                    }

                    // The reader must be closed before command2 runs on the same connection,
                    // because a SqlConnection allows only one open reader unless multiple active
                    // result sets are enabled.
                    reader.Close();
                    queryString =
                        "delete from pbiToken " +
                        "where Token=@token";
                    var command2 = new SqlCommand(queryString, connection);
                    command2.Parameters.Add(new SqlParameter("@token", token));
                    // Runs whether or not the time check passed, so expired or unparsable tokens
                    // are consumed too.
                    command2.ExecuteNonQuery();
                }
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            return ret;
        }

        /// <summary>
        /// Loads every user of the installation into a DataSet and returns an empty list when there
        /// are none. Fill runs inside the try, so the connection is closed even if the query fails.
        /// </summary>
        public static List<DTOUtente> GetUtentiLive(int idInst)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            string queryString = "select IDCliente,IDInstallazione, IDUser, UserName, Passwd, Tipo " +
                    "from pbiUtenti where IDInstallazione=@idInst";

            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@idInst", idInst));
            DataSet ds = new DataSet();

            connection.Open();
            SqlDataAdapter da;
            try
            {
                da = new SqlDataAdapter(command);
                da.Fill(ds);
            }
            finally
            {
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            List<DTOUtente> utenti = new List<DTOUtente>();
            // Mapping happens on the in-memory table after the connection is closed. Each direct
            // cast throws if its column is NULL.
            foreach (DataRow row in ds.Tables[0].Rows)
            {
                DTOUtente dto = new DTOUtente();
                dto.IDCliente = (int)row["IDCliente"];
                dto.IDInstallazione = (int)row["IDInstallazione"];
                dto.IDUser = (int)row["IDUser"];
                dto.UserName = (string)row["UserName"];
                dto.Passwd = (string)row["Passwd"];
                dto.Tipo = (string)row["Tipo"];
                utenti.Add(dto);
            }

            return utenti;
        }

        /// <summary>
        /// For each DTO, IsNuovo means insert, otherwise DaCanc means delete, otherwise update.
        /// IsNuovo is tested first, so a DTO with both flags is inserted. All commands share one
        /// transaction, and an empty list just commits nothing.
        /// </summary>
        public static void AggiornaUtentiLive(int idInstallazione, List<DTOUtente> utenti)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            var connection = new SqlConnection(ConnectionString);
            connection.Open();
            SqlTransaction transaction = connection.BeginTransaction();
            try
            {
                foreach (DTOUtente dto in utenti)
                {
                    SqlCommand command;
                    if (dto.IsNuovo)
                    {
                        // The new IDUser is computed as max(IDUser)+1 over the whole pbiUtenti
                        // table, not per installation. For example, if the highest existing IDUser
                        // is 41, the new row gets 42.
                        string queryString =
                            "INSERT INTO pbiUtenti(IDCliente,IDInstallazione,UserName,IDUser,Passwd,Tipo) "
                            + "select @IDCliente,@IDInstallazione,@UserName,max(IDUser)+1,@Passwd,@Tipo from pbiUtenti";
                        command = new SqlCommand(queryString, connection, transaction);
                        command.Parameters.Add(new SqlParameter("@IDCliente", dto.IDCliente));
                        command.Parameters.Add(new SqlParameter("@IDInstallazione", dto.IDInstallazione));
                        command.Parameters.Add(new SqlParameter("@UserName", dto.UserName));
                        command.Parameters.Add(new SqlParameter("@Passwd", dto.Passwd));
                        command.Parameters.Add(new SqlParameter("@Tipo", dto.Tipo));
                    }
                    else if(dto.DaCanc)
                    {
                        // Matches rows on IDCliente, IDInstallazione and UserName. IDUser plays no
                        // part in the match.
                        string queryString =
                           "delete pbiUtenti "
                            + "WHERE IDCliente = @IDCliente and IDInstallazione = @IDInstallazione and UserName = @UserName";
                        command = new SqlCommand(queryString, connection, transaction);
                        command.Parameters.Add(new SqlParameter("@IDCliente", dto.IDCliente));
                        command.Parameters.Add(new SqlParameter("@IDInstallazione", dto.IDInstallazione));
                        command.Parameters.Add(new SqlParameter("@UserName", dto.UserName));
                    }
                    else
                    {
                        // Changes only Passwd and Tipo. The three key columns identify the row, so
                        // a user name cannot be changed through this path.
                        string queryString =
                            "UPDATE pbiUtenti "
                            + "SET Passwd = @Passwd,Tipo = @Tipo "
                            + "WHERE IDCliente = @IDCliente and IDInstallazione = @IDInstallazione and UserName = @UserName";
                        command = new SqlCommand(queryString, connection, transaction);
                        command.Parameters.Add(new SqlParameter("@IDCliente", dto.IDCliente));
                        command.Parameters.Add(new SqlParameter("@IDInstallazione", dto.IDInstallazione));
                        command.Parameters.Add(new SqlParameter("@UserName", dto.UserName));
                        command.Parameters.Add(new SqlParameter("@Passwd", dto.Passwd));
                        command.Parameters.Add(new SqlParameter("@Tipo", dto.Tipo));
                    }
                    command.ExecuteNonQuery();
                }

                transaction.Commit();
            }
            catch
            {
                // Rolls back every command already run in the loop, then rethrows with throw; so
                // the caller sees the original exception and stack.
                transaction.Rollback();
                throw;
            }
            finally
            {
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }
        }
        #endregion

        #region Liveupdate
        /// <summary>
        /// Looks up Vers_PBI_Max for the current build. If it is positive, only that version row is
        /// fetched; otherwise all online versions newer than the build are fetched, newest first.
        /// Returns an UpdateInfo for the first row whose management-version range accepts versGest,
        /// and null when none does.
        /// </summary>
        public static frwsys.AgentSrv.UpdateInfo RichiestaAggiornamentoLiveupdate(int buildCorrente, int versGest)
        {
            if (String.IsNullOrEmpty(ConnectionString))
                throw new ErroreInternoApplicazione("Connessione al Predesk non impostata");

            string queryString = "select Vers_PBI_Max from pbiVersioni where Vers_PBI=@buildCorrente and tipoPBI=@tipoPBI and OnLine=1";
            var connection = new SqlConnection(ConnectionString);
            SqlCommand command = new SqlCommand(queryString, connection);
            command.Parameters.Add(new SqlParameter("@buildCorrente", buildCorrente));
            // This maps the product enum to the table's numbering, so PBIMexal is 0 and PBIHoReCa
            // is 1.
            command.Parameters.Add(new SqlParameter("@tipoPBI", (int)TipoProdotto - 1));

            connection.Open();
            SqlDataReader reader = null;
            try
            {
                int vers_PBI_Max = 0;
                reader = command.ExecuteReader();
                // Call Read before accessing data.
                if (reader.Read())
                {
                    object tmp = reader.GetValue(0);
                    if (tmp != DBNull.Value && tmp != null)
                      vers_PBI_Max = (int)tmp;
                }
                // Closing the reader here frees the connection for the SqlDataAdapter that runs on
                // it next.
                reader.Close();

                DataSet ds = new DataSet();
                // For example, build 100 with Vers_PBI_Max 105 considers only version 105. A
                // missing row, a NULL value or 0 considers the newest builds above 100 instead.
                if (vers_PBI_Max > 0)
                {
                    //abbiamo trovato aggiornamenti ma richiede precedenti intermedi..
                    //ci fermiamo alla prima build intermedia disponibile
                    queryString = "select CodVersione, Vers_PBI, Vers_Gest_Min,Vers_Gest_Max,DirProg from pbiVersioni where Vers_PBI=@Vers_PBI_Max and tipoPBI=@tipoPBI and OnLine=1";
                    command = new SqlCommand(queryString, connection);
                    command.Parameters.Add(new SqlParameter("@Vers_PBI_Max", vers_PBI_Max));
                    command.Parameters.Add(new SqlParameter("@tipoPBI", (int)TipoProdotto - 1));
                    var da = new SqlDataAdapter(command);
                    da.Fill(ds);
                }
                else
                {
                    //cerchiamo prima vers PBI più recente disponibile..
                    queryString = "select CodVersione, Vers_Gest_Min, Vers_Gest_Max from pbiVersioni where Vers_PBI>@buildCorrente and tipoPBI=@tipoPBI and OnLine=1 order by Vers_PBI DESC";
                    command = new SqlCommand(queryString, connection);
                    command.Parameters.Add(new SqlParameter("@buildCorrente", buildCorrente));
                    command.Parameters.Add(new SqlParameter("@tipoPBI", (int)TipoProdotto - 1));
                    var da = new SqlDataAdapter(command);
                    da.Fill(ds);
                }

                // A NULL Vers_Gest_Min or Vers_Gest_Max leaves that end of the range open, as 0 or
                // int.MaxValue.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    int verMin = 0;
                    if (row["Vers_Gest_Min"] != DBNull.Value && row["Vers_Gest_Min"] != null)
                        verMin = (int)row["Vers_Gest_Min"];

                    int verMax = int.MaxValue;
                    if (row["Vers_Gest_Max"] != DBNull.Value && row["Vers_Gest_Max"] != null)
                        verMax = (int)row["Vers_Gest_Max"];

                    // && binds tighter than ||, so versGest 0 accepts any row. With a range of
                    // 10..20, versGest 15 is accepted and 25 is rejected.
                    if (versGest == 0 || versGest >= verMin && versGest <= verMax)
                    {
                        // Fills only Data, Nome, Tipo, Modalita and Stato, and every other field
                        // keeps its default. Returning from inside the try still runs the finally,
                        // so the connection is closed.
                        frwsys.AgentSrv.UpdateInfo info = new frwsys.AgentSrv.UpdateInfo();
                        info.Data = DateTime.Now;
                        info.Nome = (string)row["CodVersione"];
                        info.Tipo = frwsys.AgentSrv.UpdateInfo.EnumTipo.Versione;
                        info.Modalita = frwsys.AgentSrv.UpdateInfo.EnumModalita.DownloadAutomatico;
                        info.Stato = frwsys.AgentSrv.UpdateInfo.EnumStato.FineFase1;
                        return info;
                    }
                }
            }
            finally
            {
                if (reader != null && !reader.IsClosed)
                    reader.Close();
                if (connection.State != System.Data.ConnectionState.Closed)
                    connection.Close();
            }

            // Reached when no fetched row's range accepts versGest, including when no newer online
            // version exists.
            return null;
        }
        #endregion
    }
}
