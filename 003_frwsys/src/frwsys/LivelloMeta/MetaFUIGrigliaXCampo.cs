using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUIGrigliaXCampo : MetaAbstractAttributo
    {
        
        private string grigliaField;
        
        private string validazioneInputField;
        
        private string notificaSelezioneField;
        
        private bool getFocusRigaField;
        
        private bool lostFocusRigaField;
        
        private bool isInserimentiAbilitatiField;
        
        private bool isCancellazioniAbilitateField;
        
        private bool isOrdinamentoClientAbilitatoField;
        
        private bool isAperturaDettaglioAbilitataField;

        #region Source Smart Object

        private MetaFUICampo mMetaCampo;

        [XmlIgnore]
        public MetaFUICampo Campo
        {
            set
            {
                mMetaCampo = value;
            }
            get
            {
                return mMetaCampo;
            }
        }

        private MetaFUIGriglia mMetaGriglia;

        [XmlIgnore]
        public MetaFUIGriglia Griglia
        {
            set
            {
                mMetaGriglia = value;
            }
            get
            {
                return mMetaGriglia;
            }
        }

        #endregion

        #region Is() 
        /// <summary> Cast sicuro per la lettura. [ non è un Cast... ;( ]
        ///           Tipo ritornato se cast corretto : MetaFUIGrigliaXCampo </summary>
        /// <exception cref="ArgumentNullException"> Se "meta" è null. </exception>
        /// <remarks> Check Fatti: - "meta" != null. </remarks>
        public static bool Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta is MetaFUIGrigliaXCampo);
        }
        #endregion

        #region GetGrigliaXCampoInScheda() 
        /// <summary> Get dell'MetaFUIGrigliaXCampo relativo alla Griglia passata nei parametri. </summary>
        /// <returns> Se trovato restituisce il valore associato, altirmenti restituisce null. </returns>
        /// <exception cref="ArgumentNullException"> Se il parametro "metaScheda" o "nomeGriglia" sono null. </exception>
        /// <remarks> Check Fatti: - metaFUI != null, - !string.IsNullOrEmpty(nomeGriglia). </remarks> 
        public static MetaFUIGrigliaXCampo GetGrigliaXCampoInScheda(MetaFUIScheda metaScheda, string nomeGriglia)
        {
            if (metaScheda == null)
            {
                throw new ArgumentNullException("metaFUI");
            }
            if (string.IsNullOrEmpty(nomeGriglia))
            {
                throw new ArgumentNullException("nomeGriglia");
            }

            MetaFUIGrigliaXCampo retGridliaXCampo = null;

            if (metaScheda.Campo != null)
            {
                foreach (MetaFUICampo metaCampoConGriglia in metaScheda.ListCampiConGriglia.Values)
                {
                    if (string.Equals(metaCampoConGriglia.GrigliaXCampo.griglia, nomeGriglia, StringComparison.OrdinalIgnoreCase))
                    {
                        retGridliaXCampo = metaCampoConGriglia.GrigliaXCampo;
                        break;
                    }
                }
            }

            return retGridliaXCampo;
        }
        #endregion

        #region CreateGrigliaXCampo()

        /// <summary>
        /// Crea l'oggetto MetaFUIGrigliaXCampo con i valori di default passati come parametri.
        /// </summary>
        public static MetaFUIGrigliaXCampo CreateGrigliaXCampo(string nomeCampo, string tipoValidazioneInput, string tipoNotificaSelezione)
        {
            if (string.IsNullOrEmpty(nomeCampo))
            {
                throw new ArgumentNullException("Il Nome del Campo Griglia non può essere nullo.");
            }
            if (string.IsNullOrEmpty(tipoValidazioneInput))
            {
                throw new ArgumentNullException("Il Tipo di Validazione Input non può essere nullo.");
            }
            if (string.IsNullOrEmpty(tipoNotificaSelezione))
            {
                throw new ArgumentNullException("Il Tipo di Notifica Selezione non può essere nullo.");
            }

            var tMetaGxC = new MetaFUIGrigliaXCampo() { griglia = nomeCampo
                                                      , validazioneInput = tipoValidazioneInput
                                                      , isAperturaDettaglioAbilitata = true
                                                      , isCancellazioniAbilitate = true
                                                      , isInserimentiAbilitati = true
                                                      , isOrdinamentoClientAbilitato = true
                                                      , lostFocusRiga = false
                                                      , getFocusRiga = false
                                                      , notificaSelezione = tipoNotificaSelezione };

            return tMetaGxC;
        }

        #endregion

        #region Nome

        public override string Nome
        {
            get
            {
                return griglia;
            }
        }

        #endregion

        /// <remarks/>
        public MetaFUIGrigliaXCampo() 
        {
            getFocusRigaField = false;
            lostFocusRigaField = false;
            isInserimentiAbilitatiField = false;
            isCancellazioniAbilitateField = false;
            isOrdinamentoClientAbilitatoField = false;
            isAperturaDettaglioAbilitataField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string griglia
        {
            get
            {
                return this.grigliaField;
            }
            set
            {
                this.grigliaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string validazioneInput
        {
            get
            {
                return this.validazioneInputField;
            }
            set
            {
                this.validazioneInputField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string notificaSelezione
        {
            get
            {
                return this.notificaSelezioneField;
            }
            set
            {
                this.notificaSelezioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool getFocusRiga
        {
            get
            {
                return this.getFocusRigaField;
            }
            set
            {
                this.getFocusRigaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool lostFocusRiga
        {
            get
            {
                return this.lostFocusRigaField;
            }
            set
            {
                this.lostFocusRigaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isInserimentiAbilitati
        {
            get
            {
                return this.isInserimentiAbilitatiField;
            }
            set
            {
                this.isInserimentiAbilitatiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isCancellazioniAbilitate
        {
            get
            {
                return this.isCancellazioniAbilitateField;
            }
            set
            {
                this.isCancellazioniAbilitateField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isOrdinamentoClientAbilitato
        {
            get
            {
                return this.isOrdinamentoClientAbilitatoField;
            }
            set
            {
                this.isOrdinamentoClientAbilitatoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isAperturaDettaglioAbilitata
        {
            get
            {
                return this.isAperturaDettaglioAbilitataField;
            }
            set
            {
                this.isAperturaDettaglioAbilitataField = value;
            }
        }
    }
}
