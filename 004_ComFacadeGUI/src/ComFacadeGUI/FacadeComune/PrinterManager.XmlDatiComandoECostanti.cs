using System;
using frwsys;
using garbeTo;
using System.Data;
using System.Xml;
using System.IO;
using System.Reflection;
using System.Diagnostics;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Windows.Forms;
using System.Xml.Linq;
using System.Threading;

namespace ComFacadeGUI.FacadeComune
{
	public partial class PrinterManager
	{
		#region Metodi

        #region CreaXmlDatiComando
        private void CreaXmlDatiComando(ValoreStampa valore)
        {

            // The template is read from the garbeTo assembly's embedded resource on every call.
            // Nothing written here is ever kept in the resource itself.
            Assembly assembly = Assembly.GetAssembly(typeof(garbeTo.GestoreStampantiFiscali));
            Stream str = assembly.GetManifestResourceStream("garbeTo.XMLDatiScontrino.xml");
            XmlDocument xmldoc = new XmlDocument();
            xmldoc.Load(str);

            XmlNode nodoTmp;

            // The template must hold ScontrinoFiscale, ScontrinoNonFiscale and ComandoFiscale
            // under its root. If one is missing, SelectSingleNode returns null and the later
            // RemoveChild or RemoveAll fails with an exception before any file is written.
            nodoTmp = xmldoc.DocumentElement.SelectSingleNode("ScontrinoFiscale");
            // ChildNodes[1] is used as the root element. This holds only while the embedded
            // template has exactly one node before the root, such as the XML declaration.
            // RemoveChild throws if nodoTmp is not a direct child of that node.
            xmldoc.ChildNodes[1].RemoveChild(nodoTmp);

            nodoTmp = xmldoc.DocumentElement.SelectSingleNode("ScontrinoNonFiscale");
            xmldoc.ChildNodes[1].RemoveChild(nodoTmp);

            nodoTmp = xmldoc.DocumentElement.SelectSingleNode("ComandoFiscale");
            // RemoveAll clears both the children and the attributes of ComandoFiscale, so the
            // saved file carries only the command built below.
            nodoTmp.RemoveAll();

            switch (valore.Comando)
            {
                case ComandoFiscale.LetturaReparti:
                    {
                        XmlElement elemTmp = xmldoc.CreateElement("LetturaReparti");
                        nodoTmp.AppendChild(elemTmp);

                    } break;
                case ComandoFiscale.ChiusuraGiornaliera:
                    {
                        XmlElement elemTmp = xmldoc.CreateElement("ChiusuraGiornaliera");
                        nodoTmp.AppendChild(elemTmp);

                    } break;
                case ComandoFiscale.AperturaCassetto:
                    {
                        XmlElement elemTmp = xmldoc.CreateElement("AperturaCassetto");
                        nodoTmp.AppendChild(elemTmp);

                    } break;
                case ComandoFiscale.AnnullaScontrino:
                    {
                        XmlElement elemTmp = xmldoc.CreateElement("AnnullaScontrino");
                        nodoTmp.AppendChild(elemTmp);

                    } break;
                case ComandoFiscale.StampaDocumentoFiscale:
                    {
                        // Only a Reso document adds child elements. Any other document type still
                        // writes the file, with an empty ComandoFiscale element.
                        if (valore.TipoDocFiscale == TipoDocumentoFiscale.Reso)
                        {
                            XmlElement elemTmp;
                            // This reads the first header row, so Testata must have at least one
                            // row. The Ricevuto column must hold a boxed decimal, otherwise the
                            // unboxing cast throws.
                            decimal totaleRicevuto = (decimal)valore.Testata.Tabella.Rows[0][Costanti.Ricevuto];

                            TableFacade tablerighe = null;
                            // A detail table titled "Piatti" takes precedence over one titled
                            // "Articoli". If several tables share a title, the last one in Detail
                            // is used.
                            foreach (TableFacade item in valore.Detail)
                            {
                                if (item.TitoloStampa == "Piatti")
                                    tablerighe = item;
                            }
                            if (tablerighe == null)
                            {
                                foreach (TableFacade item in valore.Detail)
                                {
                                    if (item.TitoloStampa == "Articoli")
                                        tablerighe = item;
                                }
                            }
                            // When neither title is found, no Reso lines are added, but the
                            // command file is still saved and the program still launched.
                            if (tablerighe != null)
                            {

                                foreach (DataRow rigaTmp in tablerighe.Tabella.Rows)
                                {
                                    string descrizioneArticolo = GetDescrizioneVendita(rigaTmp, valore.ImpostazioniStampante.FormatoRigaScontrino, true, valore.StringaValuta, mLingua);
                                    // Both casts unbox directly, so the columns must hold exactly
                                    // int and decimal. DBNull or any other type throws
                                    // InvalidCastException.
                                    int codiceReparto = (int)rigaTmp[Costanti.RepartoStampaFiscale];
                                    decimal importo = (decimal)rigaTmp[Costanti.TotaleDiRiga];

                                    elemTmp = xmldoc.CreateElement("Reso");
                                    elemTmp.SetAttribute("Descrizione", descrizioneArticolo);
                                    // "N" formats with the current culture and two decimals.
                                    // 1234.5 becomes "1.234,50" under an Italian culture and
                                    // "1,234.50" under en-US, so the reader of the file must
                                    // expect the same culture.
                                    elemTmp.SetAttribute("Importo", importo.ToString("N"));
                                    elemTmp.SetAttribute("Reparto", codiceReparto.ToString());
                                    nodoTmp.AppendChild(elemTmp);

                                }
                            }

                        }

                    } break;
                default:
                    // An unsupported command throws before the output path is touched, so a file
                    // already there stays as it was.
                    throw new Exception("CreaXmlDatiComando: Comando non valido");
            }

            // Any existing output file is removed first, so the file on disk always reflects this
            // single command.
            if (File.Exists(valore.ImpostazioniStampante.FullPathOutputFiscale))
                File.Delete(valore.ImpostazioniStampante.FullPathOutputFiscale);

            xmldoc.Save(valore.ImpostazioniStampante.FullPathOutputFiscale);

            // With no program configured, the file is only written and is left for whatever reads
            // that path.
            if (!string.IsNullOrEmpty(valore.ImpostazioniStampante.PathProgrammaDaAvviare))
            {
                AvviaProgramma(valore.ImpostazioniStampante.PathProgrammaDaAvviare, valore.ImpostazioniStampante.FullPathOutputFiscale);
            }
        }
        #endregion

