using System;
using System.Windows.Forms;

namespace Bridato.UtilsDivers
{
    /// <summary>Informations sur la session Windows de l'utilisateur.</summary>
    public static class User32
    {
        /// <summary>
        /// Vrai si le programme tourne dans une session distante (bureau à distance) ; avec
        /// avecNomSession, une session dont la variable SESSIONNAME commence par "RDP" compte
        /// aussi comme distante. Hors de Windows, il n'y a pas de session distante.
        /// </summary>
        public static bool EstUtilisateurDistant(bool avecNomSession)
        {
            if (Environment.OSVersion.Platform != PlatformID.Win32NT)
            {
                return false;
            }
            return SystemInformation.TerminalServerSession
                || (avecNomSession && (Environment.GetEnvironmentVariable("SESSIONNAME") ?? "").StartsWith("RDP", StringComparison.OrdinalIgnoreCase));
        }
    }
}
