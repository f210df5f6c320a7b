/*
 * Checks the conversions between the DSN enums and their stored codes, the culture-independent
 * reading of typed amounts, the RubriqueDsn attributes on the dossier entities, the round trip of
 * a DSN file through code page 1252, and how UtilsDsn.TrouverUsage chooses a usage from a control
 * and a DSN.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using SoltaZa.Entites.Autres;
using SoltaZa.Entites.Autres.Dsn;
using SoltaZa.Entites.Dossier;
using SoltaZa.Entites.Standard;
using Xunit;

namespace Tests.DossierPaie
{
    /// <summary>002's enums as stored in the dossier database, its [RubriqueDsn] codes and its DSN file helpers.</summary>
    public class EntitesDsnTests
    {
        [Fact]
        public void EnumsEnChaineEtRetour()
        {
            Assert.Equal("01", NatureDsn.Mensuelle.EnChaine());
            Assert.Equal(NatureDsn.FinContratUnique, "07".ToNatureDsn());
            // FinContratUnique (07) is not among the end-of-contract natures: the set holds
            // exactly FinContrat and NdFinContratUnique.
            Assert.True(NatureDsnExtension.NaturesFinContrat.SetEquals(new[] { NatureDsn.FinContrat, NatureDsn.NdFinContratUnique }));
            Assert.Equal(TypeDsn.Annule, "04".ToTypeDsn());
            Assert.Equal("11", TypeCaisse.IrcAntec.EnChaine());
            // One digit is accepted; an unknown code or letters throw.
            Assert.Equal(TypeCaisse.CrpCen, "7".ToTypeCaisse());
            Assert.Throws<Exception>(() => "23".ToTypeCaisse());
            Assert.Throws<Exception>(() => "AB".ToTypeCaisse());
        }

        [Fact]
        public void UnMontantSaisiEnTexteSeLitAvecUneVirguleOuUnPointQuelleQueSoitLaCulture()
        {
            CultureInfo avant = Thread.CurrentThread.CurrentCulture;
            try
            {
                // The empty name is the invariant culture, whose decimal separator is the point;
                // in fr-FR it is the comma. Both spellings must give 12.5 in each.
                foreach (string culture in new[] { "fr-FR", "" })
                {
                    Thread.CurrentThread.CurrentCulture = new CultureInfo(culture);
                    Assert.Equal(12.5, new Prime { MontantSaisi = "12,5" }.MontantSaisiEnr);
                    Assert.Equal(12.5, new Prime { MontantSaisi = "12.5" }.MontantSaisiEnr);
                }
            }
            finally
            {
                // Restored in finally so a failed assert does not leave the thread in another
                // culture for later tests.
                Thread.CurrentThread.CurrentCulture = avant;
            }
        }

        [Fact]
        public void RubriquesDsnDesEntites()
        {
            // Every code on the entities is a valid 14-character rubric (the attribute throws otherwise).
            var rubriques = typeof(Dsn).Assembly.GetTypes().Where(t => t.Namespace == "SoltaZa.Entites.Dossier")
                .SelectMany(t => t.GetProperties()).SelectMany(p => p.GetCustomAttributes(typeof(RubriqueDsnAttribute), true).Cast<RubriqueDsnAttribute>()).ToList();
            Assert.True(rubriques.Count > 500);
            RubriqueDsnAttribute r = (RubriqueDsnAttribute)typeof(DonneesPreceDecl).GetProperties().SelectMany(p => p.GetCustomAttributes(typeof(RubriqueDsnAttribute), true)).First();
            // The attribute cuts the code into its structure, group and block prefixes.
            Assert.Equal(("S21", "S21.G00", "S21.G00.45", RubriqueDsnOption.LectureEcriture), (r.Structure, r.Groupe, r.Bloc, r.Options));
            // Thirteen characters instead of fourteen.
            Assert.Throws<ArgumentException>(() => new RubriqueDsnAttribute("S21.G00.45.01"));
        }

        [Fact]
        public void FichierDsnEnCp1252()
        {
            string f = Path.GetTempFileName();
            try
            {
                UtilsDsn.EcrireTableauDansFichier(f, new[] { new System.Collections.Generic.KeyValuePair<string, string>("S21.G00.30.002", "HÉLÈNE, d'Œuf") });
                byte[] octets = File.ReadAllBytes(f);
                // The line starts S21.G00.30.002,' so the 14 key characters, the comma and the
                // quote put H at index 16 and É at 17, one byte 0xC9 in cp1252 where UTF-8 would
                // take two.
                Assert.Equal(0xC9, octets[17]);
                // The comma and apostrophe inside the value come back intact.
                Assert.Equal("HÉLÈNE, d'Œuf", UtilsDsn.ConvertirFichierEnTableau(f).Single().Value);
            }
            finally
            {
                File.Delete(f);
            }
            // Once the file is deleted, reading it throws.
            Assert.Throws<Exception>(() => UtilsDsn.ConvertirFichierEnTableau(f));
        }

        [Fact]
        public void UsageSelonLaNatureDeLaDsn()
        {
            DsnControle c = new DsnControle { Segment = "S21.G00.40.001", Usage = "OCNFI" };
            // Same control, different natures: 04 gives conditional and 07 optional.
            Assert.Equal(UsageDsn.UdConditionnel, UtilsDsn.TrouverUsage(c, new Dsn { Nature = "04" }));
            Assert.Equal(UsageDsn.UdFacultatif, UtilsDsn.TrouverUsage(c, new Dsn { Nature = "07" }));
            // An S10 segment with no DSN at all is mandatory; a missing control is forbidden;
            // nature 02 is refused with an exception.
            Assert.Equal(UsageDsn.UdObligatoire, UtilsDsn.TrouverUsage(new DsnControle { Segment = "S10.G00.00.001", Usage = "OCNFI" }, null));
            Assert.Equal(UsageDsn.UdInterdit, UtilsDsn.TrouverUsage(null, null));
            Assert.Throws<Exception>(() => UtilsDsn.TrouverUsage(c, new Dsn { Nature = "02" }));
        }
    }
}