		/// <summary>
		/// Avvia il programma esterno per la gestione della stampante fiscale con il parametro passato come file di input.
		/// </summary>
		/// <param name="pathApplicazione">Percorso completo del programma da avvia comprensivo di eventuali argomenti.</param>
		/// <param name="pathFile">Percorso del file da passare al programma ([NomeFile])</param>
		private void AvviaProgramma(string pathApplicazione, string pathFile)
		{
			// The command string is split at the first ".exe", which must be lowercase. For
			// example, "D:\Drv\fisc.exe /i [NomeFile]" gives the executable "D:\Drv\fisc.exe" and
			// the parameters "/i [NomeFile]".
			string pathEseguibile = pathApplicazione.Substring(0, pathApplicazione.IndexOf(".exe") + 4);
			// Trim drops the space between the executable and its parameters, and any trailing
			// space too.
			string parametri = pathApplicazione.Remove(0, pathApplicazione.IndexOf(".exe") + 4).Trim();
			Process proc = new Process();
			proc.StartInfo.FileName = pathEseguibile;
			// The working directory is the folder that holds the executable.
			proc.StartInfo.WorkingDirectory = Path.GetDirectoryName(pathEseguibile);
			if (parametri.IndexOf("[NomeFile]") >= 0)
			{
				// Every "[NomeFile]" becomes {0} and is then filled with the file path. Any other
				// braces in the parameters take part in string.Format and must be valid format
				// syntax, otherwise a FormatException is thrown.
				proc.StartInfo.Arguments = string.Format(parametri.Replace("[NomeFile]", "{0}"), pathFile);
			}
			else
			{
				// The path is appended with no separator. "/i" and "C:\out.xml" give
				// "/iC:\out.xml". With no parameters, the arguments are just the file path.
				proc.StartInfo.Arguments = parametri + pathFile;
			}
			// The process is started and not waited on, so this method returns as soon as the
			// launch succeeds. Exit code and output of the external program are never read here.
			proc.Start();
		}

		#endregion

        #region Costanti

        /// <summary>
        /// These are column and field names used to look up values in print data. Several names
        /// share a value: Ricevuto and TotaleRicevuto, Servizio and TotaleServizio, Sconto and
        /// TotaleSconto, and Descrizione and DescrizioneStorno. Changing one string changes the
        /// lookup for all of them.
        /// </summary>
        internal struct Costanti
        {
            #region Campo RigaViewModel
            public const string Descrizione = "Descrizione";
            public const string CodiceArticolo = "Nome";
            public const string Matricola = "Matricola";
            public const string DescrizionePrimaria = "DescrizionePrimaria";
            public const string DescrizioneSecondaria = "DescrizioneSecondaria";
            public const string PrezzoUnitario = "PrezzoUnitario";
            public const string PrezzoUnitarioNoUM = "PrezzoUnitarioNoUM";
            public const string Sconto = "Sconto";
            public const string TipoVoceConto = "TipoVoce";
            public const string DescrizioneSconto = "DescrizioneSconto";
            public const string FormatoSconto = "FormatoSconto";
            public const string Quantita = "Quantita";
            public const string QuantitaUM = "QuantitaUM";
            public const string UDMPrimariaNome = "UDMPrimaria.Nome";
            public const string TotaleDiRiga = "TotaleDiRiga";
            public const string Percentuale = "Percentuale";
            public const string RepartoStampaFiscale = "RepartoStampaFiscale";
            public const string PercentualeAliquota = "AliquotaIva.Percentuale";
            public const string AliquotaNome = "AliquotaIva.Nome";
            public const string Servizio = "Servizio";
            public const string Ricevuto = "Ricevuto";
            public const string RepartoFiscaleStorno = "RepartoFiscale";
            public const string ImportoStorno = "Importo";
            public const string DescrizioneStorno = "Descrizione";
            #endregion

            #region Campo SpecificheConto
            public const string NumeroProgressivo = "NumeroProgressivo";
            public const string Serie = "Serie";
            #endregion

            #region Campo ContoFiscale
            public const string TipoDocumentoConto = "TipoDocumentoConto";
            public const string DataGestione = "DataGestione";
            #endregion

            #region Campo Promozioni
            public const string Promozione1Nome = "Promozione1.Nome";
            public const string Promozione1Tipo = "Promozione1.Tipo";
            public const string Promozione1Valore = "Promozione1.Valore";
            public const string Promozione1Descrizione = "Promozione1.Descrizione";

            public const string Promozione2Nome = "Promozione2.Nome";
            public const string Promozione2Tipo = "Promozione2.Tipo";
            public const string Promozione2Valore = "Promozione2.Valore";
            public const string Promozione2Descrizione = "Promozione2.Descrizione";

            public const string Promozione3Nome = "Promozione3.Nome";
            public const string Promozione3Tipo = "Promozione3.Tipo";
            public const string Promozione3Valore = "Promozione3.Valore";
            public const string Promozione3Descrizione = "Promozione3.Descrizione";

            public const string PuntiMovimentati1 = "MovimentazionePromozione1";
            public const string PuntiMovimentati2 = "MovimentazionePromozione2";
            public const string PuntiMovimentati3 = "MovimentazionePromozione3";

            public const string SaldoPuntiIniziale1 = "Promozione1.SaldoPuntiIniziale";
            public const string SaldoPuntiIniziale2 = "Promozione2.SaldoPuntiIniziale";
            public const string SaldoPuntiIniziale3 = "Promozione3.SaldoPuntiIniziale";

            public const string PuntiDaAccumulare1 = "Promozione1.PuntiDaAccumulare";
            public const string PuntiDaAccumulare2 = "Promozione2.PuntiDaAccumulare";
            public const string PuntiDaAccumulare3 = "Promozione3.PuntiDaAccumulare";

