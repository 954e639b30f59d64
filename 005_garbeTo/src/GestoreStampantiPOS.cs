using System;
using System.IO;
using System.IO.Ports;
using System.Net;
using System.Net.Sockets;
using System.Reflection;
using System.Runtime.CompilerServices;
using System.Text;
using System.Threading;

namespace garbeTo
{
    /// <summary>
    /// Classe astratta per la gestione degli addetti stampa POS
    /// </summary>
    public abstract class GestoreStampantiPOS : GestoreStampanti
    {
        #region " Variabili "

        /// <summary>
        /// Chooses which branch the read and write helpers take. Seriale is 0 and is the default.
        /// </summary>
        public enum TipoInterfaccia
        {
            Seriale,
            Ethernet
        }

        private delegate bool DelegateSendStringToSerial(string stringa);

        private delegate bool DelegateSendToSerial(char[] array);

        private delegate bool DelegateSendToSerialCharXChar(char[] array, int delay);

        private delegate char[] DelegateReadFromSerial();
        private delegate char[] DelegateReadFromSerialUntilChar(char[] carattereFine);
        private delegate int DelegateReadByteFromSerial();

        private TcpClient TcpClient;
        private NetworkStream NetworkStream;

        // Server Address
        private static IPEndPoint ServerAddress;

        protected TipoInterfaccia mInterfaccia;

        /// <summary>
        /// Both defaults are in seconds. Each wait multiplies its value by 1000 before passing it
        /// to WaitOne.
        /// </summary>
        public const int DefaultReadToCharTimeout = 6;
        public const int DefaultReadTimeout = 3;


        /// <summary>
        /// Raised only for SerialData.Chars events, forwarded from the port's DataReceived handler.
        /// </summary>
        protected event SerialDataReceivedEventHandler SerialDataReceived;

        #endregion

        private EnumLingua mLingua = EnumLingua.ITALIANO;
        private int mReadToCharTimeout = DefaultReadToCharTimeout;
        /// <summary>
        /// This is in seconds, like the read timeouts, for the paths that multiply by 1000.
        /// </summary>
        private int mSendTimeout = 3;
        private int mReadTimeout = DefaultReadTimeout;

        /// <summary>
        /// Stampa una stringa formattata sulla stampante indicata
        /// </summary>
        /// <param name="stringaFormattata">Stringa da stampare</param>
        /// <param name="nomeStampante">Nome della stampante</param>
        /// <returns></returns>
        public abstract bool Stampa(string stringaFormattata, string nomeStampante);

        /// <summary>
        /// Inizio della stampa
        /// </summary>
        /// <returns></returns>
        public abstract bool InizioStampa();

        /// <summary>
        /// Fine della stampa
        /// </summary>
        /// <returns></returns>
        public abstract bool FineStampa();

        /// <summary>
        /// Invia un comando alla stampante
        /// </summary>
        /// <param name="stringaFormattata">Comando da inviare</param>
        /// <returns></returns>
        public abstract bool StampaComando(string stringaFormattata);

        /// <summary>
        /// Taglia la carta
        /// </summary>
        /// <param name="tipo">Tipo di taglio</param>
        /// <returns></returns>
        public abstract bool TagliaCarta(Enumerazioni.TipoTaglio tipo);

        /// <summary>
        /// Fa avanzare la carta
        /// </summary>
        /// <param name="numRighe">Numero di righe</param>
        /// <returns></returns>
        public abstract bool AvanzamentoCarta(int numRighe);

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="isSeriale">Se impostato a True viene utilizzato l'oggetto Serial, in caso contrario il Parallel</param>
        /// <param name="lingua">Lingua dello gestore</param>
        [Obsolete("Utilizzare costruttore con attributo TipoInterfaccia")]
        public GestoreStampantiPOS(bool isSeriale, EnumLingua lingua)
        {
            
            // The log is created in the folder of the assembly that defines the concrete type, not
            // this base assembly.
            LogStampe.Crea(Path.GetDirectoryName(
                            Assembly.GetAssembly(this.GetType()).Location));
            mLingua = lingua;

            // This constructor never sets mInterfaccia, so it stays Seriale (0). With isSeriale
            // false, serialPort is null, and Apri and Chiudi return false.
            if (isSeriale)
            {
                serialPort = new SerialPort();
                // SerialPort timeouts are in milliseconds, so this is 15 s. This is the limit that
                // applies to the blocking ReadTo in ReadFromSerialInternaNew.
                serialPort.ReadTimeout = 15000;
                serialPort.WriteTimeout = 15000;
                // SerialPort raises DataReceived on a secondary thread, so subscribers to
                // SerialDataReceived run off the caller's thread.
                serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);

            }

