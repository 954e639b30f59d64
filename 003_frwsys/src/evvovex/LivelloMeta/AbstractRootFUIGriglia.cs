namespace frwsys.LivelloMeta
{

    /// <summary>
    ///	Questa enumerazione descrive differenti tipi di generazione del codice
	///per gli oggetti/viste griglia delle università.
	///Possono essere addizionale tra loro per descrivere una configurazione complessa
	///di tipo di generazione del codice.
    /// </summary>
    public enum AbstractRootFUIGriglia
    {
        /// <summary>
        /// Generazione di un Controls.GrigliaBase
		///che visualizza tutte le colonne distinte del join delle tabelle di riferimento
		///I campi significativi e le relative banche dati associate vengono sovrascritti anche se differenti.
        /// </summary>
		Griglia
	}
}
