/*
 * Kinds of process host, numbered implicitly from IIS as 0.
 */
namespace frwsys
{ 
  public enum TipoHost
  {
    IIS,
    WindowsService,
    Debug,
    Gestore,
    Client
  }
}
