using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUICampo : MetaFUICampoBase
    {
        
        private MetaFUIGrigliaXCampo grigliaXCampoField;
        
        private MetaFUIOperazione[] operazioneField;
        
        private bool isFiltroIndagineField;
        
        private bool isColonnaIndagineField;
        
        private string valoreDefaultField;

        #region Source Smart Object

        [XmlIgnore]
        public override string Nome
        {
            get
            {
                return nomeCampo;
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

        private string mTitoloIniziale;

        [XmlIgnore]
        public string TitoloIniziale
        {
            set
            {
                mTitoloIniziale = value;
            }
            get
            {
                return mTitoloIniziale;
            }
        }

        #endregion

        #region AddMetaGrigliaXCampo()
        /// <summary> Impostazione di un Campo verso la Griglia. </summary>
        /// <exception cref="ArgumentNullException"> Se "metaCampo" o metaGxC sono null. </exception>
        /// <remarks> Check Fatti: metaCampo != null, metaGxC != null. </remarks>
        public static void AddMetaGrigliaXCampo(MetaFUICampo metaCampo, MetaFUIGrigliaXCampo metaGxC)
        {
            if (metaCampo == null)
            {
                throw new ArgumentNullException("metaCampo");
            }
            if (metaGxC == null)
            {
                throw new ArgumentNullException("metaGxC");
            }

            metaCampo.GrigliaXCampo = metaGxC;
            metaGxC.Campo = metaCampo;
        }
        #endregion
        #region Is()
        /// <summary> Cast sicuro per la lettura. [ non è un Cast... ;( ]
        ///           Tipo ritornato se cast corretto : MetaFUICampo </summary>
        /// <exception cref="ArgumentNullException"> Se "meta" è null. </exception>
        /// <remarks> Check Fatti: - "meta" != null. </remarks>
        public static bool Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta is MetaFUICampo);
        }
        #endregion

        #region IsCampoConGriglia
        /// <summary> Indica se il Campo ha una Griglia associata. </summary>
        /// <exception cref="ArgumentNullException"> Se "metaCampo" è null. </exception>
        /// <remarks> Check Fatti: metaCampo != null. </remarks>
        public static bool IsCampoConGriglia(MetaFUICampo metaCampo)
        {
            if (metaCampo == null)
            {
                throw new ArgumentNullException("metaCampo");
            }
            return (metaCampo.GrigliaXCampo != null);
        }
        #endregion

        #region CreateCampo()

        /// <summary>
        /// Crea l'oggetto MetaFUICampo con i valori di default in input e passati come parametri.
        /// </summary>
        public static MetaFUICampo CreateCampo(string nomeCampo, TipoGUI2 tipoGUI, frwfui.TipoCampo tipoCampo, string entitaGestita, string attributoEntita,
                                               string idTitolo, string idCoordinate, int ordine, int? stile, string tipoValidazione, string tipoNotificaSelezione)
        {
            var tMetaCampo = new MetaFUICampo();
            tMetaCampo = (MetaFUICampo)MetaFUICampoBase.CreateCampoBase(tMetaCampo, nomeCampo, tipoGUI, ordine, stile, tipoCampo, entitaGestita, 
                                                                        attributoEntita, tipoValidazione, tipoNotificaSelezione, idTitolo, idCoordinate);
            tMetaCampo.isColonnaIndagine = false;
            tMetaCampo.isFiltroIndagine = false;
            tMetaCampo.Operazione = null;
            tMetaCampo.valoreDefault = string.Empty;
            
            return tMetaCampo;
        }

        /// <summary>
        /// Restituisce il tipo di gui ricavato a partire dai parametri in input.
        /// </summary>
        public static TipoGUI2 GetTipoGUI(TipologiaAttributoBo2 tipologia, TipoAttributo? tipo, string tipoEnumerazione)
        {
            switch (tipologia)
            {
                case TipologiaAttributoBo2.nativo:
                    switch (tipo)
                    {
                        case TipoAttributo.String:
                            if (string.IsNullOrEmpty(tipoEnumerazione))
                            {
                                return TipoGUI2.ALFANUMERICO;
                            }
                            return TipoGUI2.CONTROLLOCOMBO;//"ControlloCombo";
                        case TipoAttributo.Int:
                            if (string.IsNullOrEmpty(tipoEnumerazione))
                            {
                                return TipoGUI2.NUMERICOPIENO;
                            }
                            return TipoGUI2.CONTROLLOCOMBO;//"ControlloCombo";
                        case TipoAttributo.Bool:
                            return TipoGUI2.CONTROLLOCHECK;//"ControlloCheck";
                        case TipoAttributo.Byte:
                            return TipoGUI2.CONTROLLOFILE;//"ControlloFile";
                        case TipoAttributo.Datetime:
                            return TipoGUI2.DATA;//"Data";
                        case TipoAttributo.Decimal:
                            return TipoGUI2.NUMERICODECIMALE;//"NumericoDecimale";
                        default:
                            break;
                    }
                    break;
                case TipologiaAttributoBo2.entita:
                    return TipoGUI2.CONTROLLOASSOCIAZIONE;//"ControlloAssociazione";
                case TipologiaAttributoBo2.lista:
                    return TipoGUI2.GRIGLIA;//"Griglia";
                default:
                    break;
            }
            throw new InvalidOperationException("La tipologia in input non può essere associata a nessun TipoGUI");
        }

        #endregion

        #region GetCopiaMetaCampo()

        /// <summary>
        /// Copia i valori del meta campo in input nel meta campo di output.
        /// </summary>
        public static MetaFUICampo GetCopiaMetaCampo(MetaFUICampo metaCampo, MetaFUICampo metaCampoCopia)
        {
            if (metaCampo == null)
            {
                throw new ArgumentNullException("metaCampo");
            }
            if (metaCampoCopia == null)
            {
                throw new ArgumentNullException("metaCampoCopia");
            }

            metaCampoCopia.attributiEntita = metaCampo.attributiEntita;
            metaCampoCopia.chiaviRicercaCA = metaCampo.chiaviRicercaCA;
            metaCampoCopia.Dipendenza = metaCampo.Dipendenza;
            metaCampoCopia.entitaCampo = metaCampo.entitaCampo;
            metaCampoCopia.getFocus = metaCampo.getFocus;
            metaCampoCopia.GrigliaXCampo = metaCampo.GrigliaXCampo;
            metaCampoCopia.immagine = metaCampo.immagine;
            metaCampoCopia.isColonnaIndagine = metaCampo.isColonnaIndagine;
            metaCampoCopia.isFiltroIndagine = metaCampo.isFiltroIndagine;
            metaCampoCopia.isMultiLinea = metaCampo.isMultiLinea;
            metaCampoCopia.isPassword = metaCampo.isPassword;
            metaCampoCopia.isSelezioneMultipla = metaCampo.isSelezioneMultipla;
            metaCampoCopia.isSolaLettura = metaCampo.isSolaLettura;
            metaCampoCopia.lostFocus = metaCampo.lostFocus;
            metaCampoCopia.mascheraInput = metaCampo.mascheraInput;
            metaCampoCopia.notificaSelezione = metaCampo.notificaSelezione;
            metaCampoCopia.operazione = metaCampo.operazione;
            metaCampoCopia.Operazione = metaCampo.Operazione;
            metaCampoCopia.ordine = metaCampo.ordine;
            metaCampoCopia.Scheda = metaCampo.Scheda;
            metaCampoCopia.stile = metaCampo.stile;
            metaCampoCopia.stileSpecified = metaCampo.stileSpecified;
            metaCampoCopia.tipoAncoraggio = metaCampo.tipoAncoraggio;
            metaCampoCopia.tipoAncoraggioSpecified = metaCampo.tipoAncoraggioSpecified;
            metaCampoCopia.tipoCampo = metaCampo.tipoCampo;
            metaCampoCopia.tipoDragDrop = metaCampo.tipoDragDrop;
            metaCampoCopia.tipoEnum = metaCampo.tipoEnum;
            metaCampoCopia.tipoGui = metaCampo.tipoGui;
            metaCampoCopia.validazioneInput = metaCampo.validazioneInput;
            metaCampoCopia.valoreDefault = metaCampo.valoreDefault;

            metaCampoCopia.Operazione = null;
            metaCampoCopia.Dipendenza = null;

            return metaCampoCopia;
        }

        #endregion

        /// <remarks/>
        public MetaFUICampo() 
        {
            isFiltroIndagineField = false;
            isColonnaIndagineField = false;
        }
        
        /// <remarks/>
        public MetaFUIGrigliaXCampo GrigliaXCampo
        {
            get
            {
                return this.grigliaXCampoField;
            }
            set
            {
                this.grigliaXCampoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Operazione")]
        public MetaFUIOperazione[] Operazione
        {
            get
            {
                return this.operazioneField;
            }
            set
            {
                this.operazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isFiltroIndagine
        {
            get
            {
                return this.isFiltroIndagineField;
            }
            set
            {
                this.isFiltroIndagineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isColonnaIndagine
        {
            get
            {
                return this.isColonnaIndagineField;
            }
            set
            {
                this.isColonnaIndagineField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string valoreDefault
        {
            get
            {
                return this.valoreDefaultField;
            }
            set
            {
                this.valoreDefaultField = value;
            }
        }
    }
}
