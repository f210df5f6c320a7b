/*
 * Drives ProxyLdap against a test directory for the bridato.test domain, which the proxy takes
 * from USERDNSDOMAIN; the variable is set before each proxy is built. One test logs in as
 * administrator, lists users and OUs, links a directory user to a DiaClient collaborator, edits a
 * property and then unlinks. The other shows that a refused login makes the later writes fail,
 * while a plain read still works.
 */
using System;
using System.Linq;
using BRIDATO.Util;
using ProxyWdl;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyLdap against slapd (scripts/slapd.sh), domain bridato.test of
    /// stubs/ActiveDirectory/annuaire.ldif, as the host calls it: every failure comes back as a
    /// plain value with its message in errDernierMessageErreur.
    /// </summary>
    public class LdapTests
    {
        private const string Bruno = "cn=Petit Bruno,ou=Comptabilite,ou=Siege,dc=bridato,dc=test";

        private static ProxyLdap Annuaire()
        {
            // The variable is process-wide, so it stays set for any later code in the same
            // process.
            Environment.SetEnvironmentVariable("USERDNSDOMAIN", "bridato.test");
            return new ProxyLdap();
        }

        [Fact]
        public void LAdministrateurListeLesUtilisateursEtLieUnCollaborateur()
        {
            ProxyLdap ldap = Annuaire();
            Assert.True(ldap.IsLDAPAvailable);
            Assert.True(ldap.SetLoginAdmin("administrateur", "Admin-2024"));
            Assert.True(ldap.IsAdmin);
            Assert.False(ldap.IsDomainAdmin("bpetit"));

            BRIDATOLdapFiltre personnes = new BRIDATOLdapFiltre();
            personnes.AddToFilter(BRIDATOLdapFiltre.PROP_CAT_PERSON);
            // Filtering on the person category returns only the two user accounts, compared in
            // this order by samaccountname.
            Assert.Equal(new[] { "amartin", "bpetit" }, ldap.GetUsers(personnes).Select(u => u.GetFirstProperty("samaccountname")));
            Assert.Equal(5, ldap.GetOUTree().Length);

            // Takes the user's DN, the collaborator code, its password, the database server and
            // the base name; the link can then be read as the AZUSER property.
            Assert.True(ldap.AssocieBRIDATOUser(ldap.GetDistinguishedName("bpetit"), "BPETIT", "secret", "127.0.0.1:3307", "diaclient"));
            Assert.Equal("BPETIT", ldap.GetFirstPropertyByDN(Bruno, BRIDATOLdap.AZUSER));
            Assert.True(ldap.SetPropertyByDN(Bruno, "title", "Comptable"));
            Assert.Equal(new[] { "Comptable" }, ldap.GetProperty("(samaccountname=bpetit)", "title"));
            Assert.True(ldap.DissocieBRIDATOUser(Bruno));
            // After unlinking, the property reads as an empty string, not null.
            Assert.Equal("", ldap.GetFirstPropertyByDN(Bruno, BRIDATOLdap.AZUSER));
            Assert.Equal("", ldap.errDernierMessageErreur);
        }

        [Fact]
        public void UnRefusRevientEnValeurEtEnMessage()
        {
            ProxyLdap ldap = Annuaire();
            Assert.False(ldap.SetLoginAdmin("administrateur", "faux"));
            // The directory's own error text is passed through into errDernierMessageErreur.
            Assert.Contains("Invalid Credentials", ldap.errDernierMessageErreur);
            Assert.False(ldap.AssocieBRIDATOUser(Bruno, "BPETIT", "secret", "127.0.0.1:3307", "diaclient"));
            // Without an administrator login the association is refused, with a message naming the
            // administrator.
            Assert.Contains("administrateur", ldap.errDernierMessageErreur);
            Assert.False(ldap.SetPropertyByDN(Bruno, "title", "x"));
            Assert.NotEqual("", ldap.errDernierMessageErreur);
            // A lookup by account name still works after the refused login, and it clears the
            // message.
            Assert.Equal("cn=Martin Alice,ou=Paie,ou=Siege,dc=bridato,dc=test", ldap.GetDistinguishedName("amartin"));
            Assert.Equal("", ldap.errDernierMessageErreur);
        }
    }
}
