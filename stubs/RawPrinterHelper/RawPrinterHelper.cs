// Stand-in for RawPrinterHelper, the Windows spooler (a host that is not here); compiled into garbeTo.
// The text sent to a printer is appended to a file named after the printer, in the folder that the
// appSettings key "CartellaSpooler" names (the temporary folder where none is set).
using System;
using System.Configuration;
using System.IO;

namespace garbeTo
{
    public static class RawPrinterHelper
    {
        public static string Cartella
        {
            get { return ConfigurationManager.AppSettings["CartellaSpooler"] ?? Path.GetTempPath(); }
        }

        public static bool SendStringToPrinter(string szPrinterName, string szString)
        {
            if (string.IsNullOrEmpty(szPrinterName))
                return false;
            try
            {
                Directory.CreateDirectory(Cartella);
                File.AppendAllText(Path.Combine(Cartella, szPrinterName + ".prn"), szString);
                return true;
            }
            catch (IOException)
            {
                return false;
            }
        }
    }
}
