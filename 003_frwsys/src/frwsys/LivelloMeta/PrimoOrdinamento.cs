/*
 * Lower-bound operators 0 and 1; OperatoriOrdinamento gives maggioreUguale the value 2, so convert
 * between them by name.
 */
namespace frwsys.LivelloMeta {
	public enum PrimoOrdinamento {
		maggiore = 0,
		maggioreUguale = 1
	}
}
