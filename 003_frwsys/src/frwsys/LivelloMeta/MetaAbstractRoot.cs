using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Rappresenta un livello di metadati da alto livello come: metadati del BO o Master Database
    /// </summary>
    public abstract class MetaAbstractRoot
    {
        /// <summary>
        /// Holds the comments gathered on read and written back after the serialized root on save.
        /// It is excluded from the XML itself so the comments are not duplicated as data.
        /// </summary>
        private String mCommentiInXML;
        /// <summary>
        /// Restituisce il tipo di metadati che è
        /// </summary>
        [XmlIgnoreAttribute()]
        public abstract TipoMetadati TipoMetadati
        {get;}

        /// <summary>
        /// Contiene un elenco di commenti trovati all'interno del file xml di origine e recuperati durante la lettura.
        /// Non viene serializzata nel file xml
        /// </summary>
        [XmlIgnoreAttribute()]
        public String CommentiInXML
        {
            get
            {
                return this.mCommentiInXML;
            }
            set
            {
                this.mCommentiInXML = value;
            }
        }
    }
}
