using System;
using System.Runtime.Serialization;

namespace frwsys
{
    /// <summary>
    /// Eccezione sollevata nel caso si tenti di modificare un campo, oltrepassando i limiti ad
    /// esso imposti: es. admin di un utente non può essere <c>true</c> se l'operatore non è un amministratore
    /// </summary>
    /// <remarks>
    /// Eccezione relativa a campi di generici <c>Contatto</c> o <c>Utente</c>
    /// </remarks>
	public class CondizioneLimite : ErroreUtente 
	{
		/// <summary>
		/// Costruttore che accetta il codice di errore
		/// </summary>
        /// <value><paramref name="idMessaggio"/> è l'errore che si verifica</value>
		public CondizioneLimite(string idMessaggio) : base(idMessaggio)
		{
    		
		}

		/// <summary>
		/// Costruttore che accetta il codice di errore
		/// </summary>
        /// <value><paramref name="idMessaggio"/> è l'errore che si verifica e <paramref name="innerException"/> l'eventuale eccezione interna</value>
		public CondizioneLimite(string idMessaggio, Exception innerException):  base(idMessaggio, innerException)
		{
    		
		}
	}
    /// <summary>
    /// Eccezione sollevata nel caso si tenti di aggiungere un record, contenente informazioni di cui non
    /// è priviligiato in nessun modo ad accedervi (es. le informazioni utenti possono essere aggunte soltanto
    /// da un amministratore) oppure si tenti di accedervi
    /// </summary>
	public class ValoreNonAccessibile : ErroreUtente 
	{
		/// <summary>
		/// Costruttore che accetta il codice di errore
		/// </summary>
        /// <value><paramref name="idMessaggio"/> è l'errore che si verifica</value>
		public ValoreNonAccessibile(string idMessaggio) : base(idMessaggio)
		{
    		
		}

		/// <summary>
		/// Costruttore che accetta il codice di errore
		/// </summary>
        /// <value><paramref name="idMessaggio"/> è l'errore che si verifica e <paramref name="innerException"/> l'eventuale eccezione interna</value>
		public ValoreNonAccessibile(string idMessaggio, Exception innerException):  base(idMessaggio, innerException)
		{
    		
		}
	}

    /// <summary>
    /// Eccezione sollevata quando il client richiede dei dati che non esistono
    /// </summary>
    public class ResultSetVuoto : CondizioneLimite {    
        /// <summary>
        /// Costruttore che accetta il codice di errore
        /// </summary>
        /// <value><paramref name="message"/> è l'errore che si verifica</value>
        public ResultSetVuoto(string message) : base(message)
		{
    		
		}

		/// <summary>
		/// Costruttore che accetta il codice di errore
		/// </summary>
        /// <value><paramref name="message"/> è l'errore che si verifica e <paramref name="innerException"/> l'eventuale eccezione interna</value>
		public ResultSetVuoto(string message, Exception innerException):  base(message, innerException)
		{
    		
		}
    }



