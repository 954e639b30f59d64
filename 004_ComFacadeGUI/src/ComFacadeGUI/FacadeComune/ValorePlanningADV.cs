/*
 * Carries either one planning-view event or the full planning state. Each constructor sets
 * TipoValore and fills only the fields that kind of event uses. AggiornaValore merges such a
 * partial value into the current state in one of three ways: it copies just those fields, replaces
 * the state outright for a Completo value, or edits or deletes rows in the shared appointment
 * table. Static helpers compute Monday-to-Sunday week bounds and calendar-month bounds. Other
 * helpers find custom columns in the ColonnaPlanningADV tree, either by Testo or by a
 * separator-joined path.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ComFacadeGUI.FacadeComune.StruttureComuni;
using frwsys;
using System.Windows.Forms;

namespace ComFacadeGUI.FacadeComune
{
    [Serializable()]
    public class ValorePlanningADV
    {
        #region Dichiarazioni

        #region Costanti

        /// <summary>
        /// Nome delle colonne sul datatable degli appuntamenti.
        /// </summary>
        public const string NomeColonnaTitolo = "Titolo";
        /// <summary>
        /// These names also serve as keys of AppuntamentoModificato.Valori. AggiornaValore copies
        /// into the matching row only the keys present there. It handles Titolo, Testo, Inizio,
        /// Fine, ColonnaCustom, Master and Stato, but not Tooltip or IsGiornaliero.
        /// </summary>
        public const string NomeColonnaTesto = "Testo";
        public const string NomeColonnaInizio = "Inizio";
        public const string NomeColonnaFine = "Fine";
        public const string NomeColonnaMaster = "Master";
        public const string NomeColonnaCustom = "ColonnaCustom";
        public const string NomeColonnaStato = "Stato";
        public const string NomeColonnaTooltip = "Tooltip";
        public const string NomeColonnaIsGiornaliero = "IsGiornaliero";
        #endregion

        #region Proprietà

        private Dictionary<DayOfWeek, List<TurnoPlanningADV>> mTurniLavorativi;
        /// <summary>
        /// Only constructors set this field. AggiornaValore reads it from the incoming value to
        /// choose which fields to copy. There is no setter, so the kind of an existing value never
        /// changes, even after a merge.
        /// </summary>
        private TipoValorePlanningADV mTipoValore;
        private int mGranularita;
        private TipoVisualizzazionePlanningADV mTipoVisualizzazione;
        private List<ColonnaPlanningADV> mColonneCustom;
        private ColonnaPlanningADVSelezionata mColonnaCustomSelezionata;
        private bool mIsPannelloMeseVisibile;
        private List<int> mSelezioneAppuntamenti;
        private DsAppuntamentiADV.DtAppuntamentiADVDataTable mAppuntamenti;
        private ValoreRiga mAppuntamentoModificato;
        private DateTime mDataInizio;
        private DateTime mDataFine;

        #region Proprietà pubbliche

        /// <summary>
        /// Both fields start at the moment of construction. Among the constructors, only the two
        /// selection ones overwrite them.
        /// </summary>
        private DateTime mSelezioneCalendarioDa = DateTime.Now;
        private DateTime mSelezioneCalendarioA = DateTime.Now;
        private int mSogliaOverbooking;
         /// <summary>
         /// Defaults to true. Among the constructors, only two change it: the interval one, for
         /// spans shorter than seven days, and the visualization one.
         /// </summary>
         private bool mIsSoloOrarioLavorativo = true;
        private bool mRichiediStampa;
        private TipoVisualizzazioneAppuntamentiGiornalieri mVisualizzazioneAppuntamentiGiornalieri = TipoVisualizzazioneAppuntamentiGiornalieri.Piccolo;

        /// <summary>
        /// Richiede la stampa al back-office.
        /// </summary>
        public bool RichiediStampa
        {
            get { return mRichiediStampa; }
            set { mRichiediStampa = value; }
        }

        /// <summary>
        /// Soglia di overbooking.
        /// </summary>
        public int SogliaOverbooking
        {
            get { return mSogliaOverbooking; }
            set { mSogliaOverbooking = value; }
        }
      

        /// <summary>
        /// Granularità del planning.
        /// </summary>
        public int Granularita
        {
            get { return mGranularita; }
            set { mGranularita = value; }
        }


        /// <summary>
        /// Visualizzazione del planning.
        /// </summary>
        public TipoVisualizzazionePlanningADV TipoVisualizzazione
        {
            get { return mTipoVisualizzazione; }
            set { mTipoVisualizzazione = value; }
        }

        /// <summary>
        /// Colonne aggiuntive del planning.
        /// </summary>
        public List<ColonnaPlanningADV> ColonneCustom
        {
            get { return mColonneCustom; }
            set { mColonneCustom = value; }
        }

        /// <summary>
        /// Pannello mese visibile.
        /// </summary>
        public bool IsPannelloMeseVisibile
        {
            get { return mIsPannelloMeseVisibile; }
            set { mIsPannelloMeseVisibile = value; }
        }

        /// <summary>
        /// Tipo di valore scambiato.
        /// </summary>
        public TipoValorePlanningADV TipoValore
        {
            get { return mTipoValore; }
        }

        /// <summary>
        /// Intervallo selezionato sul calendario.
        /// </summary>
        public DateTime SelezioneCalendarioDa
        {
            get { return mSelezioneCalendarioDa; }
            set { mSelezioneCalendarioDa = value; }
        }

        /// <summary>
        /// Intervallo selezionato sul calendario.
        /// </summary>
        public DateTime SelezioneCalendarioA
        {
            get { return mSelezioneCalendarioA; }
            set { mSelezioneCalendarioA = value; }
        }

        /// <summary>
        /// Lista caselle selezionati sul planning.
        /// </summary>
        public List<int> SelezioneAppuntamenti
        {
            get { return mSelezioneAppuntamenti; }
            set { mSelezioneAppuntamenti = value; }
        }


        /// <summary>
        /// Lista colonna selezionata in detail.
        /// </summary>
        public ColonnaPlanningADVSelezionata ColonnaCustomSelezionata
        {
            get { return mColonnaCustomSelezionata; }
            set { mColonnaCustomSelezionata = value; }
        }


        /// <summary>
        /// Appuntamenti.
        /// </summary>
        public ComFacadeGUI.FacadeComune.StruttureComuni.DsAppuntamentiADV.DtAppuntamentiADVDataTable Appuntamenti
        {
            get { return mAppuntamenti; }
            // The setter is internal, so outside this assembly the table reference is set only
            // through constructors or by AggiornaValore with a ModificaAppuntamenti value. Its
            // rows can still be changed through the reference.
            internal set { mAppuntamenti = value; }
        }

        /// <summary>
        /// Appuntamento modificato (sia in creazione che in modifica). Presenta solo i campi effettivamente valorizzati.
        /// </summary>
        public ValoreRiga AppuntamentoModificato
        {
            get { return mAppuntamentoModificato; }
            internal set { mAppuntamentoModificato = value; }
        }

        /// <summary>
        /// Data inizio del planning.
        /// </summary>
        public DateTime DataInizio
        {
            get { return mDataInizio; }
            set { mDataInizio = value; }
        }

        /// <summary>
        /// Data fine del planning.
        /// </summary>
        public DateTime DataFine
        {
            get { return mDataFine; }
            set { mDataFine = value; }
        }

        /// <summary>
        /// Se mostrare solo l'orario lavorativo.
        /// </summary>
        public bool IsSoloOrarioLavorativo
        {
            get { return mIsSoloOrarioLavorativo; }
            set { mIsSoloOrarioLavorativo = value; }
        }

        /// <summary>
        /// Visualizzazione degli appuntamenti giornalieri.
        /// </summary>
        public TipoVisualizzazioneAppuntamentiGiornalieri VisualizzazioneAppuntamentiGiornalieri
        {
            get { return mVisualizzazioneAppuntamentiGiornalieri; }
            set { mVisualizzazioneAppuntamentiGiornalieri = value; }
        }

        /// <summary>
        /// Granularità corrente per ogni visualizzazione.
        /// </summary>
        public int? GranularitaCorrente
        {
            get { return mGranularitaCorrente; }
            // The setter is private, so only constructors and AggiornaValore assign it.
            // AggiornaValore copies a null value as is, which replaces the previous value.
            private set { mGranularitaCorrente = value; }
        }

        /// <summary>
        /// Larghezza colonna corrente per la visualizzazione custom.
        /// </summary>
        public int? LarghezzaColonneCorrente
        {
            get { return mLarghezzaColonneCorrente; }
            private set { mLarghezzaColonneCorrente = value; }
        }

        /// <summary>
        /// Turni lavorativi personalizzati a disposizione.
        /// </summary>
        public Dictionary<DayOfWeek, List<TurnoPlanningADV>> TurniLavorativi
        {
            get { return mTurniLavorativi; }
            set { mTurniLavorativi = value; }
        }

        /// <summary>
        /// Granularità corrente per ogni visualizzazione.
        /// </summary>
        private int? mGranularitaCorrente;

        /// <summary>
        /// Larghezza colonna corrente per la visualizzazione custom.
        /// </summary>
        private int? mLarghezzaColonneCorrente;


        #endregion

        #endregion

        #endregion

        #region Costruttori

        /// <summary>
        /// Costruttore per chiamata da evento di modifica dell'intervallo di visualizzazione.
        /// </summary>
        public ValorePlanningADV(DateTime dataInizio, DateTime dataFine)
        {
            // Interval-change event. Only DataInizio and DataFine are filled, and AggiornaValore
            // copies just those two.
            mTipoValore = TipoValorePlanningADV.ModificaIntervallo;
            mDataInizio = dataInizio;
            mDataFine = dataFine;
        }

        /// <summary>
        /// Costruttore per chiamata da evento di click sulla casella, sulla colonna (date singole e multiple) e sull'header del calendario.
        /// </summary>
        public ValorePlanningADV(DateTime dataInizio, DateTime dataFine, List<int> xoidAppuntamenti, bool isPannelloMeseVisibile, int granularita)
        {
            // Selection event without a custom column. ColonnaCustomSelezionata stays at its
            // default, whose Cammino is null. AggiornaValore copies it anyway, so merging this
            // value replaces any earlier column selection.
            mTipoValore = TipoValorePlanningADV.ModificaSelezione;
            mSelezioneCalendarioDa = dataInizio;
            mSelezioneCalendarioA = dataFine;
            mSelezioneAppuntamenti = xoidAppuntamenti;
            mIsPannelloMeseVisibile = isPannelloMeseVisibile;
            mGranularita = granularita;
        }

        /// <summary>
        /// Crea un valore di modifica della selezione (download / nuovo / click).
        /// </summary>
        public ValorePlanningADV(DateTime dataInizio, DateTime dataFine, ColonnaPlanningADVSelezionata colonnaCustomSelezionata, List<int> xoidAppuntamenti, bool isPannelloMeseVisibile, int granularita)
        {
            // Same as the previous selection constructor, but it also carries the selected custom
            // column path, which AggiornaValore copies together with the rest of the selection.
            mTipoValore = TipoValorePlanningADV.ModificaSelezione;
            mSelezioneCalendarioDa = dataInizio;
            mSelezioneCalendarioA = dataFine;
            mSelezioneAppuntamenti = xoidAppuntamenti;
            mIsPannelloMeseVisibile = isPannelloMeseVisibile;
            mGranularita = granularita;
            mColonnaCustomSelezionata = colonnaCustomSelezionata;
        }

        /// <summary>
        /// Costruttore per chiamata da evento di click su una colonna custom.
        /// </summary>
        public ValorePlanningADV(ColonnaPlanningADVSelezionata colonnaCustomSelezionata)
        {
            // Only the selected column path is carried, and for this kind AggiornaValore copies
            // nothing else.
            mTipoValore = TipoValorePlanningADV.ClickColonnaCustom;
            mColonnaCustomSelezionata = colonnaCustomSelezionata;
        }

        /// <summary>
        /// Costruttore per chiamata dagli eventi di creazione e modifica appuntamento (appuntamento può essere null se viene chiusa la finestra di edit).
        /// </summary>
        public ValorePlanningADV(ValoreRiga appuntamento, TipoValorePlanningADV tipoValore)
        {
            mTipoValore = tipoValore;
            // Only the four appointment kinds are accepted; any other kind throws. AggiornaValore
            // reads AppuntamentoModificato for three of them: ModificaAppuntamento,
            // NuovoAppuntamento and CancellaAppuntamento. ApriAppuntamento falls to the default
            // branch and changes nothing.
            if (tipoValore == TipoValorePlanningADV.NuovoAppuntamento || tipoValore == TipoValorePlanningADV.ModificaAppuntamento || tipoValore == TipoValorePlanningADV.ApriAppuntamento || tipoValore == TipoValorePlanningADV.CancellaAppuntamento)
            {
                mAppuntamentoModificato = appuntamento;
            }
            else
            {
                throw new ErroreInternoApplicazione("Tipo valore non valido. Utilizzare un altro costruttore.");
            }
        }

        /// <summary>
        /// Costruttore per chiamata da evento di cancellazione appuntamento.
        /// </summary>
        public ValorePlanningADV(List<int> xoidAppuntamenti, TipoValorePlanningADV tipoValore)
        {
            mTipoValore = tipoValore;
            // Deletion by a list of ids. AggiornaValore iterates this list and removes each id
            // that matches exactly one row.
            if (tipoValore == TipoValorePlanningADV.CancellaAppuntamento)
            {
                mSelezioneAppuntamenti = xoidAppuntamenti;
            }
            else
            {
                throw new ErroreInternoApplicazione("Tipo valore non valido. Utilizzare un altro costruttore.");
            }
        }

        /// <summary>
        /// Costruttore per chiamata da evento di modifica della visualizzazione.
        /// </summary>
        public ValorePlanningADV(TipoVisualizzazionePlanningADV tipoVisualizzazione, bool isSoloOrarioLavorativo, TipoVisualizzazioneAppuntamentiGiornalieri visualizzazioneAppuntamentiGiornalieri, int? granularitaCorrente, int? larghezzaColonneCorrente)
        {
            // AggiornaValore copies all five visualization settings together, including a null
            // granularity or column width.
            mTipoValore = TipoValorePlanningADV.ModificaTipoVisualizzazione;
            mTipoVisualizzazione = tipoVisualizzazione;
            mIsSoloOrarioLavorativo = isSoloOrarioLavorativo;
            mVisualizzazioneAppuntamentiGiornalieri = visualizzazioneAppuntamentiGiornalieri;
            mGranularitaCorrente = granularitaCorrente;
            mLarghezzaColonneCorrente = larghezzaColonneCorrente;
        }

        public ValorePlanningADV(DsAppuntamentiADV.DtAppuntamentiADVDataTable dtAppuntamenti)
        {
            // On merge, this replaces the whole appointment table reference rather than the
            // individual rows.
            mTipoValore = TipoValorePlanningADV.ModificaAppuntamenti;
            mAppuntamenti = dtAppuntamenti;
        }

        /// <summary>
        /// Costruttore completo con intervalli.
        /// </summary>
        public ValorePlanningADV(DateTime dataInizio, DateTime dataFine, DsAppuntamentiADV.DtAppuntamentiADVDataTable appuntamenti)
        {
            mSogliaOverbooking = 0;
            mTipoValore = TipoValorePlanningADV.Completo;
            mDataInizio = dataInizio;
            mDataFine = dataFine;
            mAppuntamenti = appuntamenti;
            // TimeSpan.Days counts whole days only, so a partial day is dropped. A Monday 00:00 to
            // Sunday 23:59:59 range from GetIntervalloSettimana lasts 6 days 23:59:59. That gives
            // Days = 6 and takes the shorter-than-a-week branch. Reaching exactly 7 needs the end
            // at the next Monday 00:00. If dataFine is at least a whole day before dataInizio,
            // Days is negative and that branch is taken too.
            TimeSpan intervallo = dataFine - dataInizio;
            if (intervallo.Days == 0)
                mTipoVisualizzazione = TipoVisualizzazionePlanningADV.Giorno;
            else if (intervallo.Days == 7)
                mTipoVisualizzazione = TipoVisualizzazionePlanningADV.Settimana;
            else if (intervallo.Days < 7)
            {
                mTipoVisualizzazione = TipoVisualizzazionePlanningADV.Settimana;
                // Spans shorter than a week also switch off the working-hours-only default of
                // true.
                mIsSoloOrarioLavorativo = false;
            }
            else
                mTipoVisualizzazione = TipoVisualizzazionePlanningADV.Intervallo;
            mSelezioneAppuntamenti = null;
            // Full-state constructors set these defaults: no selected appointments, a fresh set of
            // shifts for all seven days, the month panel hidden and a granularity of 30.
            CreaTurniPredefiniti();
            mIsPannelloMeseVisibile = false;
            mGranularita = 30;
        }

        /// <summary>
        /// Costruttore completo con visualizzazione della giornata.
        /// </summary>
        public ValorePlanningADV(DateTime dataPlanning, DsAppuntamentiADV.DtAppuntamentiADVDataTable appuntamenti, List<ColonnaPlanningADV> colonneCustom)
        {
            mSogliaOverbooking = 0;
            mTipoValore = TipoValorePlanningADV.Completo;
            mDataInizio = dataPlanning;
            // The end is 23:59:59 on the same calendar day. The start keeps whatever time of day
            // dataPlanning carries.
            mDataFine = new DateTime(dataPlanning.Year, dataPlanning.Month, dataPlanning.Day, 23, 59, 59);
            mAppuntamenti = appuntamenti;
            mColonneCustom = colonneCustom;
            mIsPannelloMeseVisibile = false;
            mTipoVisualizzazione = TipoVisualizzazionePlanningADV.GiornoCustom;
            mSelezioneAppuntamenti = null;
            CreaTurniPredefiniti();
            mGranularita = 30;
        }

        /// <summary>
        /// Costruttore completo con intervallo.
        /// </summary>
        public ValorePlanningADV(DateTime dataInizio, DateTime dataFine, DsAppuntamentiADV.DtAppuntamentiADVDataTable appuntamenti, List<ColonnaPlanningADV> colonneCustom)
        {
            mSogliaOverbooking = 0;
            mTipoValore = TipoValorePlanningADV.Completo;
            mDataInizio = dataInizio;
            mDataFine = dataFine;
            mAppuntamenti = appuntamenti;
            mColonneCustom = colonneCustom;
            mIsPannelloMeseVisibile = false;
            // This constructor chooses GiornoCustom whatever the length of the range. The
            // constructor without custom columns derives the view from the span instead.
            mTipoVisualizzazione = TipoVisualizzazionePlanningADV.GiornoCustom;
            mSelezioneAppuntamenti = null;
            CreaTurniPredefiniti();
            mGranularita = 30;
        }

        #endregion

        #region Implementazione pubbliche

        /// <summary>
        /// Crea turni predefiniti.
        /// </summary>
        private void CreaTurniPredefiniti()
        {
            // One shift from 08:00 to 18:00 on today's date is shared by every day. Each day gets
            // its own list, so adding a shift to one day leaves the other days alone. Changing the
            // times of t1 itself would change every day.
            TurnoPlanningADV t1 = new TurnoPlanningADV(new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 8, 0, 0),
                                                   new DateTime(DateTime.Today.Year, DateTime.Today.Month, DateTime.Today.Day, 18, 0, 0));
            // The dictionary is recreated here, so calling this method discards any shifts that
            // were there before.
            mTurniLavorativi = new Dictionary<DayOfWeek, List<TurnoPlanningADV>>();
            // Lunedi
            List<TurnoPlanningADV> lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Monday, lstTurni);
            // Venerdi
            lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Friday, lstTurni);
            // Sabato
            lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Saturday, lstTurni);
            // Domenica
            lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Sunday, lstTurni);
            // Giovedi
            lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Thursday, lstTurni);
            // Martedi
            lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Tuesday, lstTurni);
            // Mercoledi
            lstTurni = new List<TurnoPlanningADV>();
            lstTurni.Add(t1);
            mTurniLavorativi.Add(DayOfWeek.Wednesday, lstTurni);
        }

        /// <summary>
        /// Aggiorna i valori di due planning in base al tipo di evento.
        /// </summary>
        public static ValorePlanningADV AggiornaValore(ValorePlanningADV vecchio, ValorePlanningADV nuovo)
        {
            // Dispatches on the kind of the incoming value. The kind of the old value is neither
            // read nor changed.
            switch (nuovo.mTipoValore)
            {
                case TipoValorePlanningADV.Completo:
                    // Completo returns the new object itself, so the caller must use the return
                    // value. This is the only case where the object passed as vecchio is left
                    // untouched.
                    vecchio = nuovo;
                    break;

                case TipoValorePlanningADV.ModificaSelezione:
                    vecchio.SelezioneCalendarioA = nuovo.SelezioneCalendarioA;
                    vecchio.SelezioneCalendarioDa = nuovo.SelezioneCalendarioDa;
                    vecchio.ColonnaCustomSelezionata = nuovo.ColonnaCustomSelezionata;
                    vecchio.SelezioneAppuntamenti = nuovo.SelezioneAppuntamenti;
                    vecchio.IsPannelloMeseVisibile = nuovo.IsPannelloMeseVisibile;
                    vecchio.Granularita = nuovo.Granularita;
                    break;

                case TipoValorePlanningADV.ClickColonnaCustom:
                    vecchio.ColonnaCustomSelezionata = nuovo.ColonnaCustomSelezionata;
                    break;

                case TipoValorePlanningADV.ModificaTipoVisualizzazione:
                    vecchio.TipoVisualizzazione = nuovo.TipoVisualizzazione;
                    vecchio.IsSoloOrarioLavorativo = nuovo.IsSoloOrarioLavorativo;
                    vecchio.VisualizzazioneAppuntamentiGiornalieri = nuovo.VisualizzazioneAppuntamentiGiornalieri;
                    vecchio.GranularitaCorrente = nuovo.GranularitaCorrente;
                    vecchio.LarghezzaColonneCorrente = nuovo.LarghezzaColonneCorrente;
                    break;

                case TipoValorePlanningADV.ModificaAppuntamenti:
                    vecchio.Appuntamenti = nuovo.Appuntamenti;
                    break;

                case TipoValorePlanningADV.ModificaAppuntamento:
                    // The id is quoted as a string in the filter expression, and only the first
                    // matching row is updated. A key absent from Valori leaves that column as it
                    // was. For example, Valori holding only Inizio and Fine moves the appointment
                    // without touching its title or text.
                    DataRow[] dr = vecchio.Appuntamenti.Select("XOID = '" + nuovo.AppuntamentoModificato.XOIDRiga + "'");
                    if (dr.Length > 0)
                    {
                        DsAppuntamentiADV.DtAppuntamentiADVRow row = (DsAppuntamentiADV.DtAppuntamentiADVRow)dr[0];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaTitolo)) row.Titolo = (string)nuovo.AppuntamentoModificato.Valori[NomeColonnaTitolo];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaTesto)) row.Testo = (string)nuovo.AppuntamentoModificato.Valori[NomeColonnaTesto];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaInizio)) row.Inizio = (DateTime)nuovo.AppuntamentoModificato.Valori[NomeColonnaInizio];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaFine)) row.Fine = (DateTime)nuovo.AppuntamentoModificato.Valori[NomeColonnaFine];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaCustom)) row.ColonnaCustom = (string)nuovo.AppuntamentoModificato.Valori[NomeColonnaCustom];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaMaster)) row.Master = (int)nuovo.AppuntamentoModificato.Valori[NomeColonnaMaster];
                        if (nuovo.AppuntamentoModificato.Valori.Contains(NomeColonnaStato)) row.Stato = (int)nuovo.AppuntamentoModificato.Valori[NomeColonnaStato];
                    }
                    else
                    {
                        // An id with no matching row throws here. Deletion, by contrast, skips
                        // unmatched ids.
                        throw new ErroreInternoApplicazione("Modifica di un appuntamento non presente nel datatablew degli appuntamenti.");
                    }
                    break;

                case TipoValorePlanningADV.NuovoAppuntamento:
                    vecchio.AppuntamentoModificato = nuovo.AppuntamentoModificato;
                    break;

                case TipoValorePlanningADV.CancellaAppuntamento:
                    // Ids with no match, or with more than one match, are skipped silently. A value
                    // built for a single appointment deletes that one.
                    foreach (int o in nuovo.mSelezioneAppuntamenti ?? new List<int> { nuovo.mAppuntamentoModificato.XOIDRiga })
                    {
                        // Here the id goes into the filter without quotes, unlike the lookup in
                        // the modification case.
                        DataRow[] drCancella = vecchio.Appuntamenti.Select("XOID = " + o);
                        if (drCancella.Length == 1)
                        {
                            vecchio.Appuntamenti.RemoveDtAppuntamentiADVRow((DsAppuntamentiADV.DtAppuntamentiADVRow)drCancella[0]);
                        }
                    }
                    break;

                case TipoValorePlanningADV.ModificaIntervallo:
                    vecchio.DataInizio = nuovo.DataInizio;
                    vecchio.DataFine = nuovo.DataFine;
                    break;

                case TipoValorePlanningADV.Nullo:
                    break;

                default:
                    break;
            }

            return vecchio;
        }

        /// <summary>
        /// Restituisce l'inizio e la fine della settimana corrente.
        /// </summary>
        public static void GetIntervalloSettimana(DateTime dataInput, out DateTime inizioSettimana, out DateTime fineSettimana)
        {
            // Weeks run from Monday to Sunday. DayOfWeek numbers Sunday as 0, so Sunday is handled
            // apart: the start goes back 6 days to Monday 00:00, and the end is the same day at
            // 23:59:59.
            if (dataInput.DayOfWeek == DayOfWeek.Sunday)
            {
                inizioSettimana = new DateTime(dataInput.Year, dataInput.Month, dataInput.Day, 0, 0, 0).Subtract(new TimeSpan(6, 0, 0, 0));
                fineSettimana = new DateTime(dataInput.Year, dataInput.Month, dataInput.Day, 23, 59, 59);
            }
            else
            {
                // Other days go back DayOfWeek - 1 days to Monday 00:00 and forward 7 - DayOfWeek
                // days to Sunday 23:59:59. For a Wednesday (3), that is 2 days back and 4 days
                // forward.
                inizioSettimana = new DateTime(dataInput.Year, dataInput.Month, dataInput.Day, 0, 0, 0).Subtract(new TimeSpan(((int)dataInput.DayOfWeek) - 1, 0, 0, 0));
                fineSettimana = new DateTime(dataInput.Year, dataInput.Month, dataInput.Day, 23, 59, 59).AddDays(7 - (int)dataInput.DayOfWeek);
            }
        }

        /// <summary>
        /// Restituisce l'inizio e la fine del mese corrente.
        /// </summary>
        public static void GetIntervalloMese(DateTime dataInput, out DateTime inizio, out DateTime fine)
        {
            // The end is the last calendar day of the month at 23:59:59, for example the 30th in a
            // 30-day month.
            inizio = new DateTime(dataInput.Year, dataInput.Month, 1, 0, 0, 0);
            fine = new DateTime(dataInput.Year, dataInput.Month, DateTime.DaysInMonth(dataInput.Year, dataInput.Month), 23, 59, 59);
        }

        /// <summary>
        /// Restituisce la colonna custom all'interno dell'albero.
        /// </summary>
        public static ColonnaPlanningADV GetColonnaCustomFromPath(List<ColonnaPlanningADV> albero, string pathColonna)
        {
            ColonnaPlanningADV colonna = null;
            // An empty path means no column, so null is returned at once.
            if (pathColonna == string.Empty)
                return colonna;
            List<ColonnaPlanningADV> lst = albero;
            // The path and separator are passed to Utility.DividiPath. The first element is looked
            // for in albero, and each later element only among the direct children of the previous
            // match, because livelloStop 1 stops any recursion. If any element is not found, the
            // method returns null, even when later elements would exist.
            System.Collections.IList lstPath = Utility.DividiPath(pathColonna, "(t%64&jh");
            foreach (string s in lstPath)
            {
                colonna = GetColonnaCustom(lst, s, 1);
                if (colonna == null)
                {
                    return colonna;
                }
                lst = colonna.SottoAlbero;
            }

            return colonna;
        }

        /// <summary>
        /// Restituisce la colonna custom all'interno dell'albero.
        /// </summary>
        public static ColonnaPlanningADV GetColonnaCustom(List<ColonnaPlanningADV> albero, string nomeColonna, int livelloStop)
        {
            string cammino = string.Empty;
            // This overload builds the accumulated path but discards it, returning only the
            // column.
            return GetColonnaCustom(albero, nomeColonna, livelloStop, 1, ref cammino);
        }

        /// <summary>
        /// Restituisce la colonna custom all'interno dell'albero.
        /// </summary>
        private static ColonnaPlanningADV GetColonnaCustom(List<ColonnaPlanningADV> albero, string nomeColonna, int livelloStop, int livelloAttuale, ref string cammino)
        {
            string camminoAlbero;
            ColonnaPlanningADV colonna;
            // Depth-first search in list order that matches on Testo, not NomeInterno. A column
            // whose Testo matches is returned before its children are examined, and the first
            // match found wins.
            foreach (ColonnaPlanningADV col in albero)
            {
                // camminoAlbero restarts from the caller's path for every sibling. A failed
                // descent into one subtree therefore leaves nothing in the path tried for the next
                // sibling.
                camminoAlbero = cammino;
                if (col.Testo == nomeColonna)
                {
                    if (camminoAlbero != string.Empty)
                        cammino = camminoAlbero + "(t%64&jh" + col.Testo;
                    else
                        cammino = col.Testo;
                    return col;
                }
                else if (col.SottoAlbero.Count > 0 && livelloAttuale < livelloStop)
                {
                    if (camminoAlbero != string.Empty)
                        camminoAlbero = camminoAlbero + "(t%64&jh" + col.Testo;
                    else
                        camminoAlbero = col.Testo;
                    colonna = GetColonnaCustom(col.SottoAlbero, nomeColonna, livelloStop, livelloAttuale + 1, ref camminoAlbero);
                    if (colonna != null)
                    {
                        // On success, cammino becomes the full separator-joined path, root first.
                        // For example, searching for B under A with livelloStop 2 gives A, then
                        // the separator, then B. On failure, cammino keeps its incoming value.
                        cammino = camminoAlbero;
                        return colonna;
                    }
                }
            }
            // Reached only when no column within the allowed depth has the requested Testo.
            return null;
        }

        #endregion
    }
}
