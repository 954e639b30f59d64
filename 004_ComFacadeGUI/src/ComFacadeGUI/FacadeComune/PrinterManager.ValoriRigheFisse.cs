/*
 * Turns the header row of a bill or order, plus its line-item tables, into a map from receipt
 * field kind to the text printed on fixed receipt lines. The single static method reads every
 * value it needs from `rigaTestata` into locals first. Some columns must exist; others are read
 * only when present. It then adds one string per field kind, using an empty string where the value
 * is missing. It ends by adding item-detail text built by the class's other helpers and the
 * current date and time.
 */
#region Using directives

using System;
using System.Data;
using System.Collections.Generic;
using frwsys;

#endregion

namespace ComFacadeGUI.FacadeComune
{
    public partial class PrinterManager
    {
        /// <summary>
        /// Restituisce il dizionario contenente tutti i valori associati alle righe fisse della cortesia.
        /// </summary>
        /// <param name="lingua">EX PER VERSIONI ESTERE</param>
        public static Dictionary<TipoCampoRigaCortesia, string> GetValoriRigheFisse(DataRow rigaTestata, DataTable dtElementi, DataTable dtElementiIvaEsente, int numColonne, bool isAggiungiDettaglioVoci, Lingua lingua)
        {
            // Every field kind is added exactly once with `Add`, which throws on a duplicate key,
            // so a new field needs exactly one `Add`. The 19 is only the starting capacity; the
            // dictionary grows past it as the roughly one hundred entries are added.
            Dictionary<TipoCampoRigaCortesia, string> valoriPerTipoCampo = new Dictionary<TipoCampoRigaCortesia, string>(19);

            // The progressive number is stored as its string form, so a DBNull value becomes an
            // empty string here rather than staying DBNull.
            object progr = rigaTestata["NumeroProgressivo"].ToString();
            object serie = rigaTestata["Serie"];
            // Reads by column name throw `ArgumentException` when the column is missing, so the
            // header table must carry every column read without a `Columns.Contains` guard, from
            // here through `TotalePezzi`.
            object idScontrinoParlante = rigaTestata["IdScontrinoParlante"];
            //--promozioni
            object promoNome1 = rigaTestata["Promozione1.Nome"];
            // There are three promotion slots, each with name, value and description columns. The
            // `Tipo` values of slots 2 and 3 are read but do not reach the dictionary.
            object promoValore1 = rigaTestata["Promozione1.Valore"];
            object promoDescrizione1 = rigaTestata["Promozione1.Descrizione"];
            object promoNome2 = rigaTestata["Promozione2.Nome"];
            object promoTipo2 = rigaTestata["Promozione2.Tipo"];
            object promoValore2 = rigaTestata["Promozione2.Valore"];
            object promoDescrizione2 = rigaTestata["Promozione2.Descrizione"];
            object promoNome3 = rigaTestata["Promozione3.Nome"];
            object promoTipo3 = rigaTestata["Promozione3.Tipo"];
            object promoValore3 = rigaTestata["Promozione3.Valore"];
            object promoDescrizione3 = rigaTestata["Promozione3.Descrizione"];
            //--
            object promoMovimentazione1 = rigaTestata["MovimentazionePromozione1"];
            // Points moved by each of the three promotions, later emitted as
            // `PuntiMovimentati1..3`.
            object promoMovimentazione2 = rigaTestata["MovimentazionePromozione2"];
            object promoMovimentazione3 = rigaTestata["MovimentazionePromozione3"];
            //--
            object promoSaldoInizialePunti1 = rigaTestata["Promozione1.SaldoPuntiIniziale"];
            // Starting point balances for each promotion slot, emitted as
            // `SaldoPuntiIniziale1..3`.
            object promoSaldoInizialePunti2 = rigaTestata["Promozione2.SaldoPuntiIniziale"];
            object promoSaldoInizialePunti3 = rigaTestata["Promozione3.SaldoPuntiIniziale"];
            //--
            object promoPuntiDaAccumulare1 = rigaTestata["Promozione1.PuntiDaAccumulare"];
            // Points to be earned for each slot, emitted as `PuntiDaAccumulare1..3`.
            object promoPuntiDaAccumulare2 = rigaTestata["Promozione2.PuntiDaAccumulare"];
            object promoPuntiDaAccumulare3 = rigaTestata["Promozione3.PuntiDaAccumulare"];
            //--
            object promoPuntiUtilizzatiSpesa1 = rigaTestata["Promozione1.PuntiUtilizzatiSpesa"];
            // Points spent on the purchase for each slot, emitted as `PuntiUtilizzatiSpesa1..3`.
            object promoPuntiUtilizzatiSpesa2 = rigaTestata["Promozione2.PuntiUtilizzatiSpesa"];
            object promoPuntiUtilizzatiSpesa3 = rigaTestata["Promozione3.PuntiUtilizzatiSpesa"];
            //--
            object nomeListino = rigaTestata["ListinoAttivo.Nome"];
            object note = rigaTestata["Nota"];
            // Customer identity and address fields start as empty strings and are overwritten only
            // in the non-`Fattura` branch below. This leaves them blank on the receipt for that
            // document type.
            object clienteRagioneSociale = string.Empty;
            object clienteIndirizzo = string.Empty;
            object clienteCitta = string.Empty;
            object clienteProvincia = string.Empty;
            object clienteCap = string.Empty;
            object clienteTelefono = string.Empty;
            object clienteNazione = string.Empty;
            object clientePartitaIva = string.Empty;
            object clienteCodiceFiscale = string.Empty;
            // Card codes, validity, category, VAT rate and notes are read for every document type,
            // outside the `Fattura` condition.
            object clienteCodiceTessera = rigaTestata["Cliente.Anagrafica.CodiceTessera"];
            object clienteCodiceTesseraABarre = rigaTestata["Cliente.Anagrafica.CodiceTesseraABarre"];
            object clienteSempreAttivo = rigaTestata["Cliente.Anagrafica.IsSempreAttivo"];
            object clienteInizioValidita = rigaTestata["Cliente.Anagrafica.InizioValidita"];
            object clienteFineValidita = rigaTestata["Cliente.Anagrafica.FineValidita"];
            object clienteCategoriaNome = rigaTestata["Cliente.Categoria.Nome"];
            object clienteAliquotaIvaNome = rigaTestata["Cliente.AliquotaIVA.Nome"];
            object clienteAliquotaIvaPercentuale = rigaTestata["Cliente.AliquotaIVA.Percentuale"];
            object clienteNote = rigaTestata["Cliente.Anagrafica.Note"];
            // `object.Equals` compares by value, so a string column holding `Fattura` matches even
            // though it is a different instance from the literal. With `Fattura` the eight fields
            // stay empty; any other value, DBNull included, takes this branch.
            if (!object.Equals(rigaTestata["TipoDocumentoConto"], "Fattura"))
            {
                clienteRagioneSociale = rigaTestata["Cliente.Anagrafica.RagioneSociale"];
                clienteIndirizzo = rigaTestata["Cliente.Anagrafica.Indirizzo"];
                clienteCitta = rigaTestata["Cliente.Anagrafica.Citta"];
                clienteProvincia = rigaTestata["Cliente.Anagrafica.Provincia"];
                clienteCap = rigaTestata["Cliente.Anagrafica.Cap"];
                clienteNazione = rigaTestata["Cliente.Anagrafica.Nazione"];
                clientePartitaIva = rigaTestata["Cliente.Anagrafica.PartitaIva"];
                clienteCodiceFiscale = rigaTestata["Cliente.Anagrafica.CodiceFiscale"];
            }
            // The phone number is read after the condition, so it is filled for every document
            // type, `Fattura` included.
            clienteTelefono = rigaTestata["Cliente.Anagrafica.Telefono"];

            // Hotel booking, room, cover charge and order counter values are copied raw here and
            // converted to text further down.
            object prenotazionehotelId = rigaTestata["Camera.IdPrenotazioneHotel"];
            object cameraclienteCodice = rigaTestata["Camera.ClienteCodice"];
            object coperto = rigaTestata["Coperto"];
            object numeroCoperti = rigaTestata["NumeroCoperti"];
            object cameraNumero = rigaTestata["Camera.Numero"];
            object progressivoComanda = rigaTestata["ProgressivoComanda"];
            //pagamenti
            object pagamentoTipo1 = rigaTestata["Pagamento1.TipoPagamento"];
            object pagamentoTipo2 = rigaTestata["Pagamento2.TipoPagamento"];
            object pagamentoTipo3 = rigaTestata["Pagamento3.TipoPagamento"];
            object pagamentoTipo4 = rigaTestata["Pagamento4.TipoPagamento"];
            object pagamentoTipo5 = rigaTestata["Pagamento5.TipoPagamento"];
            //--
            object pagamentoImporto1 = rigaTestata["Pagamento1.Importo"];
            object pagamentoImporto2 = rigaTestata["Pagamento2.Importo"];
            object pagamentoImporto3 = rigaTestata["Pagamento3.Importo"];
            object pagamentoImporto4 = rigaTestata["Pagamento4.Importo"];
            object pagamentoImporto5 = rigaTestata["Pagamento5.Importo"];
            //--
            object pagamentoIsCaparra1 = rigaTestata["Pagamento1.IsCaparra"];
            object pagamentoIsCaparra2 = rigaTestata["Pagamento2.IsCaparra"];
            object pagamentoIsCaparra3 = rigaTestata["Pagamento3.IsCaparra"];
            object pagamentoIsCaparra4 = rigaTestata["Pagamento4.IsCaparra"];
            object pagamentoIsCaparra5 = rigaTestata["Pagamento5.IsCaparra"];
            //--
            object pagamentoMancia = rigaTestata["Mancia"];
            object pagamentoAbbuonoFinale = rigaTestata["AbbuonoFinale"];
            object pagamentoScontoRighe = rigaTestata["ScontoRighe"];

            // These locals hold values whose columns may be absent. Each keeps its empty default
            // unless the matching guarded read below finds a non-null value. `nomeOperatore` is
            // `object` because it takes the raw cell.
            object nomeOperatore = string.Empty;
            string nomeSala = string.Empty;
            string numeroTavolo = string.Empty;
            string nomeCameriere = string.Empty;
            string nomeReparto = string.Empty;
            string nomeArea = string.Empty;
            string nomeCassa = string.Empty;
            string sottocontoRagioneSociale = string.Empty;
            string sottocontoPartitaIva = string.Empty;
            string sottocontoCodiceFiscale = string.Empty;
            string sottocontoIndirizzo = string.Empty;
            string sottocontoCitta = string.Empty;
            string sottocontoCap = string.Empty;
            string sottocontoNazione = string.Empty;
            string sottocontoProvincia = string.Empty;
            string sottocontoCodiceTessera = string.Empty;
            string sottocontoCodiceTesseraABarre = string.Empty;
            string sottocontoSempreAttivo = string.Empty;
            string sottocontoInizioValidita = string.Empty;
            string sottocontoFineValidita = string.Empty;
            string sottocontoCategoriaNome = string.Empty;
            string sottocontoAliquotaIvaNome = string.Empty;
            string sottocontoAliquotaIvaPercentuale = string.Empty;
            string sottocontoNote = string.Empty;
            string riepilogoRisorse = string.Empty;
            string paEsigibilitaIva = string.Empty;
            string comandaTipoAsporto = string.Empty;
            string comandaIntestazione1 = string.Empty;
            string comandaIntestazione2 = string.Empty;
            string comandaIntestazione3 = string.Empty;
            // The pager stays `null` rather than empty so it can keep the cell's own type until it
            // is turned into text at the end.
            object comandaPager = null;
            string comandaPonyExpress = string.Empty;
            string comandaNote = string.Empty;
            string clienteCodiceCustom = string.Empty;

            // Two free custom notes, taken from the optional `Custom1` and `Custom2` columns.
            string customNota1 = string.Empty;
            string customNota2 = string.Empty;

            // Three deposit slots plus totals. `Utilizzo` feeds the used amount and `Importo`
            // feeds the residual amount, so the key names differ from the column names.
            object caparra1ImportoUtilizzato = rigaTestata["Caparra1.Utilizzo"];
            object caparra1ImportoResiduo = rigaTestata["Caparra1.Importo"];
            object caparra1Data = rigaTestata["Caparra1.DataGestione"];
            object caparra1Numero = rigaTestata["Caparra1.Numero"];
            object caparra1Serie = rigaTestata["Caparra1.Serie"];

            object caparra2ImportoUtilizzato = rigaTestata["Caparra2.Utilizzo"];
            object caparra2ImportoResiduo = rigaTestata["Caparra2.Importo"];
            object caparra2Data = rigaTestata["Caparra2.DataGestione"];
            object caparra2Numero = rigaTestata["Caparra2.Numero"];
            object caparra2Serie = rigaTestata["Caparra2.Serie"];

            object caparra3ImportoUtilizzato = rigaTestata["Caparra3.Utilizzo"];
            object caparra3ImportoResiduo = rigaTestata["Caparra3.Importo"];
            object caparra3Data = rigaTestata["Caparra3.DataGestione"];
            object caparra3Numero = rigaTestata["Caparra3.Numero"];
            object caparra3Serie = rigaTestata["Caparra3.Serie"];

            // Deposit totals across all slots, emitted as `CaparraTotImportoUtilizzato` and
            // `CaparraTotImportoResiduo`.
            object caparraTotImportoUtilizzato = rigaTestata["CaparraTot.Utilizzo"];
            object caparraTotImportoResiduo = rigaTestata["CaparraTot.Importo"];

            // Total item count. Unlike the other fields, it falls back to `"0"` when missing.
            object totalePezzi = rigaTestata["TotalePezzi"];

            // The operator name comes from `Operatore Ragione sociale` when that column exists and
            // has a value. Otherwise it comes from `Personale.Anagrafica.RagioneSociale`. If
            // neither applies, it stays empty.
            if (rigaTestata.Table.Columns.Contains("Operatore Ragione sociale") && (rigaTestata["Operatore Ragione sociale"] != null) && (rigaTestata["Operatore Ragione sociale"] != DBNull.Value))
                nomeOperatore = rigaTestata["Operatore Ragione sociale"];
            else if (rigaTestata.Table.Columns.Contains("Personale.Anagrafica.RagioneSociale") && (rigaTestata["Personale.Anagrafica.RagioneSociale"] != null) && (rigaTestata["Personale.Anagrafica.RagioneSociale"] != DBNull.Value))
                nomeOperatore = rigaTestata["Personale.Anagrafica.RagioneSociale"];

            // Pattern repeated for the optional columns: check that the column exists, then that
            // the value is not null or DBNull, then cast to `string`. The cast throws if the
            // column holds another type.
            if (rigaTestata.Table.Columns.Contains("Tavolo.Sala.Nome"))
                if ((rigaTestata["Tavolo.Sala.Nome"] != null) && (rigaTestata["Tavolo.Sala.Nome"] != DBNull.Value))
                    nomeSala = (string)rigaTestata["Tavolo.Sala.Nome"];

            if (rigaTestata.Table.Columns.Contains("Tavolo.Numero"))
                if ((rigaTestata["Tavolo.Numero"] != null) && (rigaTestata["Tavolo.Numero"] != DBNull.Value))
                    numeroTavolo = (string)rigaTestata["Tavolo.Numero"];

            if (rigaTestata.Table.Columns.Contains("Tavolo.Cameriere.Anagrafica.RagioneSociale"))
                if ((rigaTestata["Tavolo.Cameriere.Anagrafica.RagioneSociale"] != null) && (rigaTestata["Tavolo.Cameriere.Anagrafica.RagioneSociale"] != DBNull.Value))
                    nomeCameriere = (string)rigaTestata["Tavolo.Cameriere.Anagrafica.RagioneSociale"];

            // Department and area skip the null test and check only DBNull before casting to
            // `string`.
            if (rigaTestata.Table.Columns.Contains("Reparto Nome"))
                if (rigaTestata["Reparto Nome"] != DBNull.Value)
                    nomeReparto = (string)rigaTestata["Reparto Nome"];

            if (rigaTestata.Table.Columns.Contains("Area.Nome"))
                if (rigaTestata["Area.Nome"] != DBNull.Value)
                    nomeArea = (string)rigaTestata["Area.Nome"];

            // The cash point name is optional and copied only when present with a value.
            if (rigaTestata.Table.Columns.Contains("Punto cassa"))
                if ((rigaTestata["Punto cassa"] != null) && (rigaTestata["Punto cassa"] != DBNull.Value))
                    nomeCassa = (string)rigaTestata["Punto cassa"];

            // Sub-account (`Sottoconto`) personal data, each optional and left empty when the
            // column is missing or has no value.
            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.RagioneSociale"))
                if ((rigaTestata["Sottoconto.Anagrafica.RagioneSociale"] != null) && (rigaTestata["Sottoconto.Anagrafica.RagioneSociale"] != DBNull.Value))
                    sottocontoRagioneSociale = (string)rigaTestata["Sottoconto.Anagrafica.RagioneSociale"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.PartitaIva"))
                if ((rigaTestata["Sottoconto.Anagrafica.PartitaIva"] != null) && (rigaTestata["Sottoconto.Anagrafica.PartitaIva"] != DBNull.Value))
                    sottocontoPartitaIva = (string)rigaTestata["Sottoconto.Anagrafica.PartitaIva"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.CodiceFiscale"))
                if ((rigaTestata["Sottoconto.Anagrafica.CodiceFiscale"] != null) && (rigaTestata["Sottoconto.Anagrafica.CodiceFiscale"] != DBNull.Value))
                    sottocontoCodiceFiscale = (string)rigaTestata["Sottoconto.Anagrafica.CodiceFiscale"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.Indirizzo"))
                if ((rigaTestata["Sottoconto.Anagrafica.Indirizzo"] != null) && (rigaTestata["Sottoconto.Anagrafica.Indirizzo"] != DBNull.Value))
                    sottocontoIndirizzo = (string)rigaTestata["Sottoconto.Anagrafica.Indirizzo"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.Citta"))
                if ((rigaTestata["Sottoconto.Anagrafica.Citta"] != null) && (rigaTestata["Sottoconto.Anagrafica.Citta"] != DBNull.Value))
                    sottocontoCitta = (string)rigaTestata["Sottoconto.Anagrafica.Citta"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.Provincia"))
                if ((rigaTestata["Sottoconto.Anagrafica.Provincia"] != null) && (rigaTestata["Sottoconto.Anagrafica.Provincia"] != DBNull.Value))
                    sottocontoProvincia = (string)rigaTestata["Sottoconto.Anagrafica.Provincia"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.Cap"))
                if ((rigaTestata["Sottoconto.Anagrafica.Cap"] != null) && (rigaTestata["Sottoconto.Anagrafica.Cap"] != DBNull.Value))
                    sottocontoCap = (string)rigaTestata["Sottoconto.Anagrafica.Cap"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.Nazione"))
                if ((rigaTestata["Sottoconto.Anagrafica.Nazione"] != null) && (rigaTestata["Sottoconto.Anagrafica.Nazione"] != DBNull.Value))
                    sottocontoNazione = (string)rigaTestata["Sottoconto.Anagrafica.Nazione"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.CodiceTessera"))
                if ((rigaTestata["Sottoconto.Anagrafica.CodiceTessera"] != null) && (rigaTestata["Sottoconto.Anagrafica.CodiceTessera"] != DBNull.Value))
                    sottocontoCodiceTessera = (string)rigaTestata["Sottoconto.Anagrafica.CodiceTessera"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.CodiceTesseraABarre"))
                if ((rigaTestata["Sottoconto.Anagrafica.CodiceTesseraABarre"] != null) && (rigaTestata["Sottoconto.Anagrafica.CodiceTesseraABarre"] != DBNull.Value))
                    sottocontoCodiceTesseraABarre = (string)rigaTestata["Sottoconto.Anagrafica.CodiceTesseraABarre"];

            // Taken with `ToString`, so a boolean cell prints as `True` or `False` rather than
            // being cast.
            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.IsSempreAttivo"))
                if ((rigaTestata["Sottoconto.Anagrafica.IsSempreAttivo"] != null) && (rigaTestata["Sottoconto.Anagrafica.IsSempreAttivo"] != DBNull.Value))
                    sottocontoSempreAttivo = rigaTestata["Sottoconto.Anagrafica.IsSempreAttivo"].ToString();

            // Validity dates must be `DateTime`. `ToShortDateString` prints only the date part in
            // the current culture's short pattern.
            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.InizioValidita"))
                if ((rigaTestata["Sottoconto.Anagrafica.InizioValidita"] != null) && (rigaTestata["Sottoconto.Anagrafica.InizioValidita"] != DBNull.Value))
                    sottocontoInizioValidita = ((DateTime)rigaTestata["Sottoconto.Anagrafica.InizioValidita"]).ToShortDateString();

            // Same handling for the end of validity: cast to `DateTime`, then the short date
            // string.
            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.FineValidita"))
                if ((rigaTestata["Sottoconto.Anagrafica.FineValidita"] != null) && (rigaTestata["Sottoconto.Anagrafica.FineValidita"] != DBNull.Value))
                    sottocontoFineValidita = ((DateTime)rigaTestata["Sottoconto.Anagrafica.FineValidita"]).ToShortDateString();

            if (rigaTestata.Table.Columns.Contains("Sottoconto.Categoria.Nome"))
                if ((rigaTestata["Sottoconto.Categoria.Nome"] != null) && (rigaTestata["Sottoconto.Categoria.Nome"] != DBNull.Value))
                    sottocontoCategoriaNome = (string)rigaTestata["Sottoconto.Categoria.Nome"];

            if (rigaTestata.Table.Columns.Contains("Sottoconto.AliquotaIVA.Nome"))
                if ((rigaTestata["Sottoconto.AliquotaIVA.Nome"] != null) && (rigaTestata["Sottoconto.AliquotaIVA.Nome"] != DBNull.Value))
                    sottocontoAliquotaIvaNome = (string)rigaTestata["Sottoconto.AliquotaIVA.Nome"];

            // The VAT percentage uses `ToString`, so a numeric cell prints in the current
            // culture's default number form.
            if (rigaTestata.Table.Columns.Contains("Sottoconto.AliquotaIVA.Percentuale"))
                if ((rigaTestata["Sottoconto.AliquotaIVA.Percentuale"] != null) && (rigaTestata["Sottoconto.AliquotaIVA.Percentuale"] != DBNull.Value))
                    sottocontoAliquotaIvaPercentuale = rigaTestata["Sottoconto.AliquotaIVA.Percentuale"].ToString();

            // Sub-account notes are also taken through `ToString` rather than a `string` cast.
            if (rigaTestata.Table.Columns.Contains("Sottoconto.Anagrafica.Note"))
                if ((rigaTestata["Sottoconto.Anagrafica.Note"] != null) && (rigaTestata["Sottoconto.Anagrafica.Note"] != DBNull.Value))
                    sottocontoNote = rigaTestata["Sottoconto.Anagrafica.Note"].ToString();

            // Resource summary text, optional and cast to `string`.
            if (rigaTestata.Table.Columns.Contains("RiepilogoRisorse"))
                if ((rigaTestata["RiepilogoRisorse"] != null) && (rigaTestata["RiepilogoRisorse"] != DBNull.Value))
                    riepilogoRisorse = (string)rigaTestata["RiepilogoRisorse"];

            // VAT chargeability value, optional and cast to `string`.
            if (rigaTestata.Table.Columns.Contains("PAEsigibilitaIva"))
                if ((rigaTestata["PAEsigibilitaIva"] != null) && (rigaTestata["PAEsigibilitaIva"] != DBNull.Value))
                    paEsigibilitaIva = (string)rigaTestata["PAEsigibilitaIva"];

            // Order (`Comanda`) fields: takeaway type, three header lines, pager, delivery and
            // notes. All are optional.
            if (rigaTestata.Table.Columns.Contains("Comanda.TipoAsporto"))
                if ((rigaTestata["Comanda.TipoAsporto"] != null) && (rigaTestata["Comanda.TipoAsporto"] != DBNull.Value))
                    comandaTipoAsporto = (string)rigaTestata["Comanda.TipoAsporto"];

            if (rigaTestata.Table.Columns.Contains("Comanda.Intestazione1"))
                if ((rigaTestata["Comanda.Intestazione1"] != null) && (rigaTestata["Comanda.Intestazione1"] != DBNull.Value))
                    comandaIntestazione1 = (string)rigaTestata["Comanda.Intestazione1"];
            if (rigaTestata.Table.Columns.Contains("Comanda.Intestazione2"))
                if ((rigaTestata["Comanda.Intestazione2"] != null) && (rigaTestata["Comanda.Intestazione2"] != DBNull.Value))
                    comandaIntestazione2 = (string)rigaTestata["Comanda.Intestazione2"];
            if (rigaTestata.Table.Columns.Contains("Comanda.Intestazione3"))
                if ((rigaTestata["Comanda.Intestazione3"] != null) && (rigaTestata["Comanda.Intestazione3"] != DBNull.Value))
                    comandaIntestazione3 = (string)rigaTestata["Comanda.Intestazione3"];
            // Unlike the neighbouring fields, the pager value is not cast and keeps whatever type
            // the column has.
            if (rigaTestata.Table.Columns.Contains("Comanda.Pager"))
                if ((rigaTestata["Comanda.Pager"] != null) && (rigaTestata["Comanda.Pager"] != DBNull.Value))
                    comandaPager = rigaTestata["Comanda.Pager"];
            if (rigaTestata.Table.Columns.Contains("Comanda.PonyExpress"))
                if ((rigaTestata["Comanda.PonyExpress"] != null) && (rigaTestata["Comanda.PonyExpress"] != DBNull.Value))
                    comandaPonyExpress = (string)rigaTestata["Comanda.PonyExpress"];
            if (rigaTestata.Table.Columns.Contains("Comanda.Note"))
                if ((rigaTestata["Comanda.Note"] != null) && (rigaTestata["Comanda.Note"] != DBNull.Value))
                    comandaNote = (string)rigaTestata["Comanda.Note"];

            // Customer custom code, optional.
            if (rigaTestata.Table.Columns.Contains("Cliente.CodiceCustom"))
                if ((rigaTestata["Cliente.CodiceCustom"] != null) && (rigaTestata["Cliente.CodiceCustom"] != DBNull.Value))
                    clienteCodiceCustom = (string)rigaTestata["Cliente.CodiceCustom"];

            // `Custom1` and `Custom2` map straight to the `Custom1` and `Custom2` field kinds.
            if (rigaTestata.Table.Columns.Contains("Custom1"))
                if ((rigaTestata["Custom1"] != null) && (rigaTestata["Custom1"] != DBNull.Value))
                    customNota1 = (string)rigaTestata["Custom1"];
            if (rigaTestata.Table.Columns.Contains("Custom2"))
                if ((rigaTestata["Custom2"] != null) && (rigaTestata["Custom2"] != DBNull.Value))
                    customNota2 = (string)rigaTestata["Custom2"];

            // Promotion 1: the name, value and description keys are added in both branches, so all
            // three keys exist whether or not a promotion is set.
            if (promoNome1 != null && promoNome1 != DBNull.Value)
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomePromozione1, promoNome1.ToString());

                // With a name set, a missing value still yields an empty string rather than
                // leaving the key out.
                if ((promoValore1 != null) && (promoValore1 != DBNull.Value))
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione1, promoValore1.ToString());
                }
                else
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione1, string.Empty);
                }

                if (promoNome1 != null && promoNome1 != DBNull.Value)
                {
                    // The description goes through `ToString` as read from the row.
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione1, promoDescrizione1.ToString());
                }
                else
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione1, string.Empty);
                }
            }
            else
            {
                // No promotion name: all three keys for the slot get empty strings.
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomePromozione1, string.Empty);
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione1, string.Empty);
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione1, string.Empty);
            }

            // Promotion 2 follows the same key layout as promotion 1.
            if (promoNome2 != null && promoNome2 != DBNull.Value)
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomePromozione2, promoNome2.ToString());

                if (promoValore2 != null && promoValore2 != DBNull.Value)
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione2, promoValore2.ToString());
                }
                else
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione2, string.Empty);
                }

                if (promoNome2 != null && promoNome2 != DBNull.Value)
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione2, promoDescrizione2.ToString());
                }
                else
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione2, string.Empty);
                }
            }
            else
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomePromozione2, string.Empty);
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione2, string.Empty);
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione2, string.Empty);
            }

            // Promotion 3 follows the same key layout, adding the `NomePromozione3`,
            // `ValorePromozione3` and `DescrizionePromozione3` keys.
            if (promoNome3 != null && promoNome3 != DBNull.Value)
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomePromozione3, promoNome3.ToString());

                if (promoValore3 != null && promoValore3 != DBNull.Value)
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione3, promoValore3.ToString());
                }
                else
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione3, string.Empty);
                }

                if (promoNome2 != null && promoNome2 != DBNull.Value)
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione3, promoDescrizione3.ToString());
                }
                else
                {
                    valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione3, string.Empty);
                }
            }
            else
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomePromozione3, string.Empty);
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ValorePromozione3, string.Empty);
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DescrizionePromozione3, string.Empty);
            }

            // The barcode text is `TagRigaBarcode` followed by the progressive number. The series
            // is converted to text on its own, or left empty.
            string numeroProgressivoBarcode = (progr != null && progr != DBNull.Value) ? TagRigaBarcode + progr.ToString() : string.Empty;
            string serieBarcode = (serie != null && serie != DBNull.Value) ? serie.ToString() : string.Empty;

            // Plain progressive number, without the barcode tag.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroProgressivo, (progr != null && progr != DBNull.Value) ? progr.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroProgressivoBarcode, numeroProgressivoBarcode);
            // With a series, the combined value is barcode, a dash, then series. For progressive
            // `125` and series `A` it gives `TagRigaBarcode` + `125-A`. Without a series, it is
            // just the barcode text.
            if (!string.IsNullOrEmpty(serieBarcode))
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroProgressivoSerieBarcode, numeroProgressivoBarcode + "-" + serieBarcode);
            }
            else
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroProgressivoSerieBarcode, numeroProgressivoBarcode);
            }
            // `Serie` reuses the series text computed for the barcode.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Serie, serieBarcode);
            // Identifier for the spoken receipt, or empty when absent.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.IDScontrinoParlante, (idScontrinoParlante != null && idScontrinoParlante != DBNull.Value) ? idScontrinoParlante.ToString() : string.Empty);

            // Points fields for the three promotion slots, each its `ToString` form or empty.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiMovimentati1, (promoMovimentazione1 != null && promoMovimentazione1 != DBNull.Value) ? promoMovimentazione1.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiMovimentati2, (promoMovimentazione2 != null && promoMovimentazione2 != DBNull.Value) ? promoMovimentazione2.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiMovimentati3, (promoMovimentazione3 != null && promoMovimentazione3 != DBNull.Value) ? promoMovimentazione3.ToString() : string.Empty);

            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SaldoPuntiIniziale1, (promoSaldoInizialePunti1 != null && promoSaldoInizialePunti1 != DBNull.Value) ? promoSaldoInizialePunti1.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SaldoPuntiIniziale2, (promoSaldoInizialePunti2 != null && promoSaldoInizialePunti2 != DBNull.Value) ? promoSaldoInizialePunti2.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SaldoPuntiIniziale3, (promoSaldoInizialePunti3 != null && promoSaldoInizialePunti3 != DBNull.Value) ? promoSaldoInizialePunti3.ToString() : string.Empty);

            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiDaAccumulare1, (promoPuntiDaAccumulare1 != null && promoPuntiDaAccumulare1 != DBNull.Value) ? promoPuntiDaAccumulare1.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiDaAccumulare2, (promoPuntiDaAccumulare2 != null && promoPuntiDaAccumulare2 != DBNull.Value) ? promoPuntiDaAccumulare2.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiDaAccumulare3, (promoPuntiDaAccumulare3 != null && promoPuntiDaAccumulare3 != DBNull.Value) ? promoPuntiDaAccumulare3.ToString() : string.Empty);

            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiUtilizzatiSpesa1, (promoPuntiUtilizzatiSpesa1 != null && promoPuntiUtilizzatiSpesa1 != DBNull.Value) ? promoPuntiUtilizzatiSpesa1.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiUtilizzatiSpesa2, (promoPuntiUtilizzatiSpesa2 != null && promoPuntiUtilizzatiSpesa2 != DBNull.Value) ? promoPuntiUtilizzatiSpesa2.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PuntiUtilizzatiSpesa3, (promoPuntiUtilizzatiSpesa3 != null && promoPuntiUtilizzatiSpesa3 != DBNull.Value) ? promoPuntiUtilizzatiSpesa3.ToString() : string.Empty);

            // Price list, note, room number and order counter, each converted to text or left
            // empty.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeListino, (nomeListino != null && nomeListino != DBNull.Value) ? nomeListino.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Nota, (note != null && note != DBNull.Value) ? note.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroCamera, (cameraNumero != null && cameraNumero != DBNull.Value) ? cameraNumero.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ProgressivoComanda, (progressivoComanda != null && progressivoComanda != DBNull.Value) ? progressivoComanda.ToString() : string.Empty);

            // The customer values from the `Fattura` branch are empty strings at this point. They
            // pass the null and DBNull test and print as empty.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteRagioneSociale, (clienteRagioneSociale != null && clienteRagioneSociale != DBNull.Value) ? clienteRagioneSociale.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteIndirizzo, (clienteIndirizzo != null && clienteIndirizzo != DBNull.Value) ? clienteIndirizzo.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCitta, (clienteCitta != null && clienteCitta != DBNull.Value) ? clienteCitta.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteProvincia, (clienteProvincia != null && clienteProvincia != DBNull.Value) ? clienteProvincia.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCap, (clienteCap != null && clienteCap != DBNull.Value) ? clienteCap.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteTelefono, (clienteTelefono != null && clienteTelefono != DBNull.Value) ? clienteTelefono.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteNazione, (clienteNazione != null && clienteNazione != DBNull.Value) ? clienteNazione.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClientePartitaIva, (clientePartitaIva != null && clientePartitaIva != DBNull.Value) ? clientePartitaIva.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCodiceFiscale, (clienteCodiceFiscale != null && clienteCodiceFiscale != DBNull.Value) ? clienteCodiceFiscale.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCodiceTessera, (clienteCodiceTessera != null && clienteCodiceTessera != DBNull.Value) ? clienteCodiceTessera.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCodiceTesseraABarre, (clienteCodiceTesseraABarre != null && clienteCodiceTesseraABarre != DBNull.Value) ? clienteCodiceTesseraABarre.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteSempreAttivo, (clienteSempreAttivo != null && clienteSempreAttivo != DBNull.Value) ? clienteSempreAttivo.ToString() : string.Empty);
            // Customer validity dates use plain `ToString`, which for a `DateTime` includes the
            // time part, unlike the sub-account dates above.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteInizioValidita, (clienteInizioValidita != null && clienteInizioValidita != DBNull.Value) ? clienteInizioValidita.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteFineValidita, (clienteFineValidita != null && clienteFineValidita != DBNull.Value) ? clienteFineValidita.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCategoriaNome, (clienteCategoriaNome != null && clienteCategoriaNome != DBNull.Value) ? clienteCategoriaNome.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteAliquotaIvaNome, (clienteAliquotaIvaNome != null && clienteAliquotaIvaNome != DBNull.Value) ? clienteAliquotaIvaNome.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteAliquotaIvaPercentuale, (clienteAliquotaIvaPercentuale != null && clienteAliquotaIvaPercentuale != DBNull.Value) ? clienteAliquotaIvaPercentuale.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteNote, (clienteNote != null && clienteNote != DBNull.Value) ? clienteNote.ToString() : string.Empty);

            // Hotel booking id, room customer code, cover charge and number of covers.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.CameraPrenotazioneHotel, (prenotazionehotelId != null && prenotazionehotelId != DBNull.Value) ? prenotazionehotelId.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.CameraClienteCodice, (cameraclienteCodice != null && cameraclienteCodice != DBNull.Value) ? cameraclienteCodice.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Coperto, (coperto != null && coperto != DBNull.Value) ? coperto.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroCoperti, (numeroCoperti != null && numeroCoperti != DBNull.Value) ? numeroCoperti.ToString() : string.Empty);

            // Operator name resolved earlier from one of two columns, or empty.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeOperatore, (nomeOperatore != null && nomeOperatore != DBNull.Value) ? nomeOperatore.ToString() : string.Empty);
            // Payment type labels for slots 1 to 5.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.TipoPagamento1, (pagamentoTipo1 != null && pagamentoTipo1 != DBNull.Value) ? pagamentoTipo1.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.TipoPagamento2, (pagamentoTipo2 != null && pagamentoTipo2 != DBNull.Value) ? pagamentoTipo2.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.TipoPagamento3, (pagamentoTipo3 != null && pagamentoTipo3 != DBNull.Value) ? pagamentoTipo3.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.TipoPagamento4, (pagamentoTipo4 != null && pagamentoTipo4 != DBNull.Value) ? pagamentoTipo4.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.TipoPagamento5, (pagamentoTipo5 != null && pagamentoTipo5 != DBNull.Value) ? pagamentoTipo5.ToString() : string.Empty);

            // An amount is printed only when it is present, its deposit flag is present, and the
            // flag is `false`. For example, amount 20 with `IsCaparra` true, or with a DBNull
            // flag, yields an empty string.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ImportoPagamento1, (pagamentoImporto1 != null && pagamentoImporto1 != DBNull.Value && pagamentoIsCaparra1 != null && pagamentoIsCaparra1 != DBNull.Value && (bool)pagamentoIsCaparra1 == false) ? pagamentoImporto1.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ImportoPagamento2, (pagamentoImporto2 != null && pagamentoImporto2 != DBNull.Value && pagamentoIsCaparra2 != null && pagamentoIsCaparra2 != DBNull.Value && (bool)pagamentoIsCaparra2 == false) ? pagamentoImporto2.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ImportoPagamento3, (pagamentoImporto3 != null && pagamentoImporto3 != DBNull.Value && pagamentoIsCaparra3 != null && pagamentoIsCaparra3 != DBNull.Value && (bool)pagamentoIsCaparra3 == false) ? pagamentoImporto3.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ImportoPagamento4, (pagamentoImporto4 != null && pagamentoImporto4 != DBNull.Value && pagamentoIsCaparra4 != null && pagamentoIsCaparra4 != DBNull.Value && (bool)pagamentoIsCaparra4 == false) ? pagamentoImporto4.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ImportoPagamento5, (pagamentoImporto5 != null && pagamentoImporto5 != DBNull.Value && pagamentoIsCaparra5 != null && pagamentoIsCaparra5 != DBNull.Value && (bool)pagamentoIsCaparra5 == false) ? pagamentoImporto5.ToString() : string.Empty);

            // The tip uses the `N` numeric format: group separators, and the culture's default
            // decimal digits. `1234.5` prints as `1,234.50` in en-US.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Mancia, (pagamentoMancia != null && pagamentoMancia != DBNull.Value) ? ((decimal)pagamentoMancia).ToString("N") : string.Empty);
            // The final rounding adjustment and the line discounts are printed with their plain
            // `ToString` form.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.AbbuonoFinale, (pagamentoAbbuonoFinale != null && pagamentoAbbuonoFinale != DBNull.Value) ? pagamentoAbbuonoFinale.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ScontoRighe, (pagamentoScontoRighe != null && pagamentoScontoRighe != DBNull.Value) ? pagamentoScontoRighe.ToString() : string.Empty);
            // Separator line of `numColonne` dashes; for example, 5 gives `-----`. A negative
            // width makes the `string` constructor throw.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SeparatoreCollegato, new string('-', numColonne));

            // Table, room, waiter, department, area and cash fields are already strings with empty
            // defaults, so they are added directly.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeSala, nomeSala);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NumeroTavolo, numeroTavolo);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeCameriere, nomeCameriere);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeReparto, nomeReparto);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeArea, nomeArea);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.NomeCassa, nomeCassa);

            // Sub-account values were filled or left empty above, so no further null checks are
            // needed here.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoRagioneSociale, sottocontoRagioneSociale);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoPartitaIva, sottocontoPartitaIva);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoCodiceFiscale, sottocontoCodiceFiscale);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoIndirizzo, sottocontoIndirizzo);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoCitta, sottocontoCitta);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoCap, sottocontoCap);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoNazione, sottocontoNazione);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoProvincia, sottocontoProvincia);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoCodiceTessera, sottocontoCodiceTessera);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoCodiceTesseraABarre, sottocontoCodiceTesseraABarre);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoSempreAttivo, sottocontoSempreAttivo);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoInizioValidita, sottocontoInizioValidita);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoFineValidita, sottocontoFineValidita);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoCategoriaNome, sottocontoCategoriaNome);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoAliquotaIvaNome, sottocontoAliquotaIvaNome);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoAliquotaIvaPercentuale, sottocontoAliquotaIvaPercentuale);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.SottocontoNote, sottocontoNote);

            // Resource summary and VAT chargeability are added as read.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.RiepilogoRisorse, riepilogoRisorse);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.PAEsigibilitaIva, paEsigibilitaIva);

            // Order fields. The key names `ComandaIntestazine1..3` are used as declared on the
            // enum.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaTipoAsporto, comandaTipoAsporto);

            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaIntestazine1, comandaIntestazione1);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaIntestazine2, comandaIntestazione2);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaIntestazine3, comandaIntestazione3);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaPonyExpress, comandaPonyExpress);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaNote, comandaNote);
            // Customer custom code and the two custom notes are added directly.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ClienteCodiceCustom, clienteCodiceCustom);

            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Custom1, customNota1);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Custom2, customNota2);

            // The pager is the only field in this group converted here, because it was held as an
            // `object` that may still be null.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ComandaPager, (comandaPager != null && comandaPager != DBNull.Value) ? comandaPager.ToString() : string.Empty);

            // Deposit slot 1. The date must be a `DateTime` and prints as a short date; the
            // amounts and identifiers use `ToString`.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra1ImportoUtilizzato, (caparra1ImportoUtilizzato != null && caparra1ImportoUtilizzato != DBNull.Value) ? caparra1ImportoUtilizzato.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra1ImportoResiduo, (caparra1ImportoResiduo != null && caparra1ImportoResiduo != DBNull.Value) ? caparra1ImportoResiduo.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra1Data, (caparra1Data != null && caparra1Data != DBNull.Value) ? ((System.DateTime)caparra1Data).ToShortDateString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra1Numero, (caparra1Numero != null && caparra1Numero != DBNull.Value) ? caparra1Numero.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra1Serie, (caparra1Serie != null && caparra1Serie != DBNull.Value) ? caparra1Serie.ToString() : string.Empty);
            
            // Deposit slot 2 repeats the slot 1 conversions for its used amount, residual amount,
            // date, number and series.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra2ImportoUtilizzato, (caparra2ImportoUtilizzato != null && caparra2ImportoUtilizzato != DBNull.Value) ? caparra2ImportoUtilizzato.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra2ImportoResiduo, (caparra2ImportoResiduo != null && caparra2ImportoResiduo != DBNull.Value) ? caparra2ImportoResiduo.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra2Data, (caparra2Data != null && caparra2Data != DBNull.Value) ? ((System.DateTime)caparra2Data).ToShortDateString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra2Numero, (caparra2Numero != null && caparra2Numero != DBNull.Value) ? caparra2Numero.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra2Serie, (caparra2Serie != null && caparra2Serie != DBNull.Value) ? caparra2Serie.ToString() : string.Empty);

            // Deposit slot 3 repeats the same conversions.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra3ImportoUtilizzato, (caparra3ImportoUtilizzato != null && caparra3ImportoUtilizzato != DBNull.Value) ? caparra3ImportoUtilizzato.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra3ImportoResiduo, (caparra3ImportoResiduo != null && caparra3ImportoResiduo != DBNull.Value) ? caparra3ImportoResiduo.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra3Data, (caparra3Data != null && caparra3Data != DBNull.Value) ? ((System.DateTime)caparra3Data).ToShortDateString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra3Numero, (caparra3Numero != null && caparra3Numero != DBNull.Value) ? caparra3Numero.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Caparra3Serie, (caparra3Serie != null && caparra3Serie != DBNull.Value) ? caparra3Serie.ToString() : string.Empty);

            // Totals of used and residual deposit amounts.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.CaparraTotImportoUtilizzato, (caparraTotImportoUtilizzato != null && caparraTotImportoUtilizzato != DBNull.Value) ? caparraTotImportoUtilizzato.ToString() : string.Empty);
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.CaparraTotImportoResiduo, (caparraTotImportoResiduo != null && caparraTotImportoResiduo != DBNull.Value) ? caparraTotImportoResiduo.ToString() : string.Empty);

            // The item count defaults to `"0"` so the printed line always shows a number.
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.TotalePezzi, (totalePezzi != null && totalePezzi != DBNull.Value) ? totalePezzi.ToString() : "0");

            // When the detail flag is set, the item lines built from `dtElementi` by
            // `GetDettagliVociConto` are joined with CRLF into one value. Otherwise the key is
            // still added, empty.
            if (isAggiungiDettaglioVoci)
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DettaglioVociConto, string.Join("\r\n", GetDettagliVociConto(dtElementi, numColonne, lingua)));
            }
            else
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DettaglioVociConto, string.Empty);
            }

            // VAT-exempt item text is produced only for a non-null table with at least one row.
            // Otherwise the key gets an empty string, so it is always present.
            if (dtElementiIvaEsente != null && dtElementiIvaEsente.Rows.Count > 0)
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ArticoliIvaEsente, GetArticoliIvaEsente(rigaTestata, dtElementiIvaEsente, numColonne, lingua));
            }
            else
            {
                valoriPerTipoCampo.Add(TipoCampoRigaCortesia.ArticoliIvaEsente, string.Empty);
            }

            // One `DateTime.Now` reading feeds all three keys, so date, time and date-time agree.
            // The `/` in the format is replaced by the current culture's date separator.
            DateTime dt = DateTime.Now;
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Data, dt.ToString("dd/MM/yyyy"));
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.Ora, dt.ToString("HH:mm"));
            valoriPerTipoCampo.Add(TipoCampoRigaCortesia.DataOra, dt.ToString("dd/MM/yyyy HH:mm"));

            // The returned dictionary holds a value for every field kind added above, each a
            // non-null string.
            return valoriPerTipoCampo;
        }
    }
}
