using System;
using frwsys;
namespace BrokerEntitaRemote
{
	/// <summary>
	/// Summary description for FiltroBWBatt.
	/// </summary>
	[Serializable()] 
	public struct FiltroBWBatt 
	{
		/// <summary>
		/// Same fields as FiltroBW, plus batteria; a default instance leaves all four null.
		/// </summary>
		public string nomeColonna;
		public object primoValore;
		public object secondoValore;
		public string batteria;
	}
}
