using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Descrive la strategia per riconoscimento utente
	/// </summary>
	[Serializable()] 
	public enum EnumTipoRiconoscimentoUtente
	{
		/// <summary>
		/// Only member, value 0, so it is also the default.
		/// </summary>
		CallerID			// Il user term è riconosciuto per numero di telefono da dove arriva 
	}
}
