using System;
using frwsys;

namespace ComFacadeGUI.FacadeComune
{
    /// <summary>
    /// Classe dei valori di ritorno del controllo Barcodescanner
    /// </summary>
    /// <remarks></remarks>
    [Serializable]
    public class ValoreBarcodeScanner
    {
        /// <summary>
        /// Codice scansionato
        /// </summary>
        /// <value>Contiene la stringa corrispondete al codice a barre scansionato</value>
        /// <returns>Codice a barre scansionato</returns>
        public string Codice { get; set; }

        /// <summary>
        /// Blocco scanner
        /// </summary>
        /// <value>
        /// True blocco dello scanner. False sblocco dello scanner.
        /// </value>
        /// <returns>Da blocco scanner</returns>
        public bool BloccoScanner { get; set; }

        /// <summary>
        /// Abilito suono  
        /// </summary>
        /// <value>
        /// True il suono viene attivato 
        /// False il suono viene disattivato
        /// </value>
        /// <returns>Da abilitazione suono</returns>
        public bool AttivaSuono { get; set; }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <remarks></remarks>
        public ValoreBarcodeScanner(string codice, bool blocco, bool suono)
        {
            // Setto le proprietà della classe
            Codice = codice;
            // The one-argument constructor passes false for both flags, so a bare code leaves the
            // scanner unblocked and the sound off. Codice is stored as given, and null is
            // accepted.
            BloccoScanner = blocco;
            AttivaSuono = suono;
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <remarks></remarks>
        public ValoreBarcodeScanner(string codice) : this(codice, false, false)
        {
        }
    }
}
