/*
 * Aggregate functions, coded 10 to 50 in steps of ten.
 */
namespace frwsys
{
    public enum FunzioniAggregazione
    {
        somma = 10,
        media = 20,
        conteggio = 30,
        massimo = 40,
        minimo = 50
    }
}
