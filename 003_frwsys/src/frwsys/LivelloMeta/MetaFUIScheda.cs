namespace frwsys.LivelloMeta
{
    using frwsys.Extension;
    using System;
    using System.CodeDom.Compiler;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System.Linq;
    using System.Xml.Serialization;

    [GeneratedCode("xsd", "4.0.30319.1"), Serializable, DebuggerStepThrough, DesignerCategory("code"), XmlType(Namespace="http://www.passepartout.sm/FUI")]
    public class MetaFUIScheda : MetaAbstractEntita
    {
        private MetaFUICampo[] campoField;
        private MetaFUIOperazione[] operazioneField;
        private string nomeClasseField;
        private string nomeCompletoField;
        private string idTitoloField;
        private string tipoSchedaField;
        private string entitaGestitaField;
        private string finestraPrivataField;
        private string nomeSchedaMadreField;
        private bool disposizioneAutomaticaCampiField;
        private bool eventiFocusField;

        public MetaFUIScheda()
        {
            this.disposizioneAutomaticaCampiField = false;
        }

        public static void AddMetaCampo(MetaFUIScheda metaScheda, MetaFUICampo metaCampo)
        {
            if (metaScheda == null)
            {
                throw new ArgumentNullException("metaScheda");
            }
            if (metaCampo == null)
            {
                throw new ArgumentNullException("metaCampo");
            }
            if (metaScheda.Campo == null)
            {
                metaScheda.Campo = new MetaFUICampo[] { metaCampo };
                metaCampo.Scheda = metaScheda;
            }
            else
            {
                Dictionary<string, MetaFUICampo> source = new Dictionary<string, MetaFUICampo>();
                foreach (MetaFUICampo campo in metaScheda.Campo)
                {
                    source.Add(campo.nomeCampo, campo);
                }
                if (!source.ContainsKey(metaCampo.nomeCampo))
                {
                    metaCampo.Scheda = metaScheda;
                    source.Add(metaCampo.nomeCampo, metaCampo);
                }
                metaScheda.Campo = source.Values.ToArray<MetaFUICampo>();
            }
        }

        public MetaFUICampo[] GetCampiPerTipo(frwfui.TipoCampo tipoCampo)
        {
            MetaFUICampo[] array = new MetaFUICampo[0];
            if (this.Campo != null)
            {
                for (int i = 0; i < this.Campo.Length; i++)
                {
                    if (frwfui.frwfuiTipoCampoNome.IsfrwfuiTipoCampoNome(this.Campo[i].tipoCampo, tipoCampo))
                    {
                        array = array.Add<MetaFUICampo>(this.Campo[i]);
                    }
                }
            }
            return array;
        }

        public List<string> GetNomiClassiGrigliaInCampi()
        {
            List<string> list = new List<string>();
            foreach (MetaFUICampo campo in this.ListCampiConGriglia.Values)
            {
                list.Add(campo.GrigliaXCampo.griglia);
            }
            return list;
        }

        public static bool Is(object meta)
        {
            if (meta == null)
            {
                throw new ArgumentNullException("meta");
            }
            return (meta is MetaFUIScheda);
        }

        public static bool IsSchedaBindabile(TipoScheda tipoScheda)
        {
            return (tipoScheda != TipoScheda.AUT);
        }

        public static bool IsTipoSchedaBindabile(string tipoScheda)
        {
            TipoScheda? nullable = frwsysLivelloMetaTipoSchedaNome.ToEnumFromfrwsysLivelloMetaTipoSchedaNomeNullable(tipoScheda);
            if (!nullable.HasValue)
            {
                throw new Exception("Il tipo " + tipoScheda + " non è valido.");
            }
            return IsSchedaBindabile(nullable.Value);
        }

        public bool IsGrigliaUtilizzataInScheda(string nomeGriglia)
        {
            if (string.IsNullOrEmpty(nomeGriglia))
            {
                throw new ArgumentNullException("nomeGriglia");
            }
            bool flag = false;
            if (this.Campo != null)
            {
                foreach (MetaFUICampo campo in this.Campo)
                {
                    if ((campo.GrigliaXCampo != null) && string.Equals(campo.GrigliaXCampo.griglia, nomeGriglia, StringComparison.CurrentCultureIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return flag;
        }

        [XmlIgnore]
        public MetaFUIOperazione[] OperazioniCampi
        {
            get
            {
                MetaFUIOperazione[] metaOperazioni = new MetaFUIOperazione[0];
                if (this.Campo != null)
                {
                    foreach (MetaFUICampo campo in this.Campo)
                    {
                        if (campo.Operazione != null)
                        {
                            metaOperazioni = metaOperazioni.AddRange<MetaFUIOperazione>(campo.Operazione);
                        }
                    }
                }
                return metaOperazioni;
            }
        }

        [XmlElement("Campo")]
        public MetaFUICampo[] Campo
        {
            get
            {
                return this.campoField;
            }
            set
            {
                this.campoField = value;
            }
        }

        [XmlIgnore]
        public override MetaAbstractAttributo[] Attributi
        {
            get
            {
                if (this.Campo == null)
                {
                    return new MetaAbstractAttributo[0];
                }
                return this.Campo;
            }
        }

        public static MetaFUIScheda CreateMetaScheda(string nomeScheda, string nomeSchedaMadre, string nomeCompleto, string nomeEntitaGestita, string idTitolo)
        {
            if (string.IsNullOrEmpty(nomeScheda))
            {
                throw new ArgumentNullException("Il Nome della Scheda non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeCompleto))
            {
                throw new ArgumentNullException("Il Nome Completo della Scheda non può essere nullo.");
            }
            if (string.IsNullOrEmpty(nomeSchedaMadre))
            {
                throw new ArgumentNullException("Il Nome della Scheda Madre non può essere nullo.");
            }
            if (string.IsNullOrEmpty(idTitolo))
            {
                throw new ArgumentNullException("L'ID Titolo della Scheda non può essere nullo.");
            }
            return new MetaFUIScheda { nomeClasse = nomeScheda, idTitolo = idTitolo, nomeCompleto = nomeCompleto, nomeSchedaMadre = nomeSchedaMadre, disposizioneAutomaticaCampi = false, entitaGestita = nomeEntitaGestita, eventiFocus = false, finestraPrivata = string.Empty };
        }

        public MetaFUICampo GetMetaCampo(string nomeCampo)
        {
            if (string.IsNullOrEmpty(nomeCampo))
            {
                throw new ArgumentNullException("nomeCampo");
            }
            if (this.Campo != null)
            {
                for (int i = 0; i < this.Campo.Length; i++)
                {
                    if (string.Equals(this.Campo[i].nomeCampo, nomeCampo, StringComparison.OrdinalIgnoreCase))
                    {
                        return this.Campo[i];
                    }
                }
            }
            return null;
        }

        public void DeleteMetaCampo(string nomeCampo)
        {
            if (string.IsNullOrEmpty(nomeCampo))
            {
                throw new ArgumentNullException("nomeCampo");
            }
            if (this.Campo != null)
            {
                List<MetaFUICampo> list = new List<MetaFUICampo>();
                foreach (MetaFUICampo campo in this.Campo)
                {
                    if (!string.Equals(campo.nomeCampo, nomeCampo, StringComparison.CurrentCultureIgnoreCase))
                    {
                        list.Add(campo);
                    }
                }
                this.Campo = list.ToArray();
            }
        }

        [XmlIgnore]
        public Dictionary<string, MetaFUICampo> ListCampi
        {
            get
            {
                if (this.Campo == null)
                {
                    return new Dictionary<string, MetaFUICampo>();
                }
                Dictionary<string, MetaFUICampo> dictionary = new Dictionary<string, MetaFUICampo>();
                for (int i = 0; i < this.Campo.Length; i++)
                {
                    dictionary.Add(this.Campo[i].nomeCampo, this.Campo[i]);
                }
                return dictionary;
            }
        }

        [XmlIgnore]
        public Dictionary<string, MetaFUICampo> ListCampiConGriglia
        {
            get
            {
                if (this.Campo == null)
                {
                    return new Dictionary<string, MetaFUICampo>();
                }
                Dictionary<string, MetaFUICampo> dictionary = new Dictionary<string, MetaFUICampo>();
                for (int i = 0; i < this.Campo.Length; i++)
                {
                    if (MetaFUICampo.IsCampoConGriglia(this.Campo[i]))
                    {
                        dictionary.Add(this.Campo[i].nomeCampo, this.Campo[i]);
                    }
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
        public string idTitolo
        {
            get
            {
                return this.idTitoloField;
            }
            set
            {
                this.idTitoloField = value;
            }
        }

        [XmlAttribute]
        public string tipoScheda
        {
            get
            {
                return this.tipoSchedaField;
            }
            set
            {
                this.tipoSchedaField = value;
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

        [XmlAttribute]
        public string finestraPrivata
        {
            get
            {
                return this.finestraPrivataField;
            }
            set
            {
                this.finestraPrivataField = value;
            }
        }

        [XmlAttribute]
        public string nomeSchedaMadre
        {
            get
            {
                return this.nomeSchedaMadreField;
            }
            set
            {
                this.nomeSchedaMadreField = value;
            }
        }

        [DefaultValue(false), XmlAttribute]
        public bool disposizioneAutomaticaCampi
        {
            get
            {
                return this.disposizioneAutomaticaCampiField;
            }
            set
            {
                this.disposizioneAutomaticaCampiField = value;
            }
        }

        [XmlIgnore]
        public override string NomePadre
        {
            get
            {
                return this.nomeSchedaMadre;
            }
        }

        [XmlAttribute]
        public bool eventiFocus
        {
            get
            {
                return this.eventiFocusField;
            }
            set
            {
                this.eventiFocusField = value;
            }
        }
    }
}
