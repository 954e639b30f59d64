/*
 * Holds the properties and the actions of a single navigator node. AzioneDefault elements go into
 * mAzioniSpecifiche and Proprieta elements into proprieta. The two marker ids go to
 * ImpostaNuovoDistrutto instead. Any other element kind throws. Unlike the navigator's own
 * dictionary, this one is created in both constructors, so a constructed node returns an empty
 * dictionary instead of null. Every successful call returns NonImpostato.
 */
using System.Collections;
using ComFacadeGUI.FacadeComune.Protocollo.EventiGenerici;
using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComNodoNavigatore.
	/// </summary>
	[System.SerializableAttribute]
	public class ComNodoNavigatore : Oggetto
	{
		private System.Collections.Specialized.ListDictionary mAzioniSpecifiche;

		public ComNodoNavigatore()
		{
			this.mAzioniSpecifiche = new System.Collections.Specialized.ListDictionary();
		}
		public ComNodoNavigatore(string path):base(path)
		{
			this.mAzioniSpecifiche = new System.Collections.Specialized.ListDictionary();
		}

		public IDictionary AzioniSpecifiche
		{
			get{return mAzioniSpecifiche;}
		}

		/// <summary>
		/// The marker check runs before tipoElemento is looked at, so a marker id is never stored
		/// as an action or property. The value of a marker must be a bool.
		/// </summary>
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			if(datiElemento.idElemento.GetType()==typeof(string))
			{
				if((string)datiElemento.idElemento == "propdistruttocomfacgui"
					|| (string)datiElemento.idElemento == "propnuovocomfacgui")
				{
					this.ImpostaNuovoDistrutto((string)datiElemento.idElemento,
						(bool)datiElemento.valoreElemento);
					return TipoRisposta.NonImpostato;
				}
			}
			switch(datiElemento.tipoElemento)
			{
				case ComponenteOggetto.AzioneDefault:
					// Recreates the dictionary if the field is null; both constructors already set
					// it, so this only matters when the field was left unset.
					if(this.mAzioniSpecifiche==null)
					{
						this.mAzioniSpecifiche = new System.Collections.Specialized.ListDictionary();
					}
					this.mAzioniSpecifiche[datiElemento.idElemento] = datiElemento.valoreElemento;
					break;
				case ComponenteOggetto.Proprieta:
					this.proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
					break;
				default:
					throw new frwsys.ErroreInternoFramework("Caso non previsto");			
			}
			return TipoRisposta.NonImpostato;
		}
	}
}
