using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// identifica se e quale suono deve essere selezionato per la sveglia nel planning dg
	/// </summary>
	[Serializable()] 
	public enum EnumTipoSuonoPlanningDG
	{
		/// <summary>
		/// Nessuno is 0, so an uninitialized value means no sound.
		/// </summary>
		Nessuno,
		Tipo1,
		Tipo2,
		Tipo3
	}
}
