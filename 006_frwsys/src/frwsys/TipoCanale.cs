/*
 * Channel kinds with explicit values: Tcp 0, Http 1, GTcp 2.
 */
namespace frwsys
{
	public enum TipoCanale 
	{
		Tcp=0,
		Http=1,
		GTcp=2
	}
}
