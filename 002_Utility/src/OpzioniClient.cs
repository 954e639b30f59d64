/*
 * Keeps one shared set of client preferences in memory: Excel export, keyboard character
 * remapping, suspend, touch scrolling, caller ID modem, barcode readers and layout choices. The
 * first call to GetOpzioni builds the instance, and its constructor reads ClientSettings.xml from
 * the program folder through CaricaOpzioniUtente. When that file is missing or cannot be parsed,
 * an embedded template is written in its place. It then loads a character map that
 * GetStringaModificata uses to translate text after a prefix. Salva writes the current values back
 * into the same file, which must already exist, and adds any elements it lacks.
 */
namespace Utility
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using System.IO;
    using System.Windows.Forms;
    using System.Xml;
    using System.Xml.Schema;

    /// <summary>
    /// The constructor is private, so callers get the one shared instance through GetOpzioni.
    /// Loading (CaricaOpzioniUtente) and saving (Salva) both lock this instance, so the two never
    /// run at the same time on it.
    /// </summary>
    public class OpzioniClient
    {
        #region Variabili
        // Nome del file dove vengono salvate le impostazioni
        private const string NomeFileSettings = "ClientSettings.xml";

        // Opzioni per l'esportazione dati in fogli Excel
        private string mCartellaEsportazioneExcel = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);
        /// <summary>
        /// No initializer, so it holds the enum's zero value until the loader parses OpzioneExcel.
        /// </summary>
        private OpzioneExcel mOpzioniEsportazioneExcel;
        /// <summary>
        /// Also has no initializer; the loader sets Excel2003 when the TipoFileExcel element is
        /// absent or empty.
        /// </summary>
        private TipoFileExcel mTipoFileEsportazioneExcel;
        /// <summary>
        /// Defaults to true, and keeps that value when the ApriExcel element is empty.
        /// </summary>
        private bool mApriExcel = true;

        /// <summary>
        /// Written through the RimappaTastiera property while loading. CaricaMappaCaratteri sets it
        /// straight to false when the map file cannot be read. Because the constructor loads the
        /// map after the options, that failure overrides a true value read from the settings file.
        /// </summary>
        private bool mRimappaTastiera = false;
        /// <summary>
        /// Lazily created by GetOpzioni and reused for the lifetime of the process.
        /// </summary>
        private static OpzioniClient mOpzioni = null;
        /// <summary>
        /// Bare file name; it is checked and loaded (CaricaMappaCaratteri) in the program folder.
        /// </summary>
        private string mNomeFileXmlMappaCaratteri = "XMLMappaCaratteri.xml";
        /// <summary>
        /// Maps each original character to its replacement. CaricaMappaCaratteri fills it, and
        /// GetStringaModificata reads it whether or not RimappaTastiera is on.
        /// </summary>
        private Dictionary<char, char> mCharacterMap = new Dictionary<char, char>();
        /// <summary>
        /// Marks where remapping starts in GetStringaModificata. When it is empty, the whole input
        /// string is remapped, because Contains and IndexOf both match an empty string at position
        /// 0.
        /// </summary>
        private string mPrefissoStringhe = string.Empty;
        /// <summary>
        /// The loader sets TipoFiltroNodiNavigatore.Tutti when the FiltroNavigatore element is
        /// absent or empty.
        /// </summary>
        private TipoFiltroNodiNavigatore mTipoFiltroNodiNavigatore;
        private string mTema = string.Empty;
        /// <summary>
        /// Has no initializer. When no settings file existed, the constructor sets it to
        /// ImpostazioniGenerali.StileInterfacciaDefault.
        /// </summary>
        private EnumStileInterfaccia mStileInterfaccia;
        /// <summary>
        /// Salva stores this as the enum's integer value, and Enum.Parse in the loader accepts that
        /// numeric form.
        /// </summary>
        private Posizione mPosizioneCP = Posizione.Sinistra;

        // Sospensione computer
        private int mIntervalloSospensione;
        /// <summary>
        /// Loaded from the AbilitaSospensione element, falling back to false.
        /// </summary>
        private bool mIsAbilitaSospensione;

        /// <summary>
        /// Loaded from the FullScreen element, falling back to false.
        /// </summary>
        private bool mIsFullScreen = false;

        // AutoHideToolBar del planimetrico nodo
        private DockStyle mPosizioneToolBarPlanimetrico = DockStyle.Left;

        // Opzioni registrazione
        private string mUltimaRisoluzioneWebcam = string.Empty;
        /// <summary>
        /// Plain text and never validated. The loader replaces it with an empty string when the
        /// element is missing.
        /// </summary>
        private string mUltimaWebcam = string.Empty;

        // Autoscroll
        private bool mIsControlPanelAutoHide = false;
        /// <summary>
        /// The initializer 350 is the same value the loader falls back to when
        /// SensibilitaScrollTouch is absent, so a fresh instance and a file without that element
        /// agree.
        /// </summary>
        private int mSensibilitaScrollTouch = 350;
        /// <summary>
        /// The initializer 3 likewise matches the loader's fallback for VelocitaScrollTouch.
        /// </summary>
        private int mVelocitaScrollTouch = 3;
        /// <summary>
        /// Initializer and loader fallback are both true.
        /// </summary>
        private bool mVisualizzaBottoniScroll = true;

        private bool mSpegniPCAllaChiusura = false;
        private bool mChiediConfermaChiusuraClient = true;

        // Caller ID
        private bool mAbilitaGestioneCallerID = false;

        private string mNomeModem = string.Empty;
        /// <summary>
        /// The text is stored and saved as is; nothing in this class sends it or checks it. The
        /// loader restores this exact default when the element is missing.
        /// </summary>
        private string mComandoAbilitaCallerID = "AT#cid=1";
        /// <summary>
        /// Default port name, which is also the loader's fallback for PortaComModem.
        /// </summary>
        private string mPortaComModem = "COM1";

        private bool mLimitaRidimensionamentoFontLAT = true;
        private bool mNascondiTastoSospensione = false;

        private bool mCompatibilitaFontXP = false;

        // Lettori Barcode
        private bool mLettoreBarcode1IsAttivo = false;
        /// <summary>
        /// The first reader's type. This default is restored when LettoreBarcode1Tipo is absent or
        /// empty; a name that is present but unknown is rejected by Enum.Parse instead.
        /// </summary>
        private TipoLettoriBarcode mLettoreBarcode1Tipo = TipoLettoriBarcode.DatalogicMagellan3200VSi;
        /// <summary>
        /// Port name for the first reader, falling back to COM1 when not stored.
        /// </summary>
        private string mLettoreBarcode1PortaCom = "COM1";

        private bool mLettoreBarcode2IsAttivo = false;
        /// <summary>
        /// The second reader uses the same default type and the same fallback rules as the first.
        /// </summary>
        private TipoLettoriBarcode mLettoreBarcode2Tipo = TipoLettoriBarcode.DatalogicMagellan3200VSi;
        private string mLettoreBarcode2PortaCom = "COM1";

        /// <summary>
        /// Loaded from UsaPosProtocollo17, falling back to false.
        /// </summary>
        private bool mUsaPosProtocollo17 = false;
        #endregion

        #region Costruttori
        /// <summary>
        /// Order matters here: options are read first, so a RimappaTastiera value from the file is
        /// in place before the character map is loaded and can still be forced off if that load
        /// fails.
        /// </summary>
        private OpzioniClient()
        {
            // A false result means no settings file existed and the template has just been
            // written. Only the interface style gets an explicit default here; the other fields
            // keep their initializers.
            if (!CaricaOpzioniUtente())
            {
                StileInterfaccia = ImpostazioniGenerali.StileInterfacciaDefault;
            }

            // Caricamento delle informazioni della mappa listino caratteri
            if (File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, this.mNomeFileXmlMappaCaratteri)))
            {
                // Runs whenever the map file exists, even if remapping is off. It may be the
                // second load in this constructor, because setting RimappaTastiera to true during
                // option loading already calls CaricaMappaCaratteri; the Clear at the start of
                // that method prevents duplicate keys.
                this.CaricaMappaCaratteri(this.mNomeFileXmlMappaCaratteri);
            }
        }
        #endregion

        #region Metodi
        /// <summary>
        /// The first call builds the instance, which reads the settings file and may write the
        /// template. Later calls return the same object without touching the disk; to pick up edits
        /// made to the file, call CaricaOpzioniUtente again.
        /// </summary>
        public static OpzioniClient GetOpzioni()
        {
            // The check and the assignment are not under a lock, so the first call is expected to
            // happen before other threads ask for the options.
            if (mOpzioni == null)
            {
                mOpzioni = new OpzioniClient();
            }

            return mOpzioni;
        }

        /// <summary>
        /// Returns true whenever the settings file existed, even if parsing it then failed and the
        /// file was rewritten. Returns false only when the file was missing and the template has
        /// just been created. Each element is applied to the matching field or property in turn.
        /// </summary>
        public bool CaricaOpzioniUtente()
        {
            bool read = false;
            // Uses the same monitor as Salva, so a save cannot overwrite the file while it is
            // being read or recreated.
            lock (this)
            {
                string fileName = Path.Combine(System.Windows.Forms.Application.StartupPath, OpzioniClient.NomeFileSettings);

                // Stays true if the file is missing or if any exception is raised while parsing;
                // it is cleared only after every element has been read.
                bool creaNuovoFile = true;
                if (File.Exists(fileName))
                {
                    // Set before parsing begins, so the return value reports that the file
                    // existed, not that it was read successfully.
                    read = true;
                    try
                    {
                        XmlDocument documento = new XmlDocument();
                        // Malformed XML throws here, and the catch below reports it before the
                        // file is regenerated.
                        documento.Load(fileName);

                        // CartellaExcel, OpzioneExcel and ApriExcel are read without a null test.
                        // If one of these elements is absent, the exception goes to the catch and
                        // the file is rebuilt from the template. An element that is present but
                        // empty leaves the current value unchanged.
                        XmlNode node = documento.DocumentElement.SelectSingleNode("CartellaExcel");
                        if (!string.IsNullOrEmpty(node.InnerText))
                        {
                            this.CartellaEsportazioneExcel = node.InnerText;
                        }

                        node = documento.DocumentElement.SelectSingleNode("OpzioneExcel");
                        if (!string.IsNullOrEmpty(node.InnerText))
                        {
                            // Salva writes this as a number, for example "1", and Enum.Parse
                            // accepts both numbers and member names. Text that is neither raises
                            // ArgumentException and goes to the catch.
                            this.OpzioniEsportazioneExcel = (OpzioneExcel)Enum.Parse(typeof(OpzioneExcel), node.InnerText);
                        }

                        node = documento.DocumentElement.SelectSingleNode("TipoFileExcel");
                        // This and the later elements are optional: each one checks for null and
                        // uses a fixed fallback, so a file missing newer elements still loads.
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.TipoFileEsportazioneExcel = (TipoFileExcel)Enum.Parse(typeof(TipoFileExcel), node.InnerText);
                        }
                        else
                        {
                            this.TipoFileEsportazioneExcel = TipoFileExcel.Excel2003;
                        }

                        node = documento.DocumentElement.SelectSingleNode("ApriExcel");
                        if (!string.IsNullOrEmpty(node.InnerText))
                        {
                            // Convert.ToBoolean ignores case, so both "true" and "True" work.
                            // Salva writes some booleans in lower case and others with ToString's
                            // capitalised form.
                            this.ApriExcel = Convert.ToBoolean(node.InnerText);
                        }

                        node = documento.DocumentElement.SelectSingleNode("RimappaTastiera");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Goes through the property setter, which loads the character map from
                            // the program folder straight away when the value is true and the map
                            // file exists.
                            this.RimappaTastiera = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.RimappaTastiera = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("PrefissoStringhe");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Any non-empty text is taken as is, including surrounding whitespace,
                            // because InnerText is not trimmed.
                            this.PrefissoStringhe = node.InnerText;
                        }
                        else
                        {
                            this.PrefissoStringhe = string.Empty;
                        }

                        node = documento.DocumentElement.SelectSingleNode("AbilitaSospensione");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // The field is assigned directly; the IsAbilitaSospensione property
                            // would do the same, since its setter has no side effects.
                            this.mIsAbilitaSospensione = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mIsAbilitaSospensione = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("IntervalloSospensione");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Convert.ToInt32 throws FormatException on non-numeric text and
                            // OverflowException beyond the Int32 range; either one ends in the
                            // catch and the rewrite. No range check is applied.
                            this.mIntervalloSospensione = Convert.ToInt32(node.InnerText);
                        }
                        else
                        {
                            this.mIntervalloSospensione = 0;
                        }

                        node = documento.DocumentElement.SelectSingleNode("FiltroNavigatore");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Salva stores the member name here, for example "Tutti", and
                            // Enum.Parse reads it back.
                            this.FiltroNavigatore = (TipoFiltroNodiNavigatore)Enum.Parse(typeof(TipoFiltroNodiNavigatore), node.InnerText);
                        }
                        else
                        {
                            this.FiltroNavigatore = TipoFiltroNodiNavigatore.Tutti;
                        }

                        node = documento.DocumentElement.SelectSingleNode("Tema");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.NomeTema = node.InnerText;
                        }
                        else
                        {
                            this.NomeTema = string.Empty;
                        }

                        node = documento.DocumentElement.SelectSingleNode("FullScreen");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mIsFullScreen = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mIsFullScreen = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("StileInterfaccia");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Salva writes the integer value for an existing element, and this
                            // parse accepts that numeric text.
                            this.StileInterfaccia = (EnumStileInterfaccia)Enum.Parse(typeof(EnumStileInterfaccia), node.InnerText);
                        }
                        else
                        {
                            this.StileInterfaccia = ImpostazioniGenerali.StileInterfacciaDefault;
                        }

                        node = documento.DocumentElement.SelectSingleNode("PosizioneCP");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // A value that is neither a Posizione name nor a number ends in the
                            // catch, just like the other enum elements.
                            this.PosizioneCP = (Posizione)Enum.Parse(typeof(Posizione), node.InnerText);
                        }
                        else
                        {
                            this.PosizioneCP = Posizione.Sinistra;
                        }

                        node = documento.DocumentElement.SelectSingleNode("PosizioneToolBarPlanimetrico");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // DockStyle is stored by name, for example "Left", and parsed back
                            // with the Windows Forms enum.
                            this.mPosizioneToolBarPlanimetrico = (DockStyle)Enum.Parse(typeof(DockStyle), node.InnerText);
                        }
                        else
                        {
                            this.mPosizioneToolBarPlanimetrico = DockStyle.Left;
                        }

                        node = documento.DocumentElement.SelectSingleNode("UltimaRisoluzioneWebcam");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mUltimaRisoluzioneWebcam = node.InnerText;
                        }
                        else
                        {
                            this.mUltimaRisoluzioneWebcam = string.Empty;
                        }

                        node = documento.DocumentElement.SelectSingleNode("UltimaWebcam");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mUltimaWebcam = node.InnerText;
                        }
                        else
                        {
                            this.mUltimaWebcam = string.Empty;
                        }

                        node = documento.DocumentElement.SelectSingleNode("IsControlPanelAutoHide");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mIsControlPanelAutoHide = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mIsControlPanelAutoHide = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("SensibilitaScrollTouch");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // An empty element is treated the same as a missing one and restores
                            // 350.
                            this.mSensibilitaScrollTouch = Convert.ToInt32(node.InnerText);
                        }
                        else
                        {
                            this.mSensibilitaScrollTouch = 350;
                        }

                        node = documento.DocumentElement.SelectSingleNode("VelocitaScrollTouch");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // An empty element restores 3.
                            this.mVelocitaScrollTouch = Convert.ToInt32(node.InnerText);
                        }
                        else
                        {
                            this.mVelocitaScrollTouch = 3;
                        }

                        node = documento.DocumentElement.SelectSingleNode("VisualizzaBottoniScroll");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mVisualizzaBottoniScroll = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mVisualizzaBottoniScroll = true;
                        }

                        node = documento.DocumentElement.SelectSingleNode("SpegniPCAllaChiusura");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mSpegniPCAllaChiusura = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mSpegniPCAllaChiusura = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("ChiediConfermaChiusuraClient");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Read from ChiediConfermaChiusuraClient, with false as the fallback
                            // when the element is missing.
                            this.mChiediConfermaChiusuraClient = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mChiediConfermaChiusuraClient = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("AbilitaGestioneCallerID");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mAbilitaGestioneCallerID = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mAbilitaGestioneCallerID = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("NomeModem");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mNomeModem = node.InnerText;
                        }
                        else
                        {
                            this.mNomeModem = string.Empty;
                        }

                        node = documento.DocumentElement.SelectSingleNode("ComandoAbilitaCallerID");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // The command text is copied as written in the file; a missing element
                            // restores the built-in command.
                            this.mComandoAbilitaCallerID = node.InnerText;
                        }
                        else
                        {
                            this.mComandoAbilitaCallerID = "AT#cid=1";
                        }

                        node = documento.DocumentElement.SelectSingleNode("PortaComModem");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mPortaComModem = node.InnerText;
                        }
                        else
                        {
                            this.mPortaComModem = "COM1";
                        }

                        node = documento.DocumentElement.SelectSingleNode("LimitaRidimensionamentoFontLAT");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mLimitaRidimensionamentoFontLAT = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mLimitaRidimensionamentoFontLAT = true;
                        }

                        node = documento.DocumentElement.SelectSingleNode("NascondiTastoSospensione");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mNascondiTastoSospensione = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mNascondiTastoSospensione = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("CompatibilitaFontXP");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mCompatibilitaFontXP = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mCompatibilitaFontXP = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("LettoreBarcode1IsAttivo");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mLettoreBarcode1IsAttivo = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mLettoreBarcode1IsAttivo = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("LettoreBarcode1Tipo");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Enum.Parse throws ArgumentException for an unknown name rather than
                            // returning null, so an unrecognised reader type leads to the catch
                            // and the file is rewritten.
                            object v = Enum.Parse(typeof(TipoLettoriBarcode), node.InnerText);
                            if (v != null)
                            {
                                this.mLettoreBarcode1Tipo = (TipoLettoriBarcode)v;
                            }
                        }
                        else
                        {
                            this.mLettoreBarcode1Tipo = TipoLettoriBarcode.DatalogicMagellan3200VSi;
                        }

                        node = documento.DocumentElement.SelectSingleNode("LettoreBarcode1PortaCom");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mLettoreBarcode1PortaCom = node.InnerText;
                        }
                        else
                        {
                            this.mLettoreBarcode1PortaCom = "COM1";
                        }

                        node = documento.DocumentElement.SelectSingleNode("LettoreBarcode2IsAttivo");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mLettoreBarcode2IsAttivo = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mLettoreBarcode2IsAttivo = false;
                        }

                        node = documento.DocumentElement.SelectSingleNode("LettoreBarcode2Tipo");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            // Same handling as for the first reader: an unknown name goes to the
                            // catch, and a missing one restores the default type.
                            object v = Enum.Parse(typeof(TipoLettoriBarcode), node.InnerText);
                            if (v != null)
                            {
                                this.mLettoreBarcode2Tipo = (TipoLettoriBarcode)v;
                            }
                        }
                        else
                        {
                            this.mLettoreBarcode2Tipo = TipoLettoriBarcode.DatalogicMagellan3200VSi;
                        }

                        node = documento.DocumentElement.SelectSingleNode("LettoreBarcode2PortaCom");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mLettoreBarcode2PortaCom = node.InnerText;
                        }
                        else
                        {
                            this.mLettoreBarcode2PortaCom = "COM1";
                        }

                        node = documento.DocumentElement.SelectSingleNode("UsaPosProtocollo17");
                        if (node != null && !string.IsNullOrEmpty(node.InnerText))
                        {
                            this.mUsaPosProtocollo17 = Convert.ToBoolean(node.InnerText);
                        }
                        else
                        {
                            this.mUsaPosProtocollo17 = false;
                        }

                        // Reached only after every element above has parsed, so the existing file
                        // is kept.
                        creaNuovoFile = false;
                    }
                    catch
                    {
                        /// Se si verifica un errore in lettura di uno dei parametri possibile che il file sia stato danneggiato,
                        /// puo' essere stata modificata a mano. Viene quindi ricreato il file, sovrascrivendolo
                        MyMessageBox.Show(Multilingua.GetRisorsa("ErrFileOpzioniUtenteErrore"),
                            Multilingua.GetRisorsa("ErroreLetturaOpzioni"), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                    }
                }

                // Runs when the file was missing or any read failed. The template is only written
                // to disk; the fields keep their initializers plus whatever was parsed before a
                // failure.
                if (creaNuovoFile)
                {
                    // The template is embedded in the assembly that defines BottoneXP, which is
                    // this class's own assembly.
                    System.Reflection.Assembly thisAssembly = System.Reflection.Assembly.GetAssembly(typeof(BottoneXP));

                    // The manifest resource name is the full dotted name, and it must match the
                    // embedded resource exactly.
                    Stream stream = thisAssembly.GetManifestResourceStream("Utility.OpzioniClient.ClientSettings.xml");

                    XmlDocument nuovoDocSettings = new XmlDocument();
                    nuovoDocSettings.Load(stream);

                    // The template's root element is ClientSettings. Its Excel folder is replaced
                    // with the desktop path of the current user, since that path can only be known
                    // on this machine.
                    XmlNode node = nuovoDocSettings.SelectSingleNode("ClientSettings/CartellaExcel");
                    node.InnerText = Environment.GetFolderPath(Environment.SpecialFolder.Desktop);

                    // Overwrites a damaged file. From here on Salva can load the file, because
                    // Salva requires it to exist.
                    nuovoDocSettings.Save(fileName);
                }
            }

            // The caller gets true even after the catch has run; only a missing file yields false.
            return read;
        }

        /// <summary>
        /// Caricamento delle informazioni della mappa dei caratteri
        /// </summary>
        private void CaricaMappaCaratteri(String fileMappaCaratteri)
        {
            try
            {
                // Emptied first because the map can be loaded more than once: by the
                // RimappaTastiera setter and by the constructor. Dictionary.Add would throw on
                // keys left over from an earlier load.
                this.mCharacterMap.Clear();

                XmlDocument documento = new XmlDocument();
                // The name is always resolved against the program folder, the same folder the
                // callers check with File.Exists.
                documento.Load(Path.Combine(System.Windows.Forms.Application.StartupPath, fileMappaCaratteri));

                // Only direct children of the root element are examined; nested elements are never
                // mapped.
                System.Collections.IEnumerator enumeratore = documento.DocumentElement.ChildNodes.GetEnumerator();
                while (enumeratore.MoveNext())
                {
                    XmlElement nodo = enumeratore.Current as XmlElement;
                    // Non-element nodes such as comments give null from the cast, and elements
                    // with any name other than Map are skipped.
                    if (nodo != null && nodo.Name == "Map")
                    {
                        // A Map element without carattereOld or carattereNew makes the indexer
                        // return null. The following Value access then throws, and the catch
                        // discards the whole map.
                        object oldValue = nodo.Attributes["carattereOld"].Value;
                        // Hex values are turned into char codes. For example "0x41" becomes "41",
                        // parses as 65, and Convert.ToChar(65) gives 'A'. Without the prefix the
                        // text goes to Convert.ToChar(string), which accepts exactly one
                        // character, so "ab" throws FormatException. The test is case-sensitive,
                        // so "0X41" is treated as plain text.
                        if (oldValue.ToString().StartsWith("0x"))
                        {
                            oldValue = Int32.Parse(oldValue.ToString().Replace("0x", string.Empty), NumberStyles.AllowHexSpecifier);
                        }

                        object newValue = nodo.Attributes["carattereNew"].Value;
                        if (newValue.ToString().StartsWith("0x"))
                        {
                            // The replacement value follows the same rules: a hex code with the
                            // "0x" prefix, or a single literal character.
                            newValue = Int32.Parse(newValue.ToString().Replace("0x", string.Empty), NumberStyles.AllowHexSpecifier);
                        }

                        // Add throws ArgumentException when the same original character appears
                        // twice, so a single duplicate empties the whole map in the catch.
                        this.mCharacterMap.Add(Convert.ToChar(oldValue), Convert.ToChar(newValue));
                    }
                }
            }
            catch
            {
                //// Se ci sono problemi in lettura disabilito la rimappatura della tastiera
                this.mCharacterMap = new Dictionary<char, char>();
                // Setting the field directly turns remapping off without calling the setter again,
                // which would only try to reload the same file. A new dictionary replaces any
                // entries added before the failure.
                this.mRimappaTastiera = false;
            }
        }

        /// <summary>
        /// Stampa di un eventuale errore di validazione XML.
        /// </summary>
        /// <param name="sender">L'origine dell'evento.</param>
        /// <param name="e">Argomenti dell'evento Validazione dell'oggetto XmlSchema.</param>
        protected virtual void PostValidazioneXml(object sender, ValidationEventArgs e)
        {
            // Warnings are ignored; errors are rethrown from the validation callback, so the code
            // running the validation sees the schema exception. It is protected virtual, so a
            // subclass can change this policy.
            if (e.Severity == XmlSeverityType.Error)
            {
                throw e.Exception;
            }
        }
        #endregion

        #region Proprietà
        public string CartellaEsportazioneExcel
        {
            get
            {
                return this.mCartellaEsportazioneExcel;
            }

            set
            {
                this.mCartellaEsportazioneExcel = value;
            }
        }

        /// <summary>
        /// Salva stores this value as its integer.
        /// </summary>
        public OpzioneExcel OpzioniEsportazioneExcel
        {
            get
            {
                return this.mOpzioniEsportazioneExcel;
            }

            set
            {
                this.mOpzioniEsportazioneExcel = value;
            }
        }

        /// <summary>
        /// Salva writes the member name when it creates the element and the integer when it updates
        /// it; the loader's Enum.Parse reads both.
        /// </summary>
        public TipoFileExcel TipoFileEsportazioneExcel
        {
            get
            {
                return mTipoFileEsportazioneExcel;
            }

            set
            {
                mTipoFileEsportazioneExcel = value;
            }
        }

        public bool ApriExcel
        {
            get
            {
                return this.mApriExcel;
            }

            set
            {
                this.mApriExcel = value;
            }
        }

        /// <summary>
        /// Turning this on also reloads the character map. Turning it off leaves the map as it is.
        /// </summary>
        public bool RimappaTastiera
        {
            get
            {
                return this.mRimappaTastiera;
            }

            set
            {
                this.mRimappaTastiera = value;
                // The map is read only when the value is true and the file is present in the
                // program folder. A missing file leaves the previous map unchanged.
                if (value && File.Exists(Path.Combine(System.Windows.Forms.Application.StartupPath, this.mNomeFileXmlMappaCaratteri)))
                {
                    this.CaricaMappaCaratteri(this.mNomeFileXmlMappaCaratteri);
                }
            }
        }

        /// <summary>
        /// Read-only: the map file name cannot be changed from outside.
        /// </summary>
        public string NomeFileXmlMappaCaratteri
        {
            get
            {
                return this.mNomeFileXmlMappaCaratteri;
            }
        }

        public string PrefissoStringhe
        {
            get
            {
                return this.mPrefissoStringhe;
            }

            set
            {
                this.mPrefissoStringhe = value;
            }
        }

        public bool IsAbilitaSospensione
        {
            get
            {
                return this.mIsAbilitaSospensione;
            }

            set
            {
                this.mIsAbilitaSospensione = value;
            }
        }

        /// <summary>
        /// No range or unit checks are made; Salva writes the value back with ToString.
        /// </summary>
        public int IntervalloSospensione
        {
            get
            {
                return this.mIntervalloSospensione;
            }

            set
            {
                this.mIntervalloSospensione = value;
            }
        }

        public bool IsFullScreen
        {
            get
            {
                return this.mIsFullScreen;
            }

            set
            {
                this.mIsFullScreen = value;
            }
        }

        public DockStyle PosizioneToolBarPlanimetrico
        {
            get
            {
                return this.mPosizioneToolBarPlanimetrico;
            }

            set
            {
                this.mPosizioneToolBarPlanimetrico = value;
            }
        }

        public string UltimaRisoluzioneWebcam
        {
            get
            {
                return this.mUltimaRisoluzioneWebcam;
            }

            set
            {
                this.mUltimaRisoluzioneWebcam = value;
            }
        }

        public string UltimaWebcam
        {
            get
            {
                return this.mUltimaWebcam;
            }

            set
            {
                this.mUltimaWebcam = value;
            }
        }

        public bool IsControlPanelAutoHide
        {
            get
            {
                return this.mIsControlPanelAutoHide;
            }

            set
            {
                this.mIsControlPanelAutoHide = value;
            }
        }

        public int SensibilitaScrollTouch
        {
            get
            {
                return this.mSensibilitaScrollTouch;
            }

            set
            {
                this.mSensibilitaScrollTouch = value;
            }
        }

        public int VelocitaScrollTouch
        {
            get
            {
                return this.mVelocitaScrollTouch;
            }

            set
            {
                this.mVelocitaScrollTouch = value;
            }
        }

        public bool VisualizzaBottoniScroll
        {
            get
            {
                return this.mVisualizzaBottoniScroll;
            }

            set
            {
                this.mVisualizzaBottoniScroll = value;
            }
        }

        public bool SpegniPCAllaChiusura
        {
            get
            {
                return mSpegniPCAllaChiusura;
            }

            set
            {
                mSpegniPCAllaChiusura = value;
            }
        }

        public bool ChiediConfermaChiusuraClient
        {
            get
            {
                return mChiediConfermaChiusuraClient;
            }

            set
            {
                mChiediConfermaChiusuraClient = value;
            }
        }

        public bool AbilitaGestioneCallerID
        {
            get
            {
                return mAbilitaGestioneCallerID;
            }

            set
            {
                mAbilitaGestioneCallerID = value;
            }
        }

        public string NomeModem
        {
            get
            {
                return mNomeModem;
            }

            set
            {
                mNomeModem = value;
            }
        }

        public string ComandoAbilitaCallerID
        {
            get
            {
                return mComandoAbilitaCallerID;
            }

            set
            {
                mComandoAbilitaCallerID = value;
            }
        }

        public string PortaComModem
        {
            get
            {
                return mPortaComModem;
            }

            set
            {
                mPortaComModem = value;
            }
        }

        public bool LimitaRidimensionamentoFontLAT
        {
            get
            {
                return mLimitaRidimensionamentoFontLAT;
            }

            set
            {
                mLimitaRidimensionamentoFontLAT = value;
            }
        }

        public bool NascondiTastoSospensione
        {
            get
            {
                return mNascondiTastoSospensione;
            }

            set
            {
                mNascondiTastoSospensione = value;
            }
        }

        public bool CompatibilitaFontXP
        {
            get
            {
                return mCompatibilitaFontXP;
            }

            set
            {
                mCompatibilitaFontXP = value;
            }
        }

        public bool LettoreBarcode1IsAttivo
        {
            get
            {
                return mLettoreBarcode1IsAttivo;
            }

            set
            {
                mLettoreBarcode1IsAttivo = value;
            }
        }

        public TipoLettoriBarcode LettoreBarcode1Tipo
        {
            get
            {
                return mLettoreBarcode1Tipo;
            }

            set
            {
                mLettoreBarcode1Tipo = value;
            }
        }

        public string LettoreBarcode1PortaCom
        {
            get
            {
                return mLettoreBarcode1PortaCom;
            }

            set
            {
                mLettoreBarcode1PortaCom = value;
            }
        }

        public bool LettoreBarcode2IsAttivo
        {
            get
            {
                return mLettoreBarcode2IsAttivo;
            }

            set
            {
                mLettoreBarcode2IsAttivo = value;
            }
        }

        public TipoLettoriBarcode LettoreBarcode2Tipo
        {
            get
            {
                return mLettoreBarcode2Tipo;
            }

            set
            {
                mLettoreBarcode2Tipo = value;
            }
        }

        public string LettoreBarcode2PortaCom
        {
            get
            {
                return mLettoreBarcode2PortaCom;
            }

            set
            {
                mLettoreBarcode2PortaCom = value;
            }
        }

        public bool UsaPosProtocollo17
        {
            get
            {
                return mUsaPosProtocollo17;
            }

            set
            {
                mUsaPosProtocollo17 = value;
            }
        }

        /// <summary>
        /// Modifica la stringa in input sulla base della mappa caratteri
        /// </summary>
        /// <param name="stringa">Stringa da modificare</param>
        /// <returns>Restituisce la stringa modificata se contiene il prefisso, altrimenti torna la stringa originale</returns>
        public string GetStringaModificata(string stringa)
        {
            // Starts empty; the result is built from the text before the prefix plus each remapped
            // character after it.
            string stringaDaDigitare = string.Empty;
            // With an empty prefix, Contains returns true, so the whole string is remapped. A null
            // input throws here.
            if (stringa.Contains(this.mPrefissoStringhe))
            {
                // Trovato ill prefisso
                int indicePrefisso = stringa.IndexOf(this.mPrefissoStringhe);
                // String.Replace rejects an empty old value with ArgumentException, so the prefix
                // is removed only when it has text. With an empty prefix indicePrefisso is 0.
                if (!string.IsNullOrEmpty(this.mPrefissoStringhe))
                {
                    // Removes every occurrence of the prefix, not only the first one. Because the
                    // position was taken before removal, the index still marks where the first
                    // prefix began in the shortened string.
                    stringa = stringa.Replace(mPrefissoStringhe, string.Empty);
                }

                // Text before the first prefix is kept unchanged. For example, with prefix "##",
                // input "ab##cd" gives index 2, the string becomes "abcd", and "ab" is copied as
                // is.
                stringaDaDigitare = stringa.Substring(0, indicePrefisso);
                // Continuing that example, 'c' and 'd' from position 2 onward are each looked up
                // in the map. Characters that have no entry pass through unchanged.
                for (int i = indicePrefisso; i < stringa.Length; i++)
                {
                    char carattere = stringa[i];
                    // The map is consulted whether or not RimappaTastiera is set; an empty map
                    // returns the text without its prefix.
                    if (this.mCharacterMap.ContainsKey(carattere))
                    {
                        stringaDaDigitare += this.mCharacterMap[carattere].ToString();
                    }
                    else
                    {
                        stringaDaDigitare += carattere.ToString();
                    }
                }
            }
            else
            {
                stringaDaDigitare = stringa;
            }

            return stringaDaDigitare;
        }

        public TipoFiltroNodiNavigatore FiltroNavigatore
        {
            get
            {
                return mTipoFiltroNodiNavigatore;
            }

            set
            {
                mTipoFiltroNodiNavigatore = value;
            }
        }

        public string NomeTema
        {
            get
            {
                return mTema;
            }

            set
            {
                mTema = value;
            }
        }

        public EnumStileInterfaccia StileInterfaccia
        {
            get
            {
                return mStileInterfaccia;
            }

            set
            {
                mStileInterfaccia = value;
            }
        }

        public Posizione PosizioneCP
        {
            get
            {
                return mPosizioneCP;
            }

            set
            {
                mPosizioneCP = value;
            }
        }
        #endregion

        #region save
        /// <summary>
        /// Reopens the existing file and updates each element in place, so elements this class does
        /// not know survive a save. Missing elements are appended at the end of the root. The file
        /// must already exist; the constructor guarantees that by writing the template when needed.
        /// </summary>
        public void Salva()
        {
            // The same lock as CaricaOpzioniUtente, so saving and reloading do not interleave on
            // this instance.
            lock (this)
            {
                String fileName = Path.Combine(System.Windows.Forms.Application.StartupPath, OpzioniClient.NomeFileSettings);

                XmlDocument documento = new XmlDocument();
                // Throws if the file has been deleted since startup; nothing here recreates it.
                documento.Load(fileName);
                XmlNode node;

                // Opzioni Excel
                node = documento.DocumentElement.SelectSingleNode("CartellaExcel");
                // CartellaExcel, OpzioneExcel and ApriExcel have no creation branch, so the file
                // must already contain them. If one is absent, the exception leaves Salva and
                // nothing is saved.
                node.InnerText = this.CartellaEsportazioneExcel;

                node = documento.DocumentElement.SelectSingleNode("OpzioneExcel");
                // Written as the enum's integer, which Enum.Parse in the loader accepts.
                node.InnerText = ((int)OpzioniEsportazioneExcel).ToString();

                // Se non esiste il nodo, lo creo
                node = documento.DocumentElement.SelectSingleNode("TipoFileExcel");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("TipoFileExcel");
                    // A newly created element gets the member name, while an existing one gets the
                    // integer below; the loader parses both forms.
                    nuovoNodo.InnerText = TipoFileEsportazioneExcel.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = ((int)TipoFileEsportazioneExcel).ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("ApriExcel");
                // Booleans in this first group are written in lower case, for example "true".
                node.InnerText = this.ApriExcel.ToString().ToLower();

                node = documento.DocumentElement.SelectSingleNode("RimappaTastiera");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("RimappaTastiera");
                    nuovoNodo.InnerText = this.RimappaTastiera.ToString().ToLower();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.RimappaTastiera.ToString().ToLower();
                }

                node = documento.DocumentElement.SelectSingleNode("PrefissoStringhe");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("PrefissoStringhe");
                    nuovoNodo.InnerText = this.PrefissoStringhe;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.PrefissoStringhe;
                }

                node = documento.DocumentElement.SelectSingleNode("AbilitaSospensione");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("AbilitaSospensione");
                    nuovoNodo.InnerText = this.IsAbilitaSospensione.ToString().ToLower();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.IsAbilitaSospensione.ToString().ToLower();
                }

                node = documento.DocumentElement.SelectSingleNode("IntervalloSospensione");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("IntervalloSospensione");
                    nuovoNodo.InnerText = this.IntervalloSospensione.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.IntervalloSospensione.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("FiltroNavigatore");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("FiltroNavigatore");
                    nuovoNodo.InnerText = this.FiltroNavigatore.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.FiltroNavigatore.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("Tema");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("Tema");
                    nuovoNodo.InnerText = this.NomeTema;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.NomeTema;
                }

                node = documento.DocumentElement.SelectSingleNode("FullScreen");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("FullScreen");
                    nuovoNodo.InnerText = this.IsFullScreen.ToString().ToLower();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.IsFullScreen.ToString().ToLower();
                }

                node = documento.DocumentElement.SelectSingleNode("StileInterfaccia");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("StileInterfaccia");
                    // A new StileInterfaccia element receives the integer of
                    // ImpostazioniGenerali.StileInterfacciaDefault.
                    nuovoNodo.InnerText = ((int)ImpostazioniGenerali.StileInterfacciaDefault).ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    // An existing element is updated with the integer of the current style.
                    node.InnerText = ((int)this.StileInterfaccia).ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("PosizioneCP");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("PosizioneCP");
                    nuovoNodo.InnerText = ((int)PosizioneCP).ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = ((int)PosizioneCP).ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("PosizioneToolBarPlanimetrico");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("PosizioneToolBarPlanimetrico");
                    // Stored by name so that Enum.Parse with DockStyle can restore it.
                    nuovoNodo.InnerText = this.PosizioneToolBarPlanimetrico.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.PosizioneToolBarPlanimetrico.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("UltimaRisoluzioneWebcam");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("UltimaRisoluzioneWebcam");
                    nuovoNodo.InnerText = this.UltimaRisoluzioneWebcam;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.UltimaRisoluzioneWebcam;
                }

                node = documento.DocumentElement.SelectSingleNode("UltimaWebcam");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("UltimaWebcam");
                    nuovoNodo.InnerText = this.UltimaWebcam;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.UltimaWebcam;
                }

                node = documento.DocumentElement.SelectSingleNode("IsControlPanelAutoHide");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("IsControlPanelAutoHide");
                    nuovoNodo.InnerText = this.IsControlPanelAutoHide.ToString().ToLower();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.IsControlPanelAutoHide.ToString().ToLower();
                }

                node = documento.DocumentElement.SelectSingleNode("SensibilitaScrollTouch");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("SensibilitaScrollTouch");
                    nuovoNodo.InnerText = this.SensibilitaScrollTouch.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.SensibilitaScrollTouch.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("VelocitaScrollTouch");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("VelocitaScrollTouch");
                    nuovoNodo.InnerText = this.VelocitaScrollTouch.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.VelocitaScrollTouch.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("VisualizzaBottoniScroll");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("VisualizzaBottoniScroll");
                    // From this element on, booleans use ToString without lowering, for example
                    // "True". Convert.ToBoolean in the loader ignores case, so this causes no
                    // difference when reading.
                    nuovoNodo.InnerText = this.VisualizzaBottoniScroll.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.VisualizzaBottoniScroll.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("SpegniPCAllaChiusura");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("SpegniPCAllaChiusura");
                    nuovoNodo.InnerText = this.SpegniPCAllaChiusura.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.SpegniPCAllaChiusura.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("ChiediConfermaChiusuraClient");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("ChiediConfermaChiusuraClient");
                    nuovoNodo.InnerText = this.ChiediConfermaChiusuraClient.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.ChiediConfermaChiusuraClient.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("AbilitaGestioneCallerID");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("AbilitaGestioneCallerID");
                    nuovoNodo.InnerText = this.AbilitaGestioneCallerID.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.AbilitaGestioneCallerID.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("NomeModem");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("NomeModem");
                    nuovoNodo.InnerText = this.NomeModem;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.NomeModem;
                }

                node = documento.DocumentElement.SelectSingleNode("ComandoAbilitaCallerID");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("ComandoAbilitaCallerID");
                    // Stored exactly as held in memory; no check is made on the command text.
                    nuovoNodo.InnerText = this.ComandoAbilitaCallerID;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.ComandoAbilitaCallerID;
                }

                node = documento.DocumentElement.SelectSingleNode("PortaComModem");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("PortaComModem");
                    nuovoNodo.InnerText = this.PortaComModem;
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.PortaComModem;
                }

                node = documento.DocumentElement.SelectSingleNode("LimitaRidimensionamentoFontLAT");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LimitaRidimensionamentoFontLAT");
                    nuovoNodo.InnerText = this.LimitaRidimensionamentoFontLAT.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LimitaRidimensionamentoFontLAT.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("NascondiTastoSospensione");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("NascondiTastoSospensione");
                    nuovoNodo.InnerText = this.NascondiTastoSospensione.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.NascondiTastoSospensione.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("CompatibilitaFontXP");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("CompatibilitaFontXP");
                    nuovoNodo.InnerText = this.CompatibilitaFontXP.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.CompatibilitaFontXP.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("LettoreBarcode1IsAttivo");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LettoreBarcode1IsAttivo");
                    nuovoNodo.InnerText = this.LettoreBarcode1IsAttivo.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LettoreBarcode1IsAttivo.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("LettoreBarcode1Tipo");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LettoreBarcode1Tipo");
                    // Reader types are saved by member name, which the loader parses back with
                    // Enum.Parse.
                    nuovoNodo.InnerText = this.LettoreBarcode1Tipo.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LettoreBarcode1Tipo.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("LettoreBarcode1PortaCom");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LettoreBarcode1PortaCom");
                    // The port name is already a string, so ToString leaves it unchanged.
                    nuovoNodo.InnerText = this.LettoreBarcode1PortaCom.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LettoreBarcode1PortaCom.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("LettoreBarcode2IsAttivo");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LettoreBarcode2IsAttivo");
                    nuovoNodo.InnerText = this.LettoreBarcode2IsAttivo.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LettoreBarcode2IsAttivo.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("LettoreBarcode2Tipo");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LettoreBarcode2Tipo");
                    nuovoNodo.InnerText = this.LettoreBarcode2Tipo.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LettoreBarcode2Tipo.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("LettoreBarcode2PortaCom");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("LettoreBarcode2PortaCom");
                    nuovoNodo.InnerText = this.LettoreBarcode2PortaCom.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.LettoreBarcode2PortaCom.ToString();
                }

                node = documento.DocumentElement.SelectSingleNode("UsaPosProtocollo17");
                if (node == null)
                {
                    XmlElement nuovoNodo = documento.CreateElement("UsaPosProtocollo17");
                    nuovoNodo.InnerText = this.UsaPosProtocollo17.ToString();
                    documento.DocumentElement.AppendChild(nuovoNodo);
                }
                else
                {
                    node.InnerText = this.UsaPosProtocollo17.ToString();
                }

                // Writes the whole document back in one go. If any earlier step throws, the file
                // on disk keeps its previous content.
                documento.Save(fileName);
            }
        }
        #endregion
    }
}
