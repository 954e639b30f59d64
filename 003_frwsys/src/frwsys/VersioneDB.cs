namespace frwsys {
	/// <summary>
	/// Enumerazione delle versioni supportate nella generazione dello script di allestimento del Database di interesse.
	/// </summary>
	public enum VersioneDB {
		/// <summary>
		/// SQL Server values equal their version year, so they compare in release order; MySQL is
		/// 0.
		/// </summary>
		MySQL = 0,
		SQLServer2000 = 2000,
		SQLServer2005 = 2005,
		SQLServer2008 = 2008
	}
}
