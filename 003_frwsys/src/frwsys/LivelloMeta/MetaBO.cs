using System;
using System.Xml.Serialization;
using System.ComponentModel;

namespace frwsys.LivelloMeta
{
    #region BO
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.passepartout.sm/BO")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.passepartout.sm/BO", IsNullable=false)]
    public class MetaBO : MetaAbstractRoot
    {
        
        private MetaBOEntita[] entitaField;
        public override TipoMetadati TipoMetadati
        {
            get
            {
                return TipoMetadati.MetaBO;
            }
        }
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Entita")]
        public MetaBOEntita[] Entita
        {
            get
            {
                return this.entitaField;
            }
            set
            {
                this.entitaField = value;
            }
        }
   
    }
    #endregion

}
