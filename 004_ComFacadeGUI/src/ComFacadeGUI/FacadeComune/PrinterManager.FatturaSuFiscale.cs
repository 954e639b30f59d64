/*
 * Prints a customer invoice on a fiscal printer, choosing a device-specific command sequence from
 * the printer settings carried by the print value. StampaFatturaSuFiscale first reads the
 * customer's registry fields and the amount due from the first row of the header table, turning
 * null or DBNull into empty strings. It then walks an if/else chain over TipoFiscale and, inside
 * some branches, a switch over the invoice print mode. Most branches open the invoice on the
 * device, set the shared isPrimoComandoInviato flag, print the body through helper methods of this
 * partial class such as StampaScontrinoFiscaleInterna, and close the invoice. Printers that don't
 * report invoice support, and printer types outside the chain, end in an exception with a
 * localized message.
 */
using System;
using System.Collections.Generic;
using frwsys;
using garbeTo;
using System.Data;
using System.Drawing;

namespace ComFacadeGUI.FacadeComune
{
    public partial class PrinterManager
    {
        /// <summary>
        /// Expects valore.Testata.Tabella to hold at least one row and valore.ImpostazioniStampante
        /// to be set. sf is the generic fiscal printer interface; several branches cast it to a
        /// concrete class, so its runtime type must match the configured TipoFiscale.
        /// </summary>
        private void StampaFatturaSuFiscale(IStampanteFiscale sf, FacadeComune.ValoreStampa valore)
        {
            // When the printer does not handle invoices, nothing is sent to the device and the
            // outer else throws ErrFatturaSuFiscaleNonGestita.
            if (sf.IsGestisceFattureSuFiscale)
            {
                // Rows[0] throws IndexOutOfRangeException on an empty header table. Any further
                // rows are ignored.
                DataRow r = valore.Testata.Tabella.Rows[0]; //prendo sempre la prima riga della tabella
                // Every customer field starts as an empty string, so the string.IsNullOrEmpty
                // checks further down treat missing data and empty data the same way.
                string ragioneSociale = string.Empty;
                string partitaIva = string.Empty;
                string codiceFiscale = string.Empty;
                string codiceTessera = string.Empty;
                string indirizzo = string.Empty;
                string citta = string.Empty;
                string provincia = string.Empty;
                string cap = string.Empty;

                // The DataRow string indexer throws ArgumentException if a column with this exact
                // name is missing, so the header table must contain every one of these dotted
                // column names even when the value is empty.
                object val = r["Cliente.Anagrafica.RagioneSociale"];
                object valpiva = r["Cliente.Anagrafica.PartitaIva"];
                object valcf = r["Cliente.Anagrafica.CodiceFiscale"];
                object valct = r["Cliente.Anagrafica.CodiceTessera"];
                object valindirizzo = r["Cliente.Anagrafica.Indirizzo"];
                object valcitta = r["Cliente.Anagrafica.Citta"];
                object valprov = r["Cliente.Anagrafica.Provincia"];
                object valcap = r["Cliente.Anagrafica.Cap"];

                // A direct cast is used, so a non-null, non-DBNull value that is not a string
                // throws InvalidCastException instead of being converted.
                if (val != null && val != DBNull.Value) ragioneSociale = (string)val;
                if (valpiva != null && valpiva != DBNull.Value) partitaIva = (string)valpiva;
                if (valcf != null && valcf != DBNull.Value) codiceFiscale = (string)valcf;
                if (valct != null && valct != DBNull.Value) codiceTessera = (string)valct;
                if (valindirizzo != null && valindirizzo != DBNull.Value) indirizzo = (string)valindirizzo;
                if (valcitta != null && valcitta != DBNull.Value) citta = (string)valcitta;
                if (valprov != null && valprov != DBNull.Value) provincia = (string)valprov;
                if (valcap != null && valcap != DBNull.Value) cap = (string)valcap;

                // This unboxes the cell as decimal. A DBNull or a value of another numeric type
                // such as double throws InvalidCastException. The value is read once here and
                // reused by several branches.
                decimal totaleDaPagare = (decimal)r["TotaleDaPagare"];

                #region Stampante custom xon/xoff con stampa fattura in forma di scontrino

                // The first matching TipoFiscale wins. Any type not listed in this chain falls
                // through to the final else, which throws the same localized error as the
                // unsupported-printer case.
                if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom)
                {
                    // In this mode the invoice body is the pre-formatted text in
                    // valore.StringaDaStampare. Every other mode rebuilds the document line by
                    // line through the ECR commands in the else branch.
                    if (valore.ImpostazioniStampante.ModalitaStampaFatturaSuFiscale == ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.ComeFatturaSenzareso)
                    {
                        // The same totaleDaPagare is passed both here and to FineFattura below.
                        // The first argument is left empty in both calls.
                        sf.InizioFattura(string.Empty, totaleDaPagare);
                        // isPrimoComandoInviato is a field shared with the rest of this partial
                        // class. It is set only after the opening command has been issued.
                        this.isPrimoComandoInviato = true;

                        //La stringa da stampare è in forma di contenuto testuale
                        string[] stringaDaStampare = valore.StringaDaStampare;

                        //se è stampa comodato
                        if (mStampaComodato)
                        {
                            // AggiungiRigheComodato returns a new array that replaces the local
                            // reference. The text in valore itself is not reassigned.
                            stringaDaStampare = AggiungiRigheComodato(stringaDaStampare, StringAlignment.Center, 0, mLingua);
                        }

                        // The header is printed after the invoice is opened and before any body
                        // line, so it appears at the top of the document.
                        sf.StampaIntestazione();
                        foreach (string riga in stringaDaStampare)
                        {
                            // Null and empty lines are skipped. For {"A", "", null, "B"}, only "A"
                            // and "B" reach StampaStringa.
                            if (!string.IsNullOrEmpty(riga))
                                sf.StampaStringa(riga);
                        }

                        sf.FineFattura(string.Empty, totaleDaPagare);
                    }
                    else
                    {
                        // A hard cast: if sf is not a StampanteCustom, this throws
                        // InvalidCastException before anything is printed in this mode.
                        StampanteCustom stampanteFCustom = (StampanteCustom)sf;

                        #region Recupero parametri per scontrino fiscale
                        // ToString() accepts any column type. For DBNull it yields an empty
                        // string, so a missing progressive number is still sent, just blank.
                        string numeroProgressivo = r["NumeroProgressivo"].ToString();
                        // These three values are unboxed directly and must be present with exactly
                        // these types. The amounts below are optional instead, and default to zero
                        // when null or DBNull.
                        bool usaModelloDocumento = (bool)r["UsaModelloDocumento"];
                        decimal totaleDocumento = (decimal)r["TotaleDocumento"];
                        decimal ricevutoSubtotale = (decimal)r["Ricevuto"];
                        decimal sospesoSubtotale = 0.0M;
                        object val1 = r["ImportoSospeso"];
                        decimal coperti = 0.0M;
                        object val2 = r["ImportoBuoniPasto"];
                        decimal scontoTotale = 0.0M;
                        object val3 = r["Sconto"];
                        decimal servizioTotale = 0.0M;
                        object val4 = r["ServizioEuro"];
                        decimal abbuonoSubtotale = 0.0M;
                        object val5 = r["AbbuonoFinale"];

                        // For example, with ImportoSospeso = DBNull and Sconto = 2.50M,
                        // sospesoSubtotale stays 0 and scontoTotale becomes 2.50.
                        if (val1 != null && val1 != DBNull.Value) sospesoSubtotale = (decimal)val1;
                        if (val2 != null && val2 != DBNull.Value) coperti = (decimal)val2;
                        if (val3 != null && val3 != DBNull.Value) scontoTotale = (decimal)val3;
                        if (val4 != null && val4 != DBNull.Value) servizioTotale = (decimal)val4;
                        if (val5 != null && val5 != DBNull.Value) abbuonoSubtotale = (decimal)val5;

                        // importoStorni is overwritten by the return value of
                        // StampaInternaRigheScontrino and later passed to the modifiers step.
                        decimal importoStorni = 0.0M;
                        TableFacade tablePiatti = null;
                        TableFacade tableStorni = null;

                        // Both "Piatti" and "Articoli" tables go into tablePiatti. If several
                        // match, the last one in valore.Detail wins. If none match, the variable
                        // stays null and is still passed to the helpers.
                        foreach (FacadeComune.TableFacade detail in valore.Detail)
                        {
                            if (detail.TitoloStampa == "Piatti" || detail.TitoloStampa == "Articoli")
                                tablePiatti = detail;
                            if (detail.TitoloStampa == "StornoPagamento")
                                tableStorni = detail;
                        }
                        #endregion

                        #region Ricostruzione stringa da stampare
                        // The ECR opening takes only the progressive number, not the total. The
                        // amounts are printed line by line afterwards.
                        stampanteFCustom.InizioFatturaECR(numeroProgressivo);
                        this.isPrimoComandoInviato = true;

                        // Filled through the out parameter of StampaInternaRigheScontrino, then
                        // handed to StampaInternaRigheDaStornare, so the two calls must stay in
                        // this order.
                        DataTable tableDaPagare = null;

                        // Prints the item rows of tablePiatti and returns the reversal amount.
                        // Null for the quantity column means the whole quantity column is printed.
                        importoStorni = StampaInternaRigheScontrino(stampanteFCustom,
                            usaModelloDocumento,
                            false,
                            tablePiatti,
                            null, // null = stampa tutta la colonna del quantità
                            FormatoDescrizioneRigaScontrino.Automatico,
                            FormatoDescrizioneRigaScontrino.Automatico,
                            false,
                            valore.ImpostazioniStampante.IsStampaComponenti,
                            valore.ImpostazioniStampante.IsStampaDettaglioRiepilogativa,
                            valore.StringaValuta,
                            out tableDaPagare,
                            valore.ImpostazioniStampante.OrdinamentoRigheConto,
                            valore.ImpostazioniStampante.IsOrdinamentoDiscendente);
                        // The order is: items, items to reverse, reversal rows, subtotal, then
                        // discount and service modifiers, a one-line paper feed, payments, and
                        // finally the close. The modifiers use the subtotal and importoStorni
                        // computed before them.
                        StampaInternaRigheDaStornare(stampanteFCustom, valore, tablePiatti, tableStorni, tableDaPagare);
                        StampaRigheStorniScontrino(stampanteFCustom, tableStorni, tablePiatti, valore.ImpostazioniStampante.IsStampaStorniComeSconti, valore.ImpostazioniStampante.StorniPerRiga, mLingua);
                        stampanteFCustom.StampaSubtotale();
                        // Receives the sconto and servizio amounts read above, the reversal total
                        // returned by the item step, and TotaleDocumento.
                        StampaInternaModificatoriScontrino(stampanteFCustom, scontoTotale, servizioTotale, importoStorni, totaleDocumento, mLingua);
                        stampanteFCustom.AvanzamentoCarta(1);
                        // Ricevuto is passed as the cash received and ImportoBuoniPasto as
                        // coperti. The four zero amounts fill payment slots this invoice does not
                        // use. Sospeso and abbuono close the list.
                        StampaInternaPagamentiScontrino(stampanteFCustom,
                            false,
                            ricevutoSubtotale,
                            coperti,
                            0.0M,
                            0.0M,
                            0.0M,
                            0.0M,
                            sospesoSubtotale,
                            abbuonoSubtotale,
                            mLingua);

                        // Closes the ECR invoice opened with InizioFatturaECR. There is no total
                        // argument, unlike the FineFattura calls in other branches.
                        stampanteFCustom.FineFatturaECR();
                        #endregion
                    }
                }
                #endregion

                #region Stampante fiscale Registratore di Cassa RCH
                else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaRCH)
                {
                    // The as-cast yields null when sf is not a RegCassaRCH, instead of throwing as
                    // the hard casts in other branches do.
                    RegCassaRCH stampanteFRCH = sf as RegCassaRCH;
                    if (sf != null)
                    {
                        // Modalita1 and any mode without its own case share the same non-fiscal
                        // path. Modalita2 and Modalita3 print a fiscal invoice with customer data
                        // configured on the register beforehand.
                        switch (valore.ImpostazioniStampante.ModalitaStampaFatturaSuFiscale)
                        {
                            // Customer data is configured under the header number "1", followed by
                            // a three-argument InizioFattura that repeats that "1".
                            case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita2:
                                {
                                    #region Stampa fattura in contemporanea al conto
                                    
                                    // Taken as text through ToString(), so no particular column
                                    // type is needed here. Modalita3 reads it the same way.
                                    string numeroProgressivo = r["NumeroProgressivo"].ToString();

                                    // Imposto i dati del cliente.
                                    bool isClienteAnonimo = false;

                                    // A missing or DBNull Cliente.IsClienteAnonimo means the
                                    // customer is treated as not anonymous. A non-bool value
                                    // throws on the cast.
                                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                                        isClienteAnonimo = (bool)(clienteAnonimo);

                                    if (!isClienteAnonimo)
                                    {
                                        string indirizzoFinale = indirizzo;
                                        string cittaFinale = string.Empty;

                                        // Builds the city line. With cap "20100", citta "Milano",
                                        // provincia "MI" it becomes "20100 Milano (MI)". Without a
                                        // province it is "20100 Milano". Without a cap it is just
                                        // "Milano", even if a province is set. With no city it
                                        // stays empty, whatever the cap.
                                        if (!string.IsNullOrEmpty(citta))
                                        {
                                            string provinciaFinale = string.Empty;

                                            if (!string.IsNullOrEmpty(cap))
                                            {
                                                if (!string.IsNullOrEmpty(provincia))
                                                    provinciaFinale = cap + " " + citta + " (" + provincia + ")";
                                                else
                                                    provinciaFinale = cap + " " + citta;
                                            }
                                            else
                                                provinciaFinale = citta;
                                            cittaFinale = provinciaFinale;
                                        }

                                        // The "PI" label is always prepended, even to an empty
                                        // partita IVA, so the label can be sent alone. The codice
                                        // fiscale line is sent only when it is non-empty.
                                        stampanteFRCH.ConfiguraClienteFattura("1",
                                                                              ragioneSociale,
                                                                              indirizzoFinale,
                                                                              cittaFinale,
                                                                              Multilingua.GetRisorsa("PI", mLingua) + partitaIva,
                                                                              string.IsNullOrEmpty(codiceFiscale) ? string.Empty : Multilingua.GetRisorsa("CF", mLingua) + codiceFiscale);
                                    }
                                    else
                                        stampanteFRCH.ConfiguraClienteFattura("1",
                                                                              Multilingua.GetRisorsa("CLIENTE", mLingua),
                                                                              " ",
                                                                              " ",
                                                                              " ",
                                                                              " ");

                                    // NOTE:
                                    // da non togliere per la stamapte RCH. Senza sleep il comando di open fiscale successivo non viene eseguito.
                                    System.Threading.Thread.Sleep(300);

                                    // Stampo lo scontrino.
                                    stampanteFRCH.InizioFattura(numeroProgressivo, 0, "1");
                                    // Set only after both the customer configuration and the
                                    // opening command have been issued.
                                    this.isPrimoComandoInviato = true;

                                    // No customer lines are passed to the body printer here,
                                    // because the register already holds them from
                                    // ConfiguraClienteFattura.
                                    StampaScontrinoFiscaleInterna(sf, valore, null, null, null);

                                    // Chiudo l'emissione della fiscale (gestisce anche gli sconti\omaggi).
                                    stampanteFRCH.FineFattura(string.Empty, 0);

                                    #endregion
                                }
                                break;
                            // This path sets NonStampareNonFiscaleSuSNF on the register, then
                            // prints valore.StringaDaStampare as a non-fiscal receipt. It does not
                            // set isPrimoComandoInviato.
                            case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita1:
                            default:
                                {
                                    // Assigned before StampaScontrinoNonFiscale so that the call
                                    // runs with the flag already in place on this register
                                    // instance.
                                    stampanteFRCH.NonStampareNonFiscaleSuSNF = true; // Fix #4280

                                    StampaScontrinoNonFiscale(sf, valore.ImpostazioniStampante, valore.StringaDaStampare);
                                }
                                break;
                            // Same customer preparation as Modalita2. The differences are a null
                            // header number in ConfiguraClienteFattura and the two-argument
                            // InizioFattura.
                            case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita3:
                                {
                                    #region Stampa fattura dopo la chiusura del conto

                                    // The progressive number is read as text here, while the
                                    // XonXoff Modalita3 and Modalita4 cases re-read it as a padded
                                    // int.
                                    string numeroProgressivo = r["NumeroProgressivo"].ToString();
                                    
                                    // Imposto i dati del cliente.
                                    bool isClienteAnonimo = false;

                                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                                        isClienteAnonimo = (bool)(clienteAnonimo);

                                    if (!isClienteAnonimo)
                                    {
                                        string indirizzoFinale = indirizzo;
                                        string cittaFinale = string.Empty;

                                        if (!string.IsNullOrEmpty(citta))
                                        {
                                            string provinciaFinale = string.Empty;

                                            if (!string.IsNullOrEmpty(cap))
                                            {
                                                if (!string.IsNullOrEmpty(provincia))
                                                    provinciaFinale = cap + " " + citta + " (" + provincia + ")";
                                                else
                                                    provinciaFinale = cap + " " + citta;
                                            }
                                            else
                                                provinciaFinale = citta;
                                            cittaFinale = provinciaFinale;
                                        }

                                        // Imposto sempre l'intestazione 1
                                        stampanteFRCH.ConfiguraClienteFattura(null,
                                                                              ragioneSociale,
                                                                              indirizzoFinale,
                                                                              cittaFinale,
                                                                              Multilingua.GetRisorsa("PI", mLingua) + partitaIva,
                                                                              string.IsNullOrEmpty(codiceFiscale) ? string.Empty : Multilingua.GetRisorsa("CF", mLingua) + codiceFiscale);
                                    }
                                    else
                                        stampanteFRCH.ConfiguraClienteFattura(null,
                                                                              Multilingua.GetRisorsa("CLIENTE", mLingua),
                                                                              " ",
                                                                              " ",
                                                                              " ",
                                                                              " ");

                                    // NOTE:
                                    // da non togliere per la stamapte RCH. Senza sleep il comando di open fiscale successivo non viene eseguito.
                                    System.Threading.Thread.Sleep(300);

                                    // Stampo lo scontrino.
                                    stampanteFRCH.InizioFattura(numeroProgressivo,
                                        0);
                                    // The flag is set after the 300 ms pause and the opening,
                                    // matching the order used in Modalita2.
                                    this.isPrimoComandoInviato = true;

                                    // As in Modalita2, the body is printed without extra customer
                                    // lines, and the close passes a zero total.
                                    StampaScontrinoFiscaleInterna(sf, valore, null, null, null);

                                    // Chiudo l'emissione della fiscale (gestisce anche gli sconti\omaggi).
                                    stampanteFRCH.FineFattura(string.Empty, 0);

                                    #endregion
                                }
                                break;
                        }
                    }
                }
                #endregion

