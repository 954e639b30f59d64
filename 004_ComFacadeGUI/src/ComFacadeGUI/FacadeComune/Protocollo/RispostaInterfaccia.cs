/*
 * Holds the GUI objects of a response as a tree of Oggetto instances. At each level the key is one
 * segment of a path cut at a separator string. GetOggettoPrivata walks the segments and creates
 * any missing objects, choosing each type from the element's category and depth. AggiungiElemento
 * uses it to apply one change and then tells the top-level document whether that change was
 * dynamic or static. AggiungiOggetto, CancellaOggetto and FindOggetto place, remove and look up
 * whole objects by path, and Clone copies the tree.
 */
using System;
using System.Collections.Specialized;

using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	[Serializable]
	public class RispostaInterfaccia : Risposta
	{
		/// <summary>
		/// Top-level objects, keyed by the first path segment; ListDictionary keeps them in
		/// insertion order.
		/// </summary>
		private ListDictionary oggetti;
		
		public RispostaInterfaccia(long idRichiesta) : base(idRichiesta)
		{
			oggetti = new ListDictionary();
		}
		
		/// <summary>
		/// Only the request id, the ComClient and the top-level objects are carried over. Print
		/// results, the Excel export and the other base fields start fresh in the copy.
		/// </summary>
		public RispostaInterfaccia Clone(bool propagaOggettiInterni)
		{
			RispostaInterfaccia risposta = new RispostaInterfaccia(IdRichiesta);
			risposta.ComClient = ComClient;
			
			System.Collections.IDictionaryEnumerator detto = this.oggetti.GetEnumerator();
            
			while (detto.MoveNext())
			{
				Oggetto proto = (Oggetto)detto.Value;
				Oggetto dolly = proto.Clone(propagaOggettiInterni);
				risposta.oggetti.Add(detto.Key, dolly);
			}
            
			return risposta;
		}
        
		public System.Collections.IDictionary Oggetti
		{
			get {return this.oggetti;}
		}
		
		/// <summary>
		/// The target and any missing ancestors are created first, so the document lookup that
		/// follows finds an existing top-level object. When that object is not a ComDocumento, the
		/// returned kind is not reported.
		/// </summary>
		public void AggiungiElemento(DatiElemento datiElemento)
		{
			Oggetto oggetto = this.GetOggetto(datiElemento);
			TipoRisposta tipo = oggetto.AggiungiElemento(datiElemento);
			
			ComDocumento documento = GetComDocumento(datiElemento);
			if (documento != null)
				documento.ImpostaTipoRisposta(tipo);
		}

		public void AggiungiOggetto(Oggetto oggetto)
		{
			if (oggetto.Path == string.Empty)
				throw new ErroreInterno("RispostaInterfaccia.AggiungiOggetto: l'oggetto indicato non ha la path impostata");
			
			System.Collections.IDictionary oggetti;
			string path;
			// The path is cut at its last separator. The left part names the parent, which is
			// found or created as an IDE response, and the right part is the key among the
			// parent's children. For example, "A<sep>B<sep>C" stores the object under "C" among
			// the children of A then B. An existing key is overwritten.
			if (oggetto.Path.IndexOf("$%&sns!-") > -1)
			{
				string cPath = oggetto.Path.Substring(0, oggetto.Path.LastIndexOf("$%&sns!-"));
				path = oggetto.Path.Substring(oggetto.Path.LastIndexOf("$%&sns!-") + "$%&sns!-".Length);
				DatiElemento datiElemento = new DatiElemento(CategoriaFacade.Documento, cPath, null, null);
				datiElemento.isRispostaIDE = true;
				Oggetto o = GetOggettoPrivata(cPath, datiElemento);
				oggetti = o.OggettiInterni;
			}
			else
			{
				oggetti = this.Oggetti;
				path = oggetto.Path;
			}
			
			oggetti[path] = oggetto;
		}
		
		/// <summary>
		/// The parent must already exist, since FindOggetto throws otherwise, and a missing key
		/// also throws.
		/// </summary>
		public void CancellaOggetto(string path)
		{
			if (path == string.Empty)
				throw new ErroreInterno("RispostaInterfaccia.CancellaOggetto: parametro di input 'path' non impostato");
			
			System.Collections.IDictionary oggetti;
			string percorso;
			if (path.IndexOf("$%&sns!-") > -1)
			{
				string cPath = path.Substring(0, path.LastIndexOf("$%&sns!-"));
				percorso = path.Substring(path.LastIndexOf("$%&sns!-") + "$%&sns!-".Length);
				Oggetto o = FindOggetto(cPath);
				oggetti = o.OggettiInterni;
			}
			else
			{
				oggetti = Oggetti;
				percorso = path;
			}
			
			if (oggetti.Contains(percorso))
			{
				oggetti.Remove(percorso);
			}	
			else
			{
                throw new ErroreInterno("RispostaInterfaccia.CancellaOggetto: oggetto da cancellare non trovato");
			}
				
		}

		public Oggetto FindOggetto(string path)
		{
			// Every segment must exist at its level, and the first missing one throws. For
			// "A<sep>B" it returns child B of top-level object A.
			System.Collections.IList parti = Utility.DividiPath(path, "$%&sns!-");
			if (parti.Count > 0)
			{
				Oggetto oggetto = null;
                System.Collections.IDictionary oggetti = this.oggetti;
				foreach (string s in parti)
				{
					oggetto = (Oggetto)oggetti[s];
					if (oggetto != null)
						oggetti = oggetto.OggettiInterni;
					else
						throw new ErroreInterno("RispostaInterfaccia.FindOggetto: oggetto non trovato");
				}
				return oggetto;
			}
			else
				throw new ErroreInterno("RispostaInterfaccia.FindOggetto: parametro di input 'path' non corretto o non impostato");
		}
		
		private TipoOggettoFacade GetTipoOggetto(DatiElemento datiElemento, int livello)
		{
			switch(datiElemento.categoria)
			{
				case CategoriaFacade.Documento:
					// For documents the depth sets the type: 1 is the window, 2 the grouping, 3
					// the tab, 4 to 6 a field, and anything deeper throws. Navigation and menu
					// paths treat level 1 as the container and every deeper level as an item.
					switch(livello)
					{
						case 1: return TipoOggettoFacade.FinestraDettaglio;
						case 2: return TipoOggettoFacade.Raggruppamento;
						case 3: return TipoOggettoFacade.Scheda;
						case 4: return TipoOggettoFacade.Campo;
						case 5:
						case 6:
								return TipoOggettoFacade.Campo;
						default: throw new ErroreInternoFramework("Caso non supportato");
					}
				case CategoriaFacade.Navigazione:
					if (livello == 1)
                        return TipoOggettoFacade.Navigatore;
					else
						return TipoOggettoFacade.NodoNavigatore;
				case CategoriaFacade.BarraMenu:
					if (livello == 1)
						return TipoOggettoFacade.BarraMenu;
					else
						return TipoOggettoFacade.MenuItem;
				case CategoriaFacade.BarraStrumenti:
					switch(livello)
					{
						case 1: return TipoOggettoFacade.BarraStrumenti;
						case 2: return TipoOggettoFacade.Bottone;
						default: throw new ErroreInternoFramework("Caso non supportato");
					}
				case CategoriaFacade.FinestraMessaggio:
					switch(livello)
					{
						case 1: return TipoOggettoFacade.FinestraMessaggio;
						default: throw new ErroreInternoFramework("Caso non supportato");
					}
				case CategoriaFacade.MessaggioPopup:
					switch(livello)
					{
						case 1: return TipoOggettoFacade.MessaggioPopup;
						default: throw new ErroreInternoFramework("Caso non supportato");
					}
				default:
					throw new ErroreInternoFramework("Caso non supportato");
			}
		}
		
		private Oggetto GetOggetto(DatiElemento datiElemento)
		{
			return GetOggettoPrivata(datiElemento.nomeOggetto, datiElemento);
		}

		private ComDocumento GetComDocumento(DatiElemento datiElemento)
		{
			System.Collections.IList parti = Utility.DividiPath(datiElemento.nomeOggetto, "$%&sns!-");
			// Resolves only the first path segment, so it returns the top-level object when that
			// object is a document.
			Oggetto ogg = GetOggettoPrivata((string)parti[0], datiElemento);
			if (ogg is ComDocumento)
				return (ComDocumento)ogg;
			else
				return null;
		}
		
		private Oggetto GetOggettoPrivata(string path, DatiElemento datiElemento)
		{
			int livello = 0;
			Oggetto oggetto = null;
			System.Collections.IDictionary oggetti = this.oggetti;

			System.Collections.IList parti = Utility.DividiPath(path, "$%&sns!-");
			for (int i = 0; i < parti.Count; i++)
			{
				string s = (string)parti[i];
				// livello counts segments starting from 1, so the type of a missing object depends
				// on its depth. For example, a document path with three segments creates a window,
				// then a grouping, then a tab.
				livello++;
				oggetto = (Oggetto)oggetti[s];
				if (oggetto != null)
				{
					oggetti = oggetto.OggettiInterni;
				}
				else
				{
					oggetto = CreaOggetto(GetTipoOggetto(datiElemento, livello));
					// In IDE mode each object created here gets the whole path argument as its
					// Path.
					if (datiElemento.isRispostaIDE)
						oggetto.Path = path;
					oggetti.Add(s, oggetto);
					oggetti = oggetto.OggettiInterni;
				}
			}
			return oggetto;
		}
		
		private Oggetto CreaOggetto(TipoOggettoFacade tipoOggetto)
		{
			switch (tipoOggetto)
			{
				case TipoOggettoFacade.FinestraDettaglio: return new ComDocumento();
				case TipoOggettoFacade.Raggruppamento: return new ComRaggruppamento();
				case TipoOggettoFacade.Scheda: return new ComScheda();
				case TipoOggettoFacade.Contenitore: return new ComContenitore();
				case TipoOggettoFacade.Campo: return new ComControllo();
				case TipoOggettoFacade.Navigatore: return new ComNavigatore();
				case TipoOggettoFacade.NodoNavigatore: return new ComNodoNavigatore();
				case TipoOggettoFacade.BarraStrumenti: return new ComBarraStrumenti();
				case TipoOggettoFacade.Bottone: return new ComBottone();
				case TipoOggettoFacade.BarraMenu: return new ComBarraMenu();
				case TipoOggettoFacade.MenuItem: return new ComMenuItem();
				case TipoOggettoFacade.FinestraMessaggio: return new ComFinestraMessaggio();
				case TipoOggettoFacade.MessaggioPopup: return new ComMessaggioPopup();
				default:
					throw new Exception("Non supportato");
			}
		}
	}
}
