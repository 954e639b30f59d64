/*
 * Scalar functions with codes spaced by ten, from 10 to 90.
 */
namespace frwsys
{
    public enum Funzioni
    {
        somma = 10,
        sottrazione = 20,
        prodotto = 30,
        divisione = 40,
        negativo = 50,
        inverso = 60,
        percentuale = 70,
        substringa = 80,
        concatenazione = 90
    }
}
