/*
 * Describes one GUI control in the protocol and keeps it up to date. GetIstanzaDefault builds a
 * new control: it works out an id and a path, then fills the inherited proprieta collection with
 * default values keyed by ProprietaCampo. AggiungiElemento applies later incoming elements. It
 * puts actions into two dictionaries that are created on first use, and puts properties into
 * proprieta. It returns a TipoRisposta flag saying whether the change affects the static GUI, the
 * dynamic GUI or the data. The CalcolaTipoRisposta overloads supply that flag for properties.
 * Merge folds another control's actions into this one, then hands the rest to the Oggetto merge.
 */
using System.Collections;
using ComFacadeGUI.FacadeComune.Protocollo.EventiGenerici;
using frwsys;

using TipoGui = frwsys.LivelloMeta.TipoGUI2;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComControllo.
	/// </summary>
	[System.SerializableAttribute]
	public class ComControllo : Oggetto
	{

		/// <summary>
		/// Default actions keyed by element id. The field stays null until the first AzioneDefault
		/// element arrives, and Azioni returns it unchanged, so callers must handle null.
		/// HybridDictionary switches from a list to a hashtable as it grows.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary mAzioni;
		/// <summary>
		/// Dynamic actions keyed by element id. The field stays null until the first AzioneDinamica
		/// element arrives, and AzioniDinamiche can return null.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary mAzioniDinamiche;
		/// <summary>
		/// When nome is null or empty, the id is the type prefix alone: a GRIGLIA gets "DG" and an
		/// ETICHETTA gets "E". Otherwise nome is used unchanged. Two unnamed controls of the same
		/// type in the same scheda therefore get the same id and the same path.
		/// </summary>
		public static ComControllo GetIstanzaDefault(string pathScheda, TipoGui tipoControllo,string nome,
			int ordine, Coordinate posizione, Coordinate dimensione)
		{
			string id;
			if(nome==null || nome=="")
			{
				switch(tipoControllo)
				{
					case TipoGui.CONTROLLOCOMBO:id = "CB"+nome;break;
					case TipoGui.COMBOALBERO:id = "CBA"+nome;break;
					case TipoGui.ALFANUMERICO: id = "ALFA"+nome;break;
					case TipoGui.EDITORHTML:id = "HT"+nome;break;
					case TipoGui.DISPLAYPOS: id = "DP"+nome;break;
					case TipoGui.BROWSER: id = "BW"+nome;break;
					case TipoGui.BOTTONE: id = "B"+nome;break;
					case TipoGui.CONTROLLOASSOCIAZIONE: id = "CA"+nome;break;
					case TipoGui.CONTROLLOFILE: id = "CF"+nome;break;
					case TipoGui.CONTROLLOGALLERIAIMMAGINI: id = "GI"+nome;break;
					case TipoGui.LETTOREBIO: id = "LB"+nome;break;
					case TipoGui.LETTOREPOS: id = "LPOS"+nome;break;
					case TipoGui.CASHMATIC: id = "CM"+nome;break;
					case TipoGui.BARCODESCANNER: id = "SCAN"+nome;break;
					case TipoGui.CONTENITOREIMMAGINE: id = "IMG"+nome;break;
					case TipoGui.BARRAPROGRESSIONE: id = "BP"+nome;break;
					case TipoGui.MEXALDESK: id = "MD"+nome;break;
	 				case TipoGui.TASTIERATOUCH: id = "TT"+nome;break;
					case TipoGui.TASTIERAPOS: id = "TP"+nome;break;
					case TipoGui.CONTROLLOPLANIMETRICO: id = "CP"+nome;break;
					case TipoGui.CONTROLLOQUESTIONARIO: id = "Q" + nome; break;
					case TipoGui.PLANNING: id = "PL"+nome;break;
					case TipoGui.PLANNINGADV: id = "PLA"+nome;break;
					case TipoGui.PLANNINGDG: id = "PDG"+nome;break;
					case TipoGui.PLANNINGTIMELINE: id = "PLT"+nome;break;
					case TipoGui.CONTROLLOMESSAGEBOX: id = "PMB"+nome;break;
					case TipoGui.CONTROLLOCHECK: id = "CK"+nome;break;
					case TipoGui.CONTROLLORADIO: id = "CR"+nome;break;
					case TipoGui.DATA: id = "D"+nome;break;			
					case TipoGui.DESIGNER : id = "DES"+nome;break;			
					case TipoGui.ELEMENTOGRAFICO: id = "EG"+nome;break;
					case TipoGui.ETICHETTA: id = "E"+nome;break;
					case TipoGui.ETICHETTALINK : id = "LNK"+nome;break;
					case TipoGui.GRIGLIA: id = "DG"+nome;break;
					case TipoGui.GRIGLIAASSOCIATIVA: id = "DGA"+nome;break;
					case TipoGui.LISTA : id = "L"+nome;break;		
					case TipoGui.LISTAALBERO : id = "TREE"+nome;break;
					case TipoGui.LISTAALBEROTAB: id = "LAT"+nome;break;		
					case TipoGui.NUMERICODECIMALE : id = "ND"+nome;break;		
					case TipoGui.INPUTPOS : id = "IP"+nome;break;		
					case TipoGui.NUMERICOPIENO: id = "NP"+nome;break;			
					case TipoGui.NUMERICOUDM : id = "NUDM"+nome;break;		
					case TipoGui.NUMERICOINTERO : id = "NI"+nome;break;		
					case TipoGui.CONTROLLOCOLORE : id = "CC"+nome;break;
					case TipoGui.CONTROLLOPATH : id = "PH"+nome;break;		
					case TipoGui.COMPONENTERFID:		id = "RFID"+nome;break;
					case TipoGui.CONTROLLOWEBCAM:		id = "CW"+nome;break;
	
					// Reached only for an unnamed control whose type has no prefix above; a named
					// control of any type skips the switch. A new TipoGUI2 value needs a case here
					// before unnamed instances of it can be created.
					default: throw new frwsys.ErroreInterno("Tipo Gui non gestito");
				}
			}
			else
			{
				id = nome;
			}
			string path;
			// An empty pathScheda gives an empty path. Otherwise the path is pathScheda, then a
			// fixed separator string, then id, so ids must differ within a scheda for the paths to
			// differ.
			if(pathScheda==string.Empty)
			{
				path = string.Empty;
			}
			else
			{
				path = string.Format("{0}{1}{2}",pathScheda,"$%&sns!-",id);
			}
			ComControllo risposta = new ComControllo(path);	
			// NOME and TITOLO both start as id, so an unnamed combo shows "CB" as its title. These
			// defaults are written directly and are not passed through AggiungiElemento, so no
			// TipoRisposta is computed for them.
			risposta.proprieta.Add(ProprietaCampo.NOME, id);
			risposta.proprieta.Add(ProprietaCampo.ISPASSWORD, false);
			risposta.proprieta.Add(ProprietaCampo.ISSELEZIONEMULTIPLA, false);
			risposta.proprieta.Add(ProprietaCampo.MASCHERAINPUT,string.Empty);
			risposta.proprieta.Add(ProprietaCampo.MULTILINEA, false);
			risposta.proprieta.Add(ProprietaCampo.NOTIFICASELEZIONE, TipoNotificaSelezione.ACCODABILE);
			risposta.proprieta.Add(ProprietaCampo.ORDINE, ordine);
			risposta.proprieta.Add(ProprietaCampo.POSIZIONE,posizione);
			risposta.proprieta.Add(ProprietaCampo.DIMENSIONE,dimensione);
			// Only combos start read-only; every other control type starts editable.
			if(tipoControllo == TipoGui.CONTROLLOCOMBO)
			{
				risposta.proprieta.Add(ProprietaCampo.SOLALETTURA, true);
			}
			else
			{
				risposta.proprieta.Add(ProprietaCampo.SOLALETTURA, false);
			}
			risposta.proprieta.Add(ProprietaCampo.TIPOGUI,tipoControllo);		
			risposta.proprieta.Add(ProprietaCampo.TITOLO, id);
			// The type of the VALIDAZIONE value depends on the control. Grids get a
			// TipoValidazioneGriglia (Riga or Associativa); every other control gets
			// TipoValidazioneCampo.ACCODABILE. Code that reads this property has to allow for both
			// types.
			if(tipoControllo == TipoGui.GRIGLIA)
			{
				risposta.proprieta.Add(ProprietaCampo.VALIDAZIONE, TipoValidazioneGriglia.Riga);
			}
			else if(tipoControllo == TipoGui.GRIGLIAASSOCIATIVA)
			{
				risposta.proprieta.Add(ProprietaCampo.VALIDAZIONE, TipoValidazioneGriglia.Associativa);
			}
			else
			{
				risposta.proprieta.Add(ProprietaCampo.VALIDAZIONE, TipoValidazioneCampo.ACCODABILE);
			}

			// STILE is set for only these four types. For any other type the key is absent, so
			// readers must allow for a missing STILE entry.
			if(tipoControllo == TipoGui.ETICHETTA)
			{
				risposta.proprieta.Add(ProprietaCampo.STILE,StileEtichetta.TestoDxMedio);
			}
			else if(tipoControllo == TipoGui.ELEMENTOGRAFICO)
			{
				risposta.proprieta.Add(ProprietaCampo.STILE,StileElementoGrafico.SeparatoreCampiOrizzontale);
			}
			else if(tipoControllo == TipoGui.CONTROLLOCHECK)
			{
				risposta.proprieta.Add(ProprietaCampo.STILE,StileCheck.Default);
			}
			else if(tipoControllo == TipoGui.CONTROLLORADIO)
			{
				risposta.proprieta.Add(ProprietaCampo.STILE,StileRadio.Default);
			}
			return risposta;
		}
		/// <summary>
		/// Both constructors leave the action dictionaries null; AggiungiElemento creates them when
		/// the first action arrives.
		/// </summary>
		public ComControllo()
		{
			mAzioni = null;
			mAzioniDinamiche = null;
		}
		public ComControllo(string path):base(path)
		{
			mAzioni = null;
			mAzioniDinamiche = null;
		}
		public IDictionary Azioni
		{
			get{return mAzioni;}
		}
		public IDictionary AzioniDinamiche
		{
			get{return mAzioniDinamiche;}
		}
		/// <summary>
		/// A string id equal to one of the two marker ids sends its value to ImpostaNuovoDistrutto
		/// and returns NonImpostato at once, leaving actions and properties untouched. The value
		/// must be a bool or the cast fails. Any other element is routed by tipoElemento, and an
		/// unlisted tipoElemento throws.
		/// </summary>
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			TipoRisposta tipoRisposta = TipoRisposta.NonImpostato;
			// idElemento must not be null, because GetType is called on it before anything else.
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
					// Assigning through the indexer replaces an existing entry with the same id
					// instead of throwing, so a repeated action keeps the last value sent.
					this.mAzioniDinamiche[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = TipoRisposta.GuiDinamica;
					break;
				case ComponenteOggetto.AzioneDefault:
					if(this.mAzioni==null)
					{
						this.mAzioni = new System.Collections.Specialized.HybridDictionary();
					}
					this.mAzioni[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = TipoRisposta.GuiDinamica;
					break;
				case ComponenteOggetto.Proprieta:
					// The value is stored before its category is computed. A key that is not a
					// ProprietaCampo, ProprietaGriglia or ProprietaColonna therefore still leaves
					// its value in proprieta when CalcolaTipoRisposta throws.
					this.proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
					tipoRisposta = ComControllo.CalcolaTipoRisposta(datiElemento.idElemento);
					break;
				default:
					throw new frwsys.ErroreInternoFramework("Caso non previsto");			
			}
			return tipoRisposta;
		}

		/// <summary>
		/// Picks the typed overload from the key's runtime type. An enum of any other type throws.
		/// A null key fails all three checks and then fails again when ToString is called on it for
		/// the message.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(object proprieta)
		{
			if(proprieta is ProprietaCampo)
			{
				return CalcolaTipoRisposta((ProprietaCampo)proprieta);
			}
			else if(proprieta is ProprietaGriglia)
			{
				return CalcolaTipoRisposta((ProprietaGriglia)proprieta);
			}
			else if(proprieta is ProprietaColonna)
			{
				return CalcolaTipoRisposta((ProprietaColonna)proprieta);
			}
			throw new frwsys.ErroreInternoFramework(string.Format("Caso '{0}' non previsto",proprieta.ToString()));

		}
		/// <summary>
		/// ANCORAGGIO and STILE return both flags combined (GuiStatica | GuiDinamica), so a change
		/// to them affects both parts of the GUI. Only the listed values are mapped; a new
		/// ProprietaCampo value throws until it is added here.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(ProprietaCampo proprieta)
		{
			switch(proprieta)
			{
				case ProprietaCampo.ANCORAGGIO:
				case ProprietaCampo.STILE:
					return TipoRisposta.GuiStatica | TipoRisposta.GuiDinamica;
				case ProprietaCampo.ABILITATO:
				case ProprietaCampo.VISIBILE:
				case ProprietaCampo.TITOLO:
				case ProprietaCampo.ESTENSIONE:
				case ProprietaCampo.SOLALETTURA:
				case ProprietaCampo.SELEZIONE:
					return TipoRisposta.GuiDinamica;
				case ProprietaCampo.NOME:
				case ProprietaCampo.TIPOGUI:
				case ProprietaCampo.TIPOVALORE:
				case ProprietaCampo.DIMENSIONE:
				case ProprietaCampo.ORDINE:
				case ProprietaCampo.POSIZIONE:
				case ProprietaCampo.CHIAVE:
				case ProprietaCampo.GETFOCUS:
				case ProprietaCampo.LOSTFOCUS:
				case ProprietaCampo.VALIDAZIONE:
				case ProprietaCampo.IMMAGINEASSOCIATA:
				case ProprietaCampo.TIPODRAGDROP:
				case ProprietaCampo.MASCHERAINPUT:
				case ProprietaCampo.MULTILINEA:
				case ProprietaCampo.ISPASSWORD:
				case ProprietaCampo.ISSELEZIONEMULTIPLA:
				case ProprietaCampo.NOTIFICASELEZIONE:
					return TipoRisposta.GuiStatica;
				case ProprietaCampo.VALORE:
				case ProprietaCampo.STATO:
					return TipoRisposta.Dati;
				default:
					throw new frwsys.ErroreInternoFramework(string.Format("Caso '{0}' non previsto",proprieta.ToString()));
			}
		}
		/// <summary>
		/// Flags that switch grid behaviour on or off, focus events and the anchored column are
		/// static. Sorting, filtering, the selected column, the chart and the paging counters are
		/// dynamic. Any other value throws.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(ProprietaGriglia proprieta)
		{
			switch(proprieta)
			{
				case ProprietaGriglia.ISORDINAMENTOCLIENTABILITATO:
				case ProprietaGriglia.GETFOCUSRIGA:
				case ProprietaGriglia.LOSTFOCUSRIGA:
				case ProprietaGriglia.NOMECOLONNAANCORATA:
				case ProprietaGriglia.TIPONOTIFICASELCOL:
				case ProprietaGriglia.ISINSERIMENTOABILITATO:
				case ProprietaGriglia.ISCANCELLAZIONEABILITATA:
				case ProprietaGriglia.ISAPERTURADETTAGLIOABILITATA:
					return TipoRisposta.GuiStatica;
				case ProprietaGriglia.ORDINAMENTO:
				case ProprietaGriglia.FILTRO:
				case ProprietaGriglia.COLONNASELEZIONATA:
				case ProprietaGriglia.GRAFICO:
				case ProprietaGriglia.RIGENERACOLONNE:
				case ProprietaGriglia.PAGINAATTUALE:
				case ProprietaGriglia.PAGINETOTALI:
				case ProprietaGriglia.RIGHETOTALI:
					return TipoRisposta.GuiDinamica;
				default:
					throw new frwsys.ErroreInternoFramework(string.Format("Caso '{0}' non previsto",proprieta.ToString()));
			}
		}
		/// <summary>
		/// Disabled cells and style are dynamic. The bound column name, the quick-filter switch and
		/// ISPOLIMORFICA are all static. Any other value throws.
		/// </summary>
		public static TipoRisposta CalcolaTipoRisposta(ProprietaColonna proprieta)
		{
			switch(proprieta)
			{
				case ProprietaColonna.CELLEDISABILITATE:
				case ProprietaColonna.STILE:
					return TipoRisposta.GuiDinamica;
				case ProprietaColonna.NOMECOLONNABIND:
				case ProprietaColonna.DISABILITAFILTRORAPIDO:
					return TipoRisposta.GuiStatica;
				case ProprietaColonna.ISPOLIMORFICA:
					return TipoRisposta.GuiStatica;
				default:
					throw new frwsys.ErroreInternoFramework(string.Format("Caso '{0}' non previsto",proprieta.ToString()));
			}

		}
		/// <summary>
		/// risposta2 must be a ComControllo; any other type throws with its type name in the
		/// message. The action dictionaries go by ref, so MergeCollection can assign this object's
		/// fields, for example while they are still null. The base merge, which receives both
		/// flags, runs after the actions.
		/// </summary>
		public override void Merge(Oggetto risposta2, bool sovrascriviProprieta,
			bool aggiungiOggettiInterni)
		{
			ComControllo ris2 = risposta2 as ComControllo;
			if(ris2==null)
			{
				throw new ErroreInternoFramework(string.Format("Parametro di input errato: {0}"
					,risposta2.GetType().ToString()));
			}
			Oggetto.MergeCollection(ris2.mAzioni,ref this.mAzioni, sovrascriviProprieta);
			Oggetto.MergeCollection(ris2.mAzioniDinamiche,ref this.mAzioniDinamiche, sovrascriviProprieta);
			base.Merge(risposta2, sovrascriviProprieta, aggiungiOggettiInterni);
		}	}
}