            LogStampe.Scrivi(" ");
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="tipoInterfaccia">Tipo di interfaccia utilizzata per la comunicazione</param>
        /// <param name="lingua">Lingua dello gestore</param>
        public GestoreStampantiPOS(TipoInterfaccia tipoInterfaccia, EnumLingua lingua)
        {
            mInterfaccia = tipoInterfaccia;
            mLingua = lingua;

            switch (tipoInterfaccia)
            {
                case TipoInterfaccia.Seriale:
                    // Only the serial interface creates the port. With Ethernet, serialPort stays
                    // null, and ImpostaSeriale and ByteDaLeggere must not be used.
                    serialPort = new SerialPort();
                    serialPort.ReadTimeout = 15000;
                    serialPort.WriteTimeout = 15000;
                    serialPort.DataReceived += new SerialDataReceivedEventHandler(serialPort_DataReceived);
                    break;
                case TipoInterfaccia.Ethernet:
                    break;
                default:
                    return;
            }
        }

        /// <summary>
        /// Restituisce il significato della risorsa
        /// </summary>
        /// <param name="risorsa"></param>
        /// <returns></returns>
        protected string GetRisorsa(string risorsa)
        {
            string result = string.Empty;
            result = Multilingua.GetRisorsa(risorsa, mLingua);
            return result;
        }


        /// <summary>
        /// Attiva la comunicazione
        /// </summary>
        /// <returns></returns>
        protected virtual bool Apri()
        {
            // Returns true only when this call actually opened the port. An already open port
            // gives false.
            bool result = false;
            switch (mInterfaccia)
            {
                case TipoInterfaccia.Seriale:
                    if (null != serialPort)
                    {
                        if (!serialPort.IsOpen)
                        {
                            serialPort.Open();
                            result = true;
                        }
                    }
                    break;
                case TipoInterfaccia.Ethernet:

                    // This reuses an existing connection. CreateConnection connects only when the
                    // client or the stream is missing.
                    CreateConnection();
                    result = true;

                    break;
            }
            return result;
        }

        /// <summary>
        /// Disattua la comunicazione
        /// </summary>
        /// <returns></returns>
        protected virtual bool Chiudi()
        {
            // Returns true only if a serial port was actually closed. Ethernet always returns
            // true.
            bool result = false;
            switch (mInterfaccia)
            {
                case TipoInterfaccia.Seriale:
                    if (null != serialPort)
                    {
                        if (serialPort.IsOpen)
                        {
                            // Waits 500 ms before closing, so output still in the driver buffer
                            // can drain before the handle is released.
                            Thread.Sleep(500);
                            serialPort.Close();
                            result = true;
                        }
                    }
                    break;
                case TipoInterfaccia.Ethernet:
                    ResetConnection();
                    result = true;

                    break;
            }
            return result;
        }

        /// <summary>
        /// Distruttore
        /// </summary>
        ~GestoreStampantiPOS()
        {
            // This runs on the finalizer thread, and for serial it can include the 500 ms pause in
            // Chiudi.
            Chiudi();
        }


        /// <summary>
        /// Legge 1 carattere a partire dal carattere ASCII 1
        /// </summary>
        /// <returns>Nesusn valore di ritorno</returns>
        protected char[] ReadByte()
        {
            char[] datoLetto = null;

            switch (mInterfaccia)
            {
                case TipoInterfaccia.Seriale:

                    // On serial, any failure, including a timeout, comes back as null rather than
                    // an exception.
                    datoLetto = this.ReadByteFromSerial();

                    break;
                case TipoInterfaccia.Ethernet:

                    // On Ethernet, a timeout is thrown as TimeoutException instead.
                    datoLetto = this.ReadFromEthernet(1);

                    break;
            }
            return datoLetto;
        }

