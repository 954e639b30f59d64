/*
 * Stores the properties of a message window. AggiungiElemento accepts keys of type
 * ProprietaFinestraMessaggio, written into proprieta, and the two marker strings, passed to
 * ImpostaNuovoDistrutto. Every other key throws. The method returns NonImpostato in every case
 * that does not throw. Both constructors set oggettiInterni to null.
 */
namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComFinestraMessaggio.
	/// </summary>
	[System.SerializableAttribute]
	public class ComFinestraMessaggio : Oggetto
	{
		public ComFinestraMessaggio()
		{
			this.oggettiInterni = null;
		}
		public ComFinestraMessaggio(string path):base(path)
		{
			this.oggettiInterni = null;
		}

		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			// The exact runtime type of the key is compared, so a null id throws before any branch
			// is chosen.
			if(datiElemento.idElemento.GetType() == typeof(ProprietaFinestraMessaggio))
			{
				this.proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;
			}
			else if(datiElemento.idElemento.GetType()==typeof(string))
			{
				if((string)datiElemento.idElemento == "propdistruttocomfacgui"
					|| (string)datiElemento.idElemento == "propnuovocomfacgui")
				{
					this.ImpostaNuovoDistrutto((string)datiElemento.idElemento,
						(bool)datiElemento.valoreElemento);
				}
				else
				{
					throw new System.Exception("Errore interno");
				}
			}
			else
			{
				throw new System.Exception("Errore interno");
			}
			return TipoRisposta.NonImpostato;
		}
	}
}
