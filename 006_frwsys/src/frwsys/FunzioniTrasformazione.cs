/*
 * Transformation functions, including date-part extraction, coded 10 to 80 in steps of ten.
 */
namespace frwsys
{
    public enum FunzioniTrasformazione
    {
        valoreAssoluto = 10,
        conversioneTipo = 20,
        substringa = 30,
        parteDataAnno = 40,
        parteDataTrimestre = 50,
        parteDataMese = 60,
        parteDataGiorno = 70,
        parteDataGiornoSettimana = 80,
    }
}
