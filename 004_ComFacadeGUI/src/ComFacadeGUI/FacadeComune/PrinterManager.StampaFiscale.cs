/*
 * Runs one print job or device command on a fiscal printer while holding the wait handle `sem`,
 * which is set again in `finally` on every path that acquired it. In file-based fiscal mode with
 * no XML protocol, the job is written out as XML data and no device is contacted. Otherwise the
 * method opens communication with the device and closes any document left open. It then checks
 * that the device is online and dispatches on `valore.Comando` and `TipoDocFiscale`, once per
 * copy. Any failure is rethrown as `ErroreStampaFiscale`, together with whether the state check
 * was reached and, for bidirectional devices, a three-valued verdict on whether something was
 * printed. `isPrimoComandoInviato` is state shared with the print routines called here.
 */
using System;
using System.Threading;
using System.Collections;
using System.Collections.Generic;
using frwsys;
using garbeTo;
using static garbeTo.Enumerazioni;

using System.Xml.XPath;

namespace ComFacadeGUI.FacadeComune
{
    /// <summary>
    /// PrinterManager
    /// </summary>
    public partial class PrinterManager
    {
        /// <summary>
        /// StampaFiscale dispositivo fiscale
        /// </summary>
        /// <param name="valore">ValoreStampa</param>
        private void StampaFiscale(ValoreStampa valore)
        {
            // Both values are read by the `catch` block. The flag becomes true only in the default
            // branch of the state switch, which runs after the device has been created, so the
            // `catch` block can rely on `stampanteFiscale` being non-null when the flag is set.
            Boolean isGiaInviatoValoriASconz = false;
            ImpostazioniStampante impostazioniStampante = valore.ImpostazioniStampante;
            // -1 means no starting receipt number was read. The `catch` block compares numbers
            // only when neither side is -1.
            int numeroScontrinoIniziale = -1;
            // The timeout is given in seconds and converted to milliseconds: mTempoAttesa = 5
            // waits up to 5000 ms. If the handle is not obtained in time, the `else` branch throws
            // a busy error without touching the device.
            if (sem.WaitOne(mTempoAttesa * 1000, true))
            {
                // Reset per job, once the semaphore is held. The print routines set it once the
                // first command is sent, and the catch block uses it to tell whether a fiscal
                // document had started.
                isPrimoComandoInviato = false;
                StatoStampante mStatoStampante;
                IStampanteFiscale stampanteFiscale = null;
                Boolean isOK = false;
                // `stampanteFiscale` is still null here, so this starts as null. It is declared
                // outside `try` so the `catch` block can see it, and it is reassigned once the
                // real device exists.
                StampanteEpson stampanteEpson = stampanteFiscale as StampanteEpson;

                try
                {
                    // With no free text and a fiscal document to print, the document type comes
                    // from the header data. A header with no table or no rows ends the job
                    // silently. The `finally` block still sets `sem`, and because no device was
                    // created, no end of communication is sent.
                    if (valore.StringaDaStampare == null && valore.Comando == ComandoFiscale.StampaDocumentoFiscale)
                    {
                        if (valore.Testata == null || valore.Testata.Tabella == null || valore.Testata.Tabella.Rows.Count == 0)
                        {
                            return;
                        }

                        // Only the first row is read. A non-Boolean value such as DBNull fails the
                        // unboxing cast, and that failure is wrapped by the `catch` block like any
                        // other.
                        Boolean isReso = (Boolean)valore.Testata.Tabella.Rows[0]["IsReso"];
                        if (isReso)
                        {
                            valore.TipoDocFiscale = TipoDocumentoFiscale.Reso;
                        }
                    }

                    // File-based mode with no protocol writes data instead of printing. The copy
                    // count, the state checks and `MessaggioDisplay` are all ignored on this path,
                    // and `stampanteFiscale` stays null.
                    if (impostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleSuFile && string.IsNullOrEmpty(impostazioniStampante.XmlProtocollo))
                    {
                        if (valore.Comando == ComandoFiscale.StampaDocumentoFiscale)
                        {
                            if (valore.StringaDaStampare == null)
                            {
                                CreaXmlDatiScontrinoFiscale(valore);
                            }
                            else
                            {
                                CreaXmlDatiScontrinoNonFiscale(valore);
                            }
                        }
                        else
                        {
                            CreaXmlDatiComando(valore);
                        }
                    }
                    else
                    {
                        // The order is create, initialise, then open communication.
                        // `FineComunicazione` in `finally` closes what `InizioComunicazione`
                        // opened.
                        stampanteFiscale = GetStampanteFiscale(impostazioniStampante, mPathInstallazione, mLingua);
                        stampanteEpson = stampanteFiscale as StampanteEpson;
                        InitStampanteFiscale(stampanteFiscale, impostazioniStampante);
                        stampanteFiscale.InizioComunicazione();

                        // Example: NumeroCopie = 2 for an invoice on a device that prints its own
                        // duplicate gives a single loop pass. Any other command keeps the
                        // configured count.
                        int numeroCopie = valore.ImpostazioniStampante.NumeroCopie;
                        //Il numero di copie per la fattura valgono 1 se la stampante fiscale gestisce direttamente la duplice copia (tutti i modelli Epson tranne Libra)
                        if (valore.Comando == ComandoFiscale.StampaDocumentoFiscale && valore.TipoDocFiscale == TipoDocumentoFiscale.Fattura && numeroCopie > 1 && stampanteFiscale.IsDupliceCopiaFatturaAutomatica)
                        {
                            numeroCopie = 1;
                        }
                        // Each pass re-reads the device state and runs the whole command again.
                        // Non-document commands such as `ChiusuraGiornaliera` therefore run once
                        // per copy.
                        for (int i = 0; i < numeroCopie; i++)
                        {
                            isOK = false;
                            StatoScontrino mStatoScontrino;
                            // On an Epson device a single call returns both the printer state and
                            // the receipt state. Other devices use two separate calls.
                            if (stampanteEpson != null)
                            {
                                stampanteEpson.GetStato(out mStatoStampante, out mStatoScontrino);
                                isOK = IsStampanteFiscaleOnLine(mStatoStampante);
                            }
                            else
                            {
                                mStatoScontrino = stampanteFiscale.GetStatoScontrino();

                                isOK = IsStampanteFiscaleOnLine(stampanteFiscale, out mStatoStampante);
                            }
                            //Gestisco la situazione di stampante fiscale bloccata oppure già in stato con scontrino aperto e stampa non fiscale
                            //lo chiudo perchè sennò non riesco a fare nulla.
                            switch (mStatoScontrino)
                            {
                                case StatoScontrino.ScontrinoFiscaleInCorso:
                                    stampanteFiscale.AnnullaScontrino();
                                    break;
                                case StatoScontrino.ScontrinoNonFiscaleInCorso:
                                    stampanteFiscale.FineStampaNonFiscale();
                                    break;
                                case StatoScontrino.FattureFiscaliInCorso:
                                    stampanteFiscale.AnnullaFattura();
                                    break;
                                //Se non è in stato definito di scontrino aperto o stampa fiscale uso il numero di scontrino iniziale per eventualmente capire se poi verificando il 
                                //numero di scontrino alla fine della stampa ho stampato o meno. Ad esempio faccio diventare l'Hasler4 disconnessa e vado a stamapre: se c'è
                                //da stampare lo scontrino fiscale non mi stampa nulla perchè è in disconnesso e il problema è che continua a stampare solo lo scontrino non fiscale quando invece
                                //lo scontrino di emissione PV mi fallisce.
                                default:
                                    // With nothing open, the current receipt number is read with
                                    // `IsLanciaEccezioneInErrore` cleared, and the flag is then
                                    // set back to true. The number is the baseline that the
                                    // `catch` block compares against. Setting
                                    // `isGiaInviatoValoriASconz` here is what enables that later
                                    // check.
                                    stampanteFiscale.IsLanciaEccezioneInErrore = false;
                                    numeroScontrinoIniziale = stampanteFiscale.GetNumeroScontrino();
                                    stampanteFiscale.IsLanciaEccezioneInErrore = true;
                                    isGiaInviatoValoriASconz = true;

                                    // When the flag is set and no document was open, the job stops
                                    // before printing anything. The `finally` block still ends
                                    // communication and sets `sem`. When a document was open, it
                                    // has just been closed above and the job continues.
                                    if (valore.StampaSoloSeDocumentoInCorso)
                                    {
                                        return;
                                    }

                                    break;
                            }

                            // The online check happens after any open document has been closed, so
                            // those cleanup calls are issued even when the printer then turns out
                            // to be offline.
                            if (isOK)
                            {
                                switch (valore.Comando)
                                {
                                    case ComandoFiscale.StampaDocumentoFiscale:

                                        switch (valore.TipoDocFiscale)
                                        {
                                            case TipoDocumentoFiscale.Scontrino:
                                                // With one copy, a single pass prints the fiscal
                                                // receipt (if there is a header), then the free
                                                // text, then the POS ticket text. The last two print
                                                // only when the device allows non-fiscal printing.
                                                if (numeroCopie == 1)
                                                {
                                                    if (valore.Testata != null)
                                                        StampaScontrinoFiscale(stampanteFiscale, valore);
                                                    if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                        StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);

                                                    if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.ValoreStringaTicketPos != null && valore.ValoreStringaTicketPos.Length > 0)
                                                        StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.ValoreStringaTicketPos);
                                                }
                                                else
                                                {
                                                    // Example with three copies and a header: pass 0
                                                    // prints the fiscal receipt, and passes 1 and 2
                                                    // print the free text as non-fiscal copies. The POS
                                                    // ticket text is not printed on this path. With no
                                                    // header, pass 0 prints the free text as well.
                                                    if (valore.Testata != null && i == 0)
                                                        StampaScontrinoFiscale(stampanteFiscale, valore);
                                                    else if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                        StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                                }
                                                break;
                                            case TipoDocumentoFiscale.Fattura:
                                                // The invoice goes to the fiscal device only if the
                                                // device supports invoices and a header exists.
                                                // Otherwise the free text is printed as non-fiscal
                                                // output.
                                                if (stampanteFiscale.IsGestisceFattureSuFiscale && valore.Testata != null)
                                                    StampaFatturaSuFiscale(stampanteFiscale, valore);
                                                else
                                                {
                                                    if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                        StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                                }
                                                break;
                                            // The return is printed on every pass, with no special
                                            // handling for copies.
                                            case TipoDocumentoFiscale.Reso:
                                                StampaReso(stampanteFiscale, valore);
                                                break;
                                        }
                                        break;
                                    case ComandoFiscale.LetturaReparti:
                                        stampanteFiscale.StampaLetturaReparti();
                                        break;
                                    case ComandoFiscale.ChiusuraGiornaliera:
                                        stampanteFiscale.ChiusuraGiornaliera();
                                        break;
                                    case ComandoFiscale.AperturaCassetto:
                                        stampanteFiscale.AperturaCassetto();
                                        break;
                                    case ComandoFiscale.AnnullaScontrino:
                                        stampanteFiscale.AnnullaScontrino();
                                        break;
                                    case ComandoFiscale.ImpostaData:
                                        // `ValoreComandoFiscale` is an object whose boxed type
                                        // must match each cast exactly: `DateTime` here, `String`,
                                        // `decimal` and `int` below. A mismatch throws
                                        // `InvalidCastException`, which is wrapped like any other
                                        // failure.
                                        stampanteFiscale.DataCorrente = (DateTime)valore.ValoreComandoFiscale;
                                        break;
                                    case ComandoFiscale.VisualizzaMessaggioDisplay:
                                        stampanteFiscale.IsLanciaEccezioneInErrore = false;
                                        stampanteFiscale.VisualizzaMessaggioDisplay((String)valore.ValoreComandoFiscale);
                                        stampanteFiscale.IsLanciaEccezioneInErrore = true;
                                        break;
                                    case ComandoFiscale.Deposito:
                                        // Deposits and withdrawals follow the receipt pattern.
                                        // Pass 0 performs the cash movement, and any later pass
                                        // prints only the free text. With a single copy, both
                                        // happen in the same pass.
                                        if (numeroCopie == 1)
                                        {
                                            stampanteFiscale.Deposito((decimal)valore.ValoreComandoFiscale);
                                            if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                        }
                                        else
                                        {
                                            if (i == 0)
                                                stampanteFiscale.Deposito((decimal)(valore.ValoreComandoFiscale));
                                            else if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                        }
                                        break;
                                    case ComandoFiscale.PrelievoCassa:
                                        if (numeroCopie == 1)
                                        {
                                            stampanteFiscale.PrelievoCassa((decimal)(valore.ValoreComandoFiscale));
                                            if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                        }
                                        else
                                        {
                                            if (i == 0)
                                                stampanteFiscale.PrelievoCassa((decimal)(valore.ValoreComandoFiscale));
                                            else if (stampanteFiscale.IsStampeNonFiscaliAbilitate && valore.StringaDaStampare != null && valore.StringaDaStampare.Length > 0)
                                                StampaScontrinoNonFiscale(stampanteFiscale, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                        }
                                        break;
                                    case ComandoFiscale.SetNumeroFattura:
                                        stampanteFiscale.SetNumeroFattura((int)(valore.ValoreComandoFiscale));
                                        break;
                                    case ComandoFiscale.RistampaScontrino:
                                        stampanteFiscale.RistampaScontrino();
                                        break;
                                    case ComandoFiscale.StampaDGFEData:
                                        // The list is expected to hold two `DateTime` values,
                                        // passed in order as the two date arguments of
                                        // `StampaDGFE`.
                                        IList datain = (IList)valore.ValoreComandoFiscale;
                                        stampanteFiscale.StampaDGFE((DateTime)datain[0], (DateTime)datain[1]);
                                        break;
                                    case ComandoFiscale.StampaDGFENumero:
                                        IList numeroin = (IList)valore.ValoreComandoFiscale;
                                        // This overload takes a `DateTime` followed by two `int`
                                        // values, read from positions 0, 1 and 2 of the list.
                                        stampanteFiscale.StampaDGFE((DateTime)numeroin[0], (int)numeroin[1], (int)numeroin[2]);
                                        break;
                                    default:
                                        // Commands not listed above throw a localised error naming
                                        // the command. The error is then wrapped by the `catch`
                                        // block.
                                        throw new Exception(string.Format(Multilingua.GetRisorsa("ErrFunzioneNonGestita", mLingua), valore.Comando.ToString()));
                                }
                            }
                            else
                            {
                                // An offline printer ends the loop by throwing, and the message
                                // includes the state that was read.
                                throw new Exception(string.Format(Multilingua.GetRisorsa("ErrStatoStampante", mLingua), mStatoStampante.ToString()));
                            }
                        }
                        // The display message is sent after all copies, following a 200 ms pause.
                        // `IsLanciaEccezioneInErrore` is cleared for that call only.
                        if (!String.IsNullOrEmpty(valore.MessaggioDisplay))
                        {
                            Thread.Sleep(200);
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            stampanteFiscale.VisualizzaMessaggioDisplay(valore.MessaggioDisplay);
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                    }
                }
                catch (Exception e)
                {
                    // The three values mean: null, no verdict was reached; false, nothing was
                    // printed; true, something was printed. The device is queried again only when
                    // the state check had been reached and the device talks back, because that
                    // query costs an extra round trip.
                    Boolean? isGeneratoValoreAStampanteSconosciuto = null;
                    //Se è per errore di connessione o chissà, ma l'azione l'ho inviata, vado a verificare se lo scontrino da me inviato è 
                    // La comunicazione la faccio solo a questo punto per il suo essere pesante e non è detto che mi serva
                    if (isGiaInviatoValoriASconz && stampanteFiscale.IsComunicazioneBidirezionale())
                    {
                        try
                        {
                            // The state is re-read the same way as in the loop, so an Epson device
                            // again uses its single combined call.
                            garbeTo.Enumerazioni.StatoScontrino mStatoScontrino;

                            if (stampanteEpson != null)
                            {
                                stampanteEpson.GetStato(out mStatoStampante, out mStatoScontrino);
                                isOK = IsStampanteFiscaleOnLine(mStatoStampante);
                            }
                            else
                            {
                                mStatoScontrino = stampanteFiscale.GetStatoScontrino();

                                isOK = IsStampanteFiscaleOnLine(stampanteFiscale, out mStatoStampante);
                            }
                            //Se non sono connesso o se non ho un documento fiscale in corso o comunque non ancora stampato, so che non ho stampato nulla, in caso contrario faccio
                            //le opportune verifiche per capire se sono sta o meno stampato qualcosa.
                            if (!isOK || mStatoScontrino != StatoScontrino.ScontrinoNonFiscaleInCorso || (valore.Comando == ComandoFiscale.StampaDocumentoFiscale && !isPrimoComandoInviato))
                            {
                                // Nothing is counted as printed when the device is offline, when
                                // the receipt is in any state other than non-fiscal in progress,
                                // or when a fiscal-document job failed before its first command
                                // was sent.
                                isGeneratoValoreAStampanteSconosciuto = false;
                            }
                            else
                            {
                                //Prendo il numero dello scontrino corrente
                                int numeroScontrinoFinale = stampanteFiscale.GetNumeroScontrino();
                                //Se il numero della stampante è cambiato visto che non sono il primo comando e il documento è ancora non fiscale vuol dire che ho stampato qualcosa
                                if (valore.IsStampaScontrinoFiscale && numeroScontrinoIniziale != -1 && numeroScontrinoFinale != -1)
                                {
                                    // Example: a start number of 120 and an end number of 121
                                    // gives true, while 120 and 120 gives false. This comparison
                                    // is made only for fiscal receipt jobs where both numbers were
                                    // read.
                                    isGeneratoValoreAStampanteSconosciuto = numeroScontrinoIniziale != numeroScontrinoFinale;
                                }
                                //Se il numero non l'ho potuto prendere il documento è aperto vuol dire che di sicuro ho stampato la PV oppure ho fatto un AnnullaScontrino e quindi non ho lasciato 
                                //nessuna riga fiscale di sicuro.
                                else if (mStatoScontrino == StatoScontrino.ScontrinoNonFiscaleInCorso)
                                {
                                    // The outer test already guarantees this state, so this branch
                                    // is taken whenever the number comparison is not possible.
                                    isGeneratoValoreAStampanteSconosciuto = true;
                                }
                            }
                        }
                        catch (Exception)
                        {
                            //Se un nuova eccezione c'è stata durante questa verifica riporto l'errore di prima poi se è il caso me lo spiegherà il catch superiore
                            throw new ErroreStampaFiscale(e, isGiaInviatoValoriASconz, isGeneratoValoreAStampanteSconosciuto);
                        }
                    }
                    // The original exception is always the one wrapped. If the verification itself
                    // fails, the inner `catch` wraps that same original exception with whatever
                    // verdict had been reached so far.
                    throw new ErroreStampaFiscale(e, isGiaInviatoValoriASconz, isGeneratoValoreAStampanteSconosciuto);
                }
                finally
                {
                    // The nested `try`/`finally` makes `sem.Set` run even if `FineComunicazione`
                    // throws. In that case the new exception leaves the method in place of the one
                    // already in flight.
                    try
                    {
                        if (stampanteFiscale != null)
                            stampanteFiscale.FineComunicazione();
                        try
                        {
                            // Only this device type is disposed after use. Errors from disposing
                            // are swallowed so they cannot stop `sem` from being set.
                            if (stampanteFiscale != null && impostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron)
                            {
                                IDisposable mDisp = stampanteFiscale as IDisposable;
                                if (mDisp != null)
                                    mDisp.Dispose();
                            }
                        }
                        catch { }
                    }
                    finally
                    {
                        // Setting the handle lets the next waiting job proceed. This runs on every
                        // path that passed `WaitOne`, including the early returns.
                        sem.Set();
                    }
                }
            }
            else
            {
                // The timeout error always reports the flag as false, because no printer was
                // contacted.
                throw new ErroreStampaFiscale(Multilingua.GetRisorsa("ErrStampanteOccupata", mLingua), isGiaInviatoValoriASconz);
            }
        }
    }
}
