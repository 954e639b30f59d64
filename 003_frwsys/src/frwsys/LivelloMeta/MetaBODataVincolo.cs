namespace frwsys.LivelloMeta {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloBoolean))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloConCheck))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloStringa))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloDateTime))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloLong))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloText))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloConIntervallo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloDecimal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloIntero))]
    public abstract class MetaBODataVincolo {

        protected MetaBODataVincolo() {
        }

        public static object GetVincoloDefault(Nullable<TipoAttributo> tipoAttributo) {
            if(!tipoAttributo.HasValue)
                throw new System.ArgumentNullException("tipoAttributo");
            switch(tipoAttributo.Value) {
                case TipoAttributo.Decimal:
                    return MetaBODataVincoloDecimal.Create(null,CostantiVincolo.VINCOLODECIMALNUMDECIMALIDEFAULT,CostantiVincolo.VINCOLODECIMALPRECISIONEDEFAULT,frwsysTipoArrotondamentoNome.ToNome(TipoArrotondamento.matematico),frwbo.LivelloMeta.frwboLivelloMetaModalitaCheckNome.ToNome(frwbo.LivelloMeta.ModalitaCheck.Pre),null,null,null,null);
                case TipoAttributo.String:
                    return MetaBODataVincoloStringa.Create(null,CostantiVincolo.LUNGHEZZASTRINGADEFAULT,frwbo.LivelloMeta.frwboLivelloMetaModalitaCheckNome.ToNome(frwbo.LivelloMeta.ModalitaCheck.Pre),false);
            }
            return null;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloStringa))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloConIntervallo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloLong))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloIntero))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloDecimal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloDateTime))]
    public abstract class MetaBODataVincoloConCheck : MetaBODataVincolo {
        
        private string modalitaCheckField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string modalitaCheck {
            get {
                return this.modalitaCheckField;
            }
            set {
                this.modalitaCheckField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    public class MetaBODataVincoloStringa : MetaBODataVincoloConCheck {
        
        private int lunghezzaField;
        
        private bool troncaField;
        
        private string valoreInizialeField;

        public MetaBODataVincoloStringa() {
            this.troncaField = false;
        }

        public static MetaBODataVincoloStringa Create(string valoreIniziale, int lunghezza, string modalitaCheck, bool tronca) {
            return new MetaBODataVincoloStringa() {
            	valoreIniziale = valoreIniziale,
            	lunghezza = lunghezza,
            	tronca = tronca,
            	modalitaCheck = modalitaCheck
            };
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lunghezza {
            get {
                return this.lunghezzaField;
            }
            set {
                this.lunghezzaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool tronca {
            get {
                return this.troncaField;
            }
            set {
                this.troncaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valoreIniziale {
            get {
                return this.valoreInizialeField;
            }
            set {
                this.valoreInizialeField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    public class MetaBODataVincoloText : MetaBODataVincolo {
        
        private int lunghezzaField;
        
        private bool lunghezzaFieldSpecified;
        
        private bool troncaField;
        
        private string valoreInizialeField;

        private string modalitaCheckField;

        public MetaBODataVincoloText() {
            this.troncaField = false;
        }

        public static MetaBODataVincoloText Create(string valoreIniziale, Nullable<int> lunghezza, string modalitaCheck, bool tronca) {
            MetaBODataVincoloText res = new MetaBODataVincoloText();
            res.lunghezzaSpecified = false;
            res.valoreIniziale = valoreIniziale;
            if(lunghezza.HasValue && lunghezza.Value > 0) {
                res.lunghezzaSpecified = true;
                res.lunghezza = lunghezza.Value;
            }
            res.tronca = tronca;
            res.modalitaCheck = modalitaCheck;
            return res;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int lunghezza {
            get {
                return this.lunghezzaField;
            }
            set {
                this.lunghezzaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool lunghezzaSpecified {
            get {
                return this.lunghezzaFieldSpecified;
            }
            set {
                this.lunghezzaFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool tronca {
            get {
                return this.troncaField;
            }
            set {
                this.troncaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valoreIniziale {
            get {
                return this.valoreInizialeField;
            }
            set {
                this.valoreInizialeField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string modalitaCheck {
            get {
                return this.modalitaCheckField;
            }
            set {
                this.modalitaCheckField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloIntero))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloDecimal))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloDateTime))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBODataVincoloLong))]
    public abstract class MetaBODataVincoloConIntervallo : MetaBODataVincoloConCheck {
        
        private string ordinamentoPrimoVincoloField;
        
        private string ordinamentoSecondoVincoloField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ordinamentoPrimoVincolo {
            get {
                return this.ordinamentoPrimoVincoloField;
            }
            set {
                this.ordinamentoPrimoVincoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string ordinamentoSecondoVincolo {
            get {
                return this.ordinamentoSecondoVincoloField;
            }
            set {
                this.ordinamentoSecondoVincoloField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    public class MetaBODataVincoloIntero : MetaBODataVincoloConIntervallo {
        
        private int valoreInizialeField;
        
        private bool valoreInizialeFieldSpecified;
        
        private int valorePrimoVincoloField;
        
        private bool valorePrimoVincoloFieldSpecified;
        
        private int valoreSecondoVincoloField;
        
        private bool valoreSecondoVincoloFieldSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int valoreIniziale {
            get {
                return this.valoreInizialeField;
            }
            set {
                this.valoreInizialeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valoreInizialeSpecified {
            get {
                return this.valoreInizialeFieldSpecified;
            }
            set {
                this.valoreInizialeFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int valorePrimoVincolo {
            get {
                return this.valorePrimoVincoloField;
            }
            set {
                this.valorePrimoVincoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valorePrimoVincoloSpecified {
            get {
                return this.valorePrimoVincoloFieldSpecified;
            }
            set {
                this.valorePrimoVincoloFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int valoreSecondoVincolo {
            get {
                return this.valoreSecondoVincoloField;
            }
            set {
                this.valoreSecondoVincoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool valoreSecondoVincoloSpecified {
            get {
                return this.valoreSecondoVincoloFieldSpecified;
            }
            set {
                this.valoreSecondoVincoloFieldSpecified = value;
            }
        }

        public MetaBODataVincoloIntero () {
        }

        public static MetaBODataVincoloIntero Create(Nullable<int> valoreIniziale, string modalitaCheck, string ordinamentoPrimoVincolo, Nullable<int> valorePrimoVincolo, string ordinamentoSecondoVincolo, Nullable<int> valoreSecondoVincolo) {
            MetaBODataVincoloIntero res = new MetaBODataVincoloIntero();
            res.modalitaCheck = modalitaCheck;
            res.valoreInizialeSpecified = false;
            res.valorePrimoVincoloSpecified = false;
            res.valoreSecondoVincoloSpecified = false;
            if(valoreIniziale.HasValue) {
                res.valoreInizialeSpecified = true;
                res.valoreIniziale = valoreIniziale.Value;
            }
            res.ordinamentoPrimoVincolo = ordinamentoPrimoVincolo;
            if(valorePrimoVincolo.HasValue) {
                res.valorePrimoVincoloSpecified = true;
                res.valorePrimoVincolo = valorePrimoVincolo.Value;
            }
            res.ordinamentoSecondoVincolo = ordinamentoSecondoVincolo;
            if(valoreSecondoVincolo.HasValue) {
                res.valoreSecondoVincoloSpecified = true;
                res.valoreSecondoVincolo = valoreSecondoVincolo.Value;
            }
            return res;
        }
    }
}
