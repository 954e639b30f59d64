namespace garbeTo
{
    /// <summary>
    /// Caratteri di controllo dei protocolli seriali
    /// </summary>
    public enum ASCII : byte
    {
        ACK = 0x06
    }
}
