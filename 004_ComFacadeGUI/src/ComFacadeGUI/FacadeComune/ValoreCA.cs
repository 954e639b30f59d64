using System;
using System.Data;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Collections;
using System.Runtime.Serialization;

using frwsys;

using ComFacadeGUI.FacadeComune.Protocollo;


namespace ComFacadeGUI.FacadeComune
{

    /// <summary>
    /// Classe di dati per il ritorno stato della classe CA
    /// </summary>
    [Serializable()]
    public sealed class ValoreCA : ISerializable, IXmlSerializable
    {

        /// <summary>
        /// Campo privato con la lista del Ricerca Indagini
        /// </summary>
		private TableFacade mListaRI;

        /// <summary>
        /// Campo privato con la lista delle indagini
        /// </summary>
        private IList mListaIndagini;

        /// <summary>
        /// Intero indagine selezionata
        /// </summary>
        private int mSelectedIndexListaIndagini;

        /// <summary>
        /// Nome della colonna da decodificare
        /// </summary>
        private string mNomeColonnaDecodifica;

        /// <summary>
        /// Tipo di modifica del CA (ad es. modificata il testo oppura premuto il pulsante indagine)
        /// </summary>
        private TipoModificaCA mTipoModificaCA;

        /// <summary>
        /// Testo immesso nel CA
        /// </summary>
        private string mValoreTesto;

        /// <summary>
        /// XOID Identificativo univoco della riga della mListaRI scelta come valori di ritorno (intero)
        /// </summary>
        private int mXOIDRigaSelezionata;

        /// <summary>
        /// Se true il CA avvisa l'applicazione chiamante che deve rimuovere l'eventuale lista
        /// </summary>
        private bool mAnnullaListaRI;

        /// <summary>
        /// Indica se la lista è stata riletta
        /// </summary>
        private bool mIsListaRIModificata;

        /// <summary>
        /// Indica la tipologia di ricerca CA  (lisa o albero)
        /// </summary>
        private TipologiaCA mTipoCA;

        /// <summary>
        /// Indica se la lista contiene tutti i dati
        /// </summary>
        private bool mIsListaRICompleta;

        /// <summary>
        /// Indica in case di F2 se forzare la rilettura della lista
        /// </summary>
        private bool mForzaRiletturaListaRI;

        /// <summary>
        /// Costruttore privato
        /// </summary>
        private ValoreCA()
        {
        }

        /// <summary>
        /// Costruttore derivato da ISerializable
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        private ValoreCA(SerializationInfo info, StreamingContext context)
        {
            // Every key written by GetObjectData is read back here. mIsListaRIModificata is not
            // carried, so it is false after transfer. mListaRI comes back null when the sender's
            // list was not flagged as modified.
            mListaRI = (TableFacade)info.GetValue("mListaRI", typeof(TableFacade));
            mListaIndagini = (IList)info.GetValue("mListaIndagini", typeof(IList));
            mXOIDRigaSelezionata = info.GetInt32("mXOIDRigaSelezionata");
            mSelectedIndexListaIndagini = info.GetInt32("mSelectedIndexListaIndagini");
            mNomeColonnaDecodifica = info.GetString("mNomeColonnaDecodifica");
            mValoreTesto = info.GetString("mValoreTesto");
            mTipoModificaCA = (TipoModificaCA)info.GetValue("mTipoModificaCA", typeof(TipoModificaCA));
            mAnnullaListaRI = info.GetBoolean("mAnnullaListaRI");
            mIsListaRICompleta = info.GetBoolean("mIsListaRICompleta");
            mTipoCA = (TipologiaCA)info.GetValue("mTipoCA", typeof(TipologiaCA));
            mForzaRiletturaListaRI = info.GetBoolean("mForzaRiletturaListaRI");
        }

