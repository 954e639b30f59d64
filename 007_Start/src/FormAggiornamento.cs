/*
 * Shows a small version-check window with a marquee progress bar on its own background STA thread,
 * so the calling thread stays free while the check runs. Visualizza starts that thread, where
 * Mostra builds the single static form and runs its message loop. Chiudi can be called from any
 * thread: it waits on mPronta until the form has loaded or its thread has ended, then marshals
 * Close onto the form's thread and aborts the thread. Pressing Annulla runs the caller's delegate
 * on the form's thread.
 */
using System;
using System.Windows.Forms;
using System.Threading;
using System.Globalization;

namespace Start
{
    public class FormAggiornamento : FormBase
    {
        #region variabili private

        private static FormAggiornamento fa = null;

        private Button BAnnulla;
        private DelegateChiudi chiudi;
        private Label mLControlloVersione;
        private static Thread mThread;
        /// <summary>
        /// Starts unsignalled; it is set once the form has loaded or Mostra has exited, and reset
        /// before each new thread starts.
        /// </summary>
        private static ManualResetEvent mPronta = new ManualResetEvent(false);
        private delegate void DelegateGenerico();
        private ProgressBar progressBar1;

        #endregion variabili private

        #region proprietà publiche

        public String Testo
        {
            get { return mLControlloVersione.Text; }
            set { mLControlloVersione.Text = value; }
        }

        #endregion proprietà publiche

        #region metodi privati

        /// <summary>
        /// Carries the caller's delegate into the new thread, since ThreadStart takes no arguments.
        /// </summary>
        private class ThreadWithState
        {

            private DelegateChiudi delChiudi;

            public ThreadWithState(DelegateChiudi chiudi)
            {
                delChiudi = chiudi;
            }

            public void ThreadProc()
            {
                Mostra(delChiudi);
            }

        }

        /// <summary>
        /// Crea la form e ne avvia il ciclo dei messaggi
        /// </summary>
        /// <param name="chiudi">delegato invocato alla pressione di Annulla</param>
        private static void Mostra(DelegateChiudi chiudi)
        {
            try
            {
                fa = new FormAggiornamento(chiudi);
                // Signals readiness only after Load, when the window handle exists and Invoke from
                // Chiudi can reach the form.
                fa.Load += delegate { mPronta.Set(); };
                Application.Run(fa);
            }
            finally
            {
                // Also signals when construction or the message loop throws, so a waiting Chiudi
                // is not left blocked.
                mPronta.Set();
            }
        }

        #endregion  metodi privati

        #region metodi publici

        /// <summary>
        /// Mostra la form in un thread dedicato
        /// </summary>
        /// <param name="chiudi">delegato invocato alla pressione di Annulla</param>
        /// <param name="lingua">codice della lingua in cui caricare gli oggetti</param>
        public static void Visualizza(DelegateChiudi chiudi, string lingua)
        {
            // A call while a form is already up returns at once, ignoring its delegate and
            // language.
            if (mThread != null && fa != null)
                return;

            ThreadWithState tws = new ThreadWithState(chiudi);
            mThread = new Thread(new ThreadStart(tws.ThreadProc));
            // Windows Forms windows need a single-threaded apartment; IsBackground keeps this
            // thread from holding the process open.
            mThread.IsBackground = true;
            mThread.SetApartmentState(ApartmentState.STA);
            if (!string.IsNullOrEmpty(lingua))
                mThread.CurrentUICulture = CultureInfo.CreateSpecificCulture(lingua);
            // Clears any earlier signal so Chiudi waits for this form rather than a previous one.
            mPronta.Reset();
            mThread.Start();
        }

        /// <summary>
        /// Chiude le form aperta
        /// </summary>
        public static void Chiudi()
        {
            try
            {
                if (mThread != null)
                {
                    // Waits until the form is loaded (or its thread has ended) before closing it.
                    mPronta.WaitOne();
                    if (fa != null)
                        fa.ChiudiForm();
                    fa = null;
                    mThread.Abort();
                    mThread = null;
                }
            }
            catch
            {
            }
        }

        private void ChiudiForm()
        {
            // From another thread, re-enters itself through Invoke on the form's thread and blocks
            // until Close has run there.
            if (this.InvokeRequired)
            {
                DelegateGenerico del = new DelegateGenerico(ChiudiForm);
                this.Invoke(del);
                return;
            }
            Close();
        }

        #endregion metodi publici

        public FormAggiornamento(DelegateChiudi delChiudi)
        {
            chiudi = delChiudi;
            
            InitializeComponent();
            mLControlloVersione.Text = Properties.Resources.ControlloVersioneInCorso;
            BAnnulla.Text = Properties.Resources.AnnullaMI;
            this.Text = Properties.Resources.TitFormAggiornamento;

            Inizializza();
            string nome = Start.GetName();
            // A non-empty name replaces the resource title with the AggiornamentoSF format filled
            // in with that name.
            if (nome != string.Empty)
                this.Text = string.Format(Properties.Resources.AggiornamentoSF, nome);
        }

        private void InitializeComponent()
        {
            this.mLControlloVersione = new System.Windows.Forms.Label();
            this.BAnnulla = new System.Windows.Forms.Button();
            this.progressBar1 = new System.Windows.Forms.ProgressBar();
            this.panelControlli.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelControlli
            // 
            this.panelControlli.Controls.Add(this.BAnnulla);
            this.panelControlli.Controls.Add(this.mLControlloVersione);
            this.panelControlli.Controls.Add(this.progressBar1);
            // 
            // mLControlloVersione
            // 
            this.mLControlloVersione.Location = new System.Drawing.Point(9, 13);
            this.mLControlloVersione.Name = "mLControlloVersione";
            this.mLControlloVersione.Size = new System.Drawing.Size(202, 19);
            this.mLControlloVersione.TabIndex = 1;
            this.mLControlloVersione.Text = "Controllo versione in corso...";
            // 
            // BAnnulla
            // 
            this.BAnnulla.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.BAnnulla.Location = new System.Drawing.Point(173, 59);
            this.BAnnulla.Name = "BAnnulla";
            this.BAnnulla.Size = new System.Drawing.Size(75, 23);
            this.BAnnulla.TabIndex = 5;
            this.BAnnulla.Text = "Annulla";
            this.BAnnulla.Click += new System.EventHandler(this.BAnnulla_Click);
            // 
            // progressBar1
            // 
            this.progressBar1.Location = new System.Drawing.Point(12, 35);
            this.progressBar1.MarqueeAnimationSpeed = 70;
            this.progressBar1.Name = "progressBar1";
            this.progressBar1.Size = new System.Drawing.Size(397, 14);
            this.progressBar1.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.progressBar1.TabIndex = 6;
            // 
            // FormAggiornamento
            // 
            this.AutoScaleBaseSize = new System.Drawing.Size(5, 13);
            this.ClientSize = new System.Drawing.Size(421, 392);
            this.ControlBox = false;
            this.Name = "FormAggiornamento";
            this.Text = "Aggiornamento client";
            this.panelControlli.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private void BAnnulla_Click(object sender, EventArgs e)
        {
            chiudi();
        }
    }
}
