namespace frwsys.LivelloMeta
{
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Diagnostics;
    using System;
    using System.Linq;
    using System.IO;
    using frwsys.Extension;


    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [DebuggerStepThroughAttribute()]
    [DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType = true, Namespace = "http://www.vendor.example/SolutionDesigner")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "http://www.vendor.example/SolutionDesigner", IsNullable = false)]
    public partial class SolutionDesigner
    {
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        private Dictionary<string, SolutionDesignerOggetto> mOggetti;

        private SolutionDesignerFinestra[] finestraField;

        private SolutionDesignerGriglia[] grigliaField;

        private SolutionDesignerScheda[] schedaField;

        private SolutionDesignerNavigatore[] navigatoreField;

        private SolutionDesignerMenu[] menuField;

        private SolutionDesignerBarraStrumenti[] barraStrumentiField;

        private SolutionDesignerEntitaBOData[] entitaBODataField;

        private SolutionDesignerEntitaBO[] entitaBOField;

        private SolutionDesignerEntitaData[] entitaDataField;

        private SolutionDesignerOpzione[] opzioneField;

        private string nomeSolutionField;

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public Dictionary<string, SolutionDesignerOggetto> Oggetti
        {
            get
            {
                if (this.mOggetti == null)
                {
                    int count = 0;
                    if (this.EntitaBO != null)
                        count = count + this.EntitaBO.Length;
                    if (this.EntitaBOData != null)
                        count = count + this.EntitaBOData.Length;
                    if (this.EntitaData != null)
                        count = count + this.EntitaData.Length;
                    if (this.Finestra != null)
                        count = count + this.Finestra.Length;
                    if (this.Griglia != null)
                        count = count + this.Griglia.Length;
                    if (this.Scheda != null)
                        count = count + this.Scheda.Length;
                    if (this.Menu != null)
                        count = count + this.Menu.Length;
                    if (this.Navigatore != null)
                        count = count + this.Navigatore.Length;
                    if (this.BarraStrumenti != null)
                        count = count + this.BarraStrumenti.Length;

                    mOggetti = new Dictionary<string, SolutionDesignerOggetto>(count);

                    if (this.EntitaBO != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.EntitaBO)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.EntitaData != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.EntitaData)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.EntitaBOData != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.EntitaBOData)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.Finestra != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.Finestra)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.Scheda != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.Scheda)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.Griglia != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.Griglia)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.Menu != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.Menu)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.Navigatore != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.Navigatore)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                    if (this.BarraStrumenti != null)
                    {
                        foreach (SolutionDesignerOggetto item in this.BarraStrumenti)
                            mOggetti.Add(item.nomeClasse, item);
                    }
                }
                return mOggetti;
            }
        }

        public IEnumerable<string> NomiProgetti
        {
            get 
            {
                if (this.Oggetti == null)
                    return new List<String>();

                IEnumerable<string> nomi = Oggetti.Values.Select(o => o.nomeProgetto).Distinct();
                if (nomi == null)
                    return new List<String>();
                return nomi;
            }
        }

        public SolutionDesignerOggetto GetOggetto(String nomeClasse)
        {
            if (String.IsNullOrEmpty(nomeClasse))
                throw new ArgumentNullException("nomeClasse");

            SolutionDesignerOggetto oggetto;
            if (this.Oggetti.TryGetValue(nomeClasse, out oggetto))
                return oggetto;
            else
                throw new InvalidOperationException("Classe " + nomeClasse + " non trovata all'interno del DesignerSolution. Controlla l'esistenza dei metadati per la classe " + nomeClasse + " e rigenera il DesignerSolution.");
        }

        public SolutionDesignerOggetto GetPrimoOggettoDaXML(FileInfo fileXML, FileInfo fileDesignerSolution)
        {
            string pathRelativoFileXML = fileXML.FullNameDiff(fileDesignerSolution.Directory);
            SolutionDesignerOggetto oggetto = Oggetti.Values
                                                     .Where(o => String.Equals(pathRelativoFileXML, o.pathFile + Path.DirectorySeparatorChar + o.fileXML, StringComparison.Ordinal))
                                                     .FirstOrDefault();
            if (oggetto == null) 
                throw new InvalidOperationException("File XML con path relativo "+ pathRelativoFileXML +" non trovato all'interno del DesignerSolution. Controlla l'esistenza dei metadati per il file XML "+ pathRelativoFileXML +" e rigenera il DesignerSolution.");
            return oggetto;
        }

		public List<SolutionDesignerOggetto> GetOggetti(FileInfo fileOggetto, FileInfo fileDesignerSolution)
		{
			string pathRelativoOggetto = fileOggetto.FullNameDiff(fileDesignerSolution.Directory);

			if (String.Equals(fileOggetto.Extension, ".cs", StringComparison.OrdinalIgnoreCase))
				return GetOggettiDaC(pathRelativoOggetto);
			else if (String.Equals(fileOggetto.Extension, ".xml", StringComparison.OrdinalIgnoreCase))
				return GetOggettiDaXML(pathRelativoOggetto);

			return new List<SolutionDesignerOggetto>();
		}

        private List<SolutionDesignerOggetto> GetOggettiDaXML(string pathRelativoOggetto)
        {
            IEnumerable<SolutionDesignerOggetto> oggetto = Oggetti.Values
                                                                  .Where(o => String.Equals(pathRelativoOggetto, o.pathFile + Path.DirectorySeparatorChar + o.fileXML, StringComparison.Ordinal));
            if (oggetto == null)
				return new List<SolutionDesignerOggetto>();
			return oggetto.ToList();
        }

        private List<SolutionDesignerOggetto> GetOggettiDaC(string pathRelativoOggetto)
        {
            IEnumerable<SolutionDesignerOggetto> oggetto = Oggetti.Values
                                                                  .Where(o => String.Equals(pathRelativoOggetto, o.pathFile + Path.DirectorySeparatorChar + o.fileCS, StringComparison.Ordinal));
            if (oggetto == null)
				return new List<SolutionDesignerOggetto>();
			return oggetto.ToList();
        }

        public Dictionary<string, HashSet<string>> GetFileEClassiContenute<T>(DirectoryInfo directoryInfoDesignerSolution)
            where T : MetaAbstractRoot
        {
            Dictionary<string, HashSet<string>> file  = new Dictionary<string, HashSet<string>>();

            if (typeof(T).Equals(typeof(MetaBO)))
            {
                if (this.EntitaBO != null)
                {
                    foreach (SolutionDesignerEntitaBO item in this.EntitaBO)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
            }

            if (typeof(T).Equals(typeof(MetaData)))
            {
                if (this.EntitaData != null)
                {
                    foreach (SolutionDesignerEntitaData item in this.EntitaData)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
            }

            if (typeof(T).Equals(typeof(MetaBOData)))
            {
                if (this.EntitaBOData != null)
                {
                    foreach (SolutionDesignerEntitaBOData item in this.EntitaBOData)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
            }

            if (typeof(T).Equals(typeof(MetaFUI)))
            {
                if (this.Finestra != null)
                {
                    foreach (SolutionDesignerFinestra item in this.Finestra)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
                if (this.Scheda != null)
                {
                    foreach (SolutionDesignerScheda item in this.Scheda)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
                if (this.Griglia != null)
                {
                    foreach (SolutionDesignerGriglia item in this.Griglia)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
                if (this.Menu != null)
                {
                    foreach (SolutionDesignerMenu item in this.Menu)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
                if (this.Navigatore != null)
                {
                    foreach (SolutionDesignerNavigatore item in this.Navigatore)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
                if (this.BarraStrumenti != null)
                {
                    foreach (SolutionDesignerBarraStrumenti item in this.BarraStrumenti)
                    {
                        String path = PathExtension.Combine(directoryInfoDesignerSolution.FullName, item.pathFile, item.fileXML);
                        if (!file.ContainsKey(path))
                            file.Add(path, new HashSet<string>());

                        file[path].Add(item.nomeClasse);
                    }
                }
            }
            return file;
        }

        public Boolean IsClasseIndicizzata(String nomeClasse)
        {
            if (String.IsNullOrEmpty(nomeClasse))
                throw new ArgumentNullException("nomeClasse");
            return Oggetti.ContainsKey(nomeClasse);
        }

        public void Rimuovi(String nomeClasse)
        {
            this.Rimuovi(this.GetOggetto(nomeClasse));
        }

        public void Rimuovi(SolutionDesignerOggetto oggetto)
        {

            if (oggetto is SolutionDesignerEntitaBO)
                this.EntitaBO = EntitaBO.RemoveFirst((SolutionDesignerEntitaBO)oggetto);
            else if (oggetto is SolutionDesignerEntitaData)
                this.EntitaData = EntitaData.RemoveFirst((SolutionDesignerEntitaData)oggetto);
            else if (oggetto is SolutionDesignerEntitaBOData)
                this.EntitaBOData = EntitaBOData.RemoveFirst((SolutionDesignerEntitaBOData)oggetto);
            else if (oggetto is SolutionDesignerFinestra)
                this.Finestra = Finestra.RemoveFirst((SolutionDesignerFinestra)oggetto);
            else if (oggetto is SolutionDesignerScheda)
                this.Scheda = Scheda.RemoveFirst((SolutionDesignerScheda)oggetto);
            else if (oggetto is SolutionDesignerGriglia)
                this.Griglia = Griglia.RemoveFirst((SolutionDesignerGriglia)oggetto);
            else if (oggetto is SolutionDesignerMenu)
                this.Menu = Menu.RemoveFirst((SolutionDesignerMenu)oggetto);
            else if (oggetto is SolutionDesignerNavigatore)
                this.Navigatore = Navigatore.RemoveFirst((SolutionDesignerNavigatore)oggetto);
            else if (oggetto is SolutionDesignerBarraStrumenti)
                this.BarraStrumenti = BarraStrumenti.RemoveFirst((SolutionDesignerBarraStrumenti)oggetto);
            
            if (mOggetti != null)
                mOggetti.Remove(oggetto.nomeClasse);
        }
        public void Rimuovi(SolutionDesignerOpzione opzione)
        {
            string nomeOpzione = String.IsNullOrEmpty(opzione.progetto)
									? opzione.nome
									: opzione.nome + opzione.progetto;

            SolutionDesignerOpzione[] opzioni = new SolutionDesignerOpzione[this.Opzione.Length - 1];

			int count = 0;
			for (int i = 0; i < this.Opzione.Length; i++)
			{
                string nomeOpzioneCorrente = String.IsNullOrEmpty(this.Opzione[i].progetto)
                                                    ? this.Opzione[i].nome
                                                    : this.Opzione[i].nome + this.Opzione[i].progetto;
                if (String.Equals(nomeOpzioneCorrente, nomeOpzione, StringComparison.Ordinal))
					count++;
				else if (i - count < opzioni.Length)
					opzioni[i - count] = this.Opzione[i];
			}
			if (count == 0)
				return;
			if (count == 1)
				this.Opzione = opzioni;
			else
				throw new InvalidOperationException(string.Concat("Errore nei metadati, opzione ", opzione.nome, " presente ", count," volte."));
        }

        public void Inserisci(SolutionDesignerOpzione opzione)
        {
            this.Opzione = this.Opzione.Add(opzione);
        }

        public void Inserisci(SolutionDesignerOggetto oggetto)
        {

            if (oggetto is SolutionDesignerEntitaBO)
                this.EntitaBO = EntitaBO.Add((SolutionDesignerEntitaBO)oggetto) as SolutionDesignerEntitaBO[];
            else if (oggetto is SolutionDesignerEntitaData)
                this.EntitaData = EntitaData.Add((SolutionDesignerEntitaData)oggetto) as SolutionDesignerEntitaData[];
            else if (oggetto is SolutionDesignerEntitaBOData)
                this.EntitaBOData = EntitaBOData.Add((SolutionDesignerEntitaBOData)oggetto) as SolutionDesignerEntitaBOData[];
            else if (oggetto is SolutionDesignerFinestra)
                this.Finestra = Finestra.Add((SolutionDesignerFinestra)oggetto) as SolutionDesignerFinestra[];
            else if (oggetto is SolutionDesignerScheda)
                this.Scheda = Scheda.Add((SolutionDesignerScheda)oggetto) as SolutionDesignerScheda[];
            else if (oggetto is SolutionDesignerGriglia)
                this.Griglia = Griglia.Add((SolutionDesignerGriglia)oggetto) as SolutionDesignerGriglia[];
            else if (oggetto is SolutionDesignerMenu)
                this.Menu = Menu.Add((SolutionDesignerMenu)oggetto) as SolutionDesignerMenu[];
            else if (oggetto is SolutionDesignerNavigatore)
                this.Navigatore = Navigatore.Add((SolutionDesignerNavigatore)oggetto) as SolutionDesignerNavigatore[];
            else if (oggetto is SolutionDesignerBarraStrumenti)
                this.BarraStrumenti = BarraStrumenti.Add((SolutionDesignerBarraStrumenti)oggetto) as SolutionDesignerBarraStrumenti[];

            if (mOggetti != null)
                mOggetti.Add(oggetto.nomeClasse, oggetto);
        }

        public SolutionDesignerOpzione GetOpzione(string nomeOpzione)
        {
            if (String.IsNullOrEmpty(nomeOpzione))
                throw new ArgumentNullException("nomeOpzione");

            if (this.Opzione == null)
                return null;

            SolutionDesignerOpzione opzione = this.Opzione.Where(o => String.Equals(o.nome, nomeOpzione, StringComparison.OrdinalIgnoreCase))
                                                          .FirstOrDefault();
            return opzione;
        }

        [System.Xml.Serialization.XmlElementAttribute("Finestra")]
        public SolutionDesignerFinestra[] Finestra
        {
            get
            {
                return this.finestraField;
            }
            set
            {
                this.finestraField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Griglia")]
        public SolutionDesignerGriglia[] Griglia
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

        [System.Xml.Serialization.XmlElementAttribute("Scheda")]
        public SolutionDesignerScheda[] Scheda
        {
            get
            {
                return this.schedaField;
            }
            set
            {
                this.schedaField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Navigatore")]
        public SolutionDesignerNavigatore[] Navigatore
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

        [System.Xml.Serialization.XmlElementAttribute("Menu")]
        public SolutionDesignerMenu[] Menu
        {
            get
            {
                return this.menuField;
            }
            set
            {
                this.menuField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("BarraStrumenti")]
        public SolutionDesignerBarraStrumenti[] BarraStrumenti
        {
            get
            {
                return this.barraStrumentiField;
            }
            set
            {
                this.barraStrumentiField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EntitaBOData")]
        public SolutionDesignerEntitaBOData[] EntitaBOData
        {
            get
            {
                return this.entitaBODataField;
            }
            set
            {
                this.entitaBODataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EntitaBO")]
        public SolutionDesignerEntitaBO[] EntitaBO
        {
            get
            {
                return this.entitaBOField;
            }
            set
            {
                this.entitaBOField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("EntitaData")]
        public SolutionDesignerEntitaData[] EntitaData
        {
            get
            {
                return this.entitaDataField;
            }
            set
            {
                this.entitaDataField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("Opzione")]
        public SolutionDesignerOpzione[] Opzione
        {
            get
            {
                return this.opzioneField;
            }
            set
            {
                this.opzioneField = value;
            }
        }

        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeSolution
        {
            get
            {
                return this.nomeSolutionField;
            }
            set
            {
                this.nomeSolutionField = value;
            }
        }
    }
}
