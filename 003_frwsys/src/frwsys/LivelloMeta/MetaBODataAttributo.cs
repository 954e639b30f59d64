namespace frwsys.LivelloMeta {
    using System;
    using System.Xml.Serialization;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/BOData")]
    public class MetaBODataAttributo : MetaAbstractAttributo {
        
        private MetaBODataVincolo itemField;
        
        private string nomeAttributoField;
        
        private string tipologiaAttributoField;
        
        private string tipoField;
        
        private bool isPartecipaStatoField;
        
        private bool isAstrattoField;
        
        private bool isObbligatorioField;
        
        private bool isChiaveField;
                
        private bool isChiaveLogicaField;

        private bool isUnivocoField;
        
        private bool isEnumerazioneField;
        
        private string tipoEnumerazioneField;
        
        private bool isUtilizzatriceField;
        
        private string attributoEntitaUtilizzatriceField;
        
        private string attributoEntitaOggettoField;
        
        private bool isDetailAUnoField;
        
        private string nomeFisicoField;
        
        private string commentoField;
        
        private bool flagB0Field;
        
        private bool flagB1Field;
        
        private int flagI0Field;

        private bool flagI0FieldSpecified;
        
        private bool disabilitaSerializzazioneField;
        
        public MetaBODataAttributo() {
            this.isAstrattoField = false;
            this.isObbligatorioField = false;
            this.isChiaveField = false;
            this.isChiaveLogicaField = false;
            this.isUnivocoField = false;
            this.isEnumerazioneField = false;
            this.isUtilizzatriceField = false;
            this.isDetailAUnoField = false;
            this.flagB0Field = false;
            this.flagB1Field = false;
            this.disabilitaSerializzazioneField = false;
        }
        [XmlIgnoreAttribute()]
        public override string Nome {
            get {
                return nomeAttributo;
            }
        }
				        
		public static MetaBODataAttributo GetAttributoLista(string nomeAttributo, string commento, string tipo, string nomeAttributoEntitaUtilizzatrice, string nomeAttributoEntitaOggetto) {
			return new MetaBODataAttributo() 
			{
				nomeAttributo = nomeAttributo,
				nomeFisico = string.Empty,
				tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(frwsys.LivelloMeta.TipologiaAttributoBo2.lista),
				tipo = tipo,
				isPartecipaStato = false,
				attributoEntitaUtilizzatrice = nomeAttributoEntitaUtilizzatrice,
                commento = commento,
                isChiaveLogica = false,
                isObbligatorio = false,
                isEnumerazione = false,
                tipoEnumerazione = string.Empty,
                isUtilizzatrice = false,
                isUnivoco = false,
                isChiave = false,
                attributoEntitaOggetto = nomeAttributoEntitaOggetto
			};
		}

		public static MetaBODataAttributo GetMetaBODataAttributoModificaDirettaOID(MetaBODataAttributo attributoEntita)
		{			
			MetaBODataAttributo attributo = new MetaBODataAttributo();
			attributo.nomeAttributo = MetaBODataAttributo.GetNomeLogicoAttributoModificaDirettaOID(attributoEntita.nomeAttributo);
			attributo.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(frwsys.LivelloMeta.TipologiaAttributoBo2.nativo);
			attributo.tipo = TipoAttributoNome.GetNome(TipoAttributo.Int);
			attributo.isPartecipaStato = false;
			attributo.isObbligatorio = false;
			attributo.isChiave = false;
			attributo.isChiaveLogica = false;
			attributo.isUnivoco = false;
			attributo.tipoEnumerazione = null; 
			attributo.isEnumerazione = false; 
			attributo.isUtilizzatrice = false;
			attributo.attributoEntitaOggetto = null;
			attributo.attributoEntitaUtilizzatrice = null;
			attributo.nomeFisico = string.Empty;			
			string commentoAttributo = "Permette di modificare il riferimento " + attributoEntita.nomeAttributo + ", tramite utilizzo dell'OID dell'oggetto a cui riferire.";
			attributo.commento = commentoAttributo;
			return attributo;
		}

        public static MetaBODataAttributo GetMetaBODataAttributoNumeratoreDetail(InizialeNomeFisico inizialeNomeFisico) {
            MetaBODataAttributo attributo = new MetaBODataAttributo();
            attributo.nomeAttributo = NumeratoreDetail.GetNomeLogico();
            Nullable<TipologiaAttributoBo2> tipologiaAttr = frwsys.LivelloMeta.TipologiaAttributoBo2.numeratoredetail;
            attributo.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(tipologiaAttr);
            attributo.tipo = TipoAttributoNome.GetNome(TipoAttributo.Int);
            attributo.isPartecipaStato = true;
            attributo.isObbligatorio = true;
            attributo.isChiave = false;
            attributo.isChiaveLogica = false;
            attributo.isUnivoco = false;
            attributo.tipoEnumerazione = null;
            attributo.isEnumerazione = false;
            attributo.isUtilizzatrice = false;
            attributo.attributoEntitaOggetto = null;
            attributo.attributoEntitaUtilizzatrice = null;
            attributo.nomeFisico = NumeratoreDetail.GetNomeFisico(inizialeNomeFisico);
            string commentoAttributo = "Identifica univocamente il Detail all'interno del master a cui è riferito.";
            attributo.commento = commentoAttributo;
            return attributo;
        }

		public static MetaBODataAttributo GetMetaBODataAttributoListaMultilingua(MetaBODataEntita entitaConAttributoMultilingua, MetaBODataAttributo attributoMultilingua) {
			MetaBODataAttributo attributo = new MetaBODataAttributo();
            attributo.nomeAttributo = MetaBODataAttributo.GetNomeFisicoAttributoMultilinguaRitorno(entitaConAttributoMultilingua.nomeEntita,attributoMultilingua.nomeAttributo);
			attributo.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(frwsys.LivelloMeta.TipologiaAttributoBo2.lista);
            attributo.tipo = RegoleNomi.GetNomeEntityCollectionT(entitaConAttributoMultilingua.nomeEntita);
			attributo.isPartecipaStato = false;
			attributo.isObbligatorio = false;
			attributo.isChiaveLogica = false;
			attributo.isUnivoco = true;
			attributo.isEnumerazione = false;
			attributo.isUtilizzatrice = false;
			attributo.attributoEntitaOggetto = null;
			attributo.attributoEntitaUtilizzatrice = attributoMultilingua.nomeAttributo;
			attributo.nomeFisico = "";
			attributo.isChiave = false;
			return attributo;
		}

		public static MetaBODataAttributo GetMetaBODataAttributoEntitaMultilingua(MetaBODataEntita entitaConAttributoMultilingua, MetaBODataEntita entitaContenitrice, MetaBODataAttributo attributoMultilingua) {
			MetaBODataAttributo attributo = new MetaBODataAttributo();
            attributo.nomeAttributo = attributoMultilingua.nomeAttributo;
			attributo.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(frwsys.LivelloMeta.TipologiaAttributoBo2.entita);
			attributo.tipo = MetaBODataEntita.GetNomeLogicoEntitaMultilingua(entitaContenitrice.nomeEntita);
			attributo.isPartecipaStato = true;
			attributo.isObbligatorio = attributoMultilingua.isObbligatorio; 
			attributo.isChiaveLogica = false;
			attributo.isUnivoco = true;
			attributo.isEnumerazione = false;
			attributo.isUtilizzatrice = false;
			attributo.isDetailAUno = true;
			attributo.attributoEntitaOggetto = null;
			attributo.attributoEntitaUtilizzatrice = null;
			attributo.nomeFisico = attributoMultilingua.nomeFisico;
			attributo.isChiave = false;
			return attributo;
		}
        
        public static string GetNomeFisicoChiaveImportataInGerarchia(InizialeNomeFisico tipoInizialeDiDefault) {
            return AttributoDiSistemaNomeFisico.GetNomeFisico(AttributoDiSistema.OID, tipoInizialeDiDefault);
        }

        public static string GetNomeFisicoAttributoNativo(string nomeAttributo, InizialeNomeFisico inizialeNomeFisico) {
        	if(string.IsNullOrEmpty(nomeAttributo)){
        		return string.Empty;
        	}
        	if(nomeAttributo.Length>1){
        		if(inizialeNomeFisico == InizialeNomeFisico.maiuscola) {
        			return char.ToUpperInvariant(nomeAttributo[0]) + nomeAttributo.Substring(1);
        		} else {
        			return char.ToLowerInvariant(nomeAttributo[0]) + nomeAttributo.Substring(1);
        		}        		
        	}
        	if(inizialeNomeFisico == InizialeNomeFisico.maiuscola) {
                char carattereMaiuscolo = char.ToUpperInvariant(nomeAttributo[0]);
                return carattereMaiuscolo.ToString();
        	} else {
        		return char.ToLowerInvariant(nomeAttributo[0]).ToString();
        	}
        }

		public static string GetNomeFisicoAttributoLista() {
			return string.Empty;
		}

		public static string GetNomeFisicoAttributoEntita(string nomeAttributo, InizialeNomeFisico inizialeNomeFisico) {
			if(string.IsNullOrEmpty(nomeAttributo))
				return string.Empty;
			return AttributoDiSistemaNomeFisico.GetNomeFisico(AttributoDiSistema.OID, inizialeNomeFisico) + nomeAttributo;
		}

		public static string GetNomeLogicoAttributoModificaDirettaOID(string nomeAttributo) {
			if(string.IsNullOrEmpty(nomeAttributo))
				throw new System.ArgumentNullException("nomeAttributo");
			return nomeAttributo + AttributoDiSistemaNomeLogico.GetNomeLogico(AttributoDiSistema.OID);
		}

        public static string GetNomeMetodoVerificaAttributoMultilinguaImpostato(string nomeAttributoMultilingua) {
            if(string.IsNullOrEmpty(nomeAttributoMultilingua))
                throw new System.ArgumentNullException("nomeAttributoMultilingua");
            return Keywords.PrefissoIs + nomeAttributoMultilingua + Keywords.PostfissoAttributoMultilinguaImpostato;
        }
        
        public static string GetNomeFisicoAttributoMultilingua(string nomeAttributo, InizialeNomeFisico tipoInizialeDiDefault) {
			return AttributoDiSistemaNomeFisico.GetNomeFisico(AttributoDiSistema.OID, tipoInizialeDiDefault) + nomeAttributo;
		}

		public static string GetNomeFisicoAttributoMultilinguaRitorno(string nomeEntitaConAttributoMultilingua, string nomeAttributoMultilingua) {
			return nomeEntitaConAttributoMultilingua + Keywords.SeparatoreAttributoMultilinguaRitorno + nomeAttributoMultilingua;
		}

		public static string GetNomeLogicoAttributoListaInverso(MetaBODataEntita entita, MetaBODataAttributo attributoDiTipoEntita, bool haDoppioRiferimentoVersoGerarchiaEntitaRiferita) {
			if(entita == null)
				throw new System.ArgumentNullException("entita");
            if(attributoDiTipoEntita == null)
                throw new System.ArgumentNullException("attributoDiTipoEntita");
            if(attributoDiTipoEntita.TipologiaAttributoBo2 != frwsys.LivelloMeta.TipologiaAttributoBo2.entita || attributoDiTipoEntita.TipologiaAttributoBo2 == null)
                throw new System.InvalidOperationException("Impossibile ottenere il nome logico dell'attributo lista inverso rispetto all\'attributo " + attributoDiTipoEntita.nomeAttributo + ".\nL\'atributo indicato è di tipologia " + attributoDiTipoEntita.tipologiaAttributo + ". L\'operazione è consentita solo su un attributo di tipo lista.");
			if (haDoppioRiferimentoVersoGerarchiaEntitaRiferita)
				return "lista" + entita.nomeEntita + attributoDiTipoEntita.nomeAttributo;
			return "lista" + entita.nomeEntita;
		}
        

        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("VincoloBoolean", typeof(MetaBODataVincoloBoolean))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloDateTime", typeof(MetaBODataVincoloDateTime))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloDecimal", typeof(MetaBODataVincoloDecimal))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloText", typeof(MetaBODataVincoloText))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloIntero", typeof(MetaBODataVincoloIntero))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloLong", typeof(MetaBODataVincoloLong))]
        [System.Xml.Serialization.XmlElementAttribute("VincoloStringa", typeof(MetaBODataVincoloStringa))]
        public MetaBODataVincolo Item {
            get {
                return this.itemField;
            }
            set {
                this.itemField = value;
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

        [XmlIgnoreAttribute()]
        public MetaBODataVincolo Vincolo {
            get {
                return this.Item;
            }
            set {
                this.Item = value;
            }
        }

        [XmlIgnoreAttribute()]
        public Nullable<TipologiaAttributoBo2> TipologiaAttributoBo2 {
            get {
                return TipologiaAttributoBo2Nome.ToEnum(tipologiaAttributo);
            }
            
            set {
                tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(value);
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
        public bool isAstratto {
            get {
                return this.isAstrattoField;
            }
            set {
                this.isAstrattoField = value;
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
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isUtilizzatrice {
            get {
                return this.isUtilizzatriceField;
            }
            set {
                this.isUtilizzatriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributoEntitaUtilizzatrice {
            get {
                return this.attributoEntitaUtilizzatriceField;
            }
            set {
                this.attributoEntitaUtilizzatriceField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string attributoEntitaOggetto {
            get {
                return this.attributoEntitaOggettoField;
            }
            set {
                this.attributoEntitaOggettoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isDetailAUno {
            get {
                return this.isDetailAUnoField;
            }
            set {
                this.isDetailAUnoField = value;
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
        public string commento {
            get {
                return this.commentoField;
            }
            set {
                this.commentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool flagB0 {
            get {
                return this.flagB0Field;
            }
            set {
                this.flagB0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool flagB1 {
            get {
                return this.flagB1Field;
            }
            set {
                this.flagB1Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int flagI0 {
            get {
                return this.flagI0Field;
            }
            set {
                this.flagI0Field = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool flagI0Specified {
            get {
                return this.flagI0FieldSpecified;
            }
            set {
                this.flagI0FieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool disabilitaSerializzazione {
            get {
                return this.disabilitaSerializzazioneField;
            }
            set {
                this.disabilitaSerializzazioneField = value;
            }
        }

        /// <remarks/>
        [XmlIgnoreAttribute()]
        public TipoAttributo? tipoAttributo {
            get {
                return TipoAttributoNome.ToEnum(tipo);
            }
            set {
            	tipo = TipoAttributoNome.GetNome(value);
            }
        }
        
        public bool IsTipoAttributo(TipoAttributo tipologiaAttributo) {
        	return TipoAttributoNome.Is(this.tipo,tipologiaAttributo);
        }
        
        public bool IsTipologiaAttributo(TipologiaAttributoBo2 tipologiaAttributo) {
        	return TipologiaAttributoBo2Nome.Is(this.tipologiaAttributo,tipologiaAttributo);
        }
        
        public bool IsTipoAttributoNativo() {
        	return TipoAttributoNome.Is(this.tipo);
        }

		public bool IsTipoAttributoLista() {
			return RegoleNomi.IsEntityCollectionName(this.tipo);
		}

        public bool IsAttributoDiSistema() {
            return AttributoDiSistemaNomeLogico.Is(this.nomeAttributo);
        }

        public bool IsAttributoDiSistema(AttributoDiSistema attributoDiSistemaDaControllare) {
            return AttributoDiSistemaNomeLogico.Is(this.nomeAttributo,attributoDiSistemaDaControllare);
        }
        
        public bool IsAttributoObbligatorioSuDB(MetaBODataEntita entitaCheContieneAttributo) {
            return 
                (
                    this.isObbligatorio || 
                    this.IsTipoAttributo(TipoAttributo.String) || 
                    ((this.IsTipoAttributo(TipoAttributo.Text) && this.tipologiaAttributo != "multilingua")
                        || (this.IsTipoAttributo(TipoAttributo.TextUnicode)))
                ) 
                && entitaCheContieneAttributo.HaTabellaPropia;
        }
    }
}
