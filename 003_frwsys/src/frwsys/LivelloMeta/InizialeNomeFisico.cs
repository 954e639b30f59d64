/*
 * Choice of initial-letter case; maiuscola, at 0, is the default value.
 */
namespace frwsys.LivelloMeta {
	public enum InizialeNomeFisico {
		maiuscola = 0,
		minuscola = 1
	}
}
