using System;

namespace frwsys
{
  // Summary:
  //     Struttura contenente i parametri relativi al frwfasp
  public struct OpzioniFASP
  {
    public Boolean scaricaEntita;
    public Boolean mostraErrore;
    /// <summary>
    /// Defaults to zero when unset; the unit is not stated here.
    /// </summary>
    public Int32 timeoutSessionNoPagina;
    public String warningCancellazione;
    public String erroreServer;
    public String confermaChiusura;
    /// <summary>
    /// String fields default to null rather than empty when the struct is not initialized.
    /// </summary>
    public String browserSupportati;
    public Boolean controlloBloccoPopUp;
  }
}
