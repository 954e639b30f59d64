/*
 * Reads and writes framework metadata, and arbitrary objects, as XML through XmlSerializer, using
 * ValoriDiDefault.ENCODING_XML for files and strings. Metadata readers pick a serializer from a
 * lazily built array whose indexes follow TipoMetaDatiInXml.GetTypes. After deserializing, they
 * re-read the same stream from the start to collect every XML comment into CommentiInXML, and the
 * writer appends those comments after the serialized document. FileInfo and String overloads open
 * a StreamReader, delegate to the StreamReader overload and wrap any failure in
 * InvalidOperationException. The generic Deserializza and Serializza follow the same pattern for
 * any type, with a new serializer on each call.
 */
using System;
using System.IO;
using System.Xml;
using System.Xml.Serialization;
using System.Text;
using System.Xml.Linq;
using frwsys.LivelloMeta;

namespace frwsys
{
    /// <summary>
    /// Classe per la manipolazione di file xml.
    /// </summary>
    public static class  Xml
    {
        /// <summary>
        /// Holds one serializer per entry of TipoMetaDatiInXml.GetTypes, at the same index, so
        /// index lookups by type and by TipoMetadati both land here.
        /// </summary>
        private static XmlSerializer[] mSerializzatoriMetadatiFramwework;
        private static XmlSerializer[] SerializzatoriMetadatiFramwework
        {
            get
            {
                // Built on first access and reused afterwards, so the metadata serializers are
                // created once per process.
                if (mSerializzatoriMetadatiFramwework == null)
                {
                    mSerializzatoriMetadatiFramwework = new XmlSerializer[TipoMetaDatiInXml.GetTypes.Length];
                    for (int i = 0; i < TipoMetaDatiInXml.GetTypes.Length; i++)
                    {
                        mSerializzatoriMetadatiFramwework[i] = new XmlSerializer
                            (TipoMetaDatiInXml.GetTypes[i]);
                    }
                }
                return Xml.mSerializzatoriMetadatiFramwework;
            }
        }
        #region Metodi per la lettura e serializzazione dei Metadati

