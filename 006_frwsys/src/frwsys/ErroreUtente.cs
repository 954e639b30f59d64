using System;
using System.Runtime.Serialization;

namespace frwsys
{
	/// <summary>
	/// Descrive un errore causato da un valore impostato dall'utente
	/// e non accettato dall'applicazione.
	/// </summary>
	/// <remarks>
	/// Le classi derivate da questa classe non devono contenere solo
	/// l'identificativo di un messaggio di errore, ma devono impostare
	/// correttamente la descrizione del tipo di violazione avvenuta.
	/// Tali classi sono presenti anche in frw2.entita, ma e' necessaria
	/// la duplicazione di tali classi per poterle utilizzare a livello di facade. Se tale multilinguaggio
	/// viene tolto, tali classi dovranno essere spostate a quadanix, ossia nell'assembly
	/// attualmente esistente.
	/// </remarks>
	public class ErroreUtente : Exception
	{
		/// <summary>
		/// Holds the message id as given. GetObjectData writes it and the serialization constructor
		/// restores it.
		/// </summary>
		private string mIdMessaggio;
		/// <summary>
		/// Crea un nuova istanza di <see cref="ErroreUtente"/>, utilizzando i parametri
		/// serializzati ricevuti.
		/// </summary>
		/// <param name="info">Parametri serializzati dell'oggetto.</param>
		/// <param name="context">Informazioni riguardanti l'origine o la destinazione.</param>
		protected ErroreUtente(SerializationInfo info, StreamingContext context) : base(info, context)
		{
			mIdMessaggio = info.GetString("IdMessaggio");
		}

		/// <summary>
		/// Scrive i dati dell'oggetto, compreso l'identificativo del messaggio.
		/// </summary>
		/// <param name="info">Parametri serializzati dell'oggetto.</param>
		/// <param name="context">Informazioni riguardanti l'origine o la destinazione.</param>
		public override void GetObjectData(SerializationInfo info, StreamingContext context)
		{
			base.GetObjectData(info, context);
			info.AddValue("IdMessaggio", mIdMessaggio);
		}


		/// <summary>
		/// Restituisce il valore del messaggio, preceduto dall'identificativo in metabase.
		/// </summary>
		/// <returns>Valore diusponibile all'utilizzatore della <em>dll</em></returns>
		public override string ToString()
		{
			// The id comes first so it stays visible in logs even when the message text is only
			// the placeholder set by the constructor with an inner exception. A null id gives
			// "IdMultilingua=. " followed by the base text.
			return "IdMultilingua=" + mIdMessaggio + ". " + base.ToString();
		}

		/// <summary>
		/// Restituisce/Imposta l'identificativo del messaggio in metabase.
		/// </summary>
		public string IdMessaggio
		{
			// The setter lets a handler replace the id after construction, for instance to map it
			// to another metabase entry.
			get { return mIdMessaggio; }
			set { mIdMessaggio = value;}
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreUtente"/> 
		/// </summary>
		/// <param name="idMessaggio">Identificativo del messaggio in metabase</param>
		public ErroreUtente(string idMessaggio)
		{
			// The base Message stays the default text from Exception. The id is the meaningful
			// value and is meant to be resolved later against the metabase.
			mIdMessaggio = idMessaggio;
		}

		/// <summary>
		/// Crea una nuova istanza della classe <see cref="ErroreUtente"/>, associando
		/// una eccezione scatenante.
		/// </summary>
		/// <param name="idMessaggio">Identificativo del messaggio in metabase.</param>
		/// <param name="innerException">Eccezione scatenante.</param>
		public ErroreUtente(string idMessaggio, Exception innerException) : base("Multilanguage", innerException)
		{
			// Message is always the fixed word "Multilanguage" on this path; the real text is
			// expected to come from the id.
			mIdMessaggio = idMessaggio;
		}




		/// <summary>
		/// Restituisce il valore dell'identificativo in metabase.
		/// </summary>
		public long IdMessaggioMetabase
		{
			// The id is kept as a string but must hold a whole number here. "1024" gives 1024,
			// null gives 0, and text such as "id-12" or "" makes Convert throw FormatException. A
			// value beyond the long range makes it throw OverflowException.
			get { return (long)Convert.ToInt64(mIdMessaggio); }
		}




	}


}
