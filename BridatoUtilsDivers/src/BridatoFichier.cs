using System;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;

namespace Bridato.UtilsDivers
{
    /// <summary>File operations that another process may hold up for a moment.</summary>
    public static class BridatoFichier
    {
        /// <summary>
        /// Deletes a file, trying up to nbEssais times with intervalle milliseconds between tries
        /// while it is locked; the last failure is thrown. A missing file is not an error.
        /// </summary>
        public static void Supprimer(string fichier, uint nbEssais, uint intervalle)
        {
            for (uint essai = 1; ; essai++)
            {
                try
                {
                    File.Delete(fichier);
                    return;
                }
                catch (IOException) when (essai < nbEssais)
                {
                    Thread.Sleep((int)intervalle);
                }
                catch (UnauthorizedAccessException) when (essai < nbEssais)
                {
                    Thread.Sleep((int)intervalle);
                }
            }
        }

        /// <summary>
        /// Télécharge l'adresse dans un fichier ; un fichier vide renvoie dans fichier un nouveau
        /// fichier temporaire.
        /// </summary>
        public static void TelechargerFichier(string adresse, ref string fichier)
        {
            if (string.IsNullOrEmpty(fichier))
            {
                fichier = Path.GetTempFileName();
            }
            using (WebClient client = new WebClient())
            {
                client.DownloadFile(adresse, fichier);
            }
        }

        /// <summary>
        /// Lance le programme avec ses arguments dans le répertoire de travail (le courant si vide)
        /// et attend sa fin ; renvoie son code de sortie.
        /// </summary>
        public static int ExecuterAttendre(string programme, string arguments, string repertoireTravail)
        {
            ProcessStartInfo info = new ProcessStartInfo(programme, arguments) { UseShellExecute = false };
            if (!string.IsNullOrEmpty(repertoireTravail))
            {
                info.WorkingDirectory = repertoireTravail;
            }
            using (Process processus = Process.Start(info))
            {
                processus.WaitForExit();
                return processus.ExitCode;
            }
        }

        [DllImport("mpr.dll", CharSet = CharSet.Unicode)]
        private static extern int WNetGetUniversalName(string lpLocalPath, int dwInfoLevel, IntPtr lpBuffer, ref int lpBufferSize);

        /// <summary>
        /// Chemin UNC (\\serveur\partage\...) d'un chemin pris sur un lecteur réseau ; tout autre
        /// chemin (local, déjà UNC, hors de Windows) est renvoyé tel quel.
        /// </summary>
        public static string GetUncFileName(string chemin)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return chemin;
            }
            int taille = 1024;
            IntPtr tampon = Marshal.AllocHGlobal(taille);
            try
            {
                // Niveau 1 : UNIVERSAL_NAME_INFO, dont le seul champ pointe sur le nom UNC.
                if (WNetGetUniversalName(chemin, 1, tampon, ref taille) != 0)
                {
                    return chemin;
                }
                return Marshal.PtrToStringUni(Marshal.ReadIntPtr(tampon));
            }
            finally
            {
                Marshal.FreeHGlobal(tampon);
            }
        }
    }
}
