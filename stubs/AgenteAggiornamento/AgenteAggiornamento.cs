// Stand-in for the update agent (a Windows service these machines lack): a WCF service on
// 127.0.0.1 that serves IAgentServiceWeb over BasicHttpBinding and answers CheckAvanzamentoWeb
// from its own state, the update it is working on.
using System;
using System.ServiceModel;
using frwsys.AgentSrv;

namespace AgenteAggiornamento
{
    [ServiceBehavior(InstanceContextMode = InstanceContextMode.Single, ConcurrencyMode = ConcurrencyMode.Multiple)]
    public class Agente : IAgentServiceWeb, IDisposable
    {
        private readonly ServiceHost mHost;

        public Agente(int porta)
        {
            Indirizzo = new Uri(string.Format("http://127.0.0.1:{0}/AgentServiceWeb", porta));
            mHost = new ServiceHost(this);
            mHost.AddServiceEndpoint(typeof(IAgentServiceWeb), new BasicHttpBinding(), Indirizzo);
            mHost.Open();
        }

        public Uri Indirizzo { get; private set; }

        /// <summary>L'aggiornamento in corso (null: nessuno).</summary>
        public UpdateInfo InCorso { get; set; }

        public UpdateInfo CheckAvanzamentoWeb()
        {
            return InCorso;
        }

        public void Dispose()
        {
            mHost.Close();
        }
    }
}
