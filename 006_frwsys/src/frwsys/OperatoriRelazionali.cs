/*
 * Relational operators numbered 1 to 13; notlike comes last rather than next to like.
 */
namespace frwsys
{
    public enum OperatoriRelazionali
    {
        maggiore = 1,
        maggioreUguale = 2,
        minore = 3,
        minoreUguale = 4,
        uguale = 5,
        diverso = 6,
        like = 7,
        IN = 8,
        NOTIN = 9,
        IS = 10,
        ISNOT = 11,
        BETWEEN = 12,
        notlike = 13
    }
}
