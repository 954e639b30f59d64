using System;
using System.Collections.Specialized;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// La classe rappresente il valore di una cella all' interno di una griglia.
	/// Si usa nella creazione del set di valori modificati.
	/// </summary>
	[Serializable()]
	public struct ValoreCella
	{
		/// <summary>
		/// As a struct this is copied by value, so setting XOIDRiga or Valore on a copy taken from
		/// a collection leaves the stored element unchanged.
		/// </summary>
		private int mXOIDRiga;
		private string mNomeColonna;
		private object mValore;
		
		/// <summary>
		/// Costruttore
		/// </summary>
		public ValoreCella(int XOIDRiga, string nomeColonna, object valore)
		{
			// NomeColonna has no setter, so the column is fixed once constructed.
			mNomeColonna = nomeColonna;
			mXOIDRiga = XOIDRiga;
			mValore = valore;
		}

		/// <summary>
		/// XOID della riga nella quale si trova la cella. E' pari a zero se la riga non e ancora stata salvata.
		/// </summary>
		public int XOIDRiga
		{
			get{return mXOIDRiga;}
			set{mXOIDRiga = value;}
		}
		/// <summary>
		/// Nome della colonna riferito alla cella.
		/// </summary>
		public string NomeColonna
		{
			get{return mNomeColonna;}
		}
		/// <summary>
		/// Valore cella.
		/// </summary>
		public object Valore
		{
			get{return mValore;}
			set{mValore = value;}
		}
	}
	/// <summary>
	/// Rappresenta il valore di una riga in una griglia.
	/// </summary>
	[Serializable()]
	public struct ValoreRiga
	{
		/// <summary>
		/// XOIDRiga. Viene impostato a zero se la riga non è stata salvata.
		/// </summary>
		private int mXOIDRiga;
		/// <summary>
		/// Dizionario con i valori delle celle. Non viene inizializzato se la cella non viene modificata.
		/// </summary>
		private HybridDictionary mValori;
		
		/// <summary>
		/// Costruttore
		/// </summary>
		/// <param name="valori">Dizionario dei valori</param>
		/// <param name="xoidRiga">Xoid della riga</param>
		public ValoreRiga(HybridDictionary valori, int xoidRiga)
		{
			// The dictionary is stored by reference, not copied, so later changes by the caller
			// show through Valori.
			mValori = valori;
			mXOIDRiga = xoidRiga;
		}

		/// <summary>
		/// XOIDRiga. Viene impostato a zero se la riga non è stata salvata.
		/// </summary>
		public int XOIDRiga
		{
			get{return mXOIDRiga;}
			set{mXOIDRiga = value;}
		}
		/// <summary>
		/// Dizionario con i valori delle celle. Non viene inizializzato se la cella non viene modificata.
		/// </summary>
		public HybridDictionary Valori
		{
			// Valori is null for default(ValoreRiga) and when no cell changed; check it before
			// use.
			get{return mValori;}
		}
	}
}
