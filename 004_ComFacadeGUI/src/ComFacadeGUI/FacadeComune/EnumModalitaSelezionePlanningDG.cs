using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// permette la selezione di cosa verrà incluso nel diglog di selezione command center
	/// </summary>
	[Serializable()] 
	public enum EnumModalitaSelezionePlanningDG
	{
		/// <summary>
		/// Numbered implicitly from 0; reordering changes the serialized values.
		/// </summary>
		Completa,
		Uscite,
		Comanda
	}
}
