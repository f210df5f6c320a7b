using BRIDATO;
using BRIDATO.Secu;
using BRIDATO.Secu.Windev;
using Microsoft.Win32;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.DirectoryServices;
using System.Linq;
using System.Text;

namespace BRIDATO.Util
{
    /// <summary>
    /// Description résumée de BRIDATOLdap.
    /// </summary>
    public class BRIDATOLdap
    {
        #region Constantes diverses
        /// <summary>
        /// Constante retournant le nom d'attribut LDAP lié à la chaine de connexion MySQL.
        /// </summary>
        public const string AZMYSQL = "azmysql";
        /// <summary>
        /// Constante retournant le nom d'attribut LDAP lié à l'adresse du serveur MySQL.
        /// </summary>
        public const string AZSERV = "azserv";
        /// <summary>
        /// Constante retournant le nom d'attribut LDAP lié au nom de la base de données.
        /// </summary>
        public const string AZBASE = "azbase";
        /// <summary>
        /// Constante retournant le nom d'attribut LDAP lié au nom d'utilisateur MySQL.
        /// </summary>
        public const string AZUSER = "azuser";
        /// <summary>
        /// Constante retournant le nom d'attribut LDAP lié au mot de passe MySQL.
        /// </summary>
        public const string AZPASS = "azpass";
        /// <summary>
        /// Constante retournant le propriété LDAP par défaut.
        /// </summary>
        public const string DEF_PROP_TO_SEARCH = "ADsPath";
        /// <summary>
        /// Préfixe pour générer une URL LDAP dans les recherches : "LDAP://" (liaison sans serveur), ou
        /// "LDAP://serveur:port/" quand le réglage BRIDATO.Ldap.Serveur le donne (Mono ne lie pas sans serveur).
        /// </summary>
        public static readonly string URL_LDAP = "LDAP://" + (ConfigurationManager.AppSettings["BRIDATO.Ldap.Serveur"] is string serveur && serveur.Length > 0 ? serveur + "/" : "");
        /// <summary>
        /// Mono : la liaison est une liaison simple dont le nom est un DN, et la racine (RootDSE) a le DN vide.
        /// </summary>
        private static readonly bool MONO = Type.GetType("Mono.Runtime") != null;
        private const string REGISTRE_MACHINEGUID = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Microsoft\\Cryptography";
        private const string REGISTRE_LOGON = "HKEY_LOCAL_MACHINE\\SOFTWARE\\Azur Conception\\Cryptography";
        #endregion

        #region Propriétés
        /// <summary>
        /// Status d'une connexion administrateur valide pour la lecture et l'écriture sur l'annuaire LDAP.
        /// </summary>
        public bool IsAdmin { get => _loginAdmin != null; }
        /// <summary>
        /// Le nom d'utilisateur de l'utilisateur courant.
        /// </summary>
        public string CurrentUserName { get; set; } = Environment.UserName;
        /// <summary>
        /// Le DN LDAP de l'utilisateur courant.
        /// </summary>
        public string CurrentUserDN { get; set; } = string.Empty;
        /// <summary>
        /// Le nom de poste courant.
        /// </summary>
        public string CurrentMachineName { get; set; } = Environment.MachineName;
        /// <summary>
        /// Est-ce que l'utilisateur courant est joint à un domaine LDAP ?
        /// </summary>
        public bool IsLDAPAvailable { get; private set; } = false;
        /// <summary>
        /// Est-ce que la connexion est valide ?
        /// </summary>
        public bool IsConnected { get; private set; } = false;
        /// <summary>
        /// DNS du domaine.
        /// </summary>
        public string Domain { get; private set; } = string.Empty;
        /// <summary>
        /// LDAP path du domaine.
        /// </summary>
        public string DomainDN { get; private set; } = string.Empty;

        /// <summary>
        /// LDAP path de recherche courant.
        /// </summary>
        public string CurrentLdapPath { get; set; } = string.Empty;
        /// <summary>
        /// LDAP path de l'annuaire pour les attributs.
        /// </summary>
        public string SchemaDN { get; private set; } = string.Empty;
        /// <summary>
        /// Est-ce que la SSO est activée sur le poste ?
        /// </summary>
        public bool IsSSOActive { get; set; } = true;
        private Login _loginAdmin = null;
        private readonly string[] _BRIDATOAttribs = new string[] { AZMYSQL, AZSERV, AZBASE, AZUSER, AZPASS };
        #endregion

