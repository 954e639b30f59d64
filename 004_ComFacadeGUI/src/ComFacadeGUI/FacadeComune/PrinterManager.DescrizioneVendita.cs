/*
 * Builds the printable text of one receipt or voucher line from a sales DataRow.
 * GetDescrizioneVendita runs two steps: a switch on the format picks the base text (code, primary
 * or secondary description, serial number, variants, health-expense type, or quantity × price).
 * Then, for rows whose QuantitaUM is set and differs from 1, a second switch prefixes or appends
 * quantity and price per unit of measure. GetStringaVarianti breaks a variant list into one line
 * per "+" or "-" entry, and GetValoriRigheFisse forwards to a wider overload. All members are
 * static and share no state.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing.Imaging;
using System.Resources;
using System.Text;
using System.Windows.Forms;



using frwsys;

using garbeTo;


namespace ComFacadeGUI.FacadeComune
{
    /// <summary>
    /// Questa classe e' responsabile di gestire lo stampaggio di Scontrini e Buoni. 
    /// Le funzionalita' contenute sono :
    /// Comandi di stampa
    /// Gestione dei template di stampa
    /// </summary>
    public partial class PrinterManager
    {
        /// <summary>
        /// Crea la descrizione delle righe
        /// I parametri richiedono il tipo di risultato da ottenere effettuando la concatenazione. Interni
        /// sono l'oggetto vendita, il nome del campo delle varianti e il nome del campo della tipologia.
        /// Come potete notare questo torna comodo perche' cambiano le stored procedure che ritornano stampe di documenti
        /// non fiscali (ad esempio, oggi per ristampare una riga preconto si passa attraverso la stored Merge, per la riga
        /// corrispettivo attraverso la StoredSDP e per le righe del preconto di un ordine attraverso la stored Ristampa.
        /// Questa funzione, inoltre, e' condivisa per la stampa degli scontrini fiscali.
        /// Per evitare errori si sviluppo si puo' quindi chiamare la funzione direttamente con una colonna vuota 
        /// </summary>
        /// <param name="rigaVendita"></param>
        /// <param name="formato"></param>
        /// <param name="rimpiazzaValoreSeVuoto"></param>
        /// <param name="stringaValuta"></param>
        /// <param name="lingua"></param>
        /// <returns></returns>
        public static string GetDescrizioneVendita(DataRow rigaVendita, FormatoDescrizioneRigaScontrino formato, 
            bool rimpiazzaValoreSeVuoto, string stringaValuta, Lingua lingua) {
            // Stays empty for formats and rows that match no rule; an empty string, not null, is
            // what the method returns in that case.
            string descrizioneArticoloFormattato=string.Empty;
            string descrizione=string.Empty;
            decimal prezzo;
            string formatoUM;
            string stringaUM;
            string valuta;
            int qta;

            // First step: pick the base text. Each group of cases reads one column with a direct
            // cast, so the cast columns must hold strings; a DBNull value there throws
            // InvalidCastException.
            switch (formato) {
                case FormatoDescrizioneRigaScontrino.Codice:
                case FormatoDescrizioneRigaScontrino.CodicePrezzoUnitarioUDM:
                case FormatoDescrizioneRigaScontrino.CodiceQtaXPrezzoUnitarioUDM: {
                    // The three code formats always use the Nome column; rimpiazzaValoreSeVuoto
                    // plays no part here.
                    descrizioneArticoloFormattato = (string)rigaVendita["Nome"];
                    break;
                }
                case FormatoDescrizioneRigaScontrino.Descrizione:
                case FormatoDescrizioneRigaScontrino.DescrizionePrezzoUnitarioUDM:
                case FormatoDescrizioneRigaScontrino.DescrizioneQtaXPrezzoUnitarioUDM: {
                    // When rimpiazzaValoreSeVuoto is false and the primary description is empty,
                    // the result stays empty rather than falling back to the code.
                    descrizione = (string)rigaVendita["DescrizionePrimaria"];
                    if (!string.IsNullOrEmpty(descrizione)) {
                        descrizioneArticoloFormattato = descrizione;
                    }else if(rimpiazzaValoreSeVuoto){
                        descrizioneArticoloFormattato = (string)rigaVendita["Nome"];
                    }
                    break;
                }
                case FormatoDescrizioneRigaScontrino.DescrizioneSecondaria:
                case FormatoDescrizioneRigaScontrino.DescrizioneSecondariaPrezzoUnitarioUDM:
                case FormatoDescrizioneRigaScontrino.DescrizioneSecondariaQtaXPrezzoUnitarioUDM: {
                    // Fallback chain when rimpiazzaValoreSeVuoto is true: secondary description,
                    // then primary description, then Nome. Example: secondary "" and primary
                    // "MELE" gives "MELE".
                    descrizione = (string)rigaVendita["DescrizioneSecondaria"];
                    if (!string.IsNullOrEmpty(descrizione)) {
                        descrizioneArticoloFormattato = descrizione;
                    } else if (rimpiazzaValoreSeVuoto) {
                        descrizione = (string)rigaVendita["DescrizionePrimaria"];
                        if (!string.IsNullOrEmpty(descrizione)) {
                            descrizioneArticoloFormattato = descrizione;
                        } else {
                            descrizioneArticoloFormattato = (string)rigaVendita["Nome"];
                        }
                    }
                    break;
                }
                case FormatoDescrizioneRigaScontrino.Matricola: {
                    descrizione = (string)rigaVendita["Matricola"];
                    if (!string.IsNullOrEmpty(descrizione)) {
                        // The serial number is placed into the localized "SN" resource string for
                        // the given language. An empty serial leaves the result empty.
                        descrizioneArticoloFormattato = string.Format(Multilingua.GetRisorsa("SN", lingua), descrizione);
                    }
                    break;
                }
                case FormatoDescrizioneRigaScontrino.Varianti: {
                    // Variants are returned exactly as stored. This method does not call
                    // GetStringaVarianti to split them into lines.
                    if (rigaVendita["ListaVarianti"] != DBNull.Value) {
                        descrizioneArticoloFormattato = (string)rigaVendita["ListaVarianti"];
                    }
                    break;
                }
                case FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitario:
                    // Only covers pieces sold with a unit factor of 1 or none. Rows with another
                    // QuantitaUM are handled by the second switch, so the two branches never both
                    // produce text for the same row.
                    if ((rigaVendita["QuantitaUM"] == DBNull.Value || (decimal)rigaVendita["QuantitaUM"] == 1) && rigaVendita["PrezzoUnitario"] != DBNull.Value && rigaVendita["Quantita"] != DBNull.Value) {
                        prezzo = frwsys.Arrotondamenti.ArrotondamentoMatematico((decimal)rigaVendita["PrezzoUnitario"], 2);
                        formatoUM = string.Empty;
                        if (rigaVendita["UDMPrimaria.Nome"] != DBNull.Value) {
                            formatoUM = (string)rigaVendita["UDMPrimaria.Nome"];
                        }
                        valuta = stringaValuta;
                        // Unboxing cast: the Quantita column must hold an Int32, so the count
                        // prints with thousands grouping and no decimals.
                        qta = (int)rigaVendita["Quantita"];
                        if (string.IsNullOrEmpty(formatoUM)) {
                            stringaUM = qta.ToString("#,##0");
                        } else {
                            stringaUM = qta.ToString("#,##0") + " " + formatoUM;
                            valuta = valuta + "/" + formatoUM+ " ";
                        }
                        // Example: Quantita 3, PrezzoUnitario 2.50, UDM "pz", currency "€" gives
                        // "3 pz X 2.50 €/pz ", using the current culture's separators. Without a
                        // UDM it gives "3 X 2.50 €".
                        stringaUM += " X "+prezzo.ToString("N")+" " + valuta;
                        descrizioneArticoloFormattato = stringaUM;
                        
                    }
                    break;
                // Gives no base text. This format produces output only in the second step, when
                // QuantitaUM differs from 1.
                case FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitarioUDM:
                    break;
                case FormatoDescrizioneRigaScontrino.TipoSpesaSanitaria: {
                        // This cast is guarded, like the DBNull checks in the two formats
                        // below.
                        if (rigaVendita["TipoSpesaSpesaSanitaria"] != DBNull.Value) {
                            descrizione = (string)rigaVendita["TipoSpesaSpesaSanitaria"];
                        }
                        if (!string.IsNullOrEmpty(descrizione)) {
                            descrizioneArticoloFormattato = descrizione;
                        }
                        break;
                }
                case FormatoDescrizioneRigaScontrino.CodiceTipoSpesaSanitaria: {
                        // DBNull is treated like an empty health-expense type. Nome, however, is
                        // cast without a check.
                        string descTS=string.Empty;
                        if (rigaVendita["TipoSpesaSpesaSanitaria"] != DBNull.Value) {
                            descTS = (string)rigaVendita["TipoSpesaSpesaSanitaria"];
                        }
                        // Result is "code type" when a type exists, otherwise the bare code only
                        // if rimpiazzaValoreSeVuoto is true.
                        string nomeArticolo = (string)rigaVendita["Nome"];
                        if (!string.IsNullOrEmpty(descTS)) {
                            descrizioneArticoloFormattato = nomeArticolo + " " + descTS;
                        }else if (rimpiazzaValoreSeVuoto) {
                            descrizioneArticoloFormattato = nomeArticolo;
                        } 
                        break;
                    }
                case FormatoDescrizioneRigaScontrino.DescrizioneTipoSpesaSanitaria: {
                        string descTS = string.Empty;
                        if (rigaVendita["TipoSpesaSpesaSanitaria"] != DBNull.Value) {
                            descTS = (string)rigaVendita["TipoSpesaSpesaSanitaria"];
                        }
                        // Four outcomes. With a type: "description type", or "code type" when the
                        // description is empty and replacement is allowed. Without a type, and
                        // only when replacement is allowed: the description, or the code if it is
                        // empty.
                        string descrizionePrimaria = (string)rigaVendita["DescrizionePrimaria"];
                        string nomeArticolo = (string)rigaVendita["Nome"];
                        if (!string.IsNullOrEmpty(descTS)) {
                            if (!string.IsNullOrEmpty(descrizionePrimaria)) {
                                descrizioneArticoloFormattato = descrizionePrimaria + " " + descTS;
                            } else if (rimpiazzaValoreSeVuoto) {
                                descrizioneArticoloFormattato = nomeArticolo + " " + descTS;
                            }
                        } else if (rimpiazzaValoreSeVuoto) {
                            if (!string.IsNullOrEmpty(descrizionePrimaria)) {
                                descrizioneArticoloFormattato = descrizionePrimaria;
                            } else {
                                descrizioneArticoloFormattato = nomeArticolo;
                            }
                        } 
                        break;
                    }
                // Any format not listed above, including the Automatico and NoValuta variants,
                // takes its base text from the Descrizione column. The second switch then
                // decorates it.
                default: { descrizioneArticoloFormattato = (string)rigaVendita["Descrizione"];
                    break;
                }
            }

            /*
            Retrocompatibilita: se l'articolo viene venduto in una unita di misura diversa da Numero pezzi, viene venduto con forza al peso, aggiungi sempre
            il prezzo al Kg
             */
            if ((rigaVendita["QuantitaUM"] != DBNull.Value && (decimal)rigaVendita["QuantitaUM"] != 1) && rigaVendita["PrezzoUnitarioNoUM"] != DBNull.Value) {
                // Second step: the price per unit of measure, taken from PrezzoUnitarioNoUM rather
                // than PrezzoUnitario and rounded to 2 decimals.
                prezzo = frwsys.Arrotondamenti.ArrotondamentoMatematico((decimal)rigaVendita["PrezzoUnitarioNoUM"], 2);
                // Cast without a DBNull check, so a row reaching this point must carry a unit
                // name.
                formatoUM = (string)rigaVendita["UDMPrimaria.Nome"];//quando ha elaborato il dataset ha messo in alias la colonna come UDMPrimaria.nome

                valuta = stringaValuta;

                // The matching case decides whether quantity and price go before the base text,
                // replace it, or are appended after it. Formats without a case keep the base text
                // unchanged.
                switch (formato) {
                    //In questi due casi, facciamo una stampa dettagliata che mostra Qta X prezzoUnitario al prezzo dell'udm
                    //Specificato nella UDM primaria
                    
                    //strada obbligata
                    case FormatoDescrizioneRigaScontrino.CodiceQtaXPrezzoUnitarioUDMNoValuta:
                    // The NoValuta variants share the same path and only drop the currency string
                    // from the price.
                    case FormatoDescrizioneRigaScontrino.DescrizioneQtaXPrezzoUnitarioUDMNoValuta:
                    case FormatoDescrizioneRigaScontrino.DescrizioneSecondariaQtaXPrezzoUnitarioUDMNoValuta:

                    case FormatoDescrizioneRigaScontrino.CodiceQtaXPrezzoUnitarioUDM:
                    case FormatoDescrizioneRigaScontrino.DescrizioneQtaXPrezzoUnitarioUDM:
                    case FormatoDescrizioneRigaScontrino.DescrizioneSecondariaQtaXPrezzoUnitarioUDM:
                    case FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitarioUDM:
                    case FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitario:

                        decimal qtaPerUDM = new decimal(0);
                        
                        //forza bruta per affitto rollini con vecchia versione che non ha campo ufficiale
                        qtaPerUDM = (decimal)rigaVendita["QuantitaUM"];

                        if (!string.IsNullOrEmpty(formatoUM)) {
                            stringaUM = qtaPerUDM.ToString("#,##0.####") + " " + formatoUM;
                            valuta = valuta + "/" + formatoUM + " ";
                        } else {
                            stringaUM = qtaPerUDM.ToString("#,##0.####");
                        }
                        // Example: QuantitaUM 0.75, price 12.90, UDM "kg", currency "€" gives
                        // "0.75 kg X 12.90 €/kg ". The NoValuta variant gives "0.75 kg X 12.90 ".
                        if (formato != FormatoDescrizioneRigaScontrino.CodiceQtaXPrezzoUnitarioUDMNoValuta &&
                            formato != FormatoDescrizioneRigaScontrino.DescrizioneQtaXPrezzoUnitarioUDMNoValuta &&
                            formato != FormatoDescrizioneRigaScontrino.DescrizioneSecondariaQtaXPrezzoUnitarioUDMNoValuta) {
                            stringaUM += " X " + prezzo.ToString("N") + " " + valuta;
                        }else {
                            stringaUM = stringaUM + " X " + prezzo.ToString("N") + " ";
                        }
                        // The two pure quantity formats discard the base text. The others prefix
                        // it, so base text "MELE" becomes "0.75 kg X 12.90 €/kg MELE".
                        if (formato == FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitarioUDM || formato == FormatoDescrizioneRigaScontrino.QtaXPrezzoUnitario) {
                            descrizioneArticoloFormattato = stringaUM;
                        } else {
                            descrizioneArticoloFormattato = stringaUM + descrizioneArticoloFormattato;
                        }
                        
                        break;
                    //Questi due casi normali: prezzoUnitario al prezzo dell'udm
                    //Specificato nella UDM primaria
                    case FormatoDescrizioneRigaScontrino.AutomaticoPrezzoUnitarioUDM:
                    // Here the price is appended after the base text instead of prefixed, with no
                    // quantity.
                    case FormatoDescrizioneRigaScontrino.CodicePrezzoUnitarioUDM:
                    case FormatoDescrizioneRigaScontrino.DescrizionePrezzoUnitarioUDM:
                    case FormatoDescrizioneRigaScontrino.DescrizioneSecondariaPrezzoUnitarioUDM:
                        if (!string.IsNullOrEmpty(formatoUM)) {
                            valuta = valuta + "/" + formatoUM + " ";
                        }
                        // Example: "MELE" with price 12.90, UDM "kg", currency "€" becomes "MELE X
                        // 12.90 €/kg ".
                        descrizioneArticoloFormattato += " X " + prezzo.ToString("N") + " " + valuta;
                        break;
                    case FormatoDescrizioneRigaScontrino.AutomaticoPrezzoUnitarioUDMNoValuta:
                    case FormatoDescrizioneRigaScontrino.CodicePrezzoUnitarioUDMNoValuta:
                    case FormatoDescrizioneRigaScontrino.DescrizionePrezzoUnitarioUDMNoValuta:
                    case FormatoDescrizioneRigaScontrino.DescrizioneSecondariaPrezzoUnitarioUDMNoValuta:
                        // Same as above without currency and without a trailing space: "MELE X
                        // 12.90".
                        descrizioneArticoloFormattato = descrizioneArticoloFormattato + " X " + prezzo.ToString("N");
                        break;
                    default:
                        break;
                }
            }

            return descrizioneArticoloFormattato;
        }

        /// <summary>
        /// Crea la stringa delle varianti in modo da poter fare dei ritorni a capo automatici
        /// </summary>
        /// <param name="s"></param>
        /// <returns></returns>
        private static string GetStringaVarianti(string s) {
            // Only the first " + " and first " - " are located. They decide where the list starts
            // and which sign the first emitted line carries. Text before the earlier of the two is
            // dropped.
            int indexPiu = s.IndexOf(" + ");
            int indexMeno = s.IndexOf(" - ");

            StringBuilder builder = new StringBuilder();

            // Mixed case: the string is split on " + ", then each piece on " - ". Every fragment
            // becomes its own line ending in a newline.
            if (indexPiu > -1 && indexMeno > -1) {
                bool isFirst=false;
                if (indexPiu < indexMeno) {
                    // Example: "PIZZA + funghi - cipolla + olive" is cut to " + funghi - cipolla +
                    // olive". It yields the lines " + funghi", " - cipolla", " + olive".
                    s = s.Remove(0,indexPiu);
                }else {
                    s = s.Remove(0,indexMeno);
                    // When the list opens with " - ", the first fragment of the first piece
                    // carries "-" instead of "+". Example: "X - a + b" gives " - a" then " + b".
                    isFirst=true;
                }
            
                // RemoveEmptyEntries drops the empty piece produced by the leading separator left
                // in place by Remove.
                string[] items = s.Split(new string[] { " + " }, StringSplitOptions.RemoveEmptyEntries);
                string[] subItems;
                foreach (string item in items) {
                    subItems = item.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
                    if (isFirst) {
                        builder.AppendLine(" - " + subItems[0]);
                        isFirst = false;
                    } else {
                        builder.AppendLine(" + " + subItems[0]);
                    }
                    for (int i = 1; i < subItems.Length; i++) {
                        builder.AppendLine(" - " + subItems[i]);
                    }
                }
            }else if (indexPiu>-1 && indexMeno==-1) {
                // Only additions: everything from the first " + " on is split, and each item gets
                // its own " + " line.
                s = s.Substring(indexPiu, s.Length - indexPiu);
                string[] items = s.Split(new string[] { " + " }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in items) {
                    builder.AppendLine(" + " + item);
                }
            }else if (indexPiu==-1 && indexMeno>-1) {
                // Only removals: handled symmetrically with " - ".
                s = s.Substring(indexMeno, s.Length - indexMeno);
                string[] items = s.Split(new string[] { " - " }, StringSplitOptions.RemoveEmptyEntries);
                foreach (string item in items) {
                    builder.AppendLine(" - " + item);
                }
            }

            // With no " + " and no " - " in the input, no branch runs and the result is an empty
            // string.
            return builder.ToString();
        }

        /// <summary>
        /// Forwards to the overload that takes an extra argument after dtElementi, passing null
        /// there and every other argument unchanged.
        /// </summary>
        public static Dictionary<TipoCampoRigaCortesia, string> GetValoriRigheFisse(DataRow rigaTestata, DataTable dtElementi, int numColonne, bool isAggiungiDettaglioVoci, Lingua lingua) {
            return GetValoriRigheFisse(rigaTestata, dtElementi, null, numColonne, isAggiungiDettaglioVoci, lingua);
        }

    }
}