            public const string PuntiUtilizzatiSpesa1 = "Promozione1.PuntiUtilizzatiSpesa";
            public const string PuntiUtilizzatiSpesa2 = "Promozione2.PuntiUtilizzatiSpesa";
            public const string PuntiUtilizzatiSpesa3 = "Promozione3.PuntiUtilizzatiSpesa";
            #endregion

            #region Campo ContoVendita

            public const string IsReso = "IsReso";
            public const string UsaModelloDocumento = "UsaModelloDocumento";
            public const string ProgressivoComanda = "ProgressivoComanda";

            public const string TipoPagamento1 = "Pagamento1.TipoPagamento";
            public const string TipoPagamento2 = "Pagamento2.TipoPagamento";
            public const string TipoPagamento3 = "Pagamento3.TipoPagamento";
            public const string TipoPagamento4 = "Pagamento4.TipoPagamento";
            public const string TipoPagamento5 = "Pagamento5.TipoPagamento";

            public const string ImportoPagamento1 = "Pagamento1.Importo";
            public const string ImportoPagamento2 = "Pagamento2.Importo";
            public const string ImportoPagamento3 = "Pagamento3.Importo";
            public const string ImportoPagamento4 = "Pagamento4.Importo";
            public const string ImportoPagamento5 = "Pagamento5.Importo";

            public const string IsCaparraPagamento1 = "Pagamento1.IsCaparra";
            public const string IsCaparraPagamento2 = "Pagamento2.IsCaparra";
            public const string IsCaparraPagamento3 = "Pagamento3.IsCaparra";
            public const string IsCaparraPagamento4 = "Pagamento4.IsCaparra";
            public const string IsCaparraPagamento5 = "Pagamento5.IsCaparra";

            public const string Mancia = "Mancia";
            public const string RiepilogoRisorse = "RiepilogoRisorse";
            public const string Componenti = "Componenti";
            public const string RiepilogoContoSospeso = "RiepilogoContoSospeso";
            public const string PAEsigibilitaIva = "PAEsigibilitaIva";
            public const string TicketPos = "TicketPos";
            public const string TipoSpesaSanitaria = "TipoSpesaSpesaSanitaria";
            #endregion

            #region Campo Vendita
            public const string CategoriaArticoloNome = "CategoriaArticolo.Nome";
            public const string CategoriaArticoloDescrizione = "CategoriaArticolo.Descrizione";
            public const string CategoriaArticoloOrdine = "CategoriaArticolo.Ordine";

            public const string CategoriaArticoloRadiceNome = "CategoriaArticoloRadice.Nome";
            public const string CategoriaArticoloRadiceDescrizione = "CategoriaArticoloRadice.Descrizione";
            public const string CategoriaArticoloRadiceOrdine = "CategoriaArticoloRadice.Ordine";

            public const string CategoriaStatisticaArticoloNome = "CategoriaStatisticaArticolo.Codice";
            public const string CategoriaStatisticaArticoloDescrizione = "CategoriaStatisticaArticolo.Descrizione";

            public const string ComandaTipoAsporto = "Comanda.TipoAsporto";
            public const string ComandaIntestazine1 = "Comanda.Intestazione1";
            public const string ComandaIntestazine2 = "Comanda.Intestazione2";
            public const string ComandaIntestazine3 = "Comanda.Intestazione3";
            public const string ComandaPager = "Comanda.Pager";
            public const string ComandaPonyExpress = "Comanda.PonyExpress";
            public const string ComandaNote = "Comanda.Note";
            #endregion

            #region ContoVenditaPrepagato
            public const string Caparra1ImportoUtilizzato = "Caparra1.Utilizzo";
            public const string Caparra1ImportoResiduo = "Caparra1.Importo";
            public const string Caparra1Data = "Caparra1.DataGestione";
            public const string Caparra1Numero = "Caparra1.Numero";
            public const string Caparra1Serie = "Caparra1.Serie";

            public const string Caparra2ImportoUtilizzato = "Caparra2.Utilizzo";
            public const string Caparra2ImportoResiduo = "Caparra2.Importo";
            public const string Caparra2Data = "Caparra2.DataGestione";
            public const string Caparra2Numero = "Caparra2.Numero";
            public const string Caparra2Serie = "Caparra2.Serie";

            public const string Caparra3ImportoUtilizzato = "Caparra3.Utilizzo";
            public const string Caparra3ImportoResiduo = "Caparra3.Importo";
            public const string Caparra3Data = "Caparra3.DataGestione";
            public const string Caparra3Numero = "Caparra3.Numero";
            public const string Caparra3Serie = "Caparra3.Serie";

            public const string CaparraTotImportoUtilizzato = "CaparraTot.Utilizzo";
            public const string CaparraTotImportoResiduo = "CaparraTot.Importo";

            public const string TotalePezzi = "TotalePezzi";
            #endregion
            public const string ListaVarianti = "ListaVarianti";
            public const string DataValidita = "DataValidita";
            public const string NumeroCamera = "Camera.Numero";

            //Nome listino attivo
            public const string ListinoAttivo = "ListinoAttivo.Nome";

            //Nota Conto
            public const string Nota = "Nota";

            public const string ScontrinoParlante = "IdScontrinoParlante";

            #region Campo Dettaglio
            public const string RistoNomeSala = "Tavolo.Sala.Nome";
            public const string RistoNumeroTavolo = "Tavolo.Numero";
            public const string RistoOperatore = "Personale.Anagrafica.RagioneSociale";
            public const string RistoCameriere = "Tavolo.Cameriere.Anagrafica.RagioneSociale";
            public const string RetailNomeReparto = "Reparto Nome";
            public const string RetailPuntoCassa = "Punto cassa";
            public const string BeautyNomeArea = "Area.Nome";

            public const string CameraPrenotazioneHotel = "Camera.IdPrenotazioneHotel";
            public const string CameraClienteCodice = "Camera.ClienteCodice";

            public const string Coperto = "Coperto";
            public const string NumeroCoperti = "NumeroCoperti";

            public const string Custom1 = "Custom1";
            public const string Custom2 = "Custom2";
            public const string OperatoreRagioneSociale = "Operatore Ragione sociale";
            #endregion

