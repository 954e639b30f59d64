/*
 * Defines a serializable Oggetto subtype with two constructors: one takes no arguments, the other
 * passes a path to the Oggetto base constructor.
 */
namespace ComFacadeGUI.FacadeComune.Protocollo
{
	/// <summary>
	/// Descrizione di riepilogo per ComIndaginenavigatore.
	/// </summary>
	[System.SerializableAttribute]
	public class ComIndagineNavigatore : Oggetto
	{
		public ComIndagineNavigatore()
		{
		}
		public ComIndagineNavigatore(string path):base(path)
		{
		}
		public override TipoRisposta AggiungiElemento(DatiElemento datiElemento)
		{
			throw new System.Exception("da fare");
		}
	}
}
