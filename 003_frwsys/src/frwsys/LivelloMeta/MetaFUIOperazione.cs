using System;
using System.Xml.Serialization;
using System.ComponentModel;
using System.IO;

namespace frwsys.LivelloMeta
{
	public partial class MetaFUIOperazione
    {
		public static bool Contains(MetaFUIOperazione[] metaOperazioni, MetaFUIOperazione metaOperazione)
		{
			if (metaOperazione == null)
				throw new ArgumentNullException("metaOperazione");

			if (metaOperazioni == null)
				return false;

			foreach (MetaFUIOperazione item in metaOperazioni)
			{
				if (String.Equals(item.nomeMetodo, metaOperazione.nomeMetodo, StringComparison.CurrentCultureIgnoreCase))
					return true;
			}
			return false;
		}

		public static string GetNome(string nomeOperazione, params string[] nomiElementiFUI)
		{
			if (string.IsNullOrEmpty(nomeOperazione))
				throw new ArgumentNullException("nomeOperazione");
			if (nomiElementiFUI == null 
                || nomiElementiFUI.Length < 1)
				throw new ArgumentException("Il nome dell'elemento FUI che definisce l'operazione è obbligatorio");

            int i = 0;
            string nomeTipoElemento = String.Empty;
            for (; i < nomiElementiFUI.Length - 1 && String.IsNullOrEmpty(nomiElementiFUI[i]); i++) { }
                nomeTipoElemento = nomiElementiFUI[i];
            i++;
            for (; i < nomiElementiFUI.Length; i++)
            {
                nomeTipoElemento += Keywords.NAMESPACESEPARATOR + (String)RegoleNomi.Fullname.Namespace.RemoveNamespaceSeparatorChar(nomiElementiFUI[i]);
            }

            if (string.IsNullOrEmpty(nomeTipoElemento))
                nomeTipoElemento = nomeOperazione;
            else
                nomeTipoElemento += Keywords.NAMESPACESEPARATOR + (String)RegoleNomi.Fullname.Namespace.RemoveNamespaceSeparatorChar(nomeOperazione);
			return nomeTipoElemento;
		}
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.vendor.example/FUI")]
    [DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MetaFUIOperazione
    {
        private MetaFUIDipendenza[] dipendenzaField;

        private string nomeMetodoField;

        private bool isInContestoField;

        private bool isInMenuField;

        private bool isRidefinitoField;

        private string idTooltipField;

        private string idTitoloField;

        public MetaFUIOperazione()
        {
            this.isInContestoField = false;
            this.isInMenuField = false;
            this.isRidefinitoField = false;
        }

        [XmlElement("Dipendenza")]
        public MetaFUIDipendenza[] Dipendenza
        {
            get
            {
                return this.dipendenzaField;
            }
            set
            {
                this.dipendenzaField = value;
            }
        }

        [XmlAttribute]
        public string nomeMetodo
        {
            get
            {
                return this.nomeMetodoField;
            }
            set
            {
                this.nomeMetodoField = value;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool isInContesto
        {
            get
            {
                return this.isInContestoField;
            }
            set
            {
                this.isInContestoField = value;
            }
        }

        [XmlAttribute]
        [DefaultValue(false)]
        public bool isInMenu
        {
            get
            {
                return this.isInMenuField;
            }
            set
            {
                this.isInMenuField = value;
            }
        }

        [DefaultValue(false)]
        [XmlAttribute]
        public bool isRidefinito
        {
            get
            {
                return this.isRidefinitoField;
            }
            set
            {
                this.isRidefinitoField = value;
            }
        }

        [XmlAttribute]
        public string idTooltip
        {
            get
            {
                return this.idTooltipField;
            }
            set
            {
                this.idTooltipField = value;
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
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [XmlType(Namespace = "http://www.vendor.example/FUI")]
    [DesignerCategory("code")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class MetaFUIDipendenza
    {
        private string nomeDipendenzaField;

        private string tipoDipendenzaField;

        [XmlAttribute]
        public string nomeDipendenza
        {
            get
            {
                return this.nomeDipendenzaField;
            }
            set
            {
                this.nomeDipendenzaField = value;
            }
        }

        [XmlAttribute]
        public string tipoDipendenza
        {
            get
            {
                return this.tipoDipendenzaField;
            }
            set
            {
                this.tipoDipendenzaField = value;
            }
        }
    }

	[System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
	[System.SerializableAttribute()]
	[XmlType(Namespace = "http://www.vendor.example/FUI")]
	[DesignerCategory("code")]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public partial class MetaFUIVersione
	{
        public struct Costanti
        {
		    public const string NOMEFILEVERSIONE = "VersioneFUI.xml";
        }

		private string versioneField;

		private string nomeApplicazioneField;

		private string toolbarField;

		private string menubarField;

		private string indagineField;

		private string navigatoreField;

		public static Boolean IsFileVersione(FileInfo file)
		{
			if (file == null)
				throw new System.ArgumentNullException("file");
			return String.Equals(file.Name, Costanti.NOMEFILEVERSIONE, StringComparison.Ordinal);
		}

		public static MetaFUIVersione CreateVersione(string versione, string nomeApplicazione, string nomeBarraMenu, string nomeBarraStrumenti, string nomeNavigatore, string nomeFinestraIndagine)
		{
			return new MetaFUIVersione() 
            {
				versione = versione,
				nomeApplicazione = nomeApplicazione,
				toolbar = nomeBarraStrumenti,
				menubar = nomeBarraMenu,
				indagine = nomeFinestraIndagine,
				navigatore = nomeNavigatore
			};
		}

		[XmlAttribute]
		public string versione
		{
			get
			{
				return this.versioneField;
			}
			set
			{
				this.versioneField = value;
			}
		}

		[XmlAttribute]
		public string nomeApplicazione
		{
			get
			{
				return this.nomeApplicazioneField;
			}
			set
			{
				this.nomeApplicazioneField = value;
			}
		}

		[XmlAttribute]
		public string toolbar
		{
			get
			{
				return this.toolbarField;
			}
			set
			{
				this.toolbarField = value;
			}
		}

		[XmlAttribute]
		public string menubar
		{
			get
			{
				return this.menubarField;
			}
			set
			{
				this.menubarField = value;
			}
		}

		[XmlAttribute]
		public string indagine
		{
			get
			{
				return this.indagineField;
			}
			set
			{
				this.indagineField = value;
			}
		}

		[XmlAttribute]
		public string navigatore
		{
			get
			{
				return this.navigatoreField;
			}
			set
			{
				this.navigatoreField = value;
			}
		}
	}
}
