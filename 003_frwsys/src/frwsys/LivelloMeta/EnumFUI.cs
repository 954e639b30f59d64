/*
 * Declares four enums of kinds: TipoScheda, TipoGriglia, TipoGUI2 and TipologiaAttributoBo2. In
 * the first three, every member has an EnumNome attribute holding its primary name. Most members
 * also have one or more EnumNomeAlternativo attributes, each pairing a category string (such as
 * "EntitaBase", "Titolo", "TitoloCampo" or "TitoloColonna") with a label. TipologiaAttributoBo2
 * has no attributes. No logic runs here, so the attribute strings and the declaration order are
 * the whole contract.
 */
using frwsys;

namespace frwsys.LivelloMeta
{
    /// <summary>
    /// Semplice and DettaglioEntita each have one EntitaBase alternative whose label differs from
    /// the primary name, for example "SchedaSemplice" against "Semplice". Editing one string leaves
    /// the other unchanged.
    /// </summary>
    public enum TipoScheda
    {
        
        /// <summary>
        /// Because no explicit values are given, Semplice is 0, DettaglioEntita is 1 and AUT is 2.
        /// Inserting a member before AUT would renumber it.
        /// </summary>
        [EnumNome("Semplice"), EnumNomeAlternativo("EntitaBase","SchedaSemplice")]
        Semplice,
        
        [EnumNome("DettaglioEntita"), EnumNomeAlternativo("EntitaBase","SchedaEntita")]
        DettaglioEntita,

        /// <summary>
        /// Scheda generata automaticamente, non bindabile.
        /// </summary>
        [EnumNome("AUT")]
        AUT
    }

    /// <summary>
    /// Follows the same pattern as TipoScheda. Each bindable member pairs its EnumNome with a
    /// "Grigliaā€¦" label under EntitaBase, while the final AUT member has only EnumNome and no
    /// EntitaBase alternative.
    /// </summary>
    public enum TipoGriglia
    {
        
        [EnumNome("Semplice"), EnumNomeAlternativo("EntitaBase","GrigliaSemplice")]
        Semplice,
        
        /// <summary>
        /// The primary name "Detail" matches the identifier, and the EntitaBase label adds the
        /// Griglia prefix, giving "GrigliaDetail".
        /// </summary>
        [EnumNome("Detail"),  EnumNomeAlternativo("EntitaBase","GrigliaDetail")]
        Detail,
        
        [EnumNome("Associativa"), EnumNomeAlternativo("EntitaBase","GrigliaAssociativa")]
        Associativa,

        /// <summary>
        /// Griglia generata automaticamente, non bindabile.
        /// </summary>
        [EnumNome("AUT")]
        AUT
    }

    /// <summary>
    /// Each of the 53 members has an EnumNome equal to its own identifier and a "Titolo"
    /// alternative. Only subsets also have "TitoloCampo" or "TitoloColonna". Values follow
    /// declaration order, from ALFANUMERICO = 0 through DATA = 5 to DISPLAYPOS = 52, so add new
    /// members at the end to keep existing numbers stable.
    /// </summary>
    public enum TipoGUI2
    {
        
        /// <summary>
        /// ALFANUMERICO uses the same label under all three categories: TitoloCampo, Titolo and
        /// TitoloColonna.
        /// </summary>
        [EnumNome("ALFANUMERICO"), EnumNomeAlternativo("TitoloCampo","Alfanumerico"), 
        EnumNomeAlternativo("Titolo","Alfanumerico"), EnumNomeAlternativo("TitoloColonna","Alfanumerico")]
        ALFANUMERICO,

        /// <summary>
        /// The four numeric kinds share the "Numerico ā€¦" label pattern and appear in all three
        /// categories, like ALFANUMERICO.
        /// </summary>
        [EnumNome("NUMERICOPIENO"), EnumNomeAlternativo("TitoloCampo","Numerico Pieno"), 
        EnumNomeAlternativo("Titolo","Numerico Pieno"), EnumNomeAlternativo("TitoloColonna","Numerico Pieno")]
        NUMERICOPIENO,
        
        [EnumNome("NUMERICOINTERO"), EnumNomeAlternativo("TitoloCampo","Numerico Intero"), 
        EnumNomeAlternativo("Titolo","Numerico Intero"), EnumNomeAlternativo("TitoloColonna","Numerico Intero")]
        NUMERICOINTERO,
        
        [EnumNome("NUMERICODECIMALE"), EnumNomeAlternativo("TitoloCampo","Numerico Decimale"), 
        EnumNomeAlternativo("Titolo","Numerico Decimale"), EnumNomeAlternativo("TitoloColonna","Numerico Decimale")]
        NUMERICODECIMALE,
        