            #region Sottoconto
            public const string SottocontoNome = "Sottoconto.Anagrafica.Nome";
            public const string SottocontoRagioneSociale = "Sottoconto.Anagrafica.RagioneSociale";
            public const string SottocontoPartitaIva = "Sottoconto.Anagrafica.PartitaIva";
            public const string SottocontoCodiceFiscale = "Sottoconto.Anagrafica.CodiceFiscale";
            public const string SottocontoIndirizzo = "Sottoconto.Anagrafica.Indirizzo";
            public const string SottocontoCitta = "Sottoconto.Anagrafica.Citta";
            public const string SottocontoCap = "Sottoconto.Anagrafica.Cap";
            public const string SottocontoNazione = "Sottoconto.Anagrafica.Nazione";
            public const string SottocontoProvincia = "Sottoconto.Anagrafica.Provincia";
            public const string SottocontoCodiceTessera = "Sottoconto.Anagrafica.CodiceTessera";
            public const string SottocontoCodiceTesseraABarre = "Sottoconto.Anagrafica.CodiceTesseraABarre";
            public const string SottocontoInizioValidita = "Sottoconto.Anagrafica.InizioValidita";
            public const string SottocontoSempreAttivo = "Sottoconto.Anagrafica.IsSempreAttivo";
            public const string SottocontoFineValidita = "Sottoconto.Anagrafica.FineValidita";
            public const string SottocontoCategoriaNome = "Sottoconto.Categoria.Nome";
            public const string SottocontoAliquotaIvaNome = "Sottoconto.AliquotaIVA.Nome";
            public const string SottocontoAliquotaIvaPercentuale = "Sottoconto.AliquotaIVA.Percentuale";
            public const string SottocontoNote = "Sottoconto.Anagrafica.Note";
            #endregion

            #region Campo Azienda
            public const string RistoAziendaNome = "Ristorante.Nome";
            public const string RistoAziendaRagioneSociale = "Ristorante.Anagrafica.RagioneSociale";
            public const string RistoAziendaIndirizzo = "Ristorante.Anagrafica.Indirizzo";
            public const string RistoAziendaCap = "Ristorante.Anagrafica.Cap";
            public const string RistoAziendaCitta = "Ristorante.Anagrafica.Citta";
            public const string RistoAziendaProvincia = "Ristorante.Anagrafica.Provincia";
            public const string RistoAziendaPartitaIva = "Ristorante.Anagrafica.PartitaIva";
            public const string RistoAziendaBancaIban = "Ristorante.Anagrafica.Iban";
            public const string RistoAziendaBancaNumeroCC = "Ristorante.Anagrafica.NumeroCC";
            public const string RistoAziendaBancaBban = "Ristorante.Anagrafica.Bban";
            public const string RistoAziendaBancaAbi = "Ristorante.Anagrafica.Banca.Abi";
            public const string RistoAziendaBancaCab = "Ristorante.Anagrafica.Banca.Cab";
            public const string RistoAziendaBancaBic = "Ristorante.Anagrafica.Banca.Bic";
            public const string RistoAziendaBancaRagioneSociale = "Ristorante.Anagrafica.Banca.Anagrafica.RagioneSociale";
            public const string RistoAziendaBancaCitta = "Ristorante.Anagrafica.Banca.Anagrafica.Citta";
            public const string RistoAziendaBancaIndirizzo = "Ristorante.Anagrafica.Banca.Anagrafica.Indirizzo";
            public const string RistoAziendaBancaProvincia = "Ristorante.Anagrafica.Banca.Anagrafica.Provincia";

            public const string RetailAziendaNome = "Azienda Nome";
            public const string RetailAziendaRagioneSociale = "Azienda Ragione sociale";
            public const string RetailAziendaIndirizzo = "Azienda Indirizzo";
            public const string RetailAziendaCap = "Azienda Cap";
            public const string RetailAziendaCitta = "Azienda Citta";
            public const string RetailAziendaProvincia = "Azienda Provincia";
            public const string RetailAziendaPartitaIva = "Azienda Partita Iva";
            public const string RetailAziendaBancaIban = "Azienda Banca Iban";
            public const string RetailAziendaBancaNumeroCC = "Azienda Numero CC";
            public const string RetailAziendaBancaBban = "Azienda Banca Bban";
            public const string RetailAziendaBancaAbi = "Azienda Banca Abi";
            public const string RetailAziendaBancaCab = "Azienda Banca Cab";
            public const string RetailAziendaBancaBic = "Azienda Banca Bic";
            public const string RetailAziendaBancaRagioneSociale = "Azienda Banca Ragione sociale";
            public const string RetailAziendaBancaCitta = "Azienda Banca citta";
            public const string RetailAziendaBancaIndirizzo = "Azienda Banca indirizzo";
            public const string RetailAziendaBancaProvincia = "Azienda Banca provincia";
            #endregion

            #region Campo Cliente
            public const string ClienteCodice = "Cliente.Anagrafica.CodiceOperatore";
            public const string ClienteRagioneSociale = "Cliente.Anagrafica.RagioneSociale";
            public const string ClienteIndirizzo = "Cliente.Anagrafica.Indirizzo";
            public const string ClienteCap = "Cliente.Anagrafica.Cap";
            public const string ClienteCitta = "Cliente.Anagrafica.Citta";
            public const string ClienteNazione = "Cliente.Anagrafica.Nazione";
            public const string ClienteProvincia = "Cliente.Anagrafica.Provincia";
            public const string ClientePartitaIva = "Cliente.Anagrafica.PartitaIva";
            public const string ClienteCodiceFiscale = "Cliente.Anagrafica.CodiceFiscale";
            public const string ClienteCodiceTessera = "Cliente.Anagrafica.CodiceTessera";
            public const string ClienteCodiceTesseraABarre = "Cliente.Anagrafica.CodiceTesseraABarre";
            public const string ClienteSempreAttivo = "Cliente.Anagrafica.IsSempreAttivo";
            public const string ClienteInizioValidita = "Cliente.Anagrafica.InizioValidita";
            public const string ClienteFineValidita = "Cliente.Anagrafica.FineValidita";
            public const string ClienteCategoriaNome = "Cliente.Categoria.Nome";
            public const string ClienteAliquotaIvaNome = "Cliente.AliquotaIVA.Nome";
            public const string ClienteAliquotaIvaPercentuale = "Cliente.AliquotaIVA.Percentuale";
            public const string ClienteNote = "Cliente.Anagrafica.Note";

