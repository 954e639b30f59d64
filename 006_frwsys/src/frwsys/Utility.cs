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
        /// Divide il testo in righe di al piu' numeroColonne caratteri, andando a capo tra le parole; una
        /// parola piu' lunga della riga viene spezzata.
        /// </summary>
        public static string[] SuddividiStringaInRighe(string testo, int numeroColonne)
        {
            List<string> righe = new List<string>();
            string riga = string.Empty;
            foreach (string parola in (testo ?? string.Empty).Split(new char[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string resto = parola;
                while (resto.Length > 0)
                {
                    string candidata = riga.Length == 0 ? resto : riga + " " + resto;
                    if (candidata.Length <= numeroColonne)
                    {
                        riga = candidata;
                        resto = string.Empty;
                    }
                    else if (riga.Length > 0)
                    {
                        righe.Add(riga);
                        riga = string.Empty;
                    }
                    else
                    {
                        righe.Add(resto.Substring(0, numeroColonne));
                        resto = resto.Substring(numeroColonne);
                    }
                }
            }
            if (riga.Length > 0 || righe.Count == 0)
                righe.Add(riga);
            return righe.ToArray();
        }

        /// <summary>
        /// Verifica un codice fiscale di persona fisica: 16 caratteri nel formato previsto e carattere di controllo corretto.
        /// </summary>
        public static bool ControllaCodiceFiscale(string codiceFiscale)
        {
            if (string.IsNullOrEmpty(codiceFiscale))
                return false;
            string cf = codiceFiscale.Trim().ToUpperInvariant();
            if (!System.Text.RegularExpressions.Regex.IsMatch(cf, "^[A-Z]{6}[0-9LMNPQRSTUV]{2}[A-Z][0-9LMNPQRSTUV]{2}[A-Z][0-9LMNPQRSTUV]{3}[A-Z]$"))
                return false;
            int[] dispari = { 1, 0, 5, 7, 9, 13, 15, 17, 19, 21, 2, 4, 18, 20, 11, 3, 6, 8, 12, 14, 16, 10, 22, 25, 24, 23 };
            int somma = 0;
            for (int i = 0; i < 15; i++)
            {
                char c = cf[i];
                int valore = char.IsDigit(c) ? c - '0' : c - 'A';
                somma += i % 2 == 0 ? dispari[valore] : valore;
            }
            return cf[15] == (char)('A' + somma % 26);
        }

        /// <summary>
        /// Verifica una partita IVA italiana: 11 cifre con cifra di controllo corretta.
        /// </summary>
        public static bool ControllaPartitaIva(string partitaIva)
        {
            if (string.IsNullOrEmpty(partitaIva))
                return false;
            string piva = partitaIva.Trim();
            if (!System.Text.RegularExpressions.Regex.IsMatch(piva, "^[0-9]{11}$"))
                return false;
            int somma = 0;
            for (int i = 0; i < 10; i++)
            {
                int cifra = piva[i] - '0';
                if (i % 2 == 1)
                {
                    cifra *= 2;
                    if (cifra > 9)
                        cifra -= 9;
                }
                somma += cifra;
            }
            return (10 - somma % 10) % 10 == piva[10] - '0';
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