        /// <summary>
        /// Legge fino ad un determinato carattere. Bisogna utilizzare questo overload se il carattere di fine e' piu di 1
        /// </summary>
        /// <param name="carFine">Carattere fine stringa</param>
        /// <returns>Stringa letta</returns>
        protected char[] ReadBytes(char[] carFine)
        {
            char[] datoLetto = null;

            switch (mInterfaccia)
            {
                case TipoInterfaccia.Seriale:

                    // ReadFromSerialNew returns the text without the terminator. ReadFromEthernet
                    // includes the terminator at the end.
                    datoLetto = this.ReadFromSerialNew(carFine);

                    break;
                case TipoInterfaccia.Ethernet:
                    datoLetto = this.ReadFromEthernet(carFine);
                    break;
            }

            return datoLetto;
        }


        /// <summary>
        /// On Ethernet, each char must be at most 255, because Convert.ToByte(char) throws
        /// OverflowException above that.
        /// </summary>
        protected virtual bool WriteBytes(char[] bytesToWrite)
        {
            bool result = false;
            switch (mInterfaccia)
            {
                case TipoInterfaccia.Seriale:

                    // On serial, a send timeout gives false rather than an exception.
                    result = this.SendToSerial(bytesToWrite);

                    break;
                case TipoInterfaccia.Ethernet:

                    Byte[] bytes = new byte[bytesToWrite.Length];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        bytes[i] = System.Convert.ToByte(bytesToWrite[i]);
                    }
                    result = this.SendToEthernet(bytes);

                    break;
            }
            return result;
        }

        /// <summary>
        /// Same per-character byte conversion as WriteBytes. On serial the string goes through
        /// SerialPort.Write(string), which applies the port's Encoding.
        /// </summary>
        protected bool WriteString(string stringa)
        {
            bool result = false;
            switch (mInterfaccia)
            {
                case TipoInterfaccia.Seriale:

                    result = SendStringToSerial(stringa);

                    break;
                case TipoInterfaccia.Ethernet:

                    Byte[] bytes = new byte[stringa.Length];
                    for (int i = 0; i < bytes.Length; i++)
                    {
                        bytes[i] = System.Convert.ToByte(stringa[i]);
                    }
                    result = this.SendToEthernet(bytes);

                    break;
            }
            return result;

        }

        private SerialPort serialPort;

        /// <summary>
        /// Oggetto per la comunizione seriale
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        protected SerialPort SerialPort
        {
            get { return serialPort; }
        }


        /// <summary>
        /// Imposta i valori per la comunicazione seriale
        /// </summary>
        /// <param name="portName">Nome della porta</param>
        /// <param name="baudrate">Baudrate</param>
        /// <param name="dataBits">Bit dei dati</param>
        /// <param name="parity">Parità</param>
        /// <param name="stopBits">Bit di stop</param>
        /// <param name="handshake">Handshake</param>
        /// <returns></returns>
        public void ImpostaSeriale(string portName, int baudrate, int dataBits,
            Parity parity, StopBits stopBits, Handshake handshake)
        {

            // Settings are applied only while the port is closed; while it is open, the call
            // silently changes nothing. serialPort must exist, which means the serial interface.
            if (!serialPort.IsOpen)
            {

                serialPort.PortName = portName;
                serialPort.BaudRate = baudrate;
                serialPort.DataBits = dataBits;
                serialPort.Parity = parity;
                serialPort.StopBits = stopBits;
                serialPort.Handshake = handshake;
            }

        }

        /// <summary>
        /// Tempo di attesa tra gli invii di ciascun carattere dell'array
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        protected virtual int SendDelay
        {
            // Returned in milliseconds and passed straight to Thread.Sleep before each array send.
            // 0 means no pause.
            get { return 0; }
        }

        /// <summary>
        /// Tempo per il timeout di ricezione del dato (in secondi)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        protected virtual int ReadToCharTimeout
        {
            get { return mReadToCharTimeout; }
            set { mReadToCharTimeout = value; }
        }

        /// <summary>
        /// Tempo per il timeout di invio del dato (in secondi)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        protected virtual int ReadTimeout
        {
            get { return mReadTimeout; }
            set { mReadTimeout = value; }
        }

        /// <summary>
        /// Tempo per il timeout di invio del dato (in secondi)
        /// </summary>
        /// <value></value>
        /// <returns></returns>
        protected virtual int SendTimeout
        {
            get { return mSendTimeout; }
            set { mSendTimeout = value; }
        }

