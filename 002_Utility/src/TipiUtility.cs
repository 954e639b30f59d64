using System.Drawing;

namespace Utility
{
	/// <summary>
	/// Stato di un controllo disegnato con il tema (es. un bottone).
	/// </summary>
	public enum StatoControllo
	{
		Normale,
		MouseOver,
		Premuto
	}

	/// <summary>
	/// Stile dei bottoni.
	/// </summary>
	public enum StileBottone
	{
		Normale,
		Light,
		Dark
	}

	/// <summary>
	/// Stile grafico del client.
	/// </summary>
	public enum ClientViewStyle
	{
		Style1,
		Style2,
		Style3,
		Style4
	}

	/// <summary>
	/// Stile dell'interfaccia del client.
	/// </summary>
	public enum EnumStileInterfaccia
	{
		Standard,
		Touch
	}

	/// <summary>
	/// Lettori di codici a barre gestiti.
	/// </summary>
	public enum TipoLettoriBarcode
	{
		Nessuno,
		DatalogicMagellan3200VSi
	}

	/// <summary>
	/// Formato dei file dell'esportazione in Excel.
	/// </summary>
	public enum TipoFileExcel
	{
		Excel2003,
		Excel2007
	}

	/// <summary>
	/// Cosa esporta in Excel una griglia.
	/// </summary>
	public enum OpzioneExcel
	{
		SoloDati,
		DatiEFormati
	}

	/// <summary>
	/// Nodi mostrati dal filtro del navigatore.
	/// </summary>
	public enum TipoFiltroNodiNavigatore
	{
		Tutti,
		Preferiti
	}

	/// <summary>
	/// Lato dello schermo.
	/// </summary>
	public enum Posizione
	{
		Sinistra,
		Destra
	}
}

namespace Utility.Delegate
{
	/// <summary>Avvia la tastiera a video.</summary>
	public delegate void DelegateAvviaTastiera();

	/// <summary>Chiude la tastiera a video.</summary>
	public delegate void DelegateChiudiTastiera();

	/// <summary>Vero se la tastiera a video e' stata creata.</summary>
	public delegate bool DelegateIsTastieraCreata();

	/// <summary>Vero se la tastiera a video e' attiva.</summary>
	public delegate bool DelegateIsTastieraAttiva();

	/// <summary>Mostra la tastiera a video.</summary>
	public delegate void DelegateMostraTastiera();

	/// <summary>Sposta la tastiera a video.</summary>
	public delegate void DelegateSetLocationTastiera(Point posizione);

	/// <summary>Nasconde la tastiera a video.</summary>
	public delegate void DelegateNascondiTastiera();

	/// <summary>Imposta lo stile della tastiera a video.</summary>
	public delegate void DelegateSetStileTastiera(EnumStileInterfaccia stile);
}
