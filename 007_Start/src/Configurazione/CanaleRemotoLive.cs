/*
 * Plain holder for one live channel's server, URL, identifiers and token; each starts null.
 */
namespace Start.Configurazione
{
    public class CanaleRemotoLive
    {
        public string Server { get; set; }
        public string Url { get; set; }
        public string IDInstallazione { get; set; }
        public string IDUser { get; set; }
        public string IDCliente { get; set; }
        public string Token { get; set; }
    }
}
