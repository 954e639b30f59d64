/*
 * Sets up .NET Remoting for the GUI facade and keeps the log file from growing without limit.
 * ConfiguraCanaleClient picks a channel from the URI scheme and registers BrokerFacade as a remote
 * client type. ConfiguraSicurezzaClient sets the default Genuine Channels security session, whose
 * key name must match a key provider that the channel setup stored under a LivelloCriptazione
 * name. ConfiguraCanaleServer reads ImpostazioniApplicazione.CanaleRemoto, builds the matching
 * channel with the same key providers and shared key, and publishes BrokerFacade. It then
 * publishes GestoreVersioni on a second TCP channel one port above the main one.
 */
using System;

using System.IO;

using System.Runtime.Remoting;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Remoting.Channels.Http;
using System.Collections;
using frwsys;

using System.Security;
using System.Security.Cryptography;
using System.Reflection;
using System.Runtime.Serialization.Formatters;

using garbeTo;

using ComFacadeGUI.FacadeComune.Protocollo;
using ComFacadeGUI.Starter;
using Belikov.GenuineChannels;
using Belikov.GenuineChannels.DotNetRemotingLayer;
using Belikov.GenuineChannels.Security;
using Belikov.GenuineChannels.Logbook;
using Belikov.GenuineChannels.GenuineTcp;
using Belikov.GenuineChannels.GenuineHttp;

