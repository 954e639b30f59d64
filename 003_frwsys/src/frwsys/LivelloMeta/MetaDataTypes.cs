namespace frwsys.LivelloMeta {

    using System.Collections.Generic;
    using System.Linq;
    using System.Xml.Serialization;


    /// <remarks/>
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.vendor.example", IsNullable=false)]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.vendor.example")]
    public class MetaData : MetaAbstractRoot {

        private MetaDataEntita[] entitaField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Entita")]
        public MetaDataEntita[] Entita {
            get {
                return this.entitaField;
            }
            set {
                this.entitaField = value;
            }
        }

        public override TipoMetadati TipoMetadati {
            get {
                return TipoMetadati.MetaData;
            }
        }
    }


    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example")]
    public partial class MetaDataEntita : MetaAbstractEntita {

        private MetaDataAttributo[] attributoField;

        private MetaDataTabella tabellaField;

        private MetaDataRelazione relazioneField;

        private string nomeEntitaField;

        private string nomeEntitaPadreField;
        
        private string nomeMetaEntitaField;

        private string nomeCompletoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Attributo")]
        public MetaDataAttributo[] Attributo {
            get {
                return this.attributoField;
            }
            set {
                this.attributoField = value;
            }
        }

        /// <remarks/>
        public MetaDataTabella Tabella {
            get {
                return this.tabellaField;
            }
            set {
                this.tabellaField = value;
            }
        }

        /// <remarks/>
        public MetaDataRelazione Relazione {
            get {
                return this.relazioneField;
            }
            set {
                this.relazioneField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeEntita {
            get {
                return this.nomeEntitaField;
            }
            set {
                this.nomeEntitaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeEntitaPadre {
            get {
                return this.nomeEntitaPadreField;
            }
            set {
                this.nomeEntitaPadreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeMetaEntita {
            get {
                return this.nomeMetaEntitaField;
            }
            set {
                this.nomeMetaEntitaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeCompleto {
            get {
                return this.nomeCompletoField;
            }
            set {
                this.nomeCompletoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public override string Nome {
            get {
                return this.nomeEntita;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public override string NomeCompleto {
            get {
                return this.nomeCompleto;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public override string NomePadre {
            get {
                return this.nomeEntitaPadre;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public override MetaAbstractAttributo[] Attributi {
            get {
                if (this.Attributo == null) {
                    return new MetaAbstractAttributo[0];
                } else {
                    return this.Attributo;
                }
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public int NumeroAttributiNonDiSistema {
            get {
                return this.NumeroAttributiNonDiSistemaEntita(this);
            }
        }

        public int NumeroAttributiNonDiSistemaGerarchia(MetaDataEntita[] gerarchiaData) {
            int result = this.NumeroAttributiNonDiSistema;
            if (gerarchiaData != null) {
                foreach (MetaDataEntita entitaData in gerarchiaData) {
                    result += this.NumeroAttributiNonDiSistemaEntita(entitaData);
                }
            }
            return result;
        }

        private int NumeroAttributiNonDiSistemaEntita(MetaDataEntita entitaData) {
            if (entitaData == null) {
                throw new System.ArgumentNullException("entitaData");
            }
            int result = 0;
            if (entitaData.Attributi != null) {
                MetaDataAttributo attributoData;
                foreach (MetaAbstractAttributo attributo in entitaData.Attributi) {
                    attributoData = (MetaDataAttributo)attributo;
                    if (!attributoData.IsAttributoDiSistema()) {
                        result++;
                    }
                }
            }
            return result;
        }

        public static MetaDataEntita CreateMetaEntita(string nomeEntita, string nomeCompleto, string nomeEntitaPadre, string nomeTabella, InizialeNomeFisico inizialeNomeFisico, TipoGerarchia? tipoGerarchia) {
            if (string.IsNullOrEmpty(nomeEntita)) {
                throw new System.ArgumentNullException("Il Nome dell'Entità Data non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeCompleto)) {
                throw new System.ArgumentNullException("Il Nome Completo dell'Entità Data non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeEntitaPadre)) {
                throw new System.ArgumentNullException("Il Nome dell'Entità Padre non può essere nullo.");
            }

            MetaDataEntita metaEntita = new MetaDataEntita();
            metaEntita.nomeEntita = nomeEntita;
            metaEntita.nomeCompleto = nomeCompleto;
            metaEntita.nomeEntitaPadre = nomeEntitaPadre;
            metaEntita.nomeMetaEntita = RegoleNomi.GetNomeMeta(nomeEntita);

            if (!metaEntita.IsFigliaDiEntitaBase) { // Entità figlia
                if (!tipoGerarchia.HasValue) {
                    throw new System.ArgumentNullException("Il Tipo di Gerarchia di una Entita Data figlia non può essere nullo."); 
                }
                switch (tipoGerarchia.Value) {
                    case TipoGerarchia.TabellaPerGerarchia:
                        if (!string.IsNullOrEmpty(nomeTabella)) {
                            throw new System.ArgumentException("Una Entità Data figlia in gerarchia Tabella Per Gerarchia non deve valorizzare il Nome Tabella.");
                        }
                        break;
                    case TipoGerarchia.TabellaPerTipo:
                        if (string.IsNullOrEmpty(nomeTabella)) {
                            throw new System.ArgumentException("Una Entità Data figlia in gerarchia Tabella Per Tipo non può avere Nome Tabella nullo.");
                        }
                        metaEntita.Tabella = new MetaDataTabella();
                        metaEntita.Tabella.nomeTabella = nomeTabella;
                        metaEntita.Tabella.isPrimaria = false;
                        break;
                    default:
                        throw new System.ArgumentNullException("L'Entità Data è figlia ma ha un Tipo di Gerarchia non supportato: " + frwsysLivelloMetaTipoGerarchiaNome.ToNome(tipoGerarchia));
                }
            } else { // Entità non figlia
                if (string.IsNullOrEmpty(nomeTabella)) {
                    throw new System.ArgumentNullException("Un'Entità Data non figlia non può avere Nome Tabella nullo.");
                }
                AddAttributiSistema(metaEntita, inizialeNomeFisico);
                metaEntita.Tabella = new MetaDataTabella();
                metaEntita.Tabella.nomeTabella = nomeTabella;
                metaEntita.Tabella.isPrimaria = true;
            }
            return metaEntita;
        }

        public static void AddAttributiSistema(MetaDataEntita metaEntita, InizialeNomeFisico inizialeNomeFisico) {
            System.Collections.Generic.List<MetaDataAttributo> metaAttributi = new System.Collections.Generic.List<MetaDataAttributo>();
            MetaDataAttributo metaAttributo;
            foreach(AttributoDiSistema attributoSistema in System.Enum.GetValues(typeof(AttributoDiSistema))) {
                if (!AttributoDiSistemaNomeLogicoData.Is(AttributoDiSistemaNomeLogicoData.GetNomeLogicoData(attributoSistema), AttributoDiSistema.StatoEntita)) {
                    metaAttributo = AttributoDiSistemaMetaData.Get(attributoSistema, inizialeNomeFisico);
                    metaAttributi.Add(metaAttributo);
                }
            }

            {
                List<MetaDataAttributo> metaAttributiList = new List<MetaDataAttributo>();
                if (metaEntita.Attributo == null) {
                    metaEntita.Attributo = new MetaDataAttributo[metaAttributi.Count];
                } else {
                    metaAttributiList = metaEntita.Attributo.ToList();
                }
                metaAttributiList.AddRange(metaAttributi);
                metaEntita.Attributo = metaAttributiList.ToArray();
            }

        }

        public static void RemoveAttributiSistema(MetaDataEntita metaEntita) {
            if (metaEntita == null) {
                throw new System.ArgumentNullException("metaEntita");
            }
            if (metaEntita.Attributo == null) {
                return;
            }
            List<MetaDataAttributo> metaAttributiSistema = new List<MetaDataAttributo>();
            foreach (MetaDataAttributo metaAttributo in metaEntita.Attributo) {
                if (!metaAttributo.IsAttributoDiSistema()) {
                    metaAttributiSistema.Add(metaAttributo);
                }
            }
            metaEntita.Attributo = null;
            metaEntita.Attributo = metaAttributiSistema.ToArray();
        }

        public MetaDataAttributo GetAttributo(string nomeAttributo) {
            if (string.IsNullOrEmpty(nomeAttributo)) {
                throw new System.ArgumentNullException("nomeAttributo");
            }
            if ((this.Attributo == null) || (this.Attributo.Length == 0)) {
                return null;
            }
            MetaDataAttributo risultato = Attributo.Where(o => string.Equals(o.nomeAttributo, nomeAttributo)).FirstOrDefault();
            return risultato;
        }

        /// <summary>
        /// Verifica se l'entità corrente è in gerarchia Tabella per Tipo (aka TpT) o no (aka TpH)
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsConTabellaPropia {
            get {
                return this.Tabella != null;
            }
        }

        public bool IsAttributoEsistente(string nomeAttributo) {
            if (string.IsNullOrEmpty(nomeAttributo)) {
                throw new System.ArgumentNullException("nomeAttributo");
            }
            if (this.Attributo == null) {
                return false;
            }
            MetaDataAttributo attributoCercato = this.Attributo.Where(o => o.nomeAttributo == nomeAttributo).FirstOrDefault();
            if (attributoCercato == null) {
                return false;
            }
            return true;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example")]
    public class MetaDataAttributo : MetaAbstractAttributo {
        
        private string nomeAttributoField;
        
        private string tipoField;
        
        private string nomeFisicoField;
        
        private bool isChiaveField;
        
        private bool isObbligatorioField;
        
        public MetaDataAttributo() {
            this.isChiaveField = false;
            this.isObbligatorioField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeAttributo {
            get {
                return this.nomeAttributoField;
            }
            set {
                this.nomeAttributoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tipo {
            get {
                return this.tipoField;
            }
            set {
                this.tipoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeFisico {
            get {
                return this.nomeFisicoField;
            }
            set {
                this.nomeFisicoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isChiave {
            get {
                return this.isChiaveField;
            }
            set {
                this.isChiaveField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isObbligatorio {
            get {
                return this.isObbligatorioField;
            }
            set {
                this.isObbligatorioField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public override string Nome {
            get {
                return this.nomeAttributo;
            }
        }

        public bool IsAttributoDiSistema() {
            return AttributoDiSistemaNomeLogicoData.Is(this.nomeAttributo);
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example")]
    public class MetaDataRelazione {
        
        private string nomeRelazioneField;
        
        private bool isIdentificanteField;
        
        private string nomeTabellaPadreField;
        
        private string nomeTabellaFigliaField;
        
        public MetaDataRelazione() {
            this.isIdentificanteField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeRelazione {
            get {
                return this.nomeRelazioneField;
            }
            set {
                this.nomeRelazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isIdentificante {
            get {
                return this.isIdentificanteField;
            }
            set {
                this.isIdentificanteField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeTabellaPadre {
            get {
                return this.nomeTabellaPadreField;
            }
            set {
                this.nomeTabellaPadreField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeTabellaFiglia {
            get {
                return this.nomeTabellaFigliaField;
            }
            set {
                this.nomeTabellaFigliaField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example")]
    public class MetaDataTabella {
        
        private string nomeTabellaField;
        
        private bool isPrimariaField;
        
        public MetaDataTabella() {
            this.isPrimariaField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeTabella {
            get {
                return this.nomeTabellaField;
            }
            set {
                this.nomeTabellaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isPrimaria {
            get {
                return this.isPrimariaField;
            }
            set {
                this.isPrimariaField = value;
            }
        }
    }
}
