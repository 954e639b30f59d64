/*
 * Twelve resource-id prefixes numbered 0 to 11 without gaps, each tagged with EnumNome text equal
 * to its identifier. Finestra, Scheda and Griglia repeat the single member names of the
 * AbstractRootFUI enums.
 */
using frwsys;

namespace frwsys {
	/// <summary>
	/// Prefissi di tipologie risorse ammessi e riconosciuti da SolutionDesigner.
	/// </summary>
	public enum PrefissoIDRisorse {
		[EnumNome("Finestra")]
		Finestra = 0,
		[EnumNome("Ragg")]
		Ragg = 1,
		[EnumNome("SxR")]
		SxR = 2,
		[EnumNome("Scheda")]
		Scheda = 3,
		[EnumNome("Griglia")]
		Griglia = 4,
		[EnumNome("Colonna")]
		Colonna = 5,
		[EnumNome("Campo")]
		Campo = 6,
		[EnumNome("Svincolata")]
		Svincolata = 7,
		[EnumNome("Navigatore")]
		Navigatore = 8,
		[EnumNome("MenuItem")]
		MenuItem = 9,
		[EnumNome("Operazione")]
		Operazione = 10,
		[EnumNome("BottoneBarra")]
		BottoneBarra = 11
	}
}
