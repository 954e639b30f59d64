using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Le famiglie di eventi riguardanti il Client
	/// </summary>
	[Serializable()] 
	public enum EventoClient
	{
		/// <summary>
		/// Chiusura del client
		/// </summary>
		Chiusura					=	0,
		/// <summary>
		/// Chiusura del contesto
		/// </summary>
		ChiusuraContesto,
		/// <summary>
		/// Members without explicit values follow on from 0, so inserting one renumbers every later
		/// event.
		/// </summary>
		ChiusuraNavigatore,
		ChiusuraBarraStato,
		ChiusuraBarraStrumenti,
		/// <summary>
		/// Evento di polling
		/// </summary>
		Polling,
		Sospendi,
		Riattiva,
		/// <summary>
		/// Evento di riconoscimento utente
		/// </summary>
		RiconoscimentoUtente,
		NotificaErrore,
		SoddisfazioneUtente, 
		/// <summary>
		/// Evento di Errore Stampa.
		/// </summary>
		ErroreStampa
	}
}
