using System;
using frwsys;
namespace BrokerEntitaRemote
{
	/// <summary>
	/// Summary description for FiltroColonnaBatt.
	/// </summary>
	[Serializable()] 
	public struct FiltroColonnaBatt 
	{
		/// <summary>
		/// Same fields as FiltroColonna, plus batteria; a default instance leaves the strings null.
		/// </summary>
		public string nomeColonna;
		public OperatoriRelazionali filtro;
		public object valore;
		public string batteria;
	}
}
