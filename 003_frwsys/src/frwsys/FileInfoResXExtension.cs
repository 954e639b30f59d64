using System;
using System.Collections.Generic;
using System.IO;

namespace frwsys
{
    /// <summary>
    /// Classe di estensione per System.File.FileInfo.
    /// </summary>
    public static class FileInfoResXExtension
    {
        /// <summary>
        /// Ritorna la lingua di un file Resx
        /// La lingua è codificata fra il primo punto e l'ultimo punto (non incluso). Es.
        /// demografico2.it-IT.resx
        /// il mainfest resource è nello stesso path di un file resx però è identificato come
        /// demografico2.resources
        /// </summary>
        /// <param name="fileResx">Oggetto System.IO.FileInfo da esaminare</param>
        /// <returns>Lingua del ViewModel contento il trasferimento della risorsa</returns>
        /// <exception cref="ArgumentNullException">Se fileResx è null</exception>
        /// <exception cref="InvalidOperationException">se l'estensione del file non è .resx</exception>
        /// <exception cref="InvalidCastException">se la lingua non corrisponde ad una lingua valida</exception>
        public static Lingua GetLingua(this FileInfo fileResx)
        {
            if (fileResx == null)
            {
                throw new ArgumentNullException("fileResx");
            }

            // The extension test ignores case, so a name ending in ".RESX" passes here even though
            // the string overload checks the ending with EndsWith.
            if (!string.Equals(fileResx.Extension, ".resx", StringComparison.OrdinalIgnoreCase))
            {
                throw new InvalidOperationException("Il file " + fileResx + " non è un file Resx");
            }

            // The full path goes to the string overload, so its checks run again before the
            // language is read.
            return GetLingua(fileResx.FullName);
        }

        /// <summary>
        /// Ritorna la lingua di un file Resx
        /// La lingua è codificata fra il primo punto e l'ultimo punto (non incluso). Es.
        /// demografico2.it-IT.resx
        /// il mainfest resource è nello stesso path di un file resx però è identificato come
        /// demografico2.resources
        /// </summary>
        /// <param name="nomeFile">Nome del file da esaminare, deve terminare per .resx o per .resources</param>
        /// <returns>Lingua del ViewModel contento il trasferimento della risorsa</returns>
        /// <exception cref="ArgumentNullException">Se <paramref name="nomeFile"/> è null</exception>
        /// <exception cref="InvalidOperationException">se l'estensione del file non è .resx oppure .resources</exception>
        /// <exception cref="InvalidCastException">se la lingua non corrisponde ad una lingua valida</exception>
        public static Lingua GetLingua(string nomeFile)
        {
            // Null and empty both end in ArgumentNullException.
            if (string.IsNullOrEmpty(nomeFile))
            {
                throw new ArgumentNullException("nomeFileResource");
            }

            if (!nomeFile.EndsWith(".resx") && !nomeFile.EndsWith(".resources"))
            {
                throw new InvalidOperationException("Il nome del file deve " +
                    "terminare per .resx oppure per .resources");
            }

            // demografico2.it-IT.resx
            // demografico2.it-IT.resources
            // ottiene .it-IT
            string sSigla = Path.GetExtension(Path.GetFileNameWithoutExtension(nomeFile));

            // The language is the last segment before the final extension. For example,
            // "demografico2.it-IT.resx" gives "demografico2.it-IT", then ".it-IT", then "it-IT". A
            // name with only one dot, such as "demografico2.resources", gives no such segment, and
            // neither branch changes it.
            if (sSigla.StartsWith("."))
            {
                sSigla = sSigla.Remove(0, 1);
            }
            else if (sSigla.EndsWith("."))
            {
                sSigla = sSigla.Remove(sSigla.Length - 1, 1);
            }

            return LinguaSigla.ToLingua(sSigla).Value;
        }

        /// <summary>
        /// Versione della funzione base che prende tiene conto del tipo di risorsa. Ad esempio "meta" per una risorsa
        /// <see cref="frwi18n.TipologiaRisorsa.Meta"/>
        /// Se viene passato un oggetto <paramref name="file"/> che punta ad un file codificato come
        /// frwsys2.resx3.it-IT.resx viene restituito un oggetto fileinfo punta frwsys2.resx3.it-IT (e non
        /// frwsys2.resx3.resx).
        /// </summary>
        /// <param name="strLingua">Stringa che rappresenta un valore della enumerazione <see cref="Lingua"/></param>
        /// <param name="file">Oggetto <see cref="FileInfo"/> il cui estensione verrà cambiata</param>
        /// <returns>
        /// Oggetto <see cref="FileInfo"/> diverso da quello passato con estensione cambiata
        /// </returns>
        /// <exception cref="ArgumentNullException">se <paramref name="file"/> è nullo</exception>
        /// <exception cref="InvalidCastException">se <paramref name="strLingua"/> non corrisponde ad un valore ammesso</exception>
        public static FileInfo ChangeFullExtension(this FileInfo file, string strLingua, TipologiaRisorsa tipologia)
        {
            // The string is resolved through LinguaNome, not through the LinguaSigla code that
            // GetLingua reads. This conversion runs before the null check on file, so a bad
            // strLingua is reported even when file is null.
            Lingua lUniverso = LinguaNome.ToLingua(strLingua).Value;
            return ChangeFullExtension(file, lUniverso, tipologia);
        }

