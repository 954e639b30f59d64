namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Sono le categorie di riferimento di un facade, il messaggiatore si attiva per categoria.
	/// Ogni evento del facade deve essere categorizzato.
	/// </summary>
	public enum CategoriaFacade
	{
		/// <summary>
		/// Documenti
		/// </summary>
		Documento, 
		/// <summary>
		/// Navigazione 
		/// </summary>
		Navigazione,
		/// <summary>
		/// BarraStrumenti 
		/// </summary>
		BarraStrumenti,
		/// <summary>
		/// BarraMenu 
		/// </summary>
		BarraMenu,
		/// <summary>
		/// FinestraMesaggio 
		/// </summary>
		FinestraMessaggio,
		/// <summary>
		/// MessaggioPopup 
		/// </summary>
		MessaggioPopup
	}
}
