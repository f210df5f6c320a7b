namespace BRIDATO.DiaClient.Gestion
{
    /// <summary>
    /// Types des modèles d'email web (iSuite), rangés en MODELE_EMAIL.MEM_I_TYPE : l'hôte les passe
    /// en entier, leurs valeurs ne changent pas.
    /// </summary>
    public enum BRIDATOEnumModeleEmail
    {
        /// <summary>Ouverture de l'espace client d'un dossier.</summary>
        _OUVERTURE_ESPACE_CLIENT = 1,
        /// <summary>Identifiant de connexion d'un utilisateur web.</summary>
        _IDENTIFIANT_WEB = 2,
        /// <summary>Document déposé sur le portail, à traiter par le collaborateur.</summary>
        _DEPOT_DOCUMENT = 3
    }
}
