using System.Linq;
using BRIDATO;
using BRIDATO.Util;
using Xunit;
using Filtre = BRIDATO.Util.BRIDATORecupInfoDossier.Filtre;

namespace Tests.Services
{
    /// <summary>
    /// BRIDATORecupInfoDossier against the stand-in of stubs/RecupInfoDossier (127.0.0.1:8091), which
    /// answers from entreprises.json: MENUISERIE DUPONT (SIREN 111111118, head office in Nantes and
    /// an establishment in Saint-Nazaire) and BOULANGERIE MARTIN (222222226, Rennes, with a CEDEX).
    /// </summary>
    public class RecupInfoDossierTests
    {
        [Fact]
        public void UneEntrepriseEstTrouveeParSonSirenSiegeEnTete()
        {
            BRIDATORecupInfoDossier.InfoDossier[] etablissements = BRIDATORecupInfoDossier.RecupInfoFromFiltre(new Filtre { Siren = "111111118" });
            // The head office comes first, then the other establishment.
            Assert.Equal(new[] { "00019", "00027" }, etablissements.Select(e => e.NIC));
            BRIDATORecupInfoDossier.InfoDossier siege = etablissements[0];
            // Num_IntraCom agrees with the French key (12 + 3 × (SIREN mod 97)) mod 97: 111111118
            // mod 97 = 43, and (12 + 129) mod 97 = 44, hence FR44.
            Assert.Equal(new[] { "MENUISERIE DUPONT", "oui", "12", "RUE", "DES LILAS", "44000", "NANTES", "1623Z", "44", "52", "FR44111111118" },
                new[] { siege.RaisonSociale, siege.Siege, siege.Adr_Numero, siege.Adr_Type, siege.Adr_Libelle, siege.CodePostal, siege.Ville, siege.APE, siege.Departement, siege.Region_Code, siege.Num_IntraCom });
        }

        [Fact]
        public void LesCriteresSeCumulentEtUnCedexRemplaceLaCommune()
        {
            // Siren and Ville narrow the result together. The city matches whatever its case, and
            // the empty Siret is ignored.
            BRIDATORecupInfoDossier.InfoDossier nazaire = Assert.Single(BRIDATORecupInfoDossier.RecupInfoFromFiltre(new Filtre { Siren = "111111118", Ville = "saint-nazaire", Siret = "" }));
            // SIRET is SIREN followed by NIC.
            Assert.Equal("11111111800027", nazaire.SIREN + nazaire.NIC);
            // The company name is matched on part of it and whatever its case.
            BRIDATORecupInfoDossier.InfoDossier boulangerie = Assert.Single(BRIDATORecupInfoDossier.RecupInfoFromFiltre(new Filtre { RSO = "boulangerie" }));
            // The CEDEX name replaces the commune in Ville. The key works the same way here:
            // 222222226 mod 97 = 76, and (12 + 228) mod 97 = 46.
            Assert.Equal(new[] { "35041", "RENNES CEDEX", "FR46222222226" }, new[] { boulangerie.CodePostal, boulangerie.Ville, boulangerie.Num_IntraCom });
            Assert.Equal("Siren/Siret non trouvé.", Assert.Throws<BRIDATOException>(() => BRIDATORecupInfoDossier.RecupInfoFromFiltre(new Filtre { Siren = "999999999" })).Message);
        }

        [Fact]
        public void UnNumeroDeTvaEstVerifieAupresDeVies()
        {
            // Spaces inside the VAT number are accepted. Adr_Libelle here holds the whole street
            // line, number and type included.
            BRIDATORecupInfoDossier.InfoDossier dupont = Assert.Single(BRIDATORecupInfoDossier.RecupInfoFromTVA("FR 44 111111118"));
            Assert.Equal(new[] { "MENUISERIE DUPONT", "111111118", "12 RUE DES LILAS", "44000", "NANTES", "FR44111111118" },
                new[] { dupont.RaisonSociale, dupont.SIREN, dupont.Adr_Libelle, dupont.CodePostal, dupont.Ville, dupont.Num_IntraCom });
            // A wrong key, an unknown SIREN and a too short number give no company.
            Assert.Null(Assert.Single(BRIDATORecupInfoDossier.RecupInfoFromTVA("FR45111111118")));
            Assert.Null(Assert.Single(BRIDATORecupInfoDossier.RecupInfoFromTVA("FR12999999999")));
            Assert.Null(Assert.Single(BRIDATORecupInfoDossier.RecupInfoFromTVA("F ")));
            // A character that is not allowed throws rather than giving null. Only the message is
            // fixed, not the exception type.
            Assert.Equal("INVALID_INPUT", Assert.ThrowsAny<System.Exception>(() => BRIDATORecupInfoDossier.RecupInfoFromTVA("FR4411111111!")).Message);
        }
    }
}
