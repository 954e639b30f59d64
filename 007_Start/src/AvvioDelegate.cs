namespace Start
{
    /// <summary>
    /// Delegate per avvio di una funzione
    /// </summary>
    public delegate bool AvvioDelegate();
}
