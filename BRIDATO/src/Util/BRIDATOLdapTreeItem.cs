using System;
using static BRIDATO.Util.BRIDATOLdap;

namespace BRIDATO.Util
{
    /// <summary>
    /// Classe pour générér les chemins ainsi que le contenu d'un TreeView.
    /// </summary>
    public class BRIDATOLdapTreeItem
    {
        /// <summary>
        /// Accés au chemin de l'item en mode tabulé avec \t comme séparateur.
        /// </summary>
        public string WdTreePath { get; } = String.Empty;
        /// <summary>
        /// Accés au chemin LDAP de l'item.
        /// </summary>
        public string LdapPath { get; } = String.Empty;

        /// <summary>
        /// Constructeur permettant de créer un path pour la racine d'un TreeView à partir du nom de domaine.
        /// </summary>
        /// <param name="domain">Le domaine sous forme DNS (company.local).</param>
        /// <param name="domainDN">Le domaine sous forme LDAP (DC=company,DC=local).</param>
        public BRIDATOLdapTreeItem(string domain, string domainDN)
        {
            WdTreePath = domain.ToLower();
            LdapPath = $"{URL_LDAP}{domainDN}";
        }

        /// <summary>
        /// Constructeur permettant de créer un path de l'élément d'un TreeView à partir du parent.
        /// </summary>
        /// <param name="parent">Unité d'organistaion parent.</param>
        /// <param name="name">Le nom de l'unité d'organistaion.</param>
        /// <param name="path">Le path LDAP de l'unité d'organistaion.</param>
        public BRIDATOLdapTreeItem(BRIDATOLdapTreeItem parent, string name, string path)
        {
            WdTreePath = $"{parent.WdTreePath}\t{name}";
            LdapPath = path;
        }
    }
}
