/*
 * Stores the properties of a popup message. AggiungiElemento writes values under
 * ProprietaMessaggioPopup keys and sends the two marker strings to ImpostaNuovoDistrutto. Any
 * other key, including a null one, throws. The method returns NonImpostato in every case that does
 * not throw. Both constructors set oggettiInterni to null.
 */
using System;

namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComMessaggioPopup.
	/// </summary>
	[System.SerializableAttribute]
	public class ComMessaggioPopup : Oggetto
	{
		public ComMessaggioPopup()
		{
			this.oggettiInterni = null;
		}
		public ComMessaggioPopup(string path):base(path)
		{
			this.oggettiInterni = null;
		}
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			if(datiElemento.idElemento.GetType() == typeof(ProprietaMessaggioPopup))
			{
				// Adds the key if it is new and overwrites it otherwise, so a repeated property
				// keeps the last value sent.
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
