using System;
using frwsys;
namespace BrokerEntitaRemote
{
	/// <summary>
	/// Summary description for FiltroDT.
	/// </summary>
    [Serializable()] 
	public struct FiltroDT 
	{
		public string nomeColonna;
		public FiltroDateTime filtro;
		/// <summary>
		/// A DateTime can't be null, so an unset valore is DateTime.MinValue.
		/// </summary>
		public DateTime valore;
	}
}
