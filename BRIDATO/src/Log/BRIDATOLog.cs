using System;
using System.Diagnostics;
using System.IO;

namespace BRIDATO.Log
{
    /// <summary>
    /// The library's log: each message goes to callbackLog, where the host or a proxy hooks its own
    /// handler, and is appended to LOGS.TXT in the user's documents folder, beside sql.log. The
    /// class never throws: BRIDATOException's constructor logs through it.
    /// </summary>
    public class BRIDATOLog
    {
        public delegate void ecritLog(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message);

        /// <summary>Set with =, += or Delegate.Combine by the callers.</summary>
        public static ecritLog callbackLog;

        private static readonly object verrou = new object();

        /// <summary>The columns that stay the same for the whole process, read once.</summary>
        private static readonly string enTeteProcessus = ProcessusCourant();

        private static readonly string fichierLog = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Personal), "LOGS.TXT");

        private static string ProcessusCourant()
        {
            try
            {
                Process process = Process.GetCurrentProcess();
                return string.Join("\t", Environment.MachineName, Environment.UserName, process.ProcessName, process.Id);
            }
            catch
            {
                return string.Join("\t", "", "", "", "");
            }
        }

        public static void Log(string message)
        {
            Log(BRIDATOEnumLogMetier.General, BRIDATOEnumLogClasse.General, message);
        }

        public static void Log(BRIDATOEnumLogMetier metier, string message)
        {
            Log(metier, BRIDATOEnumLogClasse.General, message);
        }

        public static void Log(BRIDATOEnumLogMetier metier, BRIDATOEnumLogClasse classe, string message)
        {
            try
            {
                callbackLog?.Invoke(metier, classe, message);
            }
            catch
            {
                // A faulty handler must not break the caller.
            }
            try
            {
                // Columns: date, time, machine, user, process, process id, thread, metier, classe
                // (the 9th column), message.
                DateTime maintenant = DateTime.Now;
                string ligne = string.Join("\t", maintenant.ToString("yyyyMMdd"), maintenant.ToString("HH:mm:ss.fff"),
                    enTeteProcessus, System.Threading.Thread.CurrentThread.ManagedThreadId, (int)metier, (int)classe,
                    (message ?? "").Replace("\r", " ").Replace("\n", " "));
                lock (verrou)
                    File.AppendAllText(fichierLog, ligne + Environment.NewLine);
            }
            catch
            {
                // The log file is optional: a missing folder or a locked file is ignored.
            }
        }
    }
}
