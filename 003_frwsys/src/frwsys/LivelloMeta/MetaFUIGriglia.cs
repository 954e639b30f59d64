namespace frwsys.LivelloMeta
{
    using frwsys.Extension;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "4.0.30319.1"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://www.passepartout.sm/FUI")]
    public class MetaFUIGriglia : MetaAbstractEntita
    {
        private MetaFUIColonna[] colonnaField;
        private MetaFUIOperazione[] operazioneField;
        private string nomeClasseField;
        private string nomeCompletoField;
        private string tipoGrigliaField;
        private string nomeGrigliaMadreField;
        private string entitaGestitaField;
        private bool isGrigliaIndagineField;

        public MetaFUIGriglia()
        {
            this.isGrigliaIndagineField = false;
        }

        public MetaFUIColonna GetMetaColonna(string nomeColonna)
        {
            if (string.IsNullOrEmpty(nomeColonna))
            {
                throw new ArgumentNullException("nomeColonna");
            }
            if (this.Colonna != null)
            {
                for (int i = 0; i < this.Colonna.Length; i++)
                {
                    if (string.Equals(this.Colonna[i].nomeCampo, nomeColonna, StringComparison.OrdinalIgnoreCase))
                    {
                        return this.Colonna[i];
                    }
                }
            }
            return null;
        }

        [XmlElement("Colonna")]
        public MetaFUIColonna[] Colonna
        {
            get
            {
                return this.colonnaField;
            }
            set
            {
                this.colonnaField = value;
            }
        }

        public void DeleteMetaColonna(string nomeColonna)
        {
            if (string.IsNullOrEmpty(nomeColonna))
            {
                throw new ArgumentNullException("nomeColonna");
            }
            if (this.Colonna != null)
            {
                List<MetaFUIColonna> list = new List<MetaFUIColonna>();
                foreach (MetaFUIColonna colonna in this.Colonna)
                {
                    if (!string.Equals(colonna.nomeCampo, nomeColonna, StringComparison.CurrentCultureIgnoreCase))
                    {
                        list.Add(colonna);
                    }
                }
                this.Colonna = list.ToArray();
            }
        }

        public static void AddMetaColonna(MetaFUIGriglia metaGriglia, MetaFUIColonna metaColonna)
        {
            if (metaGriglia == null)
            {
                throw new ArgumentNullException("metaGriglia");
            }
            if (metaColonna == null)
            {
                throw new ArgumentNullException("metaColonna");
            }
            metaGriglia.Colonna = metaGriglia.Colonna.Add<MetaFUIColonna>(metaColonna);
            metaColonna.Griglia = metaGriglia;
        }

        public static bool Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta is MetaFUIGriglia);
        }

        public static MetaFUIGriglia CreateMetaGriglia(string nomeClasse, string nomeCompleto, string nomeGrigliaMadre, string entitaGestita, TipoGriglia tipoGriglia)
        {
            if (string.IsNullOrEmpty(nomeClasse))
            {
                throw new ArgumentNullException("Il Nome della Griglia non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeCompleto))
            {
                throw new ArgumentNullException("Il Nome Completo della Griglia non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeGrigliaMadre))
            {
                throw new ArgumentNullException("Il Nome della Griglia Madre non può essere nullo.");
            }
            return new MetaFUIGriglia { nomeClasse = nomeClasse, nomeCompleto = nomeCompleto, entitaGestita = entitaGestita, nomeGrigliaMadre = nomeGrigliaMadre, isGrigliaIndagine = false, tipoGriglia = frwsysLivelloMetaTipoGrigliaNome.ToNome(tipoGriglia) };
        }

        public static bool IsGrigliaBindabile(TipoGriglia tipoGriglia)
        {
            return (tipoGriglia != TipoGriglia.AUT);
        }

        public static bool IsTipoGrigliaBindabile(string tipoGriglia)
        {
            TipoGriglia? nullable = frwsysLivelloMetaTipoGrigliaNome.ToEnumFromfrwsysLivelloMetaTipoGrigliaNomeNullable(tipoGriglia);
            if (!nullable.HasValue)
            {
                throw new Exception("Il tipo " + tipoGriglia + " non è valido.");
            }
            return IsGrigliaBindabile(nullable.Value);
        }

        [XmlIgnore]
        public Dictionary<string, MetaFUIColonna> ListColonne
        {
            get
            {
                if (this.Colonna == null)
                {
                    return new Dictionary<string, MetaFUIColonna>();
                }
                Dictionary<string, MetaFUIColonna> dictionary = new Dictionary<string, MetaFUIColonna>();
                for (int i = 0; i < this.Colonna.Length; i++)
                {
                    dictionary.Add(this.Colonna[i].nomeCampo, this.Colonna[i]);
                }
                return dictionary;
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
        public string tipoGriglia
        {
            get
            {
                return this.tipoGrigliaField;
            }
            set
            {
                this.tipoGrigliaField = value;
            }
        }

        [XmlAttribute]
        public string nomeGrigliaMadre
        {
            get
            {
                return this.nomeGrigliaMadreField;
            }
            set
            {
                this.nomeGrigliaMadreField = value;
            }
        }

        [XmlAttribute]
        public string entitaGestita
        {
            get
            {
                return this.entitaGestitaField;
            }
            set
            {
                this.entitaGestitaField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool isGrigliaIndagine
        {
            get
            {
                return this.isGrigliaIndagineField;
            }
            set
            {
                this.isGrigliaIndagineField = value;
            }
        }

        [XmlIgnore]
        public override string NomePadre
        {
            get
            {
                return this.nomeGrigliaMadre;
            }
        }

        [XmlIgnore]
        public override MetaAbstractAttributo[] Attributi
        {
            get
            {
                if (this.Colonna == null)
                {
                    return new MetaAbstractAttributo[0];
                }
                return this.Colonna;
            }
        }
    }
}
