using frwsys;
using frwsys.LivelloMeta;

namespace frwbo.LivelloMeta {
	/// <summary>
	/// Tipologie di entità.
	/// </summary>
	public enum TipologiaEntita {
		///<summary>
		///Entità sorgente.
		///Indica che l'entità come tale è in grado di gestirsi in maniera autonoma.
		///</summary>
		[EnumNome("Normale")]
		Normale = TipoEntita.Normale,
		///<summary>
		///Entità sorgente.
		///Indica che l'entità non è in grado di gestirsi in maniera autonoma.
		///E' necessario specificare l'entità associante.
		///</summary>
		[EnumNome("Associativa")]
		Associativa = TipoEntita.Associativa,
		///<summary>
		///Entità sorgente.
		///Indica che l'entità non è in grado di gestirsi in maniera autonoma.
		///E' necessario specificare l'entità di master.
		///</summary>
		[EnumNome("Detail")]
		Detail = TipoEntita.Detail
	}
}
