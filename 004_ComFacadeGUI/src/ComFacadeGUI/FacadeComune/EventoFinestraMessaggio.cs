using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Type of events of finestra messaggioDlg
	/// </summary>
	[Serializable()] 
	public enum EventoFinestraMessaggio
	{
		/// <summary>
		/// Only member, value 0, equal to the default.
		/// </summary>
		Chiudi = 0
	}
}
