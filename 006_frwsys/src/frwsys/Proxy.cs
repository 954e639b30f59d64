namespace frwsys
{
	/// <summary>
	/// Rappresenta le proprieta' del proxy di accesso ad Internet
	/// </summary>
	public class Proxy
	{

		/// <summary>
		/// Rappresenta il proxy server
		/// </summary>
		public string Indirizzo;
		/// <summary>
		/// Rappresenta il numero di porta del proxy
		/// </summary>
		public string Porta;
		/// <summary>
		/// Rappresenta l'utente di accesso al proxy 
		/// </summary>
		public string Utente;
		/// <summary>
		/// Rappresenta la password di accesso al proxy
		/// </summary>
		public string Password;
	}

}
