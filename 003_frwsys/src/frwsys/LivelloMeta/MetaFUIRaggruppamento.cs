/*
 * Holds the FUI metadata for a window's tab groups, navigator nodes, menu bar and tool bar, mapped
 * to XML by XmlSerializer attributes. A group keeps its tabs in an array, links each added tab
 * back to itself, and finds or removes tabs by name ignoring case. Navigator nodes state their
 * position as a path of ancestor names joined with '/', and static helpers split, join, count and
 * search such paths.
 */
using System;
using System.Linq;
using System.Xml.Serialization;
using frwsys.Extension;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Raggruppamento di schede di una finestra.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUIRaggruppamento : MetaAbstractAttributo
    {
        /// <summary>
        /// Not part of the XML, so it stays null after deserialization until code assigns it.
        /// </summary>
        [XmlIgnore]
        public MetaFUIFinestra Finestra { get; set; }

        [XmlIgnore]
        public override string Nome
        {
            get { return nome; }
        }

        /// <summary>
        /// Each tab is a repeated SchedaXRaggruppamento element directly under the group, with no
        /// wrapper element; the array is null when there are none.
        /// </summary>
        [XmlElement("SchedaXRaggruppamento")]
        public MetaFUISchedaXRaggruppamento[] SchedaXRaggruppamento { get; set; }

        [XmlAttribute()]
        public string nome { get; set; }

        [XmlAttribute()]
        public string idTitolo { get; set; }

        [XmlAttribute()]
        public int ordine { get; set; }

        /// <summary>
        /// Aggiunge la scheda al raggruppamento valorizzandone il Raggruppamento.
        /// </summary>
        public void AddMetaSchedaXRaggruppamento(MetaFUISchedaXRaggruppamento metaSchedaXRaggruppamento)
        {
            if (metaSchedaXRaggruppamento == null)
                throw new ArgumentNullException("metaSchedaXRaggruppamento");
            // The array returned by the extension replaces the property, because the array itself
            // cannot grow.
            SchedaXRaggruppamento = SchedaXRaggruppamento.Add(metaSchedaXRaggruppamento);
            // Sets the tab's link back to this group once it is in the array.
            metaSchedaXRaggruppamento.Raggruppamento = this;
        }

        public MetaFUISchedaXRaggruppamento GetMetaSchedaXRaggruppamento(string nomeScheda)
        {
            if (SchedaXRaggruppamento == null)
                return null;
            // Returns the first tab whose scheda equals nomeScheda by ordinal comparison ignoring
            // case, so 'Dati' finds 'DATI'. Returns null when nothing matches; a null nomeScheda
            // matches a tab whose scheda is null.
            return SchedaXRaggruppamento.FirstOrDefault(s => string.Equals(s.scheda, nomeScheda, StringComparison.OrdinalIgnoreCase));
        }

        public void DeleteMetaSchedaXRaggruppamento(string nomeScheda)
        {
            // Uses the same case-insensitive lookup, so only the first matching tab is removed,
            // and an unknown name changes nothing.
            MetaFUISchedaXRaggruppamento metaSchedaXRaggruppamento = GetMetaSchedaXRaggruppamento(nomeScheda);
            if (metaSchedaXRaggruppamento != null)
                SchedaXRaggruppamento = SchedaXRaggruppamento.RemoveFirst(metaSchedaXRaggruppamento);
        }
    }

    /// <summary>
    /// Nodo di un navigatore: path e' l'elenco dei nodi antenati dalla radice, separati da '/';
    /// un nodo senza path e' una radice.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUINodoNavigatore : MetaAbstractAttributo
    {
        public const char SEPARATOREPATH = '/';

        [XmlIgnore]
        public override string Nome
        {
            get { return nomeNodoNavigatore; }
        }

        [XmlAttribute()]
        public string nomeNodoNavigatore { get; set; }

        [XmlAttribute()]
        public string path { get; set; }

        [XmlAttribute()]
        public string idTitolo { get; set; }

        [XmlAttribute()]
        public string finestra { get; set; }

        [XmlIgnore]
        public bool IsRadice
        {
            // A null path and an empty path both mean a root.
            get { return string.IsNullOrEmpty(path); }
        }

        public static string[] DividiPathNodi(string path)
        {
            // Null becomes an empty array, and empty segments are dropped: 'A//B/' gives
            // ['A','B'].
            return (path ?? string.Empty).Split(new char[] { SEPARATOREPATH }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Unisce i nodi del path; i nodi nulli o vuoti sono saltati.
        /// </summary>
        public static string CombinePath(string[] nodi)
        {
            // ['A', null, '', 'B'] gives 'A/B'; a null array throws ArgumentNullException from
            // Where.
            return string.Join(SEPARATOREPATH.ToString(), nodi.Where(n => !string.IsNullOrEmpty(n)).ToArray());
        }

        public static int NodesInPath(string[] nodi)
        {
            // Counts the same non-empty nodes that CombinePath keeps: ['A','','B'] gives 2.
            return nodi.Count(n => !string.IsNullOrEmpty(n));
        }

        /// <summary>
        /// Vero se il nodo sta nel path; livello e' la sua posizione (0 la radice).
        /// </summary>
        public static bool IsNodoInPath(string[] nodi, string nomeNodo, out int livello)
        {
            // Gives the index of the first node equal to nomeNodo ignoring case, or -1 when
            // absent. Empty entries still take a position, so ['A','','B'] puts 'B' at 2; pass the
            // output of DividiPathNodi to get levels counted from the root.
            livello = Array.FindIndex(nodi, n => string.Equals(n, nomeNodo, StringComparison.OrdinalIgnoreCase));
            return livello >= 0;
        }
    }

    /// <summary>
    /// Barra dei menu dell'applicazione.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUIBarraMenu
    {
        [XmlElement("Operazione")]
        public MetaFUIOperazione[] Operazione { get; set; }

        [XmlAttribute()]
        public string nomeClasse { get; set; }

        [XmlAttribute()]
        public string nomeCompleto { get; set; }
    }

    /// <summary>
    /// Barra degli strumenti dell'applicazione.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUIBarraStrumenti
    {
        [XmlElement("Operazione")]
        public MetaFUIOperazione[] Operazione { get; set; }

        [XmlAttribute()]
        public string nomeClasse { get; set; }

        [XmlAttribute()]
        public string nomeCompleto { get; set; }
    }
}
