using System;
using System.IO;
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
    }
}
