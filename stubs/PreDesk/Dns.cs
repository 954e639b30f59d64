// Stand-in: the DNS server that holds the SRV records of the live repository, which is not here. UDP on
// 127.0.0.1 at the same port number as the PreDesk HTTP server; it answers SRV queries from RecordSRV.txt in
// the working folder, one record a line: name priority weight port target. A name that the file does not
// hold gets an answer with no record (NXDOMAIN).
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace PreDesk
{
    static class Dns
    {
        private const int TipoSRV = 33;

        public static void Servi(int porta)
        {
            UdpClient udp = new UdpClient(new IPEndPoint(IPAddress.Loopback, porta));
            while (true)
            {
                IPEndPoint mittente = null;
                byte[] domanda = udp.Receive(ref mittente);
                byte[] risposta = Rispondi(domanda);
                udp.Send(risposta, risposta.Length, mittente);
            }
        }

        /// <summary>
        /// Intestazione e domanda ripetute, poi i record SRV del nome domandato.
        /// </summary>
        private static byte[] Rispondi(byte[] domanda)
        {
            int pos = 12;
            List<string> etichette = new List<string>();
            for (; domanda[pos] != 0; pos += domanda[pos] + 1)
                etichette.Add(Encoding.ASCII.GetString(domanda, pos + 1, domanda[pos]));
            int tipo = domanda[pos + 1] << 8 | domanda[pos + 2];
            pos += 5;

            List<byte> risposta = new List<byte>(domanda);
            risposta.RemoveRange(pos, risposta.Count - pos);
            int record = 0;
            foreach (string riga in File.ReadAllLines("RecordSRV.txt"))
            {
                string[] campi = riga.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
                if (tipo != TipoSRV || campi.Length < 5 || !string.Equals(campi[0].TrimEnd('.'), string.Join(".", etichette), StringComparison.OrdinalIgnoreCase))
                    continue;
                List<byte> dati = new List<byte>();
                for (int i = 1; i <= 3; i++)
                    dati.AddRange(Intero(int.Parse(campi[i])));
                foreach (string etichetta in campi[4].TrimEnd('.').Split('.'))
                {
                    dati.Add((byte)etichetta.Length);
                    dati.AddRange(Encoding.ASCII.GetBytes(etichetta));
                }
                dati.Add(0);
                // nome: puntatore a quello della domanda; tipo, classe IN, durata 60 s
                risposta.AddRange(new byte[] { 0xC0, 12, 0, TipoSRV, 0, 1, 0, 0, 0, 60 });
                risposta.AddRange(Intero(dati.Count));
                risposta.AddRange(dati);
                record++;
            }
            risposta[2] = (byte)(0x84 | domanda[2] & 1);
            risposta[3] = (byte)(record > 0 ? 0 : 3);
            byte[] conteggi = { 0, 1, 0, (byte)record, 0, 0, 0, 0 };
            for (int i = 0; i < conteggi.Length; i++)
                risposta[4 + i] = conteggi[i];
            return risposta.ToArray();
        }

        private static byte[] Intero(int valore)
        {
            return new[] { (byte)(valore >> 8), (byte)valore };
        }
    }
}
