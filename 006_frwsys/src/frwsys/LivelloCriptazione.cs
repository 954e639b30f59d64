/*
 * Serializable encryption levels, from disabled through medium to high.
 */
using System;

namespace frwsys
{
  [Serializable]
	public enum LivelloCriptazione
	{
		Disabilitata, Media, Alta
	}
}
