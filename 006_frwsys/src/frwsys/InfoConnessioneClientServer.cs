/*
 * Connection settings: name, order, channel kind, server address and port.
 */
namespace frwsys
{
	public struct InfoConnessioneClientServer 
	{
		public string nomeConnessione;
		public int ordine;
		public TipoCanale tipoCanale;
		public string indirizzoServer;
		public int portaServer;
	}
}
