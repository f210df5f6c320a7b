/*
 * Checks the helpers of the BRIDATO utility namespaces mostly by round trips. Each encryption
 * scheme must give back its input, and hashes must verify only the right value. Encrypted zips and
 * blobs must give back the document, and date and time strings must parse and format according to
 * their format. The static log callback must get each message even when another handler throws.
 */
using System;
using System.Collections.Generic;
using System.IO;
using BRIDATO.Log;
using BRIDATO.Secu.Windev;
using BRIDATO.Util;
using Xunit;

namespace Tests.Base
{
    /// <summary>The base's crypto (over 008), date and time helpers, and log.</summary>
    public class OutilsTests
    {
        [Fact]
        public void LesChainesCrypteesSeRelisentEtUneChaineEtrangereEstRefusee()
        {
            // Both settings of the admin flag are tried, and the text holds an accented letter, so
            // non-ASCII characters must survive the round trip.
            foreach (bool admin in new[] { false, true })
            {
                string crypte = BRIDATOCryptographie.BRIDATOCrypte("Mot de passe é 1", admin);
                Assert.NotEqual("Mot de passe é 1", crypte);
                Assert.Equal("Mot de passe é 1", BRIDATOCryptographie.BRIDATODecrypte(crypte, admin));
            }
            // Text that never went through BRIDATOCrypte decrypts to the _MDPERRONE marker instead
            // of raising.
            Assert.Equal(BRIDATOCryptographie._MDPERRONE, BRIDATOCryptographie.BRIDATODecrypte("pas crypte"));
            Assert.Equal("secret", BRIDATOCryptographie.BRIDATODeCrypteWD(BRIDATOCryptographie.BRIDATOCrypteWD("secret")));
            // The AZ pair gives back upper case. The short text needs Trim because it returns
            // padded, while the 29-character one returns exact.
            Assert.Equal("TEXTE55", BRIDATOCryptographie.AZDecrypte55(BRIDATOCryptographie.AZCrypte55("texte55")).Trim());
            Assert.Equal("UN MOT DE PASSE DE VINGT-NEUF", BRIDATOCryptographie.AZDecrypte55(BRIDATOCryptographie.AZCrypte55("un mot de passe de vingt-neuf")));

            // Each mode is tried on texts of 1, 16 and 22 characters, below, at and above sixteen.
            // Decrypting with a wrong key must give a different string, not an exception.
            foreach (BRIDATOWdCrypt.TypeCryptage mode in new[] { BRIDATOWdCrypt.TypeCryptage.cryptFast, BRIDATOWdCrypt.TypeCryptage.cryptSecure })
                foreach (string texte in new[] { "a", "exactement16car.", "une phrase de dix-neuf" })
                {
                    string crypte = BRIDATOWdCrypt.CryptToString(texte, "cle", mode);
                    Assert.Equal(texte, BRIDATOWdCrypt.DecryptToString(crypte, "cle", mode));
                    Assert.NotEqual(texte, BRIDATOWdCrypt.DecryptToString(crypte, "autre", mode));
                }
        }

        [Fact]
        public void LesHashSontVerifiesSelonLeurVersion()
        {
            string hash = BRIDATOCryptographie.getHash("valeur");
            Assert.True(BRIDATOCryptographie.isHashValid(hash, "valeur"));
            Assert.False(BRIDATOCryptographie.isHashValid(hash, "Valeur"));
            // The default hash is 130 characters long and the V1 hash 66, and isHashValid accepts
            // both, so it works out the version from the stored hash itself. The check is
            // case-sensitive, and an empty hash fails.
            Assert.Equal(2 + 128, hash.Length);
            string v1 = BRIDATOCryptographie.getHash("valeur", BRIDATO.Secu.version_Hash.V1);
            Assert.Equal(2 + 64, v1.Length);
            Assert.True(BRIDATOCryptographie.isHashValid(v1, "valeur"));
            Assert.False(BRIDATOCryptographie.isHashValid("", "valeur"));
        }

        [Fact]
        public void UnDocumentCrypteEtZippeSeRelit()
        {
            FileInfo source = BRIDATOFile.getFichierTemporaire();
            File.WriteAllText(source.FullName, "contenu du document");
            // CrypteZip writes a new file, and its bytes must differ from the plain document.
            FileInfo crypte = BRIDATOFile.CrypteZip(source);
            Assert.NotEqual(File.ReadAllBytes(source.FullName), File.ReadAllBytes(crypte.FullName));

            FileInfo relu = new FileInfo(Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, "relu.txt"));
            // DecrypteDezip reports success and writes the plain text to the given target.
            Assert.True(BRIDATOFile.DecrypteDezip(crypte, relu));
            Assert.Equal("contenu du document", File.ReadAllText(relu.FullName));

