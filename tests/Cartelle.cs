using System;
using System.IO;

namespace Tests
{
    static class Cartelle
    {
        public static string Nuova()
        {
            string cartella = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cartella);
            return cartella;
        }
    }
}

namespace Tests
{
    static class Porte
    {
        public static int Libera()
        {
            System.Net.Sockets.TcpListener listener = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
            listener.Start();
            int porta = ((System.Net.IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            return porta;
        }
    }
}
