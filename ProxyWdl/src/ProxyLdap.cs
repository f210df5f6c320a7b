using System;
using BRIDATO.Util;

namespace ProxyWdl
{
    /// <summary>
    /// LDAP facade. Every call clears errDernierMessageErreur first and catches all exceptions,
    /// returning false, empty, null or nothing. So an empty message after a call means it did not
    /// throw.
    /// </summary>
    public class ProxyLdap : ProxyBase
    {
        /// <summary>
        /// One directory helper per proxy. CurrentLdapPath set on it applies to all later calls.
        /// </summary>
        private readonly BRIDATOLdap _ldap = new BRIDATOLdap();

        /// <summary>
        /// These properties read straight through with no catch, so an exception from the helper
        /// reaches the caller unchanged.
        /// </summary>
        public string CurrentUserName { get => _ldap.CurrentUserName; }
        public string CurrentUserDN { get => _ldap.CurrentUserDN; }
        public string CurrentMachineName { get => _ldap.CurrentMachineName; }
        public bool IsLDAPAvailable { get => _ldap.IsLDAPAvailable; }
        public bool IsConnected { get => _ldap.IsConnected; }
        public string Domain { get => _ldap.Domain; }
        public string DomainDN { get => _ldap.DomainDN; }
        public string SchemaDN { get => _ldap.SchemaDN; }
        public bool IsAdmin { get => _ldap.IsAdmin; }
        public bool IsSSOActive { get => _ldap.IsSSOActive; }
        public string CurrentLdapPath { get => _ldap.CurrentLdapPath; set => _ldap.CurrentLdapPath = value; }

        #region "Constructeurs"


        public ProxyLdap()
        {

        }

        #endregion



        /// <summary>
        /// Verifie si BRIDATOLdap est bien configuré sur le contrôleur de domaine
        /// </summary>      
        /// <remarks>
        /// Retourne dans DernierMessageErreur si BRIDATOLdap n'est pas installé
        /// </remarks>
        public bool VerifBRIDATOLdap()
        {
            errDernierMessageErreur = string.Empty;

            try
            {
                // A false return without an exception leaves the message empty. Only thrown errors
                // are recorded.
                return _ldap.VerifBRIDATOLdap();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }
        
        /// <summary>
        /// Installe BRIDATOLdap et les therminaux de service "BRIDATO_Ldap"
        /// </summary>
        /// <remarks>
        /// Nécessite de posseder les droits administrateurs sur demain :
        /// Menu Démarrer/Outils d'administration/Utilisateurs et ordinateurs Active Directory.
        /// Ecrit dans la base des GPO SYSVOL qui doit être accessible localement via le partage NETLOGON.
        /// </remarks>
        public bool InstallBRIDATOLdap()
        {
            errDernierMessageErreur = string.Empty;

            try
            {
                return _ldap.InstallBRIDATOLdap();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }

        }

       
        /// <summary>
        /// Désactive la connection à l'application avec le login "Admin"
        /// </summary>
        /// <remarks>
        /// Attention, toute session en cours ne sera pas coupée et restera fonctionnelle jusqu'à fin de session.
        /// </remarks>   
        public void DisableLoginAdmin()
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // No result is returned. Failure is visible only in errDernierMessageErreur.
                _ldap.DisableLoginAdmin();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
            }
        }
        
