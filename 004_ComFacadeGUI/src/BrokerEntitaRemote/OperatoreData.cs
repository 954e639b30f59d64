/*
 * Date parts valued 1 to 16 as distinct powers of two, so bitwise combinations stay
 * distinguishable.
 */
namespace BrokerEntitaRemote
{
	public enum OperatoreData
	{
		anno = 1,
		mese = 2,
		giorno = 4,
		ora = 8,
		minuto = 16
	}
}