        /// <exception cref="NotImplementedException">Il Tipo di metadati dovuti a quel tipo non è ammesso.</exception>
        public static T LeggiMetadatiFramework<T>(StreamReader streamReader) where T : MetaAbstractRoot
        {
            if (streamReader == null)
            {
                throw new ArgumentNullException("streamReader");
            }
            T ret = default(T);

            XmlReader reader = null;
            Type tipo = typeof(T);
            int tipoCorretto = -1;
            // The search has no break, so the last matching index is kept. If T is not listed, -1
            // leads to NotImplementedException before anything is read.
            for (int t = 0; t < TipoMetaDatiInXml.GetTypes.Length; t++)
            {
                if (TipoMetaDatiInXml.GetTypes[t] == tipo)
                {
                    tipoCorretto = t;
                }
            }
            if (tipoCorretto == -1)
            {
                throw new System.NotImplementedException("Errore Tipo in lettura non gestito.");
            }

            try
            {
                reader = XmlReader.Create(streamReader);
                // CanDeserialize checks only that the root element is the one this serializer
                // expects, so a file holding a different metadata type is rejected here.
                if (SerializzatoriMetadatiFramwework[tipoCorretto].CanDeserialize(reader))
                {
                    ret = (T)SerializzatoriMetadatiFramwework[tipoCorretto].Deserialize(reader);
                    // ExtractComment rewinds BaseStream to 0 and parses the whole document again,
                    // so the stream must be seekable. It also closes that stream, which leaves the
                    // caller's StreamReader unusable afterwards.
                    ret.CommentiInXML = ExtractComment(streamReader.BaseStream);
                }
                else
                {
                    throw new System.InvalidOperationException("Il tipo indicato non corrisponde al tipo contenuto nel file.");
                }
            }
            catch (Exception error)
            {
                // Every failure, including the type mismatch above, reaches the caller as a plain
                // Exception that wraps the original.
                throw new Exception("Impossibile estrarre i metadati del framework dallo stream selezionato", error);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ret;
        }
        public static T LeggiMetadatiFramework<T>(FileInfo file) where T : MetaAbstractRoot
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            if (!file.Exists)
            {
                throw new System.IO.FileNotFoundException("File " + file.FullName + " inesistente");
            }
            T ret = default(T);
            StreamReader reader = null;
            try
            {
                // This StreamReader constructor still honours a byte order mark, so a BOM in the
                // file overrides ENCODING_XML.
                reader = new StreamReader(file.FullName, ValoriDiDefault.ENCODING_XML);
                ret = LeggiMetadatiFramework<T>(reader);
            }
            catch (Exception e)
            {

                // Wraps again, so a caller sees InvalidOperationException around Exception around
                // the original cause.
                throw new InvalidOperationException("Impossibile leggere il contenuto :" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    // The underlying stream was already closed by ExtractComment, and closing it
                    // again does not throw.
                    reader.Close();
                }
            }
            return ret;
        }
        public static MetaAbstractRoot LeggiMetadatiFramework(StreamReader streamReader)
        {
            if (streamReader == null)
            {
                throw new ArgumentNullException("streamReader");
            }
            MetaAbstractRoot ret = null;
            XmlReader reader = null;
            bool letto = false;
            try
            {
                reader = XmlReader.Create(streamReader);
                // Tries serializers in GetTypes order and uses the first whose root element
                // matches, so the file's root element alone decides the returned subclass.
                for (int i = 0; i < SerializzatoriMetadatiFramwework.Length; i++)
                {
                    if (SerializzatoriMetadatiFramwework[i].CanDeserialize(reader))
                    {
                        ret = (MetaAbstractRoot)SerializzatoriMetadatiFramwework[i].Deserialize(reader);
                        ret.CommentiInXML = ExtractComment(streamReader.BaseStream);
                        letto = true;
                        break;
                    }
                }
                // Content that no serializer recognises ends here, and the catch below wraps the
                // error again in a plain Exception.
                if (!letto)
                {
                    throw new System.InvalidOperationException("Tipo di formato non riconosciuto.");
                }
            }
            catch (Exception error)
            {
                throw new Exception("Impossibile estrarre i metadati del framework dallo stream selezionato", error);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ret;
        }
        public static MetaAbstractRoot LeggiMetadatiFramework(FileInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            if (!file.Exists)
            {
                throw new System.IO.FileNotFoundException("File " + file.FullName + " inesistente");
            }
            MetaAbstractRoot ret = null;
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(file.FullName, ValoriDiDefault.ENCODING_XML);
                ret = LeggiMetadatiFramework(reader);
            }
            catch (Exception e)
            {

                throw new InvalidOperationException("Impossibile leggere il contenuto :" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ret;
        }
        public static MetaAbstractRoot LeggiMetadatiFramework(String contenutoFile)
        {
            if (contenutoFile == null)
            {
                throw new ArgumentNullException("contenutoFile");
            }
            MetaAbstractRoot ret = null;
            MemoryStream ms = null;
            StreamReader sr = null;
            try
            {
                byte[] content = ValoriDiDefault.ENCODING_XML.GetBytes(contenutoFile);
                // A MemoryStream is seekable, which the comment pass in ExtractComment needs once
                // the deserializer has consumed the data.
                ms = new MemoryStream(content);
                sr = new StreamReader(ms);
                ret = LeggiMetadatiFramework(sr);
            }
            catch (Exception e)
            {

                throw new InvalidOperationException("Impossibile leggere il contenuto :" + e.Message, e);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (ms != null)
                {
                    ms.Close();
                }
            }
            return ret;
        }
        
        public static void ScriviMetadatiFramework(FileInfo file, MetaAbstractRoot root)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            
            //Se non esiste la cartella di destinazione la creo.
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }

            // Any existing file is removed first. When root is null, an empty file is written, and
            // the readers above cannot parse it.
            frwsys.FileInfoExtension.DeleteSafe(file);
            if (root == null)
            {
                frwsys.FileInfoExtension.Write(file, String.Empty, frwsys.ValoriDiDefault.ENCODING_XML);
            }
            else
            {
                XmlSerializer serializer = null;
                StreamWriter writer = null;
                try
                {
                    //Ricavo il serializzatore giusto
                    serializer = SerializzatoriMetadatiFramwework[(int)root.TipoMetadati];

                    // The serializer is chosen by casting TipoMetadati to int, so each enum value
                    // must equal the index of its type in TipoMetaDatiInXml.GetTypes. The readers
                    // find the index by type instead. The false argument overwrites rather than
                    // appends.
                    writer = new StreamWriter(file.FullName, false, ValoriDiDefault.ENCODING_XML);
                    serializer.Serialize(writer, root);
                    // Comments are written after the root element closes, separated by two blank
                    // lines. ExtractComment also collects top-level comments, so a load-save cycle
                    // moves comments from anywhere in the file to the end without duplicating
                    // them.
                    if (!String.IsNullOrEmpty(root.CommentiInXML))
                    {
                        writer.WriteLine();
                        writer.WriteLine();
                        writer.Write(root.CommentiInXML);
                    }
                }
                finally
                {
                    if (writer != null)
                    {
                        writer.Close();
                    }
                }
                // Refreshes the cached state so Exists and Length on the caller's FileInfo
                // describe the file just written.
                file.Refresh();
            }
        }
        #endregion

