/*
 * Sends the rows of a bill to a fiscal printer and returns a receipt total computed along the way.
 * StampaInternaRigheScontrino reads the bill's rows in one of three ways: free printing with an
 * optional sort, printing in stored order, or one line per fiscal department built from the tax
 * split table. Rows with negative quantity are not printed; they are copied into a table handed
 * back to the caller. GetDescrizioneSconto supplies the labels for per-line discount and surcharge
 * modifiers. StampaRigheStorniScontrino prints reversal rows, and printer-specific commands are
 * chosen by testing the printer object's runtime type.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace ComFacadeGUI.FacadeComune
{
    public partial class PrinterManager
    {
        //
        // stampa delle righe del conto
        //
        decimal StampaInternaRigheScontrino(garbeTo.IStampanteFiscale stampante, bool usaModelloDocumento, 
            bool isAttivaGestioneReparti, TableFacade tfElementi, TableFacade tfScorporo, 
            FormatoDescrizioneRigaScontrino formatoRigaScontrino, FormatoDescrizioneRigaScontrino formatoRigaAggiuntivaScontrino,
            bool isStampaRigaAggiuntivaScontrino, bool stampaComponenti, bool isStampaRiepilogoSospesi,
            string stringaValuta, out DataTable dtRigheDaStornare, 
            TipoOrdinamentoRigheConto tipoOrdinamento, bool isOrdinamentoDiscendente)
        {
            // Running total returned to the caller. Each sold unit adds its rounded price, and
            // discounts and surcharges on printed lines adjust it. Returns subtract their amount.
            // At the end the totals of the set-aside negative rows are added.
            decimal totaleScontrino = new decimal(0);

            // Department and VAT rate of the first non-note row, with -1 meaning none seen yet.
            // Only the loan message block near the end reads them, and it falls back to department
            // 1 and rate 0 when no such row was handled.
            int primoReparto = -1;
            decimal primaAliquotaIva = new decimal(0);
            // Becomes true once the first non-note row has been handled. Note rows met before that
            // are skipped, so the printed lines never start with a note.
            bool isPrimoRigaVenditaValida = false;

            // Stays null when tfElementi is null, so the caller must check it before use.
            dtRigheDaStornare = null;
            if (tfElementi != null)
            {
                // Clone copies the columns but no rows, so negative rows can later be copied in
                // through ItemArray. In department mode the table is returned still empty.
                dtRigheDaStornare = tfElementi.Tabella.Clone();
                // Free printing mode: rows can be sorted, and several printer families get their
                // own calls.
                if (usaModelloDocumento == false)
                {
                    // ordinamento righe        
                    DataView dv = new DataView(tfElementi.Tabella);
                    // An empty expression keeps the table's own row order. This happens for
                    // Predefinito and for any value not listed in the switch, since the switch has
                    // no default.
                    string expression = string.Empty;
                    TipoOrdinamentoRigheConto tipo = tipoOrdinamento;
                    // Maps the sort choice onto a column name of the bill table. The dotted names
                    // are used as plain column names, the same way the loop below reads
                    // AliquotaIva.Percentuale.
                    switch (tipo)
                    {
                        case TipoOrdinamentoRigheConto.Codice:
                            expression = "Nome";
                            break;                        
                        case TipoOrdinamentoRigheConto.Descrizione:
                            expression = "Descrizione";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaArticoloNome:
                            expression = "CategoriaArticolo.Nome";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaArticoloDescrizione:
                            expression = "CategoriaArticolo.Descrizione";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaArticoloOrdine:
                            expression = "CategoriaArticolo.Ordine";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaRadiceNome:
                            expression = "CategoriaArticoloRadice.Nome";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaRadiceDescrizione:
                            expression = "CategoriaArticoloRadice.Descrizione";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaRadiceOrdine:
                            expression = "CategoriaArticoloRadice.Ordine";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaStatisticaCodice:
                            expression = "CategoriaStatisticaArticolo.Codice";
                            break;
                        case TipoOrdinamentoRigheConto.CategoriaStatisticaDescrizione:
                            expression = "CategoriaStatisticaArticolo.Descrizione";
                            break;
                        case TipoOrdinamentoRigheConto.AliquotaIvaCodice:
                            expression = "AliquotaIva.Nome";
                            break;
                        case TipoOrdinamentoRigheConto.AliquotaIvaPercentuale:
                            expression = "AliquotaIva.Percentuale";
                            break;
                        case TipoOrdinamentoRigheConto.PrezzoTotale:
                            expression = "TotaleDiRiga";
                            break;
                        case TipoOrdinamentoRigheConto.NumeroPezzi:
                            expression = "Quantita";
                            break;
                        case TipoOrdinamentoRigheConto.Predefinito:                        
                            break;
                    }
                    if (string.IsNullOrEmpty(expression) == false)
                    {
                        // Example: Descrizione with isOrdinamentoDiscendente true gives the sort
                        // "Descrizione DESC". Without the flag the DataView sorts ascending.
                        dv.Sort = expression;
                        if (string.IsNullOrEmpty(expression) == false)                        
                        {    
                            if (isOrdinamentoDiscendente)
                            {
                                dv.Sort += " DESC";
                            }               
                        }
                    }
                    // Enumerating the view yields rows in sort order. Each DataRowView wraps the
                    // underlying row, which is what the rest of the loop reads.
                    foreach(DataRowView rigalist in dv)
                    { 
                        DataRow riga = rigalist.Row;
                        // Quantita, RepartoStampaFiscale, AliquotaIva.Percentuale and, for sale
                        // rows, UDMPrimaria.Nome are unboxed without a DBNull check, so those
                        // columns must hold values. PrezzoUnitario and TotaleDiRiga fall back to
                        // 0, and IsReso falls back to false.
                        Int32 quantita = (Int32)riga["Quantita"];
                        // Negative quantities are never printed here. The row is copied unchanged
                        // to dtRigheDaStornare, and its TotaleDiRiga is added back to the total at
                        // the end. This check runs before the note test, so a note with a negative
                        // quantity is set aside too.
                        if (quantita < 0)
                        {
                            DataRow armuovenew = dtRigheDaStornare.NewRow();
                            armuovenew.ItemArray = riga.ItemArray;
                            dtRigheDaStornare.Rows.Add(armuovenew);
                            continue;
                        }
                        // Text printed as the article name, built in the main format. The same
                        // call with the additional format produces the optional extra lines
                        // further down.
                        string codiceArticolo = GetDescrizioneVendita(riga, formatoRigaScontrino, true, stringaValuta, mLingua);
                        decimal prezzo = new decimal(0);
                        if (riga["PrezzoUnitario"] != DBNull.Value)
                            prezzo = (decimal)riga["PrezzoUnitario"];
                        int reparto = (int)riga["RepartoStampaFiscale"];
                        decimal totale = new decimal(0);
                        if (riga["TotaleDiRiga"] != DBNull.Value)
                            totale = (decimal)riga["TotaleDiRiga"];
                        decimal aliquotaIva = (decimal)riga["AliquotaIva.Percentuale"];
                        bool isReso = false;
                        if ((riga["IsReso"] != null) && (riga["IsReso"] != DBNull.Value))
                        {
                            isReso = (bool)riga["IsReso"];
                        }
                        // prezzo arrotondato alla seconda cifra decimale
                        decimal prezzoArr = frwsys.Arrotondamenti.ArrotondamentoMatematico(prezzo, 2);
                        decimal totaleSconto = new decimal(0);
                        string descrizioneArticolo = string.Empty;
                        object sconto = riga["Sconto"];
                        decimal scontoArr = new decimal(0);
                        bool isRigaVendita = false;
                        // The TipoVoce column is optional, and when it is missing or null the row
                        // is treated as an article. Only the value Nota sets isRigaVendita, which
                        // in this code marks a note row.
                        if (riga.Table.Columns.Contains("TipoVoce") && riga["TipoVoce"] != null && riga["TipoVoce"] != DBNull.Value)
                        {
                            isRigaVendita = riga["TipoVoce"].ToString().Equals("Nota");
                        }
                        if (isRigaVendita == true) // Nota
                        {
                            // A note is wrapped to the printer's column count, and each piece is
                            // sent as an extra description line, so it appears under the
                            // previously printed article.
                            if (isPrimoRigaVenditaValida == true)
                            {
                                string descrizioneVendita = (string)riga["Descrizione"];
                                // The flag's current value is saved, switched off while the extra
                                // lines are sent, and put back afterwards. The caller's setting
                                // therefore stays in force for the article commands; the other
                                // extra-line blocks below do the same.
                                bool isOld = stampante.IsLanciaEccezioneInErrore;
                                stampante.IsLanciaEccezioneInErrore = false;
                                string[] righe = frwsys.Utility.SuddividiStringaInRighe(descrizioneVendita, stampante.NumeroColonne);
                                foreach (string s in righe)
                                {
                                    stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                }
                                stampante.IsLanciaEccezioneInErrore = isOld;
                            }
                            else
                            {
                                // Leading notes are dropped rather than printed before any
                                // article.
                                continue;
                            }
                        }
                        else
                        {
                            // Sconto is rounded to two decimals only when present and non-zero. A
                            // positive value is treated as a discount and a negative one as a
                            // surcharge, as the branches further down show.
                            if (sconto != null && sconto != DBNull.Value && (decimal)sconto != new decimal(0))
                            {
                                decimal scontoval = (decimal)sconto;
                                scontoArr = frwsys.Arrotondamenti.ArrotondamentoMatematico(scontoval, 2);
                            }
                            // Only the first non-note row sets these, whether it is a sale or a
                            // return.
                            if (primoReparto == -1)
                            {
                                primoReparto = reparto;
                                primaAliquotaIva = aliquotaIva;
                            }

                            // se e' a peso gestisco il totale
                            string UMDPrimaria = (string)riga["UDMPrimaria.Nome"];
                            // ii is the part of totale beyond two decimals. For example, 3.45
                            // gives 345 - 345 = 0, while 3.455 gives 345.5 - 345 = 0.5.
                            decimal ii = (totale * 100) - Math.Truncate(totale * 100);
                            // The printed price is rebuilt from the total for a single line whose
                            // unit is not pieces (compared case-insensitively) and whose total has
                            // at most two decimals. Example: totale 3.45 with scontoArr 0.50 gives
                            // prezzoArr 3.95, so after the 0.50 discount modifier the line nets
                            // 3.45. Lines in pz, or with a quantity other than 1, keep the rounded
                            // unit price.
                            if (quantita == 1 && string.Compare(UMDPrimaria, "pz", true) != 0 && ii == 0)
                            {
                                // deve comprendere un eventuale sconto
                                if (!decimal.Equals(prezzoArr, (totale + scontoArr)))
                                {
                                    prezzoArr = totale + scontoArr;
                                }
                            }
                            if (isReso == false)
                            {
                                // Adds the unit price once per piece: quantita 3 at 2.50 adds 7.50
                                // to both totals. With quantita 0 nothing is added, but the line
                                // is still printed. totaleSconto is the line's gross amount and is
                                // sent as the line total.
                                for (int cont = 0; cont < quantita; cont++)
                                {
                                    totaleScontrino += prezzoArr;
                                    totaleSconto += prezzoArr;
                                }
                                if (isStampaRigaAggiuntivaScontrino == true)
                                {
                                    // On the sale path the additional description is built before
                                    // the article command, because non-Axon Micrelec printers take
                                    // it as an argument of that command.
                                    descrizioneArticolo = GetDescrizioneVendita(riga, formatoRigaAggiuntivaScontrino, false, stringaValuta, mLingua);
                                }
                                // The printer type tests run in order and the first match wins. A
                                // printer matching an earlier test never reaches a later one.
                                if (stampante is garbeTo.RegCassaMicrelec)
                                {
                                    // Within the RegCassaMicrelec branch, a StampanteAxon gets an
                                    // empty description. The other Micrelec printers receive the
                                    // extra description inline, and it is then cleared so the
                                    // block after the print call does not send it a second time.
                                    if (stampante is garbeTo.StampanteAxon)
                                    {
                                        ((garbeTo.RegCassaMicrelec)stampante).StampaRigaArticolo(codiceArticolo, reparto, prezzoArr, quantita, totaleSconto, string.Empty, aliquotaIva);
                                    }
                                    else
                                    {
                                        ((garbeTo.RegCassaMicrelec)stampante).StampaRigaArticolo(codiceArticolo, reparto, prezzoArr, quantita, totaleSconto, descrizioneArticolo, aliquotaIva);
                                        descrizioneArticolo = string.Empty;
                                    }
                                }
                                else
                                {
                                    if (stampante is garbeTo.StampanteFiscaleGenerica)
                                    {
                                        // Worked example: quantita 2 at 4.00 with scontoArr 1.00
                                        // gives totaleSconto 8.00 and TotalePrimaDelloSconto 7.00.
                                        // With no discount the two values are equal.
                                        decimal TotalePrimaDelloSconto = totaleSconto - scontoArr;
                                        ((garbeTo.StampanteFiscaleGenerica)stampante).StampaRigaArticolo(codiceArticolo,
                                                                                                reparto, prezzoArr, quantita,
                                                                                                totaleSconto, aliquotaIva, TotalePrimaDelloSconto);
                                    }
                                    else if (stampante is garbeTo.StampanteCustom)
                                    {
                                        // The formats QtaXPrezzoUnitario and QtaXPrezzoUnitarioUDM
                                        // switch StampaQuantitaVendita off, and every other format
                                        // switches it on. The property is set on every line, so a
                                        // previous row's value never carries over.
                                        if (formatoRigaScontrino == FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitario || formatoRigaScontrino == FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitarioUDM)
                                        {
                                            ((garbeTo.StampanteCustom)stampante).StampaQuantitaVendita = false; // trucco... mai davvero usato, ma cosi' non ho il quantitativo davanti in forma "1 x cappuccino"
                                        }
                                        else
                                        {
                                            ((garbeTo.StampanteCustom)stampante).StampaQuantitaVendita = true;
                                        }
                                        stampante.StampaRigaArticolo(codiceArticolo, reparto, prezzoArr, quantita,
                                                                totaleSconto, aliquotaIva);
                                    }
                                    else
                                    {
                                        stampante.StampaRigaArticolo(codiceArticolo, reparto, prezzoArr, quantita,
                                                                    totaleSconto, aliquotaIva);
                                    }
                                }
                                // isPrimoComandoInviato is class state rather than a local. It is
                                // set after any article, return or department line is sent in this
                                // method.
                                isPrimoComandoInviato = true;
                                // Extra lines are split on CRLF with empty entries removed, so
                                // blank lines in the additional description are not printed. For
                                // non-Axon Micrelec printers the text was already cleared above,
                                // so nothing is sent here.
                                if (isStampaRigaAggiuntivaScontrino && string.IsNullOrEmpty(descrizioneArticolo) == false)
                                {
                                    bool isOld = stampante.IsLanciaEccezioneInErrore;
                                    stampante.IsLanciaEccezioneInErrore = false;
                                    string[] righe = descrizioneArticolo.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string s in righe)
                                    {
                                        stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                    }
                                    stampante.IsLanciaEccezioneInErrore = isOld;
                                }
                                // A discount is printed as a line modifier with the same
                                // department and rate, then taken off the total. Example: 7.50
                                // gross with 1.00 off leaves 6.50 counted.
                                if (scontoArr > new decimal(0))
                                {
                                    string descrSconto = GetDescrizioneSconto(riga, Multilingua.GetRisorsa("SCONTO", mLingua));
                                    stampante.StampaModificatoreRiga(garbeTo.Enumerazioni.Modificatori.ScontoValoreRiga, reparto, scontoArr, descrSconto, aliquotaIva, string.Empty);
                                    totaleScontrino -= scontoArr;
                                }
                                else if (scontoArr < new decimal(0))
                                {
                                    // A surcharge is printed with its value as stored, and that
                                    // signed value is added to the running total.
                                    string descrSconto = GetDescrizioneSconto(riga, Multilingua.GetRisorsa("MAGGIORAZIONE", mLingua));
                                    stampante.StampaModificatoreRiga(garbeTo.Enumerazioni.Modificatori.MaggiorazioneValoreRiga, reparto, scontoArr, descrSconto, aliquotaIva, string.Empty);
                                    totaleScontrino += scontoArr;
                                }
                            }
                            else
                            {
                                // calcoliamo il totale a fine scontrino senza sconti
                                for (int cont = 0; cont < quantita; cont++)
                                {
                                    // Returns run the per-piece arithmetic in reverse. Example:
                                    // quantita 2 at 4.00 takes 8.00 off totaleScontrino and builds
                                    // totaleSconto 8.00, which then becomes the single amount sent
                                    // to the printer with quantity 1.
                                    totaleScontrino -= prezzoArr;
                                    totaleSconto += prezzoArr;
                                }
                                // A discount lowers the returned amount and gives that part back
                                // to the total. With scontoArr 1.00 the return is 7.00 and
                                // totaleScontrino moves by -7.00. With -0.50 the return is 7.50
                                // and the total moves by -7.50.
                                if (scontoArr > new decimal(0))
                                {
                                    totaleSconto -= scontoArr;
                                    totaleScontrino += scontoArr;
                                }
                                else if (scontoArr < new decimal(0))
                                {
                                    totaleSconto += scontoArr;
                                    totaleScontrino -= scontoArr;
                                }
                                // Each printer family has its own return call. RegElaOlivetti
                                // receives the article name passed through the RESO resource
                                // format string, while the others receive it as is.
                                if (stampante is garbeTo.RegCassaMicrelec)
                                {
                                    ((garbeTo.RegCassaMicrelec)stampante).ResoArticolo(codiceArticolo, reparto, totaleSconto, 1, totaleSconto, string.Empty, aliquotaIva);
                                }
                                else if (stampante is garbeTo.StampanteFiscaleGenerica)
                                {
                                    ((garbeTo.StampanteFiscaleGenerica)stampante).Reso(codiceArticolo, reparto, totaleSconto, aliquotaIva);
                                }
                                else if (stampante is garbeTo.RegElaOlivetti)
                                {
                                    ((garbeTo.RegElaOlivetti)stampante).ResoArticolo(string.Format(Multilingua.GetRisorsa("RESO", mLingua), codiceArticolo), reparto, totaleSconto, 1, totaleSconto, aliquotaIva);
                                }
                                else if (stampante is garbeTo.RegCassaRCH)
                                {
                                    ((garbeTo.RegCassaRCH)stampante).Reso(codiceArticolo, reparto, totaleSconto, 1, totaleSconto, aliquotaIva);
                                }
                                else
                                {
                                    // comando per lo storno di righe di articolo
                                    stampante.Reso(codiceArticolo, reparto, totaleSconto);
                                }
                                isPrimoComandoInviato = true;
                                // For returns the additional description is built only after the
                                // return command, and it is sent only when non-empty.
                                if (isStampaRigaAggiuntivaScontrino)
                                {
                                    descrizioneArticolo = GetDescrizioneVendita(riga, formatoRigaAggiuntivaScontrino, false, stringaValuta, mLingua);
                                    if (string.IsNullOrEmpty(descrizioneArticolo) == false)
                                    {
                                        bool isOld = stampante.IsLanciaEccezioneInErrore;
                                        stampante.IsLanciaEccezioneInErrore = false;
                                        string[] righe = descrizioneArticolo.Split(new string[]{"\r\n"}, StringSplitOptions.RemoveEmptyEntries);
                                        foreach (string s in righe)
                                        {
                                            stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                        }
                                        stampante.IsLanciaEccezioneInErrore = isOld;
                                    }
                                }
                            }
                            // Set for sale and return rows alike, so notes are printed from this
                            // row onward.
                            isPrimoRigaVenditaValida = true;
                            // Components are stored on the row as CRLF-separated text and printed
                            // line by line under the article. A DBNull value counts as empty and
                            // prints nothing.
                            if (stampaComponenti == true)
                            {
                                string componenti = string.Empty;
                                object objComponenti = riga["Componenti"];
                                if (objComponenti != DBNull.Value)
                                {
                                    componenti = (string)objComponenti;
                                }
                                if (string.IsNullOrEmpty(componenti) == false)
                                {
                                    bool isOld = stampante.IsLanciaEccezioneInErrore;
                                    stampante.IsLanciaEccezioneInErrore = false;
                                    string[] righe = componenti.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string s in righe)
                                    {
                                        stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                    }
                                    stampante.IsLanciaEccezioneInErrore = isOld;
                                }
                            }

                            // RiepilogoContoSospeso is read only when isStampaRiepilogoSospesi is
                            // set. It is printed line by line the same way, and a DBNull value
                            // prints nothing.
                            if (isStampaRiepilogoSospesi == true)
                            {
                                string riepilogo = string.Empty;
                                object objRiepilogo = riga["RiepilogoContoSospeso"];
                                if (objRiepilogo != DBNull.Value)
                                {
                                    riepilogo = (string)objRiepilogo;
                                }
                                if (string.IsNullOrEmpty(riepilogo) == false)
                                {
                                    bool isOld = stampante.IsLanciaEccezioneInErrore;
                                    stampante.IsLanciaEccezioneInErrore = false;
                                    string[] righe = riepilogo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                    foreach (string s in righe)
                                    {
                                        stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                    }
                                    stampante.IsLanciaEccezioneInErrore = isOld;
                                }
                            }

                        }
                    }
                }
                else
                {
                    // versione senza gestione reparti
                    if (isAttivaGestioneReparti == false)
                    {
                        // Stored order mode reads the table rows directly, so tipoOrdinamento and
                        // isOrdinamentoDiscendente have no effect. Per row it follows the free
                        // mode, with these differences: no weight-based price rebuild, no Axon or
                        // StampanteCustom branch, and no components or suspended-bill summary
                        // lines. The modifier is also printed before the additional description
                        // instead of after it.
                        foreach (DataRow riga in tfElementi.Tabella.Rows)
                        {
                            Int32 quantita = (Int32)riga["Quantita"];
                            // As in the free mode, negative rows are copied aside before any other
                            // test, including the note test.
                            if (quantita < 0)
                            {
                                DataRow armuovenew = dtRigheDaStornare.NewRow();
                                armuovenew.ItemArray = riga.ItemArray;
                                dtRigheDaStornare.Rows.Add(armuovenew);
                                continue;
                            }
                            string codiceArticolo = GetDescrizioneVendita(riga, formatoRigaScontrino, true, stringaValuta, mLingua);
                            decimal prezzo = new decimal(0);
                            if (riga["PrezzoUnitario"] != DBNull.Value)
                                prezzo = (decimal)riga["PrezzoUnitario"];
                            int reparto = (int)riga["RepartoStampaFiscale"];
                            decimal totale = new decimal(0);
                            if (riga["TotaleDiRiga"] != DBNull.Value)
                                totale = (decimal)riga["TotaleDiRiga"];
                            decimal aliquotaIva = (decimal)riga["AliquotaIva.Percentuale"];
                            bool isReso = false;
                            if ((riga["IsReso"] != null) && (riga["IsReso"] != DBNull.Value))
                            {
                                isReso = (bool)riga["IsReso"];
                            }
                            // prezzo arrotondato alla seconda cifra decimale
                            decimal prezzoArr = frwsys.Arrotondamenti.ArrotondamentoMatematico(prezzo, 2);
                            decimal totaleSconto = new decimal(0);
                            object sconto = riga["Sconto"];
                            decimal scontoArr = new decimal(0);
                            
                            bool isRigaVendita = false;
                            if (riga.Table.Columns.Contains("TipoVoce") && riga["TipoVoce"] != null && riga["TipoVoce"] != DBNull.Value)
                            {
                                isRigaVendita = riga["TipoVoce"].ToString().Equals("Nota");
                            }
                            // Note rows behave as in the free mode: they are wrapped to
                            // NumeroColonne once an article has been handled and dropped before
                            // that.
                            if (isRigaVendita == true) // Nota
                            {
                                if (isPrimoRigaVenditaValida == true)
                                {
                                    string descrizioneVendita = (string)riga["Descrizione"];
                                    bool isOld = stampante.IsLanciaEccezioneInErrore;
                                    stampante.IsLanciaEccezioneInErrore = false;
                                    string[] righe = frwsys.Utility.SuddividiStringaInRighe(descrizioneVendita, stampante.NumeroColonne);
                                    foreach (string s in righe)
                                    {
                                        stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                    }
                                    stampante.IsLanciaEccezioneInErrore = isOld;
                                }
                                else
                                {
                                    continue;
                                }
                            }
                            else
                            {
                                if (sconto != null && sconto != DBNull.Value && (decimal)sconto != new decimal(0))
                                {
                                    decimal scontoval = (decimal)sconto;
                                    scontoArr = frwsys.Arrotondamenti.ArrotondamentoMatematico(scontoval, 2);
                                }
                                if (primoReparto == -1)
                                {
                                    primoReparto = reparto;
                                    primaAliquotaIva = aliquotaIva;
                                }
                                if (isReso == false)
                                {
                                    // Same per-piece accumulation as the free mode; for example,
                                    // quantita 2 at 1.20 adds 2.40 to both totals.
                                    for (int cont = 0; cont < quantita; cont++)
                                    {
                                        totaleScontrino += prezzoArr;
                                        totaleSconto += prezzoArr;
                                    }

                                    // Any printer that is neither RegCassaMicrelec nor
                                    // StampanteFiscaleGenerica uses the interface call.
                                    // RegCassaMicrelec always gets an empty description argument
                                    // here.
                                    if (stampante is garbeTo.RegCassaMicrelec)
                                    {
                                        ((garbeTo.RegCassaMicrelec)stampante).StampaRigaArticolo(codiceArticolo, reparto, prezzoArr, quantita, totaleSconto, string.Empty, aliquotaIva);
                                    }
                                    else if (stampante is garbeTo.StampanteFiscaleGenerica)
                                    {
                                        decimal TotalePrimaDelloSconto = totaleSconto - scontoArr;
                                        ((garbeTo.StampanteFiscaleGenerica)stampante).StampaRigaArticolo(codiceArticolo,
                                                                                                reparto, prezzoArr, quantita,
                                                                                                totaleSconto, aliquotaIva, TotalePrimaDelloSconto);
                                    }
                                    else
                                    {
                                        stampante.StampaRigaArticolo(codiceArticolo, reparto, prezzoArr, quantita,
                                                                totaleSconto, aliquotaIva);
                                    }
                                    isPrimoComandoInviato = true;

                                    // The modifier follows the article command directly, ahead of
                                    // the optional additional description lines.
                                    if (scontoArr > new decimal(0))
                                    {
                                        string descrSconto = GetDescrizioneSconto(riga, Multilingua.GetRisorsa("SCONTO", mLingua));
                                        stampante.StampaModificatoreRiga(garbeTo.Enumerazioni.Modificatori.ScontoValoreRiga, reparto, scontoArr, descrSconto, aliquotaIva, string.Empty);
                                        totaleScontrino -= scontoArr;
                                    }
                                    else if (scontoArr < new decimal(0))
                                    {
                                        string descrSconto = GetDescrizioneSconto(riga, Multilingua.GetRisorsa("MAGGIORAZIONE", mLingua));
                                        stampante.StampaModificatoreRiga(garbeTo.Enumerazioni.Modificatori.MaggiorazioneValoreRiga, reparto, scontoArr, descrSconto, aliquotaIva, string.Empty);
                                        totaleScontrino += scontoArr;
                                    }
                                    if (isStampaRigaAggiuntivaScontrino == true)
                                    {
                                        string descrizioneArticolo = GetDescrizioneVendita(riga, formatoRigaAggiuntivaScontrino, false, stringaValuta, mLingua); 
                                        if (string.IsNullOrEmpty(descrizioneArticolo) == false)
                                        {
                                            bool isOld = stampante.IsLanciaEccezioneInErrore;
                                            stampante.IsLanciaEccezioneInErrore = false;
                                            string[] righe = descrizioneArticolo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                            foreach (string s in righe)
                                            {
                                                stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                            }
                                            stampante.IsLanciaEccezioneInErrore = isOld;
                                        }
                                    }
                                }
                                else
                                {
                                    // calcoliamo il totale a fine scontrino senza sconti
                                    for (int cont = 0; cont < quantita; cont++)
                                    {
                                        // The return amount is computed as in the free mode, then
                                        // sent as one unit through the same printer-specific
                                        // return calls.
                                        totaleScontrino -= prezzoArr;
                                        totaleSconto += prezzoArr;
                                    }
                                    if (scontoArr > new decimal(0))
                                    {
                                        totaleSconto -= scontoArr;
                                        totaleScontrino += scontoArr;
                                    }
                                    else if (scontoArr < new decimal(0))
                                    {
                                        totaleSconto += scontoArr;
                                        totaleScontrino -= scontoArr;
                                    }
                                    if (stampante is garbeTo.RegCassaMicrelec)
                                    {
                                        ((garbeTo.RegCassaMicrelec)stampante).ResoArticolo(codiceArticolo, reparto, totaleSconto, 1, totaleSconto, string.Empty, aliquotaIva);
                                    }
                                    else if (stampante is garbeTo.StampanteFiscaleGenerica)
                                    {
                                        ((garbeTo.StampanteFiscaleGenerica)stampante).Reso(codiceArticolo, reparto, totaleSconto, aliquotaIva);
                                    }
                                    else if (stampante is garbeTo.RegElaOlivetti)
                                    {
                                        ((garbeTo.RegElaOlivetti)stampante).ResoArticolo(string.Format(Multilingua.GetRisorsa("RESO", mLingua), codiceArticolo), reparto, totaleSconto, 1, totaleSconto, aliquotaIva);
                                    }
                                    else if (stampante is garbeTo.RegCassaRCH)
                                    {
                                        ((garbeTo.RegCassaRCH)stampante).Reso(codiceArticolo, reparto, totaleSconto, 1, totaleSconto, aliquotaIva);
                                    }
                                    else
                                    {
                                        // comando per lo storno di righe di articolo
                                        stampante.Reso(codiceArticolo, reparto, totaleSconto);
                                    }
                                    isPrimoComandoInviato = true;
                                    if (isStampaRigaAggiuntivaScontrino == true)
                                    {
                                        string descrizioneArticolo = GetDescrizioneVendita(riga, formatoRigaAggiuntivaScontrino, false, stringaValuta, mLingua);
                                        if (string.IsNullOrEmpty(descrizioneArticolo) == false)
                                        {
                                            bool isOld = stampante.IsLanciaEccezioneInErrore;
                                            stampante.IsLanciaEccezioneInErrore = false;
                                            string[] righe = descrizioneArticolo.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                                            foreach (string s in righe)
                                            {
                                                stampante.StampaDescrizioneAggiuntivaArticolo(s);
                                            }
                                            stampante.IsLanciaEccezioneInErrore = isOld;
                                        }
                                    }
                                }
                                // Any non-note row, sale or return, enables later notes.
                                isPrimoRigaVenditaValida = true;
                            }
                        }
                    }
                    else
                    {
                        // in modalita reparti non stampiamo le singole righe
                        if (tfScorporo != null)
                        {
                            // Department mode: article rows are not printed. Each tax split row
                            // contributes its VAT-included amount, imponibile + ivaEuro rounded to
                            // two decimals, to the total. If tfScorporo is null nothing is printed
                            // and the total stays 0 before the later steps.
                            Dictionary<int, decimal> totaliPerReparto = new Dictionary<int, decimal>();
                            Dictionary<int, decimal> ivaPerReparto = new Dictionary<int, decimal>();
                            bool totaliSovrapposti = false;
                            foreach (DataRow riga in tfScorporo.Tabella.Rows)
                            {
                                // These columns come from the tax split table and are unboxed
                                // directly, so they must hold values.
                                decimal aliquotaIva = (decimal)riga["IvaPercentuale"];
                                decimal ivaEuro = (decimal)riga["IvaEuro"];
                                decimal imponibile = (decimal)riga["Imponibile"];
                                decimal prezzoArr = frwsys.Arrotondamenti.ArrotondamentoMatematico(imponibile + ivaEuro, 2);
                                totaleScontrino += prezzoArr;
                                int reparto = (int)riga["RepartoStampaFiscale"];
                                // A department met twice switches the printout to one summed line
                                // per department. The VAT rate kept is the one from that
                                // department's first row, since later rows only add to the amount.
                                if (totaliPerReparto.ContainsKey(reparto))
                                {
                                    totaliSovrapposti = true;
                                    totaliPerReparto[reparto] += prezzoArr;
                                }
                                else
                                {
                                    totaliPerReparto.Add(reparto, prezzoArr);
                                    ivaPerReparto.Add(reparto, aliquotaIva);
                                }
                            }
                            // Worked example: rows (department 1, 10.00 + 2.20) and (department 2,
                            // 5.00 + 0.50) print 12.20 and 5.50 as separate lines. If both rows
                            // were department 1, a single line of 17.70 would be printed with the
                            // first row's rate.
                            if (totaliSovrapposti == false)
                            {
                                foreach (DataRow riga in tfScorporo.Tabella.Rows)
                                {
                                    decimal aliquotaIva = (decimal)riga["IvaPercentuale"];
                                    decimal ivaEuro = (decimal)riga["IvaEuro"];
                                    decimal imponibile = (decimal)riga["Imponibile"];
                                    int reparto = (int)riga["RepartoStampaFiscale"];
                                    // The line label is the REPARTO resource formatted with the
                                    // department number. The amount is sent as both unit price and
                                    // line total with quantity 1.
                                    string nomeReparto = string.Format(Multilingua.GetRisorsa("REPARTO", mLingua), reparto);
                                    decimal prezzoArr = frwsys.Arrotondamenti.ArrotondamentoMatematico(imponibile + ivaEuro, 2);
                                    if (stampante is garbeTo.RegCassaMicrelec)
                                    {
                                        ((garbeTo.RegCassaMicrelec)stampante).StampaRigaArticolo(nomeReparto, reparto, prezzoArr, 1, prezzoArr, string.Empty, aliquotaIva);
                                    }
                                    else
                                    {
                                        stampante.StampaRigaArticolo(nomeReparto, reparto, prezzoArr, 1, prezzoArr, aliquotaIva);
                                    }
                                    isPrimoComandoInviato = true;
                                }
                            }
                            else
                            {
                                // Summed lines are printed in the dictionary's enumeration order,
                                // not in the table's row order.
                                foreach (KeyValuePair<int, decimal> pair in totaliPerReparto)
                                {
                                    string nomeReparto = string.Format(Multilingua.GetRisorsa("REPARTO", mLingua), pair.Key);
                                    decimal aliquotaIva = ivaPerReparto[pair.Key];
                                    if (stampante is garbeTo.RegCassaMicrelec)
                                    {
                                        ((garbeTo.RegCassaMicrelec)stampante).StampaRigaArticolo(nomeReparto, pair.Key, pair.Value, 1, pair.Value, string.Empty, aliquotaIva);
                                    }
                                    else
                                    {
                                        stampante.StampaRigaArticolo(nomeReparto, pair.Key, pair.Value, 1, pair.Value, aliquotaIva);
                                    }
                                    isPrimoComandoInviato = true;
                                }
                            }
                        }
                    }
                }
            }

            // When mStampaComodato is set, the MessaggioComodato resource is wrapped at 18
            // characters. Each piece is printed as a zero-price line of quantity 1 on the first
            // department and rate seen. Any exception from this block is caught and ignored, so
            // the method still returns the total.
            if (mStampaComodato == true)
            {
                try
                {
                    string[] messaggio = frwsys.Utility.SuddividiStringaInRighe(Multilingua.GetRisorsa("MessaggioComodato", mLingua), 18);
                    foreach (string s in messaggio)
                    {
                        // If no article was handled, the message uses department 1 and rate 0. The
                        // check sits inside the loop but only acts on the first piece.
                        if (primoReparto == -1)
                        {
                            primoReparto = 1;
                            primaAliquotaIva = new decimal(0);
                        }
                        if (stampante is garbeTo.RegCassaMicrelec)
                        {
                            ((garbeTo.RegCassaMicrelec)stampante).StampaRigaArticolo(s, primoReparto, new decimal(0), 1, new decimal(0), string.Empty, primaAliquotaIva);
                        }
                        else
                        {
                            stampante.StampaRigaArticolo(s, primoReparto, new decimal(0), 1, new decimal(0), primaAliquotaIva);
                        }
                    }
                }
                catch
                {
                }
            }

            // Set-aside negative rows are not printed here, but their TotaleDiRiga is added to the
            // result. For example, a row of -2.00 lowers a 20.00 total to 18.00. TotaleDiRiga must
            // hold a value on those rows because it is unboxed directly.
            if (dtRigheDaStornare != null && dtRigheDaStornare.Rows.Count > 0)
            {
                foreach (DataRow riga in dtRigheDaStornare.Rows)
                {
                    totaleScontrino += (decimal)riga["TotaleDiRiga"];
                }
            }
            return totaleScontrino;
        }

        /// <summary>
        /// Returns DescrizioneSconto when it has text. Otherwise FormatoSconto is appended to
        /// descrizioneDefault only when it ends with % or contains +. For example, 10% gives
        /// descrizioneDefault followed by " 10%", while a plain amount such as 2.00 leaves
        /// descrizioneDefault unchanged. Both columns must exist on the row, and DBNull or empty
        /// values are skipped.
        /// </summary>
        private static string GetDescrizioneSconto(DataRow rigaVoceConto, string descrizioneDefault)
        {
            string descrizioneSconto = descrizioneDefault;
            if (rigaVoceConto["DescrizioneSconto"] != DBNull.Value && string.IsNullOrEmpty((string)rigaVoceConto["DescrizioneSconto"]) == false)
            {
                descrizioneSconto = (string)rigaVoceConto["DescrizioneSconto"];
            }
            else if (rigaVoceConto["FormatoSconto"] != DBNull.Value && string.IsNullOrEmpty((string)rigaVoceConto["FormatoSconto"]) == false)
            {
                string fsconto = (string)rigaVoceConto["FormatoSconto"];
                if (fsconto.EndsWith("%") || fsconto.Contains("+"))
                {
                    descrizioneSconto += " " + fsconto;
                }
            }
            return descrizioneSconto;
        } 

        //
        // stampa degli storni
        //
        private static void StampaRigheStorniScontrino(garbeTo.IStampanteFiscale stampante, TableFacade tfStorno, TableFacade tfElementi, 
            bool stampaStorniComeSconti, bool suddividiStorniPerArticolo, frwsys.Lingua lingua)
        {
            // storni
            if (tfStorno != null)
            {
                // Splitting happens only when reversals are not printed as discounts and
                // suddividiStorniPerArticolo is true; every other combination goes to the else
                // branch. In split mode tfElementi must not be null, since its table is queried
                // for each reversal row.
                if (stampaStorniComeSconti == false && suddividiStorniPerArticolo != false)
                {
                    foreach (DataRow riga in tfStorno.Tabella.Rows)
                    {
                        string descrizione = (string)riga["Descrizione"];
                        int reparto = (int)riga["RepartoFiscale"];
                        decimal importo = (decimal)riga["Importo"];
                        decimal aliquotaIva = (decimal)riga["AliquotaIva.Percentuale"];
                        // prelevo le righe in base al reparto
                        DataRow[] arrayElementi = tfElementi.Tabella.Select("RepartoStampaFiscale = " + reparto, "TotaleDiRiga DESC",
                                    DataViewRowState.CurrentRows);
                        // Builds a list of unit prices from the bill rows of the same department.
                        // A quantity 1 row adds its total, and a quantity 3 row with total 9.00
                        // adds 3.00 three times. Rows with quantity 0 or below add nothing.
                        List<decimal> articoli = new List<decimal>();
                        foreach (DataRow rigaElem in arrayElementi)
                        {
                            int quantita = (int)rigaElem["Quantita"];
                            if (quantita >= 0)
                            {
                                if (quantita == 1)
                                {
                                    decimal totale = (decimal)rigaElem["TotaleDiRiga"];
                                    articoli.Add(totale);
                                }
                                else
                                {
                                    for (int cont = 0; cont < quantita; cont++)
                                    {
                                        decimal totale = (decimal)rigaElem["TotaleDiRiga"];
                                        decimal prezzo = (totale / quantita);
                                        articoli.Add(prezzo);
                                    }
                                }
                            }
                        }
                        // Sorting ascending and walking from the end makes the split go from the
                        // highest price down. The DESC order given to Select is not relied on
                        // after this sort.
                        articoli.Sort();
                        // Greedy split example: importo 10.00 against prices 6.00, 3.00, 3.00
                        // reverses 6.00 (4.00 left), then 3.00 (1.00 left), and skips the last
                        // 3.00. Each reversed price becomes one line of quantity 1, labelled with
                        // the STORNOREPARTO resource formatted with the department.
                        for (int cont = articoli.Count - 1; cont >= 0; cont--)
                        {
                            decimal prezzo = articoli[cont];
                            if (importo >= prezzo)
                            {
                                string codiceArticolo = string.Format(Multilingua.GetRisorsa("STORNOREPARTO", lingua), reparto.ToString());
                                stampante.StornaRigaArticolo(codiceArticolo, reparto, prezzo, 1, prezzo, aliquotaIva, descrizione);
                                importo -= prezzo;
                                // Printers other than RegCassaMicrelec, StampanteFiscaleGenerica
                                // and RegElaOlivetti also get the reversal description as an extra
                                // line. The exception flag is switched off around that line and
                                // set to true afterwards.
                                if ((stampante is garbeTo.RegCassaMicrelec) == false && (stampante is garbeTo.StampanteFiscaleGenerica) == false && (stampante is garbeTo.RegElaOlivetti) == false)
                                {
                                    stampante.IsLanciaEccezioneInErrore = false;
                                    stampante.StampaDescrizioneAggiuntivaArticolo(descrizione);
                                    stampante.IsLanciaEccezioneInErrore = true;
                                }
                            }
                        }
                        // Whatever the price list could not cover is reversed in one line,
                        // including the whole amount when the department has no bill rows. An
                        // exact split leaves 0 and prints nothing more.
                        if (importo > new decimal(0))
                        {
                            string codiceArticolo = string.Format(Multilingua.GetRisorsa("STORNOREPARTO", lingua), reparto.ToString());
                            stampante.StornaRigaArticolo(codiceArticolo, reparto, importo, 1, importo, aliquotaIva, descrizione);
                            if ((stampante is garbeTo.RegCassaMicrelec) == false && (stampante is garbeTo.StampanteFiscaleGenerica) == false && (stampante is garbeTo.RegElaOlivetti) == false)
                            {
                                stampante.IsLanciaEccezioneInErrore = false;
                                stampante.StampaDescrizioneAggiuntivaArticolo(descrizione);
                                stampante.IsLanciaEccezioneInErrore = true;
                            }
                        }
                    }
                }
                else
                {
                    // Whole reversals: each row is sent once with its full amount.
                    foreach (DataRow riga in tfStorno.Tabella.Rows)
                    {
                        string descrizione = (string)riga["Descrizione"];
                        int reparto = (int)riga["RepartoFiscale"];
                        decimal importo = (decimal)riga["Importo"];
                        decimal aliquotaIva = (decimal)riga["AliquotaIva.Percentuale"];
                        // As a reversal, the label uses the STORNOREPARTO resource together with
                        // department and VAT rate. As a discount, the label uses REPARTO, and the
                        // subtotal discount call takes only the amount, the label and the
                        // description.
                        if (stampaStorniComeSconti == false)
                        {
                            string codiceArticolo = string.Format(Multilingua.GetRisorsa("STORNOREPARTO", lingua), reparto.ToString());
                            stampante.StornaRigaArticolo(codiceArticolo, reparto, importo, 1, importo, aliquotaIva, descrizione);
                        }
                        else
                        {
                            string codiceArticolo = string.Format(Multilingua.GetRisorsa("REPARTO", lingua), reparto.ToString());
                            stampante.StampaModificatore(garbeTo.Enumerazioni.Modificatori.ScontoValoreSubtotale, importo, codiceArticolo, descrizione);
                        }
                        // The same extra description line follows either form, but only for
                        // printers outside the three listed types.
                        if ((stampante is garbeTo.RegCassaMicrelec) == false && (stampante is garbeTo.StampanteFiscaleGenerica) == false && (stampante is garbeTo.RegElaOlivetti) == false)
                        {
                            stampante.IsLanciaEccezioneInErrore = false;
                            stampante.StampaDescrizioneAggiuntivaArticolo(descrizione);
                            stampante.IsLanciaEccezioneInErrore = true;
                        }

                    }
                }
            }
        }


    }
}
