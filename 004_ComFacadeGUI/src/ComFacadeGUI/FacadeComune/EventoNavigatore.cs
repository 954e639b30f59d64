namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Le famiglie di eventi riguardanti il Navigatore
	/// </summary>
	public enum EventoNavigatore
	{
		/// <summary>
		/// Numbered implicitly from 0 in declaration order.
		/// </summary>
		CLICKNODO,
        DOPPIOCLICKNODO,
        CLICKCONTESTO,
	}
}
