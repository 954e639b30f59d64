using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// identifica la modalità di evidenziazione delle uscite nel planning dg
	/// </summary>
	[Serializable()]
	public enum EnumUscitaEvidenziata
	{
		/// <summary>
		/// NonAttiva is 0, so an uninitialized value means highlighting is off.
		/// </summary>
		NonAttiva,
		AttivaSenzaColore,
		AttivaConColore
	}
}
