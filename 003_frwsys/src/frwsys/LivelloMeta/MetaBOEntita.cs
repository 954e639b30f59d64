using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Linq;
using System.Xml.Serialization;


namespace frwsys.LivelloMeta
{
    [Serializable]
    [GeneratedCode("xsd", "2.0.50727.3038")]
    [DesignerCategory("code")]
    [XmlType(Namespace = "http://www.gestionale.example/BO")]
    [DebuggerStepThrough]
    public class MetaBOEntita : MetaAbstractEntita
    {
        private MetaBOAttributo[] attributoField;
        private MetaBOListaEntita listaField;
        private string nomeCompletoField;
        private string nomeEntitaField;
        private string nomeEntitaDataField;
        private string nomeEntitaPadreField;
        private string nomeMetaEntitaField;
        private string tipoEntitaField;
        private string cardinalitaField;
        private string commentoField;

        public enum TipoSincronizzazioneAttributiData
        {
            Replace = 1,
            Remove = 2,
            Add = 3,
        }

        public MetaBOEntita()
        {
        }

        /// <summary>
        ///NomeEntita
        /// </summary>
        [XmlIgnore]
        public override string Nome { get { return nomeEntita; } }
        [XmlIgnore]
        public override string NomeCompleto { get { return nomeCompleto; } }
        [XmlIgnore]
        public override string NomePadre { get { return nomeEntitaPadre; } }
        [XmlIgnore]
        public override MetaAbstractAttributo[] Attributi { get { if (Attributo == null) { return new MetaAbstractAttributo[0]; } else { return Attributo; } } }
        public static MetaBOEntita CreateMetaEntita(string nomeEntita, string nomeCompleto, string nomeEntitaPadre,
            string nomeEntitaData, TipoEntita tipoEntita, string nomeCompletoLista, InizialeNomeFisico inizialeNomeFisico, int lunghezzaVincoloSelettore)
        {
            if (String.IsNullOrEmpty(nomeEntita))
            {
                throw new ArgumentNullException("Il Nome dell'Entità BO2 non può essere nullo.");
            }
            if (String.IsNullOrEmpty(nomeCompleto))
            {
                throw new ArgumentNullException("Il Nome Completo dell'Entità BO2 non può essere nullo.");
            }
            if (String.IsNullOrEmpty(nomeEntitaPadre))
            {
                throw new ArgumentNullException("Il Nome dell'Entità Padre non può essere nullo.");
            }
            if (String.IsNullOrEmpty(nomeEntitaData))
            {
                throw new ArgumentNullException("Il Nome dell'Entità Data associata all'Entità BO non può essere nullo.");
            }

            MetaBOEntita resultEntita = new MetaBOEntita();

            resultEntita.nomeEntita = nomeEntita;
            resultEntita.nomeEntitaData = nomeEntitaData;
            resultEntita.nomeEntitaPadre = nomeEntitaPadre;
            resultEntita.nomeCompleto = nomeCompleto;
            resultEntita.nomeMetaEntita = RegoleNomi.GetNomeMeta(nomeEntita);
            resultEntita.tipoEntita = frwsysLivelloMetaTipoEntitaNome.ToNome(tipoEntita);

            String nomeLista = MetaBOListaEntita.GetNomeLista(nomeEntita);

            //Default: Alta
            resultEntita.cardinalita = frwsysLivelloMetaCardinalitaEntitaNome.ToNome(CardinalitaEntita.Alta);
            resultEntita.Lista = MetaBOListaEntita.GetListaMetaEntita(nomeLista, nomeCompletoLista, tipoEntita, nomeEntita);

            if (resultEntita.IsFigliaDiEntitaBase)
            {
                AddAttributiSistema(resultEntita, inizialeNomeFisico, lunghezzaVincoloSelettore, nomeEntitaData);
            }

            return resultEntita;
        }

