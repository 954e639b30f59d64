using System;
using System.IO;
using System.Text;

namespace frwsys
{
    /// <summary>
    /// Valori di default del framework.
    /// </summary>
    public static class ValoriDiDefault
    {
        /// <summary>
        /// Codifica dei file xml dei metadati.
        /// </summary>
        public static readonly Encoding ENCODING_XML = Encoding.UTF8;
    }

    /// <summary>
    /// Operazioni sui file.
    /// </summary>
    public static class FileInfoExtension
    {
        /// <summary>
        /// Cancella il file se esiste, anche se in sola lettura.
        /// </summary>
        public static void DeleteSafe(this FileInfo file)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            file.Refresh();
            if (file.Exists)
            {
                file.IsReadOnly = false;
                file.Delete();
            }
        }

        public static void Write(this FileInfo file, string contenuto, Encoding encoding)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            File.WriteAllText(file.FullName, contenuto, encoding);
        }

        /// <summary>
        /// Sostituisce l'intera estensione composta, es. "a.b.c" con ".d" da' "a.d".
        /// </summary>
        public static FileInfo ChangeFullExtension(this FileInfo file, string fullExtension)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            return new FileInfo(PathExtension.ChangeFullExtension(file.FullName, fullExtension));
        }

        /// <summary>
        /// Verifica il tipo del file dalla sua estensione (senza distinzione di maiuscole).
        /// </summary>
        public static bool IsTipoFile(this FileInfo file, TipoFile tipoFile)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            string nome = file.Name.ToLowerInvariant();
            switch (tipoFile)
            {
                case TipoFile.XML:
                    return nome.EndsWith(".xml");
                case TipoFile.CS:
                    return nome.EndsWith(".cs") && !nome.EndsWith(".designer.cs");
                case TipoFile.CSDESIGNER:
                    return nome.EndsWith(".designer.cs");
                case TipoFile.RESX:
                    return nome.EndsWith(".resx");
                case TipoFile.RESXMETA:
                    return nome.EndsWith(".resx") && nome.Contains("." + Keywords.META.ToLowerInvariant() + ".");
                case TipoFile.PROJECT:
                    return nome.EndsWith(".csproj");
                case TipoFile.SOLUTION:
                    return nome.EndsWith(".sln");
                default:
                    return false;
            }
        }

        /// <summary>
        /// Path del file relativo alla cartella indicata, es. "sub\a.xml".
        /// </summary>
        public static string FullNameDiff(this FileInfo file, DirectoryInfo cartella)
        {
            if (file == null)
                throw new ArgumentNullException("file");
            if (cartella == null)
                throw new ArgumentNullException("cartella");
            string radice = cartella.FullName.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar;
            if (!file.FullName.StartsWith(radice, StringComparison.OrdinalIgnoreCase))
                throw new ArgumentException("Il file " + file.FullName + " non e' nella cartella " + cartella.FullName);
            return file.FullName.Substring(radice.Length);
        }
    }
}