                #region Stampante fiscale Epson FP90
                else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90)
                {
                    //Stringa vuota perchè il totale lo gestisce la stampante stessa
                    sf.InizioFattura(string.Empty, totaleDaPagare);

                    // Unlike the Custom text mode, no header is printed and no empty line check
                    // happens before comodato rows are added. Null and empty lines are skipped in
                    // the loop below.
                    string[] stringaDaStampare = valore.StringaDaStampare;

                    //se è stampa comodato
                    if (mStampaComodato)
                    {
                        // The comodato rows are added centered with the same arguments as in the
                        // Custom branch, replacing the local array only.
                        stringaDaStampare = AggiungiRigheComodato(stringaDaStampare, StringAlignment.Center, 0, mLingua);
                    }

                    foreach (string riga in stringaDaStampare)
                    {
                        if (!string.IsNullOrEmpty(riga))
                            sf.StampaStringa(riga);
                    }

                    //Stringa vuota perchè il totale lo gestisce la stampante stessa
                    sf.FineFattura(string.Empty, totaleDaPagare);
                }
                #endregion

                #region Stampante RTPrinter sistema Axon o SmartPrinter
                else if(valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoff
                     || valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoffDiretto)
                {
                    //Metto i dati del cliente in un'array di stringhe
                    List<string> dettaglioCliente = new List<string>();
                    
                    // dettaglioCliente is built in one of three layouts chosen by the print mode
                    // and used later by the switch. The mode check here has to stay consistent
                    // with that switch.
                    bool isClienteAnonimo = false;
                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                        isClienteAnonimo = (bool)(clienteAnonimo);

                    // Used as text in Modalita1 and Modalita2. Modalita3 and Modalita4 overwrite
                    // it with a zero-padded integer form.
                    string numeroProgressivo = r["NumeroProgressivo"].ToString();

                    // In Modalita3 each field is wrapped in double quotes and followed by a fixed
                    // suffix code taken as written, so that the entries can later be joined into a
                    // single command string.
                    if (valore.ImpostazioniStampante.ModalitaStampaFatturaSuFiscale == ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita3)
                    {
                        if (!isClienteAnonimo)
                        {
                            // For example, a ragione sociale of Alfa becomes the entry "Alfa" in
                            // quotes followed by 192F. Empty fields add no entry, so the list can
                            // be shorter than five.
                            if (!string.IsNullOrEmpty(ragioneSociale))
                                dettaglioCliente.Add("\"" + ragioneSociale + "\"192F");
                            if (!string.IsNullOrEmpty(indirizzo))
                                dettaglioCliente.Add("\"" + indirizzo + "\"193F");
                            if (!string.IsNullOrEmpty(citta))
                            {
                                string val6 = string.Empty;
                                if (!string.IsNullOrEmpty(cap))
                                {
                                    if (!string.IsNullOrEmpty(provincia))
                                        val6 = cap + " " + citta + " (" + provincia + ")";
                                    else
                                        val6 = cap + " " + citta;
                                }
                                else
                                    val6 = citta;
                                dettaglioCliente.Add("\"" + val6 + "\"194F");
                            }
                            if (!string.IsNullOrEmpty(partitaIva))
                                dettaglioCliente.Add("\"" + partitaIva + "\"195F");
                            if (!string.IsNullOrEmpty(codiceFiscale))
                                dettaglioCliente.Add("\"" + codiceFiscale + "\"@39F");
                        }
                        else
                        {
                            // An anonymous customer gets exactly five entries: the localized
                            // CLIENTE label followed by a space, then four single-space fields,
                            // each with its own suffix code.
                            dettaglioCliente.AddRange(new string[5] {
                                "\"" + Multilingua.GetRisorsa("CLIENTE", mLingua) + " \"192F",
                                "\" \"193F",
                                "\" \"194F",
                                "\" \"195F",
                                "\" \"196F"});
                        }
                    }
                    else if (valore.ImpostazioniStampante.ModalitaStampaFatturaSuFiscale == ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita4)
                    {
                        // Modalita4 uses a different set of suffix codes. The partita IVA and the
                        // codice fiscale share the last code, and the codice fiscale is used only
                        // when the partita IVA is empty.
                        if (!isClienteAnonimo)
                        {
                            if (!string.IsNullOrEmpty(ragioneSociale))
                                dettaglioCliente.Add("\"" + ragioneSociale + "\"911F");
                            if (!string.IsNullOrEmpty(indirizzo))
                                dettaglioCliente.Add("\"" + indirizzo + "\"912F");
                            if (!string.IsNullOrEmpty(citta))
                            {
                                string val6 = string.Empty;
                                if (!string.IsNullOrEmpty(cap))
                                {
                                    if (!string.IsNullOrEmpty(provincia))
                                        val6 = cap + " " + citta + " (" + provincia + ")";
                                    else
                                        val6 = cap + " " + citta;
                                }
                                else
                                    val6 = citta;
                                dettaglioCliente.Add("\"" + val6 + "\"913F");
                            }
                            if (!string.IsNullOrEmpty(partitaIva))
                                dettaglioCliente.Add("\"" + partitaIva + "\"914F");
                            else if (!string.IsNullOrEmpty(codiceFiscale))
                                dettaglioCliente.Add("\"" + codiceFiscale + "\"914F");
                        }
                        else
                        {
                            // An anonymous customer in Modalita4 gets four fixed entries, one per
                            // code used above.
                            dettaglioCliente.AddRange(new string[4] {
                                "\"" + Multilingua.GetRisorsa("CLIENTE", mLingua) + " \"911F",
                                "\" \"912F",
                                "\" \"913F",
                                "\" \"914F"});
                        }
                    }
                    else
                    {
                        // Any other mode builds plain readable lines. The customer label is
                        // prepended to the name, and the localized PIVA, CF1 and TESSERA resources
                        // are used as format strings for the identifiers. Only this layout
                        // includes the card code.
                        if (!isClienteAnonimo)
                        {
                            if (!string.IsNullOrEmpty(ragioneSociale))
                                dettaglioCliente.Add(Multilingua.GetRisorsa("CLIENTE", mLingua) + " " + ragioneSociale);
                            if (!string.IsNullOrEmpty(indirizzo))
                                dettaglioCliente.Add(indirizzo);
                            if (!string.IsNullOrEmpty(citta))
                            {
                                string val6 = string.Empty;
                                if (!string.IsNullOrEmpty(cap))
                                {
                                    if (!string.IsNullOrEmpty(provincia))
                                        val6 = cap + " " + citta + " (" + provincia + ")";
                                    else
                                        val6 = cap + " " + citta;
                                }
                                else
                                    val6 = citta;
                                dettaglioCliente.Add(val6);
                            }
                            if (!string.IsNullOrEmpty(partitaIva))
                                dettaglioCliente.Add(string.Format(Multilingua.GetRisorsa("PIVA", mLingua), partitaIva));
                            if (!string.IsNullOrEmpty(codiceFiscale))
                                dettaglioCliente.Add(string.Format(Multilingua.GetRisorsa("CF1", mLingua), codiceFiscale));
                            if (!string.IsNullOrEmpty(codiceTessera))
                                dettaglioCliente.Add(string.Format(Multilingua.GetRisorsa("TESSERA", mLingua), codiceTessera));
                        }
                        else
                        {
                            // An anonymous customer gets five lines: the CLIENTE label followed by
                            // four single spaces.
                            dettaglioCliente.AddRange(new string[5] {
                                Multilingua.GetRisorsa("CLIENTE", mLingua),
                                " ",
                                " ",
                                " ",
                                " "});
                        }
                    }

                    // A hard cast: this throws InvalidCastException if sf is not a
                    // StampanteFiscaleXonXoff. Note that dettaglioCliente has already been built
                    // at this point.
                    StampanteFiscaleXonXoff stampanteRTP = (StampanteFiscaleXonXoff)sf;
                    switch (valore.ImpostazioniStampante.ModalitaStampaFatturaSuFiscale)
                    {
                        // The customer lines go to the opening command, while the body is printed
                        // without them.
                        case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita1:
                            //Modalità 1 - frase di apertura in aggiunta alla normale apertura
                            stampanteRTP.InizioFattura(numeroProgressivo, totaleDaPagare, dettaglioCliente.ToArray());
                            this.isPrimoComandoInviato = true;

                            StampaScontrinoFiscaleInterna(sf, valore, null, null, null);

                            //Stringa vuota perche il totale viene gestito dalla stampante
                            stampanteRTP.FineFattura(string.Empty, 0);
                            break;
                        // The opening command gets no customer data. The lines are handed to
                        // StampaScontrinoFiscaleInterna, which prints them with the body.
                        case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita2:
                            //Modalità 2 - apertura normale e frase di chiusura in aggiunta alla normale chiusura
                            stampanteRTP.InizioFattura(numeroProgressivo, totaleDaPagare);
                            this.isPrimoComandoInviato = true;

                            StampaScontrinoFiscaleInterna(sf, valore, dettaglioCliente.ToArray(), null, null);

                            //Stringa vuota perche il totale viene gestito dalla stampante
                            stampanteRTP.FineFattura(string.Empty, 0);
                            break;
                        case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita3:
                            //Modalità 3 - originale per Full59
                            stampanteRTP.ComandoInizioFattura = "\"{0}\"19F;" + string.Join(";", dettaglioCliente.ToArray());
                            stampanteRTP.ComandoStampaDatiClienteInizioFattura = string.Empty;
                            stampanteRTP.ComandoFineStampaFiscale = "191F";

                            // The cell is unboxed as int, so it must hold an int. It is formatted
                            // to at least four digits: 7 becomes "0007", and 12345 stays "12345"
                            // because the format never truncates.
                            numeroProgressivo = ((int)(r["NumeroProgressivo"])).ToString("0000");
                            stampanteRTP.InizioFattura(numeroProgressivo, totaleDaPagare);
                            this.isPrimoComandoInviato = true;

                            StampaScontrinoFiscaleInterna(sf, valore, null, null, null);

                            stampanteRTP.FineFattura(string.Empty, 0);
                            break;
                        case ImpostazioniStampante.ModalitaOperativaStampaFatturaSuFiscale.Modalita4:
                            //Modalità 4 - inizio fattura aggiornato alla stampa prima solo partita iva
                            stampanteRTP.ComandoInizioFattura = string.Join(";", dettaglioCliente.ToArray()) + ";902F";
                            stampanteRTP.ComandoStampaDatiClienteInizioFattura = string.Empty;
                            stampanteRTP.ComandoFineStampaFiscale = string.Empty;

                            // Same four-digit padding as Modalita3. This overwrites the text form
                            // read earlier.
                            numeroProgressivo = ((int)(r["NumeroProgressivo"])).ToString("0000");
                            stampanteRTP.InizioFattura(numeroProgressivo, totaleDaPagare);
                            this.isPrimoComandoInviato = true;

                            StampaScontrinoFiscaleInterna(sf, valore, null, null, null);

                            stampanteRTP.FineFattura(string.Empty, 0);
                            break;
                        default:
                            // Reached for modes other than 1 to 4, after the printer cast but
                            // before any command is sent. The message includes the name of the
                            // unsupported mode.
                            throw new Exception(string.Format(Multilingua.GetRisorsa("ErrStampaFatturaXonXoff", mLingua), valore.ImpostazioniStampante.ModalitaStampaFatturaSuFiscale.ToString()));
                    }
                }
                #endregion

