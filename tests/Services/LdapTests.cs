/*
 * Runs BRIDATOLdap against a local slapd loaded from a fixed LDIF. Every test builds its client
 * through Annuaire, which first sets USERDNSDOMAIN for the whole process, because the client takes
 * its domain from that variable. The tests cover reading users and the OU tree, writes that need
 * an administrator bind, filter building and escaping, and the schema install that slapd cannot
 * accept. Writes land in the shared directory, so the test that links an application account
 * removes the link again before it ends.
 */
using System;
using System.Linq;
using BRIDATO;
using BRIDATO.Util;
using Xunit;

namespace Tests.Services
{
    /// <summary>
    /// BRIDATOLdap against slapd (scripts/slapd.sh) loaded with stubs/ActiveDirectory/annuaire.ldif:
    /// domain bridato.test, users amartin (OU Paie) and bpetit (OU Comptabilite) under OU Siege, a
    /// disabled cdurand, and the domain admin "administrateur".
    /// </summary>
    public class LdapTests
    {
        /// <summary>
        /// Credentials of the directory's administrator account, used for the SetLoginAdmin binds
        /// below.
        /// </summary>
        private const string Admin = "administrateur", MotDePasseAdmin = "Admin-2024";
        private const string Bruno = "cn=Petit Bruno,ou=Comptabilite,ou=Siege,dc=bridato,dc=test";

        /// <summary>
        /// The variable must be set before the constructor runs. From "bridato.test" the client
        /// derives DomainDN "dc=bridato,dc=test".
        /// </summary>
        private static BRIDATOLdap Annuaire()
        {
            Environment.SetEnvironmentVariable("USERDNSDOMAIN", "bridato.test");
            return new BRIDATOLdap();
        }

        [Fact]
        public void LAnnuaireListeSesUtilisateursEtSesUnitesDOrganisation()
        {
            BRIDATOLdap ldap = Annuaire();
            Assert.True(ldap.IsLDAPAvailable);
            Assert.Equal("dc=bridato,dc=test", ldap.DomainDN);
            Assert.EndsWith("/dc=bridato,dc=test", ldap.CurrentLdapPath);

            BRIDATOLdapFiltre filtre = new BRIDATOLdapFiltre();
            filtre.AddToFilter(BRIDATOLdapFiltre.PROP_CAT_PERSON);
            filtre.AddPropertyToLoad("mail");
            // By default the filter leaves out the administrator and the disabled account, and
            // GetUsers sorts its result on samaccountname.
            BRIDATOLdapUser[] utilisateurs = ldap.GetUsers(filtre);
            // The administrator (cn=Administrat*) and the disabled account are left out; sorted on samaccountname.
            Assert.Equal(new[] { "cn=Martin Alice,ou=Paie,ou=Siege,dc=bridato,dc=test", Bruno }, utilisateurs.Select(u => u.GetDistinguishedName()));
            // The attribute was loaded as "mail" and is read back as "Mail", so property names do
            // not depend on case.
            Assert.Equal("bruno.petit@bridato.test", utilisateurs[1].GetFirstProperty("Mail"));

            // The first item is the domain root. WdTreePath joins the domain and the OU names from
            // the top down with tabs, so ou=Paie,ou=Siege gives "bridato.test\tSiege\tPaie". The
            // sort is ordinal because the order of the tree items is not checked.
            BRIDATOLdapTreeItem[] arbre = ldap.GetOUTree();
            Assert.Equal(ldap.CurrentLdapPath, arbre[0].LdapPath);
            Assert.Equal(new[] { "bridato.test", "bridato.test\tAdministration", "bridato.test\tSiege", "bridato.test\tSiege\tComptabilite", "bridato.test\tSiege\tPaie" },
                arbre.Select(t => t.WdTreePath).OrderBy(p => p, StringComparer.Ordinal));
            Assert.EndsWith("/ou=Paie,ou=Siege,dc=bridato,dc=test", arbre.Single(t => t.WdTreePath.EndsWith("Paie")).LdapPath, StringComparison.OrdinalIgnoreCase);
        }

        [Fact]
        public void LAdministrateurEcritLesProprietesEtLieUnCompteApplicatif()
        {
            BRIDATOLdap ldap = Annuaire();
            // Writes need this admin bind first; without it the server refuses them (see
            // SeulUnAdministrateurAuBonMotDePasseEcrit).
            Assert.True(ldap.SetLoginAdmin(Admin, MotDePasseAdmin));
            // The trailing values make up one multi-valued attribute, and GetPropertyByDN returns
            // them all in the order given.
            Assert.True(ldap.SetPropertyByDN(Bruno, "telephoneNumber", "02 40 00 00 01", "06 00 00 00 02"));
            Assert.Equal(new[] { "02 40 00 00 01", "06 00 00 00 02" }, ldap.GetPropertyByDN(Bruno, "telephoneNumber"));
            Assert.True(ldap.SetProperty("(samaccountname=amartin)", "title", "Gestionnaire de paie"));
            Assert.Equal("Gestionnaire de paie", ldap.GetFirstProperty("(samaccountname=amartin)", "title"));
            // A filter that matches no entry gives false rather than an exception.
            Assert.False(ldap.SetProperty("(samaccountname=inconnu)", "title", "x"));

            BRIDATOLdapFiltre lies = new BRIDATOLdapFiltre();
            lies.AddToFilter(BRIDATOLdapFiltre.PROP_CONTAIN_AZUSER);
            lies.AddPropertyToLoad(BRIDATOLdap.AZUSER, BRIDATOLdap.AZSERV, BRIDATOLdap.AZBASE);
            // The call takes the DN, then the application user, its password, the server and the
            // base. GetDistinguishedName finds the DN from the samaccountname.
            Assert.True(ldap.AssocieBRIDATOUser(ldap.GetDistinguishedName("bpetit"), "BPETIT", "secret", "127.0.0.1:3307", "paie"));
            BRIDATOLdapUser lie = Assert.Single(ldap.GetUsers(lies));
            Assert.Equal(new[] { Bruno, "BPETIT", "127.0.0.1:3307", "paie" },
                new[] { lie.GetDistinguishedName(), lie.GetFirstProperty("azuser"), lie.GetFirstProperty("azserv"), lie.GetFirstProperty("azbase") });
            // Unlinking removes every az* attribute: the linked-user filter finds nobody, and the
            // missing AZPASS reads back as "".
            Assert.True(ldap.DissocieBRIDATOUser(Bruno));
            Assert.Empty(ldap.GetUsers(lies));
            Assert.Equal("", ldap.GetFirstPropertyByDN(Bruno, BRIDATOLdap.AZPASS));
        }

