/*
 * Prints a return or a normal fiscal receipt on a fiscal printer or cash register, choosing the
 * command sequence from the configured fiscal printer type. StampaReso takes the item table and
 * the header row from the ValoreStampa and builds the fixed courtesy lines and any barcodes once.
 * It then runs one switch case per printer family. Most cases open a credit note or fiscal
 * document, send each item row as a one-unit return at its line total, and may add a subtotal
 * discount. They then print the fixed lines and barcodes, send a zero cash payment and close. The
 * Custom path and the XonXoff path with credit-note support delegate the item body to
 * StampaScontrinoFiscaleInterna, which StampaScontrinoFiscale also calls between opening and
 * closing a normal receipt. StampaReso sets the class field isPrimoComandoInviato to true once
 * commands for the document start going out.
 */
using System;
using System.Data;
using System.Reflection;
using C1.C1Report;
namespace ComFacadeGUI.FacadeComune {
    public partial class PrinterManager
    {
        #region Reso

        /// <summary>
        /// Stampa un reso.
        /// </summary>
        private void StampaReso(garbeTo.IStampanteFiscale stampante, ValoreStampa valore)
        {
            // Each case reaches the device both through this interface variable and through a
            // concrete type obtained with as. If the configured type does not match the real
            // object, the as cast yields null and the first call made through it throws
            // NullReferenceException.
            garbeTo.IStampanteFiscale stampanteFiscale = stampante;
            decimal ricevuto = 0;
            decimal sconto = 0;

            //Dichiara
            TableFacade contenuto = null;
            // Keeps the last detail table whose print title is Piatti or Articoli, since each
            // later match overwrites an earlier one; tables with other titles are ignored. If none
            // matches, contenuto stays null and the test further down skips all printing.
            foreach (TableFacade detail in valore.Detail)
            {
                if (detail.TitoloStampa == "Piatti" || detail.TitoloStampa == "Articoli")
                    contenuto = detail;
            }

            // Both values come from the first header row. The direct casts throw
            // InvalidCastException if a column holds DBNull or a non-decimal number, and Rows[0]
            // throws IndexOutOfRangeException when the header table is empty.
            ricevuto = (decimal)valore.Testata.Tabella.Rows[0]["Ricevuto"];
            // Only cases that test sconto > 0 use it, and there it becomes a value discount on the
            // subtotal; zero or a negative amount adds no discount line.
            sconto = (decimal)valore.Testata.Tabella.Rows[0]["Sconto"];

            //Righe fisse
            #region Ottiene righe fisse

            string[] righeFisse = null;
            // Filled only by the template-based GetRigheFisse overload through its out parameter.
            // With the other overload it stays null, so every barcode block below is skipped.
            string[] barcode = null;

            // The whole printing switch sits inside this test. A return with no Piatti or Articoli
            // table therefore sends nothing to the printer and does not reach the unsupported-type
            // exception either.
            if (contenuto != null)
            {
                // The same header row already read for Ricevuto and Sconto. It also supplies the
                // progressive number for the Axon and Custom credit notes.
                DataRow cassaRow = valore.Testata.Tabella.Rows[0];
                //Ottiene righe fisse
                if (String.IsNullOrEmpty(valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale))
                {
                    // No courtesy-line template is configured, so the fixed lines are built from
                    // the header row and the item table. They are limited by the printer's maximum
                    // number of fixed lines and its column count, and grouped by department when
                    // IsRaggruppaPerReparti is set.
                    righeFisse = GetRigheFisse(cassaRow, (contenuto != null) ? contenuto.Tabella : null, valore.ImpostazioniStampante.IsRaggruppaPerReparti, true, false, stampanteFiscale.NumMaxRigheFisse, stampanteFiscale.NumeroColonne, mLingua);
                }
                else
                {
                    // A template is configured. GetValoriRigheFisse computes the values from the
                    // header and items for the printer's column width. The template overload fills
                    // them in, dropping empty fields when NascondiCampiVuotiInRigheCortesia is
                    // set, and returns any barcode strings through barcode.
                    righeFisse = GetRigheFisse(valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale, valore.ImpostazioniStampante.NascondiCampiVuotiInRigheCortesia, GetValoriRigheFisse(cassaRow, (contenuto != null) ? contenuto.Tabella : null, null, stampanteFiscale.NumeroColonne, valore.ImpostazioniStampante.IsRaggruppaPerReparti, mLingua), out barcode);
                }

                // Text form of the progressive number, passed only to the Axon credit-note
                // opening. The Custom case casts the same column to int instead, so that column
                // must hold a boxed int for Custom.
                string numeroReso = cassaRow["NumeroProgressivo"].ToString();

                // Each case drives one printer family in its own command order. Fixed lines,
                // barcodes and payment come in different positions per model, so moving a call
                // changes what the device receives and when.
                switch (valore.ImpostazioniStampante.TipoFiscale)
                {
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon:
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon57mm:
                        garbeTo.StampanteAxon axon = stampante as garbeTo.StampanteAxon;
                        // For the 57mm Axon model the paper type is switched before the credit
                        // note is opened, so the opening command already uses the narrow paper
                        // setting.
                        if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon57mm)
                            (stampante as garbeTo.StampanteAxon).SetTipoCarta(garbeTo.StampanteAxon.TipoCarta.Tipo57mm);
                        axon.InizioNotaDiCredito(numeroReso);
                        // Set right after the opening command. In other cases it is set after the
                        // first item command, and in the Olivetti cases only after the fiscal
                        // start and credit-note opening have already gone out.
                        isPrimoComandoInviato = true;
                        // Each row is sent as one unit priced at its line total. For example,
                        // Quantita 3, PrezzoUnitario 2.50 and TotaleDiRiga 7.50 become a single
                        // return of 7.50 at quantity 1. Quantita, RepartoStampaFiscale and
                        // AliquotaIva.Percentuale are cast without a DBNull check and must hold
                        // int, int and decimal. PrezzoUnitario and TotaleDiRiga fall back to 0
                        // when DBNull.
                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            decimal percIVA = (decimal)rowDett["AliquotaIva.Percentuale"];
                            axon.Reso(descrizioneVendita, reparto, totaleRiga, 1,totaleRiga , "", percIVA);
                        }
                        // A positive discount is sent as a subtotal followed by a
                        // value-off-subtotal modifier labelled with the localized SCONTO text. The
                        // discount is therefore placed after all item lines and before the fixed
                        // lines.
                        if (sconto > 0)
                        {
                            stampanteFiscale.StampaSubtotale();
                            stampanteFiscale.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, sconto, Multilingua.GetRisorsa("SCONTO", mLingua), string.Empty);
                        }
                        // The fixed lines follow the discount and precede the barcodes and the
                        // payment in this case.
                        stampanteFiscale.StampaRigheFisse(righeFisse);
                        if (barcode != null && barcode.Length > 0)
                        {
                            // IsLanciaEccezioneInErrore is turned off while the CODE39 barcodes
                            // are sent and set back to true afterwards. It is restored to true,
                            // not to whatever value it had before the loop.
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        // The payment is always sent as 0.0 in cash, whatever the return total,
                        // with an empty description.
                        stampanteFiscale.StampaPagamento(0.0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                        stampanteFiscale.FineStampaFiscale();
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.RegCassaMicrelec:
                        // Micrelec has no credit-note bracket here. The return is emulated inside
                        // a normal fiscal receipt, where each row is first printed as a sale and
                        // then as a return with the same department, amount and VAT.
                        stampanteFiscale.InizioStampaFiscale();
                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            decimal percIVA = (decimal)rowDett["AliquotaIva.Percentuale"];
                            (stampanteFiscale as garbeTo.RegCassaMicrelec).StampaRigaArticolo(descrizioneVendita, reparto, totaleRiga, 1, totaleRiga, "", percIVA);
                            // Set after the first sale line, so a receipt opened with no item rows
                            // leaves the flag unchanged.
                            isPrimoComandoInviato = true;
                            // The return line text is the localized ResoReparto pattern with the
                            // department number in its first placeholder, not the item
                            // description.
                            string testoReso = String.Format(Multilingua.GetRisorsa("ResoReparto", mLingua), reparto.ToString());
                            (stampanteFiscale as garbeTo.RegCassaMicrelec).ResoArticolo(testoReso, reparto, totaleRiga, 1, totaleRiga, "", percIVA);
                        }
                        //Stampa righe fisse
                        stampanteFiscale.StampaRigheFisse(righeFisse);
                        if (barcode != null && barcode.Length > 0)
                        {
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        //Stampa pagamento
                        stampanteFiscale.StampaPagamento(0.0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                        // Closed with ChiudiScontrino(false) before FineStampaFiscale.
                        // StampaScontrinoFiscale passes the negated partial-cut setting to the
                        // same call instead.
                        stampanteFiscale.ChiudiScontrino(false);
                        stampanteFiscale.FineStampaFiscale();
                        break;

                    case ImpostazioniStampante.TipoStampanteFiscale.RegCassaSweda:
                    case ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron:
                        // Same sale-then-return emulation as Micrelec, but through the interface
                        // methods. The sale line gets VAT 0.0, and the return takes only
                        // description, department and amount.
                        stampanteFiscale.InizioStampaFiscale();
                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            stampanteFiscale.StampaRigaArticolo(descrizioneVendita, reparto, totaleRiga, 1, totaleRiga, 0.0m);
                            isPrimoComandoInviato = true;
                            stampanteFiscale.Reso(descrizioneVendita,reparto, totaleRiga);
                        }
                        //Prepara stampa righe fisse
                        stampanteFiscale.ComandoPreStampaPagamenti();
                        //Stampa righe fisse
                        if ((valore.ImpostazioniStampante.TipoFiscale != ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom && valore.ImpostazioniStampante.TipoFiscale != ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron) ||
                            (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron && !(Boolean)stampanteFiscale.GetType().InvokeMember("StampaRigheFisseDopoTotale", BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, stampanteFiscale, null)))
                        {
                            // In this case TipoFiscale is Sweda or Ditron, never FiscaleCustom.
                            // Sweda always enters this block, so its fixed lines precede the
                            // payment. For Ditron, the public StampaRigheFisseDopoTotale property
                            // is read by reflection: false runs this block, while true skips it
                            // and runs the block after the payment, so exactly one of the two
                            // runs. A missing property makes InvokeMember throw.
                            stampanteFiscale.StampaRigheFisse(righeFisse);
                            if (barcode != null && barcode.Length > 0)
                            {
                                stampanteFiscale.IsLanciaEccezioneInErrore = false;
                                foreach (string s in barcode)
                                {
                                    stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                                }
                                stampanteFiscale.IsLanciaEccezioneInErrore = true;
                            }
                        }
                        //Stampa pagamento
                        stampanteFiscale.StampaPagamento(0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                        if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom ||
                             (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron && (Boolean)stampanteFiscale.GetType().InvokeMember("StampaRigheFisseDopoTotale", BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, stampanteFiscale, null)))
                        {
                            // Reached only by Ditron when StampaRigheFisseDopoTotale is true. The
                            // fixed lines and barcodes then follow the payment and come just
                            // before the receipt is closed.
                            stampanteFiscale.StampaRigheFisse(righeFisse);
                            if (barcode != null && barcode.Length > 0)
                            {
                                stampanteFiscale.IsLanciaEccezioneInErrore = false;
                                foreach (string s in barcode)
                                {
                                    stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                                }
                                stampanteFiscale.IsLanciaEccezioneInErrore = true;
                            }
                        }

                        //Chiude lo scontrino
                        stampanteFiscale.ChiudiScontrino(false);
                        // FineStampaFiscale comes after ChiudiScontrino, the same closing pair the
                        // Micrelec case uses.
                        stampanteFiscale.FineStampaFiscale();
                        break;

                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoff:
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoffDiretto:
                        //Se la stampante supporta la funzione li usa
                        garbeTo.StampanteFiscaleXonXoff xonxoff = stampante as garbeTo.StampanteFiscaleXonXoff;
                        // The as cast gives null if the object is not a StampanteFiscaleXonXoff,
                        // and reading IsSupportaNotaDiCredito then throws. With credit-note
                        // support, the body is printed by StampaScontrinoFiscaleInterna inside the
                        // credit-note bracket, with its three extra arguments null, the same call
                        // StampaScontrinoFiscale makes.
                        if (xonxoff.IsSupportaNotaDiCredito)
                        {
                            xonxoff.InizioNotaDiCredito();
                            isPrimoComandoInviato = true;
                            StampaScontrinoFiscaleInterna(stampanteFiscale, valore, null, null, null);
                            xonxoff.FineStampaFiscale();
                        }
                        else
                        {
                            //Se la stampante non supporta i comandi per la nota di credito emula uno scontrino.
                            stampanteFiscale.InizioStampaFiscale();
                            // Without credit-note support, the return is emulated as in the Sweda
                            // and Ditron case: for each row, a sale line with VAT 0.0 is followed
                            // by a matching return.
                            foreach (DataRow rowDett in contenuto.Tabella.Rows)
                            {
                                string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                                int quantita = (int)rowDett["Quantita"];
                                decimal prezzoUnitario = 0;
                                if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                    prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                                int reparto = (int)rowDett["RepartoStampaFiscale"];
                                decimal totaleRiga = 0;
                                if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                    totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                                stampanteFiscale.StampaRigaArticolo(descrizioneVendita, reparto, totaleRiga, 1,totaleRiga, 0.0m);
                                isPrimoComandoInviato = true;
                                stampanteFiscale.Reso(descrizioneVendita,reparto, totaleRiga);
                            }
                            //Prepara stampa righe fisse
                            stampanteFiscale.ComandoPreStampaPagamenti();
                            //Stampa righe fisse
                            if (valore.ImpostazioniStampante.TipoFiscale != ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom ||
                                (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron && !(Boolean)stampanteFiscale.GetType().InvokeMember("StampaRigheFisseDopoTotale", BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, stampanteFiscale, null)))
                            {
                                // TipoFiscale here is FiscaleXonXoff or FiscaleXonXoffDiretto, so
                                // the first test (not FiscaleCustom) is always true. In this path
                                // the fixed lines always print before the payment, and the block
                                // after the payment never runs.
                                stampanteFiscale.StampaRigheFisse(righeFisse);
                                if (barcode != null && barcode.Length > 0)
                                {
                                    stampanteFiscale.IsLanciaEccezioneInErrore = false;
                                    foreach (string s in barcode)
                                    {
                                        stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                                    }
                                    stampanteFiscale.IsLanciaEccezioneInErrore = true;
                                }
                            }
                            //Stampa pagamento
                            stampanteFiscale.StampaPagamento(0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                            if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom ||
                                (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron && (Boolean)stampanteFiscale.GetType().InvokeMember("StampaRigheFisseDopoTotale", BindingFlags.GetProperty | BindingFlags.Instance | BindingFlags.Public, null, stampanteFiscale, null)))
                            {
                                stampanteFiscale.StampaRigheFisse(righeFisse);
                                if (barcode != null && barcode.Length > 0)
                                {
                                    stampanteFiscale.IsLanciaEccezioneInErrore = false;
                                    foreach (string s in barcode)
                                    {
                                        stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                                    }
                                    stampanteFiscale.IsLanciaEccezioneInErrore = true;
                                }
                            }
                            // Closing order matches the Sweda and Ditron case:
                            // ChiudiScontrino(false), then FineStampaFiscale.
                            stampanteFiscale.ChiudiScontrino(false);
                            stampanteFiscale.FineStampaFiscale();
                        }
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom:
                        garbeTo.StampanteCustom custom = stampante as garbeTo.StampanteCustom;
                        // The Custom printer gets a true credit note. Its body comes from
                        // StampaScontrinoFiscaleInterna, as in the XonXoff branch with credit-note
                        // support, so no fixed-line, discount or payment command is issued from
                        // this method.
                        custom.InizioNotaDiCredito();
                        isPrimoComandoInviato = true;
                        StampaScontrinoFiscaleInterna(stampanteFiscale, valore, null, null, null);
                        // The credit note is closed with the progressive number cast straight to
                        // int, so an int64 or string value in that column throws
                        // InvalidCastException.
                        custom.FineNotaDiCredito((int)cassaRow["NumeroProgressivo"]);
                        custom.FineStampaFiscale();
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90:
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAsemEpson:
                        garbeTo.StampanteEpson epson = stampante as garbeTo.StampanteEpson;
                        // The Asem Epson variant limits descriptions to 38 characters before the
                        // credit note starts. For FP90 the object's current
                        // NumeroCaratteriDescrizione is left as it is.
                        if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleAsemEpson)
                            epson.NumeroCaratteriDescrizione = 38;
                        epson.InizioNotaDiCredito();
                        isPrimoComandoInviato = true;
                        // The Epson return takes only description, department and line total.
                        // Quantita, PrezzoUnitario and AliquotaIva.Percentuale are not read in
                        // this loop, so those columns may be DBNull for this printer.
                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            epson.Reso(descrizioneVendita, reparto, totaleRiga);
                        }
                        if (sconto > 0)
                        {
                            epson.StampaSubtotale();
                            // This modifier overload takes no label, unlike the other cases that
                            // pass the localized SCONTO text.
                            epson.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, sconto);
                        }
                        epson.StampaRigheFisse(righeFisse);
                        if (barcode != null && barcode.Length > 0)
                        {
                            // Barcodes are sent through the interface variable, with error
                            // exceptions switched off as in the other cases.
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        epson.StampaPagamento(0.0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.FiscaleSuFile:
                        stampanteFiscale.InizioStampaFiscale();
                        (stampanteFiscale as garbeTo.StampanteFiscaleGenerica).InizioPraticaDiReso();
                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            decimal percIVA = (decimal)rowDett["AliquotaIva.Percentuale"];
                            (stampanteFiscale as garbeTo.StampanteFiscaleGenerica).Reso(descrizioneVendita,reparto, totaleRiga, percIVA);
                            // Set after the first row's return, so with an empty item table the
                            // flag is not set in this case.
                            isPrimoComandoInviato = true;
                        }
                        if (sconto > 0)
                        {
                            stampanteFiscale.StampaSubtotale();
                            stampanteFiscale.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, sconto, Multilingua.GetRisorsa("SCONTO", mLingua), string.Empty);
                        }
                        stampanteFiscale.StampaRigheFisse(righeFisse);
                        if (barcode != null && barcode.Length > 0)
                        {
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        // The zero cash payment is sent only when FinePraticaDiReso returns false.
                        // When it returns true, the document goes straight to FineStampaFiscale
                        // with no payment command.
                        if(!(stampanteFiscale as garbeTo.StampanteFiscaleGenerica).FinePraticaDiReso())
                        {
                            stampanteFiscale.StampaPagamento(0.0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                        }
                        stampanteFiscale.FineStampaFiscale();
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.RegCassaOlivetti57mm:
                        garbeTo.RegElaOlivetti regOlivetti57mm = stampante as garbeTo.RegElaOlivetti;
                        // For the 57mm model the paper type is set after InizioStampaFiscale and
                        // before the credit note opens. The 80mm case below sets it before
                        // InizioStampaFiscale.
                        regOlivetti57mm.InizioStampaFiscale();
                        regOlivetti57mm.SetTipoCarta(garbeTo.RegElaOlivetti.TipoCarta.Tipo57mm);
                        regOlivetti57mm.InizioNotaDiCredito();

                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            decimal percIVA = (decimal)rowDett["AliquotaIva.Percentuale"];
                            // Built with the same arguments as descrizioneVendita, so both strings
                            // hold the same text; the return command receives this one.
                            string descrizioneVenditaReso = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            isPrimoComandoInviato = true;
                            // Olivetti's return takes description, department, the line total as
                            // price, quantity 1, the line total again and the row VAT.
                            regOlivetti57mm.Reso(descrizioneVenditaReso, reparto, totaleRiga, 1,totaleRiga, percIVA);
                        }
                        if (sconto > 0)
                        {
                            stampanteFiscale.StampaSubtotale();
                            stampanteFiscale.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, sconto, Multilingua.GetRisorsa("SCONTO", mLingua), string.Empty);
                        }
                        // Olivetti ends the return amount with StampaPagamentoReso and the
                        // localized TotReso label instead of a zero cash payment. The fixed lines
                        // and barcodes come after it, not before.
                        regOlivetti57mm.StampaPagamentoReso(Multilingua.GetRisorsa("TotReso", mLingua));
                        regOlivetti57mm.StampaRigheFisse(righeFisse);
                        if (barcode != null && barcode.Length > 0)
                        {
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        regOlivetti57mm.FineStampaFiscale();
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.RegCassaOlivetti80mm:
                        garbeTo.RegElaOlivetti regOlivetti80mm = stampante as garbeTo.RegElaOlivetti;
                        // Here the paper type is set before the fiscal start, the reverse of the
                        // 57mm order; the rest of the case matches the 57mm sequence.
                        regOlivetti80mm.SetTipoCarta(garbeTo.RegElaOlivetti.TipoCarta.Tipo80mm);
                        regOlivetti80mm.InizioStampaFiscale();
                        regOlivetti80mm.InizioNotaDiCredito();

                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            decimal percIVA = (decimal)rowDett["AliquotaIva.Percentuale"];
                            string descrizioneVenditaReso = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            isPrimoComandoInviato = true;
                            regOlivetti80mm.Reso(descrizioneVenditaReso, reparto, totaleRiga, 1,totaleRiga ,percIVA);
                        }
                        if (sconto > 0)
                        {
                            stampanteFiscale.StampaSubtotale();
                            stampanteFiscale.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, sconto, Multilingua.GetRisorsa("SCONTO", mLingua), string.Empty);
                        }
                        // As in the 57mm case, the TotReso payment line precedes the fixed lines
                        // and barcodes.
                        regOlivetti80mm.StampaPagamentoReso(Multilingua.GetRisorsa("TotReso", mLingua));
                        regOlivetti80mm.StampaRigheFisse(righeFisse);
                        if (barcode != null && barcode.Length > 0)
                        {
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        regOlivetti80mm.FineStampaFiscale();
                        break;
                    case ImpostazioniStampante.TipoStampanteFiscale.RegCassaRCH:
                        garbeTo.RegCassaRCH regRCH = stampante as garbeTo.RegCassaRCH;
                        // Notification is switched on before the fiscal document opens and is left
                        // on when the case ends.
                        regRCH.InviaNotificaStampante = true;
                        regRCH.InizioStampaFiscale();
                        foreach (DataRow rowDett in contenuto.Tabella.Rows)
                        {
                            string descrizioneVendita = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            int quantita = (int)rowDett["Quantita"];
                            decimal prezzoUnitario = 0;
                            if (rowDett["PrezzoUnitario"] != DBNull.Value)
                                prezzoUnitario = (decimal)rowDett["PrezzoUnitario"];
                            int reparto = (int)rowDett["RepartoStampaFiscale"];
                            decimal totaleRiga = 0;
                            if (rowDett["TotaleDiRiga"] != DBNull.Value)
                                totaleRiga = (decimal)rowDett["TotaleDiRiga"];
                            decimal percIVA = (decimal)rowDett["AliquotaIva.Percentuale"];
                            string descrizioneVenditaReso = GetDescrizioneVendita(rowDett, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                            isPrimoComandoInviato = true;
                            // RCH returns each row as one unit at its line total with the row VAT,
                            // like the Olivetti models.
                            regRCH.Reso(descrizioneVenditaReso, reparto, totaleRiga, 1,totaleRiga ,percIVA);
                        }
                        if (sconto > 0)
                        {
                            stampanteFiscale.StampaSubtotale();
                            stampanteFiscale.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, sconto, Multilingua.GetRisorsa("SCONTO", mLingua), string.Empty);
                        }
                        regRCH.StampaRigheFisse(righeFisse);
                        regRCH.StampaPagamento(0.0m, garbeTo.Enumerazioni.TipoPagamento.Contanti, "");
                        regRCH.FineStampaFiscale();
                        // RCH prints the fixed lines and the payment and ends the fiscal document
                        // before any barcode is sent. The barcodes therefore fall after the fiscal
                        // part, and FineStampaNonFiscale closes that trailing section even when
                        // there are no barcodes.
                        if (barcode != null && barcode.Length > 0)
                        {
                            stampanteFiscale.IsLanciaEccezioneInErrore = false;
                            foreach (string s in barcode)
                            {
                                stampanteFiscale.StampaBarcode(s, garbeTo.Enumerazioni.EnumCodiciABarre.CODE39);
                            }
                            stampanteFiscale.IsLanciaEccezioneInErrore = true;
                        }
                        regRCH.FineStampaNonFiscale();
                        break;
                    default:
                        // Any other fiscal type throws with the localized ErrResoNonGestito
                        // message, formatted with the printer's general Tipo (not TipoFiscale) and
                        // a period. This happens after the fixed lines were built but before any
                        // printer command in this method.
                        throw new Exception(
                                    String.Format(Multilingua.GetRisorsa("ErrResoNonGestito", mLingua), valore.ImpostazioniStampante.Tipo.ToString(), ".")
                                    );
                }
            }
            #endregion
        }
        #endregion

        #region StampaScontrinoFiscale
        /// <summary>
        /// Stampa uno scontrino fiscale
        /// </summary>
        private void StampaScontrinoFiscale(garbeTo.IStampanteFiscale stampante, ValoreStampa valore)
        {
            // Opens the fiscal document, lets StampaScontrinoFiscaleInterna print the body with
            // its three optional arguments null, then closes and ends it. The order is the same
            // open, body, ChiudiScontrino, FineStampaFiscale used by the emulated return paths.
            stampante.InizioStampaFiscale();
            StampaScontrinoFiscaleInterna(stampante, valore, null, null, null);
            // The cut flag is the negation of TaglioCartaParziale: with partial cut enabled the
            // call is ChiudiScontrino(false), with it disabled ChiudiScontrino(true).
            stampante.ChiudiScontrino(!valore.ImpostazioniStampante.TaglioCartaParziale);
            // FineStampaFiscale must follow ChiudiScontrino; it is the last command for the
            // receipt.
            stampante.FineStampaFiscale();
        }
        #endregion
    }
}
