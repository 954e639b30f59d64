/*
 * Turns printer settings into a configured fiscal printer driver and writes receipt data as XML
 * files for printers that work through a file. The two public entry points check the settings,
 * wrap them in a ValoreStampa carrying a fiscal command, and hand it to StampaFiscale.
 * GetStampanteFiscale picks and builds the driver from TipoFiscale, and InitStampanteFiscale must
 * then be called on that instance to set up its connection. The two XML builders load an embedded
 * template, fill one section, remove the others, overwrite FullPathOutputFiscale and, if a program
 * path is set, start that program with the output path.
 */
using System;
using System.Data;
using System.Globalization;
using System.Windows.Forms;
using frwsys;
using garbeTo;
using System.Xml;
using System.IO;
using System.Reflection;

namespace ComFacadeGUI.FacadeComune
{
	public partial class PrinterManager
	{
		#region Stampa

        /// <summary>
        /// Asks the printer for the daily department reading, with no payload, since the command
        /// alone says what to print.
        /// </summary>
        public void StampaLetturaRepartiGiornaliera(ImpostazioniStampante stampante)
        {
            // A null settings object is rejected here with a localized error, before any
            // ValoreStampa is built.
            if (stampante == null)
                throw new ErroreInternoApplicazione(Multilingua.GetRisorsa("ErrImpostazioniStampaVuote", mLingua));

            // The third argument is null because the LetturaReparti command needs no receipt data.
            ValoreStampa valore = new ValoreStampa(stampante, ComandoFiscale.LetturaReparti, null);

            StampaFiscale(valore);
        }

        /// <summary>
        /// Sends the daily closure command to the configured fiscal printer through the same
        /// StampaFiscale path as the department reading.
        /// </summary>
        public void ChiusuraGiornaliera(ImpostazioniStampante stampante)
        {
            if (stampante == null)
                throw new ErroreInternoApplicazione(Multilingua.GetRisorsa("ErrImpostazioniStampaVuote", mLingua));

            // As with the reading, the command value is the only thing that changes, and the
            // payload stays null.
            ValoreStampa valore = new ValoreStampa(stampante, ComandoFiscale.ChiusuraGiornaliera, null);

            StampaFiscale(valore);
        }

