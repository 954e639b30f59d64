using System;
namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Le famiglie di eventi riguardanti gli elementi di menu
	/// </summary>
	[Serializable()] 
	public enum EventoMenuItem
	{
		/// <summary>
		/// Only member; the trailing comma is allowed in C#.
		/// </summary>
		Click		= 0,
	}
}
