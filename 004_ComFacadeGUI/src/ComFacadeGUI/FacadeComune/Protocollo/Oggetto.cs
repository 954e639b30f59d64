using System;
using System.Collections;
using System.Collections.Specialized;
using System.Reflection;
using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Nodo dell'albero degli oggetti di una risposta: proprieta' per chiave, oggetti interni per nome
	/// (segmento del path) e gli indicatori nuovo/distrutto.
	/// </summary>
	[Serializable]
	public abstract class Oggetto
	{
		public const string SeparatorePath = "$%&sns!-";

		protected HybridDictionary proprieta;
		protected HybridDictionary oggettiInterni;
		protected bool nuovo;
		protected bool distrutto;
		private string mPath;

		protected Oggetto() : this(string.Empty)
		{
		}

		protected Oggetto(string path)
		{
			mPath = path;
			proprieta = new HybridDictionary();
			oggettiInterni = new HybridDictionary();
		}

		/// <summary>Path completo dell'oggetto, segmenti separati da SeparatorePath.</summary>
		public string Path
		{
			get { return mPath; }
			set { mPath = value; }
		}

		public IDictionary Proprieta
		{
			get { return proprieta; }
		}

		/// <summary>Oggetti figli per nome; null per gli oggetti che non ne hanno.</summary>
		public IDictionary OggettiInterni
		{
			get { return oggettiInterni; }
		}

		public bool IsNuovo
		{
			get { return nuovo; }
		}

		public bool IsDistrutto
		{
			get { return distrutto; }
		}

		/// <summary>
		/// Registra l'elemento ricevuto e restituisce il tipo di cambiamento che ha prodotto.
		/// </summary>
		public abstract TipoRisposta AggiungiElemento(DatiElemento datiElemento);

		/// <summary>
		/// Imposta gli indicatori "propnuovocomfacgui" e "propdistruttocomfacgui".
		/// </summary>
		protected void ImpostaNuovoDistrutto(string idElemento, bool valore)
		{
			if (idElemento == "propnuovocomfacgui")
				nuovo = valore;
			else if (idElemento == "propdistruttocomfacgui")
				distrutto = valore;
			else
				throw new ErroreInternoFramework(string.Format("Caso '{0}' non previsto", idElemento));
		}

		/// <summary>
		/// Unisce all'oggetto le proprieta' (sovrascrivendo quelle presenti solo se richiesto) e gli
		/// oggetti interni: quelli con lo stesso nome vengono uniti, quelli nuovi aggiunti solo se
		/// aggiungiOggettiInterni. Gli indicatori nuovo/distrutto sono quelli della seconda risposta.
		/// </summary>
		public virtual void Merge(Oggetto risposta2, bool sovrascriviProprieta, bool aggiungiOggettiInterni)
		{
			if (this == risposta2)
				throw new ErroreInternoFramework("Oggetto.Merge: gli oggetti di partenza e di destinazione non possono coincidere");
			nuovo = risposta2.nuovo;
			distrutto = risposta2.distrutto;
			MergeCollection(risposta2.proprieta, ref proprieta, sovrascriviProprieta);
			if (risposta2.oggettiInterni == null)
				return;
			if (oggettiInterni == null)
				oggettiInterni = new HybridDictionary();
			IDictionaryEnumerator enume = risposta2.oggettiInterni.GetEnumerator();
			while (enume.MoveNext())
			{
				Oggetto interno = (Oggetto)oggettiInterni[enume.Key];
				if (interno != null)
					interno.Merge((Oggetto)enume.Value, sovrascriviProprieta, aggiungiOggettiInterni);
				else if (aggiungiOggettiInterni)
					oggettiInterni[enume.Key] = ((Oggetto)enume.Value).Clone(true);
			}
		}

		/// <summary>
		/// Copia le voci di sorgente in destinazione (creata se serve); una chiave gia' presente
		/// viene sovrascritta solo se sovrascrivi.
		/// </summary>
		public static void MergeCollection(IDictionary sorgente, ref HybridDictionary destinazione, bool sovrascrivi)
		{
			if (sorgente == null)
				return;
			if (destinazione == null)
				destinazione = new HybridDictionary();
			foreach (DictionaryEntry voce in sorgente)
			{
				if (sovrascrivi || !destinazione.Contains(voce.Key))
					destinazione[voce.Key] = voce.Value;
			}
		}

		/// <summary>
		/// Copia dell'oggetto con le sue tabelle (proprieta', azioni delle sottoclassi), nessuna condivisa
		/// con l'originale; gli oggetti interni sono clonati solo se propagaOggettiInterni, altrimenti la
		/// copia non ne ha.
		/// </summary>
		public virtual Oggetto Clone(bool propagaOggettiInterni)
		{
			Oggetto copia = (Oggetto)MemberwiseClone();
			for (Type tipo = GetType(); tipo != typeof(object); tipo = tipo.BaseType)
				foreach (FieldInfo campo in tipo.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
					if (campo.FieldType == typeof(HybridDictionary))
						campo.SetValue(copia, Copia((IDictionary)campo.GetValue(this)));
			if (oggettiInterni != null)
			{
				copia.oggettiInterni = new HybridDictionary();
				if (propagaOggettiInterni)
				{
					foreach (DictionaryEntry voce in oggettiInterni)
						copia.oggettiInterni.Add(voce.Key, ((Oggetto)voce.Value).Clone(true));
				}
			}
			return copia;
		}

		protected static HybridDictionary Copia(IDictionary dizionario)
		{
			if (dizionario == null)
				return null;
			HybridDictionary copia = new HybridDictionary();
			foreach (DictionaryEntry voce in dizionario)
				copia.Add(voce.Key, voce.Value);
			return copia;
		}
	}

	/// <summary>
	/// Contenitore generico di controlli.
	/// </summary>
	[Serializable]
	public class ComContenitore : Oggetto
	{
		public ComContenitore()
		{
		}

		public ComContenitore(string path) : base(path)
		{
		}

		/// <summary>
		/// Registra una proprieta' o un indicatore nuovo/distrutto; non cambia il tipo di risposta.
		/// </summary>
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			string id = datiElemento.idElemento as string;
			if (id == "propdistruttocomfacgui" || id == "propnuovocomfacgui")
				ImpostaNuovoDistrutto(id, (bool)datiElemento.valoreElemento);
			else
				proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
			return TipoRisposta.NonImpostato;
		}
	}

	/// <summary>
	/// Barra degli strumenti; i suoi oggetti interni sono i bottoni.
	/// </summary>
	[Serializable]
	public class ComBarraStrumenti : ComContenitore
	{
	}

	/// <summary>
	/// Bottone di una barra degli strumenti.
	/// </summary>
	[Serializable]
	public class ComBottone : ComContenitore
	{
	}

	/// <summary>
	/// Barra dei menu; i suoi oggetti interni sono le voci di menu.
	/// </summary>
	[Serializable]
	public class ComBarraMenu : ComContenitore
	{
	}

	/// <summary>
	/// Tipo di cambiamento portato da una risposta: si combinano (flag).
	/// </summary>
	[Flags]
	public enum TipoRisposta
	{
		NonImpostato = 0,
		GuiStatica = 1,
		GuiDinamica = 2,
		Dati = 4
	}

	/// <summary>
	/// Parte dell'oggetto a cui si riferisce un DatiElemento.
	/// </summary>
	public enum ComponenteOggetto
	{
		Proprieta,
		AzioneDefault,
		AzioneDinamica,
		AzioneSpeciale,
		Associazione,
		TipoRisposta
	}

	/// <summary>
	/// Tipi di oggetto dell'albero di una risposta (RispostaInterfaccia.CreaOggetto).
	/// </summary>
	public enum TipoOggettoFacade
	{
		FinestraDettaglio,
		Raggruppamento,
		Scheda,
		Contenitore,
		Campo,
		Navigatore,
		NodoNavigatore,
		BarraStrumenti,
		Bottone,
		BarraMenu,
		MenuItem,
		FinestraMessaggio,
		MessaggioPopup
	}
}
