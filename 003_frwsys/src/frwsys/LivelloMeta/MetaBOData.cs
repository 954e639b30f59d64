using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Radice dei metadati BOData: le entita' con attributi di BO e Data.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example/BOData")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vendor.example/BOData", IsNullable=false)]
    public class MetaBOData : MetaAbstractRoot
    {
        public override TipoMetadati TipoMetadati
        {
            get { return TipoMetadati.MetaBOData; }
        }

        [System.Xml.Serialization.XmlElementAttribute("Entita")]
        public MetaBODataEntita[] Entita { get; set; }
    }
}
