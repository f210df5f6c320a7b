using SoltaZa.Contexte.Commun.Standard;
using SoltaZa.Contexte.Dossier;
using System.Runtime.InteropServices;

namespace SoltaZa.Metier
{
    /// <summary>
    /// Kept out of COM type libraries even though the assembly may expose other types to COM;
    /// callers reach it only from .NET code.
    /// </summary>
    [ComVisible(false)]
    public interface IMetierPaieAccesDonneesBase
    {
        /// <summary>
        /// Contexte standard de la paie
        /// </summary>
        ContexteCommunPaieStd ContexteCommunStd { get; }

        /// <summary>
        /// Contexte dossier des DSN
        /// </summary>
        ContexteDossierPaie ContexteDossier { get; }

        /// <summary>
        /// Réinitialise les contextes
        /// </summary>
        void RazContextes();
    }
}
