/*
 * Looks up localized strings by id, caching one ResourceManager per language resource name in a
 * static dictionary shared by all calls.
 */
using System.Collections.Generic;
using System.Resources;
using frwsys;

namespace ComFacadeGUI
{
	/// <summary>
	/// Summary description for Multilingua.
	/// </summary>
	internal class Multilingua
	{
		private static Dictionary<string, ResourceManager> mDictionaryResourceManager = new Dictionary<string,ResourceManager>();
		public Multilingua()
		{
		}
		
		public static string GetRisorsa(string id, Lingua lingua)
		{
			string ret = string.Empty;
			if (string.IsNullOrEmpty(id))
				return string.Empty;

			string chiave = GetChiave(lingua);

			ResourceManager resourceManager;
			if (!mDictionaryResourceManager.ContainsKey(chiave))
			{
				resourceManager = new ResourceManager(chiave, typeof(Multilingua).Assembly);
				mDictionaryResourceManager.Add(chiave, resourceManager);
			}
			else
			{
				resourceManager = mDictionaryResourceManager[chiave];
			}
			ret = resourceManager.GetString(id);

            // A missing or empty string in another language falls back to the Italian resources;
            // the Italian lookup does not recurse again.
            if (string.IsNullOrEmpty(ret) && lingua != Lingua.ITALIANO)
                ret = GetRisorsa(id, Lingua.ITALIANO);

			return ret;		
		}

		private static string GetChiave(Lingua lingua)
		{
			return "ComFacadeGui.MultilinguaFrw.Risorse." + LinguaSigla.GetSigla(lingua);
		}
	}
}
