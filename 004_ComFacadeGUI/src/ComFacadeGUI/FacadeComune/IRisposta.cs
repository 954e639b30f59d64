namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Implementa il contratto di messaggistica che le applicazioni client e server devono rispettare
	/// </summary>
	public interface IRisposta
	{
		/// <summary>
		/// ricava la sinistra di uno spostamento
		/// </summary>
		int LeftDiff
		{
			// The four differences are read-only for consumers; the implementation fixes them.
			get;
		}
		/// <summary>
		/// ricava l' alto di uno spostamento
		/// </summary>
		int TopDiff
		{
			get;
		}
		/// <summary>
		/// ricava la larghezza di uno spostamento
		/// </summary>
		int WidthDiff
		{
			get;
		}

		/// <summary>
		/// ricava l' altezza di uno spostamento
		/// </summary>
		int HeightDiff
		{
			get;
		}     

		/// <summary>
		/// The three ids are the only writable members, so they can be set after the reply is
		/// built.
		/// </summary>
		string IdContesto
		{
			get;
			set;
		}
		string IdIstanzaFigliaNonCompleta
		{
			get;
			set;
		}
		string IdMessaggioOriginario
		{
			get;
			set;
		}
        /// <summary>
        /// Facade che risponde
        /// </summary>
        IFacade Rispondente
        {
            // Both facades are read-only; a reply carries its sender and its receiver.
            get;
        }

        /// <summary>
        /// Facade che riceve la risposta
        /// </summary>
        IFacade Rispondibile
        {
            get;
        }
	}
}