        /// <summary>
        /// Metodo per la serializzazione
        /// </summary>
        /// <param name="info"></param>
        /// <param name="context"></param>
        public void GetObjectData(SerializationInfo info, StreamingContext context)
        {

            // The table is sent only when it is flagged as modified and present, so an unchanged
            // list does not travel again.
            if (mIsListaRIModificata && mListaRI != null)
            {
                info.AddValue("mListaRI", mListaRI);
                // Clearing the flag here makes serialization change the object. A second
                // serialization of the same instance, for any purpose, sends null for the list.
                mIsListaRIModificata = false;
            }
            else
                info.AddValue("mListaRI", null);

            // The key names must match those read in the deserialization constructor. Renaming one
            // side alone breaks deserialization.
            info.AddValue("mListaIndagini", mListaIndagini);
            info.AddValue("mXOIDRigaSelezionata", mXOIDRigaSelezionata);
            info.AddValue("mSelectedIndexListaIndagini", mSelectedIndexListaIndagini);
            info.AddValue("mNomeColonnaDecodifica", mNomeColonnaDecodifica);
            info.AddValue("mValoreTesto", mValoreTesto);
            info.AddValue("mTipoModificaCA", mTipoModificaCA);
            info.AddValue("mAnnullaListaRI", mAnnullaListaRI);
            info.AddValue("mIsListaRICompleta", mIsListaRICompleta);
            info.AddValue("mTipoCA", mTipoCA);
            info.AddValue("mForzaRiletturaListaRI", mForzaRiletturaListaRI);
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="listaRI"></param>
        /// <param name="isListaRICompleta"></param>
        /// <param name="xoid"></param>
        /// <param name="valoreTesto"></param>
        /// <param name="listaIndagini"></param>
        /// <param name="selectedIndexListaIndagini"></param>
        /// <param name="nomeColonnaDecodifica"></param>
        public ValoreCA(DataTable listaRI, bool isListaRICompleta, int xoid, string valoreTesto, IList listaIndagini, int selectedIndexListaIndagini, string nomeColonnaDecodifica)
        {
            mForzaRiletturaListaRI = false;
            mIsListaRIModificata = true;
            mAnnullaListaRI = false;
            // TableFacade wraps listaRI even when it is null. ListaRI then returns Tabella from
            // the facade.
            this.mListaRI = new TableFacade(listaRI);
            this.mListaIndagini = listaIndagini;
            this.mSelectedIndexListaIndagini = selectedIndexListaIndagini;
            this.mNomeColonnaDecodifica = nomeColonnaDecodifica;
            this.mTipoModificaCA = TipoModificaCA.Nulla;
            this.mValoreTesto = valoreTesto;
            this.mXOIDRigaSelezionata = xoid;
            this.mTipoCA = TipologiaCA.Normale;
            this.mIsListaRICompleta = isListaRICompleta;
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="listaRI"></param>
        /// <param name="xoid"></param>
        /// <param name="valoreTesto"></param>
        /// <param name="listaIndagini"></param>
        /// <param name="selectedIndexListaIndagini"></param>
        /// <param name="nomeColonnaDecodifica"></param>
        public ValoreCA(DataTable listaRI, int xoid, string valoreTesto, IList listaIndagini, int selectedIndexListaIndagini, string nomeColonnaDecodifica)
        {
            mForzaRiletturaListaRI = false;
            mIsListaRIModificata = true;
            mAnnullaListaRI = false;
            this.mListaRI = new TableFacade(listaRI);
            this.mListaIndagini = listaIndagini;
            this.mSelectedIndexListaIndagini = selectedIndexListaIndagini;
            this.mNomeColonnaDecodifica = nomeColonnaDecodifica;
            this.mTipoModificaCA = TipoModificaCA.Nulla;
            this.mValoreTesto = valoreTesto;
            this.mXOIDRigaSelezionata = xoid;
            this.mTipoCA = TipologiaCA.Normale;
            // Se la listaRI non viene completata ma il testo di ricerca è ancora presente
            // vuol dire che la lista non è completa anche se questa è nulla
            if ((listaRI != null) && (valoreTesto == string.Empty))
            {
                mIsListaRICompleta = true;
            }
            else
                mIsListaRICompleta = false;
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="listaRI"></param>
        /// <param name="xoid"></param>
        /// <param name="valoreTesto"></param>
        /// <param name="nomeColonnaDecodifica"></param>
        public ValoreCA(DataTable listaRI, int xoid, string valoreTesto, string nomeColonnaDecodifica)
        {
            mForzaRiletturaListaRI = false;
            mIsListaRIModificata = true;
            mAnnullaListaRI = false;
            this.mListaRI = new TableFacade(listaRI);
            // Without a caller list, there is a single entry "Tutto", selected at index 0.
            this.mListaIndagini = new string[] { "Tutto" };
            this.mSelectedIndexListaIndagini = 0;
            this.mNomeColonnaDecodifica = nomeColonnaDecodifica;
            this.mTipoModificaCA = TipoModificaCA.Nulla;
            this.mValoreTesto = valoreTesto;
            this.mXOIDRigaSelezionata = xoid;
            this.mTipoCA = TipologiaCA.Normale;
            if ((listaRI != null) && (valoreTesto == string.Empty))
            {
                mIsListaRICompleta = true;
            }
            else
                mIsListaRICompleta = false;
        }

        /// <summary>
        /// Costruttore
        /// </summary>
        /// <param name="tipoModifica"></param>
        /// <param name="selectedIndexListaIndagini"></param>
        /// <param name="xoid"></param>
        /// <param name="ricerca"></param>
        public ValoreCA(TipoModificaCA tipoModifica, int selectedIndexListaIndagini, int xoid, string ricerca)
        {
            // This constructor reports a single change. Only the field matching tipoModifica is
            // set, and the others keep 0 or null, for example Ricerca leaves the XOID at 0.
            mForzaRiletturaListaRI = false;
            mIsListaRICompleta = false;
            mIsListaRIModificata = false;
            mAnnullaListaRI = false;
            mTipoCA = TipologiaCA.Normale;
            mTipoModificaCA = tipoModifica;
            switch (tipoModifica)
            {
                case TipoModificaCA.Ricerca:
                    mValoreTesto = ricerca;
                    break;
                case TipoModificaCA.Indagine:
                    // An Indagine change needs an index of 0 or more.
                    if (selectedIndexListaIndagini < 0)
                        throw new frwsys.ErroreClient("Modifica CA non valida, indicare selectedIndexListaIndagini>=0 per TipoModificaCA.Indagine");
                    mSelectedIndexListaIndagini = selectedIndexListaIndagini;
                    break;
                case TipoModificaCA.XOID:
                    // An XOID change needs an xoid of 0 or more.
                    if (xoid < 0)
                        throw new frwsys.ErroreClient("Modifica CA non valida, indicare xoid>=0 per TipoModificaCA.XOID");
                    mXOIDRigaSelezionata = xoid;
                    break;
                case TipoModificaCA.Cancellazione:
                    break;
                // Nulla is reserved for the constructors that carry a list.
                case TipoModificaCA.Nulla:
                    throw new frwsys.ErroreClient("Modifica nulla non consentita");
                default:
                    throw new frwsys.ErroreInternoFramework("Caso non previsto");
            }
            // No list data travels with a change: mIsListaRIModificata is false and the list
            // fields are cleared.
            mListaRI = null;
            mListaIndagini = null;
            mNomeColonnaDecodifica = string.Empty;
        }

        /// <summary>
        /// Metodo di controllo della colonna di decodifica
        /// </summary>
        /// <remarks>
        /// Verifica che la colonna di decodifica impostata sia contenuta nella tabella della lista RI.
        /// </remarks>
        public bool CheckColonnaDecodifica(DataTable listaRI)
        {
            // This returns false when no table is given or when the table lacks the column named
            // by mNomeColonnaDecodifica.
            if (listaRI != null && listaRI.Columns.Contains(this.mNomeColonnaDecodifica))
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Properità di accesso a nome colonna decodifica
        /// </summary>
        /// <remarks></remarks>
        public string NomeColonnaDecodifica
        {
            get { return this.mNomeColonnaDecodifica; }
        }

        /// <summary>
        /// Proprietà di accesso a tipo modifica
        /// </summary>
        /// <remarks></remarks>
        public TipoModificaCA TipoModificaCA
        {
            get { return this.mTipoModificaCA; }
        }

        /// <summary>
        /// Indica se la lista RI contiene la lista completa oppure se contiene una solo le prime X righe
        /// da scaricaere su richeista
        /// </summary>
        /// <remarks></remarks>
        public bool IsListaRICompleta
        {
            get { return mIsListaRICompleta; }
            set
            {
                mIsListaRICompleta = value;
            }
        }

        /// <summary>
        /// Indica se forzare la rilettura della lista
        /// </summary>
        /// <remarks></remarks>
        public bool ForzaRiletturaListaRI
        {
            get { return mForzaRiletturaListaRI; }
            set { mForzaRiletturaListaRI = value; }
        }

        /// <summary>
        /// Indica la tipologia della ricerca (lista o albero)
        /// </summary>
        /// <remarks></remarks>
        public TipologiaCA TipoCA
        {
            get { return mTipoCA; }
            set
            {
                // Any type other than Normale needs the column "frwIndentazioneRigaTabella", but
                // only when a table is present. Without a table the value is accepted unchecked,
                // and Normale is always accepted.
                if (value != TipologiaCA.Normale && mListaRI != null && mListaRI.Tabella != null && !mListaRI.Tabella.Columns.Contains("frwIndentazioneRigaTabella"))
                    throw new ErroreInterno("Per impostare il CA in modalità albero è necessario che la lista contenga la colonna di indentazione riga");
                mTipoCA = value;
            }
        }

        /// <summary>
        /// Proprietà di accesso a lista indagini
        /// </summary>
        /// <remarks></remarks>
        public IList ListaIndagini
        {
            get { return mListaIndagini; }
            set { mListaIndagini = value; }
        }

        /// <summary>
        /// Proprietà di accesso a lista RI
        /// </summary>
        /// <remarks></remarks>
        public DataTable ListaRI
        {
            get
            {
                // This returns null when no facade exists. A facade wrapping a null table also
                // yields null.
                if (mListaRI == null)
                    return null;

                return mListaRI.Tabella;
            }
        }

        /// <summary>
        /// Proprietà di accesso a intero indagine selezionata
        /// </summary>
        /// <remarks></remarks>
        public int SelectedIndexListaIndagini
        {
            get { return mSelectedIndexListaIndagini; }
            set { mSelectedIndexListaIndagini = value; }
        }

        /// <summary>
        /// Proprietà di accesso a intero XOID riga selezionata
        /// </summary>
        /// <remarks></remarks>
        public int XOIDRigaSelezionata
        {
            get { return mXOIDRigaSelezionata; }
            set { mXOIDRigaSelezionata = value; }
        }

        /// <summary>
        /// Proprietà di accesso a testo immesso nel CA
        /// </summary>
        /// <remarks></remarks>
        public string ValoreTesto
        {
            get { return mValoreTesto; }
            set { mValoreTesto = value; }
        }

        /// <summary>
        /// Proprietà di accesso a booleano per l'avviso, all'applicazione chiamante, di rimuovere l'eventuale lista
        /// </summary>
        /// <remarks></remarks>
        public bool AnnullaListaRI
        {
            get { return mAnnullaListaRI; }
            set
            {
                // Si tiene in considerazione anche il testo di ricerca per impostare il valore mXOIDRigaSelezionata
                if (value)
                {
                    // Setting false does nothing. Once true, the list is dropped and the selection
                    // is reset: XOID is -1 with no search text and -2 when text is present. For
                    // example, text "ab" gives -2.
                    mListaRI = null;
                    mAnnullaListaRI = true;

                    if (string.IsNullOrEmpty(mValoreTesto))
                        mXOIDRigaSelezionata = -1;
                    else
                        mXOIDRigaSelezionata = -2;

                    mIsListaRICompleta = false;
                }
            }
        }

        /// <summary>
        /// Proprietà di accesso a impostazione modifica lista RI
        /// </summary>
        public bool IsListaRIModificata
        {
            get { return mIsListaRIModificata; }
            // Setting true makes the next serialization send the table again, provided mListaRI is
            // not null.
            set { mIsListaRIModificata = value; }
        }

        /// <summary>
        /// Metodo derivato da IXmlSerializable
        /// </summary>
        /// <remarks></remarks>
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Metodo derivato da IXmlSerializable
        /// </summary>
        /// <param name="reader"></param>
        /// <remarks></remarks>
        public void ReadXml(XmlReader reader)
        {
        }

        /// <summary>
        /// Metodo derivato da IXmlSerializable
        /// </summary>
        /// <param name="writer"></param>
        /// <remarks></remarks>
        public void WriteXml(XmlWriter writer)
        {
        }
    }
}
