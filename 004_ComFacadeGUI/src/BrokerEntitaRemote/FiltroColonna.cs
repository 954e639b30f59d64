using System;
using frwsys;
namespace BrokerEntitaRemote
{
	/// <summary>
	/// Summary description for FiltroColonna.
	/// </summary>
    [Serializable()] 
	public struct FiltroColonna 
	{
		/// <summary>
		/// filtro picks the relational operator that compares the column with valore.
		/// </summary>
		public string nomeColonna;
		public OperatoriRelazionali filtro;
		public object valore;
	}
}
