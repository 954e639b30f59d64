namespace Start
{
    /// <summary>
    /// Delegate per chiudere un form
    /// </summary>
    public delegate void DelegateChiudi();
}
