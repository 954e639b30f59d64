namespace frwsys.LivelloMeta {
    using System.Xml.Serialization;
    using System.Collections.Generic;
    using System.Linq;
    using frwsys.Extension;
    
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.passepartout.sm/FUI")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.passepartout.sm/FUI", IsNullable=false)]
    public class MetaFUI : MetaAbstractRoot {
        
        private MetaFUIFinestra[] finestraField;
        
        private MetaFUIScheda[] schedaField;
        
        private MetaFUIGriglia[] grigliaField;
        
        private MetaFUIBarraMenu[] barraMenuField;
        
        private MetaFUIBarraStrumenti[] barraStrumentiField;
        
        private MetaFUINavigatore[] navigatoreField;
        
        private MetaFUIVersione versioneField;


		#region  METODI PUBLIC STATIC
		
		#region  Aggiunta

		/// <summary>
		/// Aggiunta di una <c>MetaFinestra</c> ad una <c>RootFUI</c>
		/// </summary>
		/// <param name="meta">RootFui</param>
		/// <param name="metaFinestra">MetaFinestra</param>
		public static void AddMetaFinestra(MetaFUI meta, MetaFUIFinestra metaFinestra) {
			if (meta == null) {
				throw new System.ArgumentNullException("meta");
			}

			if (metaFinestra == null) {
				throw new System.ArgumentNullException("metaFinestra");
			}
			
			meta.Finestra = meta.Finestra.Add(metaFinestra);
		}

		/// <summary>
		/// Aggiunta di una <c>MetaScheda</c> ad una <c>RootFUI</c>
		/// </summary>
		/// <param name="meta">RootFui</param>
		/// <param name="metaScheda">MetaScheda</param>
		public static void AddMetaScheda(MetaFUI meta, MetaFUIScheda metaScheda) {
			if (meta == null) {
				throw new System.ArgumentNullException("meta");
			}

			if (metaScheda == null) {
				throw new System.ArgumentNullException("metaScheda");
			}
			
			meta.Scheda = meta.Scheda.Add(metaScheda);
		}

		/// <summary>
		/// Aggiunta di un <c>MetaGriglia</c> ad una <c>RootFUI</c>
		/// </summary>
		/// <param name="meta">RootFui</param>
		/// <param name="metaGriglia">MetaGriglia</param>
		public static void AddMetaGriglia(MetaFUI meta, MetaFUIGriglia metaGriglia) {
			if (meta == null) {
				throw new System.ArgumentNullException("meta");
			}

			if (metaGriglia == null) {
				throw new System.ArgumentNullException("metaGriglia");
			}
			
			meta.Griglia = meta.Griglia.Add(metaGriglia);
		}

		#endregion

		#region  Get

		/// <summary>
		/// Restituisce la MetaFinestra specificata
		/// </summary>
		/// <param name="nomeFinestra"></param>
		/// <returns></returns>
		public MetaFUIFinestra GetMetaFinestra(string nomeFinestra) {
			if (string.IsNullOrEmpty(nomeFinestra)) {
				throw new System.ArgumentNullException("nomeFinestra");
			}

			MetaFUIFinestra metaFinestra = null;
			if (this.Finestra != null) {
				metaFinestra = (from sch in this.Finestra
								where string.Equals(sch.nomeClasse, nomeFinestra, System.StringComparison.CurrentCultureIgnoreCase)
								select sch).FirstOrDefault();
			}
			return metaFinestra;
		}

		/// <summary>
		/// Restituisce la MetaScheda specificata
		/// </summary>
		/// <param name="nomeScheda"></param>
		/// <returns></returns>
		public MetaFUIScheda GetMetaScheda(string nomeScheda) {
			if (string.IsNullOrEmpty(nomeScheda)) {
				throw new System.ArgumentNullException("nomeScheda");
			}

			MetaFUIScheda metaScheda = null;
			if (this.Scheda != null) {
				metaScheda = (from sch in this.Scheda
							  where string.Equals(sch.nomeClasse, nomeScheda, System.StringComparison.CurrentCultureIgnoreCase)
							  select sch).FirstOrDefault();
			}
			return metaScheda;
		}

		/// <summary>
		/// Restituisce il MetaGriglia specificato
		/// </summary>
		/// <param name="nomeGriglia"></param>
		/// <returns></returns>
		public MetaFUIGriglia GetMetaGriglia(string nomeGriglia) {
			if (string.IsNullOrEmpty(nomeGriglia)) {
				throw new System.ArgumentNullException("nomeGriglia");
			}

			MetaFUIGriglia metaGriglia = null;
			if (this.Griglia != null) {
				metaGriglia = (from sch in this.Griglia
							   where string.Equals(sch.nomeClasse, nomeGriglia, System.StringComparison.CurrentCultureIgnoreCase)
							   select sch).FirstOrDefault();
			}
			return metaGriglia;
		}

		/// <summary>
		/// Restituisce il MetaNavigatore specificato
		/// </summary>
		/// <param name="nomeNavigatore"></param>
		/// <returns></returns>
		public MetaFUINavigatore GetMetaNavigatore(string nomeNavigatore) {
			if (string.IsNullOrEmpty(nomeNavigatore)) {
				throw new System.ArgumentNullException("nomeNavigatore");
			}

			MetaFUINavigatore metaNavigatore = null;
			if (this.Navigatore != null) {
				metaNavigatore = (from navigatore in this.Navigatore
								  where string.Equals(navigatore.nomeClasse, nomeNavigatore, System.StringComparison.CurrentCultureIgnoreCase)
								  select navigatore).FirstOrDefault();
			}
			return metaNavigatore;
		}

		public static MetaFUISchedaXRaggruppamento GetMetaSchedaXRaggruppamento(MetaFUI metaFUI, string nomeRaggruppamento, string nomeScheda) {
			if (metaFUI == null) {
				throw new System.ArgumentNullException("metaFUI");
			}

			if (string.IsNullOrEmpty(nomeRaggruppamento)) {
				throw new System.ArgumentNullException("nomeRaggruppamento");
			}

			if (string.IsNullOrEmpty(nomeScheda)) {
				throw new System.ArgumentNullException("nomeScheda");
			}

			if (metaFUI.Finestra == null) {
				return null;
			}

			for (int i = 0; i < metaFUI.Finestra.Length; i++) {
				MetaFUIRaggruppamento metaRaggruppamento = metaFUI.Finestra[i].GetMetaRaggruppamento(nomeRaggruppamento);
				if (metaRaggruppamento != null) {
					MetaFUISchedaXRaggruppamento metaSchedaXRaggruppamento = metaRaggruppamento.GetMetaSchedaXRaggruppamento(nomeScheda);
					if (metaSchedaXRaggruppamento != null) {
						return metaSchedaXRaggruppamento;
					}
				}
			}
			return null;
		}

		public static MetaFUIRaggruppamento GetMetaRaggruppamento(MetaFUI metaFUI, string nomeRaggruppamento) {
			if (metaFUI == null) {
				throw new System.ArgumentNullException("metaFUI");
			}

			if (string.IsNullOrEmpty(nomeRaggruppamento)) {
				throw new System.ArgumentNullException("nomeRaggruppamento");
			}

			if (metaFUI.Finestra == null) {
				throw new System.InvalidOperationException("Impossibile caricare il Raggruppamento " + nomeRaggruppamento + ". Il file non contiene finestre.");
			}

			if (metaFUI.Finestra.All(f => f.Raggruppamento == null)) {
				return null;
			}

			for (int i = 0; i < metaFUI.Finestra.Length; i++) {
				MetaFUIRaggruppamento metaRaggruppamento = metaFUI.Finestra[i].GetMetaRaggruppamento(nomeRaggruppamento);
				if (metaRaggruppamento != null) {
					return metaRaggruppamento;
				}
			}
			return null;
		}

		public static MetaFUISchedaXRaggruppamento GetMetaSchedaXRaggruppamento(MetaFUI rootFUI, MetaFUIScheda metaScheda) { 
            if (rootFUI == null) { 
                throw new System.ArgumentNullException("rootFUI");
            }

            if (metaScheda == null) { 
                throw new System.ArgumentNullException("metaScheda");
            }

            MetaFUISchedaXRaggruppamento metaSchedaXRaggruppamento = null;
            if (rootFUI.Finestra != null) { 
                foreach (MetaFUIFinestra metaFinestra in rootFUI.Finestra) { 
                    if (metaFinestra != null && metaFinestra.Raggruppamento != null) { 
                        foreach (MetaFUIRaggruppamento metaR in metaFinestra.Raggruppamento) { 
                            if (metaR != null) { 
                                metaSchedaXRaggruppamento = 
                                    GetMetaSchedaXRaggruppamento(rootFUI, metaR.nome, metaScheda.nomeClasse);
                                if (metaSchedaXRaggruppamento != null) { 
                                    return metaSchedaXRaggruppamento;
                                }
                            }
                        }
                    }
                }
            }
            return metaSchedaXRaggruppamento;
        } 

		#endregion

        #region  Delete

        public static void DeleteMetaRaggruppamentoXScheda(MetaFUI rootFui, string nomeRaggruppamento, string nomeScheda) { 
			if (rootFui == null) { 
				throw new System.ArgumentNullException("rootFui");
			}

			if (string.IsNullOrEmpty(nomeRaggruppamento)) {
				throw new System.ArgumentNullException("nomeRaggruppamento");
			}

			if (string.IsNullOrEmpty(nomeScheda)) {
				throw new System.ArgumentNullException("nomeScheda");
			}
			
			MetaFUIRaggruppamento metaRaggruppamento = GetMetaRaggruppamento(rootFui, nomeRaggruppamento);
			
			if (metaRaggruppamento == null) {
                throw new System.ArgumentException("Impossibile ottenere il MetaRaggruppamento " + nomeRaggruppamento + ". MetaRaggruppamento nullo.");
			}

            metaRaggruppamento.DeleteMetaSchedaXRaggruppamento(nomeScheda);
		}

		public static void DeleteMetaRaggruppamento(MetaFUI metaFUI, string nomeRaggruppamento, string nomeFinestra) {
			if (metaFUI == null) {
				throw new System.ArgumentNullException("metaFUI");
			}

			if (string.IsNullOrEmpty(nomeRaggruppamento)) {
				throw new System.ArgumentNullException("nomeRaggruppamento");
			}

			if (string.IsNullOrEmpty(nomeFinestra)) {
				throw new System.ArgumentNullException("nomeFinestra");
			}
			
			MetaFUIFinestra metaFinestra = metaFUI.GetMetaFinestra(nomeFinestra);
			
			if (metaFinestra == null) {
				throw new System.ArgumentException("Impossibile ottenere la MetaFinestra " + nomeFinestra + ". MetaFinestra nulla.");
			}

            metaFinestra.DeleteMetaRaggruppamento(nomeRaggruppamento);
		}

		public static void DeleteMetaColonna(MetaFUI metaFUI, string nomeColonna, string nomeGriglia) {
			if (metaFUI == null) {
				throw new System.ArgumentNullException("metaFUI");
			}

			if (string.IsNullOrEmpty(nomeColonna)) {
				throw new System.ArgumentNullException("nomeColonna");
			}

			if (string.IsNullOrEmpty(nomeGriglia)) {
				throw new System.ArgumentNullException("nomeGriglia");
			}
			
			MetaFUIGriglia metaGriglia = metaFUI.GetMetaGriglia(nomeGriglia);
			
			if (metaGriglia == null) {
				throw new System.ArgumentException("Impossibile ottenere la MetaGriglia " + nomeGriglia + ". MetaGriglia nulla.");
			}

            metaGriglia.DeleteMetaColonna(nomeColonna);
		}

		public static void DeleteMetaGriglia(MetaFUI metaFUI, string nomeGriglia) { 
            if (metaFUI == null) { 
                throw new System.ArgumentNullException("metaFUI");
            }

            if (string.IsNullOrEmpty(nomeGriglia)) { 
                throw new System.ArgumentNullException("nomeGriglia");
            }

            List<MetaFUIGriglia> newMetaFUIGriglia = new List<MetaFUIGriglia>();
            if (metaFUI.Griglia != null) { 
                foreach (MetaFUIGriglia metaGriglia in metaFUI.Griglia) { 
                    if (!string.Equals(metaGriglia.nomeClasse, nomeGriglia, System.StringComparison.CurrentCultureIgnoreCase)) { 
                        newMetaFUIGriglia.Add(metaGriglia);
                    }
                }
            }
            metaFUI.Griglia = newMetaFUIGriglia.ToArray();
		}

		public static void DeleteMetaScheda(MetaFUI rootFui, string nomeScheda) {
			if (rootFui == null) {
				throw new System.ArgumentNullException("rootFui");
			}

			if (string.IsNullOrEmpty(nomeScheda)) {
				throw new System.ArgumentNullException("nomeScheda");
			}

			List<MetaFUIScheda> newSchede = new List<MetaFUIScheda>();
			if (rootFui.Scheda != null) {
				foreach (MetaFUIScheda scheda in rootFui.Scheda) {
					if (!string.Equals(scheda.nomeClasse, nomeScheda)) {
						newSchede.Add(scheda);
					}
				}
				rootFui.Scheda = newSchede.ToArray();
			}
		}

		public static void DeleteMetaCampo(MetaFUI metaFUI, string nomeCampo, string nomeScheda) {
			if (metaFUI == null) {
				throw new System.ArgumentNullException("rootFUI");
			}

			if (string.IsNullOrEmpty(nomeCampo)) {
				throw new System.ArgumentNullException("nomeCampo");
			}
			
			if (string.IsNullOrEmpty(nomeScheda)) {
				throw new System.ArgumentNullException("nomeScheda");
			}

			MetaFUIScheda metaScheda = metaFUI.GetMetaScheda(nomeScheda);
			
			if (metaScheda == null) {
				throw new System.ArgumentException("Impossibile ottenere la MetaScheda " + nomeScheda + ". MetaScheda nulla.");
			}

            metaScheda.DeleteMetaCampo(nomeCampo);
		} 
		
		#endregion

		#endregion

        #region  Properties

        /// <summary>
		/// Restituisce la lista di MetaFinestra.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public System.Collections.Generic.List<MetaFUIFinestra> ListFinestre {
			get {
				if (this.Finestra == null) {
					return new System.Collections.Generic.List<MetaFUIFinestra>();
				}
				return this.Finestra.ToList();
			}
		}

		/// <summary>
		/// Restituisce la lista di MetaScheda.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public System.Collections.Generic.List<MetaFUIScheda> ListSchede {
			get {
				if (this.Scheda == null) {
					return new System.Collections.Generic.List<MetaFUIScheda>();
				}
				return this.Scheda.ToList();
			}
		}

		/// <summary>
		/// Restituisce la lista di MetaGriglia.
		/// </summary>
		[System.Xml.Serialization.XmlIgnore]
		public System.Collections.Generic.List<MetaFUIGriglia> ListGriglie {
			get {
				if (this.Griglia == null) {
					return new System.Collections.Generic.List<MetaFUIGriglia>();
				}
				return this.Griglia.ToList();
			}
		}

		/// <summary>
		/// Restituisce il tipo di metadati.
		/// </summary>
		public override TipoMetadati TipoMetadati {
			get {
				return frwsys.LivelloMeta.TipoMetadati.MetaFUI;
			}
		}

		#endregion

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Finestra")]
        public MetaFUIFinestra[] Finestra {
            get {
                return this.finestraField;
            }
            set {
                this.finestraField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Scheda")]
        public MetaFUIScheda[] Scheda {
            get {
                return this.schedaField;
            }
            set {
                this.schedaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Griglia")]
        public MetaFUIGriglia[] Griglia {
            get {
                return this.grigliaField;
            }
            set {
                this.grigliaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BarraMenu")]
        public MetaFUIBarraMenu[] BarraMenu {
            get {
                return this.barraMenuField;
            }
            set {
                this.barraMenuField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("BarraStrumenti")]
        public MetaFUIBarraStrumenti[] BarraStrumenti {
            get {
                return this.barraStrumentiField;
            }
            set {
                this.barraStrumentiField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Navigatore")]
        public MetaFUINavigatore[] Navigatore {
            get {
                return this.navigatoreField;
            }
            set {
                this.navigatoreField = value;
            }
        }
        
        /// <remarks/>
        public MetaFUIVersione Versione {
            get {
                return this.versioneField;
            }
            set {
                this.versioneField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.passepartout.sm/FUI")]
    public class MetaFUIFinestra : MetaAbstractEntita {
        
        private MetaFUIRaggruppamento[] raggruppamentoField;
        
        private MetaFUIOperazione[] operazioneField;
        
        private string nomeClasseField;
        
        private string nomeCompletoField;
        
        private string idTitoloField;
        
        private string nomeFinestraPadreField;
        
        private string tipoFinestraField;
        
        private string nomeFinestraMasterField;
        
        private string entitaGestitaField;
        
        private string entitaDefaultField;
        
        private string formatoTitoloField;
        
        private int stileField;
        
        private bool stileFieldSpecified;
        
        private bool eventiFocusField;
        
        private bool isSecondariaField;
        
        private bool isMultiEntitaField;
        
        private bool isPolimorficaField;
        
        private bool isRaggruppamentiFissiField;
        
        public MetaFUIFinestra() {
            this.eventiFocusField = false;
            this.isSecondariaField = false;
            this.isMultiEntitaField = false;
            this.isPolimorficaField = false;
            this.isRaggruppamentiFissiField = false;
        }

		#region  METODI PUBLIC


		/// <summary>
		/// Restituisce l'elenco dei <c>MetaFUISchedaXRaggruppamento</c> di questa finestra.
		/// Per ciascun <c>MetaFUIRaggruppamento</c> contenuto in questa finestra restituisce il suo <c>SchedaXRaggruppamento</c>.
		/// </summary>
		/// <returns></returns>
		public MetaFUISchedaXRaggruppamento[] GetRaggruppamentiScheda() {
			MetaFUISchedaXRaggruppamento[] metaRaggruppamentiScheda = new MetaFUISchedaXRaggruppamento[0];
			if (this.Raggruppamento != null) {
				for (int i = 0; i < this.Raggruppamento.Length; i++) {
					if (this.Raggruppamento[i].SchedaXRaggruppamento != null) {
						metaRaggruppamentiScheda = metaRaggruppamentiScheda.AddRange(this.Raggruppamento[i].SchedaXRaggruppamento);
					}
				}
			}
			return metaRaggruppamentiScheda;
		}

		#endregion

        #region  Metodi

        /// <summary>
		/// Aggiunge il metaRaggruppamento ai metaRaggruppamenti della metaFinestra valorizzando
		/// la Finestra del metaRaggruppamento.
		/// </summary>
		/// <param name="metaFinestra"></param>
		/// <param name="metaRaggruppamento"></param>
		public static void AddMetaRaggruppamento(MetaFUIFinestra metaFinestra, MetaFUIRaggruppamento metaRaggruppamento) {
			if (metaFinestra == null) {
				throw new System.ArgumentNullException("metaFinestra");
			}

			if (metaRaggruppamento == null) {
				throw new System.ArgumentNullException("metaRaggruppamento");
			}

			metaFinestra.Raggruppamento = metaFinestra.Raggruppamento.Add(metaRaggruppamento);
			
			metaRaggruppamento.Finestra = metaFinestra;
		}

		/// <summary>
		/// Restituisce il raggruppamento specificato
		/// </summary>
		/// <param name="nomeRaggruppamento"></param>
		/// <returns></returns>
		public MetaFUIRaggruppamento GetMetaRaggruppamento(string nomeRaggruppamento) {
			if (string.IsNullOrEmpty(nomeRaggruppamento)) {
				throw new System.ArgumentNullException("nomeRaggruppamento");
			}

			if (this.Raggruppamento != null)
			{
				MetaFUIRaggruppamento metaRaggruppamento = (from r in this.Raggruppamento
															where string.Equals(r.nome, nomeRaggruppamento, System.StringComparison.CurrentCultureIgnoreCase)
															select r).FirstOrDefault();
				return metaRaggruppamento;
			}

			return null;
		}

		/// <summary>
		/// Restituisce la lista dei nomi delle schede dei MetaFUIRaggruppamento della finestra corrente.
		/// </summary>
		/// <returns></returns>
		public List<string> GetNomiClassiSchedaInRaggruppamenti() {
			List<string> nomiClassiScheda = new List<string>();

			foreach (MetaFUISchedaXRaggruppamento metaSchedaXRaggruppamento in this.GetRaggruppamentiScheda()) {
				nomiClassiScheda.Add(metaSchedaXRaggruppamento.scheda);
			}

			return nomiClassiScheda;
		}

		/// <summary>
		/// Verifica se l'oggetto passato come parametro è una MetaFUIFinestra
		/// </summary>
		/// <param name="meta"></param>
		/// <returns></returns>
		public static bool Is(object meta) {
			if (meta == null) {
				throw new System.ArgumentNullException("meta");
			}
			
			return meta is MetaFUIFinestra;
		}

		/// <summary>
		/// Restituisce true se la finestra indicata è bindabile su BO, false se è una Semplice, DialogoSemplice o Indagine.
		/// </summary>
		/// <param name="nomeFinestra"></param>
		/// <returns></returns>
		public static bool IsFinestraBindabile(string nomeFinestra) { 
			
			if (frwsysLivelloMetaTipoFinestraNomeEntitaBase.IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(nomeFinestra)) { 

				if (frwsysLivelloMetaTipoFinestraNomeEntitaBase.IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(nomeFinestra, TipoFinestra.Semplice) ||
				    frwsysLivelloMetaTipoFinestraNomeEntitaBase.IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(nomeFinestra, TipoFinestra.DialogoSemplice) ||
				    frwsysLivelloMetaTipoFinestraNomeEntitaBase.IsfrwsysLivelloMetaTipoFinestraNomeEntitaBase(nomeFinestra, TipoFinestra.Indagine)) { 
					return false;
				}
			}
			return true;
		}

		/// <summary>
		/// Restituisce true se la tipoFinestra indicata è bindabile su BO, false se è una Semplice, DialogoSemplice o Indagine.
		/// </summary>
		/// <param name="tipoFinestra"></param>
		/// <returns></returns>
		public static bool IsFinestraBindabile(TipoFinestra? tipoFinestra) { 

			if (tipoFinestra == TipoFinestra.Semplice || tipoFinestra == TipoFinestra.Indagine || tipoFinestra == TipoFinestra.DialogoSemplice) { 
				return false;
			}
			return true;
		}

		public static bool IsTipoFinestaBindabile(string tipoFinestra) { 
			TipoFinestra? TipoFinestraEnum = frwsysLivelloMetaTipoFinestraNome.ToEnumFromfrwsysLivelloMetaTipoFinestraNomeNullable(tipoFinestra);
			
			if (!TipoFinestraEnum.HasValue) {
				throw new System.Exception("Il tipo " + tipoFinestra + " non è valido.");
			}
			
			return MetaFUIFinestra.IsFinestraBindabile(TipoFinestraEnum);
		}

		public bool IsSchedaUtilizzataInFinestra(string nomeScheda) {
			if (string.IsNullOrEmpty(nomeScheda)) {
				throw new System.ArgumentNullException("nomeScheda");
			}

			if (this.Raggruppamento != null) { 
				foreach (MetaFUIRaggruppamento metaRaggruppamento in this.Raggruppamento) { 
					if (metaRaggruppamento.SchedaXRaggruppamento != null) { 
						foreach (MetaFUISchedaXRaggruppamento metaSXR in metaRaggruppamento.SchedaXRaggruppamento) {
							if (string.Equals(metaSXR.scheda, nomeScheda, System.StringComparison.CurrentCultureIgnoreCase)) {
								return true;
							}
						}
					}
				}
			}
			return false;
		}

		public static MetaFUIFinestra CreateMetaFinestra(string nomeFinestra, string nomeCompleto, string nomeFinestraPadre, string nomeEntitaBind, string formatoTitolo, int stileFinestra, string idTitolo) {
			if (string.IsNullOrEmpty(nomeFinestra)) {
				throw new System.ArgumentNullException("Il Nome della Finestra non può essere nullo.");
			}

			if (string.IsNullOrEmpty(nomeCompleto)) {
				throw new System.ArgumentNullException("Il Nome Completo dell'Entità BO2 non può essere nullo.");
			}

			if (string.IsNullOrEmpty(nomeFinestraPadre)) {
				throw new System.ArgumentNullException("Il Nome della Finestra Padre non può essere nullo.");
			}

			if (string.IsNullOrEmpty(idTitolo)) {
				throw new System.ArgumentNullException("L'ID Titolo della Finestra non può essere nullo.");
			}

			MetaFUIFinestra metaFinestra = new MetaFUIFinestra();
			metaFinestra.nomeClasse = nomeFinestra;
			metaFinestra.nomeCompleto = nomeCompleto;
			metaFinestra.formatoTitolo = formatoTitolo;
			metaFinestra.idTitolo = idTitolo;
			metaFinestra.stile = stileFinestra;
			metaFinestra.stileSpecified = true;
			
			metaFinestra.nomeFinestraPadre = nomeFinestraPadre;
			if (!string.IsNullOrEmpty(nomeEntitaBind)) {
				metaFinestra.entitaGestita = nomeEntitaBind;
			} else {
				metaFinestra.entitaGestita = string.Empty;
			}
			
			metaFinestra.entitaDefault = string.Empty;
			metaFinestra.isMultiEntita = false;
			metaFinestra.isPolimorfica = false;
			metaFinestra.isRaggruppamentiFissi = true;
			metaFinestra.isSecondaria = false;
			metaFinestra.eventiFocus = false;

			return metaFinestra;
		}

		public void DeleteMetaRaggruppamento(string nomeRaggruppamento) {
			if (string.IsNullOrEmpty(nomeRaggruppamento)) {
				throw new System.ArgumentNullException("nomeRaggruppamento");
			}


			List<MetaFUIRaggruppamento> newMetaFUIRaggruppamenti = new List<MetaFUIRaggruppamento>();
			if (Raggruppamento != null) {
				foreach (MetaFUIRaggruppamento metaR in this.Raggruppamento) {
					if (!string.Equals(metaR.nome, nomeRaggruppamento, System.StringComparison.OrdinalIgnoreCase)) {
						newMetaFUIRaggruppamenti.Add(metaR);
					}
				}
				this.Raggruppamento = null;
				this.Raggruppamento = newMetaFUIRaggruppamenti.ToArray();
			}
		}

        /// <summary>
        /// Restituisce true se la finestra è una delle finestre base.
        /// </summary>
        /// <returns></returns>
        [XmlIgnore]
        public bool IsFinestraBase {
            get {
                return frwsysLivelloMetaEntitaBaseFUIFinestraNome.IsfrwsysLivelloMetaEntitaBaseFUIFinestraNome(this.nomeClasse);
            }
        }

        #endregion

        #region  Properties


        /// <summary>
        /// Restituisce il Nome della Finestra.
        /// </summary>
        [XmlIgnore]
        public override string Nome {
            get {
                return this.nomeClasse;
            }
        }

        /// <summary>
        /// Restituisce il nome completo iscritto nei manifesti e blocchi.
        /// </summary>
        [XmlIgnore]
        public override string NomeCompleto {
            get {
                return this.nomeCompleto;
            }
        }

        /// <summary>
        /// Restituisce il nome della Finestra da cui deriva.
        /// </summary>
        [XmlIgnore]
        public override string NomePadre {
            get {
                return this.nomeFinestraPadre;
            }
        }

        /// <summary>
        /// Restituisce la tipologia della Finestra.
        /// </summary>
        [XmlIgnore]
        public TipoFinestra Tipo {
            get {
                return frwsysLivelloMetaTipoFinestraNome.ToEnumFromfrwsysLivelloMetaTipoFinestraNome(this.tipoFinestra);
            }
        }

        /// <summary>
        /// Restituisce un array contenente tutti i MetaFUIRaggruppamento della Finestra.
        /// </summary>
        [XmlIgnore]
        public override MetaAbstractAttributo[] Attributi {
            get {
                if (this.Raggruppamento == null) {
                    return new MetaAbstractAttributo[0];
                }
                return this.Raggruppamento;
            }
        }

        #endregion

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Raggruppamento")]
        public MetaFUIRaggruppamento[] Raggruppamento {
            get {
                return this.raggruppamentoField;
            }
            set {
                this.raggruppamentoField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("Operazione")]
        public MetaFUIOperazione[] Operazione {
            get {
                return this.operazioneField;
            }
            set {
                this.operazioneField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeClasse {
            get {
                return this.nomeClasseField;
            }
            set {
                this.nomeClasseField = value;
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
        public string idTitolo {
            get {
                return this.idTitoloField;
            }
            set {
                this.idTitoloField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeFinestraPadre {
            get {
                return this.nomeFinestraPadreField;
            }
            set {
                this.nomeFinestraPadreField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string tipoFinestra {
            get {
                return this.tipoFinestraField;
            }
            set {
                this.tipoFinestraField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string nomeFinestraMaster {
            get {
                return this.nomeFinestraMasterField;
            }
            set {
                this.nomeFinestraMasterField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string entitaGestita {
            get {
                return this.entitaGestitaField;
            }
            set {
                this.entitaGestitaField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string entitaDefault {
            get {
                return this.entitaDefaultField;
            }
            set {
                this.entitaDefaultField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string formatoTitolo {
            get {
                return this.formatoTitoloField;
            }
            set {
                this.formatoTitoloField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public int stile {
            get {
                return this.stileField;
            }
            set {
                this.stileField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool stileSpecified {
            get {
                return this.stileFieldSpecified;
            }
            set {
                this.stileFieldSpecified = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool eventiFocus {
            get {
                return this.eventiFocusField;
            }
            set {
                this.eventiFocusField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isSecondaria {
            get {
                return this.isSecondariaField;
            }
            set {
                this.isSecondariaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isMultiEntita {
            get {
                return this.isMultiEntitaField;
            }
            set {
                this.isMultiEntitaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isPolimorfica {
            get {
                return this.isPolimorficaField;
            }
            set {
                this.isPolimorficaField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAttributeAttribute()]
        [System.ComponentModel.DefaultValueAttribute(false)]
        public bool isRaggruppamentiFissi {
            get {
                return this.isRaggruppamentiFissiField;
            }
            set {
                this.isRaggruppamentiFissiField = value;
            }
        }
    }
}
