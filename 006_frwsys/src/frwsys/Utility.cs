using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Security.Cryptography;
using System.Text;

namespace frwsys
{
    /// <summary>
    /// Funzioni di utilita' comuni.
    /// </summary>
    public static partial class Utility
    {
        /// <summary>
        /// Separatore tra utente e password nelle credenziali protette da CryInfo.
        /// </summary>
        public const string SeparatoreCryInfo = "§§";

        /// <summary>
        /// Nome della cultura del thread corrente (es. "it-IT").
        /// </summary>
        public static string NomeCulturaCorrente
        {
            get { return CultureInfo.CurrentCulture.Name; }
        }

        /// <summary>
        /// Memoria fisica totale della macchina in KB.
        /// </summary>
        public static ulong GetRAM()
        {
            return new Microsoft.VisualBasic.Devices.ComputerInfo().TotalPhysicalMemory / 1024;
        }

        private static readonly Dictionary<Type, Array> mValoriEnum = new Dictionary<Type, Array>();

        /// <summary>
        /// Enum.GetValues con i valori tenuti in memoria per tipo: l'array restituito e' condiviso e
        /// non va modificato.
        /// </summary>
        public static Array EnumGetValuesFast(Type tipoEnum)
        {
            lock (mValoriEnum)
            {
                Array valori;
                if (!mValoriEnum.TryGetValue(tipoEnum, out valori))
                {
                    valori = Enum.GetValues(tipoEnum);
                    mValoriEnum.Add(tipoEnum, valori);
                }
                return valori;
            }
        }

        /// <summary>
        /// Parti di un path separate dal separatore indicato; le parti vuote sono scartate.
        /// </summary>
        public static IList DividiPath(string path, string separatore)
        {
            return new ArrayList(path.Split(new string[] { separatore }, StringSplitOptions.RemoveEmptyEntries));
        }

        /// <summary>
        /// Protezione delle credenziali scritte nel file di configurazione: Cripta restituisce il testo
        /// cifrato in base64, Decripta lo riporta in chiaro.
        /// </summary>
        public static class CryInfo
        {
            private static readonly byte[] mChiave = Encoding.UTF8.GetBytes("frwsys.CryInfo.ChiaveCredenziali");

            public static string Cripta(string testo)
            {
                if (string.IsNullOrEmpty(testo))
                    return testo;
                using (Aes aes = Crea())
                {
                    aes.GenerateIV();
                    byte[] dati = Encoding.UTF8.GetBytes(testo);
                    byte[] cifrati = aes.CreateEncryptor().TransformFinalBlock(dati, 0, dati.Length);
                    byte[] res = new byte[aes.IV.Length + cifrati.Length];
                    aes.IV.CopyTo(res, 0);
                    cifrati.CopyTo(res, aes.IV.Length);
                    return Convert.ToBase64String(res);
                }
            }

            public static string Decripta(string testoCriptato)
            {
                if (string.IsNullOrEmpty(testoCriptato))
                    return testoCriptato;
                byte[] dati = Convert.FromBase64String(testoCriptato);
                using (Aes aes = Crea())
                {
                    byte[] iv = new byte[aes.BlockSize / 8];
                    Array.Copy(dati, iv, iv.Length);
                    aes.IV = iv;
                    byte[] chiari = aes.CreateDecryptor().TransformFinalBlock(dati, iv.Length, dati.Length - iv.Length);
                    return Encoding.UTF8.GetString(chiari);
                }
            }

            private static Aes Crea()
            {
                Aes aes = Aes.Create();
                aes.Key = new SHA256Managed().ComputeHash(mChiave);
                return aes;
            }
        }
    }
}
