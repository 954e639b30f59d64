using System;
using System.Collections;

namespace BrokerEntitaRemote
{
	/// <summary>
	/// Dove si trova il BrokerFacade: url canale://indirizzo:porta/BrokerFacade.
	/// </summary>
	[Serializable]
	public class DatiConnessione
	{
		public string Canale;
		public string Indirizzo;
		public int Porta;

		public DatiConnessione(string canale, string indirizzo, int porta)
		{
			Canale = canale;
			Indirizzo = indirizzo;
			Porta = porta;
		}
	}

	/// <summary>
	/// Richiesta di una lista al BrokerFacade.
	/// </summary>
	[Serializable]
	public class RichiestaLista
	{
		/// <summary>Nome dell'entita' da elencare.</summary>
		public string Entita;
	}

	/// <summary>
	/// Entita' di business (tipi dell'assembly EntitaBusiness).
	/// </summary>
	public interface IEntita
	{
	}

	/// <summary>
	/// Lista di entita' di business; le entita' vengono aggiunte con il suo metodo Add.
	/// </summary>
	public interface ILista : IEnumerable
	{
	}

	/// <summary>
	/// Filtro di una lettura.
	/// </summary>
	public interface ISelezione
	{
	}

	/// <summary>
	/// Filtro attributo - operatore - valore (un ArrayList e' un elenco di valori).
	/// </summary>
	[Serializable]
	public class Selezione : ISelezione
	{
		public string NomeAttributo;
		public Operatore Operatore;
		public object Valore;
		public string Batteria;
	}

	/// <summary>
	/// Filtro su un attributo data.
	/// </summary>
	[Serializable]
	public class SelezioneData : ISelezione
	{
		public string NomeAttributo;
		public object Valore;
		public string Batteria;
	}

	/// <summary>
	/// Filtro su un intervallo di valori.
	/// </summary>
	[Serializable]
	public class SelezioneBetween : ISelezione
	{
		public string NomeAttributo;
		public object PrimoValore;
		public object SecondoValore;
		public string Batteria;
	}

	/// <summary>
	/// Segna le proprieta' che compongono la chiave logica di un'entita'.
	/// </summary>
	[AttributeUsage(AttributeTargets.Property)]
	public class MetaChiaveLogica : Attribute
	{
	}

	/// <summary>
	/// Base delle liste di entita' associative.
	/// </summary>
	public abstract class ListaEntitaAssociative : ArrayList, ILista
	{
	}

	/// <summary>
	/// Base delle liste di entita' detail.
	/// </summary>
	public abstract class ListaEntitaDetail : ArrayList, ILista
	{
	}
}
