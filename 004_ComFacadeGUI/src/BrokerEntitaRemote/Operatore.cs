/*
 * Relational operators numbered from 1, so zero matches no member.
 */
namespace BrokerEntitaRemote
{
	public enum Operatore
	{
		maggiore = 1,
		maggioreUguale,
		minore,
		minoreUguale,
		uguale,
		diverso,
		like,
		IN,
		NOTIN,
		IS,
		ISNOT,
		BETWEEN
	}
}
