/*
 * Builds, per test, a GED database holding two dossiers of genres BIC and AGRI, a plan of rubrics,
 * mails and an iDepot row, opens ProxyGed on it as collaborator with dossier 7 current, and files
 * five documents through BRIDATOMetierGed on the proxy's own connection. Most tests read a tree
 * through a getListeDossier variant, act as the host would (add, rename, unlink, delete, filter,
 * build iGed views) and compare the branch paths Chemins flattens. The ids Ajoute returns are link
 * ids, and the DOC_CRIT rows count on a fresh database numbering documents in the order they are
 * filed.
 */
using System;
using System.IO;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Metier;
using BRIDATO.Util;
using ProxyWdl;
using Tests.Commun;
using Tests.Proxies;
using Xunit;

namespace Tests.Ged
{
    /// <summary>
    /// ProxyGed as the WinDev program calls it, on the GED of the dossier 7 (BOULANGERIE, genre
    /// BIC): the plan of the genre (Fiscal with TVA under it, Social), the dossier's own rubric
    /// Divers, a rubric of another genre (Agricole); documents in TVA, Fiscal, Social and Agricole
    /// (that one is lost for the genre BIC), a document of another dossier, two mails received and
    /// one sent, one document in the iDepot basket.
    /// </summary>
    public class GedTests
    {
        /// <summary>
        /// Rows go in before the proxy is built, and the current dossier and genre are set before
        /// SetAdrid. PARAMETRE GED/REPERTOIRE points to a temporary folder where BRIDATOMetierGed
        /// stores document files. docs holds the ids of declaration (TVA), bilan (Fiscal), bulletin
        /// (Social), recolte (Agricole) and autre (dossier 8, Fiscal).
        /// </summary>
        private static ProxyGed Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs)
        {
            nom = DiaClient.NouvelleBase();
            string repertoire = BRIDATOFile.getRepertoireTemporaire().FullName;
            // In ARBOGED, rubrics with ADR_ID 0 form the genre plans and ARB_ID_PARENT 0 marks a
            // root; Divers, with no genre and ADR_ID 7, belongs to dossier 7. EML_I_BOITE 0 rows
            // show as received mails and 1 as sent, as the tree's counts of 2 and 1 show.
            MariaDb.Executer("INSERT INTO GENRE VALUES ('BIC'), ('AGRI');" +
                "INSERT INTO ADRESSE (ADR_ID, ADR_CODE, ADR_NOM, GEN_CODE) VALUES (7, 'BOULANGERIE', 'Boulangerie Martin', 'BIC'), (8, 'FERME', 'Ferme', 'AGRI');" +
                "INSERT INTO ARBOGED (ARB_ID, ARB_ID_PARENT, ARB_LIBELLE, GEN_CODE, ADR_ID) VALUES (1, 0, 'Fiscal', 'BIC', 0), (2, 1, 'TVA', 'BIC', 0), (3, 0, 'Social', 'BIC', 0), (4, 0, 'Agricole', 'AGRI', 0), (5, 0, 'Divers', '', 7);" +
                "INSERT INTO CRITGED VALUES ('EXERCICE', 'Exercice');" +
                "INSERT INTO EMAIL_ADR (ADR_ID, EML_I_BOITE) VALUES (7, 0), (7, 0), (7, 1), (8, 0);" +
                "INSERT INTO PANIERE_DOC (ADR_ID) VALUES (7);" +
                "INSERT INTO PARAMETRE (PAR_SECTION, PAR_ENTREE, PAR_VAL) VALUES ('GED', 'REPERTOIRE', '" + repertoire + "')", nom);
            ProxyGed gd = new ProxyGed(DiaClient.Collab, DiaClient.MotDePasse, MariaDb.Serveur, nom);
            gd.adresseencours.idId = 7;
            gd.adresseencours.oGenre.sCode = "BIC";
            gd.SetAdrid();
            ged = new BRIDATOMetierGed(gd.cnx);
            docs = new[] { Ajoute(ged, 7, 2, "declaration"), Ajoute(ged, 7, 1, "bilan"), Ajoute(ged, 7, 3, "bulletin"), Ajoute(ged, 7, 4, "recolte"), Ajoute(ged, 8, 1, "autre") };
            // DOC_ID 1 and 2 are declaration and bilan, because a fresh database numbers documents
            // in the order Ajoute filed them: declaration gets 2024, bilan 2023, the others no
            // criterion.
            MariaDb.Executer("INSERT INTO DOC_CRIT (DOC_ID, CRI_CODE, DCR_VALEUR) VALUES (1, 'EXERCICE', '2024'), (2, 'EXERCICE', '2023')", nom);
            return gd;
        }

