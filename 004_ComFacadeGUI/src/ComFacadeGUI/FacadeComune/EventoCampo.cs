using System;
namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Le famiglie di eventi generati dalla ClassGestCampoControlloSintattico
	/// </summary>
	[Serializable()] 
	public enum EventoCampo
	{
		/// <summary>
		/// Numbered from 0 in declaration order; new members belong at the end.
		/// </summary>
		GETFOCUS = 0,
		LOSTFOCUS,
		VALOREMODIFICATO,
		PRESSIONETASTOFUNZIONE,
		CLICKCONTESTO,
		DRAGDROPSTART,
		DRAGDROPSTOPINT,
		DRAGDROPSTOPEST,
		CLICK ,
		CARICERCA,
		SELEZIONEMODIFICATA,
		DOPPIOCLICK,
		CARICA
	}
}
