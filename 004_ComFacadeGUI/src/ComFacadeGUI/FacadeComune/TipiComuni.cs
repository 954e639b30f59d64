using System;
using System.Data;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Coppia di valori (posizione o dimensione) di un oggetto dell'interfaccia.
	/// </summary>
	[Serializable]
	public struct Coordinate
	{
		public int X;
		public int Y;

		public Coordinate(int x, int y)
		{
			X = x;
			Y = y;
		}
	}

	/// <summary>
	/// Colore per nome (null: colore predefinito).
	/// </summary>
	[Serializable]
	public class Colore
	{
		public string Nome;

		public Colore(string nome)
		{
			Nome = nome;
		}
	}

	/// <summary>
	/// Turno lavorativo del planning (solo l'orario di inizio e fine conta).
	/// </summary>
	[Serializable]
	public class TurnoPlanningADV
	{
		public DateTime Inizio;
		public DateTime Fine;

		public TurnoPlanningADV(DateTime inizio, DateTime fine)
		{
			Inizio = inizio;
			Fine = fine;
		}
	}

	/// <summary>
	/// Tabella di dati scambiata tra client e server.
	/// </summary>
	[Serializable]
	public class TableFacade
	{
		private DataTable mTabella;

		public TableFacade(DataTable tabella)
		{
			mTabella = tabella;
		}

		public DataTable Tabella
		{
			get { return mTabella; }
		}

		/// <summary>Nome del report (o del sottoreport) che stampa la tabella.</summary>
		public string TitoloStampa { get; set; }

		/// <summary>Colonna del dettaglio che riporta la chiave della riga di testata.</summary>
		public string NomeColonnaMaster { get; set; }

		/// <summary>Colonna chiave della testata.</summary>
		public string NomeColonnaChiave { get; set; }
	}

	/// <summary>
	/// Riferimento al client che ha fatto la richiesta.
	/// </summary>
	public class ComClient : MarshalByRefObject
	{
	}

	/// <summary>
	/// Facade che scambia le risposte.
	/// </summary>
	public interface IFacade
	{
	}

	/// <summary>
	/// Credenziali criptate con la chiave pubblica del server.
	/// </summary>
	[Serializable]
	public class DatiLogin
	{
		private byte[] mChiave;

		public DatiLogin(byte[] chiave)
		{
			mChiave = chiave;
		}

		public byte[] Chiave
		{
			get { return mChiave; }
		}
	}

	/// <summary>
	/// Parte in cui e' avvenuto un errore.
	/// </summary>
	public enum TipoErrore
	{
		Client,
		Server
	}

	/// <summary>
	/// Gestione degli errori di stampa.
	/// </summary>
	public enum GestioneErroriStampa
	{
		Standard
	}
}
