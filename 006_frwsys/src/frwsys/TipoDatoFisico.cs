namespace frwsys
{
    // Summary:
    //      Specifica i possibili tipi fisici
    public enum TipoDatoFisico
    {
        /// <summary>
        /// Values step by ten in hex, 10 through 70; keep any persisted numbers unchanged.
        /// </summary>
        DATETIME = 0x000A,
        VARCHAR = 0x0014,
        SMALLINT = 0x001E,
        DECIMAL = 0x0028,
        INT = 0x0032,
        FLOAT = 0x003C,
        CHAR = 0x0046
    }
}
