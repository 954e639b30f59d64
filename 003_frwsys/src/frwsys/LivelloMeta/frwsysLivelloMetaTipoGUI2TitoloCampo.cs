namespace frwsys.LivelloMeta {
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    
    
    /// <summary>
    ///Contiene i valori stringa TitoloCampo corrispondenti ai valori dell'enumerazione TipoGUI2.
    ///</summary>
    public static class frwsysLivelloMetaTipoGUI2TitoloCampo {
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore ALFANUMERICO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string ALFANUMERICO = "Alfanumerico";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore NUMERICOPIENO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string NUMERICOPIENO = "Numerico Pieno";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore NUMERICOINTERO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string NUMERICOINTERO = "Numerico Intero";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore NUMERICODECIMALE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string NUMERICODECIMALE = "Numerico Decimale";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore NUMERICOUDM dell'enumerazione TipoGUI2.
        ///</summary>
        public const string NUMERICOUDM = "Numerico UDM";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore DATA dell'enumerazione TipoGUI2.
        ///</summary>
        public const string DATA = "Data";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore ETICHETTA dell'enumerazione TipoGUI2.
        ///</summary>
        public const string ETICHETTA = "Etichetta";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore BOTTONE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string BOTTONE = "Bottone";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOCHECK dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOCHECK = "Check";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOCOMBO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOCOMBO = "Combo";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOASSOCIAZIONE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOASSOCIAZIONE = "Controllo Associazione";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLORADIO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLORADIO = "Radio";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore ETICHETTALINK dell'enumerazione TipoGUI2.
        ///</summary>
        public const string ETICHETTALINK = "Etichetta Link";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore LISTA dell'enumerazione TipoGUI2.
        ///</summary>
        public const string LISTA = "Lista";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore GRIGLIA dell'enumerazione TipoGUI2.
        ///</summary>
        public const string GRIGLIA = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore GRIGLIAASSOCIATIVA dell'enumerazione TipoGUI2.
        ///</summary>
        public const string GRIGLIAASSOCIATIVA = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore LISTAALBERO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string LISTAALBERO = "Lista Albero";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore LISTAALBEROTAB dell'enumerazione TipoGUI2.
        ///</summary>
        public const string LISTAALBEROTAB = "Lista Albero Tab";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore ELEMENTOGRAFICO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string ELEMENTOGRAFICO = "Elemento Grafico";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore DESIGNER dell'enumerazione TipoGUI2.
        ///</summary>
        public const string DESIGNER = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOGRAFICO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOGRAFICO = "Grafico";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore COMBOALBERO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string COMBOALBERO = "Combo Albero";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOSTAMPA dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOSTAMPA = "Controllo Stampa";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOFILE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOFILE = "Controllo File";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore TASTIERATOUCH dell'enumerazione TipoGUI2.
        ///</summary>
        public const string TASTIERATOUCH = "Tastiera Touch";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOPLANIMETRICO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOPLANIMETRICO = "Controllo Planimetrico";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOCOLORE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOCOLORE = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOPATH dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOPATH = "Controllo Path";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore TASTIERAPOS dell'enumerazione TipoGUI2.
        ///</summary>
        public const string TASTIERAPOS = "Tastiera POS";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore INPUTPOS dell'enumerazione TipoGUI2.
        ///</summary>
        public const string INPUTPOS = "Input POS";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore LETTOREBIO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string LETTOREBIO = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore LETTOREPOS dell'enumerazione TipoGUI2.
        ///</summary>
        public const string LETTOREPOS = "Lettore POS";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTENITOREIMMAGINE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTENITOREIMMAGINE = "Contenitore Immagine";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore MEXALDESK dell'enumerazione TipoGUI2.
        ///</summary>
        public const string MEXALDESK = "Mexal Desk";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore BARRAPROGRESSIONE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string BARRAPROGRESSIONE = "Barra Progressione";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore PLANNING dell'enumerazione TipoGUI2.
        ///</summary>
        public const string PLANNING = "Planning";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore PLANNINGADV dell'enumerazione TipoGUI2.
        ///</summary>
        public const string PLANNINGADV = "Planning ADV";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore LISTAPLUS dell'enumerazione TipoGUI2.
        ///</summary>
        public const string LISTAPLUS = "Lista Plus";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore BOTTONEROTONDO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string BOTTONEROTONDO = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOBIOMETRICO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOBIOMETRICO = "Controllo Biometrico";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore RAGGRUPPAMENTO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string RAGGRUPPAMENTO = null;
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOMESSAGEBOX dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOMESSAGEBOX = "MessageBox";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore PLANNINGTIMELINE dell'enumerazione TipoGUI2.
        ///</summary>
        public const string PLANNINGTIMELINE = "Planning Timeline";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore COMPONENTERFID dell'enumerazione TipoGUI2.
        ///</summary>
        public const string COMPONENTERFID = "Componente RFID";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOWEBCAM dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOWEBCAM = "Webcam";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOQUESTIONARIO dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOQUESTIONARIO = "Questionario";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CONTROLLOGALLERIAIMMAGINI dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CONTROLLOGALLERIAIMMAGINI = "Galleria Immagini";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore EDITORHTML dell'enumerazione TipoGUI2.
        ///</summary>
        public const string EDITORHTML = "Editor HTML";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore BROWSER dell'enumerazione TipoGUI2.
        ///</summary>
        public const string BROWSER = "Browser";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore CASHMATIC dell'enumerazione TipoGUI2.
        ///</summary>
        public const string CASHMATIC = "CashMatic";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore BARCODESCANNER dell'enumerazione TipoGUI2.
        ///</summary>
        public const string BARCODESCANNER = "Barcode scanner";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore PLANNINGDG dell'enumerazione TipoGUI2.
        ///</summary>
        public const string PLANNINGDG = "Planning DG";
        
        /// <summary>
        ///Valore stringa costante corrispondente al valore DISPLAYPOS dell'enumerazione TipoGUI2.
        ///</summary>
        public const string DISPLAYPOS = "Display POS";
        
        /// <summary>
        ///Valori convertibili del campo del metadato TitoloCampo.
        ///</summary>
        public static TipoGUI2[] ValoriConvertibili = new TipoGUI2[] {
                TipoGUI2.ALFANUMERICO,
                TipoGUI2.NUMERICOPIENO,
                TipoGUI2.NUMERICOINTERO,
                TipoGUI2.NUMERICODECIMALE,
                TipoGUI2.NUMERICOUDM,
                TipoGUI2.DATA,
                TipoGUI2.ETICHETTA,
                TipoGUI2.BOTTONE,
                TipoGUI2.CONTROLLOCHECK,
                TipoGUI2.CONTROLLOCOMBO,
                TipoGUI2.CONTROLLOASSOCIAZIONE,
                TipoGUI2.CONTROLLORADIO,
                TipoGUI2.ETICHETTALINK,
                TipoGUI2.LISTA,
                TipoGUI2.LISTAALBERO,
                TipoGUI2.LISTAALBEROTAB,
                TipoGUI2.ELEMENTOGRAFICO,
                TipoGUI2.CONTROLLOGRAFICO,
                TipoGUI2.COMBOALBERO,
                TipoGUI2.CONTROLLOSTAMPA,
                TipoGUI2.CONTROLLOFILE,
                TipoGUI2.TASTIERATOUCH,
                TipoGUI2.CONTROLLOPLANIMETRICO,
                TipoGUI2.CONTROLLOPATH,
                TipoGUI2.TASTIERAPOS,
                TipoGUI2.INPUTPOS,
                TipoGUI2.LETTOREPOS,
                TipoGUI2.CONTENITOREIMMAGINE,
                TipoGUI2.MEXALDESK,
                TipoGUI2.BARRAPROGRESSIONE,
                TipoGUI2.PLANNING,
                TipoGUI2.PLANNINGADV,
                TipoGUI2.LISTAPLUS,
                TipoGUI2.CONTROLLOBIOMETRICO,
                TipoGUI2.CONTROLLOMESSAGEBOX,
                TipoGUI2.PLANNINGTIMELINE,
                TipoGUI2.COMPONENTERFID,
                TipoGUI2.CONTROLLOWEBCAM,
                TipoGUI2.CONTROLLOQUESTIONARIO,
                TipoGUI2.CONTROLLOGALLERIAIMMAGINI,
                TipoGUI2.EDITORHTML,
                TipoGUI2.BROWSER,
                TipoGUI2.CASHMATIC,
                TipoGUI2.BARCODESCANNER,
                TipoGUI2.PLANNINGDG,
                TipoGUI2.DISPLAYPOS};
        
        /// <summary>
        ///Valori assumibili del campo del metadato TitoloCampo nel formato stringa.
        ///</summary>
        public static string[] TitoloCampo = new string[] {
                frwsysLivelloMetaTipoGUI2TitoloCampo.ALFANUMERICO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOPIENO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOINTERO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICODECIMALE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOUDM,
                frwsysLivelloMetaTipoGUI2TitoloCampo.DATA,
                frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTA,
                frwsysLivelloMetaTipoGUI2TitoloCampo.BOTTONE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCHECK,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCOMBO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOASSOCIAZIONE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLORADIO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTALINK,
                frwsysLivelloMetaTipoGUI2TitoloCampo.LISTA,
                frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBERO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBEROTAB,
                frwsysLivelloMetaTipoGUI2TitoloCampo.ELEMENTOGRAFICO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGRAFICO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.COMBOALBERO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOSTAMPA,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOFILE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERATOUCH,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPLANIMETRICO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPATH,
                frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERAPOS,
                frwsysLivelloMetaTipoGUI2TitoloCampo.INPUTPOS,
                frwsysLivelloMetaTipoGUI2TitoloCampo.LETTOREPOS,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTENITOREIMMAGINE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.MEXALDESK,
                frwsysLivelloMetaTipoGUI2TitoloCampo.BARRAPROGRESSIONE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNING,
                frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGADV,
                frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAPLUS,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOBIOMETRICO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOMESSAGEBOX,
                frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGTIMELINE,
                frwsysLivelloMetaTipoGUI2TitoloCampo.COMPONENTERFID,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOWEBCAM,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOQUESTIONARIO,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGALLERIAIMMAGINI,
                frwsysLivelloMetaTipoGUI2TitoloCampo.EDITORHTML,
                frwsysLivelloMetaTipoGUI2TitoloCampo.BROWSER,
                frwsysLivelloMetaTipoGUI2TitoloCampo.CASHMATIC,
                frwsysLivelloMetaTipoGUI2TitoloCampo.BARCODESCANNER,
                frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGDG,
                frwsysLivelloMetaTipoGUI2TitoloCampo.DISPLAYPOS};
        
        /// <summary>
        ///Restituisce il valore costante TitoloCampo dell'enumerazione TipoGUI2.
        ///</summary>
        /// <param name="tipoGUI2">Valore dell'enumerazione.</param>
        /// <returns>Valore costante TitoloCampo dell'enumerazione, in formato stringa.</returns>
        private static string mToTitoloCampo(TipoGUI2 tipoGUI2) {
            // Kinds with their own title return it. Kinds whose constant is null throw instead.
            // Combined or undefined values fall through to the null at the end, and ToTitoloCampo
            // treats that null as its cue to split the value into its parts.
            switch (tipoGUI2) {
                case TipoGUI2.ALFANUMERICO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.ALFANUMERICO;
                case TipoGUI2.NUMERICOPIENO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOPIENO;
                case TipoGUI2.NUMERICOINTERO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOINTERO;
                case TipoGUI2.NUMERICODECIMALE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICODECIMALE;
                case TipoGUI2.NUMERICOUDM:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOUDM;
                case TipoGUI2.DATA:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.DATA;
                case TipoGUI2.ETICHETTA:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTA;
                case TipoGUI2.BOTTONE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.BOTTONE;
                case TipoGUI2.CONTROLLOCHECK:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCHECK;
                case TipoGUI2.CONTROLLOCOMBO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCOMBO;
                case TipoGUI2.CONTROLLOASSOCIAZIONE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOASSOCIAZIONE;
                case TipoGUI2.CONTROLLORADIO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLORADIO;
                case TipoGUI2.ETICHETTALINK:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTALINK;
                case TipoGUI2.LISTA:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.LISTA;
                // GRIGLIA, GRIGLIAASSOCIATIVA, DESIGNER, CONTROLLOCOLORE, LETTOREBIO,
                // BOTTONEROTONDO and RAGGRUPPAMENTO have null constants and are absent from
                // ValoriConvertibili and TitoloCampo. Asking for any of them alone throws here.
                case TipoGUI2.GRIGLIA:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.GRIGLIAASSOCIATIVA:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.LISTAALBERO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBERO;
                case TipoGUI2.LISTAALBEROTAB:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBEROTAB;
                case TipoGUI2.ELEMENTOGRAFICO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.ELEMENTOGRAFICO;
                case TipoGUI2.DESIGNER:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.CONTROLLOGRAFICO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGRAFICO;
                case TipoGUI2.COMBOALBERO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.COMBOALBERO;
                case TipoGUI2.CONTROLLOSTAMPA:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOSTAMPA;
                case TipoGUI2.CONTROLLOFILE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOFILE;
                case TipoGUI2.TASTIERATOUCH:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERATOUCH;
                case TipoGUI2.CONTROLLOPLANIMETRICO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPLANIMETRICO;
                case TipoGUI2.CONTROLLOCOLORE:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.CONTROLLOPATH:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPATH;
                case TipoGUI2.TASTIERAPOS:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERAPOS;
                case TipoGUI2.INPUTPOS:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.INPUTPOS;
                case TipoGUI2.LETTOREBIO:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.LETTOREPOS:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.LETTOREPOS;
                case TipoGUI2.CONTENITOREIMMAGINE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTENITOREIMMAGINE;
                case TipoGUI2.MEXALDESK:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.MEXALDESK;
                case TipoGUI2.BARRAPROGRESSIONE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.BARRAPROGRESSIONE;
                case TipoGUI2.PLANNING:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNING;
                case TipoGUI2.PLANNINGADV:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGADV;
                case TipoGUI2.LISTAPLUS:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAPLUS;
                case TipoGUI2.BOTTONEROTONDO:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.CONTROLLOBIOMETRICO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOBIOMETRICO;
                case TipoGUI2.RAGGRUPPAMENTO:
                    throw new System.InvalidCastException(("Il valore " 
                                    + (tipoGUI2.ToString() + " non possiede una propria conversione TitoloCampo.")));
                case TipoGUI2.CONTROLLOMESSAGEBOX:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOMESSAGEBOX;
                case TipoGUI2.PLANNINGTIMELINE:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGTIMELINE;
                case TipoGUI2.COMPONENTERFID:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.COMPONENTERFID;
                case TipoGUI2.CONTROLLOWEBCAM:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOWEBCAM;
                case TipoGUI2.CONTROLLOQUESTIONARIO:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOQUESTIONARIO;
                case TipoGUI2.CONTROLLOGALLERIAIMMAGINI:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGALLERIAIMMAGINI;
                case TipoGUI2.EDITORHTML:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.EDITORHTML;
                case TipoGUI2.BROWSER:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.BROWSER;
                case TipoGUI2.CASHMATIC:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.CASHMATIC;
                case TipoGUI2.BARCODESCANNER:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.BARCODESCANNER;
                case TipoGUI2.PLANNINGDG:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGDG;
                case TipoGUI2.DISPLAYPOS:
                    return frwsysLivelloMetaTipoGUI2TitoloCampo.DISPLAYPOS;
            }
            // Reached only for a value that matches no case, such as a combination of several
            // kinds. The null tells ToTitoloCampo to build a "|"-separated title.
            return null;
        }
        
        /// <summary>
        ///Restituisce il valore costante TitoloCampo dell'enumerazione TipoGUI2.
        ///</summary>
        /// <param name="tipoGUI2">Valore dell'enumerazione.</param>
        /// <returns>Valore costante TitoloCampo dell'enumerazione, in formato stringa.</returns>
        /// <exception cref="InvalidCastException"></exception>
        public static string ToTitoloCampo(this TipoGUI2 tipoGUI2) {
            // A single kind with a title returns at once. Kinds without a title have already
            // thrown inside mToTitoloCampo, so only combined or undefined values go on.
            string value = mToTitoloCampo(tipoGUI2);
            if ((value != null)) {
                return value;
            }
            // 53 is only the starting capacity, not a limit.
            Stack<TipoGUI2> tipoGUI2Stack = new Stack<TipoGUI2>(53);
            // A kind is collected when it shares any bit with the input. Kinds outside
            // ValoriConvertibili are never collected, so their bits add nothing to the combined
            // title.
            foreach (TipoGUI2 enumValue in frwsysLivelloMetaTipoGUI2TitoloCampo.ValoriConvertibili) {
                if ((tipoGUI2 & enumValue) != 0) {
                    tipoGUI2Stack.Push(enumValue);
                }
            }
            // None of the input's bits belong to a kind with a title, so there is nothing to
            // write.
            if ((tipoGUI2Stack.Count == 0)) {
                throw new System.InvalidCastException(("Tipo " 
                                + (tipoGUI2.ToString() + " non riconosciuto.")));
            }
            // The capacity is a starting size only; the builder grows as titles are appended.
            StringBuilder builder = new StringBuilder(tipoGUI2Stack.Count);
            string conversion;
            // Kinds are pushed in array order and popped in reverse, so the last matching kind in
            // ValoriConvertibili is written first with no leading separator. If only the bits of
            // ALFANUMERICO and DATA are set, the result is "Data|Alfanumerico".
            while ((tipoGUI2Stack.Count > 0)) {
                conversion = mToTitoloCampo(tipoGUI2Stack.Pop());
                if ((conversion != null)) {
                    builder.Append(conversion);
                    break;
                }
            }
            // Enumerating a Stack also runs from the top, so the remaining kinds keep reverse
            // array order. Each is a single kind, so this call returns its constant through the
            // switch.
            foreach (TipoGUI2 enumValue in tipoGUI2Stack) {
                conversion = enumValue.ToTitoloCampo();
                if ((conversion != null)) {
                    // The separator goes before each later title, which gives no leading or
                    // trailing "|".
                    builder.Append("|");
                    builder.Append(conversion);
                }
            }
            return builder.ToString();
        }
        
        /// <summary>
        ///Restituisce il valore costante TitoloCampo dell'enumerazione TipoGUI2.
        ///</summary>
        /// <param name="tipoGUI2">Valore dell'enumerazione.</param>
        /// <returns>Valore costante TitoloCampo dell'enumerazione, in formato stringa.</returns>
        /// <exception cref="InvalidCastException"></exception>
        public static string ToTitoloCampo(this TipoGUI2? tipoGUI2) {
            // A missing value maps to a null title rather than an exception.
            if (!(tipoGUI2.HasValue)) {
                return default(string);
            }
            return tipoGUI2.Value.ToTitoloCampo();
        }
        
        /// <summary>
        ///Restituisce il valore dell'enumerazione TipoGUI2 corrispondente al valore costante TitoloCampo.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <param name="stringComparison">Un valore di enumerazione che determina le regole di confronto da utilizzare per la stringa.</param>
        /// <returns>Valore dell'enumerazione corrispondente al valore TitoloCampo.</returns>
        /// <exception cref="InvalidCastException"></exception>
        private static TipoGUI2 mToEnum(string value, System.StringComparison stringComparison) {
            // Null and empty text cannot name a kind, so both are rejected before any comparison.
            if (String.IsNullOrEmpty(value)) {
                throw new System.InvalidCastException("il valore di enumerazione null o String.Empty non è convertibile in nessun valore TitoloCampo per l\'enumerazione TipoGUI2.");
            }
            // The first matching title wins. Only titles in the TitoloCampo array are tested, so
            // the kinds without a title can never come out of this method.
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ALFANUMERICO, stringComparison)) {
                return TipoGUI2.ALFANUMERICO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOPIENO, stringComparison)) {
                return TipoGUI2.NUMERICOPIENO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOINTERO, stringComparison)) {
                return TipoGUI2.NUMERICOINTERO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICODECIMALE, stringComparison)) {
                return TipoGUI2.NUMERICODECIMALE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOUDM, stringComparison)) {
                return TipoGUI2.NUMERICOUDM;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.DATA, stringComparison)) {
                return TipoGUI2.DATA;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTA, stringComparison)) {
                return TipoGUI2.ETICHETTA;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BOTTONE, stringComparison)) {
                return TipoGUI2.BOTTONE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCHECK, stringComparison)) {
                return TipoGUI2.CONTROLLOCHECK;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCOMBO, stringComparison)) {
                return TipoGUI2.CONTROLLOCOMBO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOASSOCIAZIONE, stringComparison)) {
                return TipoGUI2.CONTROLLOASSOCIAZIONE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLORADIO, stringComparison)) {
                return TipoGUI2.CONTROLLORADIO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTALINK, stringComparison)) {
                return TipoGUI2.ETICHETTALINK;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTA, stringComparison)) {
                return TipoGUI2.LISTA;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBERO, stringComparison)) {
                return TipoGUI2.LISTAALBERO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBEROTAB, stringComparison)) {
                return TipoGUI2.LISTAALBEROTAB;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ELEMENTOGRAFICO, stringComparison)) {
                return TipoGUI2.ELEMENTOGRAFICO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGRAFICO, stringComparison)) {
                return TipoGUI2.CONTROLLOGRAFICO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.COMBOALBERO, stringComparison)) {
                return TipoGUI2.COMBOALBERO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOSTAMPA, stringComparison)) {
                return TipoGUI2.CONTROLLOSTAMPA;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOFILE, stringComparison)) {
                return TipoGUI2.CONTROLLOFILE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERATOUCH, stringComparison)) {
                return TipoGUI2.TASTIERATOUCH;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPLANIMETRICO, stringComparison)) {
                return TipoGUI2.CONTROLLOPLANIMETRICO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPATH, stringComparison)) {
                return TipoGUI2.CONTROLLOPATH;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERAPOS, stringComparison)) {
                return TipoGUI2.TASTIERAPOS;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.INPUTPOS, stringComparison)) {
                return TipoGUI2.INPUTPOS;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LETTOREPOS, stringComparison)) {
                return TipoGUI2.LETTOREPOS;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTENITOREIMMAGINE, stringComparison)) {
                return TipoGUI2.CONTENITOREIMMAGINE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.MEXALDESK, stringComparison)) {
                return TipoGUI2.MEXALDESK;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BARRAPROGRESSIONE, stringComparison)) {
                return TipoGUI2.BARRAPROGRESSIONE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNING, stringComparison)) {
                return TipoGUI2.PLANNING;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGADV, stringComparison)) {
                return TipoGUI2.PLANNINGADV;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAPLUS, stringComparison)) {
                return TipoGUI2.LISTAPLUS;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOBIOMETRICO, stringComparison)) {
                return TipoGUI2.CONTROLLOBIOMETRICO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOMESSAGEBOX, stringComparison)) {
                return TipoGUI2.CONTROLLOMESSAGEBOX;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGTIMELINE, stringComparison)) {
                return TipoGUI2.PLANNINGTIMELINE;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.COMPONENTERFID, stringComparison)) {
                return TipoGUI2.COMPONENTERFID;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOWEBCAM, stringComparison)) {
                return TipoGUI2.CONTROLLOWEBCAM;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOQUESTIONARIO, stringComparison)) {
                return TipoGUI2.CONTROLLOQUESTIONARIO;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGALLERIAIMMAGINI, stringComparison)) {
                return TipoGUI2.CONTROLLOGALLERIAIMMAGINI;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.EDITORHTML, stringComparison)) {
                return TipoGUI2.EDITORHTML;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BROWSER, stringComparison)) {
                return TipoGUI2.BROWSER;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CASHMATIC, stringComparison)) {
                return TipoGUI2.CASHMATIC;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BARCODESCANNER, stringComparison)) {
                return TipoGUI2.BARCODESCANNER;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGDG, stringComparison)) {
                return TipoGUI2.PLANNINGDG;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.DISPLAYPOS, stringComparison)) {
                return TipoGUI2.DISPLAYPOS;
            }
            // The thrown message includes the rejected text, which makes a bad segment visible
            // when this is called from the combined parser.
            throw new System.InvalidCastException("il valore " + value + " non è un valore di TitoloCampo valido per l\'enumerazione TipoGUI2.");
        }
        
        /// <summary>
        ///Restituisce true se la stringa passata in ingresso corrisponde ad un valore costante dell'enumerazione TipoGUI2.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <returns>True se il valore stringa corrisponde ad un valore dell'enumerazione; in caso contrario, False.</returns>
        private static bool mIs(string value, System.StringComparison stringComparison) {
            // Unlike mToEnum, unknown, null or empty text gives false here and never throws.
            if (String.IsNullOrEmpty(value)) {
                return false;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ALFANUMERICO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOPIENO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOINTERO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICODECIMALE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.NUMERICOUDM, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.DATA, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTA, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BOTTONE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCHECK, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOCOMBO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOASSOCIAZIONE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLORADIO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ETICHETTALINK, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTA, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBERO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAALBEROTAB, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.ELEMENTOGRAFICO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGRAFICO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.COMBOALBERO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOSTAMPA, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOFILE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERATOUCH, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPLANIMETRICO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOPATH, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.TASTIERAPOS, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.INPUTPOS, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LETTOREPOS, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTENITOREIMMAGINE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.MEXALDESK, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BARRAPROGRESSIONE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNING, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGADV, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.LISTAPLUS, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOBIOMETRICO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOMESSAGEBOX, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGTIMELINE, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.COMPONENTERFID, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOWEBCAM, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOQUESTIONARIO, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CONTROLLOGALLERIAIMMAGINI, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.EDITORHTML, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BROWSER, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.CASHMATIC, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.BARCODESCANNER, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.PLANNINGDG, stringComparison)) {
                return true;
            }
            if (value.Equals(frwsysLivelloMetaTipoGUI2TitoloCampo.DISPLAYPOS, stringComparison)) {
                return true;
            }
            return false;
        }
        
        /// <summary>
        ///Restituisce il valore dell'enumerazione TipoGUI2 corrispondente al valore costante TitoloCampo.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <returns>Valore dell'enumerazione corrispondente alla stringa passata in ingresso.</returns>
        /// <exception cref="InvalidCastException"></exception>
        public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampo(this string value) {
            // Ordinal comparison is case-sensitive, so "data" does not match "Data".
            return value.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampo(System.StringComparison.Ordinal);
        }
        
        /// <summary>
        ///Restituisce il valore dell'enumerazione TipoGUI2 corrispondente al valore costante TitoloCampo.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <param name="stringComparison">Un valore di enumerazione che determina le regole di confronto da utilizzare per la stringa.</param>
        /// <returns>Valore dell'enumerazione corrispondente alla stringa passata in ingresso.</returns>
        /// <exception cref="InvalidCastException"></exception>
        public static TipoGUI2 ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampo(this string value, System.StringComparison stringComparison) {
            // Text with a "|" is treated as a combination of titles. Segments are not trimmed, so
            // "Data | Alfanumerico" fails on "Data " and on " Alfanumerico".
            if ((!(String.IsNullOrEmpty(value)) && value.Contains("|"))) {
                // Splitting text that contains "|" always yields at least two segments. An empty
                // segment, as in "Data|" or "|Data", reaches mToEnum as empty text and throws.
                string[] enumStrings = value.Split('|');
                TipoGUI2? result = default(TipoGUI2?);
                TipoGUI2? temp;
                foreach (string enumString in enumStrings) {
                    try {
                        temp = mToEnum(enumString, stringComparison);
                    }
                    catch (System.Exception ex) {
                        // The whole input and the failing segment are reported together, and the
                        // original exception is kept as the inner exception.
                        throw new System.InvalidCastException(("il valore di enumerazione " 
                                        + (value + (" contiene il valore " 
                                        + (enumString + " che non corrispone ad un TitoloCampo valido per l\'enumerazione TipoGUI2.")))), ex);
                    }
                    // The first segment seeds the result and later ones are OR-ed in.
                    // "Alfanumerico|Data" and "Data|Alfanumerico" therefore give the same value,
                    // and a repeated title changes nothing.
                    if (!(result.HasValue)) {
                        result = temp;
                    }
                    else {
                        result |= temp;
                    }
                }
                // Every segment either assigned a value or threw, so result always has a value
                // here.
                return result.Value;
            }
            // Text without "|", including null and empty, goes straight to mToEnum, which throws
            // for null, empty or unknown text.
            return mToEnum(value, stringComparison);
        }
        
        /// <summary>
        ///Restituisce il valore dell'enumerazione TipoGUI2 corrispondente al valore costante TitoloCampo.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <returns>Valore dell'enumerazione corrispondente alla stringa passata in ingresso.</returns>
        /// <exception cref="InvalidCastException"></exception>
        public static TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampoNullable(this string value) {
            return value.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampoNullable(System.StringComparison.Ordinal);
        }
        
        /// <summary>
        ///Restituisce il valore dell'enumerazione TipoGUI2 corrispondente al valore costante TitoloCampo.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <param name="stringComparison">Un valore di enumerazione che determina le regole di confronto da utilizzare per la stringa.</param>
        /// <returns>Valore dell'enumerazione corrispondente alla stringa passata in ingresso.</returns>
        /// <exception cref="InvalidCastException"></exception>
        public static TipoGUI2? ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampoNullable(this string value, System.StringComparison stringComparison) {
            // Only null and empty text become null. Any other text that is not a valid title still
            // throws, as in the non-nullable variant.
            if (String.IsNullOrEmpty(value)) {
                return default(TipoGUI2?);
            }
            return value.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampo(stringComparison);
        }
        
        /// <summary>
        ///Restituisce true se la stringa corrisponde ad un valore costante dell'enumerazione TipoGUI2.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <returns>True se il valore stringa corrisponde ad un valore dell'enumerazione; in caso contrario, False.</returns>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloCampo(this string value) {
            return value.IsfrwsysLivelloMetaTipoGUI2TitoloCampo(System.StringComparison.Ordinal);
        }
        
        /// <summary>
        ///Restituisce true se la stringa corrisponde ad un valore costante dell'enumerazione TipoGUI2.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <param name="stringComparison">Un valore di enumerazione che determina le regole di confronto da utilizzare per la stringa.</param>
        /// <returns>True se il valore stringa corrisponde ad un valore dell'enumerazione; in caso contrario, False.</returns>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloCampo(this string value, System.StringComparison stringComparison) {
            // An empty segment anywhere makes the whole text invalid, as with "Data|" or "|Data".
            // The rule matches the parser, so text accepted here converts without throwing.
            if (String.IsNullOrEmpty(value)) {
                return false;
            }
            if (!(value.Contains("|"))) {
                return mIs(value, stringComparison);
            }
            // Every segment must be a title on its own. Segments are not trimmed, and duplicates
            // are allowed.
            string[] enumStrings = value.Split('|');
            foreach (string enumString in enumStrings) {
                if (!(mIs(enumString, stringComparison))) {
                    return false;
                }
            }
            return true;
        }
        
        /// <summary>
        ///Restituisce true se la stringa corrisponde ad un valore costante dell'enumerazione TipoGUI2 ed è uguale al valore stringa corrispondente alla costante dell'enumerazione.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <param name="tipoGUI2">Valore di enumerazione da confrontare con la stringa.</param>
        /// <returns>True se il valore stringa corrisponde ad un valore dell'enumerazione ed è uguale al valore stringa corrispondente alla costante dell'enumerazione; in caso contrario, False.</returns>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloCampo(this string value, TipoGUI2 tipoGUI2) {
            return value.IsfrwsysLivelloMetaTipoGUI2TitoloCampo(tipoGUI2, System.StringComparison.Ordinal);
        }
        
        /// <summary>
        ///Restituisce true se la stringa corrisponde ad un valore costante dell'enumerazione TipoGUI2 ed è uguale al valore stringa corrispondente alla costante dell'enumerazione.
        ///</summary>
        /// <param name="value">Valore TitoloCampo in formato stringa.</param>
        /// <param name="tipoGUI2">Valore di enumerazione da confrontare con la stringa.</param>
        /// <param name="stringComparison">Un valore di enumerazione che determina le regole di confronto da utilizzare per la stringa.</param>
        /// <returns>True se il valore stringa corrisponde ad un valore dell'enumerazione ed è uguale al valore stringa corrispondente alla costante dell'enumerazione; in caso contrario, False.</returns>
        public static bool IsfrwsysLivelloMetaTipoGUI2TitoloCampo(this string value, TipoGUI2 tipoGUI2, System.StringComparison stringComparison) {
            // Null or empty text never equals a kind. This check returns false before
            // ToTitoloCampo is called.
            if (String.IsNullOrEmpty(value)) {
                return false;
            }
            if (!(value.Contains("|"))) {
                // Single titles are compared as text. ToTitoloCampo throws InvalidCastException
                // for a kind without a title, and that exception is not caught here.
                return value.Equals(tipoGUI2.ToTitoloCampo(), stringComparison);
            }
            // Combined text is parsed and compared as an enum value. This way the order of the
            // segments does not matter: "Data|Alfanumerico" matches the same value as
            // "Alfanumerico|Data".
            TipoGUI2 convertedValue;
            try {
                convertedValue = value.ToEnumFromfrwsysLivelloMetaTipoGUI2TitoloCampo(stringComparison);
            }
            catch {
                // Any parse failure means the text cannot equal the kind, so it reports false
                // instead of throwing.
                return false;
            }
            return (convertedValue == tipoGUI2);
        }
    }
}
