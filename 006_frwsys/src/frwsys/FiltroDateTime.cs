/*
 * Date and time parts, each a distinct bit, so values can be OR-combined.
 */
namespace frwsys
{
    public enum FiltroDateTime
    {
        anno = 0x0001,
        mese = 0x0002,
        giorno = 0x0004,
        ora = 0x0008,
        minuto = 0x0010
    }
}
