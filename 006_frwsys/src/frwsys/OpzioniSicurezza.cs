using System;

namespace frwsys
{
  // Summary:
  //     Struttura contenente i parametri relativi alla sicurezza del sistema
  public struct OpzioniSicurezza
  {
    /// <summary>
    /// Defaults to false when the struct is default-initialized.
    /// </summary>
    public Boolean isSicurezzaAbilitata;
  }
}
