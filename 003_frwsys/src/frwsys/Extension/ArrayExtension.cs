using System;

namespace frwsys.Extension
{
    /// <summary>
    /// Aggiunta e rimozione su array: ogni metodo restituisce un nuovo array (null e' un array vuoto).
    /// </summary>
    public static class ArrayExtension
    {
        public static T[] Add<T>(this T[] array, T elemento)
        {
            return array.AddRange(new T[] { elemento });
        }

        public static T[] AddRange<T>(this T[] array, T[] elementi)
        {
            T[] sorgente = array ?? new T[0];
            T[] aggiunti = elementi ?? new T[0];
            T[] res = new T[sorgente.Length + aggiunti.Length];
            sorgente.CopyTo(res, 0);
            aggiunti.CopyTo(res, sorgente.Length);
            return res;
        }

        /// <summary>
        /// Rimuove la prima occorrenza dell'elemento; se non c'e' restituisce l'array com'e'.
        /// </summary>
        public static T[] RemoveFirst<T>(this T[] array, T elemento)
        {
            int indice = array == null ? -1 : Array.IndexOf(array, elemento);
            if (indice < 0)
                return array;
            T[] res = new T[array.Length - 1];
            Array.Copy(array, 0, res, 0, indice);
            Array.Copy(array, indice + 1, res, indice, array.Length - indice - 1);
            return res;
        }
    }
}