        /// <summary>
        /// Aggiunge (se non già presenti) gli attributi di sistema alla lista di meta attributi associati all'entità meta.
        /// </summary>
        public static void AddAttributiSistema(MetaBOEntita metaEntita, InizialeNomeFisico inizialeNomeFisico, int lunghezzaStringaVincoloSelettore, string nomeEntitaData)
        {
            List<MetaBOAttributo> listaAttributiDiSistema = new List<MetaBOAttributo>();
            MetaBOAttributo attr;
            foreach (AttributoDiSistema attrDiSistema in AttributoDiSistemaNomeLogico.Values())
            {
                attr = MetaBOAttributo.GetAttributoDiSistemaMetaBO(attrDiSistema, inizialeNomeFisico, lunghezzaStringaVincoloSelettore, nomeEntitaData);
                listaAttributiDiSistema.Add(attr);
            }

            {
                #region Aggiunta alla lista di Meta Attributi dell'Entità Meta i Meta Attributi di sistema

                List<MetaBOAttributo> Attributi = new List<MetaBOAttributo>();

                if (metaEntita.Attributo == null)
                {
                    metaEntita.Attributo = new MetaBOAttributo[listaAttributiDiSistema.Count];
                }
                else
                {
                    Attributi = metaEntita.Attributo.ToList();
                }

                Attributi.AddRange(listaAttributiDiSistema);

                metaEntita.Attributo = Attributi.ToArray();

                #endregion
            }
        }

        /// <summary>
        /// Rimuove dall'array degli Attributi MetaBO quelli di sistema.
        /// </summary>
        public static void RemoveAttributiSistema(MetaBOEntita metaEntita)
        {
            if (metaEntita == null) { throw new ArgumentNullException("metaEntita"); }
            if (metaEntita.Attributo == null) { return; }

            List<MetaBOAttributo> attributi = new List<MetaBOAttributo>();

            foreach (MetaBOAttributo metaAttributo in metaEntita.Attributo)
            {
                if (!metaAttributo.IsAttributoDiSistema())
                {
                    attributi.Add(metaAttributo);
                }
            }

            metaEntita.Attributo = null;

            metaEntita.Attributo = attributi.ToArray();
        }

        /// <summary>
        /// Sincronizza per gli Attributi della tabella fisica corrispondente 
        /// alla meta entità la lista degli Attributi di un'entità con quella degli attributi riferiti all'entità dati 
        /// passata in input.
        /// L'operazione può avvenire in tre modi:
        /// Replace: gli attributi di dati vengono sostituiti agli attributi sulla base del nome attributo dati
        /// Remove: gli attributi di dati vengono rimossi con quelli di sistema
        /// Add: gli attributi di dati non vengono aggiunti se già esistenti
        /// </summary>
        public static void SincronizzaAttributiData(MetaBOEntita entita, MetaDataEntita entitaData, MetaBOEntita[] gerarchiaPadreEntita, TipoSincronizzazioneAttributiData tipoSincronizzazione)
        {
            if (entita == null) { throw new ArgumentNullException("entita"); }
            if (entitaData == null) { throw new ArgumentNullException("entitaData"); }

            switch (tipoSincronizzazione)
            {
                case TipoSincronizzazioneAttributiData.Replace:
                    ReplaceAttributiEntitaData(entita, entitaData, gerarchiaPadreEntita);
                    break;
                case TipoSincronizzazioneAttributiData.Remove:
                    RemoveAttributiEntitaData(entita, entitaData);
                    break;
                case TipoSincronizzazioneAttributiData.Add:
                    AddAttributiEntitaData(entita, entitaData, gerarchiaPadreEntita);
                    break;
                default:
                    throw new ArgumentNullException("Operazione di Sincronizzazione non supportata");
            }
        }

