namespace frwsys
{
    // Summary:
    //      Specifica le possibili tipologia di attributo di una entita'
    public enum TipologiaAttributo
    {
        /// <summary>
        /// Values are implicit from zero; adding members in the middle shifts the later ones.
        /// </summary>
        nativo,
        entita,
        lista
    }
}
