/*
 * Ten dependency kinds numbered 0 to 9, each tagged with EnumNome text equal to its identifier.
 * Every value is explicit, so reordering members does not renumber them.
 */
using frwsys;

namespace frwfui {
	public enum TipoDipendenzaGAVC {
		[EnumNome("DipendenzaAttributoEntita")]
		DipendenzaAttributoEntita
			= 0,
		[EnumNome("DipendenzaOperazioneContesto")]
		DipendenzaOperazioneContesto
			= 1,
		/// <summary>
		/// Members 2 and 3 carry Obsolete, so any use of them draws a compiler warning, yet their
		/// numbers stay taken between 1 and 4.
		/// </summary>
		[global::System.Obsolete]
		[EnumNome("DipendenzaCampoInternoScheda")]
		DipendenzaCampoInternoScheda
			= 2,
		[global::System.Obsolete]
		[EnumNome("DipendenzaCampoEsternoScheda")]
		DipendenzaCampoEsternoScheda
			= 3,
		[EnumNome("DipendenzaValoreCampo")]
		DipendenzaValoreCampo
			= 4,
		[EnumNome("DipendenzaSelezioneCampo")]
		DipendenzaSelezioneCampo
			= 5,
		[EnumNome("DipendenzaValoreGriglia")]
		DipendenzaValoreGriglia
			= 6,
		[EnumNome("DipendenzaSelezioneGriglia")]
		DipendenzaSelezioneGriglia
			= 7,
		[EnumNome("DipendenzaRendering")]
		DipendenzaRendering
			= 8,
		[EnumNome("DipendenzaDefault")]
		DipendenzaDefault
			= 9
	}
}
