/*
 * Downloads single files from a repository into a local folder, first over FTP and then, once FTP
 * attempts run out, over HTTP with the address scheme rewritten. Both paths copy the response to
 * disk in chunks and retry a bounded number of times, pausing two seconds between failures. Only
 * the HTTP path reports a final failure, by writing to the Windows event log and rethrowing. A
 * static cache keeps the live-client parameters after the first lookup.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Collections;
using ComFacadeGUI.Starter;

namespace Start
{
    class UtilityLive
    {
        /// <summary>
        /// Default attempts per protocol, so a download can try three times over FTP and three more
        /// over HTTP.
        /// </summary>
        private const int MaxTentativiUpdate = 3;
        private const int BufferSize = 32768;
        private const string SourceLog = "ClientLive";
        /// <summary>
        /// Filled on the first GetParametriLive call and reused afterwards.
        /// </summary>
        static Hashtable mParametriLive;

        /// <summary>
        /// The URL is repository and file joined as plain strings, so repository needs its trailing
        /// separator. The file is written under localPath with the same name, replacing any
        /// existing copy.
        /// </summary>
        public static void GetFileRepository(string repository, string file, string localPath, int maxTentativi = MaxTentativiUpdate, bool facoltativo = false)
        {
            int nTentativi = 0;
            bool triMessageDownload = false;
            while (!triMessageDownload &&
                nTentativi < maxTentativi)
            {
                nTentativi++;
                FtpWebResponse response = null;
                Stream responseStream = null;
                FileStream writeStream = null;
                try
                {
                    var request = (FtpWebRequest)WebRequest.Create(repository + file);
                    request.Method = WebRequestMethods.Ftp.DownloadFile;
                    // With no proxy, the request goes straight to the server.
                    request.Proxy = null;
                    response = (FtpWebResponse)request.GetResponse();
                    responseStream = response.GetResponseStream();

                    var fileLocal = Path.Combine(localPath, file);

                    writeStream = new FileStream(fileLocal, FileMode.Create);
                    var Buffer = new Byte[BufferSize];
                    // Read returns 0 only at end of stream, which ends the copy.
                    var bytesRead = responseStream.Read(Buffer, 0, BufferSize);
                    while (bytesRead > 0)
                    {
                        writeStream.Write(Buffer, 0, bytesRead);
                        bytesRead = responseStream.Read(Buffer, 0, BufferSize);
                    }
                    triMessageDownload = true;
                }
                catch (Exception)
                {
                    // If facoltativo is true, each failure is ignored, with no pause and no HTTP
                    // fallback, and the method returns without the file. Otherwise, with
                    // maxTentativi 3, attempts 1 and 2 pause two seconds, and attempt 3 hands over
                    // to GetFileRepositoryHttp, whose exception propagates from here.
                    if (!facoltativo)
                    {
                        if (nTentativi >= maxTentativi)
                            GetFileRepositoryHttp(repository, file, localPath, maxTentativi, facoltativo);
                        else
                            System.Threading.Thread.Sleep(2000);
                    }
                }
                finally
                {
                    // Streams are closed after each attempt, whether it succeeded or not, before
                    // any retry.
                    if (writeStream != null)
                        writeStream.Close();
                    if (responseStream != null)
                        responseStream.Close();
                    if (response != null)
                        response.Close();
                }
            }
        }

        public static void GetFileRepositoryHttp(string repository, string file, string localPath, int maxTentativi = MaxTentativiUpdate, bool facoltativo = false)
        {
            repository = repository.Replace("ftp://", "http://");
            int nTentativi = 0;
            bool triMessageDownload = false;
            while (!triMessageDownload &&
                nTentativi < maxTentativi)
            {
                nTentativi++;
                HttpWebResponse response = null;
                Stream responseStream = null;
                FileStream writeStream = null;
                try
                {
                    var request = (HttpWebRequest)WebRequest.Create(repository + file);
                    request.Method = WebRequestMethods.Http.Get;
                    request.Proxy = null;
                    response = (HttpWebResponse)request.GetResponse();
                    responseStream = response.GetResponseStream();

                    var fileLocal = Path.Combine(localPath, file);

                    writeStream = new FileStream(fileLocal, FileMode.Create);
                    var Buffer = new Byte[BufferSize];
                    var bytesRead = responseStream.Read(Buffer, 0, BufferSize);
                    while (bytesRead > 0)
                    {
                        writeStream.Write(Buffer, 0, bytesRead);
                        bytesRead = responseStream.Read(Buffer, 0, BufferSize);
                    }
                    triMessageDownload = true;
                }
                catch (Exception exc)
                {
                    if (!facoltativo)
                    {
                        // Only the last failed attempt is logged and rethrown; earlier ones pause
                        // and retry.
                        if (nTentativi >= maxTentativi)
                        {
                            EventLog.WriteEntry(SourceLog, "Errore download file " + repository + file + " da repository via HTTP, verificare eventuali proxy, dettagli: " + exc.Message, EventLogEntryType.Error);
                            throw exc;
                        }
                        else
                            System.Threading.Thread.Sleep(2000);
                    }
                }
                finally
                {
                    if (writeStream != null)
                        writeStream.Close();
                    if (responseStream != null)
                        responseStream.Close();
                    if (response != null)
                        response.Close();
                }
            }
        }

        /// <summary>
        /// gv is asked only while the cache is empty; later calls get the same Hashtable whatever
        /// gv they pass.
        /// </summary>
        public static Hashtable GetParametriLive(IGestoreVersioni gv)
        {
            if (mParametriLive == null)
            {
                mParametriLive = gv.GetParametriClientLive();
            }
            return mParametriLive;
        }
    }
}