        [Fact]
        public void SeulUnAdministrateurAuBonMotDePasseEcrit()
        {
            BRIDATOLdap ldap = Annuaire();
            // A wrong password throws with the server's own message, and IsAdmin stays false.
            BRIDATOException refus = Assert.Throws<BRIDATOException>(() => ldap.SetLoginAdmin(Admin, "faux"));
            Assert.Contains("Invalid Credentials", refus.Message);
            Assert.False(ldap.IsAdmin);
            // A valid account that is not an administrator gives false, while an unknown account
            // throws.
            Assert.False(ldap.SetLoginAdmin("amartin", "Alice-2024"));
            Assert.Throws<BRIDATOException>(() => ldap.SetLoginAdmin("inconnu", "x"));
            // Without an admin bind the write reaches slapd and is refused by the server.
            Assert.Contains("Strong Authentication Required", Assert.Throws<BRIDATOException>(() => ldap.SetPropertyByDN(Bruno, "title", "x")).Message);
            Assert.Contains("administrateur", Assert.Throws<BRIDATOException>(() => ldap.AssocieBRIDATOUser(Bruno, "B", "p", "s")).Message);
        }

        [Fact]
        public void LesFiltresEchappentLesValeursEtTrientSelonLOption()
        {
            BRIDATOLdap ldap = Annuaire();
            Assert.Equal("cn=Martin Alice,ou=Paie,ou=Siege,dc=bridato,dc=test", ldap.GetDistinguishedName("amartin"));
            // The value is escaped before it goes into the filter, so a wildcard or an injected
            // filter fragment matches no account and gives "".
            Assert.Equal("", ldap.GetDistinguishedName("*"));
            Assert.Equal("", ldap.GetDistinguishedName("a*)(samaccountname=bpetit"));

            // Empty terms are skipped, and a term without parentheses is wrapped: "a=1" becomes
            // "(a=1)".
            Assert.Equal("(&(a=1)(b=2))", BRIDATOLdap.OpeAND("a=1", "", "(b=2)"));
            // With a single term left, no "(|...)" wrapper is added.
            Assert.Equal("(c=3)", BRIDATOLdap.OpeOR(null, "c=3"));
            Assert.Equal("(!(d=4))", BRIDATOLdap.OpeNOT("d=4"));

            BRIDATOLdapFiltre filtre = new BRIDATOLdapFiltre();
            filtre.AddToFilter(BRIDATOLdapFiltre.PROP_CAT_PERSON);
            filtre.AddToFilter("samaccountname=a*", false);
            // AddToFilter with false negates the term. The two default exclusions come first, then
            // the terms in the order they were added.
            Assert.Equal("(&(!(cn=Administrat*))(!(useraccountcontrol:1.2.840.113556.1.4.803:=2))(objectCategory=person)(!(samaccountname=a*)))", filtre.GenerateFilter());
            filtre.ClearFilter();
            filtre.AddToFilter(BRIDATOLdapFiltre.PROP_CAT_PERSON);
            // Turning both exclusions off brings the administrator and the disabled account back,
            // still sorted on samaccountname.
            filtre.SetIgnoreAdminAndDisabled(false, false);
            Assert.Equal(new[] { "administrateur", "amartin", "bpetit", "cdurand" }, ldap.GetUsers(filtre).Select(u => u.GetFirstProperty("samaccountname")));
        }

        [Fact]
        public void LeSchemaADNeSInstallePasDansSlapd()
        {
            BRIDATOLdap ldap = Annuaire();
            // The schema check itself demands an administrator bind.
            Assert.Contains("administrateur", Assert.Throws<BRIDATOException>(() => ldap.VerifBRIDATOLdap()).Message);
            Assert.True(ldap.SetLoginAdmin(Admin, MotDePasseAdmin));
            // SchemaDN is built as cn=Schema,cn=Configuration, followed by DomainDN.
            Assert.Equal("cn=Schema,cn=Configuration,dc=bridato,dc=test", ldap.SchemaDN);
            // slapd keeps its schema in cn=Subschema: no attributeSchema entry is found, none can be added.
            Assert.False(ldap.VerifBRIDATOLdap());
            Assert.StartsWith("Echec de l'installation LDAP", Assert.Throws<BRIDATOException>(() => ldap.InstallBRIDATOLdap()).Message);
        }
    }
}
