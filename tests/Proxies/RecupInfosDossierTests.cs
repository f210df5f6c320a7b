/*
 * Calls ProxyRecupInfosDossier's static lookups by SIRET, name, SIREN and VAT number against the
 * company directory service the tests run, and checks the fields of the InfoDossier records
 * returned. The last error is kept in the static errDernierMessageErreur, which a successful SIREN
 * lookup leaves in place and the VAT lookup resets, so the order of the calls in the second test
 * matters.
 */
using System.Linq;
using ProxyWdl;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>
    /// ProxyRecupInfosDossier against the stand-in of stubs/RecupInfoDossier (scripts/services.sh):
    /// MENUISERIE DUPONT (SIREN 111111118, Nantes and Saint-Nazaire), BOULANGERIE MARTIN (Rennes).
    /// </summary>
    public class RecupInfosDossierTests
    {
        [Fact]
        public void LesEntreprisesTrouveesArriventAvecLeurAdresseEnUneLigneEtSansNull()
        {
            ProxyRecupInfosDossier.InfoDossier nazaire = Assert.Single(ProxyRecupInfosDossier.RecupFromSiret("11111111800027"));
            // Missing address parts come back as empty strings, not null.
            Assert.Equal(new[] { "111111118", "00027", "3 AVENUE DU PORT", "", "44600", "SAINT-NAZAIRE" },
                new[] { nazaire.SIREN, nazaire.NIC, nazaire.Adr_1, nazaire.Adr_2, nazaire.CodePostal, nazaire.Ville });

            // With null for the other criteria, the search runs on the name alone.
            ProxyRecupInfosDossier.InfoDossier boulangerie = Assert.Single(ProxyRecupInfosDossier.RecupFromNom("boulangerie", null, null, null));
            Assert.Equal(new[] { "BOULANGERIE MARTIN", "5 PLACE DU MARCHE", "" }, new[] { boulangerie.RaisonSociale, boulangerie.Adr_1, boulangerie.Nom });
        }

        [Fact]
        public void UnEchecRendNullEtSonMessageQueSeulLaRechercheParTvaEfface()
        {
            // An unknown SIREN gives null, not an empty array.
            Assert.Null(ProxyRecupInfosDossier.RecupFromSiren("999999999", null, null, null));
            Assert.Equal("Siren/Siret non trouvé.", ProxyRecupInfosDossier.errDernierMessageErreur);
            // A SIREN with two establishments returns both, and the earlier error message stays.
            Assert.Equal(2, ProxyRecupInfosDossier.RecupFromSiren("111111118", null, null, null).Length);
            Assert.Equal("Siren/Siret non trouvé.", ProxyRecupInfosDossier.errDernierMessageErreur);

            // After FR and the two-digit key, a French VAT number carries the nine-digit SIREN.
            ProxyRecupInfosDossier.InfoDossier dupont = Assert.Single(ProxyRecupInfosDossier.RecupFromTVA("FR44111111118"));
            Assert.Equal("", ProxyRecupInfosDossier.errDernierMessageErreur);
            Assert.Equal(new[] { "MENUISERIE DUPONT", "44000", "NANTES" }, new[] { dupont.RaisonSociale, dupont.CodePostal, dupont.Ville });
        }
    }
}