        /// <summary>
        /// Aggiunge i soli Attributi meta presenti nella meta entità data e non presenti nella meta entità.
        /// </summary>
        private static void AddAttributiEntitaData(MetaBOEntita entita, MetaDataEntita entitaData, MetaBOEntita[] gerarchiaPadreEntita)
        {
            if (entita == null) { throw new ArgumentNullException("entita"); }
            if (entitaData == null) { return; }

            Dictionary<string, string> aggiuntaAssociazioniAttributi = new Dictionary<string, string>();

            if (entita.Attributo != null)
            {
                foreach (MetaBOAttributo metaAttributoEntita in entita.Attributo)
                {
                    if (!metaAttributoEntita.IsAttributoDiSistema() && metaAttributoEntita.AssociaAttributiData != null)
                    {
                        aggiuntaAssociazioniAttributi.Add(metaAttributoEntita.nomeAttributo, metaAttributoEntita.AssociaAttributiData.nomeAttributoData);
                    }
                }
                //Se ho delle entità padre nei calcoli vado anche a verificare che ogni attributo dato non sia già 
                //stato associato ad un attributo della entità di tipo padre.
                if (gerarchiaPadreEntita != null)
                {
                    foreach (MetaBOEntita metaEntitaPadre in gerarchiaPadreEntita)
                    {
                        foreach (MetaBOAttributo attribEnt in metaEntitaPadre.Attributo)
                        {
                            if (!attribEnt.IsAttributoDiSistema() && attribEnt.AssociaAttributiData != null && !entita.IsAttributoEsistente(attribEnt.nomeAttributo))
                            {
                                aggiuntaAssociazioniAttributi.Add(attribEnt.nomeAttributo, attribEnt.AssociaAttributiData.nomeAttributoData);
                            }
                        }
                    }
                }
            }

            if (entitaData.Attributo != null)
            {
                List<MetaBOAttributo> nuoviAttributiMetaEntita = new List<MetaBOAttributo>();
                foreach (MetaDataAttributo metaAttributoEntitData in entitaData.Attributo)
                {
                    //Nel caso in cui non esista la riga di attributo data in questione nell'array delle aggiunte 
                    //verifico che non esista già nell'array delle aggiunte tra gli attributi data associati a quelli entità.
                    if (!metaAttributoEntitData.IsAttributoDiSistema() && !aggiuntaAssociazioniAttributi.ContainsValue(metaAttributoEntitData.nomeAttributo))
                    {
                        nuoviAttributiMetaEntita.Add(MetaBOAttributo.GetAttributoDaAttributoData(entita, metaAttributoEntitData));
                    }
                }

                nuoviAttributiMetaEntita.ToArray();

                #region Aggiunta alla lista di Meta Attributi dell'Entità Meta i Nuovi Meta Attributi Derivati dalla Meta Entità Dati

                List<MetaBOAttributo> Attributi = new List<MetaBOAttributo>();

                if (entita.Attributo != null)
                {
                    Attributi = entita.Attributo.ToList();
                }

                Attributi.AddRange(nuoviAttributiMetaEntita);

                entita.Attributo = Attributi.ToArray();

                #endregion
            }
        }

        /// <summary>
        /// Effettua una somma degli attributi data della meta entità data più quelli di sistema, e gli attributi 
        /// non di sistema e con associazione presenti nell'entità, con gli attributi data delle entità data associata alle sue 
        /// entità padre. Tutti i meta attributi di tipo data vengono sostituiti quelli che invece non lo sono lascai inalterati.
        /// </summary>
        private static void ReplaceAttributiEntitaData(MetaBOEntita entita, MetaDataEntita entitaData, MetaBOEntita[] gerarchiaPadreEntita)
        {
            if (entita == null) { throw new ArgumentNullException("entita"); }
            if (entitaData == null) { return; }

            List<MetaBOAttributo> attributiEntita = new List<MetaBOAttributo>();

            if (entita.Attributo != null)
            {
                foreach (MetaBOAttributo metaAttribEnt in entita.Attributi)
                {
                    if (metaAttribEnt.AssociaAttributiData == null || metaAttribEnt.IsAttributoDiSistema())
                    {
                        attributiEntita.Add(metaAttribEnt);
                    }
                }
            }

            entita.Attributo = attributiEntita.ToArray();

            AddAttributiEntitaData(entita, entitaData, gerarchiaPadreEntita);
        }