        [EnumNome("NUMERICOUDM"), EnumNomeAlternativo("TitoloCampo","Numerico UDM"), 
        EnumNomeAlternativo("Titolo","Numerico UDM"), EnumNomeAlternativo("TitoloColonna","Numerico UDM")]
        NUMERICOUDM,

        /// <summary>
        /// DATA has all three categories, while ETICHETTA below it has no TitoloColonna entry.
        /// </summary>
        [EnumNome("DATA"), EnumNomeAlternativo("TitoloCampo","Data"), EnumNomeAlternativo("Titolo","Data"), 
        EnumNomeAlternativo("TitoloColonna","Data")]
        DATA,

        /// <summary>
        /// ETICHETTA has only the TitoloCampo and Titolo labels.
        /// </summary>
        [EnumNome("ETICHETTA"), EnumNomeAlternativo("TitoloCampo","Etichetta"), EnumNomeAlternativo("Titolo","Etichetta")]
        ETICHETTA,

        [EnumNome("BOTTONE"), EnumNomeAlternativo("TitoloCampo","Bottone"), EnumNomeAlternativo("Titolo","Bottone"), 
        EnumNomeAlternativo("TitoloColonna","Bottone")]
        BOTTONE,
        
        [EnumNome("CONTROLLOCHECK"), EnumNomeAlternativo("TitoloCampo","Check"), EnumNomeAlternativo("Titolo","Check"), 
        EnumNomeAlternativo("TitoloColonna","Check")]
        CONTROLLOCHECK,

        [EnumNome("CONTROLLOCOMBO"), EnumNomeAlternativo("TitoloCampo","Combo"), EnumNomeAlternativo("Titolo","Combo"), 
        EnumNomeAlternativo("TitoloColonna","Combo")]
        CONTROLLOCOMBO,

        [EnumNome("CONTROLLOASSOCIAZIONE"), EnumNomeAlternativo("TitoloCampo","Controllo Associazione"), 
        EnumNomeAlternativo("Titolo","Controllo Associazione"), EnumNomeAlternativo("TitoloColonna","Controllo Associazione")]
        CONTROLLOASSOCIAZIONE,
                
        /// <summary>
        /// CONTROLLORADIO has no TitoloColonna entry, unlike the check and combo controls above it.
        /// </summary>
        [EnumNome("CONTROLLORADIO"),  EnumNomeAlternativo("TitoloCampo","Radio"), EnumNomeAlternativo("Titolo","Radio")]
        CONTROLLORADIO,
        
        [EnumNome("ETICHETTALINK"), EnumNomeAlternativo("TitoloCampo","Etichetta Link"), 
        EnumNomeAlternativo("Titolo","Etichetta Link")]
        ETICHETTALINK,

        [EnumNome("LISTA"), EnumNomeAlternativo("TitoloCampo","Lista"), EnumNomeAlternativo("Titolo","Lista")]
        LISTA,

        /// <summary>
        /// GRIGLIA and GRIGLIAASSOCIATIVA use the TitoloGriglia category where the other members
        /// use TitoloCampo.
        /// </summary>
        [EnumNome("GRIGLIA"), EnumNomeAlternativo("TitoloGriglia","Griglia"), EnumNomeAlternativo("Titolo","Griglia")]
        GRIGLIA,

        [EnumNome("GRIGLIAASSOCIATIVA"), EnumNomeAlternativo("TitoloGriglia","Griglia Associativa"), 
        EnumNomeAlternativo("Titolo","Griglia Associativa")]
        GRIGLIAASSOCIATIVA,

        /// <summary>
        /// LISTAALBERO has a TitoloColonna label, but LISTAALBEROTAB below it does not.
        /// </summary>
        [EnumNome("LISTAALBERO"), EnumNomeAlternativo("TitoloCampo","Lista Albero"), 
        EnumNomeAlternativo("Titolo","Lista Albero"), EnumNomeAlternativo("TitoloColonna","Lista Albero")]
        LISTAALBERO,

        [EnumNome("LISTAALBEROTAB"), EnumNomeAlternativo("TitoloCampo","Lista Albero Tab"), 
        EnumNomeAlternativo("Titolo","Lista Albero Tab")]
        LISTAALBEROTAB,

        [EnumNome("ELEMENTOGRAFICO"), EnumNomeAlternativo("TitoloCampo","Elemento Grafico"), 
        EnumNomeAlternativo("Titolo","Elemento Grafico")]
        ELEMENTOGRAFICO,
        
        /// <summary>
        /// DESIGNER has no TitoloCampo or TitoloColonna label, only Titolo.
        /// </summary>
        [EnumNome("DESIGNER"), EnumNomeAlternativo("Titolo","Designer")]
        DESIGNER,