            // The blob variant returns the encrypted bytes in memory instead of a file, and they
            // are then written out to depuisBlob.
            byte[] blob = BRIDATOCryptographie.BRIDATOCompressCrypteDocument(source);
            FileInfo depuisBlob = new FileInfo(source.FullName + ".blob");
            // Written over an older, longer file, only the document remains.
            File.WriteAllText(depuisBlob.FullName, "une version précédente, plus longue, du document");
            BRIDATOCryptographie.BRIDATODecompressDecrypteDocument(blob, depuisBlob);
            Assert.Equal("contenu du document", File.ReadAllText(depuisBlob.FullName));
        }

        [Fact]
        public void LesDatesEtHeuresSontLuesEtEcritesSelonLeurFormat()
        {
            // 20240229 is a leap day and parses, while 20230229 and the seven-digit 2024022 are
            // refused. 31022024 fails because February has no 31st.
            Assert.Equal(new DateTime(2024, 2, 29), BRIDATODate.DateChaineVersDateTime("20240229"));
            Assert.Null(BRIDATODate.DateChaineVersDateTimeNullable(""));
            Assert.Equal("20240229", BRIDATODate.DateTimeVersDateChaine(new DateTime(2024, 2, 29)));
            Assert.True(BRIDATODate.DateValide("20240229"));
            Assert.False(BRIDATODate.DateValide("20230229"));
            Assert.False(BRIDATODate.DateValide("2024022"));
            Assert.False(BRIDATODate.DateValide("31022024", BRIDATODate.Format.JJMMAAAA));
            Assert.True(BRIDATODate.DateValide("290224", BRIDATODate.Format.JJMMAA));
            // The YYYYMMDD_HH24MI format reads twelve digits, the date then hour and minute, so
            // 202402291305 is 13:05 on 29 February 2024.
            Assert.Equal(new DateTime(2024, 2, 29, 13, 5, 0), BRIDATODate.DateChaineVersDateTime("202402291305", BRIDATODate.Format.YYYYMMDD_HH24MI));

            Assert.True(BRIDATOHeure.HeureValide("0930"));
            // An hour needs exactly four digits, so 930 and 9h30 are both refused.
            Assert.False(BRIDATOHeure.HeureValide("930"));
            Assert.False(BRIDATOHeure.HeureValide("9h30"));
            Assert.Equal(new TimeSpan(9, 30, 0), BRIDATOHeure.HeureToTimeSpan("0930"));
            Assert.Equal("0930", BRIDATOHeure.DateTimeToHeure(new DateTime(2024, 1, 1, 9, 30, 0), BRIDATOHeure.Format.HH24MI));
            // TimeSpanToReel followed by ReelToTimeSpan must give back exactly 7:45.
            Assert.Equal(new TimeSpan(7, 45, 0), BRIDATOHeure.ReelToTimeSpan(BRIDATOHeure.TimeSpanToReel(new TimeSpan(7, 45, 0))));
        }

        [Fact]
        public void LeLogPasseAuRappelEtNeLeveJamais()
        {
            List<string> recus = new List<string>();
            BRIDATOLog.ecritLog rappel = (metier, classe, message) => recus.Add((int)metier + "/" + (int)classe + "/" + message);
            // The second handler always throws, to show that Log swallows a handler's exception.
            // The first is registered before it, so it still gets every message.
            BRIDATOLog.ecritLog fautif = (metier, classe, message) => throw new InvalidOperationException();
            BRIDATOLog.callbackLog += rappel;
            BRIDATOLog.callbackLog += fautif;
            try
            {
                BRIDATOLog.Log(BRIDATOEnumLogMetier.Compta, BRIDATOEnumLogClasse.info, "un message");
                BRIDATOLog.Log("general");
                // Creating a BRIDATOException logs its message by itself, without the object being
                // thrown.
                new BRIDATOException("une erreur");
            }
            finally
            {
                // callbackLog is static, so both handlers are removed in finally to keep them out
                // of other tests.
                BRIDATOLog.callbackLog -= rappel;
                BRIDATOLog.callbackLog -= fautif;
            }
            // The callback gets other values than those passed: Compta arrives as ICompte and info
            // as Information. Log with only a message uses General and class 0.
            Assert.Equal((int)BRIDATOEnumLogMetier.ICompte + "/" + (int)BRIDATOEnumLogClasse.Information + "/un message", recus[0]);
            Assert.Equal((int)BRIDATOEnumLogMetier.General + "/0/general", recus[1]);
            // StartsWith is used because the exception's log line may carry more text after its
            // message.
            Assert.Contains(recus, T => T.StartsWith("0/0/une erreur"));
        }
    }
}