        /// <summary>
        /// Versione della funzione base che prende tiene conto del tipo di risorsa. Ad esempio "meta" per una risorsa
        /// <see cref="frwi18n.TipologiaRisorsa.Meta"/>
        /// Se viene passato un oggetto <paramref name="file"/> che punta ad un file codificato come
        /// frwsys2.resx3.it-IT.resx viene restituito un oggetto fileinfo punta frwsys2.resx3.it-IT (e non
        /// frwsys2.resx3.resx).
        /// </summary>
        /// <param name="lingua">Un valore della enumerazione <see cref="Lingua"/></param>
        /// <param name="file">Oggetto <see cref="FileInfo"/> il cui estensione verrà cambiata</param>
        /// <returns>
        /// Oggetto <see cref="FileInfo"/> diverso da quello passato con estensione cambiata
        /// </returns>
        /// <exception cref="ArgumentNullException">se <paramref name="file"/> è nullo</exception>
        public static FileInfo ChangeFullExtension(this FileInfo file, Lingua lingua, TipologiaRisorsa tipologia)
        {
            if (file == null)
            {
                throw new ArgumentNullException("file");
            }

            // The whole composed extension is passed on, for example ".it-IT.resx" for Svincolata
            // or ".meta.it-IT.resx" for Meta.
            return file.ChangeFullExtension(GetResxFullExtension(lingua, tipologia));
        }

        /// <summary>
        /// Verifica se un file Resx è in una lingua specificata. Verifica anche che il file passato sia
        /// effettivamente un file Resx.
        /// </summary>
        /// <param name="fileResX">Oggetto <see cref="FileInfo"/> da verificare</param>
        /// <param name="lingua">Un valore dell'enumerazione <see cref="Lingua"/></param>
        /// <returns></returns>
        /// <exception cref="ArgumentNullException">se <paramref name="fileResX"/> è nullo</exception>
        public static bool IsFileResXInLingua(this FileInfo fileResX, Lingua lingua)
        {
            if (fileResX == null)
            {
                throw new ArgumentNullException("fileResX");
            }

            // A file that fails the RESX type test returns false, so GetLingua's extension
            // exception is not raised from here. Its language conversion can still throw.
            if (!fileResX.IsTipoFile(TipoFile.RESX))
            {
                return false;
            }

            return GetLingua(fileResX) == lingua;
        }

        /// <summary>
        /// Restituisce l'estensione dei file resx che appartengono alla tipologia di risorsa specificata
        /// </summary>
        /// <param name="lingua">Un valore di <see cref="Lingua"/></param>
        /// <param name="tipologia">Un valore di <see cref="TipologiaRisorsa"/></param>
        /// <returns>
        /// Stringa che rappresenta l'estensione completa di una file resx. Ad es. per
        /// <paramref name="tipologia"/> = <see cref="TipologiaRisorsa.Svincolata"/>
        ///	e <paramref name="lingua"/> italiana ritorna ".it-IT.resx"
        ///	    mentre per <paramref name="tipologia"/> = <see cref="TipologiaRisorsa.Meta"/> ritorna
        ///	    ".meta.it-IT.resx"
        /// </returns>
        /// <exception cref="NotImplementedException">se <paramref name="tipologia"/> non è supportata</exception>
        public static string GetResxFullExtension(Lingua lingua, TipologiaRisorsa tipologia)
        {
            // The language code must stay immediately before ".resx". GetLingua reads only that
            // segment, so putting the keyword after the code would break the round trip.
            switch (tipologia)
            {
                case TipologiaRisorsa.Meta:
                    return PathExtension.CombineFullExtension(Keywords.META.ToLower(), LinguaSigla.GetSigla(lingua), ".resx");
                case TipologiaRisorsa.Svincolata:
                    return PathExtension.CombineFullExtension(LinguaSigla.GetSigla(lingua), ".resx");
                default:
                    // Any other tipologia throws, so a new TipologiaRisorsa value needs its own
                    // case here.
                    throw new NotImplementedException("Tipologia Risorsa " + TipologiaRisorsaNome.GetNome(tipologia) + " non supportata.");
            }
        }
    }
}
