/*
 * Plain settable description of a report's key and master columns, ordering and detail flag.
 */
namespace ComFacadeGUI.FacadeComune
{
    public class InfoReport
    {
        public string NomeColonnaChiave { get; set; }
        public string NomeColonnaMaster { get; set; }
        public string Ordinamento { get; set; }
        public bool IsDetail { get; set; }
    }
}
