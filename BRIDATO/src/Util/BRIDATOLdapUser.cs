using System.Collections.Generic;

namespace BRIDATO.Util
{
    /// <summary>
    /// Classe pour stocker les valeurs d'attributs pour chaque utilisateur.
    /// </summary>
    public class BRIDATOLdapUser
    {
        /// <summary>
        /// Liste des propriétés pour chaque utilisateur sous forme de clé et d'une ou plusieurs valeurs.
        /// </summary>
        public Dictionary<string, string[]> Properties { get; } = new Dictionary<string, string[]>();

        /// <summary>
        /// Permet de retourner le distinguishedname d'un utilisateur sinon string.Empty.
        /// </summary>
        /// <returns></returns>
        public string GetDistinguishedName()
        {
            return Properties.ContainsKey("distinguishedname") ? Properties["distinguishedname"][0] : string.Empty;
        }

        /// <summary>
        /// Retourne la première valeur du tableau d'une clé donnée sinon string.Empty si la clé est inconnue.
        /// </summary>
        /// <param name="attrib">L'attribut LDAP modifiable de l'utilisateur avec des valeurs encodées en Unicode.</param>
        /// <returns>La première valeur du tableau ou string.Empty</returns>
        public string GetFirstProperty(string attrib)
        {
            return Properties.ContainsKey(attrib.ToLower()) ? Properties[attrib.ToLower()][0] : string.Empty;
        }

        /// <summary>
        /// Retourne tout les valeurs du tableau d'une clé donnée ou un tableau vide si la clé donné est inconnue.
        /// </summary>
        /// <param name="attrib">L'attribut LDAP modifiable de l'utilisateur avec des valeurs encodées en Unicode.</param>
        /// <returns>Le tableau de valeurs du tableau ou string[0]</returns>
        public string[] GetProperty(string attrib)
        {
            return Properties.ContainsKey(attrib.ToLower()) ? Properties[attrib.ToLower()] : new string[0];
        }

        /// <summary>
        /// Vider toutes les propriétés des utilisateur.
        /// </summary>
        public void Clear()
        {
            Properties.Clear();
        }
    }
}
