/*
 * Holds the asterisk separator constant for per-language business values.
 */
using frwsys;

namespace frwsys
{
	public struct CostantiBusiness
	{
		public const string separatoreXLingua = "*";
	}
}
