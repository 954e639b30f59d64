using System.Linq;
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
        /// Primo record SRV del nome indicato come "host:porta" (per priorita'); stringa vuota se non ce ne sono.
        /// </summary>
        public static string GetSRVRecords(string nome)
        {
            IDnsQueryResponse risposta = new LookupClient().Query(nome, QueryType.SRV);
            SrvRecord record = risposta.Answers.SrvRecords().OrderBy(r => r.Priority).ThenByDescending(r => r.Weight).FirstOrDefault();
            return record == null ? string.Empty : record.Target.Value.TrimEnd('.') + ":" + record.Port;
        }
    }
}
