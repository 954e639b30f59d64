/*
 * Groups the enumerations shared by the printer managers as nested types of one class, so callers
 * write names such as Enumerazioni.TipoTaglio. No member sets an explicit value, so each takes its
 * declaration position, starting from 0.
 */
namespace garbeTo
{
  public class Enumerazioni
  {
    public enum TipoStampa
    {
      /// <summary>
      /// As the first member, this is 0, the default of any unassigned TipoStampa.
      /// </summary>
      Nessuno,
      Stampante,
      Display,
      StampanteDisplay,
    }

    public enum FormatoStringaEpson
    {
      Normale,
      Evidenziata,
      Doppia,
      DoppiaEvidenziata,
    }

    public enum FormatoStringaCustom
    {
      Normale,
      Grassetto,
      Compresso,
      DoppiaAltezza,
      DoppiaLarghezza,
      Corsivo,
    }

    public enum Interfaccia
    {
      Seriale,
      Parallela,
      Usb,
    }

    public enum TipoTaglio
    {
      Totale,
      Parziale,
    }

    public enum StampanteFiscaleEpson
    {
      Altro,
      FP260,
      FP90,
    }

    /// <summary>
    /// Reordering members changes their numeric values, which matters wherever they are stored or
    /// cast to int.
    /// </summary>
    public enum Modificatori
    {
      ScontoValoreRiga,
      ScontoPercentualeRiga,
      ScontoValoreSubtotale,
      ScontoPercentualeSubtotale,
      MaggiorazioneValoreRiga,
      MaggiorazionePercentualeRiga,
      MaggiorazioneValoreSubtotale,
      MaggiorazionePercentualeSubtotale,
    }

    public enum StatoScontrino
    {
      ScontrinoFiscaleInCorso,
      ScontrinoNonFiscaleInCorso,
      ScontriniNonInCorso,
      FattureFiscaliInCorso,
    }

    public enum TipoPagamento
    {
      Contanti,
      Assegno,
      BuonoPasto,
      CartaDiCredito,
      Bancomat,
      Sospeso,
    }

    public enum StatoStampante
    {
      OnLine,
      Errore,
      OffLine,
      CoperchioAperto,
      CartaEsaurita,
      CartaInEsaurimento,
      GiornaleEsaurito,
      GiornaleInEsaurimento,
      GiornaleErrore,
      InizioStampa,
    }

    public enum RegCassaSweda
    {
      DSProgress,
      Generico,
    }

    /// <summary>
    /// Declaring int repeats the default underlying type, so EAN8 is 0, EAN13 is 1 and CODE39 is 2.
    /// </summary>
    public enum EnumCodiciABarre : int
    {
      EAN8,
      EAN13,
      CODE39,
    }
  }
}
