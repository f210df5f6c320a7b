/*
 * Each test opens a new MariaDB database under a random name through Ouvrir, which builds a
 * ContexteDossierPaie and connects it with the INI and SQL files found next to the test assembly.
 * The Jeu class seeds one linked set of rows, each save returning the entity whose Id the next row
 * takes as a foreign key. The tests then check schema creation and reopening, amounts read back,
 * updates by key and by code, the natural-key rules of saves, cascading deletes and the chain of
 * linked declarations.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Bridato.UtilsDivers;
using BRIDATO.SQL;
using SoltaZa.Contexte.Dossier;
using SoltaZa.Entites.Dossier;
using Tests.Commun;
using Xunit;

namespace Tests.DossierPaie
{
    /// <summary>
    /// The dossier (DSN) database of 001 on MariaDB, opened as 003's CreerConnexionMySqlDossier does:
    /// a ContexteDossierPaie joined by 005's CreationConnexion with the shipped D_DSN.INI / D_DSN.SQL.
    /// </summary>
    public class DossierPaieTests
    {
        /// <summary>
        /// Connecting to a name never used leaves a database already at VERSION_BASE 46, and a
        /// second call on the same name reopens it with its rows and key counters, as
        /// CreerPuisRouvrirLaBaseDossier checks. The caller owns the context and disposes of it.
        /// </summary>
        internal static ContexteDossierPaie Ouvrir(string nomBase)
        {
            string rep = AppDomain.CurrentDomain.BaseDirectory;
            ContexteDossierPaie ctx = new ContexteDossierPaie(true);
            CreationConnexion.CreerConnexionMySql(ctx, MariaDb.Serveur, nomBase, MariaDb.Utilisateur, MariaDb.MotDePasse,
                Path.Combine(rep, Constantes.D_DsnIni), Path.Combine(rep, Constantes.D_DsnSql));
            return ctx;
        }

        /// <summary>
        /// Ten hex characters of a fresh GUID, so tests running side by side do not share a
        /// database.
        /// </summary>
        internal static string NomBase()
        {
            return "dossier_" + Guid.NewGuid().ToString("N").Substring(0, 10);
        }

        /// <summary>A DSN with one establishment, two employees with a contract, a payment and a
        /// remuneration each, and a work stoppage with its therapeutic part time for the first.</summary>
        private sealed class Jeu
        {
            public Etablissement Eta;
            public Dsn Dsn;
            public Salarie[] Salaries = new Salarie[2];
            public Contrat[] Contrats = new Contrat[2];
            public Versement[] Versements = new Versement[2];
            public Remuneration[] Remunerations = new Remuneration[2];
            public BaseAssujettie[] Bases = new BaseAssujettie[2];
            public DeclarationArretTravail Dat;
            public TempsPartielThera Tpt;

            public Jeu(ContexteDossierPaie ctx)
            {
                // Each save returns the stored entity with its Id, which the following rows take
                // as EtablissementId, SalarieId, ContratId, VersementId or DsnId.
                Eta = ctx.TableEtablissement.SauvegardeEnregistrement(new Etablissement { Code = "E1", Nic = "00012", Rs = "Boulangerie Élise" });
                Dsn = ctx.TableDsn.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "01", Champ = "01", Fraction = 11, DateMois = "20240301", EtablissementId = Eta.Id });
                for (int i = 0; i < 2; i++)
                {
                    Salaries[i] = ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Code = "S" + i, NomFam = "Nom" + i, Prenom = "Prénom" + i, Nir = "18001750100" + i + "00" });
                    Contrats[i] = ctx.TableContrat.SauvegardeEnregistrement(new Contrat { DateDeb = "20240101", Numero = "C" + i, SalarieId = Salaries[i].Id, EtablissementId = Eta.Id, TpsTvl = 151.67 });
                    // Net amounts 1500 and 1501; remuneration and base are computed at 2000 and
                    // 2001, and only the second employee gets a typed 2100, so the pair covers the
                    // typed-over-computed rule both ways.
                    Versements[i] = ctx.TableVersement.SauvegardeEnregistrement(new Versement { Numero = 1, Date = "20240331", NetVerseCalc = 1500 + i, ContratId = Contrats[i].Id, DsnId = Dsn.Id }, true);
                    Remunerations[i] = ctx.TableRemuneration.SauvegardeEnregistrement(new Remuneration { TypeRem = "001", DateDeb = "20240301", DateFin = "20240331", MontantCalc = 2000 + i, MontantSaisiEnr = i == 1 ? 2100 : (double?)null, VersementId = Versements[i].Id }, true);
                    Bases[i] = ctx.TableBaseAssujettie.SauvegardeEnregistrement(new BaseAssujettie { Code = "02", DateDebRatt = "20240301", DateFinRatt = "20240331", MontantCalc = 2000 + i, MontantSaisiEnr = i == 1 ? 2100 : (double?)null, VersementId = Versements[i].Id }, true);
                }
                // The ArretTravail row stays local: only its Id reaches the
                // DeclarationArretTravail, which ties the stoppage to this DSN.
                ArretTravail at = ctx.TableArretTravail.SauvegardeEnregistrement(new ArretTravail { MotifDeb = "01", DateDjtp = "20240310", DateFinPrev = "20240320", SalarieId = Salaries[0].Id });
                Dat = ctx.TableDeclarationArretTravail.SauvegardeEnregistrement(new DeclarationArretTravail { MotifDeb = "01", DateDjtp = "20240310", DateFinPrev = "20240320", SalarieId = Salaries[0].Id, DsnId = Dsn.Id, ArretTravailId = at.Id });
                // The part time runs 21 to 31 March, right after the stoppage's planned end on 20
                // March; its dates and the declaration id form the key SelectUneEntite finds it by
                // below.
                Tpt = ctx.TableTempsPartielThera.SauvegardeEnregistrement(new TempsPartielThera { DateDeb = "20240321", DateFin = "20240331", MontantCalc = 300, DeclarationArretTravailId = Dat.Id }, true);
            }
        }

        [Fact]
        public void CreerPuisRouvrirLaBaseDossier()
        {
            string nom = NomBase();
            long idEta;
            using (ContexteDossierPaie ctx = Ouvrir(nom))
            {
                // The first opening has created and versioned the schema: PARAMETRE already holds
                // VERSION_BASE 46.
                Assert.Equal("46", MariaDb.Lire("SELECT PAR_VAL FROM PARAMETRE WHERE PAR_SECTION='VERSION' AND PAR_ENTREE='VERSION_BASE'", nom));
                // Every table of the context reads all the columns its records declare.
                foreach (PropertyInfo p in typeof(ContexteDossierPaie).GetProperties().Where(p => p.Name.StartsWith("Table")))
                {
                    object table = p.GetValue(ctx);
                    // The parameterless recupAll of each Table property is found by reflection and
                    // run, so a column a record declares but the database lacks fails the test
                    // here.
                    table.GetType().GetMethod("recupAll", Type.EmptyTypes).Invoke(table, null);
                }
                // Keys come from AZUUID, one counter per table.
                idEta = ctx.TableEtablissement.SauvegardeEnregistrement(new Etablissement { Code = "E1", Nic = "00012" }).Id;
                long idEta2 = ctx.TableEtablissement.SauvegardeEnregistrement(new Etablissement { Code = "E2", Nic = "00020" }).Id;
                // Two saves in a row take consecutive ids, e.g. 1 then 2.
                Assert.True(idEta > 0 && idEta2 == idEta + 1);
            }
            // A second opening finds the database up to date and its rows.
            using (ContexteDossierPaie ctx = Ouvrir(nom))
            {
                Assert.Equal("00012", ctx.TableEtablissement.SelectUneEntite(idEta).Nic);
                // After the reopening the next id is idEta + 2: the counter lives in the database,
                // not in the first context.
                Assert.Equal(idEta + 2, ctx.TableEtablissement.SauvegardeEnregistrement(new Etablissement { Code = "E3" }).Id);
            }
        }

        [Fact]
        public void SauverRelireModifierSupprimerUneDsn()
        {
            using (ContexteDossierPaie ctx = Ouvrir(NomBase()))
            {
                Jeu j = new Jeu(ctx);
                ctx.RazCache();

                Assert.Equal("Boulangerie Élise", ctx.TableEtablissement.SelectUneEntite(j.Eta.Id).Rs);
                Assert.Equal(new[] { "Prénom0", "Prénom1" }, ctx.TableSalarie.RecupererToutesEntites().Select(s => s.Prenom));
                Contrat ct = ctx.TableContrat.SelectEntitesParSalarieId(j.Salaries[1].Id).Single();
                Assert.Equal(151.67, ct.TpsTvl);
                // No payment has a typed net amount, so NetVerse gives the computed 1500 and 1501.
                Assert.Equal(new[] { 1500.0, 1501.0 }, ctx.TableVersement.SelectEntitesParDsnId(j.Dsn.Id).Select(v => v.NetVerse));
                // A typed amount overrides the computed one; none stays NULL in the database.
                Remuneration[] rems = ctx.TableRemuneration.SelectEntitesParVersementId(j.Versements.Select(v => v.Id)).OrderBy(r => r.Id).ToArray();
                // Montant is 2000 for the first (computed, nothing typed) and 2100 for the second
                // (typed 2100 wins over computed 2001).
                Assert.Equal(new[] { 2000.0, 2100.0 }, rems.Select(r => r.Montant));
                Assert.Null(rems[0].MontantSaisiEnr);
                Assert.Equal(new[] { 2000.0, 2100.0 }, ctx.TableBaseAssujettie.RecupererToutesEntites().Select(b => b.Montant));
                // Montant falls back to MontantCalc, 300.
                Assert.Equal(300.0, ctx.TableTempsPartielThera.SelectEntitesParDeclarationArretTravailId(j.Dat.Id).Single().Montant);
                // Found by its natural key: start date, end date and declaration id.
                Assert.Equal(j.Tpt.Id, ctx.TableTempsPartielThera.SelectUneEntite("20240321", "20240331", j.Dat.Id).Id);

                // Update through the key, then through the natural key (Id < 0).
                j.Salaries[0].NomFam = "Martin";
                ctx.TableSalarie.SauvegardeEnregistrement(j.Salaries[0]);
                // Id -1 finds the row of code S1, that is Salaries[1], and renames it; no third
                // employee is created.
                ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Id = -1, Code = "S1", NomFam = "Durand" });
                Assert.Equal(new[] { "Martin", "Durand" }, ctx.TableSalarie.RecupererToutesEntites().Select(s => s.NomFam));
                rems[1].MontantSaisiEnr = null;
                ctx.TableRemuneration.SauvegardeEnregistrement(rems[1], true);
                // With the typed amount cleared and saved, Montant drops back to the computed
                // 2001.
                Assert.Equal(2001.0, ctx.TableRemuneration.SelectUneEntite(rems[1].Id).Montant);

                Assert.True(ctx.TableSalarie.DeleteEnregistrement(j.Salaries[1].Id));
                // DeleteEnregistrement reports true, and SelectUneEntite then gives null instead
                // of throwing.
                Assert.Null(ctx.TableSalarie.SelectUneEntite(j.Salaries[1].Id));
                Assert.True(ctx.TableTempsPartielThera.DeleteEnregistrement(j.Tpt.Id));
                Assert.Empty(ctx.TableTempsPartielThera.RecupererToutesEntites());
            }
        }

        [Fact]
        public void LaCleNaturelleDecideDeLaCreationEtDesConflits()
        {
            using (ContexteDossierPaie ctx = Ouvrir(NomBase()))
            {
                Salarie a = ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Code = "A", NomFam = "A" });
                Salarie b = ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Code = "B", NomFam = "B" });
                // Id 0 asks for a new row: an existing code clashes.
                Assert.Contains("déjà existant", Assert.Throws<Exception>(() => ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Code = "A" })).Message);
                // A known id may not take the code of another row.
                Assert.Throws<Exception>(() => ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Id = b.Id, Code = "A" }));
                // An unknown id is not created.
                Assert.Contains("inexistant", Assert.Throws<Exception>(() => ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Id = b.Id + 100, Code = "C" })).Message);
                // A negative id takes the row of that code, or creates one.
                Assert.Equal(a.Id, ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Id = -1, Code = "A", NomFam = "A2" }).Id);
                // A new code under Id -1 is created with the next id, above b.Id.
                Assert.True(ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Id = -1, Code = "C" }).Id > b.Id);
                // Three rows: A updated in place, B untouched, and C; the three refused saves
                // wrote nothing.
                Assert.Equal(3, ctx.TableSalarie.RecupererToutesEntites().Length);
            }
        }

        [Fact]
        public void UneSauvegardeParLotRetrouveLesLignesDejaEnregistrees()
        {
            using (ContexteDossierPaie ctx = Ouvrir(NomBase()))
            {
                ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Code = "A", NomFam = "A" });
                Salarie b = ctx.TableSalarie.SauvegardeEnregistrement(new Salarie { Code = "B", NomFam = "B" });
                // A row renamed by its id leaves the others found by their code later in the batch.
                ctx.TableSalarie.SauvegardeEnregistrements(new[] { new Salarie { Id = b.Id, Code = "B2", NomFam = "B" }, new Salarie { Id = -1, Code = "A", NomFam = "A2" } });
                // Read back in id order: A kept its code and took A2, B became B2.
                Assert.Equal(new[] { "A/A2", "B2/B" }, ctx.TableSalarie.RecupererToutesEntites().Select(s => s.Code + "/" + s.NomFam));
                // A key field left null finds the row that stored it empty.
                ctx.TableCaisse.SauvegardeEnregistrement(new Caisse { OpsId = "78300000000000", Libelle = "URSSAF" });
                ctx.TableCaisse.SauvegardeEnregistrements(new[] { new Caisse { Id = -1, OpsId = "78300000000000", Libelle = "URSSAF LYON" } });
                // Single: the batch updated the first caisse instead of adding a second one.
                Assert.Equal("URSSAF LYON", ctx.TableCaisse.RecupererToutesEntites().Single().Libelle);
            }
        }

        [Fact]
        public void SupprimerEnCascade()
        {
            using (ContexteDossierPaie ctx = Ouvrir(NomBase()))
            {
                Jeu j = new Jeu(ctx);
                // A second DSN of the same establishment, untouched by the first deletion, is the
                // one the establishment's deletion has to take.
                Dsn autre = ctx.TableDsn.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "01", DateMois = "20240401", EtablissementId = j.Eta.Id });

                // A DSN takes its payments (and their remunerations) and its stoppage declarations (and their part time).
                Assert.True(ctx.TableDsn.DeleteEnregistrement(j.Dsn.Id));
                Assert.Empty(ctx.TableVersement.RecupererToutesEntites());
                Assert.Empty(ctx.TableRemuneration.RecupererToutesEntites());
                Assert.Empty(ctx.TableDeclarationArretTravail.RecupererToutesEntites());
                Assert.Empty(ctx.TableTempsPartielThera.RecupererToutesEntites());
                // Contracts and the ArretTravail hang on employees, not on the DSN, so they
                // remain: two contracts and one stoppage.
                Assert.Equal(2, ctx.TableContrat.RecupererToutesEntites().Length);
                Assert.Single(ctx.TableArretTravail.RecupererToutesEntites());

                // An establishment takes its DSNs.
                Assert.True(ctx.TableEtablissement.DeleteEnregistrement(j.Eta.Id));
                // Deleting the establishment removed the April DSN too.
                Assert.Null(ctx.TableDsn.SelectUneEntite(autre.Id));
            }
        }

        [Fact]
        public void ChaineDesDeclarations()
        {
            using (ContexteDossierPaie ctx = Ouvrir(NomBase()))
            {
                BRIDATOTableDsn t = ctx.TableDsn;
                // Chain for establishment 7 in January: janvier, annule (TypeDsn 04) linked to
                // janvier, remplace linked to annule; a January DSN of establishment 8,
                // February's, and a Nature 02 DSN in February complete the set.
                Dsn janvier = t.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "01", Champ = "01", DateMois = "20240101", EtablissementId = 7 });
                Dsn annule = t.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "04", Champ = "01", DateMois = "20240101", EtablissementId = 7, DsnLieeId = janvier.Id });
                Dsn remplace = t.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "03", Champ = "01", DateMois = "20240101", EtablissementId = 7, DsnLieeId = annule.Id });
                t.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "01", Champ = "01", DateMois = "20240101", EtablissementId = 8 });
                Dsn fevrier = t.SauvegardeEnregistrement(new Dsn { Nature = "01", TypeDsn = "01", Champ = "01", DateMois = "20240201", EtablissementId = 7 });
                Dsn finContrat = t.SauvegardeEnregistrement(new Dsn { Nature = "02", TypeDsn = "01", DateMois = "20240201", EtablissementId = 7 });

                // Following DsnLieeId from janvier goes through annule to remplace, the last link.
                Assert.Equal(remplace.Id, t.TrouverDerniereDeclarationLiee(janvier).Id);
                // February's previous month is January of establishment 7, resolved to the end of
                // its chain, remplace; establishment 8's January DSN is passed over.
                Assert.Equal(remplace.Id, t.TrouverDeclarationMoisPrecedent(fevrier).Id);
                // With nothing linked to it, fevrier is its own last declaration.
                Assert.Equal(fevrier.Id, t.TrouverDerniereDeclarationLiee(fevrier).Id);
                // Nothing precedes January, and the Nature 02 DSN gets no previous month even
                // though January exists.
                Assert.Null(t.TrouverDeclarationMoisPrecedent(janvier));
                Assert.Null(t.TrouverDeclarationMoisPrecedent(finContrat));
            }
        }
    }
}
