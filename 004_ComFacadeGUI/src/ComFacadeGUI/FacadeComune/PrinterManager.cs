/*
 * Routes a print request to one output chosen by the printer settings it carries. A report can be
 * printed through a Windows driver, or exported to PDF and optionally mailed. Plain text lines can
 * go to a text or receipt printer, with optional ESC/POS commands between lines. A single line can
 * be shown on a serial mini display or an OPOS line display, and other fiscal types go to
 * StampaFiscale. Stampa checks the settings, then runs StampaAsync on the calling thread or queues
 * it through a delegate. The instance keeps the language for every message and the comodato flag,
 * which adds a notice line to text output or a rotated watermark to driver-printed pages.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using System.Drawing.Printing;
using System.IO.Ports;
using System.Net.Mail;
using System.Threading;
using System.Xml;
using frwsys;
using garbeTo;

using C1.C1Report;

namespace ComFacadeGUI.FacadeComune
{
    /// <summary>
    /// Classe utilizzata per stampare a schermo o meno con varie modalità.
    /// </summary>
    public partial class PrinterManager
    {
        #region Variabili locali

        private bool isDatiScontrinoInviati;
        private bool isPrimoComandoInviato;
        /// <summary>
        /// Language passed to Multilingua for every error and notice text and, through
        /// ToLinguaStampe, to the printer and display helpers.
        /// </summary>
        private Lingua mLingua = Lingua.ITALIANO;
        /// <summary>
        /// When true, text output gets an extra notice line from AggiungiRigheComodato, and
        /// driver-printed reports, except receipts, get the watermark drawn by pd_PrintPage.
        /// </summary>
        private bool mStampaComodato;
        private int mTempoAttesa = 10;
        /// <summary>
        /// Seconds the display methods wait for semDisplay; it is multiplied by 1000 for WaitOne,
        /// so 3 gives a 3000 ms wait, after which the text is not shown and no error is raised.
        /// </summary>
        private int mTempoAttesaDisplay = 3;
        private string mPathInstallazione = string.Empty;

        // Comando Stampa euro per POS BE
        private const string ComandoStampaEuroEscPos = "\x1Bt\x13\xD5";

        // tag specifico delle stampe modello60
        public const string TagRigaBarcode = "#BARCODE#";
        public const string TagRigaDoppiaAltezza = "#DOPPIAALTEZZA#";
        public const string TagRigaDoppiaLarghezza = "#DOPPIALARGHEZZA#";
        #endregion Variabili locali

        #region Costruttori

        /// <summary>
        /// Only stores the three values; nothing is opened or checked until a print call.
        /// </summary>
        public PrinterManager(string pathInstallazione, bool stampaComodato, Lingua lingua)
        {
            this.mPathInstallazione = pathInstallazione;
            this.mStampaComodato = stampaComodato;
            this.mLingua = lingua;
        }

        #endregion

        #region Metodi pubblici

        /// <summary>
        /// Stampa senza fornire la stampante, quindi vengono ricavati i parametri di stampa
        /// </summary>
        /// <param name="valore">Parametri da stampare</param>
        public void Stampa(ValoreStampa valore)
        {
            // Settings are checked here, before any thread switch, so a missing configuration
            // throws to the caller even in asynchronous mode.
            if (valore.ImpostazioniStampante == null)
            {
                throw new frwsys.ErroreInternoApplicazione(Multilingua.GetRisorsa("ErrImpostazioniStampaVuote",
                                                                                  mLingua));
            }

            if (valore.StampaAsincrona)
            {
                // In asynchronous mode BeginInvoke queues StampaAsync on a thread-pool thread and
                // returns at once; no EndInvoke is made here, so errors raised there are not
                // passed back to this caller.
                DelStampaAsync stampaAsync = new DelStampaAsync(StampaAsync);
                stampaAsync.BeginInvoke(valore, null, null);
            }
            else
            {
                StampaAsync(valore);
            }
        }

        #endregion Metodi pubblici

        #region Metodi privati

        private void StampaAsync(ValoreStampa valore)
        {
            if (valore != null)
            {
                ImpostazioniStampante impostazioniStampante = valore.ImpostazioniStampante;
                switch (impostazioniStampante.Tipo)
                {
                    case ImpostazioniStampante.TipoStampante.WindowsDriver:
                        // For WindowsDriver, IsStampaPDF takes priority: a PDF request never
                        // reaches the text or report printing branches below.
                        if (impostazioniStampante.IsStampaPDF)
                        {
                            StampaPDF(valore);
                        }
                        else
                        {
                            // With no text lines the request is a report definition, rendered and
                            // printed by StampaWindowsDriver; otherwise the lines are sent as
                            // text, one copy, without the ESC/POS command list.
                            if (valore.StringaDaStampare == null)
                            {
                                StampaWindowsDriver(valore, impostazioniStampante.Tipo);
                            }
                            else
                            {
                                string[] righeDaStampare = valore.StringaDaStampare;
                                if (mStampaComodato)
                                {
                                    righeDaStampare = AggiungiRigheComodato(righeDaStampare,
                                                                            StringAlignment.Center,
                                                                            impostazioniStampante.NumeroColonne,
                                                                            mLingua);
                                }

                                StampaTestuale(impostazioniStampante.NomeStampante,
                                               righeDaStampare,
                                               impostazioniStampante.IsSupportaEscPos);
                            }
                        }
                        break;
                    // Receipt printers never get the comodato line, and text is sent as exactly
                    // one copy with the ESC/POS command list, so NumeroCopie is not applied to
                    // text here.
                    case ImpostazioniStampante.TipoStampante.Receipt:
                        if (valore.StringaDaStampare == null)
                        {
                            StampaWindowsDriver(valore, impostazioniStampante.Tipo);
                        }
                        else
                        {
                            string[] righeDaStampare = valore.StringaDaStampare;
                            StampaTestuale(impostazioniStampante.NomeStampante,
                                           righeDaStampare,
                                           impostazioniStampante.IsSupportaEscPos, 
                                           1,
                                           valore.ListaComandiEscPos);                   
                        }
                        break;
                    // Unlike the two branches above, this one does not test StringaDaStampare for
                    // null; NumeroCopie is cast to int and used as the repeat count.
                    case ImpostazioniStampante.TipoStampante.Testuale:
                        string[] righeDaStampareTesto = valore.StringaDaStampare;
                        if (mStampaComodato)
                        {
                            righeDaStampareTesto = AggiungiRigheComodato(righeDaStampareTesto,
                                                                          StringAlignment.Center,
                                                                          impostazioniStampante.NumeroColonne,
                                                                          mLingua);
                        }

                        StampaTestuale(impostazioniStampante.NomeStampante,
                                       righeDaStampareTesto,
                                       impostazioniStampante.IsSupportaEscPos,
                                       (int)valore.ImpostazioniStampante.NumeroCopie,
                                       valore.ListaComandiEscPos);
                        break;
                    case ImpostazioniStampante.TipoStampante.Fiscale:
                        // Both display subtypes show only the first line of StringaDaStampare; any
                        // other fiscal subtype goes to StampaFiscale.
                        switch(impostazioniStampante.TipoFiscale){
                            case ImpostazioniStampante.TipoStampanteFiscale.MiniDisplay:
                                StampaDisplay(valore.ImpostazioniStampante, valore.StringaDaStampare, valore.ImpostazioniStampante.CaratteriPulisciSchermo, valore.ImpostazioniStampante.DelayCarattereStampa);
                                break;
                            case ImpostazioniStampante.TipoStampanteFiscale.DisplayOPOS:
                                StampaDisplayOPOS(valore.ImpostazioniStampante, valore.StringaDaStampare);
                                break;
                            default:
                                StampaFiscale(valore);
                                break;
                        }
                        break;
                    // Any other printer type throws, with the type name formatted into the
                    // localized message.
                    default:
                        throw new Exception(string.Format(Multilingua.GetRisorsa("ErrTipoStampanteNonGestito", mLingua), impostazioniStampante.Tipo.ToString()));
                }
            }
        }

        private void StampaDisplay(ImpostazioniStampante impostazioniStampante, string[] p, char[] pulisciSchermo, int? delay)
        {
            // WaitOne is called with exitContext true; if semDisplay is not signalled within the
            // wait, the method returns without touching the display.
            if (semDisplay.WaitOne(this.mTempoAttesaDisplay * 1000, true))
            {
                // Declared outside the try so the finally block can close the display only when
                // construction succeeded.
                garbeTo.MiniDisplay display = null;
                try
                {
                    // Schermo con minidisplay
                    display = new garbeTo.MiniDisplay(ToLinguaStampe(this.mLingua));
                    // Custom clear-screen characters and per-character delay override the
                    // MiniDisplay values only when given; an empty array or a null delay keeps the
                    // existing ones.
                    if (pulisciSchermo != null && pulisciSchermo.Length > 0)
                        display.caratteriPulisciSchermo = pulisciSchermo;
                    if (delay.HasValue)
                        display.stampCharDelay = delay.Value;
                    // Serial parameters come straight from the settings; BitDiDati is cast to int
                    // for the call.
                    display.ImpostaSeriale
                        (
                            impostazioniStampante.Seriale.NomePorta,
                            impostazioniStampante.Seriale.BitPerSecondo,
                            (int)impostazioniStampante.Seriale.BitDiDati,
                            impostazioniStampante.Seriale.Parita,
                            impostazioniStampante.Seriale.BitDiStop,
                            impostazioniStampante.Seriale.ControlloDiFlusso
                        );
                    // InizioStampa opens the output before the command is sent, and FineStampa in
                    // the finally block closes it on both success and failure.
                    display.InizioStampa();
                    // Only p[0] is sent, so further lines are ignored; an empty array makes this
                    // throw, and the catch below only traces it.
                    display.StampaComando(p[0]);
                }
                catch (Exception e)
                {
                    // Failures are logged, not rethrown; the inner try keeps a failure while
                    // formatting or writing the trace from escaping to the caller.
                    try
                    {
                        Trace.WriteLineIf(Diagnostica.traceSwitch.TraceError, string.Format(Multilingua.GetRisorsa("ErrStampaDisplay", mLingua), e.ToString()));
                    }
                    catch
                    { }
                }
                finally
                {
                    try
                    {
                        if (display != null)
                            display.FineStampa();
                    }
                    finally
                    {
                        // The nested finally signals semDisplay even if FineStampa throws, so the
                        // next display call does not wait out the full timeout.
                        semDisplay.Set();
                    }
                }
            }
        }

        private void StampaDisplayOPOS(ImpostazioniStampante impostazioniStampante, string[] p)
        {
            // Same wait and release on semDisplay as StampaDisplay; the OPOS display is addressed
            // by NomeStampante and shows only p[0].
            if (semDisplay.WaitOne(this.mTempoAttesaDisplay * 1000, true))
            {
                try
                {
                    OPOSLineDisplay display = new OPOSLineDisplay(impostazioniStampante.NomeStampante);
                    display.VisualizzaMessaggio(p[0]);
                }
                catch (Exception e)
                {
                    try
                    {
                        Trace.WriteLineIf(Diagnostica.traceSwitch.TraceError, string.Format(Multilingua.GetRisorsa("ErrStampaDisplay", mLingua), e.ToString()));
                    }
                    catch
                    { }
                }
                finally
                {
                    semDisplay.Set();
                }
            }
        }

        /// <summary>
        /// Reads the state once from the device and classifies it: OffLine, OnLine and InizioStampa
        /// all give true, any other state gives false. The state read is also returned through
        /// stato so the caller can report it.
        /// </summary>
        private bool IsStampanteFiscaleOnLine(IStampanteFiscale sf, out garbeTo.Enumerazioni.StatoStampante stato)
        {
            bool isOnline = false;

            stato = sf.GetStatoStampante();
            if (stato == garbeTo.Enumerazioni.StatoStampante.OffLine ||
                stato == garbeTo.Enumerazioni.StatoStampante.OnLine ||
                stato == garbeTo.Enumerazioni.StatoStampante.InizioStampa)
            {
                isOnline = true;
            }
            return isOnline;
        }

        /// <summary>
        /// Same classification for a state already read, without another query to the device.
        /// </summary>
        private bool IsStampanteFiscaleOnLine(garbeTo.Enumerazioni.StatoStampante stato)
        {
            bool isOnline = false;
            if (stato == garbeTo.Enumerazioni.StatoStampante.OffLine ||
                stato == garbeTo.Enumerazioni.StatoStampante.OnLine ||
                stato == garbeTo.Enumerazioni.StatoStampante.InizioStampa)
            {
                isOnline = true;
            }
            return isOnline;
        }

        private void StampaWindowsDriver(ValoreStampa valore, ImpostazioniStampante.TipoStampante tipoStampante)
        {
            // Set when the driver cannot produce the requested number of copies by itself; the job
            // is then sent once per copy.
            bool stampaMultiCopie = false;
            // These two calls run before Impostazioni is read; the resulting XML string is loaded
            // with whitespace preserved and serves as the source of every report definition below.
            valore.GetValoreStampaXC1();
            valore.ControllaImpostazioni();

            string impostazioni = valore.Impostazioni;

            XmlDocument risorsa = new XmlDocument();
            risorsa.PreserveWhitespace = true;
            risorsa.LoadXml(impostazioni);

            // XC 8 add StretchBarCodesAsImages property to be true
            C1Report rptPrincipale = new C1.C1Report.C1Report();
            rptPrincipale.CompatibilityOptions.StretchBarCodesAsImages = true;
            // The main report is the entry of that XML named by Testata.TitoloStampa, bound to
            // Testata.Tabella.
            rptPrincipale.Load(risorsa, valore.Testata.TitoloStampa);
            ValoreStampa.ImpostaDataSourceOrdinato(rptPrincipale, valore.Testata.Tabella);

            TableFacade detail;
            if (valore.Detail != null)
            {
                // Each detail table becomes the subreport of every main-report field whose name
                // equals the detail's TitoloStampa; a detail with no matching field is left out.
                for (int i = 0; i < valore.Detail.Count; i++)
                {
                    detail = (TableFacade)valore.Detail[i];
                    foreach (Field f in rptPrincipale.Fields)
                    {
                        if (f.Name == detail.TitoloStampa)
                        {
                            C1Report rptDetail = new C1Report();
                            rptDetail.CompatibilityOptions.StretchBarCodesAsImages = true;
                            rptDetail.Load(risorsa, detail.TitoloStampa);
                            ValoreStampa.ImpostaDataSourceOrdinato(rptDetail, detail.Tabella);
                            f.Subreport = rptDetail;

                            // The field text becomes the subreport filter expression. With
                            // NomeColonnaMaster "IdTestata" and NomeColonnaChiave "Id", the text
                            // is "[IdTestata] = '" & [Id] & "'", comparing the detail column with
                            // the main key as a string.
                            string linkColonne = string.Format("\"[{0}] = '\" & [{1}] & \"'\"",
                                                               detail.NomeColonnaMaster, valore.Testata.NomeColonnaChiave);
                            f.Text = linkColonne;
                        }
                    }
                }
            }

            try
            {
                rptPrincipale.Document.PrinterSettings.PrinterName = valore.ImpostazioniStampante.NomeStampante;
                // If the driver reports fewer maximum copies than requested, Copies is set to 1
                // and the loop below repeats the job. Example: MaximumCopies 1 and NumeroCopie 3
                // give three jobs of one copy; MaximumCopies 99 and NumeroCopie 3 give one job
                // with Copies 3.
                if (rptPrincipale.Document.PrinterSettings.MaximumCopies < valore.ImpostazioniStampante.NumeroCopie)
                {
                    stampaMultiCopie = true;
                    rptPrincipale.Document.PrinterSettings.Copies = 1;
                }
                else
                {
                    rptPrincipale.Document.PrinterSettings.Copies =
                        valore.ImpostazioniStampante.NumeroCopie;
                }
            }
            catch (Exception e)
            {
                try
                {
                    // On failure the requested name and each installed printer name are traced,
                    // with tracing errors dropped, then the exception is rethrown.
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceError,
                                      "ValoreStampa.Stampa stampante: " + valore.ImpostazioniStampante.NomeStampante);
                    Trace.WriteLineIf(Diagnostica.traceSwitch.TraceError, "ValoreStampa.Stampa numero stampanti installate: " + PrinterSettings.InstalledPrinters.Count);
                    foreach (string s in PrinterSettings.InstalledPrinters)
                    {
                        Trace.WriteLineIf(Diagnostica.traceSwitch.TraceError, "ValoreStampa.Stampa stampante installata: " + s);
                    }
                }
                catch { }

                throw e;
            }

            // Preview PrinterDialog per sistemi Windows che gestiscono Preview di default come
            // XP SP1 e W2000 SP4 o 2003 Server SP1... Vista rendering e preview non sono piu
            // gestiti in questo modo

            // Da 2012 C1 < 7 shared preview won't work 
            PrintController pc = new StandardPrintController();
            // A StandardPrintController sends the job straight to the printer with no preview or
            // status window; Render builds the pages before the document is handed to the driver
            // helper.
            rptPrincipale.Document.PrintController = pc;
            rptPrincipale.Render();

            GestoreStampantiDriver gsd =
                new GestoreStampantiDriver(valore.ImpostazioniStampante.NomeStampante, ToLinguaStampe(this.mLingua));

            PrintDocument pd = rptPrincipale.Document;

            try
            {
                // The watermark handler is attached only in comodato mode and never for receipts;
                // the finally block detaches it, which has no effect when it was never attached.
                if (this.mStampaComodato && tipoStampante != ImpostazioniStampante.TipoStampante.Receipt)
                {
                    pd.PrintPage += new PrintPageEventHandler(pd_PrintPage);
                }

                int copie = 1;
                if (stampaMultiCopie)
                {
                    copie = valore.ImpostazioniStampante.NumeroCopie;
                }
                for (int i = 0; i < copie; i++)
                {
                    // TimeoutStampaGrafica 0 selects the overload without a time limit; any other
                    // value is passed through to GestoreStampantiDriver.
                    if (valore.ImpostazioniStampante.TimeoutStampaGrafica == 0)
                    {
                        gsd.Stampa(pd);
                    }
                    else
                    {

                        gsd.Stampa(pd, valore.ImpostazioniStampante.TimeoutStampaGrafica);
                    }
                }
            }
            finally
            {
                pd.PrintPage -= new PrintPageEventHandler(pd_PrintPage);
            }
        }

        /// <summary>
        /// metodo di stampa per facade in pdf
        /// </summary>
        /// <param name="valore">impostazioni di stampa</param>
        private void StampaPDF(ValoreStampa valore)
        {
            // Loads the same XML definition as StampaWindowsDriver, but sets the page size itself
            // and writes a PDF file instead of printing.
            valore.GetValoreStampaXC1();
            valore.ControllaImpostazioni();

            string impostazioni = valore.Impostazioni;

            XmlDocument risorsa = new XmlDocument();
            risorsa.PreserveWhitespace = true;
            risorsa.LoadXml(impostazioni);

            // XC 8 add StretchBarCodesAsImages property to be true
            C1Report rptPrincipale = new C1.C1Report.C1Report();
            rptPrincipale.CompatibilityOptions.StretchBarCodesAsImages = true;
            rptPrincipale.Load(risorsa, valore.Testata.TitoloStampa);
            ValoreStampa.ImpostaDataSourceOrdinato(rptPrincipale, valore.Testata.Tabella);

            // A standard paper kind is copied to the document through RawKind, together with the
            // layout orientation. For Custom, a size named Custom is built from CustomWidth and
            // CustomHeight, rounded by Convert.ToInt32, only if both are nonzero; otherwise the
            // document keeps its own page settings.
            PaperKind paperKindPrincipale = rptPrincipale.Layout.PaperSize;

            if (paperKindPrincipale != System.Drawing.Printing.PaperKind.Custom)
            {
                PaperSize paperSize = new PaperSize();
                paperSize.RawKind = (int)paperKindPrincipale;

                PrintDocument pddoc = rptPrincipale.Document;
                pddoc.DefaultPageSettings.PaperSize = paperSize;
                pddoc.DefaultPageSettings.Landscape = rptPrincipale.Layout.Orientation == OrientationEnum.Landscape;
            }
            else if (rptPrincipale.Layout.CustomWidth != 0 && rptPrincipale.Layout.CustomHeight != 0)
            {
                PaperSize paperSize = new PaperSize("Custom",
                                Convert.ToInt32(rptPrincipale.Layout.CustomWidth),
                                Convert.ToInt32(rptPrincipale.Layout.CustomHeight));
                PrintDocument pddoc = rptPrincipale.Document;
                pddoc.DefaultPageSettings.PaperSize = paperSize;
                pddoc.DefaultPageSettings.Landscape = rptPrincipale.Layout.Orientation == OrientationEnum.Landscape;
            }

            TableFacade detail;
            if (valore.Detail != null)
            {
                for (int i = 0; i < valore.Detail.Count; i++)
                {
                    detail = (TableFacade)valore.Detail[i];
                    foreach (Field f in rptPrincipale.Fields)
                    {
                        if (f.Name == detail.TitoloStampa)
                        {
                            C1Report rptDetail = new C1Report();
                            rptDetail.CompatibilityOptions.StretchBarCodesAsImages = true;
                            rptDetail.Load(risorsa, detail.TitoloStampa);
                            ValoreStampa.ImpostaDataSourceOrdinato(rptDetail, detail.Tabella);
                            PaperSize paperSizeDettaglio;
                            PrintDocument pddocDettaglio;

                            // Subreports take the main report's paper kind when it is standard,
                            // but their orientation from their own layout; when the main kind is
                            // Custom, each subreport uses its own custom size if both its
                            // dimensions are nonzero.
                            if (paperKindPrincipale != System.Drawing.Printing.PaperKind.Custom)
                            {
                                paperSizeDettaglio = new PaperSize();
                                paperSizeDettaglio.RawKind = (int)paperKindPrincipale;
                                pddocDettaglio = rptDetail.Document;
                                pddocDettaglio.DefaultPageSettings.PaperSize = paperSizeDettaglio;
                                pddocDettaglio.DefaultPageSettings.Landscape = rptDetail.Layout.Orientation == OrientationEnum.Landscape;
                            }
                            else if (rptDetail.Layout.CustomWidth != 0 && rptDetail.Layout.CustomHeight != 0)
                            {
                                paperSizeDettaglio = new PaperSize("Custom",
                                                Convert.ToInt32(rptDetail.Layout.CustomWidth),
                                                Convert.ToInt32(rptDetail.Layout.CustomHeight));
                                pddocDettaglio = rptDetail.Document;
                                pddocDettaglio.DefaultPageSettings.PaperSize = paperSizeDettaglio;
                                pddocDettaglio.DefaultPageSettings.Landscape = rptDetail.Layout.Orientation == OrientationEnum.Landscape;
                            }
                            f.Subreport = rptDetail;

                            // Same filter expression as in StampaWindowsDriver.
                            string linkColonne = string.Format("\"[{0}] = '\" & [{1}] & \"'\"",
                                                               detail.NomeColonnaMaster, valore.Testata.NomeColonnaChiave);
                            f.Text = linkColonne;
                        }
                    }
                }
            }
            rptPrincipale.Render();

            ImpostazioniStampante impostazioniStampante = valore.ImpostazioniStampante;
            string pathOutputFiscale = impostazioniStampante.FullPathOutputFiscale;
           
            // The PDF is written to FullPathOutputFiscale as EmailNomeFileAllegato plus .pdf;
            // folder Out and name Doc give Out\Doc.pdf. PDFEmbedFonts stores the fonts inside the
            // file.
            string pathFile = System.IO.Path.Combine(pathOutputFiscale, impostazioniStampante.EmailNomeFileAllegato + ".pdf");
            ReportExtensions.RenderToFile(rptPrincipale, pathFile, FileFormatEnum.PDFEmbedFonts, true);
            // Mail is sent only when it is enabled and a recipient is set; send errors propagate
            // out of StampaPDF.
            if (impostazioniStampante.InviaEmail && !string.IsNullOrEmpty(impostazioniStampante.EmailDestinatario))
            {
                InvioEmail(valore.Testata.TitoloStampa, impostazioniStampante, pathFile);
            }

        }

        /// <summary>
        /// mail di ricezione documento formato pdf
        /// </summary>
        /// <param name="pathFileAllegati">path pdf</param>
        public bool InvioEmail(string titolo, ImpostazioniStampante impostazioniStampante, string pathFileAllegati)
        {
            // Never set to false, so the result is always true; a failed send shows up as an
            // exception from Send instead.
            bool risultato = true;
            // base di partenza da passare ad un metodo che gestisca l'invio della mail
            using (MailMessage email = new MailMessage())
            {
                // Sender and recipient are trimmed; MailAddress throws on an empty or malformed
                // address before anything is sent.
                email.From = new MailAddress(impostazioniStampante.EmailMittente.Trim());
                
                email.To.Add(new MailAddress(impostazioniStampante.EmailDestinatario.Trim()));
                email.Subject = impostazioniStampante.EmailOggetto;
                email.Body = impostazioniStampante.EmailBody;

                // gestiti anche parametri nulli o stringa vuota
                if (pathFileAllegati != null && !string.IsNullOrEmpty(pathFileAllegati))
                {
                    // Attachment opens the file by path; the using block disposes the message,
                    // which also disposes its attachments and releases the PDF.
                    Attachment attach = new Attachment(pathFileAllegati);
                    email.Attachments.Add(attach);
                }

                string serverSmtp = impostazioniStampante.EmailServerSMTP;
                int portaSMTP = 0;

                // The server setting may carry a port after a colon. "mailhost:587" gives host
                // mailhost and port 587; "mailhost", or a value with more than one colon, keeps
                // the whole string as host and port 0; a non-numeric port also leaves 0 because
                // TryParse fails.
                string[] serverSMTPPorta = impostazioniStampante.EmailServerSMTP.Split(new[] {":"}, StringSplitOptions.RemoveEmptyEntries);
                if (serverSMTPPorta.Length == 2)
                {
                    serverSmtp = serverSMTPPorta[0];
                    int.TryParse(serverSMTPPorta[1], out portaSMTP);
                }

                SmtpClient smtp;
                // Port 0 means no port was given, so the constructor without a port is used and
                // SmtpClient applies its own port.
                if (portaSMTP > 0)
                {
                    smtp = new SmtpClient(serverSmtp, portaSMTP);
                }
                else
                {
                    smtp = new SmtpClient(serverSmtp);
                }

                smtp.EnableSsl = impostazioniStampante.EmailAbilitaSSL;
                // With default credentials the Windows account is used, and Timeout and
                // DeliveryMethod keep their defaults; otherwise a 30000 ms timeout, network
                // delivery and the configured user name and password are set.
                if (impostazioniStampante.EmailUsaCredenzialiPredefinite)
                {
                    smtp.UseDefaultCredentials = true;
                }
                else
                {
                    smtp.Timeout = 30000;
                    smtp.DeliveryMethod = SmtpDeliveryMethod.Network;        
                    smtp.UseDefaultCredentials = false;
                    smtp.Credentials = new System.Net.NetworkCredential(impostazioniStampante.EmailCredenzialiUtente, impostazioniStampante.EmailCredenzialiPassword);
                }

                try
                {
                    // The connection parameters are traced at verbose level with the user name but
                    // not the password; the surrounding catch keeps a tracing error from blocking
                    // the send.
                    System.Text.StringBuilder descParams = new System.Text.StringBuilder();
                    descParams.Append("From: " + email.From);
                    descParams.Append(", To: " + impostazioniStampante.EmailDestinatario);
                    descParams.Append(", Server SMTP: " + serverSmtp);
                    descParams.Append(", Porta SMTP: " + portaSMTP.ToString());
                    descParams.Append(", SSL: " + smtp.EnableSsl.ToString());
                    descParams.Append(", Credenziali predefinite: " + smtp.UseDefaultCredentials.ToString());
                    descParams.Append(", Utente: " + impostazioniStampante.EmailCredenzialiUtente);

                    Trace.WriteLineIf(frwsys.Diagnostica.traceSwitch.TraceVerbose, "PARAMETRI INVIO EMAIL: " + descParams.ToString());
                }
                catch { }

                // Send is synchronous, and any SMTP failure propagates to the caller.
                smtp.Send(email);
            }
            return risultato;
        }

        /// <summary>
        /// Runs for every page of a driver-printed report in comodato mode and draws the localized
        /// notice, repeated three times, diagonally across the page.
        /// </summary>
        void pd_PrintPage(object sender, PrintPageEventArgs e)
        {
            // Get the bounds for the current page
            string messaggioComodatoUnaVolta = Multilingua.GetRisorsa("MessaggioComodatoFull", mLingua);
            string messaggioComodato = messaggioComodatoUnaVolta + messaggioComodatoUnaVolta + messaggioComodatoUnaVolta;

            System.Drawing.Rectangle bounds = e.PageBounds;
            double height = bounds.Height;
            double width = e.PageBounds.Width;

            // The angle is the slope of the page diagonal in degrees. Example: bounds of 850 by
            // 1100 give a diagonal of about 1390.1, cos A of about 0.611 and A of about 52.3,
            // truncated to 52 by the cast below.
            double diagonal = Math.Sqrt(Math.Pow(height, 2) + Math.Pow(width, 2));

            // In order to draw the text diagonally, we can rotate the printer's
            // graphics context by calculating the angle A where
            //     cos[A] = width / diagonal
            double angle = Math.Acos((width / diagonal)) * 180 / Math.PI;

            // On Custom paper the angle is capped at 50 degrees.
            if (e.PageSettings.PaperSize.Kind == PaperKind.Custom)
            {
                if (angle > 50)
                    angle = 50;
            }
            // Temporarily save the current graphics context
            System.Drawing.Drawing2D.GraphicsContainer gc =
                e.Graphics.BeginContainer();

            // Create a matrix that determines how an object will be translated, rotated, and scaled and apply it
            System.Drawing.Drawing2D.Matrix m = new System.Drawing.Drawing2D.Matrix();
            System.Drawing.PointF origin = new System.Drawing.PointF(0, 20);
            // The rotation pivots at (0, 20), and assigning Transform replaces any transform
            // already on the Graphics; EndContainer puts the saved state back after the text is
            // drawn at (0, 0) in 12 point type.
            m.RotateAt((int)angle, origin, System.Drawing.Drawing2D.MatrixOrder.Prepend);

            e.Graphics.Transform = m;

            // Draw the message and return the graphic context to its original state
            e.Graphics.DrawString(messaggioComodato, new System.Drawing.Font("Microsoft Sans Serif", 12),
                                  System.Drawing.Brushes.Black, 0, 0);
            e.Graphics.EndContainer(gc);
        }

        /// <summary>
        /// Stampa testuale semplice su file di testo laddove supportato nel sistema operativo dalla stampante
        /// altrimenti direttamente sulla stampante
        /// </summary>
        private void StampaTestuale(string nomeStampante, string[] stringheDaStampare, bool isSupportaEscPos)
        {
            // All lines go to GestoreStampantiDriver in a single call.
            GestoreStampantiDriver gsd =  new GestoreStampantiDriver(nomeStampante, ToLinguaStampe(this.mLingua));
            if (isSupportaEscPos)
            {
                // When ESC/POS is supported, every euro sign is replaced by
                // ComandoStampaEuroEscPos in place, so the caller's array is changed too.
                for (int i = 0; i < stringheDaStampare.Length; i++)
                {
                    stringheDaStampare[i] = stringheDaStampare[i].Replace("€", PrinterManager.ComandoStampaEuroEscPos);
                }
            }
            gsd.Stampa(stringheDaStampare);            
        }

        /// <summary>
        /// Stampa testuale semplice su file di testo laddove supportato nel sistema operativo dalla stampante
        /// altrimenti direttamente sulla stampante
        /// </summary>
        private void StampaTestuale(string nomeStampante, string[] stringaDaStampare, bool isSupportaEscPos, int numCopie, Dictionary<string, int> listaComandiEscPos)
        {
            GestoreStampantiDriver gsd = new GestoreStampantiDriver(nomeStampante, ToLinguaStampe(this.mLingua));
            // The whole text is repeated numCopies times; zero or a negative count prints nothing.
            for (int i = 0; i < numCopie; i++)
            {
                // Without ESC/POS commands, each copy is the array sent at once through the
                // overload above.
                if (listaComandiEscPos == null || listaComandiEscPos.Count == 0)
                {
                    StampaTestuale(nomeStampante, stringaDaStampare, isSupportaEscPos);
                }
                else
                {
                    foreach (string riga in stringaDaStampare)
                    {
                        // The euro replacement works on a copy here, so the caller's array is left
                        // unchanged.
                        string rigaDaInviare = riga;
                        if (isSupportaEscPos)
                        {
                            rigaDaInviare = rigaDaInviare.Replace("€", ComandoStampaEuroEscPos);
                        }

                        gsd.Stampa(rigaDaInviare);
                        if (listaComandiEscPos != null && listaComandiEscPos.Count > 0)
                        { 
                            foreach(KeyValuePair<string, int> comando in listaComandiEscPos){
                                System.Threading.Thread.Sleep(comando.Value);                                
                                gsd.Stampa(comando.Key);
                            }

                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns a new array with the localized comodato notice, framed by two asterisks on each
        /// side, inserted as one extra line; the input array itself is not modified.
        /// </summary>
        public static string[] AggiungiRigheComodato(string[] righeDaStampare, StringAlignment align, int numColonne, Lingua lingua)
        {
            int c = numColonne;

            if (c == 0)
            {
                foreach (string s in righeDaStampare)
                    if (c < s.Length)
                        c = s.Length;
            }

            string s2 = "**" + Multilingua.GetRisorsa("MessaggioComodato", lingua) + "**";
            List<string> listaRighe = new List<string>(righeDaStampare);
            
            // Far appends the notice, Near puts it first, and Center or any other value inserts it
            // at Count / 2. Example: five lines put it at index 2, making it the third of six; an
            // empty array gives a single line.
            switch (align)
            {
                case StringAlignment.Far:
                    listaRighe.Add(s2);
                    break;
                case StringAlignment.Near:
                    listaRighe.Insert(0, s2);
                    break;
                case StringAlignment.Center:
                default:
                    listaRighe.Insert(listaRighe.Count / 2, s2);
                    break;
            }
            righeDaStampare = listaRighe.ToArray();
            return righeDaStampare;
        }
        #endregion Metodi privati
    }
}
