using System;

namespace BrokerEntitaRemote
{
	/// <summary>
	/// La struttura restituisce i progressivi calcolati di un prodotto dalla data di ultima chiusura 
	/// di magazzino alla data del giorno.
	/// Valori progressivi U/M/C.
	/// </summary>
	[Serializable()]
	public struct ValoreProgressivi
	{
		/// <summary>
		/// Progressivo di carico.
		/// </summary>
		public decimal Carico;
		/// <summary>
		/// Progressivo di scarico.
		/// </summary>
		public decimal Scarico;
		/// <summary>
		/// Progressivo di inventario.
		/// </summary>
		public decimal Inventario;
		/// <summary>
		/// Esistenza attuale.
		/// </summary>
		public decimal Esistenza;
	}
}
