/*
 * Models device configuration for XmlSerializer: the root holds a list of cards written as
 * repeated Tessera elements, each giving a card type, an active flag and code settings.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Utility
{
    public class ConfigDispositivi
    {
        [XmlArrayItem("Tessera", IsNullable = false)]
        public List<ConfigDispositiviTessera> Tessere { get; set; }

        public ConfigDispositivi()
        {
            this.Tessere = new List<ConfigDispositiviTessera>();
        }
    }
    
    public class ConfigDispositiviTessera
    {

        public byte Tipo { get; set; }
        public bool IsAttiva { get; set; }
        public string TipoCodiceTessera { get; set; }
        public string ConfigurazioneCodiceTessera { get; set; }
    }
}