            public const string ClienteAnonimo = "Cliente.IsClienteAnonimo";
            public const string ClienteTelefono = "Cliente.Anagrafica.Telefono";
            public const string ClienteCodiceCustom = "Cliente.CodiceCustom";
            #endregion

            #region Campo Totale
            public const string TotaleBuonoPasto = "ImportoBuoniPasto";
            public const string TotaleContanti = "ImportoContanti";
            public const string TotaleAssegni = "ImportoAssegno";
            public const string TotaleCartaCredito = "ImportoCartaCredito";
            public const string TotaleBancomat = "ImportoBancomat";
            public const string TotaleSospesoNoBuoniPasto = "ImportoSospeso";

            public const string TotaleRicevuto = "Ricevuto";

            public const string TotaleResto = "Resto";

            public const string TotaleSconto = "Sconto";

            public const string TotaleSospeso = "Sospeso";

            public const string TotaleServizio = "Servizio";

            public const string TotaleServizioPercentuale = "ServizioPercentuale";

            public const string TotaleDaPagare = "TotaleDaPagare";

            public const string TotaleElementiModNonFiscale = "TotaleElementiModNonFiscale";

            public const string TotaleDocumento = "TotaleDocumento";

            public const string TotaleImponibile = "TotaleImponibile";

            public const string TotaleIncassato = "TotaleIncassato";

            public const string TotaleIva = "TotaleIva";

            public const string TotalePagato = "TotalePagato";

            public const string TotaleStorno = "TotaleStorno";

            public const string AbbuonoFinale = "AbbuonoFinale";

            public const string ScontoRighe = "ScontoRighe";

            public const string ScorporoIvaPercentuale = "IvaPercentuale";

            public const string ScorporoIvaEuro = "IvaEuro";

            public const string ScorporoIvaImponibile = "Imponibile";
            #endregion
        }

        #endregion

        #region GestioneStampaAsync

        private delegate void DelStampaAsync(ValoreStampa valore);

        /// <summary>
        /// Semaforo utilizzato per rendere atomica una sola stampa e le relative operazioni, i comandi alla stampante fiscale e i comandi sul display sono esclusi e possono operate in parallelo
        /// </summary>
        private static AutoResetEvent sem = new AutoResetEvent(true);

        /// <summary>
        /// Semaforo utilizzato per rendere atomica una sola operazione sul display
        /// </summary>
        private static AutoResetEvent semDisplay = new AutoResetEvent(true);

        #endregion

