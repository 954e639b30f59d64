using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{



    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOAttributo : MetaAbstractAttributo {
        
        private MetaBOVincolo itemField;
        
        private MetaBOAssociaAttributiData associaAttributiDataField;
        
        private string nomeAttributoField;
        
        private string tipoField;
        
        private string tipologiaAttributoField;

        private bool isChiaveField;

        private bool isChiaveLogicaField;

        private bool isObbligatorioField;

        private bool isPartecipaStatoField;

        private bool isUnivocoField;

        private bool isEnumerazioneField;

        private string tipoEnumerazioneField;

        private string commentoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VincoloDateTime", typeof(MetaBOVincoloDateTime))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloStringa", typeof(MetaBOVincoloStringa))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloDecimal", typeof(MetaBOVincoloDecimal))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloLong", typeof(MetaBOVincoloLong))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloBoolean", typeof(MetaBOVincoloBoolean))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloIntero", typeof(MetaBOVincoloIntero))]
        public MetaBOVincolo Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
            }
        }
        
        /// <remarks/>
        public MetaBOAssociaAttributiData AssociaAttributiData {
            get {
                return this.associaAttributiDataField;
            }
            set {
                this.associaAttributiDataField = value;
            }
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
        public string tipologiaAttributo {
            get {
                return this.tipologiaAttributoField;
            }
            set {
                this.tipologiaAttributoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override string Nome
        {
            get {
                return nomeAttributo;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TipologiaAttributoBo2? TipologiaAttributoBo2 {
            get {
                return TipologiaAttributoBo2Nome.ToEnum(this.tipologiaAttributo);
            }
            set {
                tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TipoAttributo? tipoAttributo {
            get {
                return TipoAttributoNome.ToEnum(this.tipo);
            }
            set {
                tipo = TipoAttributoNome.GetNome(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public TipoAttributoNullable? tipoAttributoNullable {
            get {
                return frwsysLivelloMetaTipoAttributoNullableNome.ToEnumFromfrwsysLivelloMetaTipoAttributoNullableNomeNullable(this.tipo);
            }
            set {

                tipo = frwsysLivelloMetaTipoAttributoNullableNome.ToNome(value);
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public MetaBOVincolo Vincolo {
            get {
                return this.Item;
            }
            set {
                this.Item = value;
            }
        }

        public static MetaBOAttributo GetAttributoDiSistemaMetaBO(AttributoDiSistema attributoScelto, InizialeNomeFisico inizialeNomefisico, int capacitaSelettore, string nomeEntitaData) {

            var attributoMetaBO = new MetaBOAttributo();

            attributoMetaBO.nomeAttributo = AttributoDiSistemaNomeLogico.GetNomeLogico(attributoScelto);
            attributoMetaBO.tipologiaAttributo = AttributoDiSistemaTipologiaAttributoBo2.GetTipologiaAttributoBo2Nome(attributoScelto);
            attributoMetaBO.tipo = AttributoDiSistemaTipo.GetTipo(attributoScelto);
            attributoMetaBO.isPartecipaStato = AttributoDiSistemaIsPartecipaStato.IsPartecipaStato(attributoScelto);
            attributoMetaBO.isObbligatorio = AttributoDiSistemaIsObbligatorio.GetIsObbligatorio(attributoScelto);
            attributoMetaBO.isChiaveLogica = AttributoDiSistemaIsChiaveLogica.IsChiaveLogica(attributoScelto);
            attributoMetaBO.isUnivoco = AttributoDiSistemaIsUnivoco.IsUnivoco(attributoScelto);
            attributoMetaBO.isEnumerazione = AttributoDiSistemaIsEnumerazione.IsEnumerazione(attributoScelto);
            attributoMetaBO.tipoEnumerazione = AttributoDiSistemaTipoEnumerazioneBO.GetTipoEnumerazioneBO(attributoScelto);
            attributoMetaBO.isChiave = AttributoDiSistemaIsChiave.GetIsChiave(attributoScelto);
            attributoMetaBO.AssociaAttributiData = AttributoDiSistemaMappingData.GetMapping(attributoScelto, nomeEntitaData);

            if (attributoScelto == AttributoDiSistema.Selettore) {

                var vincolo = new MetaBOVincoloStringa();
                vincolo.lunghezza = capacitaSelettore;
                attributoMetaBO.Item = vincolo;

            } else if (attributoScelto == AttributoDiSistema.TimeStamp) {

                var vincolo = new MetaBOVincoloLong();
                vincolo.valoreInizialeSpecified = true;
                vincolo.valoreIniziale = 1;

                attributoMetaBO.Item = vincolo;
            }
            return attributoMetaBO;
        }

        public static MetaBOAttributo GetAttributo(
            MetaBOEntita metaEntita, 
            string nomeAttributo, 
            TipologiaAttributoBo2? tipologia, 
            string tipo, 
            bool isPartecipaStato, 
            bool isObbligatorio, 
            bool isChiaveLogica, 
            bool isUnivoco,
            bool flagB0,
            bool flagB1,
            int? flagI0,
            string tipoEnumerazione, 
            string nomeAttributoData, 
            object vincolo, 
            string commento) {

            MetaBOAttributo metaAttributo = new MetaBOAttributo();

            metaAttributo.nomeAttributo = nomeAttributo;
            metaAttributo.tipologiaAttributo = TipologiaAttributoBoNome.GetNomeBO1(tipologia);
            metaAttributo.tipo = tipo;
            metaAttributo.isPartecipaStato = isPartecipaStato;
            metaAttributo.isObbligatorio = isObbligatorio;
            metaAttributo.isChiaveLogica = isChiaveLogica;
            metaAttributo.isUnivoco = isUnivoco;

            metaAttributo.flagB0 = flagB0;
            metaAttributo.flagB1 = flagB1;

            if (flagI0.HasValue) {
                metaAttributo.flagI0Specified = true;
                metaAttributo.flagI0 = flagI0.Value;
            }

            if (!string.IsNullOrEmpty(commento)) {
                metaAttributo.commento = commento;
            } else {
                metaAttributo.commento = null;
            }
            
            if (string.IsNullOrEmpty(tipoEnumerazione)) {
                metaAttributo.tipoEnumerazione = string.Empty;
                metaAttributo.isEnumerazione = false;
            } else {
                metaAttributo.tipoEnumerazione = tipoEnumerazione;
                metaAttributo.isEnumerazione = true;
            }

            if (AttributoDiSistemaNomeLogico.Is(metaAttributo.nomeAttributo,AttributoDiSistema.OID)){
                metaAttributo.isChiave = true;
            } else {
                metaAttributo.isChiave = false;
            }

            metaAttributo.AssociaAttributiData = GetMapping(metaEntita, metaAttributo, nomeAttributoData);

            metaAttributo.Item = vincolo as MetaBOVincolo;

            return metaAttributo;
        }

        public static MetaBOAttributo GetAttributoDaAttributoData(MetaBOEntita metaEntita, MetaDataAttributo metaDataAttributo) {

            TipologiaAttributoBo2 tipologia = frwsys.LivelloMeta.TipologiaAttributoBo2.nativo;

            string nomeAttributo = metaDataAttributo.nomeAttributo;

            string tipo = metaDataAttributo.tipo;

            // tutti gli attributi sono partecipa stato
            bool isPartecipaStato = true;

            bool isObbligatorio = metaDataAttributo.isObbligatorio;

            bool isChiaveLogica = false;
            bool isUnivoco = false;

            string tipoEnumerazione = string.Empty;

            string commento = null;

            object vincolo = MetaBOVincolo.GetVincoloDefault(TipoAttributoNome.ToEnum(tipo));

            string nomeAttributoData = metaDataAttributo.nomeAttributo;

            MetaBOAttributo output = MetaBOAttributo.GetAttributo(
                  metaEntita
                , nomeAttributo
                , tipologia
                , tipo
                , isPartecipaStato
                , isObbligatorio
                , isChiaveLogica
                , isUnivoco
                , false
                , false
                , null
                , tipoEnumerazione
                , nomeAttributoData
                , vincolo
                , commento
                );

            return output;
        }

        private static MetaBOAssociaAttributiData GetMapping(MetaBOEntita metaEntita, MetaBOAttributo metaAttributo, string nomeAttributoData) {

            if (AttributoDiSistemaNomeLogico.Is(metaAttributo.nomeAttributo)) {

                if (AttributoDiSistemaNomeLogico.Is(metaAttributo.nomeAttributo, AttributoDiSistema.StatoEntita)) {
                    return null;
                }

                return AttributoDiSistemaMappingData.Get(
                      AttributoDiSistemaNomeLogico.ToEnum(metaAttributo.nomeAttributo).Value
                    , metaEntita.nomeEntitaData
                  );
            }

            if (!metaAttributo.isPartecipaStato) {
                return null;
            }

            TipologiaAttributoBo2? tipologiaAttributo = metaAttributo.TipologiaAttributoBo2;

            if (!tipologiaAttributo.HasValue) {
                return null;
            }

            switch (tipologiaAttributo.Value) {
                case frwsys.LivelloMeta.TipologiaAttributoBo2.lista:
                    // la lista non è mappata nel strato data
                    return null;
                case frwsys.LivelloMeta.TipologiaAttributoBo2.entita:
                    return MetaBOAssociaAttributiData.GetMappingBO(
                                  metaEntita.nomeEntitaData
                                , nomeAttributoData
                                , AttributoDiSistemaNomeLogico.GetNomeLogico(AttributoDiSistema.OID));
                case frwsys.LivelloMeta.TipologiaAttributoBo2.nativo:
                    return MetaBOAssociaAttributiData.GetMappingBO(
                                  metaEntita.nomeEntitaData
                                , nomeAttributoData
                                , metaAttributo.nomeAttributo);
            }

            return null;
        }

        public static string GetNomeAttributoDataTipoLista() {
            return String.Empty;
        }

        public static string GetNomeLogicoAttributoListaInverso(MetaBOEntita entita, MetaBOAttributo attributoDiTipoEntita, bool haDoppioRiferimentoVersoGerarchiaEntitaRiferita) {

            if (entita == null) {
                throw new ArgumentNullException("entita");
            }

            if (attributoDiTipoEntita == null) {
                throw new ArgumentNullException("attributoDiTipoEntita");
            }

            if (attributoDiTipoEntita.TipologiaAttributoBo2 != frwsys.LivelloMeta.TipologiaAttributoBo2.entita) {
                throw new InvalidOperationException("Impossibile ottenere il nome logico dell'attributo lista inverso rispetto all'attributo "
                    + attributoDiTipoEntita.nomeAttributo + ".\nL'atributo indicato è di tipologia " + attributoDiTipoEntita.tipologiaAttributo 
                    + ". L'operazione è consentita solo su un attributo di tipo lista.");
            }

            if (haDoppioRiferimentoVersoGerarchiaEntitaRiferita) {
                return "lista" + entita.nomeEntita + attributoDiTipoEntita.nomeAttributo;
            }
            return "lista" + entita.nomeEntita;
        }

        /// <summary>
        /// Indica se l'attributo corrente è un attributo di sistema
        /// </summary>
        /// <returns>
        /// Vero se l'attributo corrente è un attributo di sistema, falso in caso contrario 
        /// </returns>
        public bool IsAttributoDiSistema() {
            return AttributoDiSistemaNomeLogico.Is(this.nomeAttributo);
        }

        /// <summary>
        /// Indica se l'attributo corrente è lo stesso tipo dell'enum specificato
        /// </summary>
        /// <returns>Vero se lo è, falso in caso contrario
        /// </returns>
        public bool IsAttributoDiSistema(AttributoDiSistema attributoDiSistemaDaControllare) {
            return AttributoDiSistemaNomeLogico.Is(nomeAttributo, attributoDiSistemaDaControllare);
        }

        /// <summary>
        /// Indica se l'attributo corrente è stesso tipo dell'enum specificato
        /// </summary>
        /// <returns>
        /// Vero se lo è, falso in caso contrario 
        /// </returns>
        public bool TipoAttributoIs(TipoAttributo tipoAttributo) {
            return TipoAttributoNome.Is(this.tipo, tipoAttributo);
        }

        /// <summary>
        /// Indica se l'attributo corrente è lo stesso tipo dell'enum specificato
        /// </summary>
        /// <returns>
        /// Vero se lo è, falso in caso contrario 
        /// </returns>
        public bool TipoAttributoIs(TipoAttributoNullable tipoAttributo) {
            return frwsysLivelloMetaTipoAttributoNullableNome.IsfrwsysLivelloMetaTipoAttributoNullableNome(this.tipo, tipoAttributo);
        }

        public bool TipologiaAttributoIs(TipologiaAttributoBo2 tipologiaAttributo) {
            return TipologiaAttributoBo2Nome.Is(this.tipologiaAttributo, tipologiaAttributo);
        }

        /// <summary>
        /// Indica se il tipo attributo corrente è uno dei tipi nativi di frwsys
        /// </summary>
        /// <returns>
        /// Vero se lo è, falso in caso contrario 
        /// </returns>
        public bool IsTipoAttributoNativo() {
            return (TipoAttributoNome.Is(this.tipo) || frwsysLivelloMetaTipoAttributoNullableNome.IsfrwsysLivelloMetaTipoAttributoNullableNome(this.tipo));
        }


        /// <summary>
        /// Indica se l'attributo deve essere obbligatorio su DB
        /// </summary>
        /// <returns>Vero se lo è, falso in caso contrario
        /// </returns>
        public bool IsAttributoObbligatorioSuDB(MetaBOEntita entitaCheContieneAttributo) {

            if ((!isObbligatorio) && !TipoAttributoIs(TipoAttributo.String) && (this.tipoAttributo != TipoAttributo.Text)) {
                return this.tipoAttributo == TipoAttributo.Byte;
            }

            return true;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isChiave
        {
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
        public bool isChiaveLogica {
            get {
                return this.isChiaveLogicaField;
            }
            set {
                this.isChiaveLogicaField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public bool isPartecipaStato {
            get {
                return this.isPartecipaStatoField;
            }
            set {
                this.isPartecipaStatoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isUnivoco {
            get {
                return this.isUnivocoField;
            }
            set {
                this.isUnivocoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isEnumerazione {
            get {
                return this.isEnumerazioneField;
            }
            set {
                this.isEnumerazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tipoEnumerazione {
            get {
                return this.tipoEnumerazioneField;
            }
            set {
                this.tipoEnumerazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string commento {
            get {
                return this.commentoField;
            }
            set {
                this.commentoField = value;
            }
        }

        public MetaBOAttributo() {
            this.isChiaveField = false;
            this.isChiaveLogicaField = false;
            this.isObbligatorioField = false;
            this.isUnivocoField = false;
            this.isEnumerazioneField = false;
            this.flagB0Field = false;
            this.flagB1Field = false;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool flagB0
        {
            get
            {
                return this.flagB0Field;
            }
            set
            {
                this.flagB0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool flagB1
        {
            get
            {
                return this.flagB1Field;
            }
            set
            {
                this.flagB1Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int flagI0
        {
            get
            {
                return this.flagI0Field;
            }
            set
            {
                this.flagI0Field = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flagI0Specified
        {
            get
            {
                return this.flagI0FieldSpecified;
            }
            set
            {
                this.flagI0FieldSpecified = value;
            }
        }

        private bool flagB0Field;

        private bool flagB1Field;

        private int flagI0Field;

        private bool flagI0FieldSpecified;

    }



    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.vendor.example/BO")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    public partial class MetaBOListaEntita : MetaAbstractEntita {
        
        private string nomeListaField;

        private string nomeCompletoField;
        
        private string nomeMetaListaEntitaField;
        
        private string nomeEntitaPrimariaField;

        private string tipoListaField;

        private string nomeEntitaUtilizzatriceField;

        private string nomeAttrEntUtilizzatriceField;

        private string nomeAttEntOggettoField;

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeLista {
            get {
                return this.nomeListaField;
            }
            set {
                this.nomeListaField = value;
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
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeMetaListaEntita {
            get {
                return this.nomeMetaListaEntitaField;
            }
            set {
                this.nomeMetaListaEntitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeEntitaPrimaria {
            get {
                return this.nomeEntitaPrimariaField;
            }
            set {
                this.nomeEntitaPrimariaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tipoLista {
            get {
                return this.tipoListaField;
            }
            set {
                this.tipoListaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeEntitaUtilizzatrice {
            get {
                return this.nomeEntitaUtilizzatriceField;
            }
            set {
                this.nomeEntitaUtilizzatriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeAttrEntUtilizzatrice {
            get {
                return this.nomeAttrEntUtilizzatriceField;
            }
            set {
                this.nomeAttrEntUtilizzatriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeAttEntOggetto {
            get {
                return this.nomeAttEntOggettoField;
            }
            set {
                this.nomeAttEntOggettoField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override string Nome {
            get {
                return nomeLista;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override string NomeCompleto {
            get {
                return nomeCompleto;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override string NomePadre {
            get {
                return string.Empty;
            }
        }

        [System.Xml.Serialization.XmlIgnore]
        public override MetaAbstractAttributo[] Attributi {
            get {
                return new MetaAbstractAttributo[] { };
            }
        }

        public static MetaBOListaEntita GetListaMetaEntita(string nomeLista, string nomeCompletoLista, TipoEntita tipoEntita, string nomeEntitaPrimaria) {
            var listaEntita = new MetaBOListaEntita();
            listaEntita.nomeLista = nomeLista;
            listaEntita.nomeMetaListaEntita = RegoleNomi.GetNomeMeta(nomeLista);
            listaEntita.nomeCompleto = nomeCompletoLista;
            listaEntita.tipoLista = frwsysLivelloMetaTipoEntitaNome.ToNome(tipoEntita);
            listaEntita.nomeEntitaPrimaria = nomeEntitaPrimaria;

            switch (tipoEntita) {
                case TipoEntita.Detail:
                    listaEntita.nomeAttrEntUtilizzatrice = "Master";
                    break;
                case TipoEntita.Normale:
                    break;
                case TipoEntita.Associativa:
                    break;
            }
            return listaEntita;
        }

        public static string GetNomeLista(string nomeEntita) {
            return "Lista" + nomeEntita;
        }

    }
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOAssociaAttributiData {
        
        private string nomeEntitaDataField;
        
        private string nomeAttributoDataField;
        
        private string nomeAttributoTipoNativoField;

        public static MetaBOAssociaAttributiData GetMappingBO(string nomeEntitaData, string nomeAttributoData, string nomeAttributoTipoNativo) {
            return new MetaBOAssociaAttributiData { nomeEntitaData = nomeEntitaData, nomeAttributoData = nomeAttributoData, nomeAttributoTipoNativo = nomeAttributoTipoNativo };
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeEntitaData {
            get {
                return this.nomeEntitaDataField;
            }
            set {
                this.nomeEntitaDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeAttributoData {
            get {
                return this.nomeAttributoDataField;
            }
            set {
                this.nomeAttributoDataField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeAttributoTipoNativo {
            get {
                return this.nomeAttributoTipoNativoField;
            }
            set {
                this.nomeAttributoTipoNativoField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloStringa))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloConIntervallo))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloDateTime))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloIntero))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloLong))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloBoolean))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloDecimal))]
    public abstract partial class MetaBOVincolo {

        public static object GetVincoloDefault(TipoAttributo? tipoAttributo) {
            switch (tipoAttributo) {
                case TipoAttributo.Decimal:
                    return MetaBOVincoloDecimal.Create(
                          null
                        , CostantiVincolo.VINCOLODECIMALNUMDECIMALIDEFAULT
                        , frwsysTipoArrotondamentoNome.ToNome(TipoArrotondamento.matematico)
                        , null
                        , null
                        , null
                        , null
                        );
                case TipoAttributo.String :
                    return MetaBOVincoloStringa.Create(null, CostantiVincolo.LUNGHEZZASTRINGADEFAULT, null, null, null, null);
            }
            return null;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloStringa))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloIntero))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloDateTime))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloLong))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(MetaBOVincoloDecimal))]
    public abstract partial class MetaBOVincoloConIntervallo : MetaBOVincolo {
        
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
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/BO")]
    public partial class MetaBOVincoloStringa : MetaBOVincoloConIntervallo {
        
        private int lunghezzaField;
        
        private string valoreInizialeField;
        
        private string valorePrimoVincoloField;
        
        private string valoreSecondoVincoloField;

        public static MetaBOVincoloStringa Create(string valoreIniziale, int lunghezza, string ordinamentoPrimoVincolo, string valorePrimoVincolo, string ordinamentoSecondoVincolo, string valoreSecondoVincolo) {
            return new MetaBOVincoloStringa { valoreIniziale = valoreIniziale, lunghezza = lunghezza, ordinamentoPrimoVincolo = ordinamentoPrimoVincolo, valorePrimoVincolo = valorePrimoVincolo, ordinamentoSecondoVincolo = ordinamentoSecondoVincolo, valoreSecondoVincolo = valoreSecondoVincolo };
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
        public string valorePrimoVincolo {
            get {
                return this.valorePrimoVincoloField;
            }
            set {
                this.valorePrimoVincoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valoreSecondoVincolo {
            get {
                return this.valoreSecondoVincoloField;
            }
            set {
                this.valoreSecondoVincoloField = value;
            }
        }
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.vendor.example/BO")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    public partial class MetaBOVincoloIntero : MetaBOVincoloConIntervallo {

        private int valoreInizialeField;

        private bool valoreInizialeFieldSpecified;

        private int valorePrimoVincoloField;

        private bool valorePrimoVincoloFieldSpecified;

        private int valoreSecondoVincoloField;

        private bool valoreSecondoVincoloFieldSpecified;

        public static MetaBOVincoloIntero Create(int? valoreIniziale, string ordinamentoPrimoVincolo, int? valorePrimoVincolo, string ordinamentoSecondoVincolo, int? valoreSecondoVincolo) {
            var i = new MetaBOVincoloIntero();

            i.valoreInizialeSpecified = false;
            i.valorePrimoVincoloSpecified = false;
            i.valoreSecondoVincoloSpecified = false;

            if (valoreIniziale.HasValue) {
                i.valoreInizialeSpecified = true;
                i.valoreIniziale = valoreIniziale.Value;
            }

            i.ordinamentoPrimoVincolo = ordinamentoPrimoVincolo;

            if (valorePrimoVincolo.HasValue) {
                i.valorePrimoVincoloSpecified = true;
                i.valorePrimoVincolo = valorePrimoVincolo.Value;
            }

            i.ordinamentoSecondoVincolo = ordinamentoSecondoVincolo;

            if (valoreSecondoVincolo.HasValue) {
                i.valoreSecondoVincoloSpecified = true;
                i.valoreSecondoVincolo = valoreSecondoVincolo.Value;
            }
            return i;
        }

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
    }


}
