/*
 * Reports whether a TipoDipendenzaGAVC value is one of two obsolete kinds:
 * DipendenzaCampoEsternoScheda or DipendenzaCampoInternoScheda.
 */
namespace frwfui
{
	public static class TipoDipendenzaGAVCNome
	{
		public static bool IsTipologiaDipendenzaGAVCObsoleta(TipoDipendenzaGAVC dipendenzaCorrente)
		{
			if (dipendenzaCorrente == TipoDipendenzaGAVC.DipendenzaCampoEsternoScheda
				||
				dipendenzaCorrente == TipoDipendenzaGAVC.DipendenzaCampoInternoScheda
				)
			{
				return true;
			}
			return false;
		}
	}
}
