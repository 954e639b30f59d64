/*
 * Connects to a remote share with the given credentials for the lifetime of the object. The
 * constructor adds the connection through the Windows networking API and throws on failure.
 * Dispose cancels the connection by the same remote name, so the object belongs in a using block.
 */
using System;
using System.ComponentModel;
using System.Net;
using System.Runtime.InteropServices;

namespace frwsys
{
    /// <summary>
    /// Connessione a una cartella di rete (es. il repository del data center) con le credenziali
    /// indicate; Dispose la rilascia. Usa le API di rete di Windows (mpr.dll).
    /// </summary>
    public class NetworkConnection : IDisposable
    {
        private readonly string mNomeRete;

        public NetworkConnection(string nomeRete, NetworkCredential credenziali)
        {
            mNomeRete = nomeRete;
            NetResource risorsa = new NetResource { Scope = 2, ResourceType = 1, DisplayType = 3, RemoteName = nomeRete };
            string utente = string.IsNullOrEmpty(credenziali.Domain) ? credenziali.UserName : credenziali.Domain + "\\" + credenziali.UserName;
            // No local name is set, so no drive letter is mapped; any non-zero return is a Win32
            // error code raised as Win32Exception.
            int esito = WNetAddConnection2(risorsa, credenziali.Password, utente, 0);
            if (esito != 0)
                throw new Win32Exception(esito, "Errore nella connessione a " + nomeRete);
        }

        public void Dispose()
        {
            // Force is true, so the connection is dropped even with open files; the return code is
            // ignored.
            WNetCancelConnection2(mNomeRete, 0, true);
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Field order must match the native NETRESOURCE layout; as a class it is marshaled by
        /// reference, as the native call expects a pointer.
        /// </summary>
        [StructLayout(LayoutKind.Sequential)]
        private class NetResource
        {
            public int Scope;
            public int ResourceType;
            public int DisplayType;
            public int Usage;
            public string LocalName;
            public string RemoteName;
            public string Comment;
            public string Provider;
        }

        [DllImport("mpr.dll")]
        private static extern int WNetAddConnection2(NetResource netResource, string password, string username, int flags);

        [DllImport("mpr.dll")]
        private static extern int WNetCancelConnection2(string name, int flags, bool force);
    }
}
