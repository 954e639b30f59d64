namespace frwsys.LivelloMeta
{
    using frwsys.Extension;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "4.0.30319.1"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://www.passepartout.sm/FUI")]
    public class MetaFUINavigatore : MetaAbstractEntita
    {
        private MetaFUINodoNavigatore[] nodoNavigatoreField;
        private MetaFUIOperazione[] operazioneField;
        private string nomeClasseField;
        private string nomeCompletoField;
        private string navigatorePadreField;

        public static MetaFUINavigatore Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta as MetaFUINavigatore);
        }

        public MetaFUINodoNavigatore GetNodo(string nomeNodo)
        {
            if (string.IsNullOrEmpty(nomeNodo))
            {
                throw new ArgumentNullException("nomeNodo");
            }
            if (this.NodoNavigatore == null)
            {
                return null;
            }
            return this.NodoNavigatore.Where<MetaFUINodoNavigatore>(n => string.Equals(n.nomeNodoNavigatore, nomeNodo, StringComparison.OrdinalIgnoreCase)).FirstOrDefault<MetaFUINodoNavigatore>();
        }

        public static MetaFUINavigatore CreateNavigatore(string nomeClasse, string nomeCompleto, string navigatorePadre)
        {
            if (string.IsNullOrEmpty(nomeClasse))
            {
                throw new ArgumentNullException("Il Nome del Navigatore non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeCompleto))
            {
                throw new ArgumentNullException("Il Nome Completo del Navigatore non può essere nullo.");
            }
            if (string.IsNullOrEmpty(navigatorePadre))
            {
                throw new ArgumentNullException("Il Nome del Navigatore Padre non può essere nullo.");
            }
            return new MetaFUINavigatore { nomeClasse = nomeClasse, nomeCompleto = nomeCompleto, navigatorePadre = navigatorePadre, NodoNavigatore = null, Operazione = null };
        }

        public void RemoveNodo(MetaFUINodoNavigatore metaNodo)
        {
            if (metaNodo == null)
            {
                throw new ArgumentNullException("metaNodo");
            }
            MetaFUINodoNavigatore[] nodoNavigatore = this.NodoNavigatore;
            if (nodoNavigatore == null)
            {
                return;
            }
            this.NodoNavigatore = null;
            for (int i = 0; i < nodoNavigatore.Length; i++)
            {
                if (!string.Equals(metaNodo.nomeNodoNavigatore, nodoNavigatore[i].nomeNodoNavigatore, StringComparison.OrdinalIgnoreCase))
                {
                    this.NodoNavigatore = ArrayExtension.Add<MetaFUINodoNavigatore>(this.NodoNavigatore, nodoNavigatore[i]);
                }
            }
        }

        public static void ReplacePathNodeName(MetaFUINavigatore metaNavigatore, string valueToReplace, string value)
        {
            if (metaNavigatore == null)
            {
                throw new ArgumentNullException("metaNavigatore");
            }
            if (string.IsNullOrEmpty(valueToReplace))
            {
                throw new ArgumentNullException("valueToReplace");
            }
            if (string.IsNullOrEmpty(value))
            {
                throw new ArgumentNullException("value");
            }
            if ((metaNavigatore.NodoNavigatore != null) && (metaNavigatore.NodoNavigatore.Length != 0))
            {
                foreach (MetaFUINodoNavigatore nodoNavigatore in metaNavigatore.NodoNavigatore)
                {
                    if (!nodoNavigatore.IsRadice)
                    {
                        string[] strArray = MetaFUINodoNavigatore.DividiPathNodi(nodoNavigatore.path);
                        for (int i = 0; i < strArray.Length; i++)
                        {
                            if (string.Equals(strArray[i], valueToReplace, StringComparison.OrdinalIgnoreCase))
                            {
                                strArray[i] = value;
                            }
                        }
                        nodoNavigatore.path = MetaFUINodoNavigatore.CombinePath(strArray);
                    }
                }
            }
        }

        public static void ChangePath(MetaFUINavigatore metaNavigatore, string nomeNodo, string nuovoPath)
        {
            if (metaNavigatore == null)
            {
                throw new ArgumentNullException("metaNavigatore");
            }
            if ((metaNavigatore.NodoNavigatore != null) && (metaNavigatore.NodoNavigatore.Length != 0))
            {
                foreach (MetaFUINodoNavigatore nodoNavigatore in metaNavigatore.NodoNavigatore)
                {
                    if (!nodoNavigatore.IsRadice)
                    {
                        string[] strArray = MetaFUINodoNavigatore.DividiPathNodi(nodoNavigatore.path);
                        int nodeLevelInPath;
                        if (MetaFUINodoNavigatore.IsNodoInPath(strArray, nomeNodo, out nodeLevelInPath))
                        {
                            for (int i = 0; i < nodeLevelInPath; i++)
                            {
                                strArray[i] = null;
                            }
                            if (string.IsNullOrEmpty(nuovoPath))
                            {
                                nodoNavigatore.path = MetaFUINodoNavigatore.CombinePath(strArray);
                            }
                            else
                            {
                                string[] strArray2 = MetaFUINodoNavigatore.DividiPathNodi(nuovoPath);
                                int num3 = MetaFUINodoNavigatore.NodesInPath(strArray2);
                                int num4 = MetaFUINodoNavigatore.NodesInPath(strArray);
                                string[] strArray3 = new string[num3 + num4];
                                int index = 0;
                                while (index < num3)
                                {
                                    strArray3[index] = strArray2[index];
                                    index++;
                                }
                                for (int j = 0; j < num4; j++)
                                {
                                    strArray3[j + index] = strArray[j];
                                }
                                nodoNavigatore.path = MetaFUINodoNavigatore.CombinePath(strArray3);
                            }
                        }
                    }
                }
            }
        }

        public IEnumerable NodiRadice
        {
            get
            {
                if (this.NodoNavigatore == null)
                {
                    return new List<MetaFUINodoNavigatore>();
                }
                return this.NodoNavigatore.Where<MetaFUINodoNavigatore>(n => n.IsRadice);
            }
        }

        [XmlElement("NodoNavigatore")]
        public MetaFUINodoNavigatore[] NodoNavigatore
        {
            get
            {
                return this.nodoNavigatoreField;
            }
            set
            {
                this.nodoNavigatoreField = value;
            }
        }

        [XmlElement("Operazione")]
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

        [XmlAttribute]
        public string nomeClasse
        {
            get
            {
                return this.nomeClasseField;
            }
            set
            {
                this.nomeClasseField = value;
            }
        }

        [XmlIgnore]
        public override string Nome
        {
            get
            {
                return this.nomeClasse;
            }
        }

        [XmlAttribute]
        public string nomeCompleto
        {
            get
            {
                return this.nomeCompletoField;
            }
            set
            {
                this.nomeCompletoField = value;
            }
        }

        [XmlIgnore]
        public override string NomeCompleto
        {
            get
            {
                return this.nomeCompleto;
            }
        }

        [XmlAttribute]
        public string navigatorePadre
        {
            get
            {
                return this.navigatorePadreField;
            }
            set
            {
                this.navigatorePadreField = value;
            }
        }

        [XmlIgnore]
        public override string NomePadre
        {
            get
            {
                return this.navigatorePadre;
            }
        }

        [XmlIgnore]
        public override MetaAbstractAttributo[] Attributi
        {
            get
            {
                return this.NodoNavigatore;
            }
        }
    }
}
