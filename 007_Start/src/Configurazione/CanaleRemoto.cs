/*
 * Holds the settings of one remote channel as plain read/write properties with no validation, plus
 * the string names of the configuration element and its attributes. Attributi and ELEMENTO only
 * supply names: nothing in this class reads or writes configuration, so values reach the
 * properties only through their setters.
 */
namespace Start.Configurazione
{
    public class CanaleRemoto
    {
        #region Internal Classes
        /// <summary>
        /// Rappresenta gli attributi specifici di elementi presenti in file di configurazione di motore
        /// </summary>
        public struct Attributi
        {
            /// <summary>
            /// Each constant is an attribute name; apart from LIVE, which pairs with Live, each
            /// matches the property of the same name.
            /// </summary>
            public const string NOME = "nome";
            public const string URL = "url";
            public const string SERVER = "server";
            public const string LIVE = "live";
            public const string DOMINIO = "dominio";
            public const string UTENTEMXL = "utenteMxl";
            public const string PASSWORDMXL = "passwordMxl";
            public const string AZIENDAMXL = "aziendaMxl";
            public const string ANNOMXL = "annoMxl";
        }
        #endregion

        #region Costanti
        /// <summary>
        /// Element name that goes with the attribute names in Attributi.
        /// </summary>
        public const string ELEMENTO = "Canale";
        #endregion

        #region Variabili membro
        private string mNome;
        private string mUrl;
        private string mServer;
        /// <summary>
        /// Starts false, like mIsDebug, while every string field starts null until its setter runs.
        /// </summary>
        private bool mIsLive;
        private string mDominio;
        private bool mIsDebug;
        private string mUtenteMxl;
        private string mPasswordMxl;
        private string mAziendaMxl;
        private string mAnnoMxl;
        #endregion

        #region Proprietà

        public string Nome
        {
            get { return mNome; }
            set { mNome = value; }
        }

        public string Url
        {
            get { return mUrl; }
            set { mUrl = value; }
        }

        public string Server
        {
            get { return mServer; }
            set { mServer = value; }
        }

        public string Dominio
        {
            get { return mDominio; }
            set { mDominio = value; }
        }

        public string UtenteMxl
        {
            get { return mUtenteMxl; }
            set { mUtenteMxl = value; }
        }

        public string PasswordMxl
        {
            get { return mPasswordMxl; }
            set { mPasswordMxl = value; }
        }

        public string AziendaMxl
        {
            get { return mAziendaMxl; }
            set { mAziendaMxl = value; }
        }

        public string AnnoMxl
        {
            get { return mAnnoMxl; }
            set { mAnnoMxl = value; }
        }

        public bool Live
        {
            get { return mIsLive; }
            set { mIsLive = value; }
        }

        public bool Debug
        {
            get { return mIsDebug; }
            set { mIsDebug = value; }
        }
        #endregion

        /// <summary>
        /// Returns Nome, so lists or controls that show the object through ToString display the
        /// channel name, or nothing while Nome is unset.
        /// </summary>
        public override string ToString()
        {
            return Nome;
        }
    }
}