                #region Stampante RTPrinter sistema Axon modello originale e frizionale
                else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon ||
                         valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon57mm)
                {
                    // The same plain-text customer layout as the XonXoff default, except that the
                    // partita IVA and the codice fiscale are added as bare values with no labels
                    // and there is no card code.
                    List<string> dettaglioCliente = new List<string>();

                    bool isClienteAnonimo = false;
                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                        isClienteAnonimo = (bool)(clienteAnonimo);

                    string numeroProgressivo = r["NumeroProgressivo"].ToString();

                    if (!isClienteAnonimo)
                    {
                        if (!string.IsNullOrEmpty(ragioneSociale))
                            dettaglioCliente.Add(Multilingua.GetRisorsa("CLIENTE", mLingua) + " " + ragioneSociale);
                        if (!string.IsNullOrEmpty(indirizzo))
                            dettaglioCliente.Add(indirizzo);
                        if (!string.IsNullOrEmpty(citta))
                        {
                            string val6 = string.Empty;
                            if (!string.IsNullOrEmpty(cap))
                            {
                                if (!string.IsNullOrEmpty(provincia))
                                    val6 = cap + " " + citta + " (" + provincia + ")";
                                else
                                    val6 = cap + " " + citta;
                            }
                            else
                                val6 = citta;
                            dettaglioCliente.Add(val6);
                        }
                        if (!string.IsNullOrEmpty(partitaIva))
                            dettaglioCliente.Add(partitaIva);
                        if (!string.IsNullOrEmpty(codiceFiscale))
                            dettaglioCliente.Add(codiceFiscale);
                    }
                    else
                    {
                        dettaglioCliente.AddRange(new string[5] {
                            Multilingua.GetRisorsa("CLIENTE", mLingua),
                            " ",
                            " ",
                            " ",
                            " "});
                    }

                    // Hard cast to StampanteAxon. For the 57 mm variant the paper type is set
                    // before InizioFattura, so the opening already uses it.
                    StampanteAxon stampanteAx = (StampanteAxon)sf;
                    if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon57mm)
                        (sf as StampanteAxon).SetTipoCarta(StampanteAxon.TipoCarta.Tipo57mm);


                    stampanteAx.InizioFattura(numeroProgressivo, totaleDaPagare);
                    this.isPrimoComandoInviato = true;

                    // Besides the customer lines, the codice fiscale and the partita IVA are
                    // passed separately. Empty strings are passed when the customer has none.
                    StampaScontrinoFiscaleInterna(sf, valore, dettaglioCliente.ToArray(), codiceFiscale, partitaIva);

                    //Stringa vuota perche il totale viene gestito dalla stampante
                    stampanteAx.FineFattura(string.Empty, 0);
                }
                #endregion

                #region Stampante su file
                else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleSuFile)
                {
                    // Hard cast to StampanteFiscaleGenerica. The customer block text and the
                    // opening both come from this object, using the named anagrafica fields rather
                    // than pre-built lines.
                    StampanteFiscaleGenerica stampanteFile = (StampanteFiscaleGenerica)sf;
                    string numeroProgressivo = r["NumeroProgressivo"].ToString();
                    string datiCliente = string.Empty;

                    bool isClienteAnonimo = false;
                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                        isClienteAnonimo = (bool)(clienteAnonimo);

                    if (!isClienteAnonimo)
                    {
                        // The formatted customer block is requested first, then the invoice is
                        // opened with the same fields, so both calls describe the same customer.
                        datiCliente = stampanteFile.GetDatiClienteFattura(ragioneSociale,
                                                                          partitaIva,
                                                                          codiceFiscale,
                                                                          indirizzo,
                                                                          cap,
                                                                          citta,
                                                                          provincia,
                                                                          codiceTessera);

                        stampanteFile.InizioFattura(numeroProgressivo,
                                                    totaleDaPagare,
                                                    ragioneSociale,
                                                    partitaIva,
                                                    codiceFiscale,
                                                    indirizzo,
                                                    cap,
                                                    citta,
                                                    provincia,
                                                    codiceTessera);
                    }
                    else
                    {
                        // An anonymous customer uses the dedicated anonymous text and opening
                        // instead of empty field values.
                        datiCliente = stampanteFile.GetDatiClienteFatturaAnonima();
                        stampanteFile.InizioFatturaAnonima(numeroProgressivo, totaleDaPagare);
                    }

                    // Set once after either opening. The two branches above share this single
                    // assignment.
                    this.isPrimoComandoInviato = true;

                    string[] arrayDettagliCliente = null;
                    // Splitting on CRLF with RemoveEmptyEntries turns "A\r\n\r\nB" into {"A",
                    // "B"}. A null block leaves the array null.
                    if (datiCliente != null)
                        arrayDettagliCliente = datiCliente.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);

                    // When the printer works with text content, the prepared lines are printed as
                    // they are and the split customer lines are not used. Otherwise the body
                    // printer receives them, with empty fiscal identifiers.
                    if ((sf as StampanteFiscaleGenerica).IsContenutoTestualeFattura)
                    {
                        string[] stringaDaStampare = valore.StringaDaStampare;
                        foreach (string riga in stringaDaStampare)
                        {
                            if (!string.IsNullOrEmpty(riga))
                                sf.StampaStringa(riga);
                        }
                    }
                    else
                        StampaScontrinoFiscaleInterna(sf, valore, arrayDettagliCliente, string.Empty, string.Empty);

                    //Stringa vuota perche il totale viene gestito dalla stampante
                    stampanteFile.FineFattura(string.Empty, 0);
                }
                #endregion

                #region Registratore di Cassa Ditron

                else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron)
                {
                    // Metto i dati del cliente in un'array di stringhe
                    
                    List<string> dettaglioCliente = new List<string>();
                    // Taken as text through ToString(), with no padding, unlike the Asem Epson
                    // branch below.
                    string numeroProgressivo = r["NumeroProgressivo"].ToString();

                    bool isClienteAnonimo = false;
                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                        isClienteAnonimo = (bool)(clienteAnonimo);

                    // An anonymous customer adds nothing, so an empty array is passed to the
                    // opening. Other branches use placeholder lines in this case.
                    if (!isClienteAnonimo)
                    {
                        if (!string.IsNullOrEmpty(ragioneSociale))
                            dettaglioCliente.Add(ragioneSociale);

                        if (!string.IsNullOrEmpty(indirizzo))
                            dettaglioCliente.Add(indirizzo);

                        if (!string.IsNullOrEmpty(citta))
                        {
                            string cittaProv = string.Empty;

                            if (!string.IsNullOrEmpty(cap))
                            {
                                if (!string.IsNullOrEmpty(provincia))
                                    cittaProv = cap + " " + citta + " (" + provincia + ")";
                                else
                                    cittaProv = cap + " " + citta;
                            }
                            else
                                cittaProv = citta;
                            
                            dettaglioCliente.Add(cittaProv);
                        }

                        if (!string.IsNullOrEmpty(partitaIva))
                            dettaglioCliente.Add(partitaIva);

                        if (!string.IsNullOrEmpty(codiceFiscale))
                            dettaglioCliente.Add(codiceFiscale);
                    }

                    // Calls InizioFattura through reflection on the runtime type of sf.
                    // ExactBinding requires a public instance method taking (string, decimal,
                    // string[]). If no such method exists, a MissingMethodException is thrown
                    // before the flag is set.
                    sf.GetType().InvokeMember("InizioFattura", System.Reflection.BindingFlags.InvokeMethod | System.Reflection.BindingFlags.Public | System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.ExactBinding, null, sf, new object[] { numeroProgressivo, totaleDaPagare, dettaglioCliente.ToArray() });
                    this.isPrimoComandoInviato = true;

                    // Customer data went to the opening, so the body is printed without lines or
                    // fiscal identifiers.
                    StampaScontrinoFiscaleInterna(sf, valore, null, string.Empty, string.Empty);

                    //Stringa vuota perche il totale lo gestisce la stampante stessa
                    sf.FineFattura(string.Empty, 0);
                }
                #endregion

                #region Stampante fiscale Asem Epson
                else if (valore.ImpostazioniStampante.TipoFiscale == ImpostazioniStampante.TipoStampanteFiscale.FiscaleAsemEpson)
                {
                    // Metto i dati del cliente in un'array di stringhe
                    List<string> dettaglioCliente = new List<string>();

                    bool isClienteAnonimo = false;
                    object clienteAnonimo = r["Cliente.IsClienteAnonimo"];
                    if (clienteAnonimo != null && clienteAnonimo != DBNull.Value)
                        isClienteAnonimo = (bool)(clienteAnonimo);

                    // The cell is unboxed as int and padded to five digits: 42 becomes "00042". A
                    // non-int value throws.
                    string numeroProgressivo = ((int)(r["NumeroProgressivo"])).ToString("00000");

                    if (!isClienteAnonimo)
                    {
                        if (!string.IsNullOrEmpty(ragioneSociale))
                            dettaglioCliente.Add(ragioneSociale);

                        if (!string.IsNullOrEmpty(indirizzo))
                            dettaglioCliente.Add(indirizzo);

                        if (!string.IsNullOrEmpty(citta))
                        {
                            string cittaProv = string.Empty;

                            if (!string.IsNullOrEmpty(cap))
                            {
                                if (!string.IsNullOrEmpty(provincia))
                                    cittaProv = cap + " " + citta + " (" + provincia + ")";
                                else
                                    cittaProv = cap + " " + citta;
                            }
                            else
                                cittaProv = citta;

                            dettaglioCliente.Add(cittaProv);
                        }

                        if (!string.IsNullOrEmpty(partitaIva))
                            dettaglioCliente.Add(partitaIva);

                        if (!string.IsNullOrEmpty(codiceFiscale))
                            dettaglioCliente.Add(codiceFiscale);
                    }

                    // Hard cast to StampanteAsemEpson. Here the customer lines are sent by their
                    // own call before InizioFattura, rather than as an argument of the opening.
                    StampanteAsemEpson sfAsemEpson = (StampanteAsemEpson)sf;

                    sfAsemEpson.StampaDatiClienteFattura(dettaglioCliente.ToArray());

                    sfAsemEpson.InizioFattura(numeroProgressivo, totaleDaPagare);
                    this.isPrimoComandoInviato = true;

                    // The codice fiscale and the partita IVA are passed to the body printer as
                    // separate values, as in the Axon branch.
                    StampaScontrinoFiscaleInterna(sf, valore, null, codiceFiscale, partitaIva);
                }
                #endregion

                else
                    throw new Exception( Multilingua.GetRisorsa("ErrFatturaSuFiscaleNonGestita",mLingua));
            }
            else
                throw new Exception(Multilingua.GetRisorsa("ErrFatturaSuFiscaleNonGestita", mLingua));
        }
    }
}
