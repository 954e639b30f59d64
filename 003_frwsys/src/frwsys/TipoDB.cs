/*
 * SQL is 0 and MySQL is 1, the reverse of VersioneDB, where MySQL is 0.
 */
namespace frwsys {
	public enum TipoDB {
		SQL = 0,
		MySQL = 1
	}
}
