// Stand-in for Belikov.GenuineChannels (a .NET Remoting channel library that is not served): only the
// members UtilityComFacGui calls. GenuineTcpChannel hands on to System.Runtime.Remoting's TcpChannel,
// so that "gtcp://host:port/uri" URLs reach a TcpChannel listening on that port; the key store keeps
// the keys it is given and the security session settings are kept, with no wire encryption.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Messaging;
using System.Security.Cryptography;

namespace Belikov.GenuineChannels.Security
{
    public interface IKeyProvider
    {
    }

    public class KeyProvider_Basic : IKeyProvider
    {
    }

    public class KeyProvider_KnownSymmetric : IKeyProvider
    {
        public KeyProvider_KnownSymmetric(SymmetricAlgorithm algoritmo)
        {
            Algoritmo = algoritmo;
        }

        public SymmetricAlgorithm Algoritmo { get; private set; }
    }

    public class KeyProvider_SelfEstablishingSymmetric : IKeyProvider
    {
    }

    public interface IKeyStore
    {
        void SetKey(string name, IKeyProvider keyProvider);

        IKeyProvider GetKey(string name);
    }

    [Flags]
    public enum SecuritySessionAttributes
    {
        None = 0,
        /// <summary>
        /// The flag is kept, but this stub compresses nothing, unlike Genuine Channels.
        /// </summary>
        EnableCompression = 1
    }

    public class SecuritySessionParameters
    {
        public SecuritySessionParameters(string keyName, SecuritySessionAttributes attributes, TimeSpan timeout,
            Connection.GenuineConnectionType connectionType, string connectionName, TimeSpan closeAfterInactivity, string remoteTransportUser)
        {
            // Timeout, connectionName, closeAfterInactivity and remoteTransportUser are dropped
            // here, whereas Genuine Channels applies them to the session.
            KeyName = keyName;
            Attributes = attributes;
            ConnectionType = connectionType;
        }

        public string KeyName { get; private set; }

        public SecuritySessionAttributes Attributes { get; private set; }

        public Connection.GenuineConnectionType ConnectionType { get; private set; }
    }

    public static class SecuritySessionServices
    {
        public static SecuritySessionParameters DefaultSecuritySession { get; set; }
    }
}

namespace Belikov.GenuineChannels.Connection
{
    public enum GenuineConnectionType
    {
        Persistent,
        Named,
        Invocation
    }
}

namespace Belikov.GenuineChannels.Logbook
{
    public static class GenuineLoggingServices
    {
        /// <summary>Il file di log del canale (qui nessun evento viene scritto).</summary>
        public static string FileLog { get; private set; }

        public static void SetUpLoggingToFile(string fileName, string parameters)
        {
            // Only the name is kept; Genuine Channels writes its log to this file.
            FileLog = fileName;
        }
    }
}

namespace Belikov.GenuineChannels.DotNetRemotingLayer
{
    using Belikov.GenuineChannels.Security;

    public interface ITransportContext
    {
        IKeyStore IKeyStore { get; }
    }

    internal class ContestoTrasporto : ITransportContext, IKeyStore
    {
        private readonly Dictionary<string, IKeyProvider> mChiavi = new Dictionary<string, IKeyProvider>();

        public IKeyStore IKeyStore
        {
            get { return this; }
        }

        public void SetKey(string name, IKeyProvider keyProvider)
        {
            lock (mChiavi)
                mChiavi[name] = keyProvider;
        }

        public IKeyProvider GetKey(string name)
        {
            lock (mChiavi)
                return mChiavi.ContainsKey(name) ? mChiavi[name] : null;
        }
    }

    /// <summary>
    /// Canale con un key store: client e, con la proprieta' "port", server su quella porta.
    /// </summary>
    public abstract class BasicChannelWithSecurity : IChannelSender, IChannelReceiver
    {
        private readonly ContestoTrasporto mContesto = new ContestoTrasporto();
        private readonly TcpChannel mTcp;
        private readonly string mSchema;