        #region Tipo Campo Riga di Cortesia
        /// <summary>
        /// No explicit values are set, so each member's number is its position. Inserting or
        /// reordering members shifts the numeric value of every member after it.
        /// </summary>
        public enum TipoCampoRigaCortesia
        {
            /// <summary>
            /// Specifica la stampa del numero progressivo del documento
            /// </summary>
            NumeroProgressivo,
            /// <summary>
            /// Specifica la stampa del codice a barre del numero progressivo del documento. Questo tipo di testata
            /// richiede di indicare la dimensione della cella espresso in byte.
            /// </summary>
            NumeroProgressivoBarcode,
            /// <summary>
            /// Specifica la stampa del codice a barre del numero progressivo del documento abbinato alla serie del documento
            /// </summary>
            NumeroProgressivoSerieBarcode,
            /// <summary>
            /// Specifica la stampa del numero di serie del documento
            /// </summary>
            Serie,
            /// <summary>
            /// Specifica la stampa dell'id dello scontrino parlante
            /// </summary>
            IDScontrinoParlante,
            /// <summary>
            /// Specifica la stampa del nome della promozione associata alla chiave del cliente
            /// </summary>
            NomePromozione1,
            /// <summary>
            /// Specifica la stampa del valore attuale della promozione della chiave 
            /// </summary>
            ValorePromozione1,
            /// <summary>
            /// Specifica la stampa della descrizione relativa all'ultima movimentazione della chiave 
            /// </summary>
            DescrizionePromozione1,
            /// <summary>
            /// Specifica la stampa del nome della promozione associata alla chiave del cliente
            /// </summary>
            NomePromozione2,
            /// <summary>
            /// Specifica la stampa del valore attuale della promozione della chiave 
            /// </summary>
            ValorePromozione2,
            /// <summary>
            /// Specifica la stampa della descrizione relativa all'ultima movimentazione della chiave 
            /// </summary>
            DescrizionePromozione2,
            /// <summary>
            /// Specifica la stampa del nome della promozione associata alla chiave del cliente
            /// </summary>
            NomePromozione3,
            /// <summary>
            /// Specifica la stampa del valore attuale della promozione della chiave 
            /// </summary>
            ValorePromozione3,
            /// <summary>
            /// Specifica la stampa della descrizione relativa all'ultima movimentazione della chiave 
            /// </summary>
            DescrizionePromozione3,
            /// <summary>
            /// Specifica lastampa dei punti movimentati sulla promozione1
            /// </summary>
            PuntiMovimentati1,
            /// <summary>
            /// Specifica la stampa dei punti movimentati sulla promozione2
            /// </summary>
            PuntiMovimentati2,
            /// <summary>
            /// Specifica la stampa dei punti movimentati sulla promozione3
            /// </summary>
            PuntiMovimentati3,
            /// <summary>
            /// Specifica la stampa dei punti assegnati per la spesa effettuata della promozione1
            /// </summary>
            PuntiDaAccumulare1,
            /// <summary>
            /// Specifica la stampa dei punti assegnati della spesa effettuata della promozione2
            /// </summary>
            PuntiDaAccumulare2,
            /// <summary>
            /// Specifica la stampa dei punti assegnati per la spesa della promozione3
            /// </summary>
            PuntiDaAccumulare3,
            /// <summary>
            /// Specifica la stampa dei punti utilizzati per la promozione relativa allo scontrino emesso
            /// </summary>
            PuntiUtilizzatiSpesa1,
            /// <summary>
            /// Specifica la stampa dei punti utilizzati per la promozione relativa allo scontrino emesso
            /// </summary>
            PuntiUtilizzatiSpesa2,
            /// <summary>
            /// Specifica la stampa dei punti utilizzati per la promozione relativa allo scontrino emesso
            /// </summary>
            PuntiUtilizzatiSpesa3,
            /// <summary>
            /// Specifica la stampa del numero del tavolo su cui è stato emesso il conto
            /// </summary>
            NumeroTavolo,
            /// <summary>
            /// Specifica la stampa del numero della camera su cui è stato emesso il conto
            /// </summary>
            NumeroCamera,
            /// <summary>
            /// Specifica la stampa del nome della sala su cui è stato emesso il conto
            /// </summary>
            NomeSala,
            /// <summary>
            /// Specifica la stampa del nome del reparto su cui è stato emesso il conto
            /// </summary>
            NomeReparto,
            /// <summary>
            /// Specifica la stampa del nome dell'area su cui è stato emesso il conto
            /// </summary>
            NomeArea,
            /// <summary>
            /// Specifica la stampa del nome della cassa su cui è stato emesso il conto
            /// </summary>
            NomeCassa,
            /// <summary>
            /// Specifica la stampa del nome del cameriere relativo al conto
            /// </summary>
            NomeCameriere,
            /// <summary>
            /// Specifica la stampa del nome dell'operatore associato al conto
            /// </summary>
            NomeOperatore,
            /// <summary>
            /// Specifica la stampa del nome del listino utilizzato
            /// </summary>
            NomeListino,
            /// <summary>
            /// Specifica la stampa della nota associata al conto
            /// </summary>
            Nota,
            /// <summary>
            /// Specifica la stampa della ragione sociale dell'intestatario del conto
            /// </summary>
            ClienteRagioneSociale,
            /// <summary>
            /// Specifica la stampa dell'indirizzo dell'intestatario del conto
            /// </summary>
            ClienteIndirizzo,
            /// <summary>
            /// Specifica la stampa della città dell'intestatario del conto
            /// </summary>
            ClienteCitta,
            /// <summary>
            /// Specifica la stampa della provincia dell'intestatario del conto
            /// </summary>
            ClienteProvincia,
            /// <summary>
            /// Specifica la stampa del cap dell'intestatario del conto
            /// </summary>
            ClienteCap,
            /// <summary>
            /// Specifica la stampa della nazione dell'intestatario del conto
            /// </summary>
            ClienteNazione,
            /// <summary>
            /// Specifica la stampa della partita iva dell'intestatario del conto
            /// </summary>
            ClientePartitaIva,
            /// <summary>
            /// Specifica la stampa del codice fiscale dell'intestatario del conto
            /// </summary>
            ClienteCodiceFiscale,
            /// <summary>
            /// Specifica la stampa del codice nominativo dell'intestatario del conto
            /// </summary>
            ClienteCodiceTessera,
            /// <summary>
            /// Specifica la stampa del codice a barre nominativo dell'intestatario del conto
            /// </summary>
            ClienteCodiceTesseraABarre,
            /// <summary>
            /// Specifica la stampa della data di inizio validità dell'intestatario del conto
            /// </summary>
            ClienteInizioValidita,
            /// <summary>
            /// Specifica la stampa del flag sempre attivo dell'intestatario del conto
            /// </summary>
            ClienteSempreAttivo,
            /// <summary>
            /// Specifica la stampa della data di fine validità dell'intestatario del conto
            /// </summary>
            ClienteFineValidita,
            /// <summary>
            /// Specifica la stampa della categoria anagrafica dell'intestatario del conto
            /// </summary>
            ClienteCategoriaNome,
            /// <summary>
            /// Specifica la stampa della aliquota iva dell'intestatario del conto
            /// </summary>
            ClienteAliquotaIvaNome,
            /// <summary>
            /// Specifica la stampa della aliquota iva dell'intestatario del conto in percentuale
            /// </summary>
            ClienteAliquotaIvaPercentuale,
            /// <summary>
            /// Specifica la stampa del campo cliente Note
            /// </summary>
            ClienteNote,
            /// <summary>
            /// Specifica la stampa del campo cliente Telefono
            /// </summary>
            ClienteTelefono,
            /// <summary>
            /// Specifica la stampa del campo cliente CodiceCustom
            /// </summary>
            ClienteCodiceCustom,
            /// <summary>
            /// Specifica la stampa del numero della prenotazione hotel
            /// </summary>
            CameraPrenotazioneHotel,
            /// <summary>
            /// Specifica la stampa del codice intestazione della camera
            /// </summary>
            CameraClienteCodice,
            /// <summary>
            /// Specifica la stampa del coperto
            /// </summary>
            Coperto,
            /// <summary>
            /// Specifica la stampa del numero dei coperti
            /// </summary>
            NumeroCoperti,
            /// <summary>
            /// Specifica la stampa della ragione sociale del sottoconto associato al conto
            /// </summary>
            SottocontoRagioneSociale,
            /// <summary>
            /// Specifica la stampa della Partita Iva del sottoconto associato al conto
            /// </summary>
            SottocontoPartitaIva,
            /// <summary>
            /// Specifica la stampa Codice Fiscale del sottoconto associato al conto
            /// </summary>
            SottocontoCodiceFiscale,
            /// <summary>
            /// Specifica la stampa dell'indirizzo del sottoconto associato al conto
            /// </summary>
            SottocontoIndirizzo,
            /// <summary>
            /// Specifica la stampa della città del sottoconto associato al conto
            /// </summary>
            SottocontoCitta,
            /// <summary>
            /// Specifica la stampa della provincia del sottoconto associato al conto
            /// </summary>
            SottocontoProvincia,
            /// <summary>
            /// Specifica la stampa del cap del sottoconto associato al conto
            /// </summary>
            SottocontoCap,
            /// <summary>
            /// Specifica la stampa della nazione del sottoconto associato al conto
            /// </summary>
            SottocontoNazione,
            /// <summary>
            /// Specifica la stampa del codice tessera del sottoconto associato al conto
            /// </summary>
            SottocontoCodiceTessera,
            /// <summary>
            /// Specifica la stampa del codice tessera a barre del sottoconto associato al conto
            /// </summary>
            SottocontoCodiceTesseraABarre,
            /// <summary>
            /// Specifica la stampa della data inizio validità del sottoconto associato al conto
            /// </summary>
            SottocontoInizioValidita,
            /// <summary>
            /// Specifica la stampa del flag sempre attivo del sottoconto associato al conto
            /// </summary>
            SottocontoSempreAttivo,
            /// <summary>
            /// Specifica la stampa della data fine validità del sottoconto associato al conto
            /// </summary>
            SottocontoFineValidita,
            /// <summary>
            /// Specifica la stampa della categoria anagrafica del sottoconto associato al conto
            /// </summary>
            SottocontoCategoriaNome,
            /// <summary>
            /// Specifica la stampa della aliquota iva del sottoconto associato al conto
            /// </summary>
            SottocontoAliquotaIvaNome,
            /// <summary>
            /// Specifica la stampa della aliquota iva percentuale del sottoconto associato al conto
            /// </summary>
            SottocontoAliquotaIvaPercentuale,
            /// <summary>
            /// Specifica la stampa delle note del sottoconto associato al conto
            /// </summary>
            SottocontoNote,
            /// <summary>
            /// Specifica una riga di separatore
            /// </summary>          
            Separatore,
            /// <summary>
            /// Specifica un testo indipendente che collega al sottoconto precedente
            /// </summary>
            SeparatoreCollegato,
            /// <summary>
            /// Specifica la stampa del numero progressivo della comanda. Da notare che il numero della comanda è l'ultimo numero progressivo
            /// utilizzato per la sede. Nel caso in cui qualche conto non viene salvato (ad esempio quello di vendita in automatico)
            /// potrebbero verificarsi dei gap.
            /// </summary>
            ProgressivoComanda,
            /// <summary>
            /// Specifica la stampa della descrizione della tipologia del pagamento
            /// </summary>
            TipoPagamento1,
            /// <summary>
            /// Specifica la stampa della descrizione della tipologia del pagamento
            /// </summary>
            TipoPagamento2,
            /// <summary>
            /// Specifica la stampa della descrizione della tipologia del pagamento
            /// </summary>
            TipoPagamento3,
            /// <summary>
            /// Specifica la stampa della descrizione della tipologia del pagamento
            /// </summary>
            TipoPagamento4,
            /// <summary>
            /// Specifica la stampa della descrizione della tipologia del pagamento
            /// </summary>
            TipoPagamento5,
            /// <summary>
            /// Specifica la stampa dell'importo del pagamento 
            /// </summary>
            ImportoPagamento1,
            /// <summary>
            /// Specifica la stampa dell'importo del pagamento 
            /// </summary>
            ImportoPagamento2,
            /// <summary>
            /// Specifica la stampa dell'importo del pagamento 
            /// </summary>
            ImportoPagamento3,
            /// <summary>
            /// Specifica la stampa dell'importo del pagamento 
            /// </summary>
            ImportoPagamento4,
            /// <summary>
            /// Specifica la stampa dell'importo del pagamento 
            /// </summary>
            ImportoPagamento5,
            /// <summary>
            /// Specifica la stampa delle righe con riepilogo di tutti gli articoli venduti con quantità e il prezzo di vendita. A prescindere dagli articoli stampati in un riepilogo si 
            /// intendono stampati già una volta indipendentemente che si abbiano altri documenti o si usata tipo stampa articoli
            /// </summary>
            DettaglioVociConto,
            /// <summary>
            /// Specifica la stampa degli articoli con codice iva esente contenuti nel conto
            /// </summary>
            ArticoliIvaEsente,
            /// <summary>
            /// Specifica la stampa dell'abbuono finale, ossia la differenza dell'importo del conto con gli importi dei pagamenti inseriti in base alla distribuzione degli pagamenti.
            /// </summary>
            AbbuonoFinale,
            /// <summary>
            /// Specifica la stampa dello sconto applicato sulle righe del conto
            /// </summary>
            ScontoRighe,
            /// <summary>
            /// Specifica la stampa della data e dell'ora corrente
            /// </summary>
            DataOra,
            /// <summary>
            /// Specifica la stampa della data corrente
            /// </summary>
            Data,
            /// <summary>
            /// Specifica la stampa dell'ora corrente
            /// </summary>
            Ora,
            /// <summary>
            /// Specifica la stampa del riepilogo delle statistiche di vendita
            /// </summary>
            RiepilogoRisorse,
            /// <summary>
            /// Specifica la stampa della percentuale di esigibilità
            /// </summary>
            PAEsigibilitaIva,
            /// <summary>
            /// Specifica la stampa del campo ComandaTipoAsporto
            /// </summary>
            ComandaTipoAsporto,
            /// <summary>
            /// Specifica la stampa del campo Comanda Intestazine1
            /// </summary>
            ComandaIntestazine1,
            /// <summary>
            /// Specifica la stampa del campo Comanda Intestazine2
            /// </summary>
            ComandaIntestazine2,
            /// <summary>
            /// Specifica la stampa del campo Comanda Intestazine3
            /// </summary>
            ComandaIntestazine3,
            /// <summary>
            /// Specifica la stampa del campo Pager associato al conto
            /// </summary>
            ComandaPager,
            /// <summary>
            /// Specifica la stampa del campo PonyExpress associato al conto
            /// </summary>
            ComandaPonyExpress,
            /// <summary>
            /// Specifica la stampa del campo Comanda Note associato al conto
            /// </summary>
            ComandaNote,
            /// <summary>
            /// Specifica la stampa dell'importo mancia(tip)
            /// </summary>
            Mancia,
            /// <summary>
            /// Specifica la stampa del testo relativo al campo Custom1
            /// </summary>
            Custom1,
            /// <summary>
            /// Specifica la stampa del testo relativo al campo Custom2
            /// </summary>
            Custom2,
            /// <summary>
            /// Specifica la stampa del subtotale punti iniziali relativi ai punti movimentati sulla promozione1
            /// </summary>
            SaldoPuntiIniziale1,
            /// <summary>
            /// Specifica la stampa del subtotale punti iniziali relativi ai punti movimentati sulla promozione2
            /// </summary>
            SaldoPuntiIniziale2,
            /// <summary>
            /// Specifica la stampa del subtotale punti iniziali relativi ai punti movimentati sulla promozione3
            /// </summary>
            SaldoPuntiIniziale3,
            /// <summary>
            /// Specifica la stampa dell'importo utilizzato sulla caparra1
            /// </summary>
            Caparra1ImportoUtilizzato,
            /// <summary>
            /// Specifica la stampa dell'importo ancora residuo della caparra 1
            /// </summary>
            Caparra1ImportoResiduo,
            /// <summary>
            /// Specifica la stampa della data di emissione della caparra numero 1
            /// </summary>
            Caparra1Data,
            /// <summary>
            /// Specifica la stampa del numero di emissione della caparra 1
            /// </summary>
            Caparra1Numero,
            /// <summary>
            /// Specifica la stampa del numero di serie della caparra 1
            /// </summary>
            Caparra1Serie,
            /// <summary>
            /// Specifica la stampa dell'importo utilizzato sulla caparra2
            /// </summary>
            Caparra2ImportoUtilizzato,
            /// <summary>
            /// Specifica la stampa dell'importo ancora residuo della caparra 2
            /// </summary>
            Caparra2ImportoResiduo,
            /// <summary>
            /// Specifica la stampa della data di emissione della caparra numero 2
            /// </summary>
            Caparra2Data,
            /// <summary>
            /// Specifica la stampa del numero di emissione della caparra 2
            /// </summary>
            Caparra2Numero,
            /// <summary>
            /// Specifica la stampa del numero di serie della caparra 2
            /// </summary>
            Caparra2Serie,
            /// <summary>
            /// Specifica la stampa dell'importo utilizzato sulla caparra3
            /// </summary>
            Caparra3ImportoUtilizzato,
            /// <summary>
            /// Specifica la stampa dell'importo ancora residuo della caparra 3
            /// </summary>
            Caparra3ImportoResiduo,
            /// <summary>
            /// Specifica la stampa della data di emissione della caparra numero 3
            /// </summary>
            Caparra3Data,
            /// <summary>
            /// Specifica la stampa del numero di emissione della caparra 3
            /// </summary>
            Caparra3Numero,
            /// <summary>
            /// Specifica la stampa del numero di serie della caparra 3
            /// </summary>
            Caparra3Serie,
            /// <summary>
            /// Specifica la stampa della somma dell'importo utilizzato sulle caparre
            /// </summary>
            CaparraTotImportoUtilizzato,
            /// <summary>
            /// Specifica la stampa della somma dell'importo residuo delle caparre
            /// </summary>
            CaparraTotImportoResiduo,
            /// <summary>
            /// Specifica la stampa della totale pezzi come somma delle quantità di riga aggregate per articolo
            /// </summary>
            TotalePezzi,
        }
        #endregion

