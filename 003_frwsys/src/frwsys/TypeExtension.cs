/*
 * Finds the assembly that defines a Type and reports its version, name, file and folder. Each
 * member goes through GetAssembly, which rejects a null type, and the first three turn a null
 * assembly into InvalidOperationException. GetDirectoryInfo builds on GetFileInfo.
 */
using System;
using System.IO;
using System.Reflection;

namespace frwsys
{
    public static class TypeExtension
    {
        /// <summary>
        /// Restituisce  la versione dell'assembly di appartenenza.
        /// Se l'assembly non contiene il numero di versione, restituisce 0.0.0.0
        /// </summary>
        public static Version GetAssemblyVersion(this Type type)
        {
            Assembly assemblyDelTipo = GetAssembly(type);
            if (assemblyDelTipo == null)
            {
                throw new System.InvalidOperationException("Impossibile caricare l'assembly contenente il tipo: " + type.ToString());
            }

            // GetName builds a fresh AssemblyName on each call, and Version is read from it.
            return assemblyDelTipo.GetName().Version;
        }
        /// <summary>
        /// Restituisce il nome dell'assembly di appartenenza
        /// </summary>
        public static AssemblyName GetAssemblyName(this Type type)
        {
            Assembly assemblyDelTipo = GetAssembly(type);
            if (assemblyDelTipo == null)
            {
                throw new System.InvalidOperationException("Impossibile caricare l'assembly contenente il tipo: " + type.ToString());
            }

            return assemblyDelTipo.GetName();
        }
        /// <summary>
        /// Restituisce il FileInfo relativo all'assembly di appartenenza
        /// </summary>       
        public static FileInfo GetFileInfo(this Type type)
        {
            Assembly assemblyDelTipo = GetAssembly(type);
            if (assemblyDelTipo == null)
            {
                throw new System.InvalidOperationException("Impossibile caricare l'assembly contenente il tipo: " + type.ToString());
            }
            // An assembly loaded from bytes has an empty Location, and FileInfo rejects an empty
            // path with ArgumentException.
            return new FileInfo(assemblyDelTipo.Location);
        }
        /// <summary>
        /// Restituisce il DirectoryInfo della cartella contenente l'assembly di appartenenza.
        /// </summary>
        public static DirectoryInfo GetDirectoryInfo(this Type type)
        {
            FileInfo assFile = GetFileInfo(type);
            if (assFile == null)
            {
                throw new System.InvalidOperationException("Il FileInfo dell'assembly " + GetAssemblyName(type).FullName + " è nullo.");
            }
            // Returns the folder that holds the assembly file, so files shipped next to the
            // assembly can be located from any type it defines.
            return assFile.Directory;
        }

        public static Assembly GetAssembly(this Type type)
        {
            if (type == null)
            {
                throw new ArgumentNullException("type");
            }
            // Returns the assembly where the type is declared, not the calling assembly.
            Assembly ass = Assembly.GetAssembly(type);
            return ass;
        }
    }
}
