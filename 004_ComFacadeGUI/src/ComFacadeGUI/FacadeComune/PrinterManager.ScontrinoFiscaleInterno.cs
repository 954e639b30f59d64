/*
 * Prints a fiscal receipt from a print value whose header table's first row carries the totals and
 * payment amounts. The main method reads those amounts and finds the detail tables by print title.
 * It then drives the printer in a fixed order: item rows, voids, subtotal,
 * discount/service/rounding modifiers, the customer tax id, courtesy lines, invoice data and
 * payments. Where courtesy lines, POS ticket lines and barcodes fall, before or after payments,
 * depends on the printer's concrete type. The instance flag isDatiScontrinoInviati is cleared on
 * entry and set again only when the whole sequence finishes without an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using frwsys;
using garbeTo;
using static garbeTo.Enumerazioni;

namespace ComFacadeGUI.FacadeComune
{
    public partial class PrinterManager
    {
        /// <summary>
        /// righeDatiFattura may be null or empty, and then no invoice block is printed.
        /// clienteCodiceFiscale and clientePartitaIva are only forwarded to the Axon printer's
        /// invoice call.
        /// </summary>
        private void StampaScontrinoFiscaleInterna(IStampanteFiscale stampante, ValoreStampa valore, string[] righeDatiFattura, string clienteCodiceFiscale, string clientePartitaIva)
        {
            // Cleared first so that any exception thrown further down, such as the paper-out
            // check, leaves the flag false. It becomes true only on the last statement.
            isDatiScontrinoInviati = false;
            
            bool UsaModelloDefault;
            bool isRigheDaValorizzareConSeparatore;

            // Row 0 of the header table is the receipt summary. An empty header table makes this
            // indexer throw before anything is printed.
            DataRow riepilogoDT = valore.Testata.Tabella.Rows[0];
            TableFacade tfElementi = null;
            TableFacade tfElementiIvaEsente = null;
            TableFacade tfStorno = null;
            TableFacade tfIvaScorporo = null;
            FormatoDescrizioneRigaScontrino formatoDescrRiga = valore.ImpostazioniStampante.FormatoRigaScontrino;
            FormatoDescrizioneRigaScontrino formatoDescrAggiuntiva = valore.ImpostazioniStampante.FormatoRigaAggiuntivaScontrino;
            bool isStampaDettagliAggiuntivi = valore.ImpostazioniStampante.IsStampaRigaAggiuntivaScontrino;
            bool isStampaPagamenti = valore.ImpostazioniStampante.IsStampaDettaglioPagamentiScontrino;
            bool isStampaComponenti = valore.ImpostazioniStampante.IsStampaComponenti;
            bool isStampaDettaglioRiepilogativaFisse = valore.ImpostazioniStampante.IsStampaDettaglioRiepilogativa;
            decimal totaleScontrino = 0.0M;
            // Ricevuto is unboxed without a DBNull check, so that column must always hold a
            // decimal. It is the amount later printed as cash when no payment detail applies.
            decimal totaleScontrinoTemp = (decimal)riepilogoDT["Ricevuto"];
            decimal sconto = 0.00M;
            decimal servizio = 0.0M;
			decimal totTicketRestaurant = 0.0M;
            decimal totSospesoNoBuoniPasto = 0.0M;
            decimal totContanti = 0.0M;
            decimal totAssegni = 0.0M;
            decimal totCarta = 0.0M;
            decimal totBancomat = 0.0M;
            decimal totAbbuoni = 0.0M;
            string[] ticketPOS = null;

            // Each optional amount stays 0 when its column is null or DBNull. The unboxing cast
            // needs a boxed decimal, so a double or int stored here would throw
            // InvalidCastException.
            if (riepilogoDT["ImportoBuoniPasto"] != null && riepilogoDT["ImportoBuoniPasto"] != DBNull.Value)
            {
                totTicketRestaurant = (decimal)riepilogoDT["ImportoBuoniPasto"];
            }
            if (riepilogoDT["ImportoSospeso"] != null && riepilogoDT["ImportoSospeso"] != DBNull.Value)
            {
                totSospesoNoBuoniPasto = (decimal)riepilogoDT["ImportoSospeso"];
            }
            if (riepilogoDT["ImportoContanti"] != null && riepilogoDT["ImportoContanti"] != DBNull.Value)
            {
                totContanti = (decimal)riepilogoDT["ImportoContanti"];
            }
            if (riepilogoDT["ImportoAssegno"] != null && riepilogoDT["ImportoAssegno"] != DBNull.Value)
            {
                totAssegni = (decimal)riepilogoDT["ImportoAssegno"];
            }
            if (riepilogoDT["ImportoCartaCredito"] != null && riepilogoDT["ImportoCartaCredito"] != DBNull.Value)
            {
                totCarta = (decimal)riepilogoDT["ImportoCartaCredito"];
            }
            if (riepilogoDT["ImportoBancomat"] != null && riepilogoDT["ImportoBancomat"] != DBNull.Value)
            {
                totBancomat = (decimal)riepilogoDT["ImportoBancomat"];
            }
            if (riepilogoDT["Sconto"] != null && riepilogoDT["Sconto"] != DBNull.Value)
            {
                sconto = (decimal)riepilogoDT["Sconto"];
            }
            if (riepilogoDT["Servizio"] != null && riepilogoDT["Servizio"] != DBNull.Value)
            {
                servizio = (decimal)riepilogoDT["Servizio"];
            }
            if (riepilogoDT["AbbuonoFinale"] != null && riepilogoDT["AbbuonoFinale"] != DBNull.Value)
            {
                totAbbuoni = (decimal)riepilogoDT["AbbuonoFinale"];
            }
            // TicketPos is optional in the schema. When present, its text is split on CRLF with
            // empty entries kept, so "A\r\n\r\nB" gives three lines, which are appended after the
            // courtesy lines wherever those are printed.
            if (valore.Testata.Tabella.Columns.Contains("TicketPos"))
            {
                if (riepilogoDT["TicketPos"] != null && riepilogoDT["TicketPos"] != DBNull.Value)
                {
                    ticketPOS = ((string)riepilogoDT["TicketPos"]).Split(new string[] { "\r\n" }, StringSplitOptions.None);
                }
            }
            // Separator-based grouping by department is only honoured when the document-model flag
            // is set. Otherwise it stays false whatever the printer settings say.
            UsaModelloDefault = (bool)riepilogoDT["UsaModelloDocumento"];
            isRigheDaValorizzareConSeparatore = false;
            if (UsaModelloDefault)
            {
                isRigheDaValorizzareConSeparatore = valore.ImpostazioniStampante.IsRaggruppaPerReparti;
            }

            #region Ricerca tabelle

            // Tables are matched by exact title. If two tables match the same title, the last one
            // wins, and any kind not found stays null and is passed on as null to the helpers
            // below.
            foreach (TableFacade tabellaDetail in valore.Detail)
            {
                if (tabellaDetail.TitoloStampa == "Piatti" || tabellaDetail.TitoloStampa == "Articoli")
                {
                    tfElementi = tabellaDetail;
                }
                if (tabellaDetail.TitoloStampa == "ScorporoIva")
                {
                    tfIvaScorporo = tabellaDetail;
                }
                if (tabellaDetail.TitoloStampa == "StornoPagamento")
                {
                    tfStorno = tabellaDetail;
                }
                if (tabellaDetail.TitoloStampa == "PiattiIvaEsente" || tabellaDetail.TitoloStampa == "ArticoliIvaEsente")
                {
                    tfElementiIvaEsente = tabellaDetail;
                }
            }

            #endregion

            #region Stampe

            DataTable storniScontati = null;
            // Returns the sum of the printed item rows, which is later compared with
            // TotaleDocumento to derive the rounding amount. It also outputs, through
            // storniScontati, rows that still have to be voided.
            totaleScontrino = StampaInternaRigheScontrino(stampante, UsaModelloDefault, isRigheDaValorizzareConSeparatore, tfElementi, tfIvaScorporo, formatoDescrRiga, formatoDescrAggiuntiva, isStampaDettagliAggiuntivi, isStampaComponenti, isStampaDettaglioRiepilogativaFisse, valore.StringaValuta, out storniScontati, valore.ImpostazioniStampante.OrdinamentoRigheConto, valore.ImpostazioniStampante.IsOrdinamentoDiscendente);
            // Voids derived from the rows collected above go first, and the explicit void-payment
            // table follows on the next line.
            StampaInternaRigheDaStornare(stampante, valore, tfElementi, tfStorno, storniScontati);
            StampaRigheStorniScontrino(stampante, tfStorno, tfElementi, valore.ImpostazioniStampante.IsStampaStorniComeSconti, valore.ImpostazioniStampante.StorniPerRiga, mLingua);
            // The modifiers printed next are all of the subtotal kinds, so the subtotal is issued
            // before them.
            stampante.StampaSubtotale();
            decimal totDocumento = (decimal)riepilogoDT["TotaleDocumento"];
            StampaInternaModificatoriScontrino(stampante, sconto, servizio, totaleScontrino, totDocumento, mLingua);
            
            // La RT è costretta a stampare l'ultima riga sullo scontrino
            if ((!(stampante is StampanteEpson)) && (!(stampante is RegCassaRCH)))
            {
                // Epson and RCH printers are excluded from this one-line paper feed.
                stampante.AvanzamentoCarta(1);
            }

            // When the id passes the tax-code or VAT-number check, the printer is asked to print
            // it as the customer id. The boolean result decides whether the id must also appear
            // among the courtesy lines.
            string idScontrinoParlante = (string)riepilogoDT["IdScontrinoParlante"];
            bool isStampatoCFeIDConto = false;
            if (!string.IsNullOrEmpty(idScontrinoParlante))
            {
                if (Utility.ControllaCodiceFiscale(idScontrinoParlante) || Utility.ControllaPartitaIva(idScontrinoParlante))
                {
                    // Exceptions are switched off around the call so that a printer refusal comes
                    // back as false instead of aborting the receipt. They are switched on again
                    // right after.
                    stampante.IsLanciaEccezioneInErrore = false;
                    isStampatoCFeIDConto = stampante.StampaCodFiscPIva(idScontrinoParlante.ToUpper()); //ritorna true se riesce a stampare il codice fiscale o P.iva come idscontrinoparlante
                    stampante.IsLanciaEccezioneInErrore = true;
                }
            }

            string[] righeFisse;
            string[] barCodeDaStampare = null;

            // With no courtesy template configured, the built-in layout is used. Passing
            // !isStampatoCFeIDConto asks it to include the id only when the dedicated command did
            // not print it. This branch never produces barcodes.
            if (string.IsNullOrEmpty(valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale))
            {
                righeFisse = GetRigheFisse(riepilogoDT, tfElementi == null ? null : tfElementi.Tabella, isRigheDaValorizzareConSeparatore, !isStampatoCFeIDConto, false, stampante.NumMaxRigheFisse, stampante.NumeroColonne, mLingua);
            }
            else
            {
                // If the id was not printed by the dedicated command, it is appended to the
                // template after a blank line. This includes ids that failed both checks above.
                // The text is written into the settings object itself, not into a local copy.
                if (!isStampatoCFeIDConto && !string.IsNullOrEmpty(idScontrinoParlante))
                {                    
                    valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale += "\r\n\r\n";                    

                    // An 11-character id is formatted with the PIVA resource, and any other length
                    // with CF1. For example, a 16-character tax code uses CF1.
                    if (idScontrinoParlante.Length == 11)
                    {
                        valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale += string.Format(Multilingua.GetRisorsa("PIVA", mLingua), idScontrinoParlante.ToString());
                    }
                    else
                    {
                        valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale += string.Format(Multilingua.GetRisorsa("CF1", mLingua), idScontrinoParlante.ToString());                    
                    }
                    
                }

                // The template overload fills the placeholders with the values computed by
                // GetValoriRigheFisse. It can hide empty fields and returns any barcodes found
                // through barCodeDaStampare.
                righeFisse = GetRigheFisse(valore.ImpostazioniStampante.RigheCortesiaStampanteFiscale,
                    valore.ImpostazioniStampante.NascondiCampiVuotiInRigheCortesia,
                    GetValoriRigheFisse(riepilogoDT, tfElementi == null ? null : tfElementi.Tabella, tfElementiIvaEsente == null ? null : tfElementiIvaEsente.Tabella, stampante.NumeroColonne, isRigheDaValorizzareConSeparatore, mLingua),
                    out barCodeDaStampare);
            }

            // Printers other than Custom and Olivetti get their courtesy lines here, before
            // payments. Custom and Olivetti get theirs after payments.
            if (!(stampante is StampanteCustom) && !(stampante is RegElaOlivetti))
            {
                // Stampe Conto per le stampanti che mi richiedono le righe fiscali dopo il comando di totale
                if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron)
                {
                    // For Ditron, the public instance property StampaRigheFisseDopoTotale is read
                    // by reflection on the concrete type. If it is false, the lines are printed
                    // now; if it is true, they are deferred to the branch after payments.
                    if (!(bool)stampante.GetType().InvokeMember("StampaRigheFisseDopoTotale", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, stampante, null))
                    {
                        List<string> righeDaStampare = new List<string>();
                        righeDaStampare.AddRange(righeFisse);
                        if (ticketPOS != null)
                        {
                            righeDaStampare.AddRange(ticketPOS);
                        }
                        stampante.StampaRigheFisse(righeDaStampare.ToArray());
                        // Barcodes are sent as EAN13 with exceptions suppressed, so one rejected
                        // code does not stop the rest or the receipt.
                        if (barCodeDaStampare != null && barCodeDaStampare.Length>0)
                        {
                            stampante.IsLanciaEccezioneInErrore = false;
                            foreach (string bcd in barCodeDaStampare)
                            {
                                stampante.StampaBarcode(bcd, EnumCodiciABarre.EAN13);
                            }
                            stampante.IsLanciaEccezioneInErrore = true;
                        }
                    }
                }
                else
                {
                    // Every other printer type prints its lines now. RCH is the exception for
                    // barcodes, which it only gets after payments.
                    List<string> righeDaStampare = new List<string>();
                    righeDaStampare.AddRange(righeFisse);
                    if (ticketPOS != null)
                    {
                        righeDaStampare.AddRange(ticketPOS);
                    }
                    stampante.StampaRigheFisse(righeDaStampare.ToArray());
                    if (!(stampante is RegCassaRCH)) // La RCH se mando il barcode nell'area fiscale si incarta.
                    {
                        if (barCodeDaStampare != null && barCodeDaStampare.Length > 0)
                        {
                            stampante.IsLanciaEccezioneInErrore = false;
                            foreach (string bcd in barCodeDaStampare)
                            {
                                stampante.StampaBarcode(bcd, EnumCodiciABarre.EAN13);
                            }
                            stampante.IsLanciaEccezioneInErrore = true;
                        }
                    }
                }
            }

            //Controllo se è stata stampata la carta da scontrino
            StatoStampante statoStampante = stampante.GetStatoStampante();
            // The paper state is checked after the fiscal rows. Running out of paper throws
            // ErroreInterno before invoice data and payments, leaving isDatiScontrinoInviati
            // false.
            if (statoStampante == StatoStampante.CartaEsaurita)
            {
                throw new ErroreInterno(Multilingua.GetRisorsa("ErrCartaEsaurita",mLingua));                
            }

            //QUANDO MODELLO FISCALE EXON
            if (righeDatiFattura != null && righeDatiFattura.Length>0)
            {
                // The printer-type checks are independent ifs, not else-ifs, and a type matching
                // none of them prints no invoice data. XonXoff gets one command per line, RCH gets
                // the lines as fixed rows, Axon gets the array plus both customer ids, and the
                // generic printer gets a single command joined with CRLF.
                if (stampante is StampanteFiscaleXonXoff)
                {
                    foreach (string riga in righeDatiFattura)
                    {
                        ((StampanteFiscaleXonXoff)stampante).StampaDatiClienteFattura(riga);
                    }
                }
                if (stampante is RegCassaRCH)
                {
                    stampante.StampaRigheFisse(righeDatiFattura);
                }
                if (stampante is StampanteAxon)
                {
                    ((StampanteAxon)stampante).StampaDatiClienteFattura(righeDatiFattura, clienteCodiceFiscale, clientePartitaIva);
                }
                if (stampante is StampanteFiscaleGenerica)
                {
                    ((StampanteFiscaleGenerica)stampante).StampaComando(String.Join("\r\n", righeDatiFattura));
                }
            }
            //************************** FINE DATI FATTURA ***********************//


            stampante.ComandoPreStampaPagamenti();
            // The header's Ricevuto value is passed as the cash amount used when no detailed
            // payment split applies.
            StampaInternaPagamentiScontrino(stampante, isStampaPagamenti, totaleScontrinoTemp, totTicketRestaurant, totContanti, totCarta, totAssegni, totBancomat, totSospesoNoBuoniPasto, totAbbuoni, mLingua);

            // Stampa custom fiscale! Se la lascio in StampaInternaModificatoriScontrino non viene stampata la riga cortesia

            if (stampante is RegElaOlivetti)
            {
                // Olivetti and Custom print courtesy lines, ticket lines and barcodes only after
                // the payments.
                List<string> righeDaStampare = new List<string>();
                righeDaStampare.AddRange(righeFisse);
                if (ticketPOS != null)
                {
                    righeDaStampare.AddRange(ticketPOS);
                }
                stampante.StampaRigheFisse(righeDaStampare.ToArray());
                if (barCodeDaStampare != null && barCodeDaStampare.Length > 0)
                {
                    stampante.IsLanciaEccezioneInErrore = false;
                    foreach (string bcd in barCodeDaStampare)
                    {
                        stampante.StampaBarcode(bcd, EnumCodiciABarre.EAN13);
                    }
                    stampante.IsLanciaEccezioneInErrore = true;
                }
            }
            else if (stampante is StampanteCustom)
            {                    
                List<string> righeDaStampare = new List<string>();
                righeDaStampare.AddRange(righeFisse);
                if (ticketPOS != null)
                {
                    righeDaStampare.AddRange(ticketPOS);
                }
                stampante.StampaRigheFisse(righeDaStampare.ToArray());
                if (barCodeDaStampare != null && barCodeDaStampare.Length > 0)
                {
                    stampante.IsLanciaEccezioneInErrore = false;
                    foreach (string bcd in barCodeDaStampare)
                    {
                        stampante.StampaBarcode(bcd, EnumCodiciABarre.EAN13);
                    }
                    stampante.IsLanciaEccezioneInErrore = true;
                }

                // With no display message set, the total is shown on the customer display in 20
                // characters. For a due amount of 12.50 the amount text is "12.50", 5 characters,
                // so the label is right-padded to 15. A label longer than 15 is not truncated, and
                // the line then exceeds 20.
                if (string.IsNullOrEmpty(valore.MessaggioDisplay))
                {
                    string strTotBuonoPasto = ((decimal)riepilogoDT["TotaleDaPagare"]).ToString("#0.00");
                    string strTotaleDue = Multilingua.GetRisorsa("Totale",mLingua) + " " + valore.StringaValuta;
                    string strVisualizzato = strTotaleDue.PadRight(20 - strTotBuonoPasto.Length) + strTotBuonoPasto;
                    ((StampanteCustom)stampante).VisualizzaMessaggioDisplay(strVisualizzato);
                }
            }
            else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron && (bool)stampante.GetType().InvokeMember("StampaRigheFisseDopoTotale", System.Reflection.BindingFlags.GetProperty | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.Public, null, stampante, null))
            {
                // Ditron printers whose StampaRigheFisseDopoTotale property is true print their
                // deferred lines here. This is the same reflection read as above, so both branches
                // cannot fire for one printer.
                List<string> righeDaStampare = new List<string>();
                righeDaStampare.AddRange(righeFisse);
                if (ticketPOS != null)
                {
                    righeDaStampare.AddRange(ticketPOS);
                }
                stampante.StampaRigheFisse(righeDaStampare.ToArray());
                if (barCodeDaStampare != null && barCodeDaStampare.Length > 0)
                {
                    stampante.IsLanciaEccezioneInErrore = false;
                    foreach (string bcd in barCodeDaStampare)
                    {
                        stampante.StampaBarcode(bcd, EnumCodiciABarre.EAN13);
                    }
                    stampante.IsLanciaEccezioneInErrore = true;
                }
            }
            else if (stampante is RegCassaRCH)
            {
                // RCH already printed its lines before payments and only prints barcodes here.
                // FineStampaNonFiscale is called only when there was at least one barcode.
                if (barCodeDaStampare != null && barCodeDaStampare.Length > 0)
                {
                    stampante.IsLanciaEccezioneInErrore = false;
                    foreach (string bcd in barCodeDaStampare)
                    {
                        stampante.StampaBarcode(bcd, EnumCodiciABarre.EAN13);
                    }
                    stampante.IsLanciaEccezioneInErrore = true;
                    stampante.FineStampaNonFiscale();
                }
            }
            // Reached only when no step above threw.
            isDatiScontrinoInviati = true;

            #endregion
        }

        /// <summary>
        /// Turns the rows returned by the item-row printing into void rows and prints them through
        /// the same routine as the explicit voids. Nothing happens when there are no rows or no
        /// void table to take the schema from.
        /// </summary>
        private void StampaInternaRigheDaStornare(IStampanteFiscale stampante, ValoreStampa valore, TableFacade tfElementi, TableFacade tfStorno, DataTable righeDaStornare)
        {
            if (righeDaStornare != null && righeDaStornare.Rows.Count > 0 && tfStorno != null)
            {
                // Clone copies only the void table's schema, so the new rows get the columns that
                // StampaRigheStorniScontrino reads.
                DataTable righeStorno = tfStorno.Tabella.Clone();
                foreach (DataRow dtRow in righeDaStornare.Rows)
                {
                    DataRow newRow = righeStorno.NewRow();

                    // Quantity and amount are made positive. A row with quantity -3, description
                    // "Acqua" and total -4.50 becomes "3 X Acqua" at 4.50. A quantity of 1 prints
                    // the description alone. Quantita must be a boxed Int32 and TotaleDiRiga a
                    // boxed decimal.
                    Int32 quantita = Math.Abs((Int32)dtRow["Quantita"]);
                    if (quantita == 1)
                    {
                        newRow["Descrizione"] = dtRow["Descrizione"];
                    }
                    else
                    {
                        newRow["Descrizione"] = quantita + " X " + dtRow["Descrizione"];
                    }

                    // The source column RepartoStampaFiscale is mapped to the void table's
                    // RepartoFiscale.
                    newRow["RepartoFiscale"] = dtRow["RepartoStampaFiscale"];
                    newRow["Importo"] = Math.Abs((Decimal)dtRow["TotaleDiRiga"]);
                    newRow["AliquotaIva.Percentuale"] = dtRow["AliquotaIva.Percentuale"];

                    righeStorno.Rows.Add(newRow);
                }               

                // A fresh TableFacade wraps the built rows so they pass through the same
                // void-printing path as the StornoPagamento table.
                TableFacade tfstorno = new TableFacade(righeStorno);
                StampaRigheStorniScontrino(stampante, tfstorno, tfElementi, valore.ImpostazioniStampante.IsStampaStorniComeSconti, valore.ImpostazioniStampante.StorniPerRiga, mLingua);
            }
        }

        /// <summary>
        /// Without payment detail, only meal vouchers, suspended amounts and write-offs are split
        /// out, and the rest is printed as cash using ricevuto. With detail, every payment kind is
        /// printed on its own, and ricevuto is used only when all of them are zero. In both modes,
        /// individual amounts print only when greater than 0.
        /// </summary>
        private static void StampaInternaPagamentiScontrino(IStampanteFiscale stampante,bool isStampaDettaglioPagamenti, decimal ricevuto, decimal totBuoniPasto, decimal totContanti, decimal totCartaCredito, decimal totAssegni,decimal totBancomat, decimal totSospesoNoBuoniPasto, decimal totAbbuoni, Lingua lingua)
        {
            if (!isStampaDettaglioPagamenti)
            {
                // With no voucher, suspended or write-off amounts, the whole received amount is
                // printed as a single cash payment.
                if (totBuoniPasto.Equals(0) && totSospesoNoBuoniPasto.Equals(0) && totAbbuoni.Equals(0))
                {
                    stampante.StampaPagamento(ricevuto, TipoPagamento.Contanti, string.Empty);
                }
                else
                {
                    // Write-offs print as a suspended payment labelled ABBUONI.
                    if (totAbbuoni > 0)
                    {
                        stampante.StampaPagamento(totAbbuoni, TipoPagamento.Sospeso, Multilingua.GetRisorsa("ABBUONI",lingua));
                    }
                    if (totSospesoNoBuoniPasto > 0)
                    {
                        stampante.StampaPagamento(totSospesoNoBuoniPasto, TipoPagamento.Sospeso, string.Empty);
                    }
                    if (totBuoniPasto > 0)
                    {
                        stampante.StampaPagamento(totBuoniPasto, TipoPagamento.BuonoPasto, string.Empty);
                    }
                    // Here ricevuto is printed as cash whenever it is not zero, negative values
                    // included. For example, ricevuto 20 with vouchers 8 prints a voucher payment
                    // of 8 and then cash of 20.
                    if (!ricevuto.Equals(0))
                    {
                        stampante.StampaPagamento(ricevuto, TipoPagamento.Contanti, string.Empty);
                    }
                }
            }
            else
            {
                // All six non-cash totals must be zero for ricevuto to be used. Otherwise cash
                // comes from totContanti, and ricevuto is not printed at all.
                if (totBuoniPasto.Equals(0) && totCartaCredito.Equals(0) && totAssegni.Equals(0) && totBancomat.Equals(0) && totSospesoNoBuoniPasto.Equals(0) && totAbbuoni.Equals(0))
                {
                    stampante.StampaPagamento(ricevuto, TipoPagamento.Contanti, string.Empty);
                }
                else
                {
                    // The print order is write-offs, suspended, vouchers, credit card, cheques,
                    // debit card and finally cash.
                    if (totAbbuoni > 0)
                    {
                        stampante.StampaPagamento(totAbbuoni, TipoPagamento.Sospeso, Multilingua.GetRisorsa("ABBUONI",lingua));
                    }
                    if (totSospesoNoBuoniPasto > 0)
                    {
                        stampante.StampaPagamento(totSospesoNoBuoniPasto, TipoPagamento.Sospeso, string.Empty);
                    }
                    if (totBuoniPasto > 0)
                    {
                        stampante.StampaPagamento(totBuoniPasto, TipoPagamento.BuonoPasto, string.Empty);
                    }
                    if (totCartaCredito > 0)
                    {
                        stampante.StampaPagamento(totCartaCredito, TipoPagamento.CartaDiCredito, string.Empty);
                    }
                    if (totAssegni > 0)
                    {
                        stampante.StampaPagamento(totAssegni, TipoPagamento.Assegno, string.Empty);
                    }
                    if (totBancomat > 0)
                    {
                        stampante.StampaPagamento(totBancomat, TipoPagamento.Bancomat, string.Empty);
                    }
                    if (totContanti > 0)
                    {
                        stampante.StampaPagamento(totContanti, TipoPagamento.Contanti, string.Empty);
                    }
                }
            }
        }

        /// <summary>
        /// Prints the discount, the service charge and any gap between the printed rows and the
        /// document total as subtotal discounts or surcharges. Nothing is printed when all three
        /// are zero.
        /// </summary>
        private static void StampaInternaModificatoriScontrino(IStampanteFiscale stampante, decimal sconto, decimal servizio, decimal totaleScontrinoTmp, decimal totDocumento, Lingua lingua)
        {
            decimal arrotondamentoScontrino = 0;
            // The gap is the rows total minus the document total, passed to
            // Arrotondamenti.ArrotondamentoMatematico with 2 decimals. Rows of 10.03 against a
            // document of 10.00 give 0.03, which must be taken off. Rows of 9.98 give -0.02, which
            // must be added.
            if (totDocumento != totaleScontrinoTmp)
            {
                arrotondamentoScontrino = frwsys.Arrotondamenti.ArrotondamentoMatematico(totaleScontrinoTmp - totDocumento, 2);
            } 

            if (sconto != 0.0M || servizio != 0.0M || arrotondamentoScontrino != 0.0M)
            {
                string descrModificatore;
                // With only a gap present, a positive gap prints as a discount and a negative one
                // as a surcharge, both labelled ARROTONDAMENTO. For example, 0.03 prints as a 0.03
                // discount.
                if (sconto == 0.0M && servizio == 0.0M)
                {
                    if (arrotondamentoScontrino > 0.0M)
                    {
                        descrModificatore = Multilingua.GetRisorsa("ARROTONDAMENTO",lingua);
                        stampante.StampaModificatore(Modificatori.ScontoValoreSubtotale, Math.Abs(arrotondamentoScontrino), descrModificatore, string.Empty);
                    }
                    else
                    {
                        descrModificatore = Multilingua.GetRisorsa("ARROTONDAMENTO",lingua);
                        stampante.StampaModificatore(Modificatori.MaggiorazioneValoreSubtotale, Math.Abs(arrotondamentoScontrino), descrModificatore, string.Empty);
                    }
                }
                else if (sconto != 0.0M && servizio == 0.0M)
                {
                    descrModificatore = Multilingua.GetRisorsa("SCONTO",lingua);
                    // The sign stored in Sconto is ignored, and the gap is folded into the
                    // discount. A discount of 1.00 with a gap of 0.03 prints a 1.03 discount,
                    // while a gap of -1.50 turns it into a 0.50 surcharge. A result of exactly 0
                    // prints nothing.
                    sconto = Math.Abs(sconto) + arrotondamentoScontrino;
                    if (sconto > 0.0M)
                    {
                        stampante.StampaModificatore(Modificatori.ScontoValoreSubtotale, sconto, descrModificatore, string.Empty);
                    }
                    else if (sconto < 0.0M)
                    {
                        stampante.StampaModificatore(Modificatori.MaggiorazioneValoreSubtotale, Math.Abs(sconto), descrModificatore, string.Empty);
                    }
                }
                else if (sconto == 0.0M && servizio != 0.0M)
                {
                    descrModificatore = Multilingua.GetRisorsa("SERVIZIO",lingua);
                    // The gap is taken off the service charge. A service of 2.00 with a gap of
                    // 0.03 prints a 1.97 surcharge, and a result below zero prints as a discount
                    // instead.
                    servizio = Math.Abs(servizio) - arrotondamentoScontrino;
                    if (servizio > 0.0M)
                    {
                        stampante.StampaModificatore(Modificatori.MaggiorazioneValoreSubtotale, servizio, descrModificatore, string.Empty);
                    }
                    else if (servizio < 0.0M)
                    {
                        stampante.StampaModificatore(Modificatori.ScontoValoreSubtotale, Math.Abs(servizio), descrModificatore, string.Empty);
                    }
                }
                else if (sconto != 0.0M && servizio != 0.0M)
                {
                    // With both present, the gap is folded into the discount first. If the result
                    // is not negative, the service charge is printed unchanged, followed by the
                    // discount when it is non-zero.
                    sconto = Math.Abs(sconto) + arrotondamentoScontrino;
                    if (sconto >= 0.0M)
                    {
                        stampante.StampaModificatore(Modificatori.MaggiorazioneValoreSubtotale, servizio, Multilingua.GetRisorsa("SERVIZIO",lingua), string.Empty);
                        if (sconto != 0.0M)
                        {
                            stampante.StampaModificatore(Modificatori.ScontoValoreSubtotale, sconto, Multilingua.GetRisorsa("SCONTO",lingua), string.Empty);
                        }
                    }
                    else if (sconto < 0.0M)
                    {
                        // A negative combined discount is added to the service charge. For
                        // example, a discount of 0.01 with a gap of -0.03 gives -0.02, so a 2.00
                        // service is printed as 2.02 and no discount line is printed.
                        servizio = servizio - sconto;
                        stampante.StampaModificatore(Modificatori.MaggiorazioneValoreSubtotale, servizio, Multilingua.GetRisorsa("SERVIZIO",lingua), string.Empty);
                    }
                }
            }
        }


    }
}
