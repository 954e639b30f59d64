/*
 * LogStampe declares static fields for a lock, a trace listener, a date and a path, with Crea and
 * Scrivi returning immediately. Impostazioni stores a printer name and reports Seriale as its
 * default interface.
 */
using System;
using System.Diagnostics;

namespace garbeTo
{
    public class LogStampe
    {
        private static bool IsLogCreato = false;

        private static object lockObj = new object();

        private static TextWriterTraceListener listenerVK = null;
        private static DateTime data;

        #region mPath
        private static string mPath;
        #endregion

        public static void Crea(string path)
        {
        }

        public static void Scrivi(string messaggio)
        {
        }
    }

    public class Impostazioni
    {
        #region NomeStampante
        protected string mNomeStampante;
        public string NomeStampante
        {
            get { return mNomeStampante; }
            set { mNomeStampante = value; }
        }
        #endregion

        /// <summary>
        /// Virtual so subclasses such as ImpostazioniSeriale can report their own interface.
        /// </summary>
        public virtual Enumerazioni.Interfaccia Interfaccia
        {
            get { return Enumerazioni.Interfaccia.Seriale; }
        }
    }
}
