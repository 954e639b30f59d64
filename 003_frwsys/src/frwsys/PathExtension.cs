/*
 * Static helpers that split, rebuild and combine path strings. The "full extension" is everything
 * from the first dot of the file name, while the plain extension is only the part after the last
 * dot. The Change* methods and CombineNameWithExtension pair the Get* splitters with
 * CombineFullExtension, which builds the extension through
 * RegoleNomi.ConcatenaValoriConSeparatore. CalcolaFullName resolves leading ..\ steps against a
 * base folder. Copia copies a folder's files, and optionally its subfolders, into a folder of the
 * same name under a target. No state is shared between calls.
 */
namespace frwsys {
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Linq;

    public static class PathExtension {
        #region Proprietà
        #endregion

        #region Costruttori
        #endregion

        #region Metodi
        /// <summary>
        /// Returns the file name cut before its first dot. The folder part is dropped first, so
        /// C:\v1.2\Form.designer.cs gives Form. A name starting with a dot gives an empty string,
        /// and a name with no dot makes Substring throw ArgumentOutOfRangeException.
        /// </summary>
        public static string GetFileNameWithoutFullExtension(string fullName) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }

            string file = Path.GetFileName(fullName);
            return file.Substring(0, file.IndexOf('.'));
        }

        /// <summary>
        /// Drops only the last extension, so C:\x\a.b.c becomes C:\x\a.b. For a bare file name
        /// GetDirectoryName is empty, so the result is just the name.
        /// </summary>
        public static string GetFullNameWithoutExtension(string fullName) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }

            string fileNameSenzaEstensioni = Path.GetFileNameWithoutExtension(fullName);
            return Path.Combine(Path.GetDirectoryName(fullName), fileNameSenzaEstensioni);
        }

        public static string GetFullNameWithoutFullExtension(string fullName) {

            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }

            // Strips everything from the first dot of the file name, so C:\x\a.b.c becomes C:\x\a.
            string fileNameSenzaEstensioni = GetFileNameWithoutFullExtension(fullName);
            return Path.Combine(Path.GetDirectoryName(fullName), fileNameSenzaEstensioni);
        }

        public static string GetFullExtension(string fullName) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }

            string file = Path.GetFileName(fullName);
            // Keeps the first dot, so a.b.c gives .b.c. With no dot, Substring(-1) throws
            // ArgumentOutOfRangeException.
            return file.Substring(file.IndexOf('.'));
        }

        public static string ChangeExtension(string fullName, params string[] estensioni) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }

            // Replaces only the last extension. ChangeExtension(C:\x\Form.designer.cs, "resx")
            // gives C:\x\Form.designer.resx, while ChangeFullExtension with the same arguments
            // gives C:\x\Form.resx.
            return GetFullNameWithoutExtension(fullName) + CombineFullExtension(estensioni);
        }

        public static string ChangeFullExtension(string fullName, params string[] estensioni) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }

            return GetFullNameWithoutFullExtension(fullName) + CombineFullExtension(estensioni);
        }

        /// <summary>
        /// Sulla base del path e di un nuovo nome senza estensioni, restituisce il path con il nuovo nome.
        /// </summary>
        /// <param name="fullName">Path da modificare.</param>
        /// <param name="newNameWithoutExtension">Il nuovo nome senza estensioni.</param>
        /// <returns>Il path con il nuovo nome.</returns>
        public static string ChangeNameWithoutExtension(string fullName, string newNameWithoutExtension) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }
            if (string.IsNullOrEmpty(newNameWithoutExtension)) {
                throw new ArgumentNullException("newNameWithoutExtension");
            }

            return Combine(Path.GetDirectoryName(fullName), newNameWithoutExtension + Path.GetExtension(fullName));
        }

        /// <summary>
        /// Sulla base del path e di un nuovo nome senza estensioni, restituisce il path con il nuovo nome.
        /// </summary>
        /// <param name="fullName">Path da modificare.</param>
        /// <param name="newNameWithoutFullExtension">Il nuovo nome senza estensioni.</param>
        /// <returns>Il path con il nuovo nome.</returns>
        public static string ChangeNameWithoutFullExtension(string fullName, string newNameWithoutFullExtension) {
            if (string.IsNullOrEmpty(fullName)) {
                throw new ArgumentNullException("fullName");
            }
            if (string.IsNullOrEmpty(newNameWithoutFullExtension)) {
                throw new ArgumentNullException("newNameWithoutFullExtension");
            }

            // Reattaches everything from the first dot. Renaming C:\x\a.b.c to z gives C:\x\z.b.c,
            // where ChangeNameWithoutExtension would give C:\x\z.c.
            return Combine(Path.GetDirectoryName(fullName), newNameWithoutFullExtension + GetFullExtension(fullName));
        }

        public static string Combine(params string[] path) {
            if (path == null || path.Length == 0) {
                throw new ArgumentNullException("path");
            }

            // Folds left with Path.Combine, so a single element comes back unchanged. A rooted
            // later element discards the ones before it, as Path.Combine does.
            string path1 = path[0];
            for (int i = 1; i < path.Length; i++) {
                path1 = Path.Combine(path1, path[i]);
            }
            return path1;
        }

        public static string CombineFullExtension(params string[] estensioni) {

            if (estensioni == null || estensioni.Length == 0) {
                throw new ArgumentNullException("estensioni");
            }

            // Null or empty pieces are skipped, and leading or trailing dots are stripped before
            // joining. So ("designer", ".cs") becomes designer.cs and the method returns
            // .designer.cs. If nothing is left, the next check throws.
            string fullExtension =
                RegoleNomi.ConcatenaValoriConSeparatore(estensioni, '.'.ToString());
            if (string.IsNullOrEmpty(fullExtension)) {
                throw new InvalidOperationException("Impossibile ottenere una FullExtension corretta per i valori.");
            }

            return '.' + fullExtension;
        }

        public static string CombineNameWithExtension(string name, params string[] estensioni) {
            if (string.IsNullOrEmpty(name)) {
                throw new ArgumentNullException("name");
            }
            // A trailing dot would give a double dot once the full extension, which starts with a
            // dot, is appended.
            if (name.EndsWith('.'.ToString())) {
                throw new ArgumentException("il nome " + name + " non può terminare con il carattere '" + '.' + "'");
            }

            return name + CombineFullExtension(estensioni);
        }

        public static string CalcolaFullName(string directoryPartenza, string percorso) {
            if (string.IsNullOrEmpty(directoryPartenza)) {
                throw new ArgumentNullException("directoryPartenza");
            }

            if (string.IsNullOrEmpty(percorso)) {
                return directoryPartenza;
            }

            string dir = directoryPartenza;
            string fileCompleto = percorso;

            // Trimming the separator first makes the first ..\ remove a real folder segment rather
            // than an empty one.
            if (dir.EndsWith(Path.DirectorySeparatorChar.ToString())) {
                dir = dir.Remove(dir.Length - Path.DirectorySeparatorChar.ToString().Length);
            }

            // Each leading ..\ cuts the last segment from dir. With dir C:\a\b\ and percorso
            // ..\..\c.txt, dir goes C:\a\b, then C:\a, then C:. It then gets a separator back, and
            // the result is C:\c.txt. Once dir holds no separator, further ..\ steps are consumed
            // with no change.
            while (fileCompleto.StartsWith(@"..\")) {
                if (dir.Contains(Path.DirectorySeparatorChar)) {
                    dir = dir.Substring(0, dir.LastIndexOf(Path.DirectorySeparatorChar));
                }
                fileCompleto = fileCompleto.Remove(0, @"..\".Length);
            }

            if (dir.EndsWith(Path.DirectorySeparatorChar.ToString()) == false) {
                dir += Path.DirectorySeparatorChar;
            }

            return Combine(dir, fileCompleto);
        }

        public static void Copia(string directoryPartenza, string directoryArrivo, bool sovrascrivi, bool copiaRicorsiva) {
            // The target is directoryArrivo plus the source's last segment, including its leading
            // separator. Copying C:\src\data into D:\out therefore writes into D:\out\data.
            // Recursion passes this folder as the new target, which keeps the tree shape.
            string directoryArrivoCompleta =
                directoryArrivo + directoryPartenza.Substring(directoryPartenza.LastIndexOf(Path.DirectorySeparatorChar));
            if (Directory.Exists(directoryArrivoCompleta) == false && Directory.Exists(directoryPartenza)) {
                Directory.CreateDirectory(directoryArrivoCompleta);
            }
            // Only the files directly in the folder are copied here. With sovrascrivi false,
            // File.Copy throws IOException when a target file already exists.
            string[] files = Directory.GetFiles(directoryPartenza);
            foreach (string fileSorgente in files) {
                File.Copy(fileSorgente, directoryArrivoCompleta + Path.DirectorySeparatorChar + Path.GetFileName(fileSorgente),
                          sovrascrivi);
            }

            if (copiaRicorsiva) {
                string[] directories = Directory.GetDirectories(directoryPartenza);
                foreach (string fileSorgente in directories) {
                    Copia(fileSorgente, directoryArrivoCompleta, sovrascrivi, copiaRicorsiva);
                }
            }
        }
        #endregion

    }

}