        protected BasicChannelWithSecurity(string schema, IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
        {
            mSchema = schema;
            Hashtable tcp = new Hashtable();
            tcp["name"] = schema + "-tcp";
            if (properties != null && properties.Contains("port"))
                tcp["port"] = properties["port"];
            mTcp = new TcpChannel(tcp, clientSinkProvider, serverSinkProvider);
        }

        public ITransportContext ITransportContext
        {
            get { return mContesto; }
        }

        public string ChannelName
        {
            get { return mSchema; }
        }

        public int ChannelPriority
        {
            get { return 1; }
        }

        public object ChannelData
        {
            get { return mTcp.ChannelData; }
        }

        internal string ATcp(string url)
        {
            return url != null && url.StartsWith(mSchema + "://", StringComparison.OrdinalIgnoreCase)
                ? "tcp://" + url.Substring(mSchema.Length + 3)
                : null;
        }

        public string Parse(string url, out string objectURI)
        {
            objectURI = null;
            string tcp = ATcp(url);
            return tcp == null ? null : mTcp.Parse(tcp, out objectURI);
        }

        public IMessageSink CreateMessageSink(string url, object remoteChannelData, out string objectURI)
        {
            objectURI = null;
            string tcp = ATcp(url);
            if (tcp == null)
                return null;
            IMessageSink sink = mTcp.CreateMessageSink(tcp, null, out objectURI);
            return sink == null ? null : new SinkUrl(this, sink);
        }

        /// <summary>
        /// Porta al TcpChannel i messaggi con l'url del canale reso "tcp://".
        /// </summary>
        private class SinkUrl : IMessageSink
        {
            private readonly BasicChannelWithSecurity mCanale;

            public SinkUrl(BasicChannelWithSecurity canale, IMessageSink next)
            {
                mCanale = canale;
                NextSink = next;
            }

            public IMessageSink NextSink { get; private set; }

            private IMessage Converti(IMessage msg)
            {
                string tcp = mCanale.ATcp(msg.Properties["__Uri"] as string);
                if (tcp != null)
                    msg.Properties["__Uri"] = tcp;
                return msg;
            }

            public IMessage SyncProcessMessage(IMessage msg)
            {
                return NextSink.SyncProcessMessage(Converti(msg));
            }

            public IMessageCtrl AsyncProcessMessage(IMessage msg, IMessageSink replySink)
            {
                return NextSink.AsyncProcessMessage(Converti(msg), replySink);
            }
        }

        public string[] GetUrlsForUri(string objectURI)
        {
            string[] urls = mTcp.GetUrlsForUri(objectURI);
            for (int i = 0; i < urls.Length; i++)
                urls[i] = mSchema + urls[i].Substring(3);
            return urls;
        }

        public void StartListening(object data)
        {
            mTcp.StartListening(data);
        }

        public void StopListening(object data)
        {
            mTcp.StopListening(data);
        }
    }
}

namespace Belikov.GenuineChannels.GenuineTcp
{
    using Belikov.GenuineChannels.DotNetRemotingLayer;

    public class GenuineTcpChannel : BasicChannelWithSecurity
    {
        public GenuineTcpChannel(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
            : base("gtcp", properties, clientSinkProvider, serverSinkProvider)
        {
        }
    }
}

namespace Belikov.GenuineChannels.GenuineHttp
{
    using Belikov.GenuineChannels.DotNetRemotingLayer;

    public class GenuineHttpClientChannel : BasicChannelWithSecurity
    {
        /// <summary>
        /// Runs over TcpChannel under the "ghttp" scheme, whereas the Genuine Channels client uses
        /// HTTP.
        /// </summary>
        public GenuineHttpClientChannel(IDictionary properties, IClientChannelSinkProvider clientSinkProvider, IServerChannelSinkProvider serverSinkProvider)
            : base("ghttp", properties, clientSinkProvider, serverSinkProvider)
        {
        }
    }
}
