using System;
using frwsys;

namespace ComFacadeGUI.FacadeComune
{
	/// <summary>
	/// Classe contenente i parametri della progress bar
	/// </summary>
	/// <remarks>
	/// </remarks>
    [Serializable]
    public class ValoreBarraProgressione
    {
        /// <summary>
        /// Campo privato con tipo barra di progressione
        /// </summary>
        private TipoBarraProgressione mTipoBarra;

        /// <summary>
        /// Campo privato con valore corrente della progress bar
        /// </summary>
		private int mValore;

		/// <summary>
		/// Campo privato con valore massimo della progress bar
		/// </summary>
        private int mMassimo = 100;

        /// <summary>
        /// Costruttore di default
        /// </summary>
        public ValoreBarraProgressione()
        {
            // Valore starts at 0 and Massimo at 100. Continua marks a bar with no set position.
            this.TipoBarra = TipoBarraProgressione.Continua;
        }

        /// <summary>
        /// Costruttore della classe
        /// </summary>
        /// <param name="valore">Valore nell'intervallo di default 0 - 100</param>
        public ValoreBarraProgressione(int valore)
        {
            // Only the upper bound is checked, against the default Massimo of 100. For example,
            // 100 is accepted and 101 throws ErroreUtente.
            if (valore > 100)
            {
                // Solleva eccezione
                throw new ErroreUtente("Il valore deve essere compreso tra 0 e 100.");
            }
            this.Valore = valore;
            this.TipoBarra = TipoBarraProgressione.Avanzamento;
        }

        /// <summary>
        /// Costruttore della classe
        /// </summary>
        /// <remarks></remarks>
        public ValoreBarraProgressione(int valore, int massimo)
        {
            // valore equal to massimo is allowed. Only massimo < valore throws, and massimo
            // replaces the default 100.
            if (massimo < valore)
            {
                throw new ErroreUtente("Il valore corrente non può superare il valore massimo.");
            }
            this.Valore = valore;
            this.Massimo = massimo;
            this.TipoBarra = TipoBarraProgressione.Avanzamento;
        }

		/// <summary>
		/// Proprietà di accesso al tipo barra di progressione
		/// </summary>
		/// <remarks>
		/// </remarks>
        public TipoBarraProgressione TipoBarra
        {
            get { return this.mTipoBarra; }
            set { this.mTipoBarra = value; }
        }

        /// <summary>
        /// Proprietà di accesso a valore barra di progressione
        /// </summary>
        /// <remarks>
        /// </remarks>
        public int Valore
        {
            get { return this.mValore; }
            // The setters do not check the range, so Valore can later be set above Massimo.
            set { this.mValore = value; }
        }

        /// <summary>
        /// Proprietà di accesso a valore massimo barra di progressione
        /// </summary>
        /// <remarks>
        /// </remarks>
        public int Massimo
        {
            get { return this.mMassimo; }
            set { this.mMassimo = value; }
        }
    }
}
