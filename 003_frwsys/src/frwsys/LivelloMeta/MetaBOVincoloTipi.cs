/*
 * Declares the XML-serialized BO constraints for decimal, long, DateTime and boolean values, each
 * held as XML attributes. Each optional value has a paired XmlIgnore bool with the Specified
 * suffix. XmlSerializer writes the attribute only when that flag is true, and sets the flag when
 * reading finds the attribute. Only the decimal type has a factory, which turns nullable arguments
 * into these value and flag pairs.
 */
namespace frwsys.LivelloMeta {
    using System;
    using System.Xml.Serialization;

    /// <summary>
    /// Vincoli BO per Decimal, Long, DateTime e Boolean: stessi attributi dei corrispondenti vincoli BOData
    /// (MetaBODataClassTypes), senza modalitaCheck.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOVincoloDecimal : MetaBOVincoloConIntervallo {

        /// <summary>
        /// Each nullable argument becomes a flag and a value. Null gives Specified false and a
        /// value of 0 from GetValueOrDefault, so the attribute is left out of the XML; 2.5m gives
        /// true and 2.5.
        /// </summary>
        public static MetaBOVincoloDecimal Create(decimal? valoreIniziale, byte cifreDecimali, string tipoArrotondamento, string ordinamentoPrimoVincolo, decimal? valorePrimoVincolo, string ordinamentoSecondoVincolo, decimal? valoreSecondoVincolo) {
            return new MetaBOVincoloDecimal {
                cifreDecimali = cifreDecimali, tipoArrotondamento = tipoArrotondamento,
                valoreInizialeSpecified = valoreIniziale.HasValue, valoreIniziale = valoreIniziale.GetValueOrDefault(),
                ordinamentoPrimoVincolo = ordinamentoPrimoVincolo,
                valorePrimoVincoloSpecified = valorePrimoVincolo.HasValue, valorePrimoVincolo = valorePrimoVincolo.GetValueOrDefault(),
                ordinamentoSecondoVincolo = ordinamentoSecondoVincolo,
                valoreSecondoVincoloSpecified = valoreSecondoVincolo.HasValue, valoreSecondoVincolo = valoreSecondoVincolo.GetValueOrDefault()
            };
        }

        /// <summary>
        /// A byte, so the number of decimals ranges from 0 to 255. It has no Specified flag, so it
        /// is always written, 0 included.
        /// </summary>
        [XmlAttribute()] public byte cifreDecimali { get; set; }
        [XmlAttribute()] public string tipoArrotondamento { get; set; }
        [XmlAttribute()] public decimal valoreIniziale { get; set; }
        /// <summary>
        /// Paired with valoreIniziale by the XmlSerializer Specified naming convention; renaming
        /// either one breaks the pairing.
        /// </summary>
        [XmlIgnore()] public bool valoreInizialeSpecified { get; set; }
        [XmlAttribute()] public decimal valorePrimoVincolo { get; set; }
        [XmlIgnore()] public bool valorePrimoVincoloSpecified { get; set; }
        [XmlAttribute()] public decimal valoreSecondoVincolo { get; set; }
        [XmlIgnore()] public bool valoreSecondoVincoloSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOVincoloLong : MetaBOVincoloConIntervallo {
        /// <summary>
        /// Uses the same value and flag pairs as the decimal type but has no factory, so callers
        /// must set each Specified flag themselves or the attribute is not written.
        /// </summary>
        [XmlAttribute()] public long valoreIniziale { get; set; }
        [XmlIgnore()] public bool valoreInizialeSpecified { get; set; }
        [XmlAttribute()] public long valorePrimoVincolo { get; set; }
        [XmlIgnore()] public bool valorePrimoVincoloSpecified { get; set; }
        [XmlAttribute()] public long valoreSecondoVincolo { get; set; }
        [XmlIgnore()] public bool valoreSecondoVincoloSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOVincoloDateTime : MetaBOVincoloConIntervallo {
        [XmlAttribute()] public DateTime valoreIniziale { get; set; }
        [XmlIgnore()] public bool valoreInizialeSpecified { get; set; }
        [XmlAttribute()] public DateTime valorePrimoVincolo { get; set; }
        [XmlIgnore()] public bool valorePrimoVincoloSpecified { get; set; }
        [XmlAttribute()] public DateTime valoreSecondoVincolo { get; set; }
        [XmlIgnore()] public bool valoreSecondoVincoloSpecified { get; set; }
    }

    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOVincoloBoolean : MetaBOVincolo {
        /// <summary>
        /// Has no Specified flag, so false is written too, and an absent attribute reads back as
        /// false.
        /// </summary>
        [XmlAttribute()] public bool valoreIniziale { get; set; }
    }
}
