// Stand-in for BrokerFacade, the application server's facade (the server is not here); compiled into
// ComFacadeGUI, whose types it shares. It is published by UtilityComFacGui.ConfiguraCanaleServer at
// gtcp://host:port/BrokerFacade and answers with its own key and with no data.
using System;
using System.Collections.Generic;
using System.Data;
using System.Security.Cryptography;
using BrokerEntitaRemote;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	public class BrokerFacade : MarshalByRefObject
	{
		private static readonly RSACryptoServiceProvider mRsa = new RSACryptoServiceProvider();

		public BrokerFacade()
		{
			Errore = string.Empty;
		}

		/// <param name="verifica">Costruzione sul server per verificare che il broker sia disponibile.</param>
		public BrokerFacade(bool verifica) : this()
		{
		}

		/// <summary>Errore di avvio del broker; vuoto se disponibile.</summary>
		public string Errore { get; private set; }

		public override object InitializeLifetimeService()
		{
			return null;
		}

		public object GetChiavePubblica()
		{
			return mRsa.ExportParameters(false);
		}

		public DataTable ServiceExecuteQuery(DatiLogin datiLogin, RichiestaLista richiesta)
		{
			return new DataTable("Lista");
		}

		public Dictionary<string, ValoreProgressivi> ServiceGetProgressivi(DatiLogin datiLogin, List<string> codiciArticolo, string nomeMagazzino, DateTime data)
		{
			return new Dictionary<string, ValoreProgressivi>();
		}

		/// <summary>
		/// Risposta a una RichiestaServizio: nessun dato.
		/// </summary>
		public string RichiestaServizio(string richiesta)
		{
			return "<RispostaServizio />";
		}
	}
}
