/*
 * Shows a download progress window on its own background STA thread, with a bar whose Maximum is
 * the number of steps given to Visualizza. Each SetNomeFile call, from any thread, writes the
 * current file name into the form and advances the bar by one; both updates are marshalled onto
 * the form's thread through Invoke. Chiudi polls until the worker thread has built the form and
 * its window, then closes it and aborts the thread. Calls made before the form exists or after
 * Chiudi find fs null and do nothing.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using System.Resources;
using System.Globalization;
using System.Threading;


namespace Start
{
    public class FormScaricamento : FormBase
    {
        #region variabili private

        private ProgressBar mPBAggiornamento;
        private Label label2;
        private Label mLabel;
        private Label mLNomeFileInAggiornamento;
        private static FormScaricamento fs = null;
        /// <summary>
        /// Private delegate type used to marshal the anonymous methods below through Invoke.
        /// </summary>
        private delegate void MethodInvoker();
        private static Thread mThread;

        #endregion variabili private

        #region proprietà publiche

        public String NomeFile
        {
            get { return mLNomeFileInAggiornamento.Text; }
            set { mLNomeFileInAggiornamento.Text = value; }
        }

        #endregion proprietà publiche

        #region metodi private

        public void AggiornaAvanzamento()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { AggiornaAvanzamento(); }));
                return;
            }

            // Minimum and Value start at 0, so each call is one step; with Maximum 3 a fourth call
            // would set 4, the ProgressBar throws ArgumentOutOfRangeException, and Invoke passes
            // it back to the calling thread.
            mPBAggiornamento.Value += 1;
        }

        /// <summary>
        /// Passes the step count into the new thread, since ThreadStart takes no arguments.
        /// </summary>
        private class ThreadWithState
        {
            
            private int numStepAvanz;

            public ThreadWithState(int numStepAvanzamento)
            {
                numStepAvanz = numStepAvanzamento;
            }

            public void ThreadProc()
            {
                Mostra(numStepAvanz);
            }

        }

        /// <summary>
        /// Crea la form e ne avvia il ciclo dei messaggi
        /// </summary>
        /// <param name="numStepAvanzamento">numero di passi della barra di avanzamento</param>
        private static void Mostra(int numStepAvanzamento)
        {
            fs = new FormScaricamento(numStepAvanzamento);
            Application.Run(fs);
        }

        #endregion metodi private

        #region metodi publici

        /// <summary>
        /// Mostra la form in un thread dedicato
        /// </summary>
        /// <param name="numStepAvanzamento">numero di passi della barra di avanzamento</param>
        /// <param name="lingua">codice della lingua in cui caricare gli oggetti</param>
        public static void Visualizza(int numStepAvanzamento, string lingua)
        {
            // Only one thread at a time: a second call is ignored, including its step count and
            // language.
            if (mThread != null)
                return;

            ThreadWithState tws = new ThreadWithState(numStepAvanzamento);
            mThread = new Thread(new ThreadStart(tws.ThreadProc));
            mThread.IsBackground = true;
            // Windows Forms windows need a single-threaded apartment; IsBackground keeps this
            // thread from holding the process open.
            mThread.SetApartmentState(ApartmentState.STA);
            if (!string.IsNullOrEmpty(lingua))
                mThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(lingua);
            mThread.Start();
        }

        /// <summary>
        /// Effettua l'update della label che contiene il nome
        /// del file da scaricare in questo momento
        /// </summary>
        /// <param name="nomeFile"></param>
        public void SetNomeFileForm(string nomeFile)
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { SetNomeFileForm(nomeFile); }));
                return;
            }

            NomeFile = nomeFile;
        }

        /// <summary>
        /// Effettua l'update della label che contiene il nome
        /// del file da scaricare in questo momento
        /// </summary>
        /// <param name="nomeFile"></param>
        public static void SetNomeFile(string nomeFile)
        {
            // fs is null until the worker thread has built the form, so early calls are dropped
            // without advancing the bar.
            if (fs != null)
            {
                fs.SetNomeFileForm(nomeFile);
                fs.AggiornaAvanzamento();
            }
        }

        /// <summary>
        /// Chiude la form
        /// </summary>
        public void ChiudiForm()
        {
            if (this.InvokeRequired)
            {
                this.Invoke(new MethodInvoker(delegate { ChiudiForm(); }));
                return;
            }

            Close();
        }

        /// <summary>
        /// Chiude la form aperta
        /// </summary>
        public static void Chiudi()
        {
            // Waits until the worker thread has created the form and its window, so it can be closed.
            Thread t = mThread;
            // Also leaves the loop if no thread was started or it has died, so a form that never
            // appears does not hang the caller.
            while (t != null && t.IsAlive && (fs == null || !fs.IsHandleCreated))
                Thread.Sleep(1);

            if (fs != null)
            {
                fs.ChiudiForm();
                fs = null;
                // Abort follows Close, which has already run on the form's thread through Invoke.
                mThread.Abort();
                mThread = null;
            }
        }

        #endregion metodi publici

        public FormScaricamento(int numStepAvanzamento)
        {
            InitializeComponent();
            mLabel.Text = Properties.Resources.AggiornamentoLabel;
            label2.Text = Properties.Resources.AggiornamentoClientInCorso;
            this.Text = Properties.Resources.TitFormAggiornamento;

            Inizializza();
            string nome = Start.GetName();
            if (nome != string.Empty)
                this.Text = string.Format(Properties.Resources.AggiornamentoSF, nome);

            // Set after InitializeComponent: with 4 files, Maximum is 4 and each SetNomeFile call
            // moves the bar a quarter of the way.
            mPBAggiornamento.Maximum = numStepAvanzamento;
        }

        private void InitializeComponent()
        {
            this.mLabel = new System.Windows.Forms.Label();
            this.mLNomeFileInAggiornamento = new System.Windows.Forms.Label();
            this.mPBAggiornamento = new System.Windows.Forms.ProgressBar();
            this.label2 = new System.Windows.Forms.Label();
            this.panelControlli.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlli
            // 
            this.panelControlli.Controls.Add(this.label2);
            this.panelControlli.Controls.Add(this.mLNomeFileInAggiornamento);
            this.panelControlli.Controls.Add(this.mPBAggiornamento);
            this.panelControlli.Controls.Add(this.mLabel);
            // 
            // mLabel
            // 
            this.mLabel.Location = new System.Drawing.Point(8, 20);
            this.mLabel.Name = "mLabel";
            this.mLabel.Size = new System.Drawing.Size(88, 24);
            this.mLabel.TabIndex = 1;
            this.mLabel.Text = "Aggiornamento:";
            this.mLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mLabel.Visible = false;
            // 
            // mLNomeFileInAggiornamento
            // 
            this.mLNomeFileInAggiornamento.Location = new System.Drawing.Point(96, 20);
            this.mLNomeFileInAggiornamento.Name = "mLNomeFileInAggiornamento";
            this.mLNomeFileInAggiornamento.Size = new System.Drawing.Size(312, 24);
            this.mLNomeFileInAggiornamento.TabIndex = 1;
            this.mLNomeFileInAggiornamento.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.mLNomeFileInAggiornamento.Visible = false;
            // 
            // mPBAggiornamento
            // 
            this.mPBAggiornamento.Location = new System.Drawing.Point(8, 48);
            this.mPBAggiornamento.Name = "mPBAggiornamento";
            this.mPBAggiornamento.Size = new System.Drawing.Size(400, 23);
            this.mPBAggiornamento.TabIndex = 4;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(8, 26);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(172, 13);
            this.label2.TabIndex = 5;
            this.label2.Text = "Aggiornamento del client in corso...";
            // 
            // FormScaricamento
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(421, 392);
            this.ControlBox = false;
            this.Name = "FormScaricamento";
            this.Text = "Aggiornamento client";
            this.panelControlli.ResumeLayout(false);
            this.panelControlli.PerformLayout();
            this.ResumeLayout(false);

        }
    }
}