        /// <summary>
        /// Numero di caratteri letti
        /// </summary>
        /// <value>Da 0 in poi</value>
        /// <returns></returns>
        protected int ByteDaLeggere
        {
            // Number of bytes that must be received before DataReceived fires. SerialPort rejects
            // values below 1.
            get { return serialPort.ReceivedBytesThreshold; }
            set { serialPort.ReceivedBytesThreshold = value; }
        }


        /// <summary>
        /// Pulisce il buffer della seriale
        /// </summary>
        /// <returns></returns>
        protected void PulisciBuffer()
        {
            // Discards only unread input bytes. Pending output is kept.
            if (serialPort != null && serialPort.IsOpen)
            {
                serialPort.DiscardInBuffer();
            }
        }

        ////////////////////////////////////////////////////////////////////
        // Seriale
        ////////////////////////////////////////////////////////////////////

        /// <summary>
        /// Evento per la ricezione dei dati dalla porta seriale 
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        private void serialPort_DataReceived(
        object sender,
        SerialDataReceivedEventArgs e)
        {
            // Other event types, such as Eof, are not forwarded.
            if (e.EventType == SerialData.Chars)
                this.OnSerialDataReceived(sender, e);
        }

        /// <summary>
        /// Richiama l'evento per la ricezione dati
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        /// <returns></returns>
        protected virtual void OnSerialDataReceived(
        object sender,
        SerialDataReceivedEventArgs e)
        {
            if (SerialDataReceived != null)
            {
                SerialDataReceived(sender, e);
            }
        }

        /// <summary>
        /// Invia alla seriale una stringa ASCII 
        /// </summary>
        /// <param name="stringa"></param>
        /// <returns></returns>
        protected virtual bool SendStringToSerial(string stringa)
        {

            bool result = false;

            // The send runs on a thread-pool thread, so a hung write does not block the caller
            // past the wait.
            DelegateSendStringToSerial delSendString = new DelegateSendStringToSerial(SendStringToSerialInterna);

            IAsyncResult asyncResult = delSendString.BeginInvoke(stringa, null, null);

            int timeout = mSendTimeout;
            asyncResult.AsyncWaitHandle.WaitOne(timeout * 10000, false);

            // Verifica il completamento
            if (asyncResult.IsCompleted)
            {
                // Invio completato
                result = delSendString.EndInvoke(asyncResult);
            }

            // False means either the wait expired or the send returned false. A timeout raises no
            // exception, and the write may still complete afterwards.
            return result;
        }

        /// <summary>
        /// Invia alla seriale una stringa ASCII 
        /// </summary>
        /// <param name="stringa"></param>
        /// <returns></returns>
        private bool SendStringToSerialInterna(string stringa)
        {
            // Requires the port to be open. Otherwise it throws, and the caller's EndInvoke
            // rethrows that exception.
            if (serialPort != null && serialPort.IsOpen)
            {
                LogStampe.Scrivi("--> " + stringa);

                serialPort.Write(stringa);

                return true;
            }
            else
            {
                throw new Exception("La porta seriale deve essere aperta");
            }

        }

        /// <summary>
        /// Invia alla seriale un array di caratteri
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        protected virtual bool SendToSerial(char[] array)
        {
            bool result = false;

            DelegateSendToSerial delSendArray = new DelegateSendToSerial(SendToSerialInterna);

            IAsyncResult asyncResult = delSendArray.BeginInvoke(array, null, null);

            int timeout = mSendTimeout;
            // For example, mSendTimeout 3 gives a 3000 ms wait. If it expires, the method returns
            // false and the write may still complete on the pool thread.
            asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

            // Verifica il completamento
            if (asyncResult.IsCompleted)
            {
                // Invio completato
                result = delSendArray.EndInvoke(asyncResult);
            }


            return result;
        }

        /// <summary>
        /// Invia alla seriale un array di caratteri
        /// </summary>
        /// <param name="array"></param>
        /// <returns></returns>
        private bool SendToSerialInterna(char[] array)
        {
            if (serialPort != null && serialPort.IsOpen)
            {
                // Logs before writing, so the outgoing data appears in the log even if the write
                // then fails.
                LogStampe.Scrivi("--> " + new string(array));

                // The pause happens once before the whole array, not between characters.
                // SendToSerialCharXChar handles per-character pacing.
                if (this.SendDelay != 0)
                {
                    // Qualche secondo di attesa per inviare il comando
                    Thread.Sleep(this.SendDelay);
                }

                serialPort.Write(array, 0, array.Length);

                return true;
            }
            else
            {
                throw new Exception(this.GetRisorsa("ErrSerialeChiusa"));
            }
        }

