/*
 * Upper-bound operators 0 and 1; OperatoriOrdinamento has minore 4 and minoreUguale 8, so convert
 * between them by name.
 */
namespace frwsys.LivelloMeta {
	public enum SecondoOrdinamento {
		minore = 0,
		minoreUguale = 1
	}
}
