using System;
using System.IO;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;

namespace Tests.Services
{
    /// <summary>
    /// The servers these tests talk to: slapd (scripts/slapd.sh) and the stand-ins in stubs/
    /// (scripts/services.sh), both started by .ci/run, and reached through tests/App.config.
    /// </summary>
    internal static class Bouchons
    {
        /// <summary>The repository's root (the folder that holds Backend.sln).</summary>
        internal static readonly string Racine = Racine_();

        private static string Racine_([CallerFilePath] string source = "")
        {
            DirectoryInfo d = new DirectoryInfo(Path.GetDirectoryName(typeof(Bouchons).Assembly.Location));
            while (d != null && !File.Exists(Path.Combine(d.FullName, "Backend.sln"))) d = d.Parent;
            // Built elsewhere: the root is found from this source file (tests/Services/Bouchons.cs).
            return d?.FullName ?? Path.GetFullPath(Path.Combine(Path.GetDirectoryName(source), "..", ".."));
        }

        /// <summary>A file of the repository, from its path under the root.</summary>
        internal static string Fichier(params string[] chemin) { return Path.Combine(new[] { Racine }.Concat(chemin).ToArray()); }

        /// <summary>
        /// Waits (10 s at most) for the stand-in to have stored, in .run/&lt;dossier&gt;, a file whose
        /// text passes the test, and returns that text.
        /// </summary>
        internal static string Recu(string dossier, Func<string, bool> attendu)
        {
            string chemin = Fichier(".run", dossier);
            for (int i = 0; i < 100; i++)
            {
                if (Directory.Exists(chemin))
                    foreach (string f in Directory.GetFiles(chemin).Where(f => Path.GetFileName(f) != "dernier" + Path.GetExtension(f)))
                    {
                        string texte = File.ReadAllText(f);
                        if (attendu(texte)) return texte;
                    }
                Thread.Sleep(100);
            }
            throw new TimeoutException("rien reçu dans .run/" + dossier);
        }

        /// <summary>A new empty folder under the temporary folder.</summary>
        internal static DirectoryInfo NouveauDossier()
        {
            return Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "bridato-services-" + Guid.NewGuid().ToString("N")));
        }
    }
}
