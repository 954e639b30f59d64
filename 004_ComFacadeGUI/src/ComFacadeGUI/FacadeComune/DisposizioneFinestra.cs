using System;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Tipo di disposizione, devono coincidere con quelli dell' enumerazione di Janus.Windows.UI.Dock.UIDockingManager
	/// </summary>
	[Serializable()] 
	public enum DisposizioneFinestra
	{		
		/// <summary>
		/// Values must stay equal to those of the docking manager enumeration named above, so keep
		/// them explicit and never renumber.
		/// </summary>
		Sovrapposta							=	0, //gestito
		SovrappostaModaleClient			=	1,
		AffiancataVerticale				= 2, //gestito
		AffiancataOrrizzontale			= 3, //gestito
		/// <summary>
		/// La finestra si comporta come modale e non può neanche passare il controllo al client
		/// </summary>
		ModaleSessione							= 4,	//gestito
		ModaleClient					= 5,	//gestito
		PrimoPianoFinestra				= 6,
		PrimoPianoClient				= 7,
		TagFinestra						= 8,
		TagClient						= 9,
		PopUpBassoDestra					= 10,
		PopUpAltoDestra					= 11,
		PopUpBassoSinistra				= 12,
		PopUpAltoSinistra					= 13,
		ModaleFinestra				= 14,
	}
}
