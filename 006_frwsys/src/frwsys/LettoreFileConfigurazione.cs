using System;
using System.Collections;
using System.Collections.Specialized;
using System.Configuration;
using System.IO;
using System.Xml;

namespace frwsys
{
    /// <summary>
    /// Lettura del file di configurazione (elemento radice ParametriConfigurazione). Il file e' quello
    /// indicato dalla chiave appSettings PathFileConfigurazione, altrimenti ParametriConfigurazione.xml
    /// nella cartella dell'applicazione.
    /// </summary>
    public static class LettoreFileConfigurazione
    {
        public const string NomeFileDefault = "ParametriConfigurazione.xml";

        private static XmlDocument mDocumento;

        /// <summary>
        /// Se vero le impostazioni non vengono lette dal file (es. durante la sua creazione in installazione).
        /// </summary>
        public static bool DisabilitaFileConfigurazione { get; set; }

        public static string PathFile
        {
            get
            {
                string path = ConfigurationManager.AppSettings[CostantiComuni.chiaveFileConfigurazione];
                return string.IsNullOrEmpty(path) ? Path.Combine(AppDomain.CurrentDomain.BaseDirectory, NomeFileDefault) : path;
            }
        }

        public static void LeggiFile()
        {
            string path = PathFile;
            if (!File.Exists(path))
                throw new ErroreFileConfigurazione(string.Format("Il file di configurazione '{0}' non esiste", path));
            XmlDocument documento = new XmlDocument();
            try
            {
                documento.Load(path);
            }
            catch (XmlException e)
            {
                throw new ErroreFileConfigurazione(string.Format("Il file di configurazione '{0}' non e' un xml valido: {1}", path, e.Message));
            }
            mDocumento = documento;
        }

        /// <summary>
        /// Attributi (nome - valore) di ciascun elemento del path.
        /// </summary>
        public static IList GetAttributiElemento(string pathXml)
        {
            ArrayList res = new ArrayList();
            foreach (XmlElement elemento in Seleziona(pathXml))
                res.Add(Attributi(elemento, new ListDictionary()));
            return res;
        }

        /// <summary>
        /// Come GetAttributiElemento, con in piu' gli attributi dell'elemento figlio che descrive il tipo
        /// di connessione, il cui nome e' il valore della chiave TipoDB (es. &lt;ConnessioneDB nome="x"&gt;&lt;SqlServer server="s"/&gt;).
        /// </summary>
        public static IList GetAttributiConnessione(string pathXml)
        {
            ArrayList res = new ArrayList();
            foreach (XmlElement elemento in Seleziona(pathXml))
            {
                IDictionary attributi = Attributi(elemento, new ListDictionary());
                foreach (XmlNode figlio in elemento.ChildNodes)
                {
                    if (figlio is XmlElement)
                    {
                        attributi[CostantiComuni.chiaveTipoDB] = figlio.Name;
                        Attributi((XmlElement)figlio, attributi);
                    }
                }
                res.Add(attributi);
            }
            return res;
        }

        /// <summary>
        /// Testo di ciascun elemento del path.
        /// </summary>
        public static IList GetValoreElemento(string pathXml)
        {
            ArrayList res = new ArrayList();
            foreach (XmlElement elemento in Seleziona(pathXml))
                res.Add(elemento.InnerText);
            return res;
        }

        private static XmlNodeList Seleziona(string pathXml)
        {
            if (mDocumento == null)
                throw new ErroreFileConfigurazione("Il file di configurazione non e' stato letto");
            return mDocumento.SelectNodes(pathXml);
        }

        private static IDictionary Attributi(XmlElement elemento, IDictionary attributi)
        {
            foreach (XmlAttribute attributo in elemento.Attributes)
                attributi[attributo.Name] = attributo.Value;
            return attributi;
        }
    }
}
