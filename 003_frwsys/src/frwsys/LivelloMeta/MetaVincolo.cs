namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Descrive un vincolo 
    /// </summary>
    public class MetaVincolo
    {
        /// <summary>
        /// Kept as an explicit public parameterless constructor, which XmlSerializer needs to
        /// create the type.
        /// </summary>
        public MetaVincolo() { }
    }
}
