/*
 * Boolean operators, with implicit values OR=0, AND=1, XOR=2.
 */
namespace frwsys
{
    public enum OperatoriBooleani
    {
        OR,
        AND,
        XOR
    }
}