        #region Tipo Promozioni
        /// <summary>
        /// Values start at 1 and are explicit, so default(TipoPromozione), which is 0, matches no
        /// named member.
        /// </summary>
        public enum TipoPromozione
        {
            /// <summary>
            /// Credit and debit promotion
            /// </summary>
            Debito = 1,
            /// <summary>
            /// Prepaid promotions on balance
            /// </summary>
            Prepagata = 2,
            /// <summary>
            /// Prepaid promotion on points
            /// </summary>
            PrepagataPunti = 3,
            /// <summary>
            /// Loyalty points
            /// </summary>
            AccumuloPunti = 4,
            /// <summary>
            /// Price promotions for customer
            /// </summary>
            ScontoCliente = 5,
            /// <summary>
            /// Offers MxN simple
            /// </summary>
            OffertaMxNSemplice = 6,
            /// <summary>
            /// Offers complex MxN
            /// </summary>
            OffertaMxNArticoliMisti = 7,
            /// <summary>
            /// Price promotions for articles
            /// </summary>
            ScontoArticolo = 8
        }
        #endregion
    }

	#region Exception personalizzata

	/// <summary>
	/// Classe Exception personalizzata per gestire gli errori durante l'utilizzo
	/// della stampante fiscale.
	/// </summary>
	[global::System.Serializable]
	public class ErroreStampaFiscale : Exception
	{
		private bool mIsAvvenutaComunicazione;
		/// <summary>
		/// null means it cannot be told whether the receipt was printed. The message-only
		/// constructor always leaves it null.
		/// </summary>
		private bool? mIsAvvenutaStampa = null;

