using frwsys;

namespace frwsys.LivelloMeta {
	/// <summary>
	/// Tipologie di entità.
	/// </summary>
	public enum TipoEntita {
		///<summary>
		///Entità sorgente.
		///Indica che l'entità come tale è in grado di gestirsi in maniera autonoma.
		///</summary>
		[EnumNomeAlternativo("EntitaPadreBO", "Entita")]
		[EnumNome("Normale")]
		Normale = 0,
		///<summary>
		///Entità sorgente.
		///Indica che l'entità non è in grado di gestirsi in maniera autonoma.
		///E' necessario specificare l'entità associante.
		///</summary>
		[EnumNome("Associativa")]
		[EnumNomeAlternativo("EntitaPadreBO", "EntitaAssociativa")]
		Associativa = 1,
		///<summary>
		///Entità sorgente.
		///Indica che l'entità non è in grado di gestirsi in maniera autonoma.
		///E' necessario specificare l'entità di master.
		///</summary>
		[EnumNome("Detail")]
		[EnumNomeAlternativo("EntitaPadreBO", "EntitaDetail")]
		Detail = 2
	}
}
