/*
 * Holder with public fields that pairs an IsStatica flag with a DisposizioneFinestra value.
 */
using ComFacadeGUI;
using ComFacadeGUI.FacadeComune;

namespace Utility
{
	public class ProprietaFinestra
	{
		public bool IsStatica;
		public DisposizioneFinestra Disposizione;
	}
}
