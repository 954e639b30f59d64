using System;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Xunit;

namespace Tests
{
    public class StartUpdaterTest
    {
        [Fact]
        public void SostituisceIFileConLaCopiaNewEAvviaStart()
        {
            string cartella = Cartelle.Nuova();
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StartUpdater.exe"), Path.Combine(cartella, "StartUpdater.exe"));
            Directory.CreateDirectory(Path.Combine(cartella, "sub"));
            File.WriteAllText(Path.Combine(cartella, "a.dll"), "vecchio a");
            File.WriteAllText(Path.Combine(cartella, "a.dll.new"), "nuovo a");
            File.WriteAllText(Path.Combine(cartella, "sub", "b.dll.new"), "nuovo b");
            File.WriteAllText(Path.Combine(cartella, "c.dll"), "vecchio c");
            // Start.exe di prova: scrive "avviato" nella sua cartella di lavoro
            CompilerResults risultato = CodeDomProvider.CreateProvider("CSharp").CompileAssemblyFromSource(
                new CompilerParameters { GenerateExecutable = true, OutputAssembly = Path.Combine(cartella, "Start.exe") },
                "class P { static void Main() { System.IO.File.WriteAllText(\"avviato\", \"si\"); } }");
            Assert.Empty(risultato.Errors);

            Process processo = Process.Start(new ProcessStartInfo(Path.Combine(cartella, "StartUpdater.exe"), "\"a.dll,sub/b.dll,c.dll\"")
            { UseShellExecute = false, WorkingDirectory = cartella });
            Assert.True(processo.WaitForExit(30000));
            string avviato = Path.Combine(cartella, "avviato");
            for (int i = 0; i < 100 && !File.Exists(avviato); i++)
                Thread.Sleep(100);

            Assert.Equal("nuovo a", File.ReadAllText(Path.Combine(cartella, "a.dll")));
            Assert.False(File.Exists(Path.Combine(cartella, "a.dll.new")));
            Assert.Equal("nuovo b", File.ReadAllText(Path.Combine(cartella, "sub", "b.dll")));
            Assert.Equal("vecchio c", File.ReadAllText(Path.Combine(cartella, "c.dll")));
            Assert.True(File.Exists(avviato));
        }
    }
}
