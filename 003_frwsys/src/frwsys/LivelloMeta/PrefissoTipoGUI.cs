/*
 * Maps each value of the TipoGUI2 control-type enumeration to a short text prefix, held as string
 * constants on a struct that carries no instance data. GetPrefissoTipoGui holds the only logic: a
 * switch picks the constant for the given type and returns it. A null type, or a type with no
 * case, yields an empty string rather than an exception, so callers must treat an empty result as
 * "no prefix".
 */
namespace frwsys.LivelloMeta
{
    public struct PrefissoTipoGUI
    {
        /// <summary>
        /// All values are distinct, but several are the leading characters of others: E of EG; B of
        /// BP and BRW; L of LNK, LAT, LB and LPOS; CB of CBA; DG of DGA; PL of PLADV, PLT and
        /// PLANIM. Any check that recognizes a prefix by how a name starts must therefore try
        /// longer prefixes before shorter ones, or CBA would be read as CB.
        /// </summary>
        public const string PREFISSOCONTROLLOCOMBO = "CB";
        public const string PREFISSOCOMBOALBERO = "CBA";
        public const string PREFISSOALFANUMERICO = "ALFA";
        public const string PREFISSOBOTTONE = "B";
        public const string PREFISSOCONTROLLOASSOC = "CA";
        public const string PREFISSOCONTROLLOFILE = "CF";
        public const string PREFISSOCONTROLLORADIO = "CR";
        public const string PREFISSOCONTROLLOCHECK = "CK";
        public const string PREFISSODATA = "DATA";
        public const string PREFISSOELEMGRAFICO = "EG";
        public const string PREFISSOETICHETTA = "E";
        public const string PREFISSOETICHETTALINK = "LNK";
        public const string PREFISSOGRIGLIA = "DG";
        public const string PREFISSOGRIGLIAASSOCIATIVA = "DGA";
        public const string PREFISSOLISTA = "L";
        public const string PREFISSOLISTAALBERO = "TREE";
        public const string PREFISSOLISTAALBEROLAT = "LAT";
        public const string PREFISSONUMERICODEC = "ND";
        public const string PREFISSONUMERICOPIEN = "NP";
        public const string PREFISSONUMERICOUDM = "NUDM";
        public const string PREFISSONUMERICOINT = "NI";
        public const string PREFISSOCONTROLLOCOLORE = "CC";
        public const string PREFISSOCONTROLLPATH = "PATH";
        public const string PREFISSOTASPOS = "TP";
        public const string PREFISSOINPUTPOS = "IP";
        public const string PREFISSOLETTOREBIO = "LB";
        public const string PREFISSOCONTIMG = "IMG";
        public const string PREFISSOMEXALDESK = "MD";
        public const string PREFISSOLETTOREPOS = "LPOS";
        public const string PREFISSOCASHMATIC = "CM";
        public const string PREFISSOBARRAPROG = "BP";
        public const string PREFISSOPLANNING = "PL";
        public const string PREFISSOPLANNINGADV = "PLADV";
        public const string PREFISSOTASTIERATOUCH = "TTOUCH";
        public const string PREFISSOPLANIMETRICO = "PLANIM";
        public const string PREFISSOCONTROLLOGRAFICO = "CG";
        public const string PREFISSOCONTROLLOSTAMPA = "CS";
        public const string PREFISSORAGGRUPPAMENTO = "RAG";
        public const string PREFISSOCONTROLLOMESSAGEBOX = "MB";
        /// <summary>
        /// This is the only prefix that mixes upper and lower case, so a case-sensitive comparison
        /// tells it apart from CL.
        /// </summary>
        public const string PREFISSOCOLONNA = "Cl";
        public const string PREFISSOPLANNINGTIMELINE = "PLT";
        public const string PREFISSORFID = "RFID";
        public const string PREFISSOWEBCAM = "CW";
        public const string PREFISSOQUESTIONARIO = "Q";
        public const string PREFISSOGALLERIAIMMAGINI = "GI";
        public const string PREFISSOEDITORHTML = "HT";
        public const string PREFISSOBROWSER = "BRW";
        public const string PREFISSOBARCODESCANNER = "SCAN";
        public const string PREFISSOPLANNINGDG = "PDG";
        public const string PREFISSODISPLAYPOS = "DP";