        /// <summary>
        /// Builds, but does not configure, the driver object for the printer type. It returns null
        /// for Nessuna and for any TipoFiscale value not listed, so callers must check the result
        /// before calling InitStampanteFiscale or using it.
        /// </summary>
        private static IStampanteFiscale GetStampanteFiscale(ImpostazioniStampante stampante, string pathInstallazione, Lingua lingua)
        {
            // The application language is converted by name into the printer library's enum, so
            // every Lingua value must also exist in EnumLingua.
            EnumLingua lingFisc = ToLinguaStampe(lingua);
            IStampanteFiscale sf = null;

            // Every connection type other than Ethernet falls through to the constructor without
            // an interface, which InitStampanteFiscale then configures as serial.
            switch (stampante.TipoFiscale)
            {
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90:
                    if (stampante.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                        sf = new StampanteEpson(lingFisc, GestoreStampantiPOS.TipoInterfaccia.Ethernet);
                    else
                        sf = new StampanteEpson(lingFisc);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom:
                    if (stampante.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                        sf = new StampanteCustom(lingFisc, GestoreStampantiPOS.TipoInterfaccia.Ethernet);
                    else
                        sf = new StampanteCustom(lingFisc);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaSweda:
                    // An empty or null XmlProtocollo selects the constructor with the driver's
                    // built-in protocol; otherwise the configured protocol XML is passed.
                    if (string.IsNullOrEmpty(stampante.XmlProtocollo))
                        sf = new RegCassaSweda(lingFisc);
                    else
                        sf = new RegCassaSweda(lingFisc, stampante.XmlProtocollo);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon:
                    sf = new StampanteAxon(lingFisc);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon57mm:
                    // The 57mm variant is the same Axon driver with the paper width set right
                    // after construction, before any other call.
                    sf = new StampanteAxon(lingFisc);
                    ((StampanteAxon)sf).SetTipoCarta(StampanteAxon.TipoCarta.Tipo57mm);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaMicrelec:
                    sf = new RegCassaMicrelec(lingFisc);
                    break;
                // Olivetti models differ only in paper width, set right after construction: 57mm
                // here and 80mm below.
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaOlivetti57mm:
                    sf = new RegElaOlivetti(lingFisc);
                    ((RegElaOlivetti)sf).SetTipoCarta(RegElaOlivetti.TipoCarta.Tipo57mm);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaOlivetti80mm:
                    sf = new RegElaOlivetti(lingFisc);
                    ((RegElaOlivetti)sf).SetTipoCarta(RegElaOlivetti.TipoCarta.Tipo80mm);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaRCH:
                    if (stampante.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                        sf = new RegCassaRCH(lingFisc, GestoreStampantiPOS.TipoInterfaccia.Ethernet);
                    else
                        sf = new RegCassaRCH(lingFisc);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron:
                    // The Ditron driver is looked for next to the installation path, and a missing
                    // file gives its own localized error before any load is attempted.
                    string pathDitron = Path.Combine(pathInstallazione, "DitronOcx.dll");
                    if (!File.Exists(pathDitron))
                        throw new Exception(string.Format(Multilingua.GetRisorsa("ErrFileDitronNonTrovato", lingua), pathDitron));

                    try
                    {
                        // Creo un'istanza tramite reflection per evitare dipendenze dalle classi Ditron	
                        Assembly ast = Assembly.LoadFrom(pathDitron);

                        // The type is made by name with culture-aware activation. A missing type,
                        // a failed load or a type that does not implement IStampanteFiscale all
                        // end up in the catch below.
                        sf = (IStampanteFiscale)ast.CreateInstance("DitronOcx.Ditron", false, BindingFlags.CreateInstance, null, null, CultureInfo.CurrentCulture, null);
                        sf.GetType().GetMethod("SetLingua").Invoke(sf, new object[] { EnumLingua.ITALIANO });
                    }
                    catch (Exception ex)
                    {
                        // Every load or activation error is rewrapped with the full exception
                        // text, so the stack trace of the inner failure is kept in the message.
                        throw new Exception(string.Format(Multilingua.GetRisorsa("ErrCaricamentoDitron", lingua), ex.ToString()));
                    }
                    break;
                // Printing through a named system printer uses NomeStampante; the protocol XML is
                // optional, as for Sweda.
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoff:
                    if (string.IsNullOrEmpty(stampante.XmlProtocollo))
                        sf = new StampanteFiscaleXonXoff(lingFisc, stampante.NomeStampante);
                    else
                        sf = new StampanteFiscaleXonXoff(lingFisc, stampante.NomeStampante, stampante.XmlProtocollo);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoffDiretto:
                    // Serial is the default interface, and only an Ethernet connection type
                    // switches it.
                    GestoreStampantiPOS.TipoInterfaccia tipoInterfaccia = GestoreStampantiPOS.TipoInterfaccia.Seriale;
                    if (stampante.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                    {
                        tipoInterfaccia = GestoreStampantiPOS.TipoInterfaccia.Ethernet;
                    }

                    // The line timeout also picks the send mode: 0 or a negative value sends the
                    // whole document at once, while for example 200 sends line by line, and
                    // InitStampanteFiscale later passes the same value on as
                    // TimeoutSerialeRigaXRiga.
                    if (stampante.TimeoutInvioRigheXonXoff <= 0)
                        sf = new StampanteFiscaleXonXoff(lingFisc, tipoInterfaccia, stampante.XmlProtocollo, StampanteFiscaleXonXoff.ModalitaStampaSerialeXonXoff.TuttoIlDocumento);
                    else
                        sf = new StampanteFiscaleXonXoff(lingFisc, tipoInterfaccia, stampante.XmlProtocollo, StampanteFiscaleXonXoff.ModalitaStampaSerialeXonXoff.RigaXRiga);

                    break;
                // The file-based printer gets its output file, program to start, protocol and
                // grouping flag here; retries and outcome-file details are set later in
                // InitStampanteFiscale.
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleSuFile:
                    sf = new StampanteFiscaleGenerica(lingFisc, stampante.FullPathOutputFiscale, stampante.PathProgrammaDaAvviare, stampante.XmlProtocollo, stampante.RaggruppaStampeSuFile);

                    // Maps the settings enum onto the driver's own enum one value at a time; a
                    // value not listed leaves FileEsito at the driver's default.
                    switch (stampante.ModalitaEsito)
                    {
                        case ImpostazioniStampante.ModalitaFileEsito.Nessuno:
                            ((StampanteFiscaleGenerica)sf).FileEsito = StampanteFiscaleGenerica.ModalitaFileEsito.Nessuno;
                            break;
                        case ImpostazioniStampante.ModalitaFileEsito.Successo:
                            ((StampanteFiscaleGenerica)sf).FileEsito = StampanteFiscaleGenerica.ModalitaFileEsito.Successo;
                            break;
                        case ImpostazioniStampante.ModalitaFileEsito.Errore:
                            ((StampanteFiscaleGenerica)sf).FileEsito = StampanteFiscaleGenerica.ModalitaFileEsito.Errore;
                            break;
                    }
                    break;

                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAsemEpson:
                    sf = new StampanteAsemEpson(lingFisc);
                    break;

                // No printer is configured, so sf stays null.
                case ImpostazioniStampante.TipoStampanteFiscale.Nessuna:
                    break;
            }

            return sf;
        }

        /// <summary>
        /// Conversion is by enum member name, not by numeric value; Enum.Parse throws
        /// ArgumentException if the name has no match in EnumLingua.
        /// </summary>
        private static EnumLingua ToLinguaStampe(Lingua lingua)
        {
            EnumLingua result = (EnumLingua)Enum.Parse(typeof(EnumLingua), lingua.ToString());
            return result;
        }

        /// <summary>
        /// Must run on the instance returned by GetStampanteFiscale for the same settings, because
        /// each case casts sf to the concrete type that GetStampanteFiscale created for that
        /// TipoFiscale. A different type would throw InvalidCastException.
        /// </summary>
        private static void InitStampanteFiscale(IStampanteFiscale sf, ImpostazioniStampante impostazioni)
        {
            bool usaDitronOCX; // Valore passatore a Ditron.Inizializza solo nel caso in cui viene usato l'OCX

            switch(impostazioni.TipoFiscale)
            {
                // Both FiscaleEpsonFP90 and FiscaleAsemEpson are configured through the
                // StampanteEpson cast, so the object built for FiscaleAsemEpson must be castable
                // to StampanteEpson.
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleEpsonFP90:
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAsemEpson:
                    // Ethernet uses address and port; any other connection type takes every serial
                    // parameter from the Seriale settings, with data bits cast to int.
                    if (impostazioni.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                        ((StampanteEpson)sf).ImpostaEthernet(impostazioni.IndirizzoIP, impostazioni.PortaEth);
                    else
                        ((StampanteEpson)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                        break;
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleCustom:
                    if (impostazioni.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                        ((StampanteCustom)sf).ImpostaEthernet(impostazioni.IndirizzoIP, impostazioni.PortaEth);
                    else
                        ((StampanteCustom)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                        break;
                // Sweda, Axon, Micrelec and Olivetti are set up only over serial, whatever
                // TipoConnessioneStampante says.
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaSweda:
                    ((RegCassaSweda)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon:
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleAxon57mm:
                    ((StampanteAxon)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaMicrelec:
                    ((RegCassaMicrelec)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaOlivetti57mm:
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaOlivetti80mm:
                    ((RegElaOlivetti)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                    break;
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaRCH:
                    // RCH turns on printer notifications whichever connection is used; only the
                    // transport setup differs.
                    if (impostazioni.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                    {
                        ((RegCassaRCH)sf).ImpostaEthernet(impostazioni.IndirizzoIP, impostazioni.PortaEth);
                        ((RegCassaRCH)sf).InviaNotificaStampante = true;
                    }
                    else
                    {
                        ((RegCassaRCH)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                        ((RegCassaRCH)sf).InviaNotificaStampante = true;
                    }
                    break;
                // Ditron is created by reflection, so it is configured through the
                // IStampanteFiscale interface and an object array instead of typed calls.
                case ImpostazioniStampante.TipoStampanteFiscale.RegCassaDitron:
                    usaDitronOCX = true;
                    // The OCX flag is also kept in Tag, so later code that holds only the
                    // interface can read how the driver was started.
                    sf.Tag = usaDitronOCX;
                    // The array order matters to the driver: logical port, OCX flag, a fixed true,
                    // closure mode as int, and the send-invoice-number flag.
                    sf.Inizializza(new object[] { impostazioni.DitronPortaLogica, usaDitronOCX, true, (int)impostazioni.ModalitaChiusuraGiornalieraDitron, impostazioni.InviaNumeroFattura });
                    break;
                // Unlike in the constructor, the timeout is stored here as well, for both Ethernet
                // and serial.
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoffDiretto:
                    if (impostazioni.TipoConnessioneStampante == ImpostazioniStampante.TipoConnessione.Ethernet)
                    {
                        ((StampanteFiscaleXonXoff)sf).ImpostaEthernet(impostazioni.IndirizzoIP, impostazioni.PortaEth);
                        ((StampanteFiscaleXonXoff)sf).TimeoutSerialeRigaXRiga = impostazioni.TimeoutInvioRigheXonXoff;
                    }
                    else
                    {
                        ((StampanteFiscaleXonXoff)sf).ImpostaSeriale(impostazioni.Seriale.NomePorta, impostazioni.Seriale.BitPerSecondo, (int)impostazioni.Seriale.BitDiDati, impostazioni.Seriale.Parita, impostazioni.Seriale.BitDiStop, impostazioni.Seriale.ControlloDiFlusso);
                        ((StampanteFiscaleXonXoff)sf).TimeoutSerialeRigaXRiga = impostazioni.TimeoutInvioRigheXonXoff;
                    }
                    break;
                // Copies the retry count, wait time, overwrite-on-timeout rule and outcome-file
                // path and timeout that drive the file handshake.
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleSuFile:
                    ((StampanteFiscaleGenerica)sf).NumeroTentativi = impostazioni.FiscaleSuFileTentativi;
                    ((StampanteFiscaleGenerica)sf).TempoAttesa = impostazioni.FiscaleSuFileSecontiAttesa;
                    ((StampanteFiscaleGenerica)sf).IsSovrascriviFileAlTimeout = impostazioni.IsSovrascriviFileAlTimeout;
                    ((StampanteFiscaleGenerica)sf).PathFileEsito = impostazioni.PathFileEsitoFiscaleSuFile;
                    ((StampanteFiscaleGenerica)sf).TimeoutCheckFileEsito = impostazioni.TimeoutCheckFileEsito;
                    break;
                // These two types need no connection setup here: Nessuna has no driver and
                // FiscaleXonXoff was fully set up by its constructor.
                case ImpostazioniStampante.TipoStampanteFiscale.Nessuna:
                case ImpostazioniStampante.TipoStampanteFiscale.FiscaleXonXoff:
                    break;
            }

            // The column count is never forced on the file-based printer, and is applied to the
            // others only when it is positive.
            if (impostazioni.TipoFiscale != ImpostazioniStampante.TipoStampanteFiscale.FiscaleSuFile && impostazioni.NumeroColonne > 0)
                sf.NumeroColonne = impostazioni.NumeroColonne;

                //mettondo a 0 il valore nelle stampanti diverso dal fiscale su file viene impostato il
                //valore corretto della stampante
        }
        #endregion

        #region Xml
        /// <summary>
        /// Builds the fiscal receipt XML from the header row and three detail tables and writes it
        /// to FullPathOutputFiscale. It reads Detail[0] as sale lines, Detail[1] as VAT breakdown
        /// and Detail[2] as reversals, so all three must be present and in that order.
        /// </summary>
        private void CreaXmlDatiScontrinoFiscale(ValoreStampa valore)
        {
            XmlNode nodo;
            // Only the first header row is read; an empty header table throws
            // IndexOutOfRangeException.
            DataRow riga = valore.Testata.Tabella.Rows[0];

            // Leggo il file xml e lo devo riempire
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(GestoreStampantiFiscali));
            // The template is an embedded resource of the garbeTo assembly. A wrong resource
            // name yields a null stream, and Load then fails.
            Stream str = assembly.GetManifestResourceStream("garbeTo.XMLStampantiFiscali.XMLDatiScontrino.xml");

            XmlDocument doc = new XmlDocument();
            // Load throws if the template is not well-formed XML.
            doc.Load(str);

            // This flag picks between two column layouts of the header row: dotted names such as
            // "Tavolo.Sala.Nome" for table service, and spaced names such as "Punto cassa" for the
            // fast layout.
            bool isFast = ((TableFacade)valore.Detail[0]).TitoloStampa != "Piatti";        // Quando TitoloStampa=="Piatti" lo scontrino non è Fast.


            // Scelgo il nodo
            decimal valorePromozioni = 0;

            // InfoScontrino is filled first, and nodo stays on it through the branch below until
            // the Sottoconto section.
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/InfoScontrino");
            nodo["Progressivo"].InnerText = riga["NumeroProgressivo"].ToString();
            // The header column must hold a DateTime; the date is written with the current
            // culture's short date format.
            nodo["DataValidita"].InnerText = ((DateTime)riga["DataValidita"]).ToShortDateString();
            nodo["NumeroCamera"].InnerText = riga["Camera.Numero"].ToString();
            nodo["ListinoAttivo"].InnerText = (string)riga["ListinoAttivo.Nome"];
            nodo["Nota"].InnerText = (string)riga["Nota"];
            
            //Promozioni (Colonne 4=Nome,5=Tipo,6=Valore)
            string nomePromozione = (string)riga["Promozione1.Nome"];
            // A promotion is written only when its name is non-empty; a DBNull name would already
            // fail the string cast above.
            if (!string.IsNullOrEmpty(nomePromozione))
            {
                nodo["NomePromozione1"].InnerText = (string)riga["Promozione1.Nome"];
                nodo["TipoPromozione1"].InnerText = ((TipoPromozione)riga["Promozione1.Tipo"]).ToString();
                // The first promotion sets the running total and the next two add to it: for
                // example 2.50 and 1.00 with an empty third name give 3.50 in
                // TotaleImporti/Promozione.
                valorePromozioni = (decimal)riga["Promozione1.Valore"];
                nodo["ValorePromozione1"].InnerText = riga["Promozione1.Valore"].ToString();
            }
            
            nomePromozione = (string)riga["Promozione2.Nome"];
            if (!string.IsNullOrEmpty(nomePromozione))
            {
                nodo["NomePromozione2"].InnerText = (string)riga["Promozione2.Nome"];
                nodo["TipoPromozione2"].InnerText = ((TipoPromozione)riga["Promozione2.Tipo"]).ToString();
                valorePromozioni += (decimal)riga["Promozione2.Valore"];
                nodo["ValorePromozione2"].InnerText = riga["Promozione2.Valore"].ToString();
            }
            
            nomePromozione = (string)riga["Promozione3.Nome"];
            if (!string.IsNullOrEmpty(nomePromozione))
            {
                nodo["NomePromozione3"].InnerText = (string)riga["Promozione3.Nome"];
                nodo["TipoPromozione3"].InnerText = ((TipoPromozione)riga["Promozione3.Tipo"]).ToString();
                valorePromozioni += (decimal)riga["Promozione3.Valore"];
                nodo["ValorePromozione3"].InnerText = riga["Promozione3.Valore"].ToString();
            }
            
            //ScontrinoParlante
            nodo["ScontrinoParlante"].InnerText = (string)riga["IdScontrinoParlante"];
            
            // Each branch fills the fields of its own layout and removes the nodes the other
            // layout uses, so the XML has only the fields that layout provides.
            if (!isFast)
            {
                // Direct string casts throw InvalidCastException when a column holds DBNull, so
                // every such column must have a value.
                nodo["NomeSala"].InnerText = (string)riga["Tavolo.Sala.Nome"];
                nodo["NumeroTavolo"].InnerText = (string)riga["Tavolo.Numero"];
                nodo["Cameriere"].InnerText = (string)riga["Tavolo.Cameriere.Anagrafica.RagioneSociale"];

                // Le colonne non prevedono NomeReparto e PuntoCassa: i nodi vengono esclusi
                nodo.RemoveChild(nodo["NomeReparto"]);
                nodo.RemoveChild(nodo["PuntoCassa"]);

                nodo["Operatore"].InnerText = (string)riga["Personale.Anagrafica.RagioneSociale"];

                nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/Sottoconto");
                nodo["Nome"].InnerText = (string)riga["Sottoconto.Anagrafica.Nome"];
                nodo["RagioneSociale"].InnerText = (string)riga["Sottoconto.Anagrafica.RagioneSociale"];
                nodo["Indirizzo"].InnerText = (string)riga["Sottoconto.Anagrafica.Indirizzo"];
                nodo["Cap"].InnerText = (string)riga["Sottoconto.Anagrafica.Cap"];
                nodo["Citta"].InnerText = (string)riga["Sottoconto.Anagrafica.Citta"];
                nodo["Provincia"].InnerText = (string)riga["Sottoconto.Anagrafica.Provincia"];
                nodo["PartitaIva"].InnerText = (string)riga["Sottoconto.Anagrafica.PartitaIva"];   

                nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/InfoAzienda");
                nodo["Nome"].InnerText = (string)riga["Ristorante.Nome"];
                nodo["RagioneSociale"].InnerText = (string)riga["Ristorante.Anagrafica.RagioneSociale"];
                nodo["Indirizzo"].InnerText = (string)riga["Ristorante.Anagrafica.Indirizzo"];
                nodo["Cap"].InnerText = (string)riga["Ristorante.Anagrafica.Cap"];
                nodo["Citta"].InnerText = (string)riga["Ristorante.Anagrafica.Citta"];
                nodo["Provincia"].InnerText = (string)riga["Ristorante.Anagrafica.Provincia"];
                nodo["PartitaIva"].InnerText = (string)riga["Ristorante.Anagrafica.PartitaIva"];
                nodo["BancaIban"].InnerText = (string)riga["Ristorante.Anagrafica.Iban"];
                nodo["BancaNumeroCC"].InnerText = (string)riga["Ristorante.Anagrafica.NumeroCC"];
                nodo["BancaBban"].InnerText = (string)riga["Ristorante.Anagrafica.Bban"];
                nodo["BancaAbi"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Abi"];
                nodo["BancaCab"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Cab"];
                nodo["BancaBic"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Bic"];
                nodo["BancaRagioneSociale"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Anagrafica.RagioneSociale"];
                nodo["BancaCitta"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Anagrafica.Citta"];
                nodo["BancaIndirizzo"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Anagrafica.Indirizzo"];
                nodo["BancaProvincia"].InnerText = (string)riga["Ristorante.Anagrafica.Banca.Anagrafica.Provincia"];
            }
            else
            {
                // nodo is still InfoScontrino here; the fast layout fills PuntoCassa and removes
                // the table-service nodes.
                nodo["PuntoCassa"].InnerText = (string)riga["Punto cassa"];
                nodo.RemoveChild(nodo["NomeSala"]);
                nodo.RemoveChild(nodo["NumeroTavolo"]);
                nodo.RemoveChild(nodo["Cameriere"]);
                nodo["Operatore"].InnerText = (string)riga["Operatore Ragione sociale"];

                nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/Sottoconto");
                nodo["Nome"].InnerText = (string)riga["Sottoconto.Anagrafica.Nome"];
                nodo["RagioneSociale"].InnerText = (string)riga["Sottoconto.Anagrafica.RagioneSociale"];
                nodo["Indirizzo"].InnerText = (string)riga["Sottoconto.Anagrafica.Indirizzo"];
                nodo["Cap"].InnerText = (string)riga["Sottoconto.Anagrafica.Cap"];
                nodo["Citta"].InnerText = (string)riga["Sottoconto.Anagrafica.Citta"];
                nodo["Provincia"].InnerText = (string)riga["Sottoconto.Anagrafica.Provincia"];
                nodo["PartitaIva"].InnerText = (string)riga["Sottoconto.Anagrafica.PartitaIva"];   

                nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/InfoAzienda");
                nodo["Nome"].InnerText = (string)riga["Azienda Nome"];
                nodo["RagioneSociale"].InnerText = (string)riga["Azienda Ragione sociale"];
                nodo["Indirizzo"].InnerText = (string)riga["Azienda Indirizzo"];
                nodo["Cap"].InnerText = (string)riga["Azienda Cap"];
                nodo["Citta"].InnerText = (string)riga["Azienda Citta"];
                nodo["Provincia"].InnerText = (string)riga["Azienda Provincia"];
                nodo["PartitaIva"].InnerText = (string)riga["Azienda Partita Iva"];
                nodo["BancaIban"].InnerText = (string)riga["Azienda Banca Iban"];
                nodo["BancaNumeroCC"].InnerText = (string)riga["Azienda Numero CC"];
                nodo["BancaBban"].InnerText = (string)riga["Azienda Banca Bban"];
                nodo["BancaAbi"].InnerText = (string)riga["Azienda Banca Abi"];
                nodo["BancaCab"].InnerText = (string)riga["Azienda Banca Cab"];
                nodo["BancaBic"].InnerText = (string)riga["Azienda Banca Bic"];
                nodo["BancaRagioneSociale"].InnerText = (string)riga["Azienda Banca Ragione sociale"];
                nodo["BancaCitta"].InnerText = (string)riga["Azienda Banca citta"];
                nodo["BancaIndirizzo"].InnerText = (string)riga["Azienda Banca indirizzo"];
                nodo["BancaProvincia"].InnerText = (string)riga["Azienda Banca provincia"];
            }

            // Client fields use ToString instead of a cast, so a DBNull value becomes an empty
            // element instead of throwing.
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/InfoCliente");
            nodo["Codice"].InnerText = riga["Cliente.Anagrafica.CodiceOperatore"].ToString();
            nodo["RagioneSociale"].InnerText = riga["Cliente.Anagrafica.RagioneSociale"].ToString();
            nodo["Indirizzo"].InnerText = riga["Cliente.Anagrafica.Indirizzo"].ToString();
            nodo["Cap"].InnerText = riga["Cliente.Anagrafica.Cap"].ToString();
            nodo["Citta"].InnerText = riga["Cliente.Anagrafica.Citta"].ToString();
            nodo["Provincia"].InnerText = riga["Cliente.Anagrafica.Provincia"].ToString();
            nodo["PartitaIva"].InnerText = riga["Cliente.Anagrafica.PartitaIva"].ToString();

            // Amounts are written with ToString under the current culture, so the decimal
            // separator follows the machine's settings.
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/TotaleImporti");
            nodo["BuoniPasto"].InnerText = riga["ImportoBuoniPasto"].ToString();
            // This is the sum built from the promotion columns above, not a column of the header
            // row.
            nodo["Promozione"].InnerText = valorePromozioni.ToString();
            nodo["Ricevuto"].InnerText = riga["Ricevuto"].ToString();
            nodo["Resto"].InnerText = riga["Resto"].ToString();
            nodo["Sconto"].InnerText = riga["Sconto"].ToString();
            nodo["Servizio"].InnerText = riga["Servizio"].ToString();
            nodo["ServizioPercentuale"].InnerText = riga["ServizioPercentuale"].ToString();
            nodo["Sospeso"].InnerText = riga["Sospeso"].ToString();
            nodo["TotaleDaPagare"].InnerText = riga["TotaleDaPagare"].ToString();
            nodo["TotaleDocumento"].InnerText = riga["TotaleDocumento"].ToString();
            nodo["TotaleImponibile"].InnerText = riga["TotaleImponibile"].ToString();
            nodo["TotaleIncassato"].InnerText = riga["TotaleIncassato"].ToString();
            nodo["TotaleIva"].InnerText = riga["TotaleIva"].ToString();
            nodo["TotalePagato"].InnerText = riga["TotalePagato"].ToString();
            nodo["TotaleStorno"].InnerText = riga["TotaleStorno"].ToString();

            // Aggiungo il nodo delle righe vendite
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/RigheVendite");
            // RemoveAll drops the template's child nodes and attributes, so only the rows added
            // below remain.
            nodo.RemoveAll();

            // One RigaVenditaArticolo element is written per sale line, in table order, with every
            // value stored as an attribute.
            foreach (DataRow stamparighe in ((TableFacade)valore.Detail[0]).Tabella.Rows)
            {
                XmlElement nodoFiglio;
                nodoFiglio = doc.CreateElement("RigaVenditaArticolo");
                nodoFiglio.SetAttribute("Descrizione", stamparighe["Descrizione"].ToString());
                nodoFiglio.SetAttribute("Quantita", stamparighe["Quantita"].ToString());
                // Il PrezzoOriginale è fuori dall'XML e i conti non tornerebbero in caso di sconti:
                // il prezzo unitario viene impostato a zero
                if (stamparighe["PrezzoUnitario"] != System.DBNull.Value)    
                    nodoFiglio.SetAttribute("PrezzoUnitario", "0");
                else
                    nodoFiglio.SetAttribute("PrezzoUnitario", stamparighe["PrezzoUnitario"].ToString());
                // The department is taken from RepartoStampaFiscale, while reversals below use a
                // column named RepartoFiscale.
                nodoFiglio.SetAttribute("Reparto", stamparighe["RepartoStampaFiscale"].ToString());
                nodoFiglio.SetAttribute("Sconto", stamparighe["Sconto"].ToString());
                nodoFiglio.SetAttribute("DescrizioneSconto", stamparighe["DescrizioneSconto"].ToString());
                nodo.AppendChild(nodoFiglio);
            }

            // Aggiungo i nodi dello scorporo
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/RigheScorporo");
            nodo.RemoveAll();

            // One Scorporo element is written per VAT rate row; its description is always empty.
            foreach (DataRow stamparighe in ((TableFacade)valore.Detail[1]).Tabella.Rows)
            {
                XmlElement nodoFiglio;

                nodoFiglio = doc.CreateElement("Scorporo");
                nodoFiglio.SetAttribute("Descrizione", string.Empty);
                nodoFiglio.SetAttribute("Percentuale", stamparighe["IvaPercentuale"].ToString());
                nodoFiglio.SetAttribute("Imponibile", stamparighe["Imponibile"].ToString());
                nodoFiglio.SetAttribute("Euro", stamparighe["IvaEuro"].ToString());
                nodo.AppendChild(nodoFiglio);
            }

            // Aggiungo i nodi di storno
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale/RigheStorni");
            nodo.RemoveAll();

            // Reversal rows carry their amount as the unit price with a fixed quantity of 1, so
            // the printed line total equals Importo.
            foreach (DataRow stamparighe in ((TableFacade)valore.Detail[2]).Tabella.Rows)
            {
                XmlElement nodoFiglio;
                nodoFiglio = doc.CreateElement("StornoVenditaArticolo");
                nodoFiglio.SetAttribute("Descrizione", stamparighe["Descrizione"].ToString());
                nodoFiglio.SetAttribute("Quantita", "1");
                nodoFiglio.SetAttribute("PrezzoUnitario", stamparighe["Importo"].ToString());
                nodoFiglio.SetAttribute("Reparto", stamparighe["RepartoFiscale"].ToString());
                nodo.AppendChild(nodoFiglio);
            }

            // The non-fiscal and command sections of the template are removed, leaving only
            // ScontrinoFiscale under the root.
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoNonFiscale");
            // Removal goes through ChildNodes[1], which assumes the template starts with an XML
            // declaration so that the root element is the second child.
            doc.ChildNodes[1].RemoveChild(nodo);

            nodo = doc.DocumentElement.SelectSingleNode("ComandoFiscale");
            doc.ChildNodes[1].RemoveChild(nodo);

            // Scrivo su file
            if (File.Exists(valore.ImpostazioniStampante.FullPathOutputFiscale))
                File.Delete(valore.ImpostazioniStampante.FullPathOutputFiscale);

            // Any earlier output file is deleted first, so the file on disk always holds only this
            // receipt.
            doc.Save(valore.ImpostazioniStampante.FullPathOutputFiscale);
            // The external program is started only when a path is set, and it gets the output file
            // path after the file is saved.
            if (!string.IsNullOrEmpty(valore.ImpostazioniStampante.PathProgrammaDaAvviare))
                AvviaProgramma(valore.ImpostazioniStampante.PathProgrammaDaAvviare, valore.ImpostazioniStampante.FullPathOutputFiscale);
        }

        /// <summary>
        /// Writes free text lines as a non-fiscal receipt XML at the same output path used for
        /// fiscal receipts, replacing any file there.
        /// </summary>
        private void CreaXmlDatiScontrinoNonFiscale(ValoreStampa valore)
        {
            // Each string becomes one line; an empty array gives an empty ScontrinoNonFiscale
            // section.
            string[] daStampare = valore.StringaDaStampare;
            XmlNode nodo;

            // Leggo il file xml e lo devo riempire
            System.Reflection.Assembly assembly = System.Reflection.Assembly.GetAssembly(typeof(GestoreStampantiFiscali));
            // Loads a different embedded resource name from the fiscal receipt, so both resources
            // must exist in garbeTo.
            Stream str = assembly.GetManifestResourceStream("garbeTo.XMLDatiScontrino.xml");

            XmlDocument doc = new XmlDocument();
            doc.Load(str);

            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoNonFiscale");
            // Clears the template's placeholder lines before the real ones are appended.
            nodo.RemoveAll();

            // Lines keep their array order, and each is stored in a Descrizione attribute.
            foreach (string stampa in daStampare)
            {
                XmlElement nodoFiglio;
                nodoFiglio = doc.CreateElement("RigaNonFiscale");
                nodoFiglio.SetAttribute("Descrizione", stampa);
                nodo.AppendChild(nodoFiglio);
            }

            // The fiscal and command sections are removed the same way as in the fiscal builder,
            // so only the non-fiscal section remains.
            nodo = doc.DocumentElement.SelectSingleNode("ScontrinoFiscale");
            doc.ChildNodes[1].RemoveChild(nodo);

            nodo = doc.DocumentElement.SelectSingleNode("ComandoFiscale");
            doc.ChildNodes[1].RemoveChild(nodo);

            // Scrivo su file
            if (File.Exists(valore.ImpostazioniStampante.FullPathOutputFiscale))
                File.Delete(valore.ImpostazioniStampante.FullPathOutputFiscale);

            // Saving after the delete leaves a single current document for the program started
            // just below.
            doc.Save(valore.ImpostazioniStampante.FullPathOutputFiscale);
            if (!string.IsNullOrEmpty(valore.ImpostazioniStampante.PathProgrammaDaAvviare))
                AvviaProgramma(valore.ImpostazioniStampante.PathProgrammaDaAvviare, valore.ImpostazioniStampante.FullPathOutputFiscale);
        }
        #endregion

    }
}
