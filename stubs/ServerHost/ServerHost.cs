// Stand-in: host of the application server, which is not part of this client. It reads the settings
// (ParametriConfigurazione.xml, through frwsys.ImpostazioniApplicazione) and publishes BrokerFacade and
// GestoreVersioni with UtilityComFacGui.ConfiguraCanaleServer(); GestoreVersioni serves the folders
// Client and ClientStart of the installation folder.
using System;
using System.Threading;
using ComFacadeGUI.FacadeComune;
using frwsys;

namespace ServerHost
{
    class Program
    {
        static void Main()
        {
            UtilityComFacGui.ConfiguraCanaleServer();
            Console.WriteLine("Server in ascolto sulla porta {0}, aggiornamenti da {1} e {2}",
                ImpostazioniApplicazione.CanaleRemoto.porta, ImpostazioniApplicazione.CartellaClient, ImpostazioniApplicazione.CartellaClientStart);
            Thread.Sleep(Timeout.Infinite);
        }
    }
}