        /// <summary>
        /// Effettua rimozione solo attributi di tipo data e non di sistema.
        /// In particolare, effettua una somma tra gli attributi di tipo data della meta entità data più quelli di sistema 
        /// e, poichè devono essere presenti tutti gli attributi data della gerarchia degli antenati, gli attributi non di 
        /// sistema e senza associazioni dati dell'entità.
        /// In questo modo viene effettuata la rimozione di eventuali figli di ie/se atomico (o anche quando si effettuano 
        /// modifiche sull'albero dell'entità) 
        /// </summary>
        private static void RemoveAttributiEntitaData(MetaBOEntita entita, MetaDataEntita entitaData)
        {
            if (entita == null) { throw new ArgumentNullException("entita"); }
            if (entitaData == null) { return; }

            if (entita.Attributo == null) { return; }

            Dictionary<string, MetaDataAttributo> attributiDataNorSistemaCaricamento = new Dictionary<string, MetaDataAttributo>();

            if (entitaData.Attributo != null)
            {
                foreach (MetaDataAttributo metaAttributoData in entitaData.Attributo)
                {
                    if (!metaAttributoData.IsAttributoDiSistema())
                    {
                        attributiDataNorSistemaCaricamento.Add(metaAttributoData.nomeAttributo, metaAttributoData);
                    }
                }
            }

            {
                List<MetaBOAttributo> listaAttributiEntitaFiltrati = new List<MetaBOAttributo>();

                foreach (MetaBOAttributo metaAttribEnt in entita.Attributo)
                {
                    if (metaAttribEnt.IsAttributoDiSistema() //Accetta tutti gli attributi di sistema
                        || metaAttribEnt.AssociaAttributiData == null //Accetta tutti gli attributi senza associazione quindi non di tipo data 
                        || string.IsNullOrEmpty(metaAttribEnt.AssociaAttributiData.nomeAttributoData) //Se l'associazione è presente ma non c'è il riferimento all'attributo cmq lo accetto le operazioni successive della xsd correggeranno il problema se presente.
                        || attributiDataNorSistemaCaricamento.ContainsKey(metaAttribEnt.AssociaAttributiData.nomeAttributoData))//Accetta tutti i metabo associati a metadata non di sistema presenti nell'array della metadata
                    {
                        listaAttributiEntitaFiltrati.Add(metaAttribEnt);
                    }
                }

                entita.Attributo = listaAttributiEntitaFiltrati.ToArray();
            }
        }

        /// <summary>
        /// Permette di effettuare confronti tra due MetaEntità BO e MetaEntità Dati o tra due gerarchie di MetaEntità BO e MetaEntità Dati che dovrebbero avere stessa cardinaltià per definizione.
        /// La funzione restituisce 
        /// 0 (metaEntita.nomeEntita == metaEntitaDati.nomeEntita)
        /// -1 (metaEntita.nomeEntita < metaEntitaDati.nomeEntita)
        /// 1 (metaEntita.nomeEntita > metaEntitaDati.nomeEntita)
        /// </summary>
        public static int CompareAttributiData(MetaBOEntita metaEntita, MetaDataEntita metaDataEntita, MetaBOEntita[] gerarchiaPadriEntita, MetaDataEntita[] gerarchiaPadriEntitaData)
        {
            if (metaEntita == null) { throw new ArgumentNullException("metaEntita"); }
            if (metaDataEntita == null) { throw new ArgumentNullException("metaDataEntita"); }

            int attributiEntitaBO = metaEntita.NumeroAttributiConData(gerarchiaPadriEntita);
            int attributiEntitaData = metaDataEntita.NumeroAttributiNonDiSistemaGerarchia(gerarchiaPadriEntitaData);

            if (attributiEntitaBO == attributiEntitaData)
            {
                return 0;//Le due gerarchie hanno stesso numero di attributi risulta quindi problematico distinguerne una da un'altra
            }
            else if (attributiEntitaBO > attributiEntitaData)
            {
                return 1;//L'entità BO ha più attributi di quella data
            }
            else
            {
                return -1;//L'entità data ha più attributi di quella BO
            }
        }

        [XmlIgnore]
        public TipoEntita TipoEntita
        {
            get
            {
                return frwsysLivelloMetaTipoEntitaNome.ToEnumFromfrwsysLivelloMetaTipoEntitaNome(this.tipoEntita);
            }
        }

        /// <summary>
        /// Restituisce il primo attributo in chiave logica.
        /// </summary>
        public MetaBOAttributo GetPrimoAttributoInChiaveLogica()
        {
            if (this.Attributo == null) { return null; }
            MetaBOAttributo metabo = Attributo.Where(a => a.isChiaveLogica && !AttributoDiSistemaNomeLogico.Is(a.nomeAttributo)).FirstOrDefault();
            return metabo;
        }

