using System;
using System.Xml.Serialization;

namespace frwsys.LivelloMeta
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.vendor.example/FUI")]
    public class MetaFUIColonna : MetaFUICampoBase
    {
        
        private MetaFUIGriglia mMetaGriglia;

        private string mTitoloIniziale;

        private bool isColonnaPolimorficaField;
        
        private bool isColonnaAncorataField;

        #region Source Smart Object

        [XmlIgnore]
        public override string Nome
        {
            get
            {
                return nomeCampo;
            }
        }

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

        #region CreateColonna() 
        /// <summary> Crea un nuovo MetaFUIColonna settato con valori di default. </summary>
        public static MetaFUIColonna CreateColonna(string nomeColonna, TipoGUI2 tipoGUI, int ordine, int? stile, frwfui.TipoCampo tipoCampo, string tipoValidazioneCampo, string notificaSelezione,
                                                   string entitaGestita, string attributoEntita, string idTitolo, string idCoordinate)
        {
            var tMetaCol = new MetaFUIColonna();
            tMetaCol = (MetaFUIColonna)MetaFUICampoBase.CreateCampoBase(tMetaCol, nomeColonna, tipoGUI, ordine, stile, tipoCampo, entitaGestita, attributoEntita, tipoValidazioneCampo, notificaSelezione, idTitolo, idCoordinate);

            switch (tipoGUI)
            {
                case TipoGUI2.CONTROLLOCOMBO:
                    tMetaCol.isSolaLettura = false;
                    break;
                default:
                    break;
            }
            tMetaCol.isColonnaAncorata = false;

            return tMetaCol;
        }
        #endregion
        #region Is()
        /// <summary> Cast sicuro per la lettura. [ non è un Cast... ;( ]
        ///           Tipo ritornato se cast corretto : MetaFUIColonna </summary>
        /// <exception cref="ArgumentNullException"> Se "meta" è null. </exception>
        /// <remarks> Check Fatti: - "meta" != null. </remarks>
        public static bool Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta is MetaFUIColonna);
        }
        #endregion

        /// <remarks/>
        public MetaFUIColonna() 
        {
            isColonnaPolimorficaField = false;
            isColonnaAncorataField = false;
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isColonnaPolimorfica
        {
            get
            {
                return this.isColonnaPolimorficaField;
            }
            set
            {
                this.isColonnaPolimorficaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isColonnaAncorata
        {
            get
            {
                return this.isColonnaAncorataField;
            }
            set
            {
                this.isColonnaAncorataField = value;
            }
        }
    }

}