        #region Metodi per la gestione dei nodi XML
        /// <summary>
        /// Legge il valore dell'attributo indicato dal nodo selezionato
        /// Se il valore dell'attributo non viene trovato, restituisce String.Empty;
        /// </summary>
        public static string LeggiAttributoFromNodo(XmlNode nodo, string nomeAttributo)
        {
            // A missing node or attribute gives "" rather than null, so callers can compare the
            // result without a null check.
            string ret = "";
            if ((nodo != null) && (nodo.Attributes[nomeAttributo] != null))
            {
                ret = nodo.Attributes[nomeAttributo].Value;
            }
            return ret;
        }
        #endregion
        #region Metodi per la lettura e serializzazione Generici

        /// <exception cref="System.InvalidOperationException">Contenuto non valido.</exception>
        public static T Deserializza<T>(StreamReader streamReader, XmlSerializer xmlser)
        {
            if (streamReader == null)
            {
                throw new ArgumentNullException("streamReader");
            }
            if (xmlser == null)
            {
                throw new ArgumentNullException("xmlser");
            }
            T ret = default(T);
            XmlReader reader = null;


            try
            {
                reader = XmlReader.Create(streamReader);
                // CanDeserialize only peeks at the root element. A mismatch throws
                // InvalidCastException, which the catch below turns into
                // InvalidOperationException.
                if (xmlser.CanDeserialize(reader))
                {
                    ret = (T)xmlser.Deserialize(reader);
                }
                else
                {
                    throw new InvalidCastException("Tipo del contenuto non corrispondente al tipo " + typeof(T).Name);
                }
            }
            catch (Exception error)
            {
                throw new InvalidOperationException("Contenuto non valido.", error);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ret;
        }
        public static T Deserializza<T>(FileInfo file)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            if (!file.Exists)
            {
                throw new System.IO.FileNotFoundException("File " + file.FullName + " inesistente");
            }
            T ret = default(T);
            StreamReader reader = null;
            try
            {
                reader = new StreamReader(file.FullName, ValoriDiDefault.ENCODING_XML);
                // A new XmlSerializer is built for T on each call, unlike the cached metadata
                // serializers.
                ret = Deserializza<T>(reader, new XmlSerializer(typeof(T)));
            }
            catch (Exception e)
            {

                throw new InvalidOperationException("Impossibile leggere il contenuto :" + e.Message, e);
            }
            finally
            {
                if (reader != null)
                {
                    reader.Close();
                }
            }
            return ret;
        }
        public static T Deserializza<T>(String contenutoFile)
        {
            if (contenutoFile == null)
            {
                throw new ArgumentNullException("contenutoFile");
            }
            T ret = default(T);
            MemoryStream ms = null;
            StreamReader sr = null;
            try
            {
                byte[] content = ValoriDiDefault.ENCODING_XML.GetBytes(contenutoFile);
                ms = new MemoryStream(content);
                sr = new StreamReader(ms);
                // The MemoryStream is filled with ENCODING_XML bytes, and the StreamReader decodes
                // it with its own default detection.
                ret = Deserializza<T>(sr, new XmlSerializer(typeof(T)));
            }
            catch (Exception e)
            {

                throw new InvalidOperationException("Impossibile leggere il contenuto :" + e.Message, e);
            }
            finally
            {
                if (sr != null)
                {
                    sr.Close();
                }
                if (ms != null)
                {
                    ms.Close();
                }
            }
            return ret;
        }
        
