/*
 * Models a tab in the GUI response tree. Besides the inherited property table, it keeps two tables
 * of default and dynamic actions that are created only when first needed. AggiungiElemento sends
 * each incoming change, by its component kind, to one of those tables or to the properties, and
 * reports whether the change is dynamic or static. Merge copies both action tables from another
 * tab and then runs the inherited merge.
 */
using System;
using System.Collections;
using System.Collections.Specialized;

using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	[Serializable]
	public class ComScheda : Oggetto
	{
				
		/// <summary>
		/// Both action tables stay null until the first action of that kind arrives, so anything
		/// reading them must check for null.
		/// </summary>
		private HybridDictionary mAzioni;
		private HybridDictionary mAzioniDinamiche;
		
		/// <summary>
		/// An empty parent path leaves the tab with no path. Otherwise the path is parent,
		/// separator string and "S" plus the name, so nome "Dati" gives "SDati". Title, order and
		/// the two flags get starting values.
		/// </summary>
		public static ComScheda GetIstanzaDefault(string pathRaggruppamento, string nome, int ordine)
		{
			string c = "S" + nome;
			string percorso;
			if (pathRaggruppamento == string.Empty) percorso = string.Empty;
			else percorso = string.Format("{0}{1}{2}", pathRaggruppamento, "$%&sns!-", c);
			
			return new ComScheda(percorso) {
				proprieta = {	{ ProprietaScheda.NOME, c },
					{ ProprietaScheda.DISPOSIZIONEAUTOMATICACAMPI, false },
					{ ProprietaScheda.ORDINE, ordine },
					{ ProprietaScheda.TITOLO, "Nuova scheda" },
					{ ProprietaScheda.VALIDAZIONE, false  } } };
		}
		
		public ComScheda()
		{
			mAzioni = null;
			mAzioniDinamiche = null;
		}
		
		public ComScheda(string path) : base(path)
		{
			mAzioni = null;
			mAzioniDinamiche = null;
		}
		
		public IDictionary Azioni
		{
			get { return mAzioni; }
		}
		
		public IDictionary AzioniDinamiche
		{
			get { return mAzioniDinamiche; }
		}
		
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			TipoRisposta tipo = TipoRisposta.NonImpostato;
			// A null key fails on GetType. The marker strings switch the new/destroyed state and
			// return NonImpostato. Every action counts as GuiDinamica, while properties are
			// classified by CalcolaTipoRisposta.
			if ((datiElemento.idElemento.GetType() == typeof(String)) &&
				(((string)datiElemento.idElemento == "propdistruttocomfacgui") || ((string)datiElemento.idElemento == "propnuovocomfacgui")))
			{
					ImpostaNuovoDistrutto((string)datiElemento.idElemento, (bool)datiElemento.valoreElemento);
			}
			else
			{
					switch (datiElemento.tipoElemento)
					{
						case ComponenteOggetto.AzioneDinamica:
							if (mAzioniDinamiche == null)
								mAzioniDinamiche = new HybridDictionary();
							mAzioniDinamiche[datiElemento.idElemento] = datiElemento.valoreElemento;
							tipo = TipoRisposta.GuiDinamica;
							break;
                                
						case ComponenteOggetto.AzioneDefault:
							if (mAzioni == null)
								mAzioni = new HybridDictionary();
                        
							mAzioni[datiElemento.idElemento] = datiElemento.valoreElemento;
                        
							tipo = TipoRisposta.GuiDinamica;
							break;
                                
						case ComponenteOggetto.Proprieta:
							proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
							tipo = CalcolaTipoRisposta((ProprietaScheda)datiElemento.idElemento);
							break;
                                
						default: 
							throw new ErroreInternoFramework("Caso non previsto");
					}
			}
			return tipo;
		}
		
		/// <summary>
		/// Any value not listed throws, so a new ProprietaScheda member needs a case here.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(ProprietaScheda proprieta)
		{
			switch (proprieta)
			{
				case ProprietaScheda.TITOLO:
				case ProprietaScheda.ABILITATO:
				case ProprietaScheda.VISIBILE:				
				case ProprietaScheda.VALIDAZIONE:
					return TipoRisposta.GuiDinamica;
            
				case ProprietaScheda.NOME:
				case ProprietaScheda.ORDINE:
				case ProprietaScheda.DISPOSIZIONEAUTOMATICACAMPI:
					return TipoRisposta.GuiStatica;
			
				default:
					throw new ErroreInternoFramework(string.Format("Caso '{0}' non previsto", proprieta.ToString()));
			}
		}
		
		public override void Merge(Oggetto risposta2, bool sovrascriviProprieta, bool aggiungiOggettiInterni)
		{
			// Only another ComScheda is accepted; any other type throws before anything is
			// changed.
			ComScheda risposta = risposta2 as ComScheda;
				
			if (risposta == null)
				throw new ErroreInternoFramework(string.Format("Parametro di input errato: {0}", risposta2.GetType().ToString()));
			
			MergeCollection(risposta.mAzioni, ref mAzioni, sovrascriviProprieta);
			MergeCollection(risposta.mAzioniDinamiche, ref mAzioniDinamiche, sovrascriviProprieta);

			base.Merge(risposta2, sovrascriviProprieta, aggiungiOggettiInterni);
		}
	}
}
