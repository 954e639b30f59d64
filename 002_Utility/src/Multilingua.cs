/*
 * Looks up localized UI strings by id. The static constructor registers this assembly's embedded
 * resources as the primary language. CaricaLingua switches the current language and, for other
 * languages, indexes resources from signed satellite assemblies in a startup subfolder named after
 * that language. GetRisorsa resolves the current language's key, falls back to the primary
 * language, and caches one ResourceManager per key.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using frwsys;
using System.IO;
using System.Text;

namespace Utility
{
    public class Multilingua
    {
        public const string NameSpaceAssemblySatellite = "CliLanguagePack";

        /// <summary>
        /// Maps a resource base name (the manifest resource name without ".resources") to the
        /// assembly containing it; entries are only added, so languages loaded earlier stay
        /// indexed.
        /// </summary>
        private static Dictionary<string, Assembly> Indice = null;
        /// <summary>
        /// Keyed like Indice, so each ResourceManager is created once.
        /// </summary>
        private static Dictionary<string, ResourceManager> mDictionaryResourceManager = new Dictionary<string, ResourceManager>();

        public static Lingua linguaDefault;
        public static readonly Lingua linguaPrimaria = Lingua.ITALIANO;

        public static string linguaDefaultString;
        public static readonly string linguaPrimariaString = Lingua.ITALIANO.ToString();

        [DllImport("mscoree.dll", CharSet = CharSet.Unicode)]
        private static extern bool StrongNameSignatureVerificationEx(string wszFilePath, bool fForceVerification, ref bool pfWasVerified);
        
        /// <summary>
        /// Indice must exist before CaricaLingua runs, since it reads and writes it; registering
        /// the primary language gives every lookup a fallback.
        /// </summary>
        static Multilingua()
        {
            Indice = new Dictionary<string, Assembly>();
            CaricaLingua(linguaPrimaria);
        }

        /// <summary>
        /// Carico l'indice per trovare gli assembly
        /// </summary>
        public static void CaricaLingua(Lingua lingua)
        {
            // The language switches even when no satellite is found for it; GetRisorsa then falls
            // back to the primary language.
            linguaDefault = lingua;
            linguaDefaultString = lingua.ToString();

            if (lingua == linguaPrimaria)
            {
                // The primary language needs no file scan, because its resources live in this
                // assembly under the key GetChiave builds.
                string chiaveLingua = GetChiave(lingua);
                if (!Indice.ContainsKey(chiaveLingua))
                {
                    Assembly resourceAssembly = typeof(Multilingua).Assembly;
                    Indice.Add(chiaveLingua, resourceAssembly);
                }
            }
            else
            {
                // Any error during the scan is caught and ignored below, keeping whatever was
                // indexed so far. Such errors include I/O failures, a resource name with fewer
                // than three parts, or an unrecognized code.
                try
                {
                    string folderLingue = Application.StartupPath;

                    if (Directory.Exists(folderLingue))
                    {
                        var paths = Directory.GetDirectories(folderLingue);
                        foreach (string path in paths)
                        {
                            Lingua? l = LinguaSiglaDueCaratteri.ToLingua(Path.GetFileName(path));
                            if (l.HasValue && l.Value == lingua)
                            {
                                string[] ls2 = Directory.GetFiles(path);

                                if (ls2 != null && ls2.Length > 0)
                                {
                                    // A file failing strong-name verification stops the loop, so
                                    // later files in the folder are not loaded.
                                    foreach (string file in ls2)
                                    {
                                        // faccio prima se la repository attendibile!!!
                                        if (!IsASValid(file))
                                            break;

                                        Assembly resourceAssembly = Assembly.ReflectionOnlyLoadFrom(file);
                                        foreach (string nomeResources in resourceAssembly.GetManifestResourceNames())
                                        {
                                            if (nomeResources.EndsWith(".resources", StringComparison.OrdinalIgnoreCase))
                                            {
                                                // A name like
                                                // CliLanguagePack.RisorseUI.<sigla>.resources splits
                                                // into four parts, and the third is the language
                                                // code. The name without ".resources" becomes the
                                                // key that GetChiave or GetChiaveMB builds for that
                                                // language.
                                                string[] resourceName = nomeResources.Split(new char[] { '.' }, StringSplitOptions.RemoveEmptyEntries);
                                                string assemblyName = resourceName[1];
                                                string nomeLingua = resourceName[2];
                                                Lingua? linguaCaricata = LinguaSiglaDueCaratteri.ToLingua(nomeLingua);
                                                // A resource of another language, or one already
                                                // indexed, ends the loop over this assembly's
                                                // remaining resources.
                                                if (linguaCaricata.Value != lingua || Indice.ContainsKey(nomeResources.Replace(".resources", "")))
                                                    break;

                                                Indice.Add(nomeResources.Replace(".resources", ""), resourceAssembly);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
                catch (Exception)
                {
                }
            }
        }

        private static bool IsASValid(string path)
        {
            bool verified = false;
            // With fForceVerification false, the runtime may honor skip-verification
            // registrations; only the returned value is used, not pfWasVerified.
            bool check = StrongNameSignatureVerificationEx(path, false, ref verified);

            return check;
        }

        public static string GetRisorsa(string idMultilingua)
        {
            return GetRisorsa(idMultilingua, linguaDefault);
        }

        /// <summary>
        /// The primary key points at this assembly's embedded resource; other languages use the
        /// satellite prefix plus the two-letter code.
        /// </summary>
        public static string GetChiave(Lingua lingua)
        {
            if (lingua == linguaPrimaria)
                return nameof(Utility) + '.' + nameof(Multilingua) + '.' + "RisorseUI";
            
            return NameSpaceAssemblySatellite + '.' + "RisorseUI" + '.' + LinguaSiglaDueCaratteri.GetSiglaDueCaratteri(lingua);

        }

        public static string GetChiaveMB(Lingua lingua)
        {
            return NameSpaceAssemblySatellite + '.' + "RisorseMBUI" + '.' + LinguaSiglaDueCaratteri.GetSiglaDueCaratteri(lingua);
        }

        public static string GetSiglaDueCaratteri()
        {
            string sigla = LinguaSiglaDueCaratteri.GetSiglaDueCaratteri(linguaDefault);
            return sigla;
        }

        private static string GetRisorsa(string id, Lingua lingua)
        {
            if (string.IsNullOrEmpty(id))
                return string.Empty;

            Assembly resourceAssembly;
            string resourceSource = GetChiave(lingua);
            if (Indice.ContainsKey(resourceSource))
            {
                resourceAssembly = Indice[resourceSource];
            }
            else
            {
                // If even the primary resource is not indexed, an ErroreInterno is thrown.
                resourceSource = GetChiave(linguaPrimaria);
                if (Indice.ContainsKey(resourceSource))
                {
                    resourceAssembly = Indice[resourceSource];
                }
                else
                {
                    throw new ErroreInterno("Impossibile reperire il file multilingua " + resourceSource);
                }
            }

            ResourceManager resx;
            if (!mDictionaryResourceManager.ContainsKey(resourceSource))
            {
                resx = new ResourceManager(resourceSource, resourceAssembly);
                mDictionaryResourceManager.Add(resourceSource, resx);
            }
            else
            {
                resx = mDictionaryResourceManager[resourceSource];
            }

            string risorsaString = resx.GetString(id);

            // Se non ho trovato la risorsa nella lingua impostata tento la lingua primaria
            if (risorsaString == null)
            {
                if (lingua != linguaPrimaria)
                {
                    // An id missing from a satellite is looked up again in the primary language;
                    // if it is missing there too, the id itself becomes the text.
                    return GetRisorsa(id, linguaPrimaria);
                }
                else
                {
                    risorsaString = id;
                }
            }

            if (!string.IsNullOrEmpty(risorsaString))
            {
                // "*rrnn*" marks a line break, so "A*rrnn*B" becomes "A\r\nB".
                risorsaString = risorsaString.Replace("*rrnn*", "\r\n");
            }
            return risorsaString;
        }

        /// <summary>
        /// Returns null when no satellite supplied a RisorseMBUI resource for that language; chiave
        /// is set either way.
        /// </summary>
        public static Assembly GetAssemblyMB(Lingua lingua, out string chiave)
        {
            Assembly assembly = null;
            chiave = GetChiaveMB(lingua);
            if (Indice.ContainsKey(chiave))
            {
                assembly = Indice[chiave];
            }
            return assembly;
        }
    }
}
