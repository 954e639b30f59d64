using System;


namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Struttura di dati per il salvataggio delle impronte digitali
	/// </summary>
	/// <remarks>
	/// </remarks>
    [Serializable()]
    public class ValoreBio
    {
        /// <summary>
        /// Campo privato con il vettore di bytes dell'impronta digitale
        /// </summary>
		private byte[] mDati;

        /// <summary>
        /// Campo privato per la gestione del nullo
        /// </summary>
        private bool mIsNullo;

        /// <summary>
        /// Campo privato per il tipo di operazione bio
        /// </summary>
        private TipoOperazioneBio mtipoOperazione;

        /// <summary>
        /// Costruttore parametrizzato
        /// </summary>
        /// <param name="dati"></param>
        /// <param name="to"></param>
        public ValoreBio(byte[] dati, TipoOperazioneBio to)
        {
            // The array is stored by reference, so later changes by the caller show through Dati.
            // IsNullo is false even when dati is null.
            this.mDati = dati;
            this.mIsNullo = false;
            this.mtipoOperazione = to;
        }

        /// <summary>
        /// Costruttore di default (valore nullo)
        /// </summary>
        /// <remarks>
        /// </remarks>
        public ValoreBio()
        {
            // This is the null value. TipoOperazione keeps the enum's default value, and Dati is
            // null.
            this.mIsNullo = true;
            this.mDati = null;
        }

        /// <summary>
        /// Proprietà di restituzione delle impronte digitali
        /// </summary>
        /// <remarks>
        /// </remarks>
        public byte[] Dati
        {
            // The stored array itself is returned, not a copy.
            get { return this.mDati; }
        }

        /// <summary>
        /// Proprietà di gestione del nullo
        /// </summary>
        /// <remarks>
        /// </remarks>
        public bool IsNullo
        {
            get { return this.mIsNullo; }
        }

        /// <summary>
        /// Proprietà di accesso a operazione bio
        /// </summary>
        /// <remarks>
        /// </remarks>
        public TipoOperazioneBio TipoOperazione
        {
            get { return this.mtipoOperazione; }
        }
    }
}