        /// <summary>
        /// Writes a small file holding "%PDF " and the name under the temporary folder and files it
        /// for dossier adrid in rubric arbogedid; the returned id is the DOC_ARBO_ADR link (DAA_ID)
        /// that the tests pass back to the proxy.
        /// </summary>
        private static long Ajoute(BRIDATOMetierGed ged, long adrid, long arbogedid, string nom)
        {
            string fichier = Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, nom + ".pdf");
            File.WriteAllText(fichier, "%PDF " + nom);
            return ged.ajouteDocument(adrid, arbogedid, new FileInfo(fichier));
        }

        /// <summary>
        /// Branch paths use tabs between levels, as GetCheminArbre returns them; the slash form
        /// keeps the expected lists readable, in the proxy's branch order.
        /// </summary>
        private static string[] Chemins(ProxyGed gd)
        {
            return gd.arbreWindev.branches.Select(b => b.sCheminBranche.Replace("\t", "/")).ToArray();
        }

        [Fact]
        public void LArbreDuDossierMontreSesRubriquesAvecLeurNombreDeDocumentsEtSesRacinesAPart()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            BRIDATOGedRacine racine = gd.getListeDossier();
            // Counts in brackets are the documents of each rubric itself: Fiscal (1) is bilan
            // alone, and declaration counts under TVA. The lost recolte gets its own branch
            // because Agricole is not a BIC rubric; dossier 8's document does not appear.
            Assert.Equal(new[] {
                "Boulangerie Martin", "Boulangerie Martin/Divers", "Boulangerie Martin/Fiscal (1)", "Boulangerie Martin/Fiscal (1)/TVA (1)",
                "Boulangerie Martin/Social (1)", "Boulangerie Martin/Doc. classés sur rubriques non référencées pour le genre bic (1)",
                "Boulangerie Martin/Emails reçus (2)", "Boulangerie Martin/Emails envoyés (1)", "Boulangerie Martin/iDepot (1)" }, Chemins(gd));
            // declaration, bilan and bulletin; the lost document is not counted.
            Assert.Equal(3, gd.getNbdoc());
            // The rubric of the other genre is kept out of sight in filsInvisible.
            Assert.Equal("Agricole", racine.filsInvisible.Single().sLibelle);

            // Without documents in the tree, a branch reads its own when the host opens it.
            string tva = gd.arbreWindev.branches.Single(b => b.sLibelle == "TVA (1)").id;
            Assert.Equal(ProxyGed._TYPE_ARBOGED, gd.getfromIndex(tva));
            // Another rubric's branch given as parent is passed over: the rubric asked for is found.
            Assert.Equal("Boulangerie Martin\tSocial (1)", gd.GetCheminArbre(3, 0, tva));
            // With bAvecDocuments off, the branch's document is read from the base on request.
            Assert.Equal("declaration", gd.getListeDocumentsBranche(tva).Single().oDocument.sNom);
            // After TVA's documents are read, the current count is 1, TVA's one document.
            Assert.Equal(1, gd.getNbdocPDCencours());
            string perdus = gd.arbreWindev.branches.Single(b => b.iType == ProxyGed._TYPE_DOCLOST).id;
            Assert.Equal(docs[3], gd.getListeDocumentsBranche(perdus).Single().idId);
            // An empty rubric gives null, not an empty array.
            Assert.Null(gd.getListeDocumentsBranche(gd.arbreWindev.branches.Single(b => b.sLibelle == "Divers").id));
            Assert.Equal(ProxyGed._TYPE_IDEPOT, gd.getfromIndex(gd.arbreWindev.branches.Single(b => b.sLibelle == "iDepot (1)").id));

            // The dossier's documents, and with them in the tree, each under its rubric.
            Assert.Equal(new[] { "declaration", "bilan", "bulletin", "recolte" }, gd.getListeDocuments().Select(d => d.oDocument.sNom));
            gd.paramPDC.bAvecDocuments = true;
            // Asked before the tree is read again: the documents it holds, those of the branch opened.
            Assert.Equal(new[] { "declaration" }, gd.getListeDocuments().Select(d => d.oDocument.sNom));
            gd.getListeDossier();
            Assert.Contains("Boulangerie Martin/Fiscal (1)/TVA (1)/declaration", Chemins(gd));
            // Now in tree order: Fiscal's bilan, TVA's declaration below it, then Social's
            // bulletin; the lost recolte is not in the list.
            Assert.Equal(new[] { "bilan", "declaration", "bulletin" }, gd.getListeDocuments().Select(d => d.oDocument.sNom));
            Assert.Equal("2024", gd.getcriteres(gd.GetDocArbo(docs[0])).Single().sValeur);
            // bulletin has no criterion row, so the value read is AZURNON.
            Assert.Equal("AZURNON", gd.getcriteres(gd.GetDocArbo(docs[2])).Single().sValeur);
        }

        [Fact]
        public void AjouterRenommerEtDelierUnDocumentMettentLArbreAJour()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            gd.paramPDC.bAvecDocuments = true;
            gd.getListeDossier();

            // The host has classified a new document in Social, then a second one in Divers.
            long contrat = Ajoute(ged, 7, 3, "contrat");
            // Returns true and leaves the new entry in doccree.
            Assert.True(gd.AjouteDocument(contrat));
            Assert.Equal("contrat", gd.doccree.oDocument.sNom);
            Assert.True(gd.AjouteDocument(Ajoute(ged, 7, 5, "note")));
            Assert.Contains("Boulangerie Martin/Social (2)/contrat", Chemins(gd));
            // Divers shows a count only once it holds a document.
            Assert.Contains("Boulangerie Martin/Divers (1)/note", Chemins(gd));
            Assert.Equal("Boulangerie Martin\tSocial (2)\tcontrat", gd.GetCheminArbre(3, contrat));

            // ... renamed it ...
            MariaDb.Executer("UPDATE DOCUMENT SET DOC_NOM = 'contrat signé' WHERE DOC_ID = (SELECT DOC_ID FROM DOC_ARBO_ADR WHERE DAA_ID = " + contrat + ")", nom);
            gd.RenommeDocument(contrat);
            Assert.Contains("Boulangerie Martin/Social (2)/contrat signé", Chemins(gd));

            // ... took the bulletin out of Social and deleted the lost document.
            gd.SupprimeLien(docs[2]);
            // Unlinking drops bulletin's branch and brings Social back to (1).
            Assert.Contains("Boulangerie Martin/Social (1)", Chemins(gd));
            Assert.DoesNotContain("Boulangerie Martin/Social (1)/bulletin", Chemins(gd));
            gd.SupprimeDocument(docs[3]);
            // With its only document gone, the lost-documents branch goes too.
            Assert.DoesNotContain(Chemins(gd), c => c.Contains("non référencées"));
            // 3 + contrat + note - bulletin = 4; the deleted lost document was never counted.
            Assert.Equal(4, gd.getNbdoc());

            // A document that does not exist adds nothing: doccree stays null.
            int branches = gd.arbreWindev.iNbBranche;
            // True is still returned, but no branch is added.
            Assert.True(gd.AjouteDocument(999));
            Assert.Null(gd.doccree);
            Assert.Equal(branches, gd.arbreWindev.iNbBranche);
        }

        [Fact]
        public void UnDocumentClasseDansDeuxRubriquesRenommePuisDelieDeLUneResteDansLAutreSousSonNouveauNom()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            // The bulletin (document 3, in Social) is filed in Divers too.
            MariaDb.Executer("INSERT INTO DOC_ARBO_ADR (DOC_ID, ARB_ID, ADR_ID) VALUES (3, 5, 7)", nom);
            // The new link's DAA_ID is the highest, the one just inserted.
            long divers = Convert.ToInt64(MariaDb.Lire("SELECT MAX(DAA_ID) FROM DOC_ARBO_ADR", nom));
            // Unlinked from Divers alone, then renamed first: the same tree, with the new name.
            gd.paramPDC.bAvecDocuments = true;
            gd.getListeDossier();
            // SupprimeLien leaves the DOC_ARBO_ADR row in place: reading the tree again brings the
            // Divers link back, since the rename then finds two entries.
            gd.SupprimeLien(divers);
            // Expected end state: the tree after unlinking, with the new name written in by hand.
            string[] seul = Chemins(gd).Select(c => c.Replace("/bulletin", "/bulletin de mai")).ToArray();
            gd.getListeDossier();
            MariaDb.Executer("UPDATE DOCUMENT SET DOC_NOM = 'bulletin de mai' WHERE DOC_ID = 3", nom);
            gd.RenommeDocument(docs[2]);
            Assert.Equal(2, Chemins(gd).Count(c => c.EndsWith("/bulletin de mai")));
            gd.SupprimeLien(divers);
            // Renaming before unlinking ends in the same tree as unlinking and then renaming.
            Assert.Equal(seul, Chemins(gd));
            // Unlinking the Divers entry takes the count back to three.
            Assert.Equal(3, gd.getNbdoc());

            // In the plan by criteria too, each link keeps its own record and rubric under the new name.
            gd.paramCrit.paramGed.bAvecDocuments = true;
            gd.getListeDossierCrit();
            MariaDb.Executer("UPDATE DOCUMENT SET DOC_NOM = 'bulletin signé' WHERE DOC_ID = 3", nom);
            gd.RenommeDocument(docs[2]);
            Assert.Equal(2, Chemins(gd).Count(c => c.EndsWith("/bulletin signé")));
            // Each link keeps its rubric, 3 and 5, and shows the new name.
            Assert.Equal(new[] { "3 bulletin signé", "5 bulletin signé" }, new[] { docs[2], divers }.Select(d => gd.GetDocArbo(d)).Select(d => d.idArboged + " " + d.oDocument.sNom));
        }

        [Fact]
        public void LePlanParCriteresRangeLesDocumentsDeChaqueRubriqueParValeur()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            gd.getListeDossierCrit();
            // Documents sit under a branch per criterion value of their rubric: bilan under 2023
            // in Fiscal, declaration under 2024 in TVA; bulletin, with no criterion, goes to Sans
            // critère, and the empty Divers gets no child.
            Assert.Equal(new[] {
                "Boulangerie Martin", "Boulangerie Martin/Divers", "Boulangerie Martin/Fiscal (1)", "Boulangerie Martin/Fiscal (1)/EXERCICE : 2023 (1)",
                "Boulangerie Martin/Fiscal (1)/TVA (1)", "Boulangerie Martin/Fiscal (1)/TVA (1)/EXERCICE : 2024 (1)",
                "Boulangerie Martin/Social (1)", "Boulangerie Martin/Social (1)/Sans critère (1)" }, Chemins(gd));
            string exercice2024 = gd.arbreWindev.branches.Single(b => b.sLibelle == "EXERCICE : 2024 (1)").id;
            Assert.Equal(ProxyGed._TYPE_PDCCRITERE, gd.getfromIndex(exercice2024));
            Assert.Equal(docs[0], gd.getListeDocumentsBranche(exercice2024).Single().idId);
            // In this plan the rubric branch holds no documents of its own: they live under the
            // value branches.
            Assert.Null(gd.getListeDocumentsBranche(gd.arbreWindev.branches.Single(b => b.sLibelle == "TVA (1)").id));

            // A new document of 2024 in TVA joins its branch; one of 2025 has no branch to join.
            long nouveau = Ajoute(ged, 7, 2, "acompte"), suivant = Ajoute(ged, 7, 2, "solde");
            // DOC_ID 6 and 7 are acompte and solde, filed after the first five documents.
            MariaDb.Executer("INSERT INTO DOC_CRIT (DOC_ID, CRI_CODE, DCR_VALEUR) VALUES (6, 'EXERCICE', '2024'), (7, 'EXERCICE', '2025')", nom);
            Assert.True(gd.AjouteDocument(nouveau));
            // The 2024 branch goes to (2), while TVA's own label keeps (1).
            Assert.Contains("Boulangerie Martin/Fiscal (1)/TVA (1)/EXERCICE : 2024 (2)", Chemins(gd));
            // No 2025 branch exists, so adding solde returns false.
            Assert.False(gd.AjouteDocument(suivant));
        }

        [Fact]
        public void LesPlansDesGenresSeLisentAvecOuSansNombreDeDocuments()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            gd.getListeDossierGenre("BIC");
            // The genre plan counts across dossiers: Fiscal (2) is bilan plus dossier 8's
            // document, both in rubric 1.
            Assert.Equal(new[] { "BIC", "BIC/Fiscal (2)", "BIC/Fiscal (2)/TVA (1)", "BIC/Social (1)" }, Chemins(gd));
            gd.getListeDossierGenreSansDoc("BIC");
            // Same plan with bare labels.
            Assert.Equal(new[] { "BIC", "BIC/Fiscal", "BIC/Fiscal/TVA", "BIC/Social" }, Chemins(gd));
            gd.getListeDossierGenre(new[] { "BIC", "AGRI" });
            // Two genres join in the root label, and AGRI's Agricole brings recolte.
            Assert.Contains("BIC, AGRI/Agricole (1)", Chemins(gd));
            gd.getListeDossierCompletavecPdcPropresAuxDossiers();
            // Five branches under the root.
            Assert.Equal(5, gd.arbreWindev.iNbBranche - 1);
            Assert.Equal("Fiscal", gd.getListeDossierComplet(1, "BIC").sLibelle);
            // Rubric 1 alone is returned as the root, and the tree holds it with its child TVA.
            Assert.Equal(new[] { "Fiscal (2)", "Fiscal (2)/TVA (1)" }, Chemins(gd));

            // Labels match without regard to case; the dossier's own Divers is found (5); TVA, a
            // child rubric, and Agricole, another genre's, give 0.
            Assert.Equal(3, gd.getArbogedIdFromLibelle("social", 7));
            Assert.Equal(5, gd.getArbogedIdFromLibelle("Divers", 7));
            Assert.Equal(0, gd.getArbogedIdFromLibelle("TVA", 7));
            Assert.Equal(0, gd.getArbogedIdFromLibelle("Agricole", 7));
        }

        [Fact]
        public void UneVueiGedRegroupeDesRubriquesDansSesPlansPourLesGenresQuiLaVoient()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            // creerVue returns the new view's id, used by the calls below.
            long vue = gd.creerVue("Comptable");
            Assert.True(gd.affecteGenresVue(vue, new[] { "BIC" }));
            long declarations = gd.creePlanDeClassementiGed("Déclarations", vue);
            gd.getPlanDeClassementVueiGed(vue);
            Assert.Equal(new[] { "Comptable", "Comptable/Déclarations" }, Chemins(gd));
            // Under a plan, the host names the plan's branch.
            long tva = gd.creePlanDeClassementiGed("Taxes", vue, 2);
            Assert.True(gd.affectePlanDeClassementiGed(vue, declarations, 1, true));
            Assert.True(gd.affectePlanDeClassementiGed(vue, tva, 2, false));
            // Taxes is stored as the one child of Déclarations in ARBOIGED.
            Assert.Equal(1L, MariaDb.Lire("SELECT COUNT(*) FROM ARBOIGED WHERE AIG_ID_PARENT = " + declarations, nom));

            gd.getPlanDeClassementDossieriGed(7);
            // Dossier 7 sees the view through genre BIC: Déclarations counts 2, bilan and
            // declaration, and Taxes 1, declaration.
            Assert.Equal(new[] { "Gestion de GED", "Gestion de GED/Comptable", "Gestion de GED/Comptable/Déclarations (2)", "Gestion de GED/Comptable/Déclarations (2)/Taxes (1)" }, Chemins(gd));
            Assert.Equal(ProxyGed._TYPE_IGED, gd.getfromIndex(gd.arbreWindev.branches.Single(b => b.sLibelle == "Taxes (1)").id));
            // arboigedencours is left on the Taxes plan after this read.
            Assert.Equal(tva, gd.arboigedencours.idId);

            Assert.True(gd.renommePlanDeClassementiGed(declarations, "Impôts"));
            Assert.True(gd.supprimerAffectationPlanDeClassementiGed(declarations, 2));
            // A second removal of the same assignment finds nothing and returns false.
            Assert.False(gd.supprimerAffectationPlanDeClassementiGed(declarations, 2));
            gd.getPlanDeClassementDossieriGed(7);
            // Renamed, and down to one document once the assignment of rubric 2 was removed.
            Assert.Contains("Gestion de GED/Comptable/Impôts (1)", Chemins(gd));

            // A plan belongs to one view; a view another genre sees is not in the dossier's tree.
            long autre = gd.creerVue("Agricole");
            Assert.True(gd.affecteGenresVue(autre, new[] { "AGRI" }));
            // A plan of one view cannot be assigned in another.
            Assert.False(gd.affectePlanDeClassementiGed(autre, declarations, 3, false));
            // Unknown view 999: creation gives 0 and genre assignment false.
            Assert.Equal(0, gd.creePlanDeClassementiGed("Hors vue", 999));
            Assert.False(gd.affecteGenresVue(999, new[] { "BIC" }));
            gd.getPlanDeClassementDossieriGed(7);
            // The AGRI view is not shown for a BIC dossier.
            Assert.DoesNotContain("Gestion de GED/Agricole", Chemins(gd));

            Assert.True(gd.supprimePlanDeClassementiGed(declarations));
            // Deleting the plan also removed its Taxes child: no ARBOIGED row of the view remains.
            Assert.Equal(0L, MariaDb.Lire("SELECT COUNT(*) FROM ARBOIGED WHERE VIG_ID = " + vue, nom));
            Assert.True(gd.supprimeVue(vue));
            // A deleted view cannot be deleted again, nor its plan read.
            Assert.False(gd.supprimeVue(vue));
            Assert.Null(gd.getPlanDeClassementVueiGed(vue));

            // The automatic view has a plan per root rubric of the genre, with its children.
            long auto = gd.creerVueAutomatique("Automatique", "BIC");
            gd.getPlanDeClassementDossieriGed(7);
            // One plan per root rubric of BIC, Fiscal counting TVA's document with its own;
            // Comptable is gone and the AGRI view stays hidden.
            Assert.Equal(new[] { "Gestion de GED", "Gestion de GED/Automatique", "Gestion de GED/Automatique/Fiscal (2)", "Gestion de GED/Automatique/Social (1)" }, Chemins(gd));
            // An empty name creates nothing and gives 0.
            Assert.Equal(0, gd.creerVueAutomatique("", "BIC"));
        }

        [Fact]
        public void UnFiltreEnregistreRevientEgalEtFiltreLesDocumentsEtLesRubriques()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            BRIDATOGedFiltre filtre = gd.paramPDC.filtreGed;
            filtre.filtreAvance.sNom = "B";
            // Name filter B matches bilan and bulletin, so the match ignores case.
            Assert.Equal(new[] { "bilan", "bulletin" }, gd.getListeDocuments().Select(d => d.oDocument.sNom));
            filtre.filtreAvance.sNom = "";
            gd.AjouteDocCrit(new BRIDATOGedFiltreCritere.BRIDATOGedConditionCritere { sCodeCritere = "EXERCICE", sValeur = "2024" });
            Assert.Equal(new[] { "declaration" }, gd.getListeDocuments().Select(d => d.oDocument.sNom));
            // Clearing the criteria brings back all four documents.
            gd.DeleteTableauDocCrit();
            Assert.Equal(4, gd.getListeDocuments().Length);

            // An older version is left out when only the last versions are asked for.
            long version = ged.ajouteVersion(docs[2], new FileInfo(typeof(GedTests).Assembly.Location));
            filtre.filtreSpecifique.bDernieresVersions = true;
            // bulletin's older entry gives way to the new version's id, listed last.
            Assert.Equal(new[] { docs[0], docs[1], docs[3], version }, gd.getListeDocuments().Select(d => d.idId));

            // The rubrics that hold a document of 2024: only TVA, under the root.
            filtre.filtrePlanDeClassement = new BRIDATOGedFiltreCriterePlanDeClassement();
            gd.AjouteArboCrit(new BRIDATOGedFiltreCriterePlanDeClassement.Critere { sCodeCritere = "EXERCICE", sValeur = "2024" });
            gd.getListeDossier();
            Assert.Equal("Boulangerie Martin/TVA (1)", Chemins(gd)[1]);
            // The SQL condition built for the plan filter selects the same rubric in ARBOGED, 2,
            // as the tree shows.
            Assert.Equal("2", MariaDb.Lire("SELECT GROUP_CONCAT(ARB_ID) FROM ARBOGED WHERE " + gd.getConditionSQLFiltreArbo(filtre.filtrePlanDeClassement), nom));
            Assert.Equal("Critère EXERCICE = 2024", gd.getLibelleFiltreArbo());
            filtre.filtreAvance.sNom = "l'été";
            // The label joins the name condition and the last-versions flag; the apostrophe and
            // accent pass through as typed.
            Assert.Equal("Nom contient « l'été » et Dernières versions", gd.getLibelleFiltreDocument());

            // Saved as text, read back: the same filter.
            string texte = ProxyGed.Serialize(filtre);
            BRIDATOGedFiltre relu = ProxyGed.DeSerialize(texte);
            // Serialising the read-back filter gives the same text, so nothing is lost or
            // reordered.
            Assert.Equal(texte, ProxyGed.Serialize(relu));
            Assert.Equal("l'été", relu.filtreAvance.sNom);
            Assert.Equal("2024", relu.filtrePlanDeClassement.criteres.Single().sValeur);
            Assert.True(relu.filtreSpecifique.bDernieresVersions);
            gd.DeleteTableauArboCrit();
            // Without plan criteria, the plan filter label is empty.
            Assert.Equal("", gd.getLibelleFiltreArbo());
        }

        [Fact]
        public void LeFichierDUnDocumentSeRangeCrypteEtSeRelitEnClairALaDerniereVersion()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            // The first document is stored as 1.ged in the documents folder, and its content is
            // not the plain text written.
            FileInfo range = ged.repertoireDocuments.GetFiles("1.ged").Single();
            Assert.DoesNotContain("%PDF declaration", File.ReadAllText(range.FullName));
            FileInfo lu = ged.recupereDocument(docs[0], false, true);
            // Read back under its original name with plain content.
            Assert.Equal("declaration.pdf", lu.Name);
            Assert.Equal("%PDF declaration", File.ReadAllText(lu.FullName));

            string fichier = Path.Combine(BRIDATOFile.getRepertoireTemporaire().FullName, "v2.pdf");
            File.WriteAllText(fichier, "%PDF v2");
            long version = ged.ajouteVersion(docs[0], new FileInfo(fichier));
            // The new version becomes the document's idVersionning.
            Assert.Equal(version, ged.getDocument(docs[0], new BRIDATOGedFiltre(), false).idVersionning);
            Assert.Equal("%PDF v2", File.ReadAllText(ged.recupereDocument(docs[0], true, false).FullName));
            // Asked for by its own id, a version comes out named after that id.
            Assert.Equal(version + ".pdf", ged.recupereDocument(version, false, false).Name);

            // A document row without its file gives a file that does not exist; an unknown one, an error.
            range.Delete();
            // A row without its file gives a FileInfo that does not exist rather than an error; an
            // unknown id throws BRIDATOException.
            Assert.False(ged.recupereDocument(docs[0], false, false).Exists);
            Assert.Throws<BRIDATOException>(() => ged.recupereDocument(999, false, false));
        }

        [Fact]
        public void LArchiveSeLitAPartEtSansSaTableElleEstInaccessible()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            MariaDb.Executer("INSERT INTO DOC_ARBO_ADR_ARCHIVE SELECT * FROM DOC_ARBO_ADR WHERE DAA_ID = " + docs[2], nom);
            gd.paramPDC.bArchive = true;
            gd.getListeDossier();
            // With bArchive set the tree reads the archive table, where only bulletin's link was
            // copied, so Social (1) is the one counted rubric besides mails and iDepot.
            Assert.Equal(new[] { "Boulangerie Martin/Social (1)" }, Chemins(gd).Where(c => c.Contains("(1)") && !c.Contains("Email") && !c.Contains("iDepot")));

            MariaDb.Executer("DROP TABLE DOC_ARBO_ADR_ARCHIVE", nom);
            // With the archive table dropped, both plans collapse to a single root labelled
            // Archive inaccessible.
            Assert.Equal("Archive inaccessible", gd.getListeDossier().sLibelle);
            Assert.Equal(new[] { "Archive inaccessible" }, Chemins(gd));
            gd.getListeDossierCrit();
            Assert.Equal(new[] { "Archive inaccessible" }, Chemins(gd));

            // A wrong password fails in the constructor.
            Exception refus = Assert.ThrowsAny<Exception>(() => new ProxyGed(DiaClient.Collab, "faux", MariaDb.Serveur, nom));
            Assert.Equal("Connexion impossible, authentification invalide.", refus.Message);
        }

        [Fact]
        public void LesRacinesAPartLaRubriqueRenommeeEtLaVueDEcritureSuiventLaBase()
        {
            ProxyGed gd = Proxy(out string nom, out BRIDATOMetierGed ged, out long[] docs);
            BRIDATOGedRacine racine = gd.getListeDossier();
            MariaDb.Executer("INSERT INTO PANIERE_DOC (ADR_ID) VALUES (7), (8); UPDATE ARBOGED SET ARB_LIBELLE = 'Impôts' WHERE ARB_ID = 1", nom);
            // The tree read before these changes is updated in place: refreshNbDocIdepot rereads
            // the basket, now 2 rows for dossier 7, dossier 8's row not counting.
            gd.refreshNbDocIdepot();
            // SupprimeEmail takes one off the received count without any change in the base.
            gd.SupprimeEmail(BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite.Recus);
            // Given an empty label, RenommeArboged takes the rubric's new label from the base.
            gd.RenommeArboged(racine.fils.Single(r => r.idId == 1), "");
            Assert.Contains("Boulangerie Martin/iDepot (2)", Chemins(gd));
            Assert.Contains("Boulangerie Martin/Emails reçus (1)", Chemins(gd));
            Assert.Contains("Boulangerie Martin/Impôts (1)/TVA (1)", Chemins(gd));
            MariaDb.Executer("DELETE FROM PANIERE_DOC", nom);
            gd.refreshNbDocIdepot();
            // With the basket emptied, the iDepot branch disappears.
            Assert.DoesNotContain(Chemins(gd), c => c.Contains("iDepot"));

            gd.getListeVueEcriture(new[] { docs[0], docs[2], 999 });
            // The write view lists the given documents under Documents, in the order given; the
            // unknown 999 is skipped.
            Assert.Equal(new[] { "Documents", "Documents/declaration", "Documents/bulletin" }, Chemins(gd));
        }
    }
}
