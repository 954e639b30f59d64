namespace Start
{
    /// <summary>
    /// Tipo di login degli utenti
    /// </summary>
    public enum TipoLogin
    {
        /// <summary>
        /// Login con utente password
        /// </summary>
        UtentePassword,

        /// <summary>
        /// Login con dati biometrici
        /// </summary>
        DatiBiometrici,

        /// <summary>
        /// Login con il codice di una tessera di accesso
        /// </summary>
        CodiceTessera,

        /// <summary>
        /// Login con un codice token
        /// </summary>
        Token
    }
}
