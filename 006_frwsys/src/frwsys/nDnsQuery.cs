using System.Configuration;
using System.Linq;
using System.Net;
using DnsClient;
using DnsClient.Protocol;

namespace frwsys
{
    /// <summary>
    /// Interrogazioni DNS.
    /// </summary>
    public static class nDnsQuery
    {
        /// <summary>
        /// Chiave appSettings del name server da interrogare ("host:porta"); senza, quelli della macchina.
        /// </summary>
        public const string chiaveServerDns = "ServerDns";

        /// <summary>
        /// Primo record SRV del nome indicato come "host:porta" (per priorita'); stringa vuota se non ce ne sono.
        /// </summary>
        public static string GetSRVRecords(string nome)
        {
            string serverDns = ConfigurationManager.AppSettings[chiaveServerDns];
            string[] hostPorta = string.IsNullOrEmpty(serverDns) ? null : serverDns.Split(':');
            LookupClient client = hostPorta == null ? new LookupClient()
                : new LookupClient(new IPEndPoint(Dns.GetHostAddresses(hostPorta[0])[0], int.Parse(hostPorta[1])));
            IDnsQueryResponse risposta = client.Query(nome, QueryType.SRV);
            SrvRecord record = risposta.Answers.SrvRecords().OrderBy(r => r.Priority).ThenByDescending(r => r.Weight).FirstOrDefault();
            return record == null ? string.Empty : record.Target.Value.TrimEnd('.') + ":" + record.Port;
        }
    }
}
