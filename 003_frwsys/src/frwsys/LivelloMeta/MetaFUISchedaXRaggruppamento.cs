using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUISchedaXRaggruppamento : MetaAbstractAttributo
    {
        
        private MetaFUIDipendenza[] dipendenzaField;
        
        private string schedaField;
        
        private string nomeInFinestraField;
        
        private string idTitoloField;
        
        private string pathMultiEntitaField;
        
        private int ordineField;
        
        private bool isRidefinitoField;

        #region Source Smart Object

        private MetaFUIRaggruppamento mMetaRaggruppamento;

        [XmlIgnore]
        public MetaFUIRaggruppamento Raggruppamento
        {
            set
            {
                mMetaRaggruppamento = value;
            }
            get
            {
                return mMetaRaggruppamento;
            }
        }

        private MetaFUIScheda mMetaScheda;

        [XmlIgnore]
        public MetaFUIScheda Scheda
        {
            set
            {
                mMetaScheda = value;
            }
            get
            {
                return mMetaScheda;
            }
        }

        #region Nome

        public override string Nome
        {
            get
            {
                return nomeInFinestra;
            }
        }

        #endregion

        #endregion

        #region Is() 
        /// <summary> Cast sicuro per la lettura. [ non è un Cast... ;( ]
        ///           Tipo ritornato se cast corretto : MetaFUISchedaXRaggruppamento </summary>
        /// <exception cref="ArgumentNullException"> Se "meta" è null. </exception>
        /// <remarks> Check Fatti: - "meta" != null. </remarks>
        public static bool Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta is MetaFUISchedaXRaggruppamento);
        }
        #endregion

        /// <summary>
        /// Crea l'oggetto MetaFUISchedaXRaggruppamento con i valori di default passati come parametri.
        /// </summary>
        public static MetaFUISchedaXRaggruppamento CreateMetaRaggruppamentoScheda(string nomeInFinestra, string nomeScheda, int ordine)
        {
            if (string.IsNullOrEmpty(nomeInFinestra))
            {
                throw new ArgumentNullException("Il Nome In Finestra dello SchedaXRaggruppamento non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeScheda))
            {
                throw new ArgumentNullException("Il Nome dell Scheda dello SchedaXRaggruppamento non può essere nullo.");
            }

            var tMetaSxR = new MetaFUISchedaXRaggruppamento() { scheda = nomeScheda
                                                              , nomeInFinestra = nomeInFinestra
                                                              , ordine = ordine
                                                              , pathMultiEntita = string.Empty };

            return tMetaSxR;
        }

        /// <remarks/>
        public MetaFUISchedaXRaggruppamento() 
        {
            isRidefinitoField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Dipendenza")]
        public MetaFUIDipendenza[] Dipendenza
        {
            get
            {
                return this.dipendenzaField;
            }
            set
            {
                this.dipendenzaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string scheda
        {
            get
            {
                return this.schedaField;
            }
            set
            {
                this.schedaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeInFinestra
        {
            get
            {
                return this.nomeInFinestraField;
            }
            set
            {
                this.nomeInFinestraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string idTitolo
        {
            get
            {
                return this.idTitoloField;
            }
            set
            {
                this.idTitoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string pathMultiEntita
        {
            get
            {
                return this.pathMultiEntitaField;
            }
            set
            {
                this.pathMultiEntitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int ordine
        {
            get
            {
                return this.ordineField;
            }
            set
            {
                this.ordineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isRidefinito
        {
            get
            {
                return this.isRidefinitoField;
            }
            set
            {
                this.isRidefinitoField = value;
            }
        }
    }
}
