// Stand-in devices (fiscal and POS printers, displays) that these machines lack: each listens on
// 127.0.0.1, reads what the drivers send and answers as the device would. This file is the common
// TCP part: one client at a time, every byte received is kept in Ricevuto.
using System;
using System.Collections.Generic;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;

namespace Dispositivi
{
    public abstract class DispositivoTcp : IDisposable
    {
        private readonly TcpListener mListener;
        private readonly Thread mThread;
        private readonly StringBuilder mRicevuto = new StringBuilder();
        private volatile bool mFermato;

        protected DispositivoTcp()
        {
            mListener = new TcpListener(IPAddress.Loopback, 0);
            mListener.Start();
            mThread = new Thread(Ascolta) { IsBackground = true };
            mThread.Start();
        }

        public int Porta
        {
            get { return ((IPEndPoint)mListener.LocalEndpoint).Port; }
        }

        /// <summary>Tutti i byte ricevuti, un char per byte.</summary>
        public string Ricevuto
        {
            get { lock (mRicevuto) return mRicevuto.ToString(); }
        }

        /// <summary>Riceve un byte e restituisce la risposta da inviare (null: nessuna).</summary>
        protected abstract byte[] Ricevi(byte dato);

        protected static byte[] Bytes(string testo)
        {
            byte[] res = new byte[testo.Length];
            for (int i = 0; i < testo.Length; i++)
                res[i] = (byte)testo[i];
            return res;
        }

        private void Ascolta()
        {
            while (!mFermato)
            {
                try
                {
                    using (TcpClient client = mListener.AcceptTcpClient())
                    using (NetworkStream stream = client.GetStream())
                    {
                        int letto;
                        while ((letto = stream.ReadByte()) >= 0)
                        {
                            lock (mRicevuto) mRicevuto.Append((char)letto);
                            byte[] risposta;
                            lock (this) risposta = Ricevi((byte)letto);
                            if (risposta != null)
                                stream.Write(risposta, 0, risposta.Length);
                        }
                    }
                }
                catch (Exception)
                {
                    if (mFermato)
                        return;
                }
            }
        }

        public void Dispose()
        {
            mFermato = true;
            mListener.Stop();
        }
    }
}
