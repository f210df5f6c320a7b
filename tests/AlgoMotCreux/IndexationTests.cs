/*
 * Runs the indexing text preparation on small files written in code page 1252 into a temp folder
 * made for each test instance. The files go either through the program's entry point, which
 * rewrites the file in place, or through getContenuPourIndexation, which returns the words it
 * keeps.
 */
using System;
using System.IO;
using System.Text;
using AlgoMotCreux;
using Xunit;

namespace Tests.AlgoMotCreux
{
    /// <summary>The program reads MotsCreux.TXT from the working directory: these tests run from the
    /// test output folder, where the build copies the shipped list.</summary>
    [Collection("RepertoireCourant")]
    public class IndexationTests
    {
        private readonly string dossier = Path.Combine(Path.GetTempPath(), "algomotcreux-" + Guid.NewGuid().ToString("N"));

        public IndexationTests()
        {
            // The working directory is shared by the whole process, so it is set again for every
            // test instance, and the RepertoireCourant collection keeps tests that change it from
            // running side by side.
            Directory.SetCurrentDirectory(Path.GetDirectoryName(typeof(IndexationTests).Assembly.Location));
            Directory.CreateDirectory(dossier);
        }

        private string Fichier(string contenu)
        {
            // Each call overwrites the same texte.txt, and the GUID in the folder name keeps
            // instances apart.
            string chemin = Path.Combine(dossier, "texte.txt");
            File.WriteAllBytes(chemin, Encoding.GetEncoding(1252).GetBytes(contenu));
            return chemin;
        }

        [Fact]
        public void LeProgrammeReecritLeFichierAvecLesMotsAIndexer()
        {
            string chemin = Fichier("Le chat et le chien mangent la soupe.\r\nLe Chat dort dans un panier à côté du chien.");

            // The path array is wrapped in an object array so that it reaches Main as its single
            // argument instead of being spread out as the argument list.
            typeof(BRIDATOPrepareTextPourIndexation).Assembly.EntryPoint.Invoke(null, new object[] { new[] { chemin } });

            // Le, et, la, dans, un, à and du are dropped, the second chat (written Chat) and the
            // second chien are not repeated, each kept word is followed by a space, and a NUL
            // character ends the file.
            Assert.Equal("chat chien mangent soupe dort panier côté \0", Encoding.GetEncoding(1252).GetString(File.ReadAllBytes(chemin)));
        }

        [Fact]
        public void LePointEtLaVirguleRestentApresUnChiffre()
        {
            string[] mots = new BRIDATOPrepareTextPourIndexation().getContenuPourIndexation(Fichier("pi vaut 3,14 en 2025. fin, point.x"));

            // A period or comma after a digit stays in the word, while after a letter it ends the
            // word: fin, gives fin, and point.x gives point with no x kept.
            Assert.Equal(new[] { "pi", "vaut", "3,14", "2025.", "fin", "point" }, mots);
        }

        [Fact]
        public void LApostropheTypographiqueSepareLesMots()
        {
            string[] mots = new BRIDATOPrepareTextPourIndexation().getContenuPourIndexation(Fichier("l’arbre d'olivier"));

            Assert.Equal(new[] { "arbre", "olivier" }, mots);
        }

        [Fact]
        public void UnFichierAbsentEstSignaleEtNeDonneAucunMot()
        {
            StringWriter sortie = new StringWriter();
            TextWriter avant = Console.Out;
            Console.SetOut(sortie);
            try
            {
                string[] mots = new BRIDATOPrepareTextPourIndexation().getContenuPourIndexation(Path.Combine(dossier, "absent.txt"));
                Assert.Empty(mots);
            }
            finally
            {
                // Console.Out is put back before the message check, so a failure does not leave
                // the writer capturing other tests' output.
                Console.SetOut(avant);
            }
            Assert.Contains("absent.txt introuvable.", sortie.ToString());
        }
    }
}