	/// <summary>
	/// Descrive un errore causato da un comportamento non conforme al contratto di utilizzo dell'applicazione
	/// in seguito a cui viene impedito l'accesso al framework.
	/// </summary>
	[Serializable]
	public class ErroreInterno : Exception  
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreInterno"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		public ErroreInterno(string message) : base(message)
		{	
		}
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreInterno"/> impostando
		/// il messaggio di errore e l'eccezione generata internamente.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		/// <param name="innerException">Eccezione interna.</param>
		public ErroreInterno(string message, Exception innerException) : base(message, innerException)
		{	
		}

	}

	/// <summary>
	/// Descrive un errore causato da un comportamento non conforme al contratto
	/// di utilizzo del broker facade.
	/// </summary>
	/// <remarks>
	/// La differenza di tale errore, rispetto a <see cref="ErroreInterno"/>, e' la giustificazione
	/// di associare l'errore ad un canale remoto. La causa di tale errore e' dovuta alla gestione
	/// della relativa facade.
	/// </remarks>
	[Serializable]
	public class ErroreServizioBrokerFacade : Exception
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacade"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		public ErroreServizioBrokerFacade(string message) : base(message)
		{	
		}
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacade"/> impostando
		/// il messaggio di errore e l'eccezione generata internamente.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		/// <param name="innerException">Eccezione interna.</param>
		public ErroreServizioBrokerFacade(string message, Exception innerException) : base(message, innerException)
		{	
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacade"/> utilizzando
		/// i parametri serializzati.
		/// </summary>
		/// <param name="info">Parametri serializzati.</param>
		/// <param name="context">Informazioni relative al mittente o destinatario.</param>
		protected ErroreServizioBrokerFacade(SerializationInfo info, StreamingContext context) : base(info, context)
		{	
		}
	}
    /// <summary>
    /// Descrive un errore causato da un comportamento non conforme al contratto
    /// di utilizzo del broker facade durante la procedura di login.
    /// </summary>
    [Serializable]
    public class ErroreServizioBrokerFacadeLogin : Exception
    {
        /// <summary>
        /// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacadeLogin"/> impostando
        /// il messaggio di errore.
        /// </summary>
        /// <param name="message">Messaggio descrittivo dell'errore.</param>
        public ErroreServizioBrokerFacadeLogin(string message)
            : base(message)
        {
        }

        /// <summary>
        /// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacadeLogin"/> utilizzando
        /// i parametri serializzati.
        /// </summary>
        /// <param name="info">Parametri serializzati.</param>
        /// <param name="context">Informazioni relative al mittente o destinatario.</param>
        protected ErroreServizioBrokerFacadeLogin(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
	/// <summary>
	/// Descrive un errore causato dalla gestione dei progressivi
	/// </summary>
	[Serializable]
	public class ErroreServizioBrokerFacadeProgressivo : Exception
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacadeProgressivo"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		public ErroreServizioBrokerFacadeProgressivo(string message) : base(message)
		{	
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreServizioBrokerFacadeProgressivo"/> utilizzando
		/// i parametri serializzati.
		/// </summary>
		/// <param name="info">Parametri serializzati.</param>
		/// <param name="context">Informazioni relative al mittente o destinatario.</param>
		protected ErroreServizioBrokerFacadeProgressivo(SerializationInfo info, StreamingContext context) : base(info, context)
		{	
		}
	}



	/// <summary>
	/// Assente all'interno della libreria
	/// </summary>
    public class ProgressivoNonDefinito : ErroreInterno
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ProgressivoNonDefinito"/>.
		/// </summary>
		/// <param name="message">Messaggio di errore.</param>
		public ProgressivoNonDefinito(string message) : base(message)
		{
		}
	}
	/// <summary>
	/// Derives from ErroreInterno, so it carries a plain message and no metabase id.
	/// </summary>
	public class IstanzaProgressivoInesistente : ErroreInterno
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="IstanzaProgressivoInesistente"/>.
		/// </summary>
		/// <param name="message">Messaggio di errore.</param>
		public IstanzaProgressivoInesistente(string message) : base(message)
		{
		}
	}

	/// <summary>
	/// Descrive un errore dovuto al fatto che un utilizzatore della dll non ha impostato
	/// una chiave necessaria per la restituzione dell'operazione verso il server database.
	/// </summary>
	public class ErroreChiaveNonPresente : ErroreUtente
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreChiaveNonPresente"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio da restituire all'utente della dll</param>
		public ErroreChiaveNonPresente(string message) : base(message)
		{	
		}
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreChiaveNonPresente"/> impostando
		/// il messaggio di errore e l'eccezione generata internamente.
		/// </summary>
		/// <param name="message">Messaggio da restituire all'utente della dll.</param>
		/// <param name="innerException">Eccezione di <em>riconducibile</em> da cui viene scatenata.</param>
		public ErroreChiaveNonPresente(string message, Exception innerException) : base(message, innerException)
		{	
		}
	}


	/// <summary>
	/// Descrive un errore in seguito a una operazione di ottenimento di un nuovo progressivo
	/// sulla base di dati, la quale restituisce il valore negativo e quindi distruttivo nei
	/// confronti delle operazioni modificanti i dati di business
	/// </summary>
	/// <remarks>
	/// L'utilizzo di tale eccezione puo' portare alla modifica dei valori dei campi del messaggio,
	/// in particolare la <em>metabase</em>().
	/// Si presenta una riformulazione del messaggio di errore recuperato da multilanguage, in quanto si
	/// ricorda l'utilizzo di un linguaggio orientato oggetti, in cui l'utente paradigmatico
	/// del sistema non e' l'operatore, bensi' l'utilizzatore del sistema in termini di componenti
	/// <em>dll</em>.
	/// </remarks>
	public class ErroreProgressivoNegativo : ErroreUtente
	{
		/// <summary>
		/// Identifies which counter returned a negative value, so the caller can tell which
		/// sequence to inspect.
		/// </summary>
		private string priNomeProgressivo;
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreProgressivoNegativo"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio da restituire all'utente della dll</param>
		/// <param name="parNomeProgressivo">Nome del progressivo.</param>
		public ErroreProgressivoNegativo(string message, string parNomeProgressivo) : base(message)
		{
			// The message is passed as the id, so IdMessaggioMetabase works only if it is numeric.
			priNomeProgressivo = parNomeProgressivo;
		}
		/// <summary>
		/// Restituisce il nome del progressivo
		/// </summary>
		public string NomeProgressivo
		{
			get 
			{ 
				return priNomeProgressivo; 
			}
		}
	}

	/// <summary>
	/// Derives from ErroreUtente, so its message argument is treated as a metabase id by
	/// IdMessaggioMetabase.
	/// </summary>
	public class ErroreFKViolata : ErroreUtente
	{
		/// <summary>
		/// Kept only by the three-argument constructor; the other constructors leave both names
		/// null.
		/// </summary>
		private string priNomeEntita;
		private string priNomeMetaEntita;

		public ErroreFKViolata(string messaggio, string nomeEntita, string nomeMetaEntita) : base(messaggio)
		{
			priNomeEntita = nomeEntita;
			priNomeMetaEntita = nomeMetaEntita;
		}

		public ErroreFKViolata(string message) : base(message)
		{	
		}
		public ErroreFKViolata(string message, Exception innerException) : base(message, innerException)
		{	
		}

		/// <summary>
		/// These accessors are private and not used in the class, so the names are not exposed to
		/// callers.
		/// </summary>
		private string NomeEntita
		{
			// Returns null unless built by the three-argument constructor.
			get { return priNomeEntita; }
		}
		private string NomeMetaEntita
		{
			get { return priNomeMetaEntita; }
		}
	}

	/// <summary>
	/// Raised when a meta-entity is looked up and not found; it is internal, with plain text and no
	/// id.
	/// </summary>
	public class ErroreMetaEntitaInesistente : ErroreInterno
	{
		public ErroreMetaEntitaInesistente(string message) : base(message){}
	}




	/// <summary>
	/// Internal error with a plain message for fields whose multilingual text cannot be formatted.
	/// </summary>
	public class ErroreFormattazioneCampoMultilingua : ErroreInterno
	{
		public ErroreFormattazioneCampoMultilingua(string message) : base(message)
		{	
		}
		public ErroreFormattazioneCampoMultilingua(string message, Exception innerException) : base(message, innerException)
		{	
		}
	}

	/// <summary>
	/// Derives directly from Exception rather than ErroreInterno, so handlers catching
	/// ErroreInterno do not catch it.
	/// </summary>
	public class ErroreByteArrayNullo : System.Exception
	{
        /// <summary>
        /// The message argument is never used. Message is always this fixed text, so callers cannot
        /// tailor it.
        /// </summary>
        public ErroreByteArrayNullo(string message) : base ("Un attributo di tipo byte[] deve essere annullato utilizzando VettoreNullo.Value")
		{
            
		}
	}


	/// <summary>
	/// Descrive un errore scatenato nel fase di installazione di un componente
	/// (es. database).
	/// </summary>
	/// <remarks>
	/// La proprieta' <see cref="CodiceErrore"/> permette la distinzione tra i vari tipi di
	/// errori causati.
	/// </remarks>
	public class ErroreInstallazioneServizio : ErroreInterno
	{
		/// <summary>
		/// Distinguishes the kind of installation failure; the values are defined by whoever throws
		/// it, and no range is checked here.
		/// </summary>
		private int mCodice;
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreInstallazioneServizio(string message, int codiceErrore) : base(message)
		{
			mCodice = codiceErrore;
		}
		/// <summary>
		/// Restituisce il codice dell'errore scatenatosi.
		/// </summary>
		public int CodiceErrore
		{
			// Fixed at construction; there is no setter.
			get { return mCodice; }
		}
	}


	/// <summary>
	/// Descrive un errore scatenato da parte del server di database, in seguito alla chiusura
	/// della connessione sul database.
	/// </summary>
	public class ConnessioneChiusa : ErroreInterno
	{
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ConnessioneChiusa"/>
		/// </summary>
		public ConnessioneChiusa() : base("ConnessioneChiusa")
		{	
		}
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ConnessioneChiusa"/> utilizzando l'eccezione
		/// a monte.
		/// </summary>
		/// <param name="innerException">Eccezione a monte.</param>
        public ConnessioneChiusa(Exception innerException)
            : base("ConnessioneChiusa", innerException)
		{	
		}
	}

	/// <summary>
	/// Descrive un errore scatenato dall'applicazione per colpa di una componente esterna (es. file).
	/// </summary>
	/// <remarks>
	/// Questa banale deriviazione da exception e' stata necessaria in quanto
	/// il componente <em>ActiveReport</em> non invia quasi mai
	/// eccezioni derivanti exception, ma restituisce semplicemente
	/// l'errore puro.
	/// </remarks>
	public class ErroreEsterno : Exception
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreEsterno(string message) : base(message)
		{	
		}
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreEsterno(string message, Exception innerException) : base(message, innerException)
		{	
		}
	}


	/// <summary>
	/// Descrive un errore scatenato dall'utilizzatore della <em>dll</em>, a causa dell'attributo <em>DBTypeTinyblob</em>.
	/// </summary>
	/// <remarks>
	/// Si utilizza <em>tinyblob</em> per la definizione dei tipi dei file allegati, senza conoscere la dimensione
	/// massima. Necessario per esplicitare l'errore al livello server di database, invece di utilizzare
	/// l'eccezione scatenata dallo stesso.
	/// </remarks>
	public class ErroreDimFileAllegato : ErroreInterno
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreDimFileAllegato(string messaggio) : base(messaggio)
		{	
		}
	}
	/// <summary>
	/// Descrive un errore scatenato dall'utilizzatore della <em>dll</em>, a causa dell'attributo <em>DBTypeTinyblob</em>.
	/// </summary>
	/// <remarks>
	/// Si utilizza <em>tinyblob</em> per la definizione dei tipi dei file allegati, senza conoscere la tipologia dei file
	/// di allegare. Necessario per esplicitare l'errore al livello database.
	/// </remarks>
	public class ErroreFileNonAccettato : ErroreInterno
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreFileNonAccettato(string messaggio) : base(messaggio)
		{	
		}
	}





	/// <summary>
	/// Eccezione sollevata nel caso in cui l'intero processo di salvataggio di una scheda fallisca
	/// in qualsiasi intervallo della fase dello stesso
	/// </summary>
	/// <remarks>
	/// In questa sede utilizziamo la classe <c>ErroreInterno</c> poiché l'utente non dovrebbe averne
	/// accesso mai e l'applicazione non dovrebbe permetterlo.
	/// </remarks>
	public class RollbackSalvataggio : ErroreInterno
	{
		/// <summary>
		/// The session id is the only context kept here. The message is empty, so the cause must be
		/// read from InnerException.
		/// </summary>
		private ulong mIdSessione;
		/// <summary>
		/// Costruttore
		/// </summary>
		public RollbackSalvataggio(ulong idSessione, Exception innerException) : base(string.Empty, innerException)
		{
			// ulong matches the facade session identifiers; no check is made that the session
			// exists.
			mIdSessione = idSessione;
		}
		/// <summary>
		/// Restituisce l'identificativo della sessione facade in cui e' avvenuto ill rollback della transazione.
		/// </summary>
		public ulong IdSessioneFacade
		{
			get { return mIdSessione; }
		}
	}

	/// <summary>
	/// Descrive un errore causato dall'utilizzatore della <em>dll</em> in seguito a modifiche o creazione di dati
	/// con timestamp errati. 
	/// </summary>
	/// <remarks>
	/// I possibili errori che possono accadere sono molteplici:
	///	<list type="bullet">
	/// <item><description>timestamp di oggetti transienti </description></item>
	/// <item><description>timestamp di oggetti transienti relativi a entita x e y non corrispondenti al tipo di entita z </description></item>
	/// <item><description>timestamp nulli e timestamp di oggetti non ancora inseriti su base di dati</description></item>
	/// <item><description>si e' ottenuto un nuovo timestamp da creare un nuovo oggetto, ma cercando di inserirlo immediatamente dopo
	/// la creazione dell'oggetto si inserisce un timestamp nuovo (con tutti i valori a 0) e non quello generato dalla gestione
	/// delle informazioni inerenti allo stesso</description></item>
	/// </list>
	/// </remarks>
	public class ErroreTimeStamp : ErroreUtente
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreTimeStamp(string idMessaggio) : base(idMessaggio)
		{	
		}
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreTimeStamp(string idMessaggio, Exception innerException) : base(idMessaggio, innerException)
		{	
		}
	}




	/// <summary>
	/// Eccezione sollevata nel caso l'applicazione tenti di autenticare un utente che non esiste o che
	/// la nedesima <c>username</c> e <c>password</c> presentino delle¡ errate
	/// </summary>
	/// <remarks>
	/// Errore generato dalla funzione <c>AutenticaUtente</c> in fase di <em>log-in</em> dell'utente
	/// </remarks>
	[Serializable]
	public class ErroreAutenticazione : ErroreUtente, ISerializable
	{
		/// <summary>
		/// True for every constructor except the one taking the flag. An unknown user or a wrong
		/// password counts as an active user unless the caller says otherwise.
		/// </summary>
		private bool priIsUtenteAttivo;

		protected ErroreAutenticazione(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			// The key "priIsUtenteAttivo" must match the one written in GetObjectData. Renaming
			// one side makes GetBoolean throw SerializationException while deserializing.
			priIsUtenteAttivo = info.GetBoolean("priIsUtenteAttivo");
		}

		/// <summary>
		/// The base data must be written first so the base serialization constructor finds its own
		/// entries. The extra flag is then appended under its own key.
		/// </summary>
		public override void GetObjectData(SerializationInfo info, StreamingContext context) 
		{
			base.GetObjectData(info, context);
			// Only the flag is added; the message id of ErroreUtente is not written, so it is lost
			// across a serialization boundary.
			info.AddValue("priIsUtenteAttivo", priIsUtenteAttivo);
		}

		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreAutenticazione() : base("Utente e/o password errati")
		{
			priIsUtenteAttivo = true;
		}

		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreAutenticazione(string messaggio) : base(messaggio)
		{
			priIsUtenteAttivo = true;
		}

		/// <summary>
		/// Passing false tells apart a user whose credentials are rejected because the account is
		/// not active. The message stays the same generic text either way.
		/// </summary>
		public ErroreAutenticazione(bool isUtenteAttivo) : base("Utente e/o password errati")
		{
			priIsUtenteAttivo = isUtenteAttivo;
		}

		/// <summary>
		/// Private and used nowhere in this class, so the flag is reachable only through the
		/// serialized data.
		/// </summary>
		private bool IsUtenteAttivo
		{
			get { return priIsUtenteAttivo; }
		}
	}

	/// <summary>
	/// Eccezione sollevata nel caso l'operatore cerchi di accedere a una risorsa non accessibile
	/// a causa delle autorizzazioni di cui è priviligiato
	/// </summary>
	public class ErroreSicurezza : ErroreUtente
	{
		/// <summary>
		/// The empty id means IdMessaggioMetabase throws FormatException for this error; no
		/// metabase message is attached.
		/// </summary>
		public ErroreSicurezza() : base(string.Empty){}
	}

	/// <summary>
	/// Descrive un errore causato dall'utilizzatore della <em>dll</em> relativo al checkout della scheda/finestra
	/// </summary>
	public class ErroreCheckOutFinestra : ErroreUtente
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreCheckOutFinestra(string idMessaggio) : base(idMessaggio)
		{	
		}
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreCheckOutFinestra(string idMessaggio, Exception innerException) : base(idMessaggio, innerException)
		{	
		}
	}

	/// <summary>
	/// Descrive un errore causato dall'utilizzatore della <em>dll</em> relativo al checkout della scheda/finestra
	/// </summary>
	public class ErroreCheckOutScheda : ErroreUtente
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreCheckOutScheda(string idMessaggio) : base(idMessaggio)
		{	
		}
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreCheckOutScheda(string idMessaggio, Exception innerException) : base(idMessaggio, innerException)
		{	
		}
	}

	/// <summary>
	/// Eccezione sollevata nel caso si riscontri un errore all'interno di una lista in cui almeno una delle operazioni non ha avuto successo
	/// </summary>
	/// <remarks>
	/// In questa sede utilizziamo la classe <c>ErroreInterno</c> poiché l'utente non dovrebbe averne accesso mai e l'applicazione non dovrebbe permetterlo.
	/// </remarks>
	public sealed class ErroreSalvataggioParzialeLista : ErroreInterno
	{

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreSalvataggioParzialeLista"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		public ErroreSalvataggioParzialeLista(string message) : base(message)
		{	
		}
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreSalvataggioParzialeLista"/> impostando
		/// il messaggio di errore e l'eccezione generata internamente.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		/// <param name="innerException">Eccezione interna.</param>
		public ErroreSalvataggioParzialeLista(string message, Exception innerException) : base(message, innerException)
		{	
		}
	}

	/// <summary>
	/// Descrive un errore all'interno del database per mancanza di tipo definito.
	/// </summary>
	public sealed class ErroreTipoNonDefinito : ErroreInterno
	{
		/// <summary>
		/// Name of the type missing from the database, kept apart from the message so callers need
		/// not parse text.
		/// </summary>
		private string nomeTipo;
		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreTipoNonDefinito"/> impostando
		/// il messaggio di errore.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		/// <param name="nomeTipo">Nome del tipo di entita.</param>
		public ErroreTipoNonDefinito(string message, string nomeTipo) : base(message)
		{
			this.nomeTipo = nomeTipo;
		}

		/// <summary>
		/// Restituisce il nome del tipo di entita che non e' stato trovato all'interno
		/// della base di dati.
		/// </summary>
		public string NomeTipo
		{
			get{ return nomeTipo;}
		}
	}

	/// <summary>
	/// Sealed internal error with only a message; no inner-exception overload exists.
	/// </summary>
	public sealed class ErroreClient : ErroreInterno
	{
		public ErroreClient(string messaggio) : base(messaggio)
		{	
		}
	}
	/// <summary>
	/// Descrive un errore scatenatosi dal framework applicativo nei confronti dell'utilizzatore della <em>dll</em> e/o
	/// del framework stesso.
	/// </summary>
	/// <remarks>
	/// E' necessaria tale creazione, in quanto le eccezioni di <em>internal</em> sono le uniche interne,
	/// non relative ai messaggi in forma multilingua oppure ad erroriErrori causate dal database.
	/// </remarks>
	public class ErroreInternoFramework : ErroreInterno
	{
		/// <summary>
		/// Costruttore
		/// </summary>
		public ErroreInternoFramework(string message) : base(message)
		{	
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreInternoFramework"/> impostando
		/// il messaggio di errore e l'eccezione generata internamente.
		/// </summary>
		/// <param name="message">Messaggio descrittivo dell'errore.</param>
		/// <param name="innerException">Eccezione interna.</param>
		public ErroreInternoFramework(string message, Exception innerException) : base(message, innerException)
		{	
		}
	}
	/// <summary>
	/// Descrive un errore causato da un comportamento non conforme al contratto stabilito dalle tecnologie remote.
	/// </summary>
	/// <remarks>
	/// Per ulteriori chiarimenti vedere, la pagina di MSDN: <em>Best Practices for Handling Exceptions</em>.
	/// </remarks>
	public sealed class ErroreFacadeUI : ErroreInternoFramework
	{
		/// <summary>
		/// Descrive alcune tipologie di errori che l'utente sviluppatore del framework puo' causare.
		/// </summary>
		public enum TipoErroreFacade
		{
			/// <summary>
			/// Generico.
			/// </summary>
			Generico,
			/// <summary>
			/// Identificativo non trovato all'interno della lista.
			/// </summary>
			OIDNonTrovatoInLista,
			/// <summary>
			/// MetaNodo non trovato all'interno del navigatore.
			/// </summary>
			MetaNodoNavigatoreNonTrovato,
			/// <summary>
			/// MetaEntita non trovata all'interno del metaNodoNavigatore padre.
			/// </summary>
			MetaNodoNavigatorePadreEntitaNonTrovato,
			/// <summary>
			/// Operazione non trovata all'interno del Nodo.
			/// </summary>
			OperazioneNonTrovata
		}
		/// <summary>
		/// Set by every constructor, so TipoErrore is always defined even when Message is empty.
		/// </summary>
		private TipoErroreFacade mTipoErrore;

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreFacadeUI"/> impostando
		/// il tipo di errore.
		/// </summary>
		/// <param name="tipoErrore">Tipo di errore.</param>
		public ErroreFacadeUI(TipoErroreFacade tipoErrore) : base(String.Empty)
		{
			// Every type except Generico may use this constructor; their Message is empty, so
			// TipoErrore is the only information carried.
			mTipoErrore = tipoErrore;
			// The field is set before the check, but the throw replaces the whole construction. A
			// caller doing "new ErroreFacadeUI(Generico)" never gets an ErroreFacadeUI, only an
			// ErroreInternoFramework telling it to pass a message.
			if( tipoErrore == TipoErroreFacade.Generico )
				throw new ErroreInternoFramework("Utilizzare il costruttore con il messaggio");
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreFacadeUI"/> impostando
		/// il tipo di errore e il messaggio.
		/// </summary>
		/// <param name="tipoErrore">Tipo di errore.</param>
		/// <param name="message">Messaggio di errore.</param>
		public ErroreFacadeUI(TipoErroreFacade tipoErrore, string message) : base(message)
		{
			mTipoErrore = tipoErrore;
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreFacadeUI"/> impostando
		/// il tipo di errore, il messaggio e l'eccezione generata internamente.
		/// </summary>
		/// <param name="tipoErrore">Tipo di errore.</param>
		/// <param name="message">Messaggio di errore.</param>
		/// <param name="innerException">Eccezione interna.</param>
		public ErroreFacadeUI(TipoErroreFacade tipoErrore, string message, Exception innerException) : base(message, innerException)
		{
			mTipoErrore = tipoErrore;
		}

		/// <summary>
		/// Restituisce il tipo di eccezione scatenata.
		/// </summary>
		public TipoErroreFacade TipoErrore
		{
			get{ return mTipoErrore;}
		}
	}





	/// <summary>
	/// Eccezione sollevata nel caso l'applicazione non sia stata inizializzata prima dell'utilizzo.
	/// </summary>
	/// <remarks>
	/// L'inizializzazione consiste in popolare i membri statici di <c>MetaAttributo</c> e <c>MetaEntita</c>
	/// </remarks>
	public class ErroreMetadatiFacadeUI : ErroreInterno
	{
		/// <summary>
		/// Filled only by the four-argument constructor; with the message-only constructor all
		/// three stay null.
		/// </summary>
		private string mNomeFinestra;
		private string mNomeScheda;
		private string mNomeCampo;

		/// <summary>
		/// Costruttore che accetta anche le informazioni riguardanti il campo, oltre agli stessi
		/// messaggio.
		/// </summary>
		public ErroreMetadatiFacadeUI(string nomeFinestra, string nomeScheda, string nomeCampo, string messaggio) : base(messaggio)
		{
			mNomeFinestra = nomeFinestra;
			mNomeScheda = nomeScheda;
			mNomeCampo = nomeCampo;
		}

		/// <summary>
		/// Costruttore che accetta soltanto il messaggio dell'errore
		/// </summary>
		public ErroreMetadatiFacadeUI(string messaggio) : base(messaggio){}

		/// <summary>
		/// These three names are null when the message-only constructor was used.
		/// </summary>
		public string NomeFinestra
		{
			get {return mNomeFinestra;}
		}

		public string NomeScheda
		{
			get {return mNomeScheda;}
		}

		public string NomeCampo
		{
			get {return mNomeCampo;}
		}
	}

	public sealed class ErroreMetadati : ErroreInterno
	{
		/// <summary>
		/// Both names can also be set after construction, so a thrower may add context once it is
		/// known. The one-argument constructors leave them null.
		/// </summary>
		private string priNomeEntita;
		private string priNomeAttributo;

		public string NomeEntita
		{
			get {return priNomeEntita;}
			set {priNomeEntita = value;}
		}

		public string NomeAttributo
		{
			get {return priNomeAttributo;}
			set {priNomeAttributo = value;}
		}

		public ErroreMetadati(string message) : base(message)
		{	
		}

		public ErroreMetadati(string message, Exception innerException) : base(message, innerException)
		{	
		}

		public ErroreMetadati(string message, string nomeEntita, string nomeAttributo) : base(message)
		{
			priNomeEntita = nomeEntita;
			priNomeAttributo = nomeAttributo;
		}

		public ErroreMetadati(string message, string nomeEntita) : base(message)
		{
			priNomeEntita = nomeEntita;
		}
	}

	/// <summary>
	/// Eccezione specializzata nel caso in cui si tenti di aggiungere una istanza di SchedaLookup
	/// durante la serializzazione dei metadati in modo tale da popolare il membro MetaSchedaLookup
	/// relativo all' SchedaLookup in questione
	/// </summary>
	public sealed class ErroreMetadatiDuplicati : ErroreInterno
	{
		/// <summary>
		/// Same shape as ErroreMetadati but a separate type, so duplicates can be caught apart from
		/// other metadata errors.
		/// </summary>
		private string priNomeEntita;
		private string priNomeAttributo;

		public string NomeEntita
		{
			get {return priNomeEntita;}
			set {priNomeEntita = value;}
		}

		public string NomeAttributo
		{
			get {return priNomeAttributo;}
			set {priNomeAttributo = value;}
		}

		public ErroreMetadatiDuplicati(string message) : base(message)
		{	
		}

		public ErroreMetadatiDuplicati(string message, Exception innerException) : base(message, innerException)
		{	
		}

		public ErroreMetadatiDuplicati(string message, string nomeEntita, string nomeAttributo) : base(message)
		{
			priNomeEntita = nomeEntita;
			priNomeAttributo = nomeAttributo;
		}

		public ErroreMetadatiDuplicati(string message, string nomeEntita) : base(message)
		{
			priNomeEntita = nomeEntita;
		}
	}
	/// <summary>
	/// Eccezione sollevata normalmente nella classe SessioneServizio, cioe' nelle parti della classe
	/// <c>Core</c> che si occupano di gestire l'interfaccia tra <c>Facade</c> e <c>DataAccess</c>
	/// </summary>
	/// <remarks>
	/// Questa eccezione puo' essere sollevata se i metadati non sono stati caricati prima
	/// dell'utilizzo dell'applicativo. Normalmente si setta la proprieta' MessaggioErrore con il valore
	/// id-{0} dove {0} e' l'ID della tabella in metabase dove e' memorizzato il messaggio di errore
	/// relativo a questa anomalia come e' gia' stato fatto con ErroreMetaEntitaInesistente
	/// </remarks>
	public class ErroreInternoSessione : ErroreInternoFramework
	{
		/// <summary>
		/// Both constructors only forward to ErroreInternoFramework; the type exists so callers can
		/// catch session errors separately.
		/// </summary>
		public ErroreInternoSessione(string message) : base(message){}

		public ErroreInternoSessione(string message, Exception innerException)
			: base(message, innerException) { }
	}

	/// <summary>
	/// Descrive un deadlock all'interno di una transazione.
	/// </summary>
	public sealed class DeadlockTransazione : ErroreInterno
	{
		/// <summary>
		/// Sealed so a deadlock is recognised by its exact type when a transaction may be retried
		/// by the caller.
		/// </summary>
		public DeadlockTransazione(string message) : base(message){}


		public DeadlockTransazione(string message, Exception innerException) : base(message, innerException){}
	}

	/// <summary>
	/// Descrive un errore scatenato dalle istruzioni stabilite all'interno dell'applicazione della libreria.
	/// </summary>
	/// <remarks>
	/// La differenza sostanziale rispetto <see cref="InvalidOperationException"/> e' l'interfaccia
	/// verso l'utilizzatore della libreria, dove il suddetto, deve gestire tale errore, oppure viene
	/// gestito direttamente dal framework stesso.
	/// </remarks>
	public class ErroreInternoApplicazione : ErroreInterno
	{
		/// <summary>
		/// Base of the navigator and cursor errors below; catching it covers all of them.
		/// </summary>
		public ErroreInternoApplicazione(string message) : base(message)
		{	
		}

		public ErroreInternoApplicazione(string message, Exception innerException)
			: base(message, innerException) { }
	}
	/// <summary>
	/// Descrive un errore causato della selezione di una riga con stato marcata per cancellazione
	/// e utilizzata come indicatore di alcuni stati del navigatore.
	/// </summary>
	public class ErroreRigaMarcataXCancellazione : ErroreInternoApplicazione
	{
		/// <summary>
		/// Raised when a row marked for deletion is selected. It only carries a message.
		/// </summary>
		public ErroreRigaMarcataXCancellazione(string message) : base(message){}
	}


	/// <summary>
	/// Descrive un errore causato dall'errata selezione di una riga da questa posizione dei dati
	/// cursor-position::first.
	/// </summary>
	public class PrimaRigaAssente : ErroreInternoApplicazione
	{
		/// <summary>
		/// Raised when no first row exists at the cursor position "first".
		/// </summary>
		public PrimaRigaAssente(string message) : base(message){}

		public PrimaRigaAssente(string message, Exception innerException) : base(message, innerException){}
	}

	/// <summary>
	/// Descrive un errore scatenato a causa di dati troppo grandi in accesso
	/// da parte del navigatore.
	/// </summary>
	public class ErroreDimensioneTabella : ErroreInternoApplicazione
	{
		/// <summary>
		/// Rows found compared with the limit the navigator accepts. For example, 12000 rows
		/// against a maximum of 10000 raises this error instead of loading the data.
		/// </summary>
		private int mNumeroRighe;
		private int mNumeroMassimo;
		public ErroreDimensioneTabella(string message, int numeroRighe, int numeroMassimo) : base(message)
		{
			mNumeroRighe = numeroRighe;
			mNumeroMassimo = numeroMassimo;
		}
		public int NumeroRighe
		{
			get { return mNumeroRighe; }
		}
		public int NumeroMassimo
		{
			get { return mNumeroMassimo; }
		}
	}



	/// <summary>	
	/// Descrive un'errore scatenato a causa di problemi relativi alla configurazione dell'applicazione	inserita
	///	all'interno di questa assembly
	/// </summary>
	/// <remarks>
	/// E' utile creare una nuova classe in quanto sarebbe strettamente necessario in primo luogo differenziare l'errore
	/// rispetto a un comportamento generico.
	/// <para>
	/// Stesso discorso vale per le altre attività dove si accede ad informazioni di configurazione.
	/// </para>
	/// </remarks>
	[Serializable]
	public class ErroreFileConfigurazione : ErroreInternoApplicazione
	{
		/// <summary>
		/// The only type in this branch marked Serializable. Its bases are not marked, so its
		/// serialization also depends on them.
		/// </summary>
		public ErroreFileConfigurazione(string message) : base(message){}
	}

	/// <summary>
	/// Descrive un errore scatenato da forzature da parte dell'utilizzatore della <em>dll</em> 
	/// per il ripristino di una riga non ripristinabile.
	/// </summary>
	public class RigaNonRipristinabile : ErroreInternoApplicazione
	{
		/// <summary>
		/// Raised when a caller forces the restore of a row that cannot be restored.
		/// </summary>
		public RigaNonRipristinabile(string message) : base(message){}

		public RigaNonRipristinabile(string message, Exception innerException)
			:base(message, innerException){}
	}



	/// <summary>
	/// Descrive un errore scatenato solo in seguito a forzature da parte dell'utilizzatore della <em>dll</em>.
	/// </summary>
	/// <remarks>
	/// La differenza con <see cref="InvalidOperationException"/> e' l'implementazione
	/// stessa, dove per evidenziarne il corretto uso, viene utilizzata una specifica
	/// eccezione. Con tale eccezione l'utilizzatore della <em>dll</em> viene in
	/// precedenza informato dell'errore forzato eventualmente compiuto.
	/// </remarks>
	public class OperazioneNonApplicabile : ErroreInternoApplicazione
	{
		/// <summary>
		/// Signals a call the library refuses on purpose, kept apart from InvalidOperationException
		/// so callers can tell them apart.
		/// </summary>
		public OperazioneNonApplicabile(string message) : base(message){}

		public OperazioneNonApplicabile(string message, Exception innerException)
			:base(message, innerException){}
	}

	/// <summary>
	/// Descrive un errore scatenato dalla selezione dell'ultimo riga modificata da questo cursore.
	/// </summary>
	/// <remarks>
	/// Cioe' dalla <em>posizione</em> cursor-position::last.
	/// </remarks>
	public class UltimaRigaModificataAssente : ErroreInternoApplicazione
	{
		/// <summary>
		/// Raised when no last modified row exists at the cursor position "last".
		/// </summary>
		public UltimaRigaModificataAssente(string message) : base(message){}

		public UltimaRigaModificataAssente(string message, Exception innerException):base(message, innerException){}
	}



	/// <summary>
	/// Descrive un errore scatenato dal rispetto dei vincoli di business imposti dalla business-logic.
	/// </summary>
	/// <remarks>
	/// E' opportuno utilizzare la classe <see cref="RegolaBusiness"/> per segnalare
	/// che lo scenario econtrato non sia tra i supportati.
	/// </remarks>
	public class RegolaBusiness : ErroreUtente
	{
		/// <summary>
		/// There is no setter, so the meta-entity name can only come from a constructor. The ones
		/// taking only an id leave it null.
		/// </summary>
		private string priNomeMetaEntita;
		private string priNomeAttributo;
		/// <summary>
		/// Every constructor sets this to true, so a rule is blocking unless a caller clears it
		/// afterwards through the setter.
		/// </summary>
		private bool priBloccante;

		/// <summary>
		/// Restituisce il nome della metaentita nell'ambito della regola di business.
		/// </summary>
		public string NomeMetaEntita
		{
			get { return priNomeMetaEntita; }
		}

		/// <summary>
		/// Imposta/restituisce il nome dell'attributo a cui si riferisce la violazione.
		/// </summary>
		public string NomeAttributo
		{
			get {return priNomeAttributo;}
			set {priNomeAttributo = value;}
		}

		/// <summary>
		/// Imposta/restituisce il valore che indica la tipologia non soft-evolutiva della regola di business.
		/// </summary>
		public bool Bloccante
		{
			get {return priBloccante;}
			set {priBloccante = value;}
		}

		/// <summary>
		/// Costruttore che valorizza il codice messaggio di riferimento in Metabase
		/// </summary>
		public RegolaBusiness(string idMessaggio) : base(idMessaggio)
		{
			priBloccante = true;
		}

		public RegolaBusiness(string idMessaggio, Exception innerException) : base(idMessaggio, innerException)
		{
			priBloccante = true;
		}

		/// <summary>
		/// This overload lets a rule name the entity but not the attribute while keeping the cause.
		/// NomeAttributo stays null until set.
		/// </summary>
		public RegolaBusiness(string idMessaggio, string nomeMetaEntita, Exception innerException) : 
			base(idMessaggio, innerException)
		{
			priNomeMetaEntita = nomeMetaEntita;
			priBloccante = true;
		}

		/// <summary>
		/// Costruttore
		/// </summary>
		public RegolaBusiness(string idMessaggio, string nomeMetaEntita, string nomeAttributo) : base(idMessaggio)
		{
			priNomeMetaEntita = nomeMetaEntita;
			priNomeAttributo = nomeAttributo;
			priBloccante = true;
		}

		public RegolaBusiness(string idMessaggio, string nomeMetaEntita, string nomeAttributo, Exception innerException) :
			base(idMessaggio, innerException)
		{
			priNomeMetaEntita = nomeMetaEntita;
			priNomeAttributo = nomeAttributo;
			priBloccante = true;
		}

		public RegolaBusiness(string idMessaggio, string nomeMetaEntita) : base(idMessaggio)
		{
			priNomeMetaEntita = nomeMetaEntita;
			priBloccante = true;
		}
	}

	/// <summary>
	/// Always built with both entity and attribute, since a missing mandatory value only makes
	/// sense per field.
	/// </summary>
	public sealed class CampoObbligatorioNonValorizzato : RegolaBusiness
	{
		public CampoObbligatorioNonValorizzato(string idMessaggio, string nomeMetaEntita, string nomeAttributo) : 
			base(idMessaggio, nomeMetaEntita, nomeAttributo)
		{}

		public CampoObbligatorioNonValorizzato(string idMessaggio, string nomeMetaEntita, string nomeAttributo,
			Exception innerException):
			base(idMessaggio, nomeMetaEntita, nomeAttributo, innerException){}
	}


	/// <summary>
	/// Eccezione sollevata nel caso l'utente stia inserendo o modificando un valore di un campo che deve
	/// essere univoco in tutto l'arco di record contenuti nella nedesima tabella che non coincidano col
	/// metadato in esame
	/// </summary>
	public sealed class CampoUnivocoDuplicato : RegolaBusiness
	{
		/// <summary>
		/// Every overload keeps a cause or a field name, since a duplicate is usually detected from
		/// a database error.
		/// </summary>
		public CampoUnivocoDuplicato(string idMessaggio, Exception innerException) : base(idMessaggio, innerException)
		{	
		}

		public CampoUnivocoDuplicato(string idMessaggio, string nomeMetaEntita, Exception innerException) : 
			base(idMessaggio, nomeMetaEntita, innerException)
		{	
		}

		public CampoUnivocoDuplicato(string idMessaggio, string nomeMetaEntita, string nomeAttributo) : 
			base(idMessaggio, nomeMetaEntita, nomeAttributo)
		{
		}

		public CampoUnivocoDuplicato(string idMessaggio, string nomeMetaEntita, string nomeAttributo, Exception innerException) : 
			base(idMessaggio, nomeMetaEntita, nomeAttributo, innerException)
		{
		}
	}

	/// <summary>
	/// Built without an attribute name, since a logical key may span several fields. NomeAttributo
	/// stays null unless set later.
	/// </summary>
	public sealed class ChiaveLogicaDuplicata : RegolaBusiness
	{
		public ChiaveLogicaDuplicata(string idMessaggio, string nomeMetaEntita) : base(idMessaggio, nomeMetaEntita)
		{	
		}

		public ChiaveLogicaDuplicata(string idMessaggio, string nomeMetaEntita, Exception innerException) : 
			base(idMessaggio, nomeMetaEntita, innerException)
		{	
		}
	}

	/// <summary>
	/// Only entity-level constructors exist, since a key may involve several attributes.
	/// </summary>
	public sealed class ChiaveLogicaNonValorizzata : RegolaBusiness
	{
		public ChiaveLogicaNonValorizzata(string idMessaggio, string nomeMetaEntita) : 
			base(idMessaggio, nomeMetaEntita)
		{}

		public ChiaveLogicaNonValorizzata(string idMessaggio, string nomeMetaEntita, Exception innerException):
			base(idMessaggio, nomeMetaEntita, innerException){}
	}

	/// <summary>
	/// Always tied to a meta-entity; the attribute is not recorded.
	/// </summary>
	public sealed class ViolazioneIntegritaReferenziale : RegolaBusiness
	{
		public ViolazioneIntegritaReferenziale(string idMessaggio, string nomeMetaEntita) : 
			base(idMessaggio, nomeMetaEntita)
		{	
		}

		public ViolazioneIntegritaReferenziale(string idMessaggio, string nomeMetaEntita, Exception innerException):
			base(idMessaggio, nomeMetaEntita, innerException){}
	}

	public class VincoloRangeViolato : RegolaBusiness
	{
		/// <summary>
		/// Together with Valore it describes the bound that was crossed. For example, an operator
		/// for "greater than" with value 100 means the entered value had to exceed 100.
		/// </summary>
		private OperatoriOrdinamento priOperatoriOrdinamento;
		/// <summary>
		/// Kept as object so any comparable type can be reported. It is the bound, not the entered
		/// value, and it can be null.
		/// </summary>
		private object priValore;

		public OperatoriOrdinamento Operatore
		{
			get { return priOperatoriOrdinamento; }
		}

		public object Valore
		{
			get { return priValore; }
		}

		/// <summary>
		/// The entity and attribute stay null in this form; Bloccante is still true.
		/// </summary>
		public VincoloRangeViolato(string idMessaggio, OperatoriOrdinamento operatore, object valore) : 
			base(idMessaggio)
		{
			priOperatoriOrdinamento = operatore;
			priValore = valore;
		}

		public VincoloRangeViolato(string idMessaggio, string nomeMetaEntita, 
			string nomeAttributo, OperatoriOrdinamento operatore, object valore) : 
			base(idMessaggio, nomeMetaEntita, nomeAttributo)
		{
			priOperatoriOrdinamento = operatore;
			priValore = valore;
		}
	}

	public class VincoloLunghezzaViolato : RegolaBusiness
	{
		/// <summary>
		/// Maximum length allowed by the field, compared with the length of the entered string.
		/// With a field of 50 and a string of 63, the input is 13 characters too long.
		/// </summary>
		private int priLunghezzaCampo;
		private int priLunghezzaStringa;

		/// <summary>
		/// The id-only form records lengths without entity or attribute, which stay null.
		/// </summary>
		public VincoloLunghezzaViolato(string idMessaggio, int lunghezzaCampo, int lunghezzaStringa) : 
			base(idMessaggio)
		{
			priLunghezzaCampo = lunghezzaCampo;
			priLunghezzaStringa = lunghezzaStringa;
		}

		public VincoloLunghezzaViolato(string idMessaggio, string nomeMetaEntita, 
			string nomeAttributo, int lunghezzaCampo, int lunghezzaStringa) : 
			base(idMessaggio, nomeMetaEntita, nomeAttributo)
		{
			priLunghezzaCampo = lunghezzaCampo;
			priLunghezzaStringa = lunghezzaStringa;
		}

		public int LunghezzaCampo
		{
			get { return priLunghezzaCampo; }
		}

		public int LunghezzaStringa
		{
			get { return priLunghezzaStringa; }
		}
	}
}