namespace ComFacadeGUI.FacadeComune
{
    /// <summary>
    /// Classi statiche di utility per il funzionamento delle ComFacDesk e ComFacHH
    /// </summary>
    /// <remarks>
    /// </remarks>
    public abstract class UtilityComFacGui
    {
        /// <summary>
        /// Metodo statico per troncare il file di log quando raggiunge una determinata dimensione
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static void TroncaFileLog(string path, long dimMax)
        {

            // tronca il file di log se grande 
            if (File.Exists(path))
            {
                // se il parametro viene passato a zero cancella sempre
                if (dimMax == 0)
                {
                    // A limit of zero deletes any existing file, whatever its size, and keeps
                    // nothing.
                    File.Delete(path);
                    return;
                }

                FileInfo fi = new FileInfo(path);
                if (fi.Length > dimMax)
                {
                    // Keeps the second half of the file: a 10 MB log with a 5 MB limit gives an
                    // offset of 5 MB, and only the bytes from there to the end survive.
                    long offset = Convert.ToInt64(fi.Length / 2);

                    // il log è grosso: troncalo
                    if (offset > 1 && (fi.Length - offset) > 0)
                    {
                        // The file is renamed first so a new, empty file can be created at the
                        // original path; File.Move throws if a ".old" file is already there.
                        string pathOld = path + ".old";
                        File.Move(path, pathOld);

                        FileStream fsOut = null; ;
                        FileStream fsIn = null;
                        try
                        {
                            //Il nuovo file non esiste per cui il perviene il flag Create
                            fsOut = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.None);
                            // The offset is a byte position, not a line boundary, so the first
                            // kept line may be cut partway.
                            fsIn = File.Open(pathOld, FileMode.Open, FileAccess.Read, FileShare.Read);
                            fsIn.Seek(offset, SeekOrigin.Begin);

                            int chunkSize = 1024 * 1024; //1MB
                            byte[] buffer = new byte[chunkSize];
                            int totBytesLetti;
                            while ((totBytesLetti = fsIn.Read(buffer, 0, chunkSize)) > 0)
                            {
                                fsOut.Write(buffer, 0, totBytesLetti);
                                buffer = new byte[chunkSize];
                            }
                        }
                        finally
                        {
                            // The finally block runs even if the copy throws, so the ".old" file
                            // is always removed and the new file holds only what was copied before
                            // the failure.
                            if (fsOut != null)
                                fsOut.Close();

                            if (fsIn != null)
                                fsIn.Close();

                            if (File.Exists(pathOld))
                                File.Delete(pathOld);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Metodo statico di configurazione del canale per il Client
        /// </summary>
        /// <param name="uri"></param>
        /// <param name="debug"></param>
        public static void ConfiguraCanaleClient(string uri, bool debug)
        {

            // These properties reach only the GenuineTcpChannel; the tcp and http branches build
            // their channels from a new, empty Hashtable.
            IDictionary properties = new Hashtable();
            properties["ReconnectionTries"] = "10";
            properties["NoSizeChecking"] = "true";
            properties["InvocationTimeout"] = "1800000";
            properties["ClosePersistentConnectionAfterInactivity"] = 6000000;
			
            // In debug mode, connect and reconnect timeouts are raised and a ping-after-inactivity
            // value is added, so a paused debugger does not drop the connection.
            if (debug)
            {
                properties["ConnectTimeout"] = "1000000";
                properties["MaxTimeSpanToReconnect"] = "1000000";
                properties["PersistentConnectionSendPingAfterInactivity"] = "1000000";
                properties["TcpReadRequestBeforeProcessing"] = "true";
            }
            else
            {
                properties["ConnectTimeout"] = "60000";
                properties["MaxTimeSpanToReconnect"] = "60000";
                properties["TcpReadRequestBeforeProcessing"] = "false";
            }

            IChannel canale;
            string stringaProtocollo = uri.Substring(0, uri.IndexOf("://"));
            // Lower-casing lets "GTCP" or "Tcp" match the same cases.
            switch (stringaProtocollo.ToLower())
            {
                case "gtcp":
                    canale = new GenuineTcpChannel(properties, null, null);
                    if (debug)
                    {
                        // Debug logging of the Genuine channel is written to a fixed client file
                        // path, only for gtcp.
                        GenuineLoggingServices.SetUpLoggingToFile(@"C:\Deployment\Client\CanaleClient.log", null);
                    }
                    break;

                case "tcp":
                    canale = new TcpChannel(new Hashtable(), null, null);
                    break;

                // ghttp and gshmem are recognised but rejected with ErroreInterno, while unknown
                // schemes raise ErroreClient.
                case "ghttp":
                    throw new ErroreInterno(@"Non supportato");
                case "http":
                    BinaryServerFormatterSinkProvider binarySink = new BinaryServerFormatterSinkProvider();
                    BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();
                    canale = new HttpChannel(new Hashtable(), clientSinkProvider, binarySink);
                    break;

                case "gshmem":
                    throw new ErroreInterno(@"Non supportato");

                default:
                    throw new ErroreClient("Canale remoto non previsto");
            }

            // Only the gtcp branch creates a Genuine channel here, so only that channel gets key
            // providers; the cast assumes the channel derives from BasicChannelWithSecurity.
            if (canale is GenuineTcpChannel || canale is GenuineHttpClientChannel)
            {
                SymmetricAlgorithm simAlg;
                // Creo il provider sincrono
                IKeyProvider p;


                // set a key for none-level security
                p = new KeyProvider_Basic();
                ((BasicChannelWithSecurity)canale).ITransportContext.IKeyStore.SetKey(LivelloCriptazione.Disabilitata.ToString(), p);

                // set a key for known symmetric-level security
                simAlg = new DESCryptoServiceProvider();
                // DES takes an 8-byte key, and ChiaveCanale returns 8 bytes; the server uses the
                // same method, so both ends share this key for the Media level.
                simAlg.Key = ChiaveCanale();

                // The cipher mode must match on client and server, and ConfiguraCanaleServer sets
                // the same mode.
                simAlg.Mode = CipherMode.ECB;

                IKeyProvider p1 = new KeyProvider_KnownSymmetric(simAlg);
                ((BasicChannelWithSecurity)canale).ITransportContext.IKeyStore.SetKey(LivelloCriptazione.Media.ToString(), p1);

                // set a key for self-established session level security
                IKeyProvider p2 = new KeyProvider_SelfEstablishingSymmetric();
                ((BasicChannelWithSecurity)canale).ITransportContext.IKeyStore.SetKey(LivelloCriptazione.Alta.ToString(), p2);
            }

            // The channel is registered for the whole process, with the second argument false.
            ChannelServices.RegisterChannel(canale, false);

            WellKnownClientTypeEntry facadeEntryClient = new WellKnownClientTypeEntry(
            typeof(BrokerFacade), uri);

            // After this registration, creating a BrokerFacade in this process yields a proxy to
            // the object at uri.
            RemotingConfiguration.RegisterWellKnownClientType(facadeEntryClient);
        }

        /// <summary>
        /// Metodo statico di configurazione delle informazioni di sicurezza
        /// </summary>
        /// <param name="infoSicurezza"></param>
        public static void ConfiguraSicurezzaClient(InfoSicurezza infoSicurezza)
        {

            // The compression flag is the only input that changes the session attributes.
            SecuritySessionAttributes sessioneAttributi;
            if (infoSicurezza.abilitaCompressione)
                sessioneAttributi = SecuritySessionAttributes.EnableCompression;
            else
                sessioneAttributi = SecuritySessionAttributes.None;

            // The key name is the enum name of the level, so only Disabilitata, Media and Alta
            // find a provider among those stored by the channel setup methods here.
            SecuritySessionParameters sessioneParametri = new SecuritySessionParameters(
            infoSicurezza.livelloCriptazione.ToString(),
            sessioneAttributi,
            TimeSpan.MinValue,
            Belikov.GenuineChannels.Connection.GenuineConnectionType.Persistent,
            null,
            TimeSpan.MinValue,
            string.Empty);

            // imposta come default di sicurezza
            SecuritySessionServices.DefaultSecuritySession = sessioneParametri;
        }

        /// <summary>
        /// Metodo statico di configurazione del canale per il Server
        /// </summary>
        /// <remarks>
        /// </remarks>
        public static void ConfiguraCanaleServer()
        {

            // Stops early when the configuration has no remote channel, before any channel or type
            // is registered.
            if (frwsys.ImpostazioniApplicazione.CanaleRemoto.isNullo)
                throw new ErroreFileConfigurazione("Il canale remoto non è stato impostato nel file di configurazione");

            // Abilita la remotabilità delle soluzioni imposatte sul file cfg
            RemotingConfiguration.CustomErrorsMode = CustomErrorsModes.Off;

            // The first switch fills the property table and the second builds the channel; both
            // switch on the same channel type, so a new type needs a case in each.
            IDictionary properties = new Hashtable();

            switch (ImpostazioniApplicazione.CanaleRemoto.tipo)
            {
                case TipoCanale.GTcp:
                    properties["port"] = ImpostazioniApplicazione.CanaleRemoto.porta.ToString();
                    properties["NoSizeChecking"] = "true";

                    // Outside debug mode only TcpReadRequestBeforeProcessing is set, so the
                    // connect, reconnect and ping timeouts keep the channel defaults.
                    string stringaProprieta = "1800000";
                    properties["InvocationTimeout"] = stringaProprieta;
                    properties["ClosePersistentConnectionAfterInactivity"] = 6000000;

                    // Se siamo in modalità di debug settiamo i timeout ecc alti sennò il debug è impossibile
                    if (ImpostazioniApplicazione.CanaleRemoto.debug)
                    {
                        properties["ConnectTimeout"] = "1000000";
                        properties["PersistentConnectionSendPingAfterInactivity"] = "1000000";
                        properties["MaxTimeSpanToReconnect"] = "1000000";
                        properties["TcpReadRequestBeforeProcessing"] = "true";
                    }
                    else
                    {
                        properties["TcpReadRequestBeforeProcessing"] = "false";
                    }
                    break;
                case TipoCanale.Http:

                    // An HTTP channel listens on the port only when the active host is not the
                    // client.
                    if (ImpostazioniApplicazione.HostAttivo != TipoHost.Client)
                        properties["port"] = ImpostazioniApplicazione.CanaleRemoto.porta.ToString();

                    break;
                case TipoCanale.Tcp:
                    properties["port"] = ImpostazioniApplicazione.CanaleRemoto.porta.ToString();


                    break;
                default:
                    throw new ErroreInternoFramework("Caso non previsto");
            }

            IChannel canale; 
            switch (ImpostazioniApplicazione.CanaleRemoto.tipo)
            {
                case TipoCanale.GTcp:
                    // The Low filter level limits which types the server formatter will
                    // deserialize from incoming calls.
                    BinaryServerFormatterSinkProvider GtcpbinarySink = new BinaryServerFormatterSinkProvider();
                    GtcpbinarySink.TypeFilterLevel = TypeFilterLevel.Low;
                    BinaryClientFormatterSinkProvider GtcpclientSinkProvider = new BinaryClientFormatterSinkProvider();
                    canale = new GenuineTcpChannel(properties, GtcpclientSinkProvider, GtcpbinarySink);

                    // Channel logging goes to CanaleServer.log in the install folder only when the
                    // trace switch is verbose.
                    if (Diagnostica.traceSwitch.TraceVerbose)
                    {
                        GenuineLoggingServices.SetUpLoggingToFile(string.Format("{0}\\CanaleServer.log",
                          ImpostazioniApplicazione.CartellaInstallazione), null);
                    }

                    break;
                case TipoCanale.Tcp:
                    BinaryServerFormatterSinkProvider binarySink = new BinaryServerFormatterSinkProvider();
                    binarySink.TypeFilterLevel = TypeFilterLevel.Low;
                    BinaryClientFormatterSinkProvider clientSinkProvider = new BinaryClientFormatterSinkProvider();
                    canale = new TcpChannel(properties, clientSinkProvider, binarySink);
                    break;
                case TipoCanale.Http:
                    BinaryServerFormatterSinkProvider binarySink1 = new BinaryServerFormatterSinkProvider();
                    binarySink1.TypeFilterLevel = TypeFilterLevel.Low;
                    BinaryClientFormatterSinkProvider clientSinkProvider1 = new BinaryClientFormatterSinkProvider();
                    canale = new HttpChannel(properties, clientSinkProvider1, binarySink1);
                    break;
                default:
                    throw new ErroreInternoFramework("Caso non previsto");
            }

            // The same three key names and the same DES key as the client, so a session opened at
            // any of these levels finds a matching provider on both ends.
            if (canale is GenuineTcpChannel || canale is GenuineHttpClientChannel)
            {
                SymmetricAlgorithm simAlg;
                // Creo il provider sincrono
                IKeyProvider p;



                // set a key for none-level security
                p = new KeyProvider_Basic();
                ((BasicChannelWithSecurity)canale).ITransportContext.IKeyStore.SetKey(LivelloCriptazione.Disabilitata.ToString(), p);

                // set a key for known symmetric-level security
                simAlg = new DESCryptoServiceProvider();
                simAlg.Key = ChiaveCanale();

                simAlg.Mode = CipherMode.ECB;

                IKeyProvider p1 = new KeyProvider_KnownSymmetric(simAlg);
                ((BasicChannelWithSecurity)canale).ITransportContext.IKeyStore.SetKey(LivelloCriptazione.Media.ToString(), p1);

                // set a key for self-established session level security
                IKeyProvider p2 = new KeyProvider_SelfEstablishingSymmetric();
                ((BasicChannelWithSecurity)canale).ITransportContext.IKeyStore.SetKey(LivelloCriptazione.Alta.ToString(), p2);

            }

            // The channel must be registered before the service type so the published object can
            // be reached through it.
            ChannelServices.RegisterChannel(canale, false);

            // One BrokerFacade instance serves every client at the object URI "BrokerFacade",
            // which must be the last segment of the client's uri.
            WellKnownServiceTypeEntry facadeEntry = new WellKnownServiceTypeEntry(
                typeof(BrokerFacade), "BrokerFacade", WellKnownObjectMode.Singleton);

            RemotingConfiguration.RegisterWellKnownServiceType(facadeEntry);

            // registra il canale del servizio di gestione delle versione
            // utilizzano la porta del canale remoto + 1
            properties = new Hashtable();
            // The version service always uses plain TCP on the next port: with porta 8080 it
            // listens on 8081, so that port must also be free.
            int portaGestoreVersioni = ImpostazioniApplicazione.CanaleRemoto.porta + 1;
            properties["port"] = portaGestoreVersioni.ToString();
            // The explicit name keeps this channel distinct from the main channel, since
            // registering two channels with the same name throws.
            properties["name"] = "GestoreVersioni";
            BinaryServerFormatterSinkProvider binarySink2 = new BinaryServerFormatterSinkProvider();
            binarySink2.TypeFilterLevel = TypeFilterLevel.Low;
            BinaryClientFormatterSinkProvider clientSinkProvider2 = new BinaryClientFormatterSinkProvider();
            canale = new TcpChannel(properties, clientSinkProvider2, binarySink2);
            ChannelServices.RegisterChannel(canale, false);

            WellKnownServiceTypeEntry gestoreVersioniEntry = new WellKnownServiceTypeEntry(
                typeof(GestoreVersioni), "GestoreVersioni", WellKnownObjectMode.Singleton);

            RemotingConfiguration.RegisterWellKnownServiceType(gestoreVersioniEntry);
        }

        /// <summary>
        /// Chiave simmetrica del canale (valori segnaposto da sostituire con la chiave reale)
        /// </summary>
        private static byte[] ChiaveCanale()
        {
            // Builds a new 8-byte array on each call, so neither side can alter the key the other
            // reads.
            return new Byte[8] { Convert.ToByte(58), Convert.ToByte(92), Convert.ToByte(126), 
                Convert.ToByte(145), Convert.ToByte(179), Convert.ToByte(213), Convert.ToByte(247), 
                Convert.ToByte(25) 
            };
        }
    }
}