        [XmlIgnore]
        public int NumeroAttributiNonDiSistema
        {
            get
            {
                if (Attributi == null)
                {
                    return 0;
                }

                int i = 0;
                MetaBOAttributo metaAttr;
                foreach (MetaAbstractAttributo item in Attributi)
                {
                    metaAttr = (MetaBOAttributo)item;

                    if (!metaAttr.IsAttributoDiSistema())
                    {
                        i = i + 1;
                    }
                }

                return i;
            }
        }

        private int NumeroAttributiConData(MetaBOEntita[] gerarchiaPadriEntita)
        {
            if (Attributi == null) { return 0; }

            int i = 0;
            MetaBOAttributo metaAttr;
            foreach (MetaAbstractAttributo item in Attributi)
            {
                metaAttr = (MetaBOAttributo)item;

                if (!metaAttr.IsAttributoDiSistema() && metaAttr.AssociaAttributiData != null && !String.IsNullOrEmpty(metaAttr.AssociaAttributiData.nomeAttributoData))
                {
                    i++;
                }
            }

            //Visto che posso avere delle gerarchie padre devo aggiugere anche tutti gli attributi dati utilizzati dalle sue entità.
            foreach (MetaBOEntita metaEntPadre in gerarchiaPadriEntita ?? new MetaBOEntita[0])
            {
                foreach (MetaAbstractAttributo item in metaEntPadre.Attributi)
                {
                    metaAttr = (MetaBOAttributo)item;

                    if (!metaAttr.IsAttributoDiSistema() && metaAttr.AssociaAttributiData != null && !string.IsNullOrEmpty(metaAttr.AssociaAttributiData.nomeAttributoData) &&
                        !IsAttributoEsistente(metaAttr.nomeAttributo))
                    {
                        i++;
                    }
                }
            }

            return i;
        }

        //Un entita data genera tabella propria solo se è di tipo atomica quindi la sua cardinalità è bassa con nessun key.
        //Questo significa che se come cardinalità ho bassa questa entità effettivamente viene generata come tabella
        //quindi ha tabella propria.
        public static bool IsConTabellaPropia(MetaDataEntita entitaDataAssociata)
        {
            return entitaDataAssociata.IsConTabellaPropia;
        }

        public bool IsAttributoEsistente(string nomeAttributo)
        {
            if (String.IsNullOrEmpty(nomeAttributo)) { throw new ArgumentNullException(nomeAttributo); }

            if (Attributo == null) { return false; }

            MetaBOAttributo result = Attributo.Where(o => o.nomeAttributo == nomeAttributo).FirstOrDefault();

            if (result == null)
            {
                return false;
            }

            return true;
        }

        [XmlElement("Attributo")]
        public MetaBOAttributo[] Attributo
        {
            get { return attributoField; }
            set { attributoField = value; }
        }

        public MetaBOListaEntita Lista
        {
            get { return listaField; }
            set { listaField = value; }
        }

        [XmlAttribute]
        public string nomeCompleto
        {
            get { return nomeCompletoField; }
            set { nomeCompletoField = value; }
        }

        [XmlAttribute]
        public string nomeEntita
        {
            get { return nomeEntitaField; }
            set { nomeEntitaField = value; }
        }

        [XmlAttribute]
        public string nomeEntitaData
        {
            get { return nomeEntitaDataField; }
            set { nomeEntitaDataField = value; }
        }

        [XmlAttribute]
        public string nomeEntitaPadre
        {
            get { return nomeEntitaPadreField; }
            set { nomeEntitaPadreField = value; }
        }

        [XmlAttribute]
        public string nomeMetaEntita
        {
            get { return nomeMetaEntitaField; }
            set { nomeMetaEntitaField = value; }
        }

        [XmlAttribute]
        public string tipoEntita
        {
            get { return tipoEntitaField; }
            set { tipoEntitaField = value; }
        }

        [XmlAttribute]
        public string cardinalita
        {
            get { return cardinalitaField; }
            set { cardinalitaField = value; }
        }

        [XmlAttribute]
        public string commento
        {
            get { return commentoField; }
            set { commentoField = value; }
        }
    }
}
