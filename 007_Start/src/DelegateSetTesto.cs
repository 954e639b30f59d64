namespace Start
{
    /// <summary>
    /// Delegate per scrivere un testo
    /// </summary>
    public delegate void DelegateSetTesto(string testo);
}