        /// <summary>
        /// Legge tutti i byte presenti sulla seriale
        /// </summary>
        /// <returns></returns>
        protected virtual char[] ReadFromSerial()
        {

            DelegateReadFromSerial delReadFromSerial = new DelegateReadFromSerial(ReadFromSerialInternal);

            // Reads only what is already buffered and does not wait for data to arrive.
            IAsyncResult asyncResult = delReadFromSerial.BeginInvoke(null, null);

            int timeout = mReadTimeout;
            asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

            // Verifica il completamento
            if (asyncResult.IsCompleted)
            {
                // Letura completata
                return delReadFromSerial.EndInvoke(asyncResult);
            }
            else
            {
                // The background read is not cancelled when this exception is thrown.
                throw new TimeoutException(GetRisorsa("ErrTimeoutLettura"));
            }

        }

        /// <summary>
        ///  Legge tutta la seriale
        /// </summary>
        /// <returns>Tutto il buffer seriale</returns>
        private char[] ReadFromSerialInternal()
        {
            try
            {
                // When nothing is buffered, this returns an empty array, not null, and still logs
                // an empty line.
                int bytes = serialPort.BytesToRead;
                char[] dati = new char[bytes];
                if (bytes > 0)
                {
                    serialPort.Read(dati, 0, bytes);
                }

                LogStampe.Scrivi("<-- " + new string(dati));

                return dati;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Legge 1 carattere a partire dal carattere ASCII 1
        /// </summary>
        /// <returns>Nesusn valore di ritorno</returns>
        protected virtual char[] ReadByteFromSerial()
        {
            try
            {
                char[] dato = new char[1];
                int x;

                // ReadChar blocks until one character arrives or the port's ReadTimeout (15 s)
                // passes. It returns the character as an int.
                DelegateReadByteFromSerial delReadByteFromSerial = new DelegateReadByteFromSerial(this.serialPort.ReadChar);
                IAsyncResult asyncResult = delReadByteFromSerial.BeginInvoke(null, null);

                int timeout = mReadTimeout;
                // For example, the default 3 s gives a 3000 ms wait, which is shorter than the
                // port's own 15 s limit.
                asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

                // Verifica il completamento
                if (asyncResult.IsCompleted)
                {
                    x = delReadByteFromSerial.EndInvoke(asyncResult);
                    dato[0] = System.Convert.ToChar(x);
                }
                else
                {
                    // This exception is caught just below, so callers get null on timeout, never
                    // an exception.
                    throw new TimeoutException(GetRisorsa("ErrTimeoutLetturaByte"));
                }

                LogStampe.Scrivi("<-- " + new string(dato));

                return dato;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Legge fino ad un determinato carattere
        /// </summary>
        /// <param name="carattereFine">Carattere fine stringa</param>
        /// <returns>Stringa letta</returns>
        protected char[] ReadFromSerial(char carattereFine)
        {
            // Wraps the single character as a one-element terminator.
            char[] chiave = new char[1];
            chiave[0] = carattereFine;
            return ReadFromSerial(chiave);
        }

        protected char[] ReadFromSerial(char[] carattereFine)
        {

            // The loop in ReadFromSerialInterna ends only when the terminator arrives. The wait
            // below bounds only how long the caller waits.
            DelegateReadFromSerialUntilChar del = new DelegateReadFromSerialUntilChar(ReadFromSerialInterna);

            IAsyncResult asyncResult = del.BeginInvoke(carattereFine, null, null);


            int timeout = mReadToCharTimeout;
            // Uses the read-to-char timeout, 6 s by default, which is longer than the single-read
            // timeout.
            asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

            // Verifica il completamento
            if (asyncResult.IsCompleted)
            {
                // Letura completata
                return del.EndInvoke(asyncResult);
            }
            else
            {
                throw new TimeoutException(GetRisorsa("ErrTimeoutLetturaByte"));
            }

        }


        private char[] ReadFromSerialInterna(char[] carattereFine)
        {

            // The result includes the terminator at its end.
            char[] resp = new char[0];
            bool continua = true;

            while (continua)
            {
                // Each pass returns whatever is buffered at that moment. It can be empty, and then
                // the loop immediately polls again.
                char[] dato = ReadFromSerial();

                // Controlla che ci sia almeno un carattere
                if (dato != null && dato.Length > 0)
                {
                    // Concatena gli array di char
                    char[] buffer = new char[resp.Length + dato.Length];
                    resp.CopyTo(buffer, 0);
                    dato.CopyTo(buffer, resp.Length);

                    resp = buffer;

                    for (int i = 0; i < carattereFine.Length && resp.Length >= carattereFine.Length; i++)
                    {
                        // Aligns the terminator with the end of the data read so far. For example,
                        // 5 characters and a terminator of 2 compare positions 3 and 4.
                        int posDato = resp.Length - carattereFine.Length + i;

                        if (resp[posDato] != carattereFine[i])
                        {
                            // La stringa continua
                            continua = true;
                            break;

                        }
                        // Set false after each matching position. A later mismatch sets it back to
                        // true and breaks, so only a full match ends the loop.
                        continua = false;
                    }


                }

            }

            LogStampe.Scrivi("<-- " + new string(resp));

            return resp;

        }


        /// <summary>
        /// Legge fino ad un determinato carattere
        /// </summary>
        /// <param name="carattereFine">Carattere fine stringa</param>
        /// <returns>Stringa letta</returns>
        protected char[] ReadFromSerialNew(char carattereFine)
        {
            char[] chiave = new char[1];
            chiave[0] = carattereFine;
            return ReadFromSerialNew(chiave);
        }

        /// <summary>
        /// Legge fino ad un determinato carattere. Usare per leggere stringhe con lunghezza arbitraria
        /// </summary>
        /// <param name="carattereFine">Carattere fine stringa</param>
        /// <returns>Stringa letta</returns>
        protected char[] ReadFromSerialNew(char[] carattereFine)
        {

            // The terminator may be several characters long, and it is matched as a whole string
            // by SerialPort.ReadTo.
            DelegateReadFromSerialUntilChar del = new DelegateReadFromSerialUntilChar(ReadFromSerialInternaNew);

            IAsyncResult asyncResult = del.BeginInvoke(carattereFine, null, null);


            int timeout = mReadToCharTimeout;
            // If the port's own 15 s ReadTimeout is the one hit first, EndInvoke rethrows its
            // TimeoutException.
            asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

            // Verifica il completamento
            if (asyncResult.IsCompleted)
            {
                // Letura completata
                return del.EndInvoke(asyncResult);
            }
            else
            {
                throw new TimeoutException(GetRisorsa("ErrTimeoutLetturaByte"));
            }
        }


        private char[] ReadFromSerialInternaNew(char[] carattereFine)
        {

            string dato = string.Empty;
            // ReadTo removes the terminator from the input and leaves it out of the result. It
            // decodes using the port's Encoding.
            dato = serialPort.ReadTo(new string(carattereFine));

            LogStampe.Scrivi("<-- " + dato);

            return dato.ToCharArray();

        }

        /// <summary>
        /// Invio sulla rete
        /// </summary>
        /// <param name="buffer">Buffer da inviare</param>
        /// <returns>True se l'invio è andato a buon fine, false in caso contrario</returns>
        private bool SendToEthernet(byte[] buffer)
        {
            //  modification has to be synchronized.
            //  Using lock to perform synchronization.
            lock (NetworkStream)
            {
                // Locking on NetworkStream requires a connection to exist first. Apri or
                // CreateConnection must run before any Ethernet write.
                LogStampe.Scrivi("--> " + Encoding.Default.GetString(buffer));

                // If the stream is not writable, nothing is sent, but the method still returns
                // true.
                if (NetworkStream.CanWrite)
                {
                    if (buffer != null)
                    {
                        NetworkStream.Write(buffer, 0, buffer.Length);
                    }
                }
            }
            return true;
        }

        private char[] ReadFromEthernet(char[] carattereFine)
        {
            string carattereFineStringa = new string(carattereFine);

            // ReadTimeout is in seconds and applies to each single byte. For example, 3 gives 3000
            // ms per byte, so a long reply has no overall limit.
            int timeout = this.ReadTimeout * 1000;


            StringBuilder buffer = new StringBuilder();
            int lenght = 0;

            do
            {
                // Dimensione del buffer
                byte[] dato = new byte[1];

                // Ricezione del buffer
                try
                {
                    // Dimensione ricevuta
                    lenght = ReadFromEthernetInterna(dato, timeout, null);
                }
                catch (TimeoutException)
                {
                    throw;
                }

                if (lenght > 0)
                {
                    // Each byte maps to the char with the same code (0 to 255), with no text
                    // decoding.
                    buffer.Append(Convert.ToChar(dato[0]));
                }
                else
                {
                    throw new IOException("Connessione chiusa prima della fine della risposta");
                }


            } while (!(buffer.ToString().EndsWith(carattereFineStringa)));

            LogStampe.Scrivi("<-- " + new string(buffer.ToString().ToCharArray()));

            return buffer.ToString().ToCharArray();

        }

        /// <summary>
        /// Returns exactly numCarToRead characters, reading one byte per pass. Each byte has its
        /// own ReadTimeout wait.
        /// </summary>
        private char[] ReadFromEthernet(int numCarToRead)
        {


            // Converts seconds to milliseconds, the unit ReadFromEthernetInterna expects.
            int timeout = this.ReadTimeout * 1000;


            StringBuilder buffer = new StringBuilder();
            int lenght = 0;

            do
            {
                // Dimensione del buffer
                byte[] dato = new byte[1];

                // Ricezione del buffer
                try
                {
                    // Dimensione ricevuta
                    lenght = ReadFromEthernetInterna(dato, timeout, null);
                }
                catch (TimeoutException)
                {
                    throw;
                }

                if (lenght > 0)
                {
                    buffer.Append(Convert.ToChar(dato[0]));
                }
                else
                {
                    throw new IOException("Connessione chiusa prima della fine della risposta");
                }


            } while (buffer.Length < numCarToRead);

            LogStampe.Scrivi("<-- " + new string(buffer.ToString().ToCharArray()));

            return buffer.ToString().ToCharArray();

        }


        /// <summary>
        /// Lettura dalla rete
        /// </summary>
        /// <param name="buffer">Messaggio ricevuto</param>
        /// <returns>Numero di byte ricevuti</returns>
        private int ReadFromEthernetInterna(byte[] buffer, int timeout, int? numcar)
        {


            //  modification has to be synchronized
            lock (this.NetworkStream)
            {
                // A non-readable stream yields 0, and the calling loops then stop with an IOException.
                if (NetworkStream.CanRead)
                {
                    // ********** Attenzione ********** 
                    // Se il buffer ritornato dalla stampante e' lungo meno di 1024
                    // allora devono essere passate le informazioni sulla sua lunghezza

                    // Se il buffer e' nullo, allora si legge un byte per volta
                    if (buffer == null) buffer = new byte[1];

                    // Legge un numero di byte pari alla dimensione del buffer o numCar
                    IAsyncResult asyncResult = this.NetworkStream.BeginRead(buffer, 0, numcar != null ? (int)numcar : buffer.Length, null, null);

                    // timeout is in milliseconds here. When the wait expires, the BeginRead stays
                    // pending on the stream.
                    bool success = asyncResult.AsyncWaitHandle.WaitOne(timeout, false);

                    if (success)
                    {
                        // EndRead can return 0 when the remote side has closed the connection.
                        return NetworkStream.EndRead(asyncResult);

                    }
                    else
                    {
                        // The message shows whole seconds. For example, 3000 ms appears as "3".
                        throw new TimeoutException(string.Format(this.GetRisorsa("ErrTimeoutScaduto"), (timeout / 1000).ToString()));
                    }
                }
                else
                {
                    return 0;
                }
            }


        }

        public void ImpostaEthernet(string indirizzo, int porta)
        {

            IPAddress ipAddress = null;

            try
            {
                // An IP literal is used as is. Anything that does not parse falls through to a DNS
                // lookup.
                ipAddress = IPAddress.Parse(indirizzo);
            }
            catch
            {
                ipAddress = null;
            }

            if (ipAddress == null)
            {
                IPHostEntry ipHostEntry = Dns.GetHostEntry(indirizzo);
                if (ipHostEntry == null || ipHostEntry.AddressList == null || ipHostEntry.AddressList.Length == 0)
                {
                    throw new Exception(GetRisorsa("ErrIndirizzoIP"));
                }

                // Only the first resolved address is used. It may be IPv6 if the resolver lists
                // that first.
                ipAddress = ipHostEntry.AddressList[0];
            }

            // ServerAddress is static, so the endpoint set here applies to every instance in the
            // process.
            IPEndPoint newserverAddress = new IPEndPoint(ipAddress, porta);

            // If the server address changes reset the connection
            if (ServerAddress != null && !ServerAddress.Equals(newserverAddress))
            {
                this.ResetConnection();
            }

            ServerAddress = newserverAddress;
        }

        /// <summary>
        /// Create the connection with the server using client socket
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void CreateConnection()
        {

            // An existing client and stream are reused without checking that the link is still
            // alive.
            if (TcpClient == null || NetworkStream == null)
            {
                // Clears any half-built state so that client and stream are both created fresh.
                this.ResetConnection();

                if (ServerAddress == null)
                {
                    throw new Exception(GetRisorsa("ErrIndirizzoNonImpostato"));
                }

                try
                {
                    TcpClient = new TcpClient();

                    // Disable Nagel Algorithm
                    TcpClient.NoDelay = true;

                    // TcpClient create the new socket connection to the server
                    TcpClient.Connect(ServerAddress);

                    // Retrieve the client stream
                    NetworkStream = TcpClient.GetStream();

                }
                catch
                {
                    // On failure, fields are reset so the next call tries a fresh connection
                    // instead of reusing a broken one.
                    this.ResetConnection();
                    throw;
                }
            }
        }

        /// <summary>
        /// Resets the clien socket connection
        /// </summary>
        [MethodImpl(MethodImplOptions.Synchronized)]
        public void ResetConnection()
        {

            // Each release is wrapped separately, so a failure closing the stream still lets the
            // client close. Both fields end up null when the releases succeed.
            try
            {
                if (NetworkStream != null)
                {
                    NetworkStream.Dispose();
                    NetworkStream = null;
                }
            }
            catch { }

            try
            {
                if (TcpClient != null)
                {
                    TcpClient.Close();
                    TcpClient = null;
                }
            }
            catch { }

        }


        /// <summary>
        /// Invia alla seriale un array di caratteri
        /// </summary>
        /// <param name="array"></param>
        /// <param name="delay">Ritardo in secondi dell'invio di un telecomando</param>
        /// <returns></returns>
        protected virtual bool SendToSerialCharXChar(char[] array, int delay)
        {
            bool result = false;

            DelegateSendToSerialCharXChar del = new DelegateSendToSerialCharXChar(SendToSerialCharXCharInterna);

            IAsyncResult asyncResult = del.BeginInvoke(array, delay, null, null);

            int timeout = mSendTimeout;

            // The send timeout covers the whole paced send. A long array with a delay can exceed
            // it, and then the result is false while sending goes on.
            asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

            // Verifica il completamento
            if (asyncResult.IsCompleted)
            {
                // Invio completato
                result = del.EndInvoke(asyncResult);
            }

            return result;

        }

        private bool SendToSerialCharXCharInterna(char[] array, int delay)
        {
            // Locking on serialPort requires the port object to exist. On Ethernet it is null and
            // the lock throws.
            lock (this.serialPort)
            {
                if (array != null && (serialPort != null && serialPort.IsOpen))
                {
                    // delay is passed to Thread.Sleep, so it is in milliseconds. 0 or less sends
                    // the whole array in one write.
                    if (delay > 0)
                    {
                        // Invio un telecomando alla volta
                        for (int indice = 0; indice < array.Length; indice++)
                        {
                            // Attendo dopo l'invio di ciascun telecomando
                            System.Threading.Thread.Sleep(delay);

                            serialPort.Write(array, indice, 1);
                        }

                    }
                    else
                    {
                        serialPort.Write(array, 0, array.Length);

                    }
                    return true;
                }
                else
                {
                    throw new Exception(GetRisorsa("ErrSerialeChiusa"));
                }
            }
        }

        #region " Metodi non utilizzati "

        /// <summary>
        /// Always reports true here. Derived classes print through Stampa(string, string) and
        /// StampaComando.
        /// </summary>
        public override bool Stampa()
        {
            return true;
        }

        #endregion
    }
}