		/// <summary>
		/// Costruttore.
		/// </summary>
		/// <param name="messaggio">Messaggio associato all'eccezione.</param>
		/// <param name="isAvvenutaComunicazione">Flag che identifica se la comunicazione con il
		/// dispositivo esterno è stata correttamente realizzata.</param>
		public ErroreStampaFiscale(string messaggio, bool isAvvenutaComunicazione)
			:
			base(messaggio)
		{
			// Only the communication flag is known here. The print outcome stays undetermined.
			mIsAvvenutaComunicazione = isAvvenutaComunicazione;
		}

		/// <summary>
		/// Costruttore.
		/// </summary>
		/// <param name="exc">Exception gestita.</param>
		/// <param name="isAvvenutaComunicazione">Flag che identifica se la comunicazione con il
		/// dispositivo esterno è stata correttamente realizzata.</param>
		/// <param name="isAvvenutaStampa">Flag che identifica se è stata correttamente realizzata la stampa dello scontrino.
		/// Il valore è null nel caso non sia definibile se la stampa è avvenuta o meno.</param>
		public ErroreStampaFiscale(Exception exc, bool isAvvenutaComunicazione, bool? isAvvenutaStampa)
			: base(exc.Message, exc)
		{
			// The wrapped exception's message becomes this exception's message, and the wrapped
			// exception is kept as InnerException.
			mIsAvvenutaComunicazione = isAvvenutaComunicazione;
			mIsAvvenutaStampa = isAvvenutaStampa;
		}

		/// <summary>
		/// Indica se l'errore è avvenuto durante la comunicazione con il dispositivo fiscale.
		/// </summary>
		public bool IsAvvenutaComunicazione
		{
			get { return mIsAvvenutaComunicazione; }
		}

		/// <summary>
		/// Indica se l'errore è avvenuto durante la stampa con il dispositivo fiscale.
		/// </summary>
		public bool? IsAvvenutaStampa
		{
			get { return mIsAvvenutaStampa; }
		}
	}

	#endregion
}
