/*
 * Checks the tree model on its own: each added branch gets an id and a tab-joined path from the
 * root, and add, rename and delete raise events. Ids restart after a reset, and renaming or
 * deleting a branch carries over to its descendants. Both tests find branches by the object bound
 * to them, so no tree widget is needed.
 */
using System;
using System.Collections.Generic;
using ProxyWdl.ArbreWindev;
using Xunit;

namespace Tests.Proxies
{
    /// <summary>The tree model that ProxyGed fills and the host mirrors through its events.</summary>
    public class ArbreWindevTests
    {
        [Fact]
        public void LesBranchesEtLesFeuillesOntLeurIdEtLeurCheminEtUnParentInconnuNAjouteRien()
        {
            BRIDATOArbreWindev arbre = new BRIDATOArbreWindev();
            List<string> ajouts = new List<string>();
            // The handler records each added branch's path in call order, so the list shows both
            // the paths and the order in which events fired.
            arbre.eveArbreAjouteBranche += b => ajouts.Add(b.sCheminBranche);

            // An empty parent id makes this a root branch.
            string racine = arbre.ajouteBranche("", "Documents", null, 2);
            string fils = arbre.ajouteBranche(racine, "Factures", null, 2);
            string feuille = arbre.ajouteBranche(fils, "F001.pdf", null, 1, true);
            // Branches are numbered 1, 2 in order of creation, while the leaf (last argument true)
            // takes its id from the separate series expected at 1000001.
            Assert.Equal(new[] { "1", "2", "1000001" }, new[] { racine, fils, feuille });
            Assert.Equal(new[] { "Documents", "Documents\tFactures", "Documents\tFactures\tF001.pdf" }, ajouts);
            Assert.Equal("Factures", arbre.getBranche(2).sLibelle);

            // An unknown parent id throws, and the count stays at 3, so the failed call added
            // nothing.
            Assert.Throws<InvalidOperationException>(() => arbre.ajouteBranche("99", "Perdu", null, 2));
            Assert.Equal(3, arbre.iNbBranche);

            // After razArbre the numbering starts over, so the next root gets id "1" again.
            arbre.razArbre();
            Assert.Equal("1", arbre.ajouteBranche("", "Documents", null, 2));
        }

        [Fact]
        public void RenommerRefaitLesCheminsDesDescendantsEtSupprimerOteLeSousArbre()
        {
            BRIDATOArbreWindev arbre = new BRIDATOArbreWindev();
            object dossier = new object(), doc = new object();
            string racine = arbre.ajouteBranche("", "Documents", null, 2);
            string fils = arbre.ajouteBranche(racine, "Factures", dossier, 2);
            arbre.ajouteBranche(fils, "F001.pdf", doc, 1, true);
            List<string> evenements = new List<string>();
            arbre.eveArbreModifieBranche += (chemin, libelle) => evenements.Add("modifie " + chemin + " -> " + libelle);
            arbre.eveArbreSupprimeBranche += chemin => evenements.Add("supprime " + chemin);

            // The branch is found through the object given as its third argument. Renaming it
            // rebuilds the leaf's path below it as well.
            arbre.ModifieLibelleBranche(dossier, "Achats");
            Assert.Equal("Documents\tAchats\tF001.pdf", arbre.trouvePremiereBranche(doc).sCheminBranche);

            // Deleting the folder also removes its leaf, so only the root remains. The modify
            // event carries the old path and the new label, and the delete event carries the path
            // after the rename.
            arbre.SupprimeBranche(dossier);
            Assert.Equal(1, arbre.iNbBranche);
            Assert.Equal(new[] { "modifie Documents\tFactures -> Achats", "supprime Documents\tAchats" }, evenements);
        }
    }
}
