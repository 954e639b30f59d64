/*
 * Serial-port settings whose Interfaccia is always Seriale and whose Handshake returns a field
 * this class never assigns, so it reads as Handshake.None.
 */
using System.IO.Ports;

namespace garbeTo
{
    public class ImpostazioniSeriale : Impostazioni
    {
        #region Proprietà

        public override Enumerazioni.Interfaccia Interfaccia
        {
            get { return Enumerazioni.Interfaccia.Seriale; }
        }

        public Handshake Handshake
        {
            get { return mHandshake; }
        }
        #endregion

        int[] bps = { 4800, 7200, 9600, 14400, 19200, 38400, 57600, 115200, 128000 };
        Handshake mHandshake;
    }
}
