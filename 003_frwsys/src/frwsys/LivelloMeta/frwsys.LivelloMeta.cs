namespace frwsys.LivelloMeta {
    using System.Linq;
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.passepartout.sm/BOData")]
    public class MetaBODataEntita : MetaAbstractEntita {
        private System.Nullable<TipoGerarchia> mTipoGerarchia;
        
        private MetaBODataAttributo[] attributoField;
        
        private string nomeEntitaField;
        
        private string nomeCompletoField;
        
        private string nomeContestoField;
        
        private string nomeMetaEntitaField;
        
        private string nomeEntitaPadreField;
        
        private bool isAstrattaField;
        
        private bool gestioneConcorrenzaField;
        
        private string tabellaField;
        
        private string tipoEntitaField;
        
        private string cardinalitaField;
        
        private string selettoreField;

        private string commentoField;

        [System.Xml.Serialization.XmlIgnore()]
        public override string Nome {
            get {
                return this.nomeEntita;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public override string NomeCompleto {
            get {
                return this.nomeCompleto;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public override string NomePadre {
            get {
                return this.nomeEntitaPadre;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public override MetaAbstractAttributo[] Attributi {
            get {
                if ((this.Attributo == null)) {
                    return new MetaAbstractAttributo[0];
                }
                return this.Attributo;
            }
        }
        
        [System.Xml.Serialization.XmlIgnore()]
        public string Selettore {
            get {
                if ((string.IsNullOrEmpty(this.selettore))) {
                    return this.nomeMetaEntita;
                }
                return this.selettore;
            }
        }

        public static MetaBODataEntita CreateMetaEntitaMultilingua(MetaBODataEntita entitaConAttributoMultilingua, MetaBODataEntita entitaContenitrice
                                                                        , System.Collections.Generic.List<CoppieMetaBoDataEntitaEAttributo> entitaEAttributo, InizialeNomeFisico inizialeNomeFisicoAttributi, int lunghezzaSelettore) {
            MetaBODataEntita metaEntitaMultilingua = new MetaBODataEntita();
            metaEntitaMultilingua.nomeEntita = GetNomeLogicoEntitaMultilingua(entitaContenitrice.nomeEntita);
            metaEntitaMultilingua.nomeCompleto = entitaConAttributoMultilingua.Namespace + Keywords.NAMESPACESEPARATOR + metaEntitaMultilingua.nomeEntita;
            metaEntitaMultilingua.nomeContesto = entitaConAttributoMultilingua.nomeContesto;
            metaEntitaMultilingua.nomeMetaEntita = RegoleNomi.GetNomeMeta(metaEntitaMultilingua.nomeEntita);
            metaEntitaMultilingua.nomeEntitaPadre = frwsysLivelloMetaAbstractRootBODataNome.ToNome(AbstractRootBOData.OggettoEntita);
            metaEntitaMultilingua.tabella = GetNomeFisicoEntitaMultilingua(entitaContenitrice.tabella);
            metaEntitaMultilingua.tipoEntita = Keywords.TipoEntitaMutlingua;
            metaEntitaMultilingua.cardinalita = frwsysLivelloMetaCardinalitaEntitaNome.ToNome(CardinalitaEntita.Bassa);

            System.Collections.Generic.List<MetaBODataAttributo> listaAttributiEntita = new System.Collections.Generic.List<MetaBODataAttributo>();
            
            // Creare meta attributi di sistema             
            MetaBODataAttributo metaAttributoDiSistema;
            foreach (AttributoDiSistema attributoDiSistema in AttributoDiSistemaNomeLogico.Values()) {
                metaAttributoDiSistema = AttributoDiSistemaMetaBoData.Get(attributoDiSistema, inizialeNomeFisicoAttributi, lunghezzaSelettore);
                listaAttributiEntita.Add(metaAttributoDiSistema);
            }

            // Aggiungere i meta attributi per le lingue del dominio {
            MetaBODataAttributo metaAttributo;
            foreach (Lingua lingua in LinguaNomeData.Values()) {
                metaAttributo = new MetaBODataAttributo();
                metaAttributo.nomeAttributo = LinguaSigla.GetSigla(lingua);
                metaAttributo.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(TipologiaAttributoBo2.nativo);
                metaAttributo.tipo = TipoAttributoNome.GetNome(TipoAttributo.TextUnicode);
                metaAttributo.isPartecipaStato = true;
                metaAttributo.isObbligatorio = false;
                metaAttributo.isChiaveLogica = false;
                metaAttributo.isUnivoco = false;
                metaAttributo.isEnumerazione = false;
                metaAttributo.tipoEnumerazione = null;
                metaAttributo.isUtilizzatrice = false;
                metaAttributo.attributoEntitaOggetto = null;
                metaAttributo.attributoEntitaUtilizzatrice = null;
                metaAttributo.nomeFisico = LinguaSigla.GetSigla(lingua);
                metaAttributo.isChiave = false;
                metaAttributo.commento = LinguaNomeInglese.GetNomeInInglese(lingua);

                listaAttributiEntita.Add(metaAttributo);
            }
            // Aggiungere i meta attributi per le lingue del dominio }

            // Aggiungere attributo lingua primaria
            {
                MetaBODataAttributo attrLinguaPrimaria = new MetaBODataAttributo();
                attrLinguaPrimaria.nomeAttributo = Keywords.LinguaPrimaria;
                attrLinguaPrimaria.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(TipologiaAttributoBo2.nativo);
                attrLinguaPrimaria.tipo = TipoAttributoNome.GetNome(TipoAttributo.TextUnicode);
                attrLinguaPrimaria.isPartecipaStato = false;
                attrLinguaPrimaria.isObbligatorio = false;
                attrLinguaPrimaria.isChiaveLogica = false;
                attrLinguaPrimaria.isUnivoco = false;
                attrLinguaPrimaria.isEnumerazione = false;
                attrLinguaPrimaria.isUtilizzatrice = false;
                attrLinguaPrimaria.attributoEntitaOggetto = null;
                attrLinguaPrimaria.attributoEntitaUtilizzatrice = null;
                attrLinguaPrimaria.nomeFisico = null;
                attrLinguaPrimaria.isChiave = false;
                attrLinguaPrimaria.commento = "Lingua primaria dell'applicazione.";

                listaAttributiEntita.Add(attrLinguaPrimaria);
            }

            // Aggiungere attributo lingua utente
            {
                MetaBODataAttributo attrLinguaUtente = new MetaBODataAttributo();
                attrLinguaUtente.nomeAttributo = Keywords.LinguaUtente;
                attrLinguaUtente.tipologiaAttributo = TipologiaAttributoBo2Nome.GetNome(TipologiaAttributoBo2.nativo);
                attrLinguaUtente.tipo = TipoAttributoNome.GetNome(TipoAttributo.TextUnicode);
                attrLinguaUtente.isPartecipaStato = false;
                attrLinguaUtente.isObbligatorio = false;
                attrLinguaUtente.isChiaveLogica = false;
                attrLinguaUtente.isUnivoco = false;
                attrLinguaUtente.isEnumerazione = false;
                attrLinguaUtente.isUtilizzatrice = false;
                attrLinguaUtente.attributoEntitaOggetto = null;
                attrLinguaUtente.attributoEntitaUtilizzatrice = null;
                attrLinguaUtente.nomeFisico = null;
                attrLinguaUtente.isChiave = false;
                attrLinguaUtente.commento = "Lingua utente.";

                listaAttributiEntita.Add(attrLinguaUtente);
            }

            MetaBODataAttributo attrTmp;
            // Aggiungere tutti i campi multilingua
            foreach (CoppieMetaBoDataEntitaEAttributo coppiaEntitaEAttributo in entitaEAttributo) {
                attrTmp = MetaBODataAttributo.GetMetaBODataAttributoListaMultilingua(coppiaEntitaEAttributo.entita, coppiaEntitaEAttributo.attributo);
                listaAttributiEntita.Add(attrTmp);
            }

            // Finalmente associare l'array all'attributo della meta entità
            metaEntitaMultilingua.Attributo = new MetaBODataAttributo[listaAttributiEntita.Count];
            metaEntitaMultilingua.Attributo = listaAttributiEntita.ToArray();

            return metaEntitaMultilingua;
        }

        public static MetaBODataEntita CreateMetaEntita(string nomeEntita, string nomeCompleto, string nomeEntitaPadre, MetaBODataEntita[] gerarchiaEntitaPadre, string nomeContesto
                                                        , System.Nullable<TipoGerarchia> tipoGerarchia, string nomeTabella, TipoEntita tipoEntita
                                                        , InizialeNomeFisico inizialeNomeFisico, int lunghezzaStringaVincoloSelettore) {
            if (string.IsNullOrEmpty(nomeEntita))
                throw new System.ArgumentNullException("Il Nome dell'Entità BO2 non può essere nullo.");
            if (string.IsNullOrEmpty(nomeCompleto))
                throw new System.ArgumentNullException("Il Nome Completo dell'Entità BO2 non può essere nullo.");
            if (string.IsNullOrEmpty(nomeEntitaPadre))
                throw new System.ArgumentNullException("Il Nome dell'Entità Padre non può essere nullo.");
            if (string.IsNullOrEmpty(nomeContesto))
                throw new System.ArgumentNullException("Il Nome del Contesto non può essere nullo.");

            MetaBODataEntita metaEntita = new MetaBODataEntita();

            metaEntita = new MetaBODataEntita();
            metaEntita.nomeEntita = nomeEntita;
            metaEntita.nomeCompleto = nomeCompleto;
            metaEntita.nomeEntitaPadre = nomeEntitaPadre;
            metaEntita.nomeMetaEntita = RegoleNomi.GetNomeMeta(nomeEntita);
            metaEntita.nomeContesto = nomeContesto;
            metaEntita.tipoEntita = frwsysLivelloMetaTipoEntitaNome.ToNome(tipoEntita);
            metaEntita.cardinalita = frwsysLivelloMetaCardinalitaEntitaNome.ToNome(CardinalitaEntita.Alta);
            metaEntita.tabella = nomeTabella;
            metaEntita.TipoGerarchia = tipoGerarchia;

            if (!IsGerarchiaPersistente(gerarchiaEntitaPadre))
                AddAttributiSistema(metaEntita, inizialeNomeFisico,lunghezzaStringaVincoloSelettore);
            return metaEntita;
        }

        public static void AddAttributiSistema(MetaBODataEntita metaEntita, InizialeNomeFisico inizialeNomeFisico, int lunghezzaStringaVincoloSelettore) {
            if (metaEntita == null)
                throw new System.ArgumentNullException("metaEntita");
            System.Collections.Generic.List<MetaBODataAttributo> listaAttributi = new System.Collections.Generic.List<MetaBODataAttributo>();

            MetaBODataAttributo metaAttributoDiSistema;
            foreach (AttributoDiSistema attributoDiSistema in AttributoDiSistemaNomeLogico.Values()) {
                metaAttributoDiSistema = AttributoDiSistemaMetaBoData.Get(attributoDiSistema, inizialeNomeFisico, lunghezzaStringaVincoloSelettore);
                listaAttributi.Add(metaAttributoDiSistema);
            }

            System.Collections.Generic.List<MetaBODataAttributo> listaAttributiEntita = new System.Collections.Generic.List<MetaBODataAttributo>();

            if (metaEntita.Attributo == null)
                metaEntita.Attributo = new MetaBODataAttributo[listaAttributi.Count];
            else
                listaAttributiEntita = metaEntita.Attributo.ToList();
            listaAttributiEntita.AddRange(listaAttributi);

            metaEntita.Attributo = listaAttributiEntita.ToArray();
        }

        public static void RemoveAttributiSistema(MetaBODataEntita metaEntita) {
            if (metaEntita == null)
                throw new System.ArgumentNullException("metaEntita");
            if (metaEntita.Attributo == null)
                return;
            System.Collections.Generic.List<MetaBODataAttributo> listaAttributiEntita = new System.Collections.Generic.List<MetaBODataAttributo>();

            foreach (MetaBODataAttributo metaAttributo in metaEntita.Attributo) {
                if (!metaAttributo.IsAttributoDiSistema())
                    listaAttributiEntita.Add(metaAttributo);
            }

            metaEntita.Attributo = null;
            metaEntita.Attributo = listaAttributiEntita.ToArray();
        }

        /// <summary>
        /// Restituisce il nome fisico dell'entità multilingua ottenuto dall'entità contenitrice.
        /// </summary>
        public static string GetNomeFisicoEntitaMultilingua(string nomeTabellaConAttributoMultilingua) {
            if (string.IsNullOrEmpty(nomeTabellaConAttributoMultilingua))
                throw new System.ArgumentNullException("nomeTabellaConAttributoMultilingua");
            return nomeTabellaConAttributoMultilingua + Keywords.PostfissoEntitaMultilingua;
        }

        /// <summary>
        /// Restituisce il nome logico dell'entità multilingua ottenuto dall'entità contenitrice.
        /// </summary>
        public static string GetNomeLogicoEntitaMultilingua(string nomeEntitaConAttributoMultilingua) {
            if (string.IsNullOrEmpty(nomeEntitaConAttributoMultilingua))
                throw new System.Exception("Errore. Parametro nomeEntitaConAttributoMultilingua obbligatorio, valore null non consentito.");
            return nomeEntitaConAttributoMultilingua + Keywords.PostfissoEntitaMultilingua;
        }

        [System.Xml.Serialization.XmlIgnore()]
        public string NomeContestoNonNullo {
            get {
                if ((string.IsNullOrEmpty(this.nomeContestoField)))
                    return string.Empty;
                return this.nomeContestoField;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public System.Nullable<TipoGerarchia> TipoGerarchia {
            get {
                return this.mTipoGerarchia;
            }
            set {
                this.mTipoGerarchia = value;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public TipoEntita TipoEntita {
            get {
                return frwsysLivelloMetaTipoEntitaNome.ToEnumFromfrwsysLivelloMetaTipoEntitaNome(this.tipoEntita);
            }
        }

        public MetaBODataAttributo GetAttributo(string nomeLogicoAttributo) {
            if (string.IsNullOrEmpty(nomeLogicoAttributo))
                throw new System.ArgumentNullException(nomeLogicoAttributo);
            if((this.Attributo == null) || (this.Attributo.Length == 0))
                return null;
            MetaBODataAttributo attributo = this.Attributo.Where(o => o.nomeAttributo == nomeLogicoAttributo).FirstOrDefault();
            return attributo;
        }

        public void Add(MetaBODataAttributo attributo) {
            if(attributo == null)
                throw new System.ArgumentNullException("attributo");
            System.Collections.Generic.List<MetaBODataAttributo> listaAttributi;
            if(this.Attributo == null)
                listaAttributi = new System.Collections.Generic.List<MetaBODataAttributo>();
            else
                listaAttributi = this.Attributo.ToList();
            listaAttributi.Add(attributo);
            this.Attributo = listaAttributi.ToArray();
        }

        public void Add(System.Collections.Generic.List<MetaBODataAttributo> listaAttributi) {
            if(listaAttributi == null)
                throw new System.ArgumentNullException("listaAttributi");
            if(listaAttributi.Count == 0)
                return;
            System.Collections.Generic.List<MetaBODataAttributo> listaAttributiEsistenti;
            if(this.Attributo == null)
                listaAttributiEsistenti = new System.Collections.Generic.List<MetaBODataAttributo>();
            else
                listaAttributiEsistenti = this.Attributo.ToList();
            listaAttributiEsistenti.AddRange(listaAttributi);
            this.Attributo = listaAttributiEsistenti.ToArray();
        }

        public bool IsAttributoEsistente(string nomeAttributo) {
            if (string.IsNullOrEmpty(nomeAttributo))
                throw new System.ArgumentNullException(nomeAttributo);
            if((this.Attributo == null) || (this.Attributo.Length == 0))
                return false;
            MetaBODataAttributo attributo = this.Attributo.Where(o => o.nomeAttributo == nomeAttributo).FirstOrDefault();
            if(attributo == null)
                return false;
            return true;

        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool HaTabellaPropia {
            get {
                return !string.IsNullOrEmpty(this.tabella);
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool IsMultilingua {
            get {
                return string.Equals(this.tipoEntita, Keywords.TipoEntitaMutlingua, System.StringComparison.OrdinalIgnoreCase);
            }
        }

        public struct CoppieMetaBoDataEntitaEAttributo {
            public MetaBODataEntita entita;
            public MetaBODataAttributo attributo;
        }

        /// <remarks/>
        public MetaBODataEntita() {
            this.isAstrattaField = false;
            this.gestioneConcorrenzaField = true;
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Attributo")]
        public MetaBODataAttributo[] Attributo {
            get {
                return this.attributoField;
            }
            set {
                this.attributoField = value;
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
        public string nomeContesto {
            get {
                return this.nomeContestoField;
            }
            set {
                this.nomeContestoField = value;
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
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isAstratta {
            get {
                return this.isAstrattaField;
            }
            set {
                this.isAstrattaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(true)]
        public bool gestioneConcorrenza {
            get {
                return this.gestioneConcorrenzaField;
            }
            set {
                this.gestioneConcorrenzaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tabella {
            get {
                return this.tabellaField;
            }
            set {
                this.tabellaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tipoEntita {
            get {
                return this.tipoEntitaField;
            }
            set {
                this.tipoEntitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string cardinalita {
            get {
                return this.cardinalitaField;
            }
            set {
                this.cardinalitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string selettore {
            get {
                return this.selettoreField;
            }
            set {
                this.selettoreField = value;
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

        public enum TipoPersistenzaEntita {
            EntitaAstratta,
            EntitaConcreta,
            EntitaConcretaFigliaTXT,
            EntitaConcretaFigliaTXH
        }

        public TipoPersistenzaEntita GetTipoPersistenza(MetaBODataEntita[] gerarchiaCompresaEntita) {
            if (this.isAstratta) {
                return TipoPersistenzaEntita.EntitaAstratta;
            }
            if (!IsGerarchiaPersistenteAntenati(gerarchiaCompresaEntita)) {
                return TipoPersistenzaEntita.EntitaConcreta;
            }
            else {
                if (this.HaTabellaPropia) {
                    return TipoPersistenzaEntita.EntitaConcretaFigliaTXT;
                }
                else {
                    return TipoPersistenzaEntita.EntitaConcretaFigliaTXH;
                }
            }
        }

        public static bool IsGerarchiaPersistenteAntenati(MetaBODataEntita[] gerarchiaCompresaEntita) {
            if (gerarchiaCompresaEntita == null)
                throw new System.ArgumentNullException("gerarchiaEntita");
            for (int count = (gerarchiaCompresaEntita.Length - 2); (count >= 0); count--) {
                if ((!gerarchiaCompresaEntita[count].isAstratta) && (!string.IsNullOrEmpty(gerarchiaCompresaEntita[count].tabella)))
                    return true;
            }
            return false;
        }

        public static bool IsGerarchiaPersistente(MetaBODataEntita[] gerarchiaCompresaEntita) {
            if (gerarchiaCompresaEntita == null)
                throw new System.ArgumentNullException("gerarchiaEntita");
            foreach (MetaBODataEntita meta in gerarchiaCompresaEntita) {
                if ((!meta.isAstratta) && (!string.IsNullOrEmpty(meta.tabella)))
                    return true;
            }
            return false;
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool HaAttributoMultilingua {
            get {
                if (this.Attributo != null) {
                    foreach (MetaBODataAttributo attr in this.Attributo) {
                        if (attr.IsTipologiaAttributo(TipologiaAttributoBo2.multilingua))
                            return true;
                    }
                }
                return false;
            }
        }

        [System.Xml.Serialization.XmlIgnore()]
        public bool HaAttributoNumeratoreDetail {
            get {
                if (this.Attributo != null) {
                    foreach (MetaBODataAttributo attr in this.Attributo) {
                        if (attr.IsTipologiaAttributo(TipologiaAttributoBo2.numeratoredetail))
                            return true;
                    }
                }
                return false;
            }
        }
    }
}