        public static void Serializza<T>(FileInfo file, T elementRoot)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }
            //Se non esiste la cartella di destinazione la creo.
            if (!file.Directory.Exists)
            {
                file.Directory.Create();
            }
            // Uses the same sequence as ScriviMetadatiFramework, creating the folder and deleting
            // the old file before writing, but without the comment tail.
            frwsys.FileInfoExtension.DeleteSafe(file);
            XmlSerializer serializer = null;
            StreamWriter writer = null;
            try
            {
                //Ricavo il serializzatore giusto
                serializer = new XmlSerializer(typeof(T));
                writer = new StreamWriter(file.FullName, false, ValoriDiDefault.ENCODING_XML);
                if (elementRoot == null)
                {
                    serializer.Serialize(writer, default(T));
                }
                else
                {
                    serializer.Serialize(writer, elementRoot);
                }
            }
            finally
            {
                if (writer != null)
                {
                    writer.Close();
                }
            }
            // Refreshes the FileInfo so the caller sees the written file's current state.
            file.Refresh();
        }
        #endregion

        #region Commenti
        /// <summary>
        /// Chiude lo stream di dati dopo l'estrazione dei commenti.
        /// </summary>        
        public static String ExtractComment(Stream stream)
        {
            // Per its summary, this method closes the given stream: closing streamReader in the
            // finally block also closes the underlying stream.
            if (stream == null)
            {
                throw new ArgumentNullException("stream");
            }
            StringBuilder ret = new StringBuilder();
            StreamReader streamReader = null;
            XmlReader xmlReader = null;
            try
            {
                // Rewinding lets a stream that the deserializer has already consumed be parsed
                // again from the first byte. A non-seekable stream throws here, and the catch
                // wraps that error.
                stream.Position = 0;
                streamReader = new StreamReader(stream);
                xmlReader = XmlReader.Create(streamReader);
                XDocument xmlDoc = XDocument.Load(xmlReader);
                // Top-level nodes include comments before and after the root element, which is how
                // comments appended by ScriviMetadatiFramework are found again.
                foreach (XNode nodoXml in xmlDoc.Nodes())
                {
                    ExtractCommentFromNode(nodoXml, ret);
                }
            }
            catch (Exception error)
            {
                throw new InvalidOperationException("Impossibile estrarre i commenti", error);
            }
            finally
            {
                if (xmlReader != null)
                {
                    xmlReader.Close();
                }
                if (streamReader != null)
                {
                    streamReader.Close();
                }
            }
            return ret.ToString();
        }
        private static void ExtractCommentFromNode(XNode node, StringBuilder outputCommentiTrovati)
        {
            if (node.NodeType == XmlNodeType.Comment)
            {
                // XComment.ToString returns the full "<!--text-->" markup, so the collected text
                // can be written back verbatim after a serialized document.
                outputCommentiTrovati.AppendLine(((XComment)node).ToString());
            }
            XElement element = node as XElement;
            // Recursion goes only through elements. Attributes are not nodes in LINQ to XML, so
            // they are never visited.
            if ((element != null) && (element.Nodes() != null))
            {
                foreach (XNode child in element.Nodes())
                {
                    ExtractCommentFromNode(child, outputCommentiTrovati);
                }
            }
        }
        #endregion
    }
}
