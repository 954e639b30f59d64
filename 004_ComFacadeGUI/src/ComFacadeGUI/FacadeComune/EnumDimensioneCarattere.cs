using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Esprime la dimensione dei caratteri dei controlli di tipo campo griglia e scheda.
	/// </summary>
	[Serializable()]
	public enum EnumDimensioneCarattere
	{
		/// <summary>
		/// Dimensione normale.
		/// </summary>
		Normale = 0,
		/// <summary>
		/// Dimensione piccola.
		/// </summary>
		Piccolo,
		/// <summary>
		/// Dimensione grande.
		/// </summary>
		Grande
	}
}
