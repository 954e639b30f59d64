/*
 * Declares TipoMetadati, whose four members each have an EnumNome equal to their identifier,
 * numbered 0 to 3.
 */
namespace frwsys.LivelloMeta
{
    public enum TipoMetadati 
    {
        [EnumNome("MetaFUI")]
        MetaFUI,
        [EnumNome("MetaBOData")]
        MetaBOData,
        [EnumNome("MetaBO")]
        MetaBO,
        [EnumNome("MetaData")]
        MetaData
    }
}
