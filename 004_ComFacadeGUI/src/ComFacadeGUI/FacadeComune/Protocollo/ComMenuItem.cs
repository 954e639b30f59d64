/*
 * Stores the properties of a menu item. AggiungiElemento writes values under ProprietaMenuItem
 * keys and sends the two marker strings to ImpostaNuovoDistrutto. Any other key throws. The method
 * returns NonImpostato in every case that does not throw, so changes here never mark a part of the
 * GUI. No constructor clears oggettiInterni.
 */
using System;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComMenuItem.
	/// </summary>
	[System.SerializableAttribute]
	public class ComMenuItem : Oggetto
	{
		public ComMenuItem()
		{
		}
		public ComMenuItem(string path):base(path)
		{
		}

		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			if(datiElemento.idElemento.GetType() == typeof(ProprietaMenuItem))
			{
				// Whether the key is new or already present, the key ends up holding the latest
				// value: an existing key is overwritten, a new key is added.
				if(this.proprieta.Contains(datiElemento.idElemento))
				{
					this.proprieta[datiElemento.idElemento] = datiElemento.valoreElemento;					
				}
				else
				{
					this.proprieta.Add(datiElemento.idElemento, datiElemento.valoreElemento);
				}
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
