using System.Collections.Generic;
using System.DirectoryServices;
using System.Linq;
using static BRIDATO.Util.BRIDATOLdap;

namespace BRIDATO.Util
{
    /// <summary>
    /// Classe pour modeler de filtre ActiveDirectory.
    /// </summary>
    public class BRIDATOLdapFiltre
    {
        /// <summary>
        /// "objectCategory="
        /// </summary>
        public const string LIB_OBJECT_CATEGORY = "objectCategory=";
        /// <summary>
        /// "objectClass="
        /// </summary>
        public const string LIB_OBJECT_CLASS = "objectClass=";
        /// <summary>
        /// "samaccountname="
        /// </summary>
        public const string LIB_SAMACCOUNTNAME = "samaccountname=";
        /// <summary>
        /// "azuser="
        /// </summary>
        public const string LIB_AZUSER = "azuser=";

        /// <summary>
        /// "objectCategory=person"
        /// </summary>
        public const string PROP_CAT_PERSON = "objectCategory=person";
        /// <summary>
        /// "objectCategory=computer"
        /// </summary>
        public const string PROP_CAT_COMPUTER = "objectCategory=computer";
        /// <summary>
        /// "useraccountcontrol:1.2.840.113556.1.4.803:=2"
        /// </summary>
        public const string PROP_DISABLED_ACCOUNT = "useraccountcontrol:1.2.840.113556.1.4.803:=2";
        /// <summary>
        /// "cn=Administrat*"
        /// </summary>
        public const string PROP_CN_ADMIN = "cn=Administrat*";
        /// <summary>
        /// "azuser=*"
        /// </summary>
        public const string PROP_CONTAIN_AZUSER = "azuser=*";

        /// <summary>
        /// Accés aux conditions de filtrage pour la recherche
        /// </summary>
        public HashSet<string> Filter { get; } = new HashSet<string>();
        /// <summary>
        /// Accés aux attributs LDAP à récupérer pour la recherche
        /// </summary>
        public HashSet<string> PropertiesToLoad { get; } = new HashSet<string>();

        /// <summary>
        /// Accés aux options de tris dans la recherche
        /// </summary>
        public SortOption SortOpt { get; private set; } = new SortOption("samaccountname", SortDirection.Ascending);

        /// <summary>
        /// Ignore les administrateurs de domaine.
        /// </summary>
        public bool IgnoreAdmin { get; set; } = true;
        /// <summary>
        /// Ignore les comptes désactivés.
        /// </summary>
        public bool IgnoreDisabled { get; set; } = true;

        /// <summary>
        /// Contructeur permettant de modaliser un filtre de recherche sur l'annuaire ActiveDirectory.
        /// </summary>
        public BRIDATOLdapFiltre()
        {
            AddPropertyToLoad("distinguishedname"); // toujours ajouté sinon crash pour getuser
        }

        /// <summary>
        /// Ajouter un attribut LDAP aux attributs à récupérer lors de la recherche.
        /// </summary>
        /// <param name="attrib">L'attribut LDAP.</param>
        public void AddPropertyToLoad(string attrib) => PropertiesToLoad.Add(attrib.ToLower());

        /// <summary>
        /// Ajouter des attributs LDAP aux attributs à récupérer lors de la recherche.
        /// </summary>
        /// <param name="attribs">Les attributs LDAP.</param>
        public void AddPropertyToLoad(params string[] attribs)
        {
            foreach(string attr in attribs)
            {
                if (!string.IsNullOrWhiteSpace(attr))
                    PropertiesToLoad.Add(attr.ToLower());
            }
        }
        /// <summary>
        /// Vider les attributs LDAP.<para/>
        /// Attention : le distinguishedname est toujours ajouté sinon crash pour getuser.
        /// </summary>
        public void ClearPropertiesToLoad()
        {
            PropertiesToLoad.Clear();
            AddPropertyToLoad("distinguishedname"); // toujours ajouté sinon crash pour getuser
        }

        /// <summary>
        /// Ajouter un filtre.
        /// </summary>
        /// <param name="value">La valeur LDAP du filtre à ajouter.</param>
        /// <param name="isPositive">Si ce filtre est normal ou non.</param>
        public void AddToFilter(string value, bool isPositive = true) => Filter.Add(isPositive ? value : OpeNOT(value));

        /// <summary>
        /// Effacer les filtres.
        /// </summary>
        public void ClearFilter() => Filter.Clear();

        /// <summary>
        /// Définit l'option de tri des résultats.
        /// </summary>
        /// <param name="propertyName">Le nom de la propriété.</param>
        /// <param name="direction">La direction du tri.</param>
        public void SetSortOption(string propertyName, SortDirection direction = SortDirection.Ascending) => SortOpt = new SortOption(propertyName, direction);

        /// <summary>
        /// Annule les options de tri des résultats.
        /// </summary>
        public void RemoveSortOption() => SortOpt = null;

        /// <summary>
        /// Défini si les administrateurs de domaine et les utilisateurs désactivés doivent être exclus de la recherche.
        /// </summary>
        /// <param name="admin">Admins du domaine exclus si true.</param>
        /// <param name="disabled">Utilisateurs désactivés exclus si true.</param>
        public void SetIgnoreAdminAndDisabled(bool admin, bool disabled)
        {
            IgnoreAdmin = admin;
            IgnoreDisabled = disabled;
        }

        /// <summary>
        /// Génère le filtre ActiveDirectory avec les conditions spécifiez.
        /// </summary>
        /// <returns>Le filtre ActiveDirectory généré selon les paramètres.</returns>
        public string GenerateFilter()
        {
            List<string> ldapFilter = new List<string>();
            if (IgnoreAdmin)
                ldapFilter.Add(OpeNOT(PROP_CN_ADMIN));

            if (IgnoreDisabled)
                ldapFilter.Add(OpeNOT(PROP_DISABLED_ACCOUNT));

            ldapFilter.AddRange(Filter.ToArray());

            return OpeAND(ldapFilter.ToArray());
        }
    }
}
