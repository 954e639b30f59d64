/*
 * Looks up localized strings. For a language it builds a resource base name from the language's
 * three-letter code, creates a ResourceManager on this assembly the first time that name is seen,
 * and caches it in a static dictionary shared by all callers. When the lookup gives null or empty
 * for a non-Italian language, the same id is retried in Italian. Italian itself is never retried,
 * which ends the recursion.
 */
using System.Collections.Generic;
using System.Text;
using System.Resources;

namespace garbeTo
{
    public class Multilingua
    {
        private static Dictionary<string, ResourceManager> mDictionaryResourceManager = new Dictionary<string, ResourceManager>();

        /// <param name="id">
        /// Identificativo 
        /// </param>
        public static string GetRisorsa(string id, EnumLingua lingua)
        {
            // chiave combinazione tra lingua ed assembly in quanto dimensione libreria puo' contenere multi gestori
            string res = string.Empty;
            if(string.IsNullOrEmpty(id))
            {
                return string.Empty;
            }
            string chiave = GetChiave(lingua);
            ResourceManager res1;

            if (!mDictionaryResourceManager.ContainsKey(chiave))
            {
                res1 = new ResourceManager(chiave, typeof(Multilingua).Assembly);
                mDictionaryResourceManager.Add(chiave, res1);
            }
            else
            {
                res1 = mDictionaryResourceManager[chiave];
            }

            res = res1.GetString(id);
            if (string.IsNullOrEmpty(res) && lingua != EnumLingua.ITALIANO)
            {
                res = GetRisorsa(id, EnumLingua.ITALIANO);
            }

            return res;
        }

        #region privati
        private static string GetChiave(EnumLingua lingua)
        {
            // For ITALIANO this gives "garbeTo.MultilinguaFrw.Risorse.ita".
            return "garbeTo.MultilinguaFrw.Risorse." + lingua.GetSigla();
        }
        #endregion
    }
}
