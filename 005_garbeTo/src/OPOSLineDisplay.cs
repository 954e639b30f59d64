/*
 * Shows a text on an OPOS line display picked by name. Each VisualizzaMessaggio call enumerates
 * the LineDisplay devices through PosExplorer and takes the first whose Description equals the
 * name given to the constructor. It then opens, claims and enables that device and displays the
 * text, and in the finally block disables, releases and closes it again. If no device matches, the
 * call does nothing; errors from Open or Claim surface as exceptions.
 */
using Microsoft.PointOfService;

namespace garbeTo
{
    public class OPOSLineDisplay
    {
        #region Variabili private
        private string mNome;
        #endregion

        #region Costruttori public OPOSLineDisplay(string nome)
        public OPOSLineDisplay(string nome)
        {
            mNome = nome;
        }
        #endregion

        public void VisualizzaMessaggio(string messaggio)
        {
            Microsoft.PointOfService.LineDisplay lineDisplay = null;
            PosExplorer posExplorer = new PosExplorer();
            DeviceCollection devs = posExplorer.GetDevices(DeviceType.LineDisplay, DeviceCompatibilities.OposAndCompatibilityLevel1);
            foreach (object oDev in devs)
            {
                DeviceInfo info = oDev as DeviceInfo;
                if (info != null && info.Description == mNome)
                {
                    lineDisplay = (Microsoft.PointOfService.LineDisplay)posExplorer.CreateInstance(info);
                    break;
                }
            }
            if (lineDisplay != null)
            {
                lineDisplay.Open();
                try
                {

                    lineDisplay.Claim(200);  // max 200 milliseconds
                    lineDisplay.DeviceEnabled = true;
                    lineDisplay.DisplayText(messaggio, DisplayTextMode.Normal);
                }
                finally
                {

                    // Each state is checked before it is undone, so cleanup still runs correctly
                    // when Claim or enabling threw partway.
                    if (lineDisplay.DeviceEnabled)
                        lineDisplay.DeviceEnabled = false;

                    if (lineDisplay.Claimed)
                        lineDisplay.Release();

                    lineDisplay.Close();
                }
            }
        }
    }
}
