using System;
using frwsys;
namespace BrokerEntitaRemote
{
	/// <summary>
	/// Summary description for FiltroBW.
	/// </summary>
	[Serializable()] 
	public struct FiltroBW 
	{
		/// <summary>
		/// The two values are typed object, so any column type can be passed, null included; a
		/// default instance has a null column name.
		/// </summary>
		public string nomeColonna;
		public object primoValore;
		public object secondoValore;
	}
}
