/*
 * Delegate type for handlers taking a sender object and EventArgs.
 */
using System;
namespace ComFacadeGUI.FacadeComune
{
	public delegate void DistruzioneBrokerFacade (object mittente, EventArgs argomenti);	
}
