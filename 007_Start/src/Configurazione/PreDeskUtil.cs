/*
 * Logs a user in to a remote service over three HTTP requests and returns a CanaleRemotoLive
 * holding client, user, installation, server address, gtcp URL and token. GetUrlLive first sends a
 * domain query whose redirect reply gives the server-farm address, kept in the static urlBase. It
 * then sends a login query to the given url. GetUrlServer reads the user and installation tags
 * from the login reply and sends a token request to urlBase. Every request goes through
 * GetResponseFromServer, so GetUrlServer depends on GetUrlLive having set urlBase first.
 */
using System;
using System.IO;
using System.Net;
using System.Xml;

namespace Start.Configurazione
{
	/// <summary>
	/// Summary description for PreDeskUtil.
	/// </summary>
	public class PreDeskUtil
	{
		/// <summary>
		/// Server-farm base address taken from the domain query; empty until GetUrlLive runs, then
		/// read by GetUrlServer to build the token request.
		/// </summary>
		private static string urlBase = string.Empty;
		public const string UrlPBI = @"http://start-pbi.example";
		public const string Versione = "1";

		public static CanaleRemotoLive GetUrlLive(string url, string dominio, string utente, string password)
		{
			// Has to run before GetUrlServer, which uses urlBase; the domain query goes to url as
			// given, before the scheme check below.
			urlBase = GetIndirizzoServerFarm(url, dominio);
			url = url + "/PredeskPBI.aspx?Servizio=QueryLogin&Versione=" + Versione + "&so=windows&Login=" + Uri.EscapeDataString(utente) + "&Password=" + Uri.EscapeDataString(password) + "&Dominio=" + Uri.EscapeDataString(dominio);
			if (!url.StartsWith("https") && !url.StartsWith("http"))
				url = "https://" + url;
			return GetUrlServer(url, dominio, utente, password);
		}

		private static string GetIndirizzoServerFarm(string url, string dominio)
		{
			string strRetVal = string.Empty;
			url = url + "/PredeskPBI.aspx?Servizio=QueryDominio&Versione=" + Versione + "&Dominio=" + Uri.EscapeDataString(dominio);
			string esito = GetResponseFromServer(url);
			// An empty reply returns an empty string, which leaves urlBase empty for the later
			// token request.
			if (!string.IsNullOrEmpty(esito))
			{
				XmlDocument xmlIndirizzoServerFarm = new XmlDocument();
				xmlIndirizzoServerFarm.PreserveWhitespace = true;
				xmlIndirizzoServerFarm.LoadXml(esito);
				// The indexer finds the root element by name: an errore root aborts with its
				// titolo attribute as message, otherwise a redirect root is expected and its
				// urlpredesk attribute is the result.
				if (xmlIndirizzoServerFarm["errore"] != null)
					throw new Exception(xmlIndirizzoServerFarm["errore"].GetAttribute("titolo"));
				XmlElement xmlServerFarm = xmlIndirizzoServerFarm["redirect"];
				strRetVal = xmlServerFarm.GetAttribute("urlpredesk");

			}
			return strRetVal;
		}

		private static CanaleRemotoLive GetUrlServer(string url, string dominio, string utente, string password)
		{
			// Filled one field at a time; any missing tag throws before the object is returned.
			CanaleRemotoLive canaleRemoto = new CanaleRemotoLive();
			try
			{
				string esito = GetResponseFromServer(url);
				XmlDocument doc = new XmlDocument();
				doc.LoadXml(esito);

				XmlNode node;

				//Gestione errori
				if (doc.GetElementsByTagName("errore").Count > 0)
				{
					// An errore element anywhere in the reply stops the login, with its titolo
					// attribute as the exception message.
					node = doc.GetElementsByTagName("errore")[0];
					throw new Exception(node.Attributes["titolo"].InnerText);
				}

				//Scansiono il tag user
				if (doc.GetElementsByTagName("user").Count > 0)
				{
					// Only the first user element is read; its IDs are reused in the token
					// request.
					node = doc.GetElementsByTagName("user")[0];
					canaleRemoto.IDCliente = node.Attributes["IDCliente"].Value;
					canaleRemoto.IDUser = node.Attributes["IDUser"].Value;
				}
				else
				{
					throw new Exception("ERRORE PREDESK: tag \"user\" non presente");
				}

				//Scansiono il tag installazione
				if (doc.GetElementsByTagName("installazione").Count > 0)
				{
					node = doc.GetElementsByTagName("installazione")[0];
					canaleRemoto.Server = node.Attributes["IpAddressPubb"].Value;
					canaleRemoto.IDInstallazione = node.Attributes["IDInstallazione"].Value;
					// Protocollo GTCP
					canaleRemoto.Url = string.Format("gtcp://{0}:{1}/BrokerFacade", node.Attributes["IpAddressPubb"].Value, node.Attributes["PortaPubb"].Value);
				}
				else
				{
					throw new Exception("ERRORE PREDESK: tag \"installazione\" non presente");
				}

				//Richiedo il token
				string urlToken = urlBase;
				// The token request sends "1.0", not the Versione constant used by the other two
				// queries.
				string versione = "1.0";

				// The IDs come from the login reply as read; only login and password are escaped,
				// szAzienda is sent empty and IDComando as 0.
				urlToken = urlToken + "/PredeskPBI.aspx/?Servizio=CreaToken&Versione=" + versione + "&IDCliente=" + canaleRemoto.IDCliente + "&Login=" + Uri.EscapeDataString(utente) + "&Password=" + Uri.EscapeDataString(password) + "&IDUser=" + canaleRemoto.IDUser + "&IDInstallazione=" + canaleRemoto.IDInstallazione + "&szAzienda=&IDComando=0";
				if (!urlToken.StartsWith("https") && !urlToken.StartsWith("http"))
					urlToken = "https://" + urlToken;

				string strResponse = GetResponseFromServer(urlToken);
				XmlDocument docToken = new XmlDocument();
				docToken.LoadXml(strResponse);
				if (docToken.GetElementsByTagName("token").Count > 0)
				{
					XmlNode nodeToken = docToken.GetElementsByTagName("token")[0];
					canaleRemoto.Token = nodeToken.Attributes["valore"].Value;
				}
				else
				{
					throw new Exception("ERRORE PREDESK: tag \"token\" non presente");
				}

			}
			catch (Exception)
			{
				// Rethrows with the original stack, so request and parsing errors reach the caller
				// unchanged.
				throw;
			}
			return canaleRemoto;
		}

		public static string GetResponseFromServer(string url)
		{
			WebRequest request = WebRequest.Create(url);
			// Sends the current Windows user's default credentials with each request.
			request.Credentials = CredentialCache.DefaultCredentials;
			// GetResponse throws a WebException on an HTTP error status, so callers only get
			// bodies of successful replies.
			WebResponse response = request.GetResponse();
			Console.WriteLine(((HttpWebResponse)response).StatusDescription);
			Stream dataStream = response.GetResponseStream();
			StreamReader reader = new StreamReader(dataStream);
			string responseFromServer = reader.ReadToEnd();
			Console.WriteLine(responseFromServer);
			reader.Close();
			response.Close();
			return responseFromServer;
		}
	}
}