        /// <summary>
        /// Définit le login et le mot de passe pour la connexion administrateur
        /// </summary>   
        /// <param name="name">name est le SAMaccountName</param>
        public bool SetLoginAdmin(string name, string pass)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // The password is passed through unchanged.
                return _ldap.SetLoginAdmin(name, pass);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }
        
        /// <summary>
        /// Un compte membre du groupe "domain admin" possède les droits administrateurs pour DIAClient
        /// </summary>
        /// <param name="samaccountname">SamAccountName</param>
        public bool IsDomainAdmin(string samaccountname)
        {

            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.IsDomainAdmin(samaccountname);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }

        }


        /// <summary>
        /// Associe un DN à un utilisateur BRIDATO
        /// </summary>   
        /// <param name="distinguishedName">DN de l'utilisateur</param>
        /// <param name="codeCollab">code collaborateur BRIDATO</param>
        /// <param name="password">Mot de passe utilisateur BRIDATO</param>
        /// <param name="serveur">Serveur MYSQL</param>
        /// <param name="database">Base de données</param>
        public bool AssocieBRIDATOUser(string distinguishedName, string codeCollab, string password, string serveur, string database)
        {

            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.AssocieBRIDATOUser(distinguishedName, codeCollab, password, serveur, database);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }


        }

        /// <summary>
        /// Dissocie un DN à un utilisateur BRIDATO
        /// </summary>
        /// <param name="distinguishedName">DN de l'utilisateur</param>       
        public bool DissocieBRIDATOUser(string distinguishedName)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.DissocieBRIDATOUser(distinguishedName);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }

        }


        /// <summary>
        /// Récupère le Distinguished Name (DN) d'un utilisateur a partir de sAMAccountName
        /// </summary>
        /// <param name="samaccountname">samaccountname = Login AD de l'utilisateur</param>
        public string GetDistinguishedName(string samaccountname)
        {

            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetDistinguishedName(samaccountname);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // On error this returns string.Empty, not null, so an empty result can mean either
                // a failure or no value. Check the message.
                return string.Empty;
            }

        }


        /// <summary>
        /// Récupère la première propriété de l'objet si elle existe, retourne Null si l'objet n'existe pas   
        /// </summary>      
        /// <param name="distinguishedName">dn</param>
        /// <param name="property">propriété à récupérer ex:emailaddress,usercode,...</param>
        public string GetFirstPropertyByDN(string distinguishedName, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetFirstPropertyByDN(distinguishedName, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // Errors give string.Empty. What comes back when the object is missing depends on
                // the helper.
                return string.Empty;
            }
        }



        /// <summary>
        /// Récupère la première propriété de l'objet si elle existe, retourne Null si l'objet n'existe pas   
        /// </summary>
        /// <remarks>
        /// Utiliser la fonction Set pour mettre à jour un objet dans l'arborescente, l'objet doit exister
        /// </remarks>
        /// <param name="filter">(&(value=*)(name=*))</param>
        /// <param name="property">propriété à récupérer ex:emailaddress,usercode,...</param>
        public string GetFirstProperty(string filter, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetFirstProperty(filter, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // Same convention as above: empty on error, so check the message to tell a failure
                // from an absent value.
                return string.Empty;
            }
        }


        /// <summary>
        /// Récupère les valeurs de la propriété de l'objet si elle existe
        /// </summary>      
        /// <param name="distinguishedName">dn</param>
        /// <param name="property">propriété à récupérer ex:emailaddress,usercode,...</param>
        public string[] GetPropertyByDN(string distinguishedName, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetPropertyByDN(distinguishedName, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // Multi-valued reads return null on error.
                return null;
            }
        }



        /// <summary>
        /// Récupère la propriété de l'objet si elle existe
        /// </summary>
        /// <param name="filter">(&(value=*)(name=*))</param>
        /// <param name="property">propriété à récupérer ex:emailaddress,usercode,...</param>
        public string[] GetProperty(string filter, string property)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetProperty(filter, property);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return null;
            }
        }


        /// <summary>
        /// Set property value sur l'arborescence pour une propriété — erreur si la propriété n'existe pas, un tableau pour plusieurs valeurs
        /// </summary>
        /// <param name="property">nom de la propriété</param>
        /// <param name="value">valeur de la propriété</param>        
        public bool SetPropertyByDN(string distinguishedName, string property, string value)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // Wrapped in a one-element array because the helper takes a list of values. Only a
                // single value can be set through this proxy.
                return _ldap.SetPropertyByDN(distinguishedName, property, new[] { value });
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Set property value sur l'arborescence pour une propriété — erreur si la propriété n'existe pas, un tableau pour plusieurs valeurs
        /// </summary>
        /// <param name="filter">(&(value=*)(name=*))</param>
        /// <param name="property">nom de la propriété</param>
        /// <param name="value">valeur de la propriété</param>        
        public bool SetProperty(string filter, string property, string value)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                // Same single-value wrapping. The filter picks the target object.
                return _ldap.SetProperty(filter, property, new[] { value });
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                return false;
            }
        }


        /// <summary>
        /// Récupère tous les types d'utilisateur d'un arbre LDAP avec certaines propriétés   
        /// </summary>
        /// <param name="filtre">Filtre actuel utilisé pour la recherche</param>
        public BRIDATOLdapUser[] GetUsers(BRIDATOLdapFiltre filtre)
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetUsers(filtre);
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // null on error. A search that finds nothing comes back as whatever the helper
                // returns.
                return null;
            }
        }

        /// <summary>
        /// Détermine l'arborescence des unités d'organisation pour choisir un Namespace valide
        /// </summary>        
        public BRIDATOLdapTreeItem[] GetOUTree()
        {
            errDernierMessageErreur = string.Empty;
            try
            {
                return _ldap.GetOUTree();
            }
            catch (Exception ex)
            {
                errDernierMessageErreur = ex.Message;
                // null on error, so callers must test for null before walking the tree.
                return null;
            }
        }


    }

}
