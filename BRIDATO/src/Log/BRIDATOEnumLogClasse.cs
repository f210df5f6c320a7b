using System;

namespace BRIDATO.Log
{
    /// <summary>
    /// Code des types de log, correspond à la 9eme colone de LOGS.TXT
    /// </summary>
    public enum BRIDATOEnumLogClasse
    {
        /// <summary>
        /// Members take values from 0 in declaration order; inserting or reordering them changes
        /// the codes already written to the log.
        /// </summary>
        General,
        Connexion,
        Requete,
        RequeteLecture,
        RequeteEcriture,
        BRIDATOFile,
        StockageDocument,
        CrypteZip,
        EnvoiMail,
        iADMIN,
        Information,
        Erreur,
        // Other names that the parts use.
        info = Information,
        erreur = Erreur,
        _ERREUR = Erreur,
        BRIDATO_EL_Error = Erreur,
        chat = Erreur
    }

    /// <summary>
    /// Code des types de log, correspond à la 9eme colone de LOGS.TXT
    /// </summary>
    public enum BRIDATOEnumLogMetier
    {
        /// <summary>
        /// Numbered implicitly from 0, so existing logs depend on the current order; add new
        /// members only at the end.
        /// </summary>
        Exception,
        SQL,
        Util,
        Sécurité,
        Ged,
        Paniere,
        WebException,
        IsuiteExpert,
        General,
        Meg,
        Xamance,
        DiaClient,
        ICompte,
        ComptaEntrepriseWeb,
        BridatoPaie,
        OutilsSQL,
        Cecurity,
        JSE,
        JeFacture,
        Aucun_metier,
        // Other names that the parts use.
        Compta = ICompte,
        paieExpert = BridatoPaie,
        _MEGCREMAJ = OutilsSQL,
        _IMPOTS = Meg,
        METIER_JSE = JSE,
        Cecurity_metier = Cecurity,
        BRIDATO_EL_GESTION = Sécurité,
        BridatoSysteme_metier = General
    }
}
