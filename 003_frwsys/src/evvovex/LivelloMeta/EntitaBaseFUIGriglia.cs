namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Questa enumerazione descrive le entità base solo per le griglie FUI
    /// </summary>
    public enum EntitaBaseFUIGriglia
    {
        /// <summary>
        /// Generazione di una GrigliaSemplice che serve a tutti quei controlli di storage su tabelle
        /// di catalogo di questo tipo di entità toglie colonne, ma non aggiunge join e non cambia filtri.
        /// </summary>
		GrigliaSemplice,

        /// <summary>
        /// Generazione di una GrigliaDetail che serve per creare delle griglie che sono costituite da
        /// entità di base a 1 sola entità che visualizza solo le righe correlate alla riga master.
        /// Agisce modificando la query dalla query base aggiungendo un filtro e un campo.
        /// </summary>
		GrigliaDetail,

        /// <summary>
        /// Generazione di una GrigliaAssociativa che serve per creare delle griglie che sono costituite da
        /// entità di base a 1 sola entità che visualizza solo le righe associabili alla riga master.
        /// Agisce modificando la query dalla query base aggiungendo un filtro e un campo.
        /// </summary>
		GrigliaAssociativa
	}
}
