namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Contiene le chiavi per accedere alle informazioni nella property bag del designer
	/// </summary>
	public struct CostantiDesigner
	{
		/// <summary>
		/// Keys into the designer property bag; changing a value breaks lookups of entries already
		/// stored under the old key.
		/// </summary>
		public const string idTipigui = "#@!!cm";
		public const string idSchede = "#??!ecm";
		public const string idSchedeEsistenti = "#??!ecmE";
		public const string idRaggruppamti = "()%(PLa";
		public const string idColonne = "]$%234";
		public const string pathNuovoElementoInserito = "$%FDS4";
		public const string nomeNuovoElementoInserito = "$%&$%";
    }
}