        [EnumNome("CONTROLLOGRAFICO"), EnumNomeAlternativo("TitoloCampo","Grafico"), 
        EnumNomeAlternativo("Titolo","Grafico")]
        CONTROLLOGRAFICO,

        [EnumNome("COMBOALBERO"), EnumNomeAlternativo("TitoloCampo","Combo Albero"), 
        EnumNomeAlternativo("Titolo","Combo Albero"), EnumNomeAlternativo("TitoloColonna","Combo Albero")]
        COMBOALBERO,

        [EnumNome("CONTROLLOSTAMPA"), EnumNomeAlternativo("TitoloCampo","Controllo Stampa"), 
        EnumNomeAlternativo("Titolo","Controllo Stampa")]
        CONTROLLOSTAMPA,

        [EnumNome("CONTROLLOFILE"), EnumNomeAlternativo("TitoloCampo","Controllo File"), 
        EnumNomeAlternativo("Titolo","Controllo File")]
        CONTROLLOFILE,

        [EnumNome("TASTIERATOUCH"), EnumNomeAlternativo("TitoloCampo","Tastiera Touch"), 
        EnumNomeAlternativo("Titolo","Tastiera Touch")]
        TASTIERATOUCH,

        [EnumNome("CONTROLLOPLANIMETRICO"), EnumNomeAlternativo("TitoloCampo","Controllo Planimetrico"), 
        EnumNomeAlternativo("Titolo","Controllo Planimetrico")]
        CONTROLLOPLANIMETRICO,

        /// <summary>
        /// CONTROLLOCOLORE has no TitoloCampo entry. It uses the TitoloGUICampo category instead,
        /// alongside Titolo and TitoloColonna.
        /// </summary>
        [EnumNome("CONTROLLOCOLORE"), 
        EnumNomeAlternativo("Titolo","Controllo Colore"), EnumNomeAlternativo("TitoloColonna","Controllo Colore"), 
        EnumNomeAlternativo("TitoloGUICampo", "Controllo Colore")]
        CONTROLLOCOLORE,

        [EnumNome("CONTROLLOPATH"), EnumNomeAlternativo("TitoloCampo","Controllo Path"), 
        EnumNomeAlternativo("Titolo","Controllo Path"), EnumNomeAlternativo("TitoloColonna","Controllo Path")]
        CONTROLLOPATH,

        [EnumNome("TASTIERAPOS"), EnumNomeAlternativo("TitoloCampo","Tastiera POS"), 
        EnumNomeAlternativo("Titolo","Tastiera POS")]
        TASTIERAPOS,

        [EnumNome("INPUTPOS"), EnumNomeAlternativo("TitoloCampo","Input POS"), EnumNomeAlternativo("Titolo","Input POS"), 
        EnumNomeAlternativo("TitoloColonna","Input POS")]
        INPUTPOS,

        /// <summary>
        /// Like CONTROLLOCOLORE, LETTOREBIO uses TitoloGUICampo rather than TitoloCampo. Its label,
        /// "Lettore Biometrico", differs from the identifier's abbreviation.
        /// </summary>
        [EnumNome("LETTOREBIO"), 
        EnumNomeAlternativo("Titolo","Lettore Biometrico"), EnumNomeAlternativo("TitoloGUICampo","Lettore Biometrico")]
        LETTOREBIO,

        [EnumNome("LETTOREPOS"), EnumNomeAlternativo("TitoloCampo","Lettore POS"), EnumNomeAlternativo("Titolo","Lettore POS")]
        LETTOREPOS,

        [EnumNome("CONTENITOREIMMAGINE"), EnumNomeAlternativo("TitoloCampo","Contenitore Immagine"), 
        EnumNomeAlternativo("Titolo","Contenitore Immagine")]
        CONTENITOREIMMAGINE,

        [EnumNome("MEXALDESK"), EnumNomeAlternativo("TitoloCampo","Mexal Desk"), EnumNomeAlternativo("Titolo","Mexal Desk")]
        MEXALDESK,

        [EnumNome("BARRAPROGRESSIONE"), EnumNomeAlternativo("TitoloCampo","Barra Progressione"), 
        EnumNomeAlternativo("Titolo","Barra Progressione")]
        BARRAPROGRESSIONE,

        [EnumNome("PLANNING"), EnumNomeAlternativo("TitoloCampo","Planning"), EnumNomeAlternativo("Titolo","Planning")]
        PLANNING,

        [EnumNome("PLANNINGADV"), EnumNomeAlternativo("TitoloCampo","Planning ADV"), EnumNomeAlternativo("Titolo","Planning ADV")]
        PLANNINGADV,

