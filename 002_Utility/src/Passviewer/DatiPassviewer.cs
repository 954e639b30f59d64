/*
 * Holds a version and an address as a serializable value that only has getters; IsNullo marks the
 * value as unusable.
 */
using System;

namespace Utility.Passviewer
{
	[Serializable]
	public struct DatiPassviewer
	{
		string mIndirizzo;
		string mVersione;

		public bool IsNullo
		{
			get
			{
				// A default struct has both fields null, so it counts as null.
				if (string.IsNullOrEmpty(this.Versione) || string.IsNullOrEmpty(this.Indirizzo))
				{
					return true;
				}
				else
				{
					return false;
				}
			}
		}

		public DatiPassviewer(string versione, string indirizzo)
		{
			this.mIndirizzo = indirizzo;
			this.mVersione = versione;
		}

		public string Indirizzo
		{
			get
			{
				return this.mIndirizzo;
			}
		}

		public string Versione
		{
			get
			{
				return this.mVersione;
			}
		}
	}
}
