/*
 * Error response for a request: it pairs the request id passed to Risposta with an error type and
 * a message, both fixed at construction and read-only.
 */
using System;

using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	[Serializable]
	public class ErroreClientServer : Risposta
	{
		private TipoErrore mTipoErrore;
		private string mMessagio;
		
		public ErroreClientServer(long idRichiesta, TipoErrore tipoErrore, string messaggio) : base(idRichiesta)
		{
			this.mTipoErrore = tipoErrore;
			this.mMessagio = messaggio;
		}
		
		public TipoErrore TipoErrore
		{
			get { return mTipoErrore; }
		}
		
		public string Messaggio
		{
			get { return mMessagio; }
		}
	}
}
