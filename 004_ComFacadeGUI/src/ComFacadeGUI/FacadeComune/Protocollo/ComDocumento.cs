/*
 * Holds the protocol data for a detail window: its properties, associations, default, special and
 * dynamic actions, and a few response markers. AggiungiElemento sends each incoming element by
 * tipoElemento to one of these stores. For actions, associations and properties it reports whether
 * the change affects the static or the dynamic GUI. TipoRisposta elements set the static name, the
 * version and the completeness flag instead. ImpostaTipoRisposta and Merge both add flags to
 * mTipoRisposta with OR, so the accumulated TipoRisposta only grows. Merge also folds another
 * document's dictionaries into this one.
 */
using System.Collections;
using ComFacadeGUI.FacadeComune.Protocollo.EventiGenerici;
using System.Collections.Specialized;
using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Rappresenta la struttura dati della finestra di dettaglio
	/// </summary>
	[System.SerializableAttribute]
	public class ComDocumento : Oggetto
	{
		// il nome statico serve per la cache dinamica(la gui statica è la parte di gui che non cambia)
		private string mNomeStatico;
		/// <summary>
		/// Document version as received, with every dot replaced by a hyphen.
		/// </summary>
		private string mVersione;
		/// <summary>
		/// Accumulated response flags. They start as NonImpostato and are only ever ORed, never
		/// cleared.
		/// </summary>
		private TipoRisposta mTipoRisposta;
		/// <summary>
		/// Set only by an "IsRispostaStaticaCompleta" TipoRisposta element; it is false until then.
		/// </summary>
		private bool mIsRispostaStaticaCompleta;

		/// <summary>
		/// This field and the three action dictionaries below stay null until their first element
		/// arrives, so their public properties can return null.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary associazioni;
		private System.Collections.Specialized.HybridDictionary azioniDefault;
		private System.Collections.Specialized.HybridDictionary azioniSpeciali;
		private System.Collections.Specialized.HybridDictionary mAzioniDinamiche;

		public string NomeStatico
		{
			get{return this.mNomeStatico;}
		}
		public string Versione
		{
			get{return this.mVersione;}
		}
		internal TipoRisposta TipoRisposta
		{
			get{return this.mTipoRisposta;}
		}
		public bool IsRispostaStaticaCompleta
		{
			get{return this.mIsRispostaStaticaCompleta;}
		}
		/// <summary>
		/// doc2 must be a ComDocumento or the method throws. The base merge runs first, then the
		/// flags are ORed: NonImpostato merged with GuiStatica gives GuiStatica. doc2's
		/// NomeStatico, Versione and IsRispostaStaticaCompleta are not copied, so this object keeps
		/// its own values.
		/// </summary>
		public override void Merge(Oggetto risposta2, bool sovrascriviProprieta,
			bool aggiungiOggettiInterni)
		{
			ComDocumento doc2 = risposta2 as ComDocumento;
			if(doc2==null)
			{
				throw new ErroreInternoFramework(string.Format("Parametro di input errato: {0}"
					,risposta2.GetType().ToString()));
			}
			base.Merge(risposta2, sovrascriviProprieta, aggiungiOggettiInterni);
			this.mTipoRisposta |= doc2.TipoRisposta;
			Oggetto.MergeCollection(doc2.associazioni,ref this.associazioni, sovrascriviProprieta);
			Oggetto.MergeCollection(doc2.azioniDefault, ref this.azioniDefault, sovrascriviProprieta);
			Oggetto.MergeCollection(doc2.azioniSpeciali, ref this.azioniSpeciali, sovrascriviProprieta);
			Oggetto.MergeCollection(doc2.mAzioniDinamiche, ref this.mAzioniDinamiche, sovrascriviProprieta);
		}

		/// <summary>
		/// Both constructors set the same defaults: empty name and version, no flags, not complete,
		/// and no dictionaries.
		/// </summary>
		public ComDocumento()
		{
			this.mNomeStatico = string.Empty;
			this.mVersione = string.Empty;
			this.mTipoRisposta = TipoRisposta.NonImpostato;
			this.mIsRispostaStaticaCompleta = false;

			this.associazioni = null;
			this.azioniDefault = null;
			this.azioniSpeciali = null;
			this.mAzioniDinamiche = null;
		}


		public ComDocumento(string path):base(path)
		{
			this.mNomeStatico = string.Empty;
			this.mVersione = string.Empty;
			this.mTipoRisposta = TipoRisposta.NonImpostato;
			this.mIsRispostaStaticaCompleta = false;

			this.associazioni = null;
			this.azioniDefault = null;
			this.azioniSpeciali = null;
			this.mAzioniDinamiche = null;
		}

		public IDictionary Associazioni
		{
			get{return this.associazioni;}
		}
		public IDictionary AzioniDefault
		{
			get{return azioniDefault;}
		}
		public IDictionary AzioniSpeciali
		{
			get{return azioniSpeciali;}
		}
		public IDictionary AzioniDinamiche
		{
			get{return this.mAzioniDinamiche;}
		}

		/// <summary>
		/// The two marker ids go to ImpostaNuovoDistrutto and return NonImpostato at once. Other
		/// elements are stored by tipoElemento: actions report GuiDinamica, associations report
		/// GuiStatica, and properties report whatever CalcolaTipoRisposta gives. An unlisted
		/// tipoElemento throws.
		/// </summary>
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			TipoRisposta tipoRisposta = TipoRisposta.NonImpostato;
			if(datiElemento.idElemento.GetType()==typeof(string))
			{
				if((string)datiElemento.idElemento == "propdistruttocomfacgui"
					|| (string)datiElemento.idElemento == "propnuovocomfacgui")
				{
					this.ImpostaNuovoDistrutto((string)datiElemento.idElemento,
						(bool)datiElemento.valoreElemento);
					return tipoRisposta;
				}
			}
			switch(datiElemento.tipoElemento)
			{
				case ComponenteOggetto.AzioneDinamica:
					if(this.mAzioniDinamiche==null)
					{
						this.mAzioniDinamiche = new System.Collections.Specialized.HybridDictionary();
					}
					this.mAzioniDinamiche[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = TipoRisposta.GuiDinamica;
					break;
				case ComponenteOggetto.AzioneDefault:
					if(this.azioniDefault==null)
					{
						this.azioniDefault = new System.Collections.Specialized.HybridDictionary();
					}
					this.azioniDefault[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = TipoRisposta.GuiDinamica;
					break;
				case ComponenteOggetto.AzioneSpeciale:
					if(this.azioniSpeciali==null)
					{
						this.azioniSpeciali = new System.Collections.Specialized.HybridDictionary();
					}
					this.azioniSpeciali[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = TipoRisposta.GuiDinamica;
					break;
				case ComponenteOggetto.Associazione:
					if(this.associazioni==null)
					{
						this.associazioni = new System.Collections.Specialized.HybridDictionary();
					}
					this.associazioni[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = TipoRisposta.GuiStatica;
					break;				
				case ComponenteOggetto.Proprieta:
					this.proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
					// The value is already stored when the id is cast. A key that is not a
					// ProprietaFinestraDettaglioEntita fails the cast but leaves its value in
					// proprieta.
					tipoRisposta = ComDocumento.CalcolaTipoRisposta((ProprietaFinestraDettaglioEntita)datiElemento.idElemento);
					break;
				case ComponenteOggetto.TipoRisposta:
					// Here the id must be a string naming the field to set. Dots in the name and
					// version become hyphens, so "a.b" is stored as "a-b". The method returns
					// NonImpostato for these elements.
					switch((string)datiElemento.idElemento)
					{
						case "NomeStatico": this.mNomeStatico = 
												((string)datiElemento.valoreElemento).Replace(".","-");
							break;
						case "VersioneComDocumento": this.mVersione = 
												 ((string)datiElemento.valoreElemento).Replace(".","-");
							break;
						case "IsRispostaStaticaCompleta": this.mIsRispostaStaticaCompleta = 
															  (bool)datiElemento.valoreElemento;
							break;
						default: throw new frwsys.ErroreInternoFramework(
									 string.Format("Caso '{0}' non previsto", 
									 datiElemento.idElemento.ToString()));
					}
					break;
				default:
					throw new frwsys.ErroreInternoFramework(
						 string.Format("Caso '{0}' non previsto", 
						 datiElemento.tipoElemento.ToString()));
			}
			return tipoRisposta;
		}
		/// <summary>
		/// Adds flags to the accumulated set and cannot remove any that are already set.
		/// </summary>
		internal void ImpostaTipoRisposta(TipoRisposta tipoRisposta)
		{
			this.mTipoRisposta |= tipoRisposta;
		}
		
		/// <summary>
		/// Maps a detail-window property to the part of the GUI it affects. The listed values are
		/// either dynamic or static; any other value throws.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(ProprietaFinestraDettaglioEntita proprieta)
		{
			switch(proprieta)
			{
				case ProprietaFinestraDettaglioEntita.TITOLO:
				case ProprietaFinestraDettaglioEntita.ABILITATO:
				case ProprietaFinestraDettaglioEntita.VISIBILE:
				case ProprietaFinestraDettaglioEntita.ATTIVA:
				case ProprietaFinestraDettaglioEntita.DISPOSIZIONEFINESTRA:
				case ProprietaFinestraDettaglioEntita.PADRE:
				case ProprietaFinestraDettaglioEntita.IDSESSIONE:
				case ProprietaFinestraDettaglioEntita.STILE:
				case ProprietaFinestraDettaglioEntita.ABILITATASTIERATOUCH:
				case ProprietaFinestraDettaglioEntita.PATHCAMPOFOCUS: 
				case ProprietaFinestraDettaglioEntita.ABILITAESPORTAZIONEEXCEL:
				case ProprietaFinestraDettaglioEntita.SUONOAPERTURA:
					return TipoRisposta.GuiDinamica;
				case ProprietaFinestraDettaglioEntita.NOME:
				case ProprietaFinestraDettaglioEntita.VALIDAZIONE:
				case ProprietaFinestraDettaglioEntita.RIDIMENSIONAMENTORAGGRUPPAMENTI:
				case ProprietaFinestraDettaglioEntita.ISDETAIL:
				case ProprietaFinestraDettaglioEntita.PATHBOTTONEINVIO:
				case ProprietaFinestraDettaglioEntita.PATHBOTTONEESC:
					return TipoRisposta.GuiStatica;
				default:
					throw new frwsys.ErroreInternoFramework(string.Format("Caso '{0}' non previsto",proprieta.ToString()));
			}
		}
	}
}
