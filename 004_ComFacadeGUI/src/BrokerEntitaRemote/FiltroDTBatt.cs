using System;
using frwsys;
namespace BrokerEntitaRemote
{
	/// <summary>
	/// Summary description for FiltroDTBatt.
	/// </summary>
	[Serializable()] 
	public struct FiltroDTBatt 
	{
		public string nomeColonna;
		public FiltroDateTime filtro;
		public DateTime valore;
		/// <summary>
		/// Same fields as FiltroDT, plus batteria, which defaults to null.
		/// </summary>
		public string batteria;
	}
}
