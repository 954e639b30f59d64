/*
 * Serializable chart types, numbered implicitly from Linea as 0.
 */
using System;

namespace frwsys
{
  [Serializable]
	public enum TipoGrafico
	{
		Linea, Area, Barra, Torta, Candela, AltoBasso, AltoBassoValori, Polare, Radar, Bolla
	}
}
