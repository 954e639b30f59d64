namespace frwsys.LivelloMeta
{

    /// <summary>
    /// Questa enumerazione viene usata per descrivere i vari tipi di griglie per poi selezionare le entità sulla quali generare oggetti del tipo di luogo pertinente.
    /// </summary>
    public enum TipoGriglia
    {
        /// <summary>
        /// Griglia semplice che serve a tutti quei controlli di storage su tabelle di catalogo di questo tipo
        /// non toglie colonne e non aggiunge join nè cambia filtri.
        /// </summary>
		Semplice,

        /// <summary>
        /// Griglia che serve per creare delle griglie che sono costituite da entità di base a 1 sola entità
        /// che visualizza solo le righe correlate alla riga master.
        /// Agisce modificando la query dalla query base aggiungendo un filtro e un campo.
        /// </summary>
		Detail,

        /// <summary>
        /// Griglia che serve per creare delle griglie che sono costituite da entità di base a 1 sola entità
        /// che visualizza solo le righe associabili alla riga master.
        /// Agisce modificando la query dalla query base aggiungendo un filtro e un campo.
        /// </summary>
		Associativa

    }
}
