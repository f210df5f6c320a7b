/*
 * Builds a fresh base from icompta.sql, gives users 5 and 6 function rights directly in
 * WUSER_DROIT, then reads them through BRIDATOTableWuser_droit and deletes one user's rows. The
 * test checks that deleting user 5's rights leaves user 6 untouched.
 */
using System.IO;
using BRIDATO.iCompta.Gestion;
using BRIDATO.iCompta.Gestion.Securite;
using BRIDATO.SQL;
using Tests.Commun;
using Xunit;

namespace Tests.Gestion
{
    /// <summary>The iCompta user rights (006) on a base made from icompta.sql.</summary>
    public class IComptaTests
    {
        [Fact]
        public void LesDroitsDUnUtilisateurSeLisentEtSeSuppriment()
        {
            string nom = MariaDb.NouvelleBase("icompta");
            MariaDb.Executer(File.ReadAllText(Path.Combine(Path.GetDirectoryName(typeof(IComptaTests).Assembly.Location), "icompta.sql")), nom);
            // Type 1 rows are what getCodesAutorises reads back under CodeSecuriteTable.Fonctions;
            // user 7 has no row at all.
            MariaDb.Executer("INSERT INTO WUSER_DROIT (WUSER_ID, WUSERDRT_I_TYPE, WUSERDRT_CODE) VALUES (5,1,'SAISIE'),(5,1,'EDITION'),(6,1,'SAISIE')", nom);
            BRIDATOTableWuser_droit droits = new BRIDATOTableWuser_droit(MariaDb.Connecter(nom));

            // A user counts as limited as soon as any right row exists for them, so 5 is limited
            // and 7 is not.
            Assert.True(droits.isUserAvecLimitation(5));
            Assert.False(droits.isUserAvecLimitation(7));
            Assert.Equal(new[] { "SAISIE", "EDITION" }, droits.getCodesAutorises(5, CodeSecuriteTable.Fonctions));
            Assert.Single(droits.getWuser_droits(CodeSecuriteTable.Fonctions, "SAISIE", 5));

            // The delete is by user: user 6's SAISIE row survives it.
            Assert.True(droits.SupprimerWuser_droits(5));
            Assert.False(droits.isUserAvecLimitation(5));
            Assert.True(droits.isUserAvecLimitation(6));
        }
    }
}
