using frwsys;

namespace frwsys {
	/// <summary>
	/// Indica una lista di postfissi che catalogano una risorsa in base all'uso che se n'è
	/// fatto in SolutionDesigner.
	/// </summary>
	public enum PostfissoIdRisorse {
		/// <summary>
		/// The EnumNome text is what names the postfix, so renaming a member changes that text too.
		/// </summary>
		[EnumNome("Titolo")]
		Titolo = 0,
		[EnumNome("Coordinate")]
		Coordinate = 1,
		[EnumNome("Tooltip")]
		Tooltip = 2,
		[EnumNome("Help")]
		Help = 3
	}
}
