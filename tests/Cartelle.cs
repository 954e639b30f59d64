using System;
using System.IO;

namespace Tests
{
    static class Cartelle
    {
        public static string Nuova()
        {
            string cartella = Path.Combine(Path.GetTempPath(), "test-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(cartella);
            return cartella;
        }
    }
}
