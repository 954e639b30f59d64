namespace frwsys
{
    /// <summary>
    /// Rappresenta il canale che sarà utilizzato per la connessione al server
    /// </summary>
	public struct CanaleRemoto
	{
		/// <summary>
		/// Tipo del canale
		/// </summary>
		public TipoCanale tipo;
		
		/// <summary>
		/// Rappresenta il numero della porta di ascolto, di norma non richiesto
		/// per l'attuale versione della <em>dll</em>.
		/// </summary>
		public int porta;
		
		/// <summary>
		/// Every field of this struct must be assigned in the constructor below, as C# requires for
		/// struct constructors. A new field needs a line there too.
		/// </summary>
		public bool debug;

		/// <summary>
		/// Rappresenta se il canale deve essere definitio con i valori di default.
		/// </summary>
		public bool isNullo;

		/// <summary>
		/// Indica il livello di protezione da utilizzare = Disabilitata
		/// </summary>
		public LivelloCriptazione criptazioneInternet;

		/// <summary>
		/// Specifica se deve essere presente l'ottimizzazione
		/// dei dati inviati in rete. Non ha effetto se non
		/// vi sono altri dati inviati (es. compressione per
		/// connessione Internet). Con tale proprietà == true si
		/// avranno dei rallentamenti nelle prestazioni
		/// </summary>
		public bool compressioneInternet;

		/// <summary>
		/// Indica il livello di protezione da utilizzare = Disabilitata
		/// </summary>
		public LivelloCriptazione criptazioneIntranet;

		/// <summary>
		/// Specifica se deve essere presente l'ottimizzazione
		/// dei dati inviati in rete. Non ha effetto se non
		/// vi sono altri dati inviati (es. compressione per
		/// connessione Internet). Con tale proprietà == true si
		/// avranno dei rallentamenti nelle prestazioni
		/// </summary>
		public bool compressioneIntranet;

		/// <summary>
		/// Costruttore
		/// </summary>
		public CanaleRemoto(bool isNullo)
		{
			// The parameterless struct constructor bypasses these defaults. default(CanaleRemoto)
			// has porta 0, both compression flags false and isNullo false. Only this constructor
			// sets porta to -1 and turns Internet compression on.
			this.isNullo = isNullo;
			tipo = TipoCanale.Tcp;
			// -1 marks the port as not set, unlike 0, which is what default(CanaleRemoto) leaves.
			porta = -1;
			debug = false;
			criptazioneInternet = LivelloCriptazione.Disabilitata;
			criptazioneIntranet = LivelloCriptazione.Disabilitata;


			// Compression is on for Internet and off for Intranet. It trades speed for a smaller
			// payload only on the slower link.
			compressioneInternet = true;
			compressioneIntranet = false;
		}

	}
}
