/*
 * Holds the properties and default actions of a navigator. AggiungiElemento first handles the two
 * marker ids through ImpostaNuovoDistrutto. It then stores AzioneDefault elements in the azioni
 * dictionary, created on first use, and Proprieta elements in proprieta. Unlisted element kinds
 * throw. Every call that does not throw returns NonImpostato, so no GUI part is ever flagged by
 * this class.
 */
using System.Collections;
using frwsys;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComNavigatore.
	/// </summary>
	[System.SerializableAttribute]
	public class ComNavigatore : Oggetto
	{
		/// <summary>
		/// Default actions keyed by element id. The dictionary is a ListDictionary created on first
		/// use, so Azioni returns null until the first AzioneDefault element arrives.
		/// </summary>
		private System.Collections.Specialized.ListDictionary azioni;
		public ComNavigatore()
		{
			this.azioni = null;
		}
		public ComNavigatore(string path):base(path)
		{
			this.azioni = null;
		}
		public IDictionary Azioni
		{
			get{return azioni;}
		}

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
					if(this.azioni==null)
					{
						this.azioni = new System.Collections.Specialized.ListDictionary();
					}
					// Assigning through the indexer replaces an action with the same id, so the
					// last value sent is kept.
					this.azioni[datiElemento.idElemento] = datiElemento.valoreElemento;
					break;
				case ComponenteOggetto.Associazione:
					throw new System.Exception("Da fare");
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