        private class Login
        {
            public string UserName { get; set; }
            public string Password { get; set; }
            public string DN { get; set; }
        }

        /// <summary>
        /// Constructeur : lit la configuration SSO du poste puis se connecte au domaine LDAP si disponible.
        /// </summary>
        public BRIDATOLdap()
        {
            string logon = (string)Registry.GetValue(REGISTRE_LOGON, "Logon", string.Empty);
            if (!String.IsNullOrEmpty(logon))
            {
                string machineGuid = (string)Registry.GetValue(REGISTRE_MACHINEGUID, "MachineGuid", string.Empty);
                logon = BRIDATOWdCrypt.DecryptToString(logon, machineGuid, BRIDATOWdCrypt.TypeCryptage.cryptSecure);
                if (logon.Equals("SSO=NON"))
                {
                    IsSSOActive = false;
                    return;
                }
            }

            Domain = Environment.GetEnvironmentVariable("USERDNSDOMAIN");
            if (!String.IsNullOrWhiteSpace(Domain))
                IsLDAPAvailable = true;

            if (IsLDAPAvailable && ConnectBRIDATOLdap())
                IsConnected = true;
        }

        #region Méthodes Ldap
        /// <summary>
        /// Si la classe utilisateur de l'annuaire LDAP contient les bons attributs (azmysql, azserv, azbase, azuser, azpass).
        /// </summary>
        /// <returns>Retourne true si l'annuaire contient les attributs.</returns>
        public bool VerifBRIDATOLdap()
        {
            if (!IsAdmin)
                throw new BRIDATOException("Une connexion administrateur est nécessaire pour vérifier l'installation LDAP");

            try
            {
                using (DirectoryEntry deroot = new DirectoryEntry($"{URL_LDAP}{SchemaDN}", _loginAdmin.UserName, _loginAdmin.Password))
                {
                    DirectorySearcher srch;
                    for (int i=0; i<_BRIDATOAttribs.Length;i++)
                    {
                        srch = new DirectorySearcher(deroot);
                        srch.Filter = OpeAND("objectCategory=attributeSchema", "objectClass=attributeSchema", "cn=" + _BRIDATOAttribs[i]);
                        srch.PropertiesToLoad.Add(DEF_PROP_TO_SEARCH);
                        if (srch.FindOne() == null)
                            return false;
                    }

                    srch = new DirectorySearcher(deroot);
                    srch.Filter = OpeAND("objectCategory=classSchema", "objectClass=classSchema", "cn=user");
                    srch.PropertiesToLoad.Add("mayContain");
                    SearchResult res = srch.FindOne();
                    if (res == null)
                        return false;
                    
                    for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                    {
                        if (!res.Properties["mayContain"].Contains(_BRIDATOAttribs[i]))
                            return false;
                    }
                }
            }
            catch(Exception ex)
            {
                throw new BRIDATOException("Echec de la vérification LDAP : " + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Installer les attributs dans la classe utilisateur de l'annuaire LDAP. (azmysql, azserv, azbase, azuser, azpass)
        /// </summary>
        /// <returns>Retourne true si installation OK.</returns>
        public bool InstallBRIDATOLdap()
        {
            if (!IsAdmin)
                throw new BRIDATOException("Une connexion administrateur est nécessaire pour installer les attributs LDAP");

            try
            {
                using (DirectoryEntry deroot = new DirectoryEntry($"{URL_LDAP}{SchemaDN}", _loginAdmin.UserName, _loginAdmin.Password))
                {
                    DirectorySearcher srch = null;
                    for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                    {
                        srch = new DirectorySearcher(deroot);
                        srch.Filter = OpeAND("objectCategory=attributeSchema", "objectClass=attributeSchema", "cn=" + _BRIDATOAttribs[i]);
                        srch.PropertiesToLoad.Add(DEF_PROP_TO_SEARCH);
                        if (srch.FindOne() != null)
                            continue;

                        using (DirectoryEntry attr = deroot.Children.Add("CN=" + _BRIDATOAttribs[i], "attributeSchema"))
                        {
                            attr.Properties["instanceType"].Value = 4;
                            attr.Properties["attributeID"].Value = $"1.2.840.113556.1.8000.2554.9888.24753.{i + 1}";
                            attr.Properties["attributeSyntax"].Value = "2.5.5.4";
                            attr.Properties["isSingleValued"].Value = true;
                            attr.Properties["rangeUpper"].Value = 1024;
                            attr.Properties["showInAdvancedViewOnly"].Value = false;
                            attr.Properties["adminDisplayName"].Value = _BRIDATOAttribs[i];
                            attr.Properties["adminDescription"].Value = _BRIDATOAttribs[i];
                            attr.Properties["oMSyntax"].Value = 20;
                            attr.Properties["lDAPDisplayName"].Value = _BRIDATOAttribs[i];
                            attr.Properties["systemOnly"].Value = false;
                            attr.Properties["objectCategory"].Value = $"CN=Attribute-Schema,{SchemaDN}";
                            attr.CommitChanges();
                        }
                    }

                    srch = new DirectorySearcher(deroot);
                    srch.Filter = OpeAND("objectCategory=classSchema", "objectClass=classSchema", "cn=user");
                    srch.PropertiesToLoad.Add(DEF_PROP_TO_SEARCH);
                    using (DirectoryEntry myUser = srch.FindOne().GetDirectoryEntry())
                    {
                        bool isdirty = false;
                        for (int i = 0; i < _BRIDATOAttribs.Length; i++)
                        {
                            if (myUser.Properties["mayContain"].Contains(_BRIDATOAttribs[i]))
                                continue;

                            myUser.Properties["mayContain"].Add(_BRIDATOAttribs[i]);
                            isdirty = true;
                        }

                        if (isdirty)
                            myUser.CommitChanges();
                    }
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'installation LDAP : " + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Désactiver le login administrateur pour la lecture et la modification sur l'annuaire LDAP.
        /// </summary>
        public void DisableLoginAdmin()
        {
            _loginAdmin = null;
        }

        /// <summary>
        /// Activer le login administrateur pour la lecture et la modification sur l'annuaire LDAP.
        /// </summary>
        /// <param name="name">Nom d'utilisateur du domaine.</param>
        /// <param name="pass">Mot de passe du domaine.</param>
        /// <returns>Retourne true si login OK.</returns>
        public bool SetLoginAdmin(string name, string pass)
        {
            // Sous Mono, le login est le DN du compte, cherché d'abord avec les droits courants.
            _loginAdmin = new Login() { UserName = MONO ? GetDistinguishedName(name) : name, Password = pass };
            try
            {
                _loginAdmin.DN = GetDistinguishedName(name);
                if (!String.IsNullOrEmpty(_loginAdmin.DN) && IsDomainAdmin(name))
                    return true;
            }
            catch
            {
                // Un login refusé (mot de passe faux) ne reste pas en place.
                _loginAdmin = null;
                throw;
            }

            _loginAdmin = null;
            return false;
        }

        /// <summary>
        /// Permet de savoir si un utilisateur appartient au groupe des Administrateurs de domaine ou non.
        /// </summary>
        /// <param name="samaccountname">Le login de l'utilisateur du domaine.</param>
        /// <returns>Retour true si l'utilisateur est Administrateur de domaine.</returns>
        public bool IsDomainAdmin(string samaccountname)
        {
            try
            {
                using (DirectoryEntry root = new DirectoryEntry($"{URL_LDAP}{DomainDN}"))
                {
                    DirectorySearcher domadmSearcher = new DirectorySearcher(root);
                    domadmSearcher.Filter = OpeAND("objectCategory=group", OpeOR("cn=Domain Admins", "cn=Admins du domaine"));
                    domadmSearcher.PropertiesToLoad.Add("distinguishedname");
                    SearchResult domadm = domadmSearcher.FindOne();
                    string admindn = domadm.Properties["distinguishedname"][0].ToString();

                    domadmSearcher.PropertiesToLoad.Clear();
                    domadmSearcher = new DirectorySearcher(root, OpeAND("objectCategory=user", $"samAccountName={EscapeFilterValue(samaccountname)}"));
                    domadmSearcher.PropertiesToLoad.Add("memberOf");
                    domadm = domadmSearcher.FindOne();
                    // Sous Mono, une propriété absente du résultat est null (un compte membre d'aucun groupe).
                    return domadm.Properties.Contains("memberOf") && domadm.Properties["memberOf"].Contains(admindn);
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de vérification du status administrateur de domaine : " + ex.Message);
            }
        }

        /// <summary>
        /// Association d'un compte applicatif à un compte LDAP.
        /// </summary>
        /// <param name="distinguishedName">Distinguished Name LDAP du compte utilisateur (obtenu avec GetDistinguishedName par exemple).</param>
        /// <param name="codeCollab">Nom d'utilisateur applicatif.</param>
        /// <param name="password">Mot passe applicatif.</param>
        /// <param name="serveur">Adresse du serveur MySQL.</param>
        /// <param name="database">Nom de la base de données.</param>
        /// <returns>Retourne true si l'utilisateur Ldap a été associé à un compte applicatif.</returns>
        public bool AssocieBRIDATOUser(string distinguishedName, string codeCollab, string password, string serveur, string database = null)
        {
            try
            {
                PrivateAssoDissoBRIDATOUser(distinguishedName, codeCollab, password, serveur, database);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'association au LDAP du collaborateur : " + ex.Message);
            }
            return true;
        }

        /// <summary>
        /// Dissociation d'un compte applicatif à un compte LDAP.
        /// </summary>
        /// <param name="distinguishedName">Distinguished Name LDAP du compte utilisateur (obtenu avec GetDistinguishedName par exemple).</param>
        /// <returns>Retourne true si l'utilisateur Ldap n'est pas associé à un compte applicatif.</returns>
        public bool DissocieBRIDATOUser(string distinguishedName)
        {
            try
            {
                PrivateAssoDissoBRIDATOUser(distinguishedName, null, null, null, null);
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la dissociation au LDAP du collaborateur : " + ex.Message);
            }
            return true;
        }

        private void PrivateAssoDissoBRIDATOUser(string distinguishedName, string codeCollab, string password, string serveur, string database)
        {
            if (!IsAdmin)
                throw new BRIDATOException("Une connexion administrateur est nécessaire pour modifier un utilisateur du LDAP");

            using (DirectoryEntry user = new DirectoryEntry($"{URL_LDAP}{distinguishedName}", _loginAdmin.UserName, _loginAdmin.Password))
            {
                user.Properties[AZUSER].Value = codeCollab;
                user.Properties[AZPASS].Value = password;
                user.Properties[AZSERV].Value = serveur;
                user.Properties[AZBASE].Value = database;
                user.CommitChanges();
            }
        }

        #region Récupération d'information
        /// <summary>
        /// Récupère le Distinguished Name d'un utilisateur sur son samaccountname.
        /// </summary>
        /// <param name="samaccountname">Le login de l'utilisateur du domaine.</param>
        /// <returns>Retourne le Distinguished Name d'un utilisateur ou string.Empty si rien n'est trouvé.</returns>
        public string GetDistinguishedName(string samaccountname)
        {
            return GetFirstProperty(OpeAND("objectCategory=user", "samaccountname=" + EscapeFilterValue(samaccountname)), "distinguishedName");
        }

        /// <summary>
        /// Récupère une ou plusieurs propriétés d'un utilisateur à partir du path LDAP de l'utilisateur.
        /// </summary>
        /// <param name="distinguishedName">Distinguished Name du compte utilisateur.</param>
        /// <param name="property">Le nom de la propriété à récupérer.</param>
        /// <returns>Retourne la première propriété trouvée ou string.Empty si rien n'est trouvé.</returns>
        public string GetFirstPropertyByDN(string distinguishedName, string property)
        {
            string[] res = GetPropertyByDN(distinguishedName, property);
            if (res != null && res.Length > 0)
                return res[0];
            return string.Empty;
        }

        /// <summary>
        /// Récupère une ou plusieurs propriétés d'un utilisateur à partir du path LDAP de l'utilisateur.
        /// </summary>
        /// <param name="distinguishedName">Distinguished Name du compte utilisateur.</param>
        /// <param name="property">Le nom de la propriété à récupérer.</param>
        /// <returns>Retourne un tableau de valeurs pour chaque propriété ou null si rien n'est trouvé.</returns>
        public string[] GetPropertyByDN(string distinguishedName, string property)
        {
            try
            {
                using (DirectoryEntry user = IsAdmin ? new DirectoryEntry($"{URL_LDAP}{distinguishedName}", _loginAdmin.UserName, _loginAdmin.Password)
                                                     : new DirectoryEntry($"{URL_LDAP}{distinguishedName}"))
                {
                    if (user.Properties.Contains(property))
                    {
                        string[] propertyValues = new string[user.Properties[property].Count];
                        user.Properties[property].CopyTo(propertyValues, 0);
                        return propertyValues;
                    }
                    return null;
                }
            }
            catch(Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération d'une propriété par DN : " + ex.Message);
            }
        }

        /// <summary>
        /// Récupère une ou plusieurs propriétés d'un groupe ou utilisateur sur le chemin courant.
        /// </summary>
        /// <param name="filter">Le filtre.</param>
        /// <param name="property">Le nom de la propriété à récupérer.</param>
        /// <returns>Retourne la première propriété trouvée ou string.Empty si rien n'est trouvé.</returns>
        public string GetFirstProperty(string filter, string property)
        {
            string[] res = GetProperty(filter, property);
            if (res != null && res.Length > 0)
                return res[0];
            return string.Empty;
        }

        /// <summary>
        /// Récupère une ou plusieurs propriétés d'un groupe ou utilisateur sur le chemin courant.
        /// </summary>
        /// <param name="filter">Le filtre.</param>
        /// <param name="property">Le nom de la propriété à récupérer.</param>
        /// <returns>Retourne un tableau de valeurs pour chaque propriété ou null si rien n'est trouvé.</returns>
        public string[] GetProperty(string filter, string property)
        {
            try
            {
                using (DirectoryEntry root = IsAdmin ? new DirectoryEntry(CurrentLdapPath, _loginAdmin.UserName, _loginAdmin.Password)
                                                     : new DirectoryEntry(CurrentLdapPath))
                {
                    DirectorySearcher searcher = new DirectorySearcher(root, filter);
                    searcher.PropertiesToLoad.Add(property);
                    SearchResult user = searcher.FindOne();
                    if (user == null)
                        return null;

                    if (user.Properties.Contains(property))
                    {
                        string[] propertyValues = new string[user.Properties[property].Count];
                        user.Properties[property].CopyTo(propertyValues, 0);
                        return propertyValues;
                    }
                    return null;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération d'une propriété : " + ex.Message);
            }
        }

        /// <summary>
        /// Assigner une ou plusieurs valeurs à une propriété d'un utilisateur à partir du path LDAP de l'utilisateur.
        /// </summary>
        /// <param name="distinguishedName">Distinguished Name du compte utilisateur.</param>
        /// <param name="property">Le nom de la propriété à assigner.</param>
        /// <param name="values">Les valeurs de la propriété à assigner.</param>
        /// <returns>Retourne true si OK ou une exception si une erreur s'est produite.</returns>
        public bool SetPropertyByDN(string distinguishedName, string property, params string[] values)
        {
            try
            {
                using (DirectoryEntry user = IsAdmin ? new DirectoryEntry($"{URL_LDAP}{distinguishedName}", _loginAdmin.UserName, _loginAdmin.Password)
                                                     : new DirectoryEntry($"{URL_LDAP}{distinguishedName}"))
                {
                    // Value = tableau donne une seule valeur sous Mono : on vide puis on ajoute les valeurs.
                    user.Properties[property].Value = null;
                    user.Properties[property].AddRange(values);
                    user.CommitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'assignation d'une valeur à une propriété par DN : " + ex.Message);
            }
        }

        /// <summary>
        /// Assigner une ou plusieurs valeurs à une propriété d'un groupe ou utilisateur sur le chemin courant.
        /// </summary>
        /// <param name="filter">Le filtre.</param>
        /// <param name="property">Le nom de la propriété à assigner.</param>
        /// <param name="values">Les valeurs de la propriété à assigner.</param>
        /// <returns>Retourne true si OK ou une exception si une erreur s'est produite OU false si le filtre n'a pas retourné de données.</returns>
        public bool SetProperty(string filter, string property, params string[] values)
        {
            try
            {
                using (DirectoryEntry root = IsAdmin ? new DirectoryEntry(CurrentLdapPath, _loginAdmin.UserName, _loginAdmin.Password)
                                                     : new DirectoryEntry(CurrentLdapPath))
                {
                    DirectorySearcher searcher = new DirectorySearcher(root, filter);
                    searcher.PropertiesToLoad.Add(property);
                    SearchResult user = searcher.FindOne();
                    if (user == null)
                        return false;

                    DirectoryEntry upUser = user.GetDirectoryEntry();
                    upUser.Properties[property].Value = null;
                    upUser.Properties[property].AddRange(values);
                    upUser.CommitChanges();
                    return true;
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de l'assignation d'une valeur à une propriété : " + ex.Message);
            }
        }

        /// <summary>
        /// Récupère un tableau de utilisateurs classé par ordre croissant.
        /// </summary>
        /// <param name="filtre">Le filtre de recherche.</param>
        /// <returns>Un tableau d'utilisateurs classé par ordre croissant</returns>
        public BRIDATOLdapUser[] GetUsers(BRIDATOLdapFiltre filtre)
        {
            List<BRIDATOLdapUser> tabus = new List<BRIDATOLdapUser>();
            try
            {
                using (DirectoryEntry root = IsAdmin ? new DirectoryEntry(CurrentLdapPath, _loginAdmin.UserName, _loginAdmin.Password)
                                                     : new DirectoryEntry(CurrentLdapPath))
                {
                    DirectorySearcher searcher = new DirectorySearcher(root, filtre.GenerateFilter());
                    // DirectorySearcher.Sort n'existe pas sous Mono : la propriété de tri est lue et le tri fait à la fin.
                    if (filtre.SortOpt != null)
                        searcher.PropertiesToLoad.Add(filtre.SortOpt.PropertyName);

                    searcher.PropertiesToLoad.AddRange(filtre.PropertiesToLoad.ToArray());
                    searcher.PageSize = 1000;

                    foreach (SearchResult user in searcher.FindAll())
                    {
                        BRIDATOLdapUser myusr = new BRIDATOLdapUser();
                        string[] propertyValues;

                        foreach (string prop in user.Properties.PropertyNames)
                        {
                            propertyValues = new string[user.Properties[prop].Count];
                            user.Properties[prop].CopyTo(propertyValues, 0);
                            myusr.Properties.Add(prop.ToLower(), propertyValues);
                        }

                        tabus.Add(myusr);
                    }
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération d'utilisateurs LDAP : " + ex.Message);
            }
            if (filtre.SortOpt != null)
                tabus = (filtre.SortOpt.Direction == SortDirection.Ascending ? tabus.OrderBy(T => T.GetFirstProperty(filtre.SortOpt.PropertyName), StringComparer.CurrentCultureIgnoreCase)
                                                                              : tabus.OrderByDescending(T => T.GetFirstProperty(filtre.SortOpt.PropertyName), StringComparer.CurrentCultureIgnoreCase)).ToList();
            return tabus.ToArray();
        }

        /// <summary>
        /// Récupère les chemins des UO (Unité d'Organisation) du domaine.
        /// </summary>
        /// <returns>Un tableau des chemins d'OU (Unité d'Organisation).</returns>
        public BRIDATOLdapTreeItem[] GetOUTree()
        {
            try
            {
                using (DirectoryEntry root = IsAdmin ? new DirectoryEntry($"{URL_LDAP}{DomainDN}", _loginAdmin.UserName, _loginAdmin.Password)
                                                     : new DirectoryEntry($"{URL_LDAP}{DomainDN}"))
                {
                    List<BRIDATOLdapTreeItem> orgUnits = new List<BRIDATOLdapTreeItem>();
                    BRIDATOLdapTreeItem rootItem = new BRIDATOLdapTreeItem(Domain, DomainDN);
                    orgUnits.Add(rootItem);
                    GetOUPathsRecursive(orgUnits, root, rootItem);
                    return orgUnits.ToArray();
                }
            }
            catch (Exception ex)
            {
                throw new BRIDATOException("Echec de la récupération des chemins sur OU : " + ex.Message);
            }
        }

        private void GetOUPathsRecursive(List<BRIDATOLdapTreeItem> orgUnits, DirectoryEntry de, BRIDATOLdapTreeItem parent)
        {
            using (de)
            {
                DirectorySearcher ouSearcher = new DirectorySearcher(de);
                ouSearcher.Filter = OpeAND("objectCategory=organizationalUnit", "objectClass=organizationalUnit");
                ouSearcher.SearchScope = SearchScope.OneLevel;
                ouSearcher.PropertiesToLoad.Add("ou");
                foreach (SearchResult res in ouSearcher.FindAll())
                {
                    BRIDATOLdapTreeItem item = new BRIDATOLdapTreeItem(parent, (string)res.Properties["ou"][0], res.Path);
                    orgUnits.Add(item);
                    GetOUPathsRecursive(orgUnits, res.GetDirectoryEntry(), item);
                }
            }
        }
        #endregion
        #endregion

        #region Autres
        /// <summary>
        /// Connexion au serveur LDAP par défaut.
        /// </summary>
        /// <returns>Retourne true si connecté.</returns>
        private bool ConnectBRIDATOLdap()
        {
            try
            {
                using (DirectoryEntry de = new DirectoryEntry(URL_LDAP + (MONO ? "" : "RootDSE")))
                {
                    DomainDN = de.Properties["defaultNamingContext"][0].ToString();
                    SchemaDN = de.Properties["schemaNamingContext"][0].ToString();
                }

                if (DomainDN == null)
                    return false;

                CurrentLdapPath = $"{URL_LDAP}{DomainDN}";
                CurrentUserDN = GetDistinguishedName(CurrentUserName);
                if (String.IsNullOrEmpty(CurrentUserDN))
                    return false;
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region Methodes utiles pour modeleur de filtre ActiveDirectory
        /// <summary>
        /// Opérateur ldap AND.
        /// </summary>
        /// <param name="args">
        /// Les arguments de la condition ldap, ne doit contenir que des conditions déjà encadrées par des parenthèses.
        /// Les valeurs vides et null seront exclues pour éviter toute jointure inattendue.
        /// </param>
        /// <returns>Retourne la condition formatée.</returns> 
        public static string OpeAND(params string[] args) => PrepCondition("&", args);

        /// <summary>
        /// Opérateur ldap OR.
        /// </summary>
        /// <param name="args">
        /// Les arguments de la condition ldap. Les valeurs vides et null seront exclues pour éviter toute jointure inattendue.
        /// </param>
        /// <returns>Retourne la condition formatée.</returns> 
        public static string OpeOR(params string[] args) => PrepCondition("|", args);

        /// <summary>
        /// Opérateur ldap NOT.
        /// </summary>
        /// <param name="arg">
        /// Les arguments de la condition ldap, ne doit contenir qu'une seul condition déjà encadrées par des parenthèses.
        /// </param>
        /// <returns>Retourne la condition formatée.</returns> 
        public static string OpeNOT(string arg)
        {
            if (String.IsNullOrWhiteSpace(arg))
                return string.Empty;
            else if (arg[0] == '(' && arg[arg.Length - 1] == ')')
                return $"(!{arg})";
            return $"(!({arg}))";
        }

        /// <summary>
        /// Prépare le formatage des conditions ldap.
        /// </summary>
        /// <param name="args">Les arguments de la condition ldap.</param>
        /// <returns>Retourne la condition formatée ou string.Empty si les arguments ne sont pas valides.</returns> 
        private static string PrepCondition(string ldapOperator, params string[] args)
        {
            // on exclut les valeurs vides et null
            args = args.Where(T => !String.IsNullOrWhiteSpace(T)).ToArray();
            if (args.Length < 1)
            {
                return string.Empty; // aucune conditions donc on ignore
            }
            else if (args.Length < 2)
            {
                // une condition on regarde si elle a des parenthèses sinon on les met
                if (args[0][0] == '(' && args[0][args[0].Length - 1] == ')')
                    return args[0];
                return $"({args[0]})";
            }

            StringBuilder res = new StringBuilder("(");
            res.Append(ldapOperator);
            foreach (string condit in args)
            {
                if (condit[0] == '(' && condit[condit.Length - 1] == ')')
                    res.Append(condit);
                else
                    res.Append("(" + condit + ")");
            }
            res.Append(")");
            return res.ToString();
        }

        /// <summary>
        /// Échappe les caractères spéciaux d'une valeur insérée dans un filtre ldap.
        /// </summary>
        /// <param name="value">La valeur à échapper.</param>
        /// <returns>Retourne la valeur échappée.</returns>
        private static string EscapeFilterValue(string value)
        {
            if (String.IsNullOrEmpty(value))
                return value;

            StringBuilder res = new StringBuilder();
            foreach (char c in value)
            {
                switch (c)
                {
                    case '\\': res.Append("\\5c"); break;
                    case '*': res.Append("\\2a"); break;
                    case '(': res.Append("\\28"); break;
                    case ')': res.Append("\\29"); break;
                    case '\0': res.Append("\\00"); break;
                    default: res.Append(c); break;
                }
            }
            return res.ToString();
        }
        #endregion
    }
}
