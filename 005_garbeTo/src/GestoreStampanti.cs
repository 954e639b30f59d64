using System;
using System.Drawing.Printing;

namespace garbeTo
{
    /// <summary>
    /// Classi astratta per la stampa
    /// </summary>
    public abstract class GestoreStampanti
    {
        /// <summary>
        /// Metodo astratto per la stampa
        /// </summary>
        /// <returns></returns>
        public abstract bool Stampa();
    }

    /// <summary>
    /// Gestore per la stampa mediante driver
    /// </summary>
    public class GestoreStampantiDriver : GestoreStampanti
    {

        #region " Variabili "
        /// <summary>
        /// The signature matches Stampa(PrintDocument), so that overload can run through
        /// BeginInvoke in the timed version.
        /// </summary>
        private delegate void DelegateStampa(PrintDocument doc);
        private string mNomeStampante;
        private EnumLingua mLingua = EnumLingua.ITALIANO;
        #endregion

        /// <summary>
        /// La stampa non è utilizzata
        /// </summary>
        /// <returns></returns>
        public override bool Stampa()
        {
            // The parameterless override does nothing here and always reports false. Printing goes
            // through the overloads below.
            return false;
        }

        /// <summary>
        /// Nome della stampante
        /// </summary>
        public string NomeStampante
        {
            get { return mNomeStampante; }
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="nomeStampante">Nome della stampante</param>
        /// <param name="lingua">Lingua del gestore</param>
        public GestoreStampantiDriver(string nomeStampante, EnumLingua lingua)
        {
            mNomeStampante = nomeStampante;
            mLingua = lingua;

        }

        /// <summary>
        /// Stampa un documento
        /// </summary>
        /// <param name="doc">Documento da stampare</param>
        public void Stampa(PrintDocument doc)
        {
            // This runs synchronously with no time limit. Exceptions from the driver reach the
            // caller.
            doc.Print();
        }


        /// <summary>
        /// Stampa un documento entro un certo tempo
        /// </summary>
        /// <param name="doc">Documento da stampare</param>       
        /// <param name="timeout">Tempo di timeout in secondi</param>
        /// Eccezione <returns></returns>
        public void Stampa(PrintDocument doc, int timeout)
        {
            // A timeout of 0 means wait with no limit, on the calling thread.
            if (timeout == 0)
            {
                Stampa(doc);
            }
            else
            {

                DelegateStampa delStampa = new DelegateStampa(Stampa);

                // The print runs on a thread-pool thread, so the caller can stop waiting while the
                // driver is still busy.
                IAsyncResult asyncResult = delStampa.BeginInvoke(doc, null, null);

                // The timeout is in seconds and WaitOne takes milliseconds, so 5 becomes 5000 ms.
                asyncResult.AsyncWaitHandle.WaitOne(timeout * 1000, false);

                // Verifica il completamento
                if (asyncResult.IsCompleted)
                {
                    // La stampa è andata a buon fine
                    delStampa.EndInvoke(asyncResult);
                }
                else
                {

                    // The print started by BeginInvoke is not stopped by this exception and may
                    // still finish afterwards.
                    throw new TimeoutException(Multilingua.GetRisorsa("TimeoutStampa", mLingua));
                }
            }
        }


        /// <summary>
        /// Stampa delle righe
        /// </summary>
        /// <param name="righe">Righe ne delle righe</param>
        /// <returns>Nessun valore di ritorno</returns>
        public void Stampa(string[] righe)
        {
            // A null or empty array sends nothing.
            if (righe != null && righe.Length > 0)
            {
                // Lines are joined with CRLF between them and none after the last one. For
                // example, {"A","B"} is sent as "A\r\nB".
                string stringaRighe = string.Join("\r\n", righe);
                RawPrinterHelper.SendStringToPrinter(NomeStampante, stringaRighe);
            }
        }

        /// <summary>
        /// Stampa una riga
        /// </summary>
        /// <param name="riga">Riga della stampa</param>
        /// <returns>Nessun valore di ritorno</returns>
        public void Stampa(string riga)
        {
            // A null or empty string sends nothing.
            if (!string.IsNullOrEmpty(riga))
            {
                RawPrinterHelper.SendStringToPrinter(NomeStampante, riga);
            }
        } 
    }
}
