/*
 * Turns receipt header data into the short text rows printed as fixed lines on a fiscal printer,
 * expands courtesy-line templates, runs a non-fiscal print job, and answers static queries about
 * what the configured printer can do. The private GetRigheFisse reads one header DataRow, formats
 * the ticket identity and promotion balances, glues the pieces into one ";"-separated string,
 * splits it into rows, then appends note and split-payment rows; GetDettagliVociConto supplies its
 * optional item rows. The public GetRigheFisse overload substitutes "{Tag}" placeholders, can drop
 * lines whose values are empty, and sets barcode lines apart. StampaScontrinoNonFiscale sends
 * prepared rows between InizioStampaNonFiscale and FineStampaNonFiscale, routing tagged rows to
 * barcode or enlarged printing. Each capability query obtains a printer object from
 * GetStampanteFiscale and reads one property or method from it.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.IO.Ports;
using System.Text;
using System.Windows.Forms;
using System.Xml;
using garbeTo;
using static garbeTo.Enumerazioni;
using frwsys;

namespace ComFacadeGUI.FacadeComune
{

    public partial class PrinterManager
    {
        #region Funzioni Private
        /// <summary>
        /// Returns a heading row (resource DETTAGLIOVOCI) followed by one row per item, each row
        /// exactly numCol characters wide. A null table gives an empty array without the heading;
        /// an empty table gives the heading alone. GetRigheFisse joins these rows with ";" and
        /// splits them again, so each array entry becomes one printed row.
        /// </summary>
        private static string[] GetDettagliVociConto(DataTable dtElementi, int numCol, Lingua lingua)
        {
            if (dtElementi != null)
            {
                List<string> righe = new List<string>();
                //--> testata reparti gestiti
                righe.Add(Multilingua.GetRisorsa("DETTAGLIOVOCI", lingua));
                //
                foreach (DataRow rigaRicevuta in dtElementi.Rows)
                {
                    // Every row needs a string Descrizione; a DBNull TotaleDiRiga is printed as
                    // 0.00.
                    string articolo = (string)rigaRicevuta["Descrizione"];
                    decimal totaleByte = 0;
                    if (rigaRicevuta["TotaleDiRiga"] != DBNull.Value)
                        totaleByte = (decimal)rigaRicevuta["TotaleDiRiga"];
                    // The amount is formatted with two decimals in the current culture and
                    // right-aligned in at least 6 characters; a longer amount keeps its full width
                    // and shortens the description instead.
                    string strPrezzoUnitario = totaleByte.ToString("#0.00").PadLeft(6);
                    // Space left for the description after a leading space, a separating space and
                    // the amount. Example: numCol 32 and a total of 3.5 give "  3.50", so
                    // lenArticolo = 32 - 2 - 6 = 24 and the row is 1 + 24 + 1 + 6 = 32 characters.
                    // numCol must be large enough to keep this non-negative, because PadRight and
                    // Substring throw on a negative length.
                    int lenArticolo = numCol - 2 - strPrezzoUnitario.Length;
                    // PadRight followed by Substring makes the description exactly lenArticolo
                    // long: short texts are filled with spaces, long ones are cut at the right.
                    articolo = articolo.PadRight(lenArticolo);
                    string riga = " " + articolo.Substring(0, lenArticolo) + " " + strPrezzoUnitario;
                    righe.Add(riga);
                }
                return righe.ToArray();
            }
            return new string[0];
        }

        /// <summary>
        /// Builds the text block for items outside the fiscal receipt: a heading, a dash rule
        /// numCol wide, one row per item, then the non-fiscal total and the grand total, each
        /// followed by spacer lines. A null table returns an empty string and the header row is not
        /// read at all.
        /// </summary>
        private static string GetArticoliIvaEsente(DataRow testata, DataTable dtArticoliIvaEsente, int numCol, Lingua lingua)
        {
            StringBuilder sb = new StringBuilder();
            decimal totale;
            decimal totaleIVAEsente;
            string strTot;
            string strTotIVAEsente;
            //---> "PRODOTTI NON SOGGETTI AD IVA"
            if (dtArticoliIvaEsente != null)
            {
                sb.AppendLine(Multilingua.GetRisorsa("ARTICOLIIVAESENTE", lingua));
                sb.AppendLine(new string('-', numCol));
                // Same row layout as GetDettagliVociConto: leading space, description padded or
                // cut to fit, space, amount right-aligned in at least 6 characters.
                foreach (DataRow rigaRicevuta in dtArticoliIvaEsente.Rows)
                {
                    string articolo = (string)rigaRicevuta["Descrizione"];
                    decimal totaleByte = 0;
                    if (rigaRicevuta["TotaleDiRiga"] != DBNull.Value)
                        totaleByte = (decimal)rigaRicevuta["TotaleDiRiga"];
                    string strPrezzoUnitario = totaleByte.ToString("#0.00").PadLeft(6);
                    int lenArticolo = numCol - 2 - strPrezzoUnitario.Length;
                    articolo = articolo.PadRight(lenArticolo);
                    sb.AppendLine(" " + articolo.Substring(0, lenArticolo) + " " + strPrezzoUnitario);
                }
                // Both header columns must hold decimal values. The grand total adds the fiscal
                // amount to pay and the non-fiscal total; example: 20.00 and 5.00 print TOTNONFISC
                // with "      5.00" and TOTGENERALE with "     25.00".
                totale = (decimal)testata["TotaleDaPagare"];
                totaleIVAEsente = (decimal)testata["TotaleElementiModNonFiscale"];
                strTot = (totale + totaleIVAEsente).ToString("#0.00").PadLeft(10);
                strTotIVAEsente = totaleIVAEsente.ToString("#0.00").PadLeft(10);

                sb.AppendLine(" ");
                // The label is padded to numCol minus the 10-character amount so the figure ends
                // in the last column; with numCol 32 the label fills 22 characters.
                sb.AppendFormat("{0}{1}\r\n", Multilingua.GetRisorsa("TOTNONFISC", lingua).PadRight(numCol - strTotIVAEsente.Length), strTotIVAEsente);
                sb.AppendLine(" ");
                sb.AppendFormat("{0}{1}\r\n", Multilingua.GetRisorsa("TOTGENERALE", lingua).PadRight(numCol - strTot.Length), strTot);
                sb.AppendLine(" ");
                sb.AppendLine(" ");
            }
            return sb.ToString();
        }

        /// <summary>
        /// Builds the fixed rows for one receipt. maxNumRighe -1 means no limit: ticket number and
        /// taxpayer id go on separate rows, point-based promotions gain movement and rule rows, and
        /// item detail and the note can follow. Any other value keeps number and taxpayer on one
        /// row and clears promotion slots to fit limits of 1, 2 or 3. soloPromozioni leaves out the
        /// number and taxpayer text in both modes; the split-payment notice is appended in both.
        /// </summary>
        private static string[] GetRigheFisse(DataRow rigaTestata, DataTable dtElementi, bool isAttivaGestioneReparti, bool stampaScontrinoParlante, bool soloPromozioni, int maxNumRighe, int numColonne, Lingua lingua)
        {
            string riga = string.Empty;
            
            #region Dati Scontrino
            // The columns read here without a Contains check must exist in the row's table, since
            // the DataRow indexer throws ArgumentException for an unknown column; only Serie,
            // TipoDocumentoConto and DataGestione are optional.
            string idContribuente = (string) rigaTestata["IdScontrinoParlante"];
            object numScontrino = rigaTestata["NumeroProgressivo"];
            object serieRegFiscale = null;
            if (rigaTestata.Table.Columns.Contains("Serie"))
            {
                serieRegFiscale = rigaTestata["Serie"];
            }
            object tipoDocumento = null;
            if (rigaTestata.Table.Columns.Contains("TipoDocumentoConto"))
            {
                tipoDocumento = rigaTestata["TipoDocumentoConto"];
            }
            object dataContabile = null;
            if (rigaTestata.Table.Columns.Contains("DataGestione"))
            {
                dataContabile = rigaTestata["DataGestione"];
            }
            #endregion

            #region Promozioni

            // Three promotion slots, each with name, type, value and description; the three
            // Movimentazione columns hold point movement text that is read only in the unlimited
            // mode.
            string nomePromozione1 = (string)rigaTestata["Promozione1.Nome"];
            object tipoPromozione1 = rigaTestata["Promozione1.Tipo"];
            object valorePromozione1 = rigaTestata["Promozione1.Valore"];
            object descPromozione1 = rigaTestata["Promozione1.Descrizione"];

            string nomePromozione2 = (string)rigaTestata["Promozione2.Nome"];
            object tipoPromozione2 = rigaTestata["Promozione2.Tipo"];
            object valorePromozione2 = rigaTestata["Promozione2.Valore"];
            object descPromozione2 = rigaTestata["Promozione2.Descrizione"];

            string nomePromozione3 = (string)rigaTestata["Promozione3.Nome"];
            object tipoPromozione3 = rigaTestata["Promozione3.Tipo"];
            object valorePromozione3 = rigaTestata["Promozione3.Valore"];
            object descPromozione3 = rigaTestata["Promozione3.Descrizione"];

            object movPromo1 = rigaTestata["MovimentazionePromozione1"];
            object movPromo2 = rigaTestata["MovimentazionePromozione2"];
            object movPromo3 = rigaTestata["MovimentazionePromozione3"];
            #endregion

            object paEsigibilitaIva = rigaTestata["PAEsigibilitaIva"];

            // isPromoN becomes true only for point-based slots (PrepagataPunti or AccumuloPunti);
            // the trimming rules for a fixed number of rows prefer to keep those slots.
            TipoPromozione tipoPromo1, tipoPromo2, tipoPromo3;
            bool isPromo1, isPromo2, isPromo3;
            isPromo1 = isPromo2 = isPromo3 = false;
            // Counts every slot with a name, a type and a value, even one whose type matches none
            // of the four cases below and whose text therefore stays empty.
            int numPromoAttive = 0;
            string strNumScontrino = string.Empty;
            string strNota = string.Empty;
            string promozione;

            string strPromozione1 = string.Empty;
            string strPromozione2 = string.Empty;
            string strPromozione3 = string.Empty;
            string rigaPromozione1 = string.Empty;
            string rigaPromozione2 = string.Empty;
            string rigaPromozione3 = string.Empty;

            if (tipoDocumento != null && tipoDocumento != DBNull.Value)
            {
                promozione = tipoDocumento.ToString();
            }
            if (dataContabile != null && dataContabile != DBNull.Value)
            {
                promozione = ((DateTime)dataContabile).ToShortDateString();
            }

            //
            if (nomePromozione1 != null && !string.IsNullOrEmpty(nomePromozione1) && tipoPromozione1 != null && tipoPromozione1 != DBNull.Value && valorePromozione1 != null && valorePromozione1 != DBNull.Value)
            {
                // A slot is active only with a non-empty name and non-null, non-DBNull type and
                // value; its value is inserted into the localized format string chosen by the
                // type. The type object must unbox to TipoPromozione.
                numPromoAttive++;
                tipoPromo1 = (TipoPromozione)tipoPromozione1;
                switch (tipoPromo1)
                {
                    case TipoPromozione.Debito:
                        strPromozione1 = string.Format(Multilingua.GetRisorsa("DebitoAttuale", lingua), valorePromozione1.ToString());
                        break;
                    case TipoPromozione.Prepagata:
                        strPromozione1 = string.Format(Multilingua.GetRisorsa("CreditoResiduo", lingua), valorePromozione1.ToString());
                        break;
                    case TipoPromozione.PrepagataPunti:
                        strPromozione1 = string.Format(Multilingua.GetRisorsa("PuntiResidui", lingua), valorePromozione1.ToString());
                        isPromo1 = true;
                        break;
                    case TipoPromozione.AccumuloPunti:
                        strPromozione1 = string.Format(Multilingua.GetRisorsa("SaldoPunti", lingua), valorePromozione1.ToString());
                        isPromo1 = true;
                        break;
                }
            }
            // Slot 2 follows exactly the rules of slot 1.
            if (nomePromozione2 != null && !string.IsNullOrEmpty(nomePromozione2) && tipoPromozione2 != null && tipoPromozione2 != DBNull.Value && valorePromozione2 != null && valorePromozione2 != DBNull.Value)
            {
                numPromoAttive++;
                tipoPromo2 = (TipoPromozione)tipoPromozione2;
                switch (tipoPromo2)
                {
                    case TipoPromozione.Debito:
                        strPromozione2 = string.Format(Multilingua.GetRisorsa("DebitoAttuale", lingua), valorePromozione2.ToString());
                        break;
                    case TipoPromozione.Prepagata:
                        strPromozione2 = string.Format(Multilingua.GetRisorsa("CreditoResiduo", lingua), valorePromozione2.ToString());
                        break;
                    case TipoPromozione.PrepagataPunti:
                        strPromozione2 = string.Format(Multilingua.GetRisorsa("PuntiResidui", lingua), valorePromozione2.ToString());
                        isPromo2 = true;
                        break;
                    case TipoPromozione.AccumuloPunti:
                        strPromozione2 = string.Format(Multilingua.GetRisorsa("SaldoPunti", lingua), valorePromozione2.ToString());
                        isPromo2 = true;
                        break;
                }
            }
            // Slot 3 follows exactly the rules of slot 1.
            if (nomePromozione3 != null && !string.IsNullOrEmpty(nomePromozione3) && tipoPromozione3 != null && tipoPromozione3 != DBNull.Value && valorePromozione3 != null && valorePromozione3 != DBNull.Value)
            {
                numPromoAttive++;
                tipoPromo3 = (TipoPromozione)tipoPromozione3;
                switch (tipoPromo3)
                {
                    case TipoPromozione.Debito:
                        strPromozione3 = string.Format(Multilingua.GetRisorsa("DebitoAttuale", lingua), valorePromozione3.ToString());
                        break;
                    case TipoPromozione.Prepagata:
                        strPromozione3 = string.Format(Multilingua.GetRisorsa("CreditoResiduo", lingua), valorePromozione3.ToString());
                        break;
                    case TipoPromozione.PrepagataPunti:
                        strPromozione3 = string.Format(Multilingua.GetRisorsa("PuntiResidui", lingua), valorePromozione3.ToString());
                        isPromo3 = true;
                        break;
                    case TipoPromozione.AccumuloPunti:
                        strPromozione3 = string.Format(Multilingua.GetRisorsa("SaldoPunti", lingua), valorePromozione3.ToString());
                        isPromo3 = true;
                        break;
                }
            }

            // Fixed-row mode: the result must fit in maxNumRighe rows, so promotion slots are
            // cleared below according to the limit and the number of active slots.
            if (maxNumRighe != -1)
            {
                #region Stampa scontrino su un NUMERO DI RIGHE FISSO PRECISO (maxNumRighe)
                if (!soloPromozioni)
                {
                    //--> intestazione scontrino
                    if (numScontrino != null && numScontrino != DBNull.Value)
                    {
                        // Example: number 12 with series "A" gives "N.12/A ", without a series
                        // "N.12 "; the trailing space separates it from the taxpayer text that
                        // follows on the same row.
                        if (serieRegFiscale != null && serieRegFiscale != DBNull.Value && !string.IsNullOrEmpty(serieRegFiscale.ToString()))
                            strNumScontrino = string.Format("N.{0}/{1} ", numScontrino.ToString(), serieRegFiscale);
                        else
                            strNumScontrino = string.Format("N.{0} ", numScontrino.ToString());
                    }
                    if (stampaScontrinoParlante && (!string.IsNullOrEmpty(idContribuente)))
                    {
                        // An id of exactly 11 characters is formatted with the PIVA resource, any
                        // other length with CF1.
                        if (idContribuente.Length == 11)
                        {
                            strNota = string.Format(Multilingua.GetRisorsa("PIVA", lingua), idContribuente.ToString());
                        }
                        else
                        {
                            strNota = string.Format(Multilingua.GetRisorsa("CF1", lingua), idContribuente.ToString());
                        }
                    }
                    // No ";" between number and taxpayer text, so in this mode they share a single
                    // row.
                    riga = strNumScontrino + strNota;

                }
                //COmbinazioni prossibili: 
                //i punti non ci sono quindi verificare che abbiano stampato sicuramente per scalare 1 riga invece di 2
                if (maxNumRighe == 3 && numPromoAttive == 3)
                {
                    // With a limit of 3 and three active slots one slot is cleared: the last
                    // non-point slot, checked from slot 3 down, or slot 3 when all three are point
                    // based. Example: slot 1 points, slot 2 debt, slot 3 points clears slot 2.
                    if (!isPromo3)
                    {
                        strPromozione3 = string.Empty;
                    }
                    else if (!isPromo2)
                    {
                        strPromozione2 = string.Empty;
                    }
                    else if (!isPromo1)
                    {
                        strPromozione1 = string.Empty;
                    }
                    else
                    {
                        strPromozione3 = string.Empty;
                    }

                }
                // With a limit of 2 and three active slots only one survives: the first
                // point-based slot, or slot 1 when none is. With two active slots the first slot
                // with text is kept if point based and cleared otherwise. Examples: slot 1 debt
                // and slot 3 points clears slot 1; slot 1 points and slot 2 debt clears slots 2
                // and 3.
                if (maxNumRighe == 2)
                {
                    if (numPromoAttive == 3)
                    {
                        if (isPromo1)
                        {
                            strPromozione2 = strPromozione3 = string.Empty;
                        }
                        else if (isPromo2)
                        {
                            strPromozione1 = strPromozione3 = string.Empty;
                        }
                        else if (isPromo3)
                        {
                            strPromozione1 = strPromozione2 = string.Empty;
                        }
                        else
                        {
                            strPromozione2 = strPromozione3 = string.Empty;
                        }
                    }
                    else if (numPromoAttive == 2)
                    {
                        if (strPromozione1 != string.Empty)
                        {
                            if (isPromo1)
                            {
                                strPromozione2 = strPromozione3 = string.Empty;
                            }
                            else
                            {
                                strPromozione1 = string.Empty;
                            }
                        }
                        else if (strPromozione2 != string.Empty)
                        {
                            if (isPromo2)
                            {
                                strPromozione3 = string.Empty;
                            }
                            else
                            {
                                strPromozione2 = string.Empty;
                            }
                        }
                    }
                }
                else if (maxNumRighe == 1)
                {
                    // A limit of 1 leaves only the number and taxpayer row. Limits other than 1, 2
                    // and 3, or a limit of 3 with fewer than three active slots, clear nothing.
                    strPromozione3 = strPromozione2 = strPromozione1 = String.Empty;
                }

                // Cleared slots leave empty pieces that the split below discards. Example: "N.12
                // ;;Saldo;" becomes the two rows "N.12 " and "Saldo".
                riga = riga + ";" + strPromozione1 + ";" + strPromozione2 + ";" + strPromozione3;

                #endregion
            }
            else
            {

                #region Stampa TUTTE le Righe ( maxNumRighe = -1)

                // Unlimited mode: number and taxpayer text are built as in fixed mode but are
                // joined below with ";", so each gets its own row.
                if (!soloPromozioni)
                {

                    //--> intestazione scontrino
                    if (numScontrino != null && numScontrino != DBNull.Value)
                    {
                        if (serieRegFiscale != null && serieRegFiscale != DBNull.Value && !string.IsNullOrEmpty(serieRegFiscale.ToString()))
                            strNumScontrino = string.Format("N.{0}/{1} ", numScontrino.ToString(), serieRegFiscale);
                        else
                            strNumScontrino = string.Format("N.{0} ", numScontrino.ToString());
                    }
                    if (stampaScontrinoParlante && (!string.IsNullOrEmpty(idContribuente)))
                    {
                        if (idContribuente.Length == 11)
                        {
                            strNota = string.Format(Multilingua.GetRisorsa("PIVA", lingua), idContribuente.ToString());
                        }
                        else
                        {
                            strNota = string.Format(Multilingua.GetRisorsa("CF1", lingua), idContribuente.ToString());
                        }
                    }
                }
                #region Fidelity Points

                {
                    // A point-based slot with movement text expands into four pieces: a dash rule
                    // numColonne wide, the movement line, the balance text and another rule.
                    // Movement text starting with "-" uses PuntiScalati, anything else
                    // PuntiGuadagnati; example: "-50" picks PuntiScalati, "20" picks
                    // PuntiGuadagnati.
                    if (isPromo1 && movPromo1 != DBNull.Value && !string.IsNullOrEmpty((string)movPromo1))
                    {
                        string separatore1 = new string('-', numColonne);
                        rigaPromozione1 = string.Format(Multilingua.GetRisorsa("PuntiGuadagnati", lingua), (string)movPromo1);
                        if (((string)movPromo1).StartsWith("-"))
                            rigaPromozione1 = string.Format(Multilingua.GetRisorsa("PuntiScalati", lingua), (string)movPromo1);
                        strPromozione1 = separatore1 + ";" + rigaPromozione1 + ";" + strPromozione1 + ";" + separatore1;
                    }

                    // Slot 2 movement rows follow the same rules as slot 1.
                    if (isPromo2 && movPromo2 != DBNull.Value && !string.IsNullOrEmpty((string)movPromo2))
                    {
                        string separatore2 = new string('-', numColonne);
                        rigaPromozione2 = string.Format(Multilingua.GetRisorsa("PuntiGuadagnati", lingua), (string)movPromo2);
                        if (((string)movPromo2).StartsWith("-"))
                            rigaPromozione2 = string.Format(Multilingua.GetRisorsa("PuntiScalati", lingua), (string)movPromo2);
                        strPromozione2 = separatore2 + ";" + rigaPromozione2 + ";" + strPromozione2 + ";" + separatore2;
                    }

                    // Slot 3 movement rows follow the same rules as slot 1.
                    if (isPromo3 && movPromo3 != DBNull.Value && !string.IsNullOrEmpty((string)movPromo3))
                    {
                        string separatore3 = new string('-', numColonne);
                        rigaPromozione3 = string.Format(Multilingua.GetRisorsa("PuntiGuadagnati", lingua), (string)movPromo3);
                        if (((string)movPromo3).StartsWith("-"))
                            rigaPromozione3 = string.Format(Multilingua.GetRisorsa("PuntiScalati", lingua), (string)movPromo3);
                        strPromozione3 = separatore3 + ";" + rigaPromozione3 + ";" + strPromozione3 + ";" + separatore3;
                    }
                }

                #endregion

                // Item detail rows are added only when department handling is active; they are
                // joined with ";" so the single split below turns each into its own row.
                if (isAttivaGestioneReparti)
                {
                    string[] dettaglioVociConto = GetDettagliVociConto(dtElementi, numColonne, lingua);
                    riga = strNumScontrino + ";" + strNota + ";" + strPromozione1 + ";" + strPromozione2 + ";" + strPromozione3 + ";" + string.Join(";", dettaglioVociConto);
                }
                else
                {
                    riga = strNumScontrino + ";" + strNota + ";" + strPromozione1 + ";" + strPromozione2 + ";" + strPromozione3;
                }

                #endregion
            }
            // Every ";" in any piece starts a new row and empty pieces are dropped, so resource
            // texts and data values must be free of ";" to stay on one row.
            string[] righeFisse = riga.Split(";".ToCharArray(), StringSplitOptions.RemoveEmptyEntries);

            #region Nota
            // The Nota column must hold a string. The note is added only in unlimited mode: a
            // spacer row, then each note line split on "\r\n"; the array is rebuilt by copying,
            // with one extra slot for the spacer.
            string nota = (string)rigaTestata["Nota"];
            if (!string.IsNullOrEmpty(nota) && maxNumRighe == -1)
            {
                string[] noteRows = nota.Split(new string[] { "\r\n" }, StringSplitOptions.None);
                string[] arrayToCoby = new string[righeFisse.Length];
                righeFisse.CopyTo(arrayToCoby, 0);
                righeFisse = new string[arrayToCoby.Length + noteRows.Length + 1];
                arrayToCoby.CopyTo(righeFisse, 0);
                int indx = arrayToCoby.Length;
                // A single space rather than an empty string keeps the spacer: the loop in
                // StampaScontrinoNonFiscale skips empty entries.
                righeFisse[indx] = " ";
                foreach (string n in noteRows)
                {
                    // ++indx fills from the slot after the spacer. Each note line is padded or cut
                    // to exactly numColonne; example: with 32 columns a 40-character line keeps
                    // its first 32 characters and an empty line becomes 32 spaces.
                    righeFisse[++indx] = n.PadRight(numColonne).Substring(0, numColonne);
                }
            }
            #endregion
            // When PAEsigibilitaIva equals "ScissionePagamenti" ignoring case, a spacer and the
            // localized split-payment notice are appended after any note. This happens in both
            // modes and is not counted against maxNumRighe.
            if (paEsigibilitaIva != DBNull.Value && !string.IsNullOrEmpty((string)paEsigibilitaIva) && string.Compare((string)paEsigibilitaIva, "ScissionePagamenti", true) == 0)
            {
                string[] arrayToCoby = new string[righeFisse.Length];
                righeFisse.CopyTo(arrayToCoby, 0);
                righeFisse = new string[arrayToCoby.Length + 2];
                arrayToCoby.CopyTo(righeFisse, 0);
                int indx = arrayToCoby.Length;
                righeFisse[indx] = " ";
                righeFisse[++indx] = Multilingua.GetRisorsa("ScissioneDeiPagamenti", lingua);
            }

            return righeFisse;
        }

        /// <summary>
        /// Expands a courtesy-line template: each "{Name}" placeholder of TipoCampoRigaCortesia is
        /// replaced by its value, lines with an empty value can be dropped, and barcode lines are
        /// returned separately. A null or empty template returns null, while righeBarcode is always
        /// a non-null array.
        /// </summary>
        public static string[] GetRigheFisse(string righe, bool isNascondiCampiVuoti,
                                             Dictionary<TipoCampoRigaCortesia, string> valoriPerTipo,
                                             out string[] righeBarcode)
        {
            string[] righeFisse = null;
            List<string> barcode = new List<string>();
            if (!string.IsNullOrEmpty(righe))
            {
                //--> lettura dei valori da visualizzare
                var righeSenzaFine = righe;
                
                // Template lines are split on "\r\n" only; a bare "\n" stays inside a line.
                string[] righeCortesia = righeSenzaFine.Split(new [] {"\r\n"}, StringSplitOptions.None);
                // Every template line is checked for every enum value written as "{Name}"; any tag
                // that appears must have a key in valoriPerTipo, or the dictionary indexer throws
                // KeyNotFoundException.
                TipoCampoRigaCortesia[] tipiValoriDaSostituire =
                    (TipoCampoRigaCortesia[]) Utility.EnumGetValuesFast(typeof (TipoCampoRigaCortesia));
                List<string> righeRicomposte = new List<string>();
                // wasVisibile tells whether the previous template line was kept; it starts true,
                // so the first line never loses a linked separator.
                bool wasVisibile = true;
                foreach (string riga in righeCortesia)
                {
                    string r = riga;
                    for (int i = 0; i < tipiValoriDaSostituire.Length; i++)
                    {
                        string campoTag = "{" + tipiValoriDaSostituire[i].ToString() + "}";
                        if (r.Contains(campoTag))
                        {
                            string valoreDecodificaDaTag = valoriPerTipo[tipiValoriDaSostituire[i]];
                            if (!wasVisibile)
                            {
                                // A SeparatoreCollegato value right after a dropped line is forced
                                // empty, so with isNascondiCampiVuoti the separator line is
                                // dropped too. Without that flag no line is ever dropped,
                                // wasVisibile stays true and this branch never runs. Example: a
                                // "{X}" line with an empty value is dropped, and the following
                                // "{SeparatoreCollegato}" line goes with it.
                                if (tipiValoriDaSostituire[i] == TipoCampoRigaCortesia.SeparatoreCollegato)
                                    valoreDecodificaDaTag = string.Empty;
                            }
                            if (string.IsNullOrEmpty(valoreDecodificaDaTag))
                            {
                                // The line is marked dropped and no further tags are scanned;
                                // without the flag an empty value simply erases the tag.
                                if (isNascondiCampiVuoti)
                                {
                                    //--> non aggiunge la riga all'elenco, per passare alla successiva
                                    // possibile perche stiamo lavorando su un copia originale e non sull' effettivo "righe"
                                    r = null;
                                    break;
                                }
                            }
                            // Replace substitutes every occurrence of this tag in the line, not
                            // only the first.
                            r = r.Replace(campoTag, valoreDecodificaDaTag);
                        }
                    }
                    if (r != null)
                    {
                        // Lines starting with TagRigaBarcode go to righeBarcode with every
                        // occurrence of the tag removed; other lines are split on
                        // Environment.NewLine, so a value holding line breaks yields several rows.
                        if (r.StartsWith(TagRigaBarcode))
                        {
                            barcode.Add(r.Replace(TagRigaBarcode, string.Empty));
                        }
                        else
                        {
                            var righeNew = r.Split(new []{Environment.NewLine}, StringSplitOptions.None);
                            foreach (var rr in righeNew)
                            {
                                righeRicomposte.Add(rr);
                            }
                        }
                        // A dropped line (r null) sets wasVisibile false, which only affects a
                        // SeparatoreCollegato on the next line.
                        wasVisibile = true;
                    }
                    else
                        wasVisibile = false;
                }
                righeFisse = righeRicomposte.ToArray();
            }
            righeBarcode = barcode.ToArray();
            return righeFisse;
        }

        /// <summary>
        /// Stampa uno scontrino non fiscale.
        /// </summary>
        /// <param name="impostazioni">Impostazioni di stampa.</param>
        /// <param name="righeDaStampare">Righe da stampare.</param>
        private void StampaScontrinoNonFiscale(garbeTo.IStampanteFiscale stampante, ImpostazioniStampante impostazioni, string[] righeDaStampare)
        {
            
            // When mStampaComodato is set, the rows first pass through AggiungiRigheComodato with
            // centered alignment, before the print job is opened.
            if (mStampaComodato)
            {
                righeDaStampare = AggiungiRigheComodato(righeDaStampare, StringAlignment.Center, 0, this.mLingua); 
            }   
            // The non-fiscal job is opened here and closed after the loop; null or empty rows in
            // between are skipped without sending anything.
            stampante.InizioStampaNonFiscale();
            EnumCodiciABarre codiceBarre;

            foreach (string riga in righeDaStampare)
            {
                if (!string.IsNullOrEmpty(riga))
                {
                    if (riga.StartsWith(TagRigaBarcode))
                    {
                        // Barcode type choice: a digits-only payload 7 or 8 long uses EAN8, 12 or
                        // 13 long uses EAN13; any other length or any non-digit character uses
                        // CODE39. Examples: "1234567" gives EAN8, "ABC-123" gives CODE39.
                        codiceBarre = EnumCodiciABarre.EAN8;

                        bool IsAllDigit = true;
                        // Replace removes every occurrence of the tag from the row, not only the
                        // leading one.
                        string barcodeTest = riga.Replace(TagRigaBarcode, string.Empty);
                        foreach (char c in barcodeTest)
                        {
                            if (!Char.IsDigit(c))
                                IsAllDigit = false;
                        }
                        if (IsAllDigit)
                        {
                            if (barcodeTest.Length == 8 || barcodeTest.Length == 7 || barcodeTest.Length == 13 || barcodeTest.Length == 12)
                            {
                                switch (barcodeTest.Length)
                                {
                                    case 8:
                                    case 7:
                                        //--> stampa UPC-A
                                        codiceBarre = EnumCodiciABarre.EAN8;
                                        break;
                                    case 13:
                                    case 12:
                                        //--> stampa EAN13
                                        codiceBarre = EnumCodiciABarre.EAN13;
                                        break;
                                    default:
                                        break;
                                }
                            }
                            else
                            {
                                codiceBarre = EnumCodiciABarre.CODE39;
                            }
                        }
                        else
                        {
                            codiceBarre = EnumCodiciABarre.CODE39;
                        }
                        // Exceptions are switched off on the printer object so a failed barcode
                        // returns false; the fallback then prints the whole row, tag included, as
                        // text. The flag is set back to true afterwards whatever its earlier value
                        // was.
                        stampante.IsLanciaEccezioneInErrore = false;
                        if (!stampante.StampaBarcode(barcodeTest, codiceBarre))
                        {
                            stampante.StampaStringa(riga);
                        }
                        stampante.IsLanciaEccezioneInErrore = true;
                    }
                    else if (riga.StartsWith(TagRigaDoppiaAltezza))
                    {
                        //--> riga singola solo con doppia altezza
                        var rigaSenzaFlag = riga.Replace(TagRigaDoppiaAltezza, string.Empty);
                        // Double height is sent natively only for Epson FP90 and Custom types;
                        // others print the text without the tag. The casts require the object to
                        // actually be a StampanteEpson or StampanteCustom, otherwise they throw
                        // InvalidCastException.
                        switch (impostazioni.TipoFiscale)
                        {
                            default:
                                stampante.StampaStringa(rigaSenzaFlag);
                                break;
                            case ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90:
                                var stampanteEpson = (StampanteEpson)stampante;
                                stampanteEpson.StampaStringa(rigaSenzaFlag, FormatoStringaEpson.Doppia);
                                break;
                            case ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom:
                                var stampanteCustom = (StampanteCustom)stampante;
                                stampanteCustom.StampaStringa(rigaSenzaFlag, FormatoStringaCustom.DoppiaAltezza);
                                break;

                        }

                    }
                    else if (riga.StartsWith(TagRigaDoppiaLarghezza))
                    {
                        //--> riga singola solo con doppia larghezza
                        var rigaSenzaFlag = riga.Replace(TagRigaDoppiaLarghezza, string.Empty);
                        // Double width is native only on Custom printers; every other type prints
                        // the text without the tag.
                        switch (impostazioni.TipoFiscale)
                        {
                            default:
                                stampante.StampaStringa(rigaSenzaFlag);
                                break;
                            case ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom:
                                var stampanteCustom = (StampanteCustom)stampante;
                                stampanteCustom.StampaStringa(rigaSenzaFlag, FormatoStringaCustom.DoppiaLarghezza);
                                break;
                        }
                    }
                    else if (riga.StartsWith("\x7F") && stampante is StampanteEpson)
                    {
                        ((StampanteEpson)stampante).StampaStringa(riga.Remove(0, 1), FormatoStringaEpson.Doppia);
                    }
                    else
                    {
                        // Plain rows are sent unchanged; this includes rows starting with "\x7F"
                        // when the printer is not a StampanteEpson, whereas an Epson prints such a
                        // row double with the first character removed.
                        stampante.StampaStringa(riga);
                    }

                    // The shared field isPrimoComandoInviato is set true after each non-empty row
                    // is sent.
                    isPrimoComandoInviato = true;
                }
            }
            // The job is closed even when every row was empty or skipped.
            stampante.FineStampaNonFiscale();

        }
        #endregion Funzioni Private

        #region Funzioni Pubbliche

        /// <summary>
        /// Returns the display column count of the printer object built by GetStampanteFiscale,
        /// with exceptions disabled on that object before the query; exceptions thrown while
        /// building it still reach the caller.
        /// </summary>
        public static int GetNumeroColonneFiscaliDisplay(ImpostazioniStampante impostazioni, string pathInstallazione,
                                                         frwsys.Lingua lingua)
        {
            int numColonneDisplay = -1;
            var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
            stampante.IsLanciaEccezioneInErrore = false;
            numColonneDisplay = stampante.GetNumeroColonneDisplay();
            
            return numColonneDisplay;
        }

        /// <summary>
        /// Dimensione numero colonne scontrino fantasma.
        /// </summary>
        /// <returns></returns>
        public static int GetNumeroColonneFiscali(ImpostazioniStampante impostazioni, string pathInstallazione, frwsys.Lingua lingua)
        {
            // Returns NumeroColonne of the printer object from GetStampanteFiscale; any exception
            // from building it reaches the caller.
            int numColonne = 32;
            var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
            numColonne = stampante.NumeroColonne;
            return numColonne;
        }

        /// <summary>
        /// Any exception, including one from a null printer object, yields false.
        /// </summary>
        public static bool IsAbilitataStampaPagamentiSospesi(ImpostazioniStampante impostazioni, string pathInstallazione, frwsys.Lingua lingua)
        {
            bool res = false;
            try
            {
                var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
                res = stampante.IsScontriniSospesiAbilitati;
            }
            catch
            {
                
            }
            return res;
        }

        /// <summary>
        /// Funzione che forza la creazione della classe del protocollo per verificarne l'xml.
        /// </summary>
        public static bool CheckXmlProtocollo(ImpostazioniStampante impostazioni, string pathInstallazione, bool lanciaEccezioneSeErrore, Lingua lingua)
        {
            // Building the printer object is the whole check and the object itself is discarded.
            // On failure the method returns false or, when asked, rethrows with "throw;", keeping
            // the original stack trace.
            bool res = true;
            try
            {
                var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
            }
            catch (Exception ex)
            {
                res = false;
                if (lanciaEccezioneSeErrore)
                {
                    throw;
                }
            }
            return res;
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di effettuare stanpe non fiscali.
        /// </summary>
        /// <param name="tipo">Tipo di stampante fiscale.</param>
        /// <param name="xml">Xml custom protocollo</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsStampeNonFiscaliAbilitate(ImpostazioniStampante.TipoStampanteFiscale tipo, string xml, string pathInstallazione, Lingua lingua)
        {
            // Convenience overload: wraps type and protocol XML in an ImpostazioniStampante with
            // an empty first argument and delegates to the settings-based overload.
            var impostazioni = new ImpostazioniStampante(string.Empty, tipo, xml);
            return IsStampeNonFiscaliAbilitate(impostazioni, pathInstallazione, lingua);
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di effettuare stanpe non fiscali.
        /// </summary>
        /// <param name="impostazioni">Impostazioni di stampa.</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsStampeNonFiscaliAbilitate(ImpostazioniStampante impostazioni, string pathInstallazione, Lingua lingua)
        {
            // Returns IsStampeNonFiscaliAbilitate of the printer object; a null object or any
            // exception gives false.
            bool res = true;
            try
            {
                var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
                if (stampante != null)
                {
                    res = stampante.IsStampeNonFiscaliAbilitate;
                }
                else
                {
                    res = false;
                }
            }
            catch
            {
                res = false;
            }
            
            return res;
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di stampare fatture.
        /// </summary>
        /// <param name="tipo">Tipo di stampante fiscale.</param>
        /// <param name="xml">Xml custom protocollo</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsGestisceFattureSuFiscale(ImpostazioniStampante.TipoStampanteFiscale tipo, string xml, string pathInstallazione, Lingua lingua)
        {
            // Convenience overload built the same way as the one for IsStampeNonFiscaliAbilitate.
            var impostazioni = new ImpostazioniStampante(string.Empty, tipo,xml);
            return IsGestisceFattureSuFiscale(impostazioni, pathInstallazione, lingua);
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di stampare fatture.
        /// </summary>
        /// <param name="impostazioni">Impostazioni di stampa.</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsGestisceFattureSuFiscale(ImpostazioniStampante impostazioni, string pathInstallazione, Lingua lingua)
        {
            // Null settings, a null printer object or any exception give false; otherwise the
            // printer's IsGestisceFattureSuFiscale value is returned.
            bool res = true;
            try
            {
                if (impostazioni != null)
                {
                    var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
                    if (stampante != null)
                    {
                        res = stampante.IsGestisceFattureSuFiscale;
                    }
                    else res = false;
                }
                else res = false;
            }
            catch
            {
                res = false; ;
            }
            return res;
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di impostare la gestione automatica degli errori.
        /// </summary>
        /// <param name="tipo">Tipo di stampante fiscale.</param>
        /// <param name="xml">Xml custom protocollo</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsGestioneAutomaticaErrori(ImpostazioniStampante.TipoStampanteFiscale tipo, string xml, string pathInstallazione, Lingua lingua)
        {
            // Convenience overload built the same way as the one for IsStampeNonFiscaliAbilitate.
            var impostazioni = new ImpostazioniStampante(string.Empty, tipo,xml);
            return IsGestioneAutomaticaErrori(impostazioni, pathInstallazione, lingua);
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di impostare la gestione automatica degli errori.
        /// </summary>
        /// <param name="impostazioni">Impostazioni di stampa.</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsGestioneAutomaticaErrori(ImpostazioniStampante impostazioni, string pathInstallazione, Lingua lingua)
        {
            // The result is the printer's IsComunicazioneBidirezionale(); null settings, a null
            // printer object or any exception give false.
            bool res = false;
            try
            {
                if (impostazioni != null)
                {
                    var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
                    if (stampante != null)
                    {
                        res = stampante.IsComunicazioneBidirezionale();
                    }
                }
            }
            catch
            {
                res = false;
            }
            
            return res;
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di stampare una duplice copia della fattura automaticamente.
        /// </summary>
        /// <param name="tipo">Tipo di stampante fiscale.</param>
        /// <param name="xml">Xml custom protocollo</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsDupliceCopiaFatturaAutomatica(ImpostazioniStampante.TipoStampanteFiscale tipo, string xml, string pathInstallazione, Lingua lingua)
        {
            // Convenience overload built the same way as the one for IsStampeNonFiscaliAbilitate.
            var impostazioni = new ImpostazioniStampante(string.Empty, tipo,xml);
            return IsDupliceCopiaFatturaAutomatica(impostazioni, pathInstallazione, lingua);
        }

        /// <summary>
        /// Ritorna un valore booleano in merito alla possibilità da parte della stampate attualmente settata
        /// in archimede.ini di stampare una duplice copia della fattura automaticamente.
        /// </summary>
        /// <param name="impostazioni">Impostazioni di stampa.</param>
        /// <param name="pathInstallazione">Path installazione frw</param>
        /// <param name="lingua">Lingua</param>
        /// <returns></returns>
        public static bool IsDupliceCopiaFatturaAutomatica(ImpostazioniStampante impostazioni, string pathInstallazione, Lingua lingua)
        {
            // Returns IsDupliceCopiaFatturaAutomatica of the printer object; null settings, a null
            // object or any exception give false.
            bool res = false;
            try
            {
                if (impostazioni != null)
                {
                    var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
                    if (stampante != null)
                    {
                        res = stampante.IsDupliceCopiaFatturaAutomatica;
                    }
                }
            }
            catch
            {
                res = false;
            }
            return res;
        }

        /// <summary>
        /// Unlike the other queries there is no try block, so exceptions from GetStampanteFiscale
        /// reach the caller; a null printer object gives false, and exceptions are disabled on the
        /// object before IsSupportaEthernet is read.
        /// </summary>
        public static bool IsGestisceConnessioneEthernet(ImpostazioniStampante impostazioni, string pathInstallazione, Lingua lingua)
        {
            bool res = false;
            var stampante = GetStampanteFiscale(impostazioni, pathInstallazione, lingua);
            if (stampante != null)
            {
                stampante.IsLanciaEccezioneInErrore = false;
                res = stampante.IsSupportaEthernet;
            }
            return res;
        }

        /// <summary>
        /// Depends only on TipoFiscale and builds no printer object: RegCassaRCH, RegCassaMicrelec
        /// and FiscaleEpsonFP90 give true, every other type false.
        /// </summary>
        public static bool IsGestisceRistampaScontrino(ImpostazioniStampante impostazioni, string pathInstallazione, Lingua lingua)
        {
            if (impostazioni.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaRCH ||
                impostazioni.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaMicrelec||
                impostazioni.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90
                )
                return true;
            return false;
        }
        #endregion
    }
}
