/*
 * Plain data classes made only of auto-properties, with no behaviour: repository and token
 * settings, an installation's database location and credentials, a service code with installation
 * and port, and a user entry with its flags. They refer to one another only through int IDs, never
 * through object references.
 */
using System.Data.Entity;

namespace frwsys.Predesk
{
    public class DTODataCenter
    {
        public string RepoServer { get; set; }
        public string RepoUser { get; set; }
        public string RepoPwd { get; set; }
        public int TokenTimeout { get; set; }
        public string WebServiceSFPP { get; set; }

    }
    public class DTOInstallazione
    {
        public int IDInstallazione { get; set; }
        public int IDCliente { get; set; }
        public string CodService { get; set; }
        public string ServerDB { get; set; }
        public string NomeDB { get; set; }
        public string NomeDW { get; set; }
        public string UtenteDB { get; set; }
        public string PasswordDB { get; set; }
    }

    public class DTOMxServerIni
    {
        public string CodService { get; set; }
        public int IDInstallazione { get; set; }
        public int Porta { get; set; }
    }

    /// <summary>
    /// IsNuovo and DaCanc are separate flags, both false by default; nothing in the class links
    /// them to each other or to IDUser.
    /// </summary>
    public class  DTOUtente
    {
        public bool IsNuovo { get; set; }
        public bool DaCanc { get; set; }
        public int IDUser { get; set; }
        public int IDCliente { get; set; }
        public int IDInstallazione { get; set; }
        public string Tipo { get; set; }
        public string UserName { get; set; }
        public string Passwd { get; set; }
    }
}