        /// <summary>
        /// Resolves the prefix for a control type with a plain switch. For example,
        /// TipoGUI2.GRIGLIAASSOCIATIVA returns DGA, while null or any TipoGUI2 value without a case
        /// returns an empty string.
        /// </summary>
        public static string GetPrefissoTipoGui(TipoGUI2? tipoControllo)
        {
            // This is the value returned when nothing matches. Every constant is non-null and this
            // default is string.Empty, so the result is never null and a length check is enough to
            // detect an unmapped type.
            string tipoGui = string.Empty;
            // Switching on a Nullable<TipoGUI2> compares against each constant label; null matches
            // none of them and leaves the empty default in place. Every case ends in break, so the
            // order of the cases has no effect.
            switch (tipoControllo)
            {
                // Each case assigns exactly one constant and stops. A TipoGUI2 member added
                // without a matching case here gets an empty string back, with no error raised.
                case TipoGUI2.CONTROLLOCOMBO:
                    tipoGui = PREFISSOCONTROLLOCOMBO;
                    break;
                case TipoGUI2.COMBOALBERO:
                    tipoGui = PREFISSOCOMBOALBERO;
                    break;
                case TipoGUI2.ALFANUMERICO:
                    tipoGui = PREFISSOALFANUMERICO;
                    break;
                case TipoGUI2.BOTTONE:
                    tipoGui = PREFISSOBOTTONE;
                    break;
                case TipoGUI2.CONTROLLOASSOCIAZIONE:
                    tipoGui = PREFISSOCONTROLLOASSOC;
                    break;
                case TipoGUI2.CONTROLLOFILE:
                    tipoGui = PREFISSOCONTROLLOFILE;
                    break;
                case TipoGUI2.CONTROLLOCHECK:
                    tipoGui = PREFISSOCONTROLLOCHECK;
                    break;
                case TipoGUI2.CONTROLLORADIO:
                    tipoGui = PREFISSOCONTROLLORADIO;
                    break;
                case TipoGUI2.DATA:
                    tipoGui = PREFISSODATA;
                    break;
                case TipoGUI2.ELEMENTOGRAFICO:
                    tipoGui = PREFISSOELEMGRAFICO;
                    break;
                case TipoGUI2.ETICHETTA:
                    tipoGui = PREFISSOETICHETTA;
                    break;
                case TipoGUI2.ETICHETTALINK:
                    tipoGui = PREFISSOETICHETTALINK;
                    break;
                case TipoGUI2.GRIGLIA:
                    tipoGui = PREFISSOGRIGLIA;
                    break;
                case TipoGUI2.GRIGLIAASSOCIATIVA:
                    tipoGui = PREFISSOGRIGLIAASSOCIATIVA;
                    break;
                case TipoGUI2.LISTA:
                    tipoGui = PREFISSOLISTA;
                    break;
                case TipoGUI2.LISTAALBERO:
                    tipoGui = PREFISSOLISTAALBERO;
                    break;
                // LISTAALBEROTAB is paired with the LAT constant, not a TAB-named one, so a change
                // on either side needs this pairing checked by hand.
                case TipoGUI2.LISTAALBEROTAB:
                    tipoGui = PREFISSOLISTAALBEROLAT;
                    break;
                case TipoGUI2.NUMERICODECIMALE:
                    tipoGui = PREFISSONUMERICODEC;
                    break;
                case TipoGUI2.NUMERICOPIENO:
                    tipoGui = PREFISSONUMERICOPIEN;
                    break;
                case TipoGUI2.NUMERICOUDM:
                    tipoGui = PREFISSONUMERICOUDM;
                    break;
                case TipoGUI2.NUMERICOINTERO:
                    tipoGui = PREFISSONUMERICOINT;
                    break;
                case TipoGUI2.CONTROLLOCOLORE:
                    tipoGui = PREFISSOCONTROLLOCOLORE;
                    break;
                // The enum member is CONTROLLOPATH while its constant is spelled
                // PREFISSOCONTROLLPATH, so searching by the enum member's name will not find the
                // constant.
                case TipoGUI2.CONTROLLOPATH:
                    tipoGui = PREFISSOCONTROLLPATH;
                    break;
                case TipoGUI2.TASTIERAPOS:
                    tipoGui = PREFISSOTASPOS;
                    break;
                case TipoGUI2.INPUTPOS:
                    tipoGui = PREFISSOINPUTPOS;
                    break;
                case TipoGUI2.LETTOREBIO:
                    tipoGui = PREFISSOLETTOREBIO;
                    break;
                case TipoGUI2.CONTENITOREIMMAGINE:
                    tipoGui = PREFISSOCONTIMG;
                    break;
                case TipoGUI2.MEXALDESK:
                    tipoGui = PREFISSOMEXALDESK;
                    break;
                case TipoGUI2.LETTOREPOS:
                    tipoGui = PREFISSOLETTOREPOS;
                    break;
                case TipoGUI2.CASHMATIC:
                    tipoGui = PREFISSOCASHMATIC;
                    break;
                case TipoGUI2.BARRAPROGRESSIONE:
                    tipoGui = PREFISSOBARRAPROG;
                    break;
                case TipoGUI2.PLANNING:
                    tipoGui = PREFISSOPLANNING;
                    break;
                case TipoGUI2.PLANNINGADV:
                    tipoGui = PREFISSOPLANNINGADV;
                    break;
                case TipoGUI2.TASTIERATOUCH:
                    tipoGui = PREFISSOTASTIERATOUCH;
                    break;
                case TipoGUI2.CONTROLLOPLANIMETRICO:
                    tipoGui = PREFISSOPLANIMETRICO;
                    break;
                case TipoGUI2.CONTROLLOGRAFICO:
                    tipoGui = PREFISSOCONTROLLOGRAFICO;
                    break;
                case TipoGUI2.RAGGRUPPAMENTO:
                    tipoGui = PREFISSORAGGRUPPAMENTO;
                    break;
                case TipoGUI2.CONTROLLOSTAMPA:
                    tipoGui = PREFISSOCONTROLLOSTAMPA;
                    break; 
                case TipoGUI2.CONTROLLOMESSAGEBOX:
                    tipoGui = PREFISSOCONTROLLOMESSAGEBOX;
                    break;
                case TipoGUI2.PLANNINGTIMELINE:
                    tipoGui = PREFISSOPLANNINGTIMELINE;
                    break;
                // COMPONENTERFID uses PREFISSORFID. Unlike most pairs here, the constant name does
                // not repeat the enum member's name.
                case TipoGUI2.COMPONENTERFID:
                    tipoGui = PREFISSORFID;
                    break;
                case TipoGUI2.CONTROLLOWEBCAM:
                    tipoGui = PREFISSOWEBCAM;
                    break;
                case TipoGUI2.CONTROLLOQUESTIONARIO:
                    tipoGui = PREFISSOQUESTIONARIO;
                    break;
                case TipoGUI2.CONTROLLOGALLERIAIMMAGINI:
                    tipoGui = PREFISSOGALLERIAIMMAGINI;
                    break;
                case TipoGUI2.EDITORHTML:
                    tipoGui = PREFISSOEDITORHTML;
                    break; 
                case TipoGUI2.BROWSER:
                    tipoGui = PREFISSOBROWSER;
                    break;
                case TipoGUI2.BARCODESCANNER:
                    tipoGui = PREFISSOBARCODESCANNER;
                    break;
                case TipoGUI2.PLANNINGDG:
                    tipoGui = PREFISSOPLANNINGDG;
                    break;
                case TipoGUI2.DISPLAYPOS:
                    tipoGui = PREFISSODISPLAYPOS;
                    break;
            }
            // Returns either the chosen constant or the empty default; no input makes this method
            // throw.
            return tipoGui;
        }

    }
}
