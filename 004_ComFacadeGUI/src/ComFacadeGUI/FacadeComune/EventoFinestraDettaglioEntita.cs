using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Le famiglie di eventi finestra dettaglio entità
	/// </summary>
	[Serializable()] 
	public enum EventoFinestraDettaglioEntita
	{
		/// <summary>
		/// Numbered from 0; add new events at the end to keep existing values.
		/// </summary>
		GETFOCUS = 0,
		LOSTFOCUS,
		CHIUDI,
		CLICKCONTESTO,
		GUISTATICA,
		ESEGUIESPORTAZIONEEXCEL,
		SALVACHIUDI
	}
}
