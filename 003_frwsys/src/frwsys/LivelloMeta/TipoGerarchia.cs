/*
 * Declares TipoGerarchia, whose two members each have an EnumNome equal to their identifier.
 */
using frwsys;

namespace frwsys.LivelloMeta
{
    public enum TipoGerarchia
    {
        [EnumNome("TabellaPerTipo")]
        TabellaPerTipo,

        [EnumNome("TabellaPerGerarchia")]
        TabellaPerGerarchia
    }
}
