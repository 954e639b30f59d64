using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Richiesta di stampa che il server manda al client (PrinterManager.Stampa).
	/// </summary>
	[Serializable]
	public partial class ValoreStampa
	{
	}
}
