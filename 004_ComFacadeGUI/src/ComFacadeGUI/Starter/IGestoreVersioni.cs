using System.Collections;
using System.Security.Cryptography;

namespace ComFacadeGUI.Starter
{
	/// <summary>
	/// Servizio di aggiornamento automatico del client, pubblicato dal server su
	/// tcp://host:porta+1/GestoreVersioni.
	/// </summary>
	public interface IGestoreVersioni
	{
		string GetMessaggioBenvenuto(string messaggio);

		Hashtable GetVersioniClient(System.Version versioneStart);

		byte[] GetAssemblyClient(byte[] login, IList fileRichiesti);

		RSAParameters GetChiavePubblica();

		Hashtable GetVersioniClientStart(System.Version versioneStart);

		byte[] GetAssemblyClientStart(byte[] login);

		Hashtable GetParametriClientLive();
	}

	/// <summary>
	/// Funzioni del client per il GestoreVersioni.
	/// </summary>
	public static class UtilityStarter
	{
		/// <summary>
		/// Cripta il messaggio con la chiave pubblica del server: GestoreVersioni.DecriptaMessaggio lo riporta in chiaro.
		/// </summary>
		public static byte[] CriptaMessaggio(RSAParameters chiavePubblica, string messaggio)
		{
			using (RSACryptoServiceProvider rsa = new RSACryptoServiceProvider())
			{
				rsa.ImportParameters(chiavePubblica);
				return rsa.Encrypt(new System.Text.UnicodeEncoding().GetBytes(messaggio), false);
			}
		}
	}
}