        [EnumNome("LISTAPLUS"), EnumNomeAlternativo("TitoloCampo","Lista Plus"), EnumNomeAlternativo("Titolo","Lista Plus"), 
        EnumNomeAlternativo("TitoloColonna","Lista Plus")]
        LISTAPLUS,

        /// <summary>
        /// BOTTONEROTONDO has only a Titolo label, with no TitoloCampo or TitoloColonna.
        /// </summary>
        [EnumNome("BOTTONEROTONDO"), EnumNomeAlternativo("Titolo","Bottone Rotondo")]
        BOTTONEROTONDO,

        /// <summary>
        /// CONTROLLOBIOMETRICO has all three standard categories, unlike LETTOREBIO.
        /// </summary>
        [EnumNome("CONTROLLOBIOMETRICO"), EnumNomeAlternativo("TitoloCampo","Controllo Biometrico"), 
        EnumNomeAlternativo("Titolo","Controllo Biometrico"), EnumNomeAlternativo("TitoloColonna","Controllo Biometrico")]
        CONTROLLOBIOMETRICO,

        /// <summary>
        /// RAGGRUPPAMENTO has only a Titolo label.
        /// </summary>
        [EnumNome("RAGGRUPPAMENTO"), EnumNomeAlternativo("Titolo","Raggruppamento")]
        RAGGRUPPAMENTO,

        /// <summary>
        /// The label "MessageBox" keeps the identifier's casing rather than the spaced wording used
        /// by most other labels.
        /// </summary>
        [EnumNome("CONTROLLOMESSAGEBOX"), EnumNomeAlternativo("TitoloCampo","MessageBox"), EnumNomeAlternativo("Titolo","MessageBox")]
        CONTROLLOMESSAGEBOX,

        [EnumNome("PLANNINGTIMELINE"), EnumNomeAlternativo("TitoloCampo","Planning Timeline"), 
        EnumNomeAlternativo("Titolo","Planning Timeline")]
        PLANNINGTIMELINE,

        [EnumNome("COMPONENTERFID"), EnumNomeAlternativo("TitoloCampo","Componente RFID"), EnumNomeAlternativo("Titolo","Componente RFID")]
        COMPONENTERFID,

        [EnumNome("CONTROLLOWEBCAM"), EnumNomeAlternativo("TitoloCampo","Webcam"), EnumNomeAlternativo("Titolo","Webcam")]
        CONTROLLOWEBCAM,

        [EnumNome("CONTROLLOQUESTIONARIO"), EnumNomeAlternativo("TitoloCampo","Questionario"), EnumNomeAlternativo("Titolo","Questionario")]
        CONTROLLOQUESTIONARIO,

        [EnumNome("CONTROLLOGALLERIAIMMAGINI"), EnumNomeAlternativo("TitoloCampo","Galleria Immagini"), 
        EnumNomeAlternativo("Titolo","Galleria Immagini")]
        CONTROLLOGALLERIAIMMAGINI,

        [EnumNome("EDITORHTML"), EnumNomeAlternativo("TitoloCampo","Editor HTML"), EnumNomeAlternativo("Titolo","Editor HTML")]
        EDITORHTML,

        [EnumNome("BROWSER"), EnumNomeAlternativo("TitoloCampo","Browser"), EnumNomeAlternativo("Titolo","Browser")]
        BROWSER,

        [EnumNome("CASHMATIC"), EnumNomeAlternativo("TitoloCampo","CashMatic"), EnumNomeAlternativo("Titolo","CashMatic")]
        CASHMATIC,

        [EnumNome("BARCODESCANNER"), EnumNomeAlternativo("TitoloCampo","Barcode scanner"), EnumNomeAlternativo("Titolo","Barcode scanner")]
        BARCODESCANNER,

        [EnumNome("PLANNINGDG"), EnumNomeAlternativo("TitoloCampo","Planning DG"), EnumNomeAlternativo("Titolo","Planning DG")]
        PLANNINGDG,

        /// <summary>
        /// DISPLAYPOS is the last member, with value 52. Any member added after it leaves every
        /// existing value unchanged.
        /// </summary>
        [EnumNome("DISPLAYPOS"), EnumNomeAlternativo("TitoloCampo","Display POS"), EnumNomeAlternativo("Titolo","Display POS")]
        DISPLAYPOS
    }

    /// <summary>
    /// TipologiaAttributoBo2 has lowercase members and no EnumNome or EnumNomeAlternativo
    /// attributes, so its only names are the identifiers themselves.
    /// </summary>
    public enum TipologiaAttributoBo2
    {
        /// <summary>
        /// By declaration order, nativo = 0, entita = 1, lista = 2, multilingua = 3 and
        /// numeratoredetail = 4.
        /// </summary>
        nativo, 
        entita, 
        lista,
        multilingua, 
        numeratoredetail
    }
}
