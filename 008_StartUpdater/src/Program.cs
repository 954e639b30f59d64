/*
 * Waits, then for each comma-separated file name in the first argument, moves a staged ".new" copy
 * in the helper's own folder over the current file, and finally launches Start.exe from that
 * folder. Paths resolve against the directory of the running assembly, not the working directory.
 * A swap blocked by a lock or access error is retried until it succeeds. Any other exception skips
 * the remaining work, including the launch, and is written to the event log under "StartUpdater".
 */
using System;
using System.Threading;
using System.IO;
using System.Reflection;

namespace StartUpdater
{
    class Program
    {
        static void Main(string[] args)
        {
            try
            {
                // The pause gives the process that started this helper time to exit and release
                // its files; no handshake is made, so a target still locked is retried below.
                Thread.Sleep(2000);
                string path = Path.GetDirectoryName(System.Reflection.Assembly.GetExecutingAssembly().Location);
                if (args != null && args.Length > 0)
                {
                    // Names are used exactly as split, so "a.dll,b.exe" gives two entries. A name
                    // with no matching ".new" file is skipped and its current file is left
                    // untouched.
                    foreach (string current in args[0].Split(','))
                    {
                        string text = Path.Combine(path, current);
                        string text2 = Path.Combine(path, current + ".new");
                        if (File.Exists(text2))
                        {
                            Thread.Sleep(500);
                            // The loop exits only after a successful swap. An IO or access error
                            // waits 500 ms and tries again, with no limit on attempts.
                            while (true)
                            {
                                try
                                {
                                    if (File.Exists(text))
                                    {
                                        // File.Move throws if the destination exists, so the old file is
                                        // replaced in one step instead.
                                        File.Replace(text2, text, null);
                                    }
                                    else
                                    {
                                        File.Move(text2, text);
                                    }
                                    break;
                                }
                                catch (IOException)
                                {
                                    Thread.Sleep(500);
                                }
                                catch (UnauthorizedAccessException)
                                {
                                    Thread.Sleep(500);
                                }
                            }
                        }
                    }
                }
                // Start.exe is reached only after every listed swap has finished.
                Thread.Sleep(1000);
                {
                    System.Diagnostics.Process process = new System.Diagnostics.Process();
                    process.StartInfo.FileName = Path.Combine(path, "Start.exe");
                    process.StartInfo.WorkingDirectory = path;
                    process.Start();
                }
            }
            catch (Exception ex)
            {
                try
                {
                    // Writing to the event log can itself throw, and that error is ignored so the
                    // helper still exits normally.
                    System.Diagnostics.EventLog.WriteEntry("StartUpdater", string.Format("Eccezione aggiornamento: {0}", ex.ToString()), System.Diagnostics.EventLogEntryType.Error);
                }
                catch
                {
                }
            }
        }
    }
}
