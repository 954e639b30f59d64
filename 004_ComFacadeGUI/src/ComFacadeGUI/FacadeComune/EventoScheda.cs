using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Le famiglie di eventi generati dalla Scheda
	/// </summary>
	[Serializable()]
	public enum EventoScheda
	{
		/// <summary>
		/// Numbered from 0; same leading values as EventoCampo.
		/// </summary>
		GETFOCUS = 0,
		LOSTFOCUS,
		CLICKCONTESTO
	}
}
