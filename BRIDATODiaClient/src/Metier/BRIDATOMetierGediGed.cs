using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// La GED de la base DiaClient. Cette partie : les vues iGed (Gestion de GED, VUE_IGED), les
    /// genres de dossiers qui les voient, leurs plans (ARBOIGED) et les rubriques des plans de
    /// classement que chaque plan regroupe (ARBOIGED_ARBOGED).
    /// </summary>
    public partial class BRIDATOMetierGed
    {
        /// <summary>Crée une vue de ce nom ; rend son identifiant.</summary>
        public long creeVue(string nomvue)
        {
            using (var commande = commandeSQL("INSERT INTO VUE_IGED (VIG_NOM) VALUES (@p0)", new object[] { nomvue ?? "" }))
            {
                commande.ExecuteNonQuery();
                return commande.LastInsertedId;
            }
        }

        /// <summary>
        /// Crée une vue que voit le genre, avec un plan par rubrique racine du plan de classement du
        /// genre, qui regroupe cette rubrique et ses filles ; rend l'identifiant de la vue.
        /// </summary>
        public long creeVueAutomatique(string nomvue, string genrecode)
        {
            long idvue = creeVue(nomvue);
            affecteGenresVue(idvue, new string[] { genrecode });
            foreach (BRIDATOEnrArboged rubrique in recuperePlanDeClassementSansNbDoc(genrecode).fils)
                affectePlanDeClassementiGed(idvue, creePlanDeClassementiGed(rubrique.sLibelle, idvue, 0), rubrique.idId, true);
            return idvue;
        }

        /// <summary>Les genres qui voient la vue deviennent ceux donnés ; faux si la vue n'existe pas.</summary>
        public bool affecteGenresVue(long idvue, string[] genrescodes)
        {
            if (!vueExiste(idvue)) return false;
            execute("DELETE FROM VUE_IGED_GENRE WHERE VIG_ID = @p0", idvue);
            foreach (string genre in genrescodes.Distinct())
                execute("INSERT INTO VUE_IGED_GENRE (VIG_ID, GEN_CODE) VALUES (@p0, @p1)", idvue, genre);
            return true;
        }

        /// <summary>Supprime la vue, ses genres, ses plans et leurs rubriques ; faux si elle n'existait pas.</summary>
        public bool supprimeVue(long idvue)
        {
            execute("DELETE FROM ARBOIGED_ARBOGED WHERE AIG_ID IN (SELECT AIG_ID FROM ARBOIGED WHERE VIG_ID = @p0)", idvue);
            execute("DELETE FROM ARBOIGED WHERE VIG_ID = @p0", idvue);
            execute("DELETE FROM VUE_IGED_GENRE WHERE VIG_ID = @p0", idvue);
            return execute("DELETE FROM VUE_IGED WHERE VIG_ID = @p0", idvue) > 0;
        }

        /// <summary>
        /// Crée un plan de ce nom dans la vue, à la racine (idparent 0) ou sous le plan idparent de
        /// la vue ; rend son identifiant, 0 si la vue ou le parent n'en est pas.
        /// </summary>
        public long creePlanDeClassementiGed(string nom, long idvue, long idparent)
        {
            if (!vueExiste(idvue) || (idparent != 0 && vueDuPlan(idparent) != idvue)) return 0;
            using (var commande = commandeSQL("INSERT INTO ARBOIGED (VIG_ID, AIG_ID_PARENT, AIG_LIBELLE) VALUES (@p0, @p1, @p2)", new object[] { idvue, idparent, nom ?? "" }))
            {
                commande.ExecuteNonQuery();
                return commande.LastInsertedId;
            }
        }

        /// <summary>Renomme le plan ; faux s'il n'existe pas.</summary>
        public bool renommePlanDeClassementiGed(long arboigedid, string nom)
        {
            return vueDuPlan(arboigedid) != 0 && execute("UPDATE ARBOIGED SET AIG_LIBELLE = @p1 WHERE AIG_ID = @p0", arboigedid, nom ?? "") >= 0;
        }

        /// <summary>Supprime le plan, ses fils et leurs rubriques ; faux s'il n'existait pas.</summary>
        public bool supprimePlanDeClassementiGed(long arboigedid)
        {
            if (vueDuPlan(arboigedid) == 0) return false;
            foreach (object[] fils in lit("SELECT AIG_ID FROM ARBOIGED WHERE AIG_ID_PARENT = @p0", arboigedid))
                supprimePlanDeClassementiGed(Convert.ToInt64(fils[0]));
            execute("DELETE FROM ARBOIGED_ARBOGED WHERE AIG_ID = @p0", arboigedid);
            return execute("DELETE FROM ARBOIGED WHERE AIG_ID = @p0", arboigedid) > 0;
        }

        /// <summary>
        /// Le plan arboigedid de la vue regroupe la rubrique arbogedid (et ses filles si avecfils) ;
        /// faux si le plan n'est pas de la vue ou que la rubrique n'existe pas.
        /// </summary>
        public bool affectePlanDeClassementiGed(long idvue, long arboigedid, long arbogedid, bool avecfils)
        {
            if (vueDuPlan(arboigedid) != idvue || recuperePlanDeClassement(arbogedid) == null) return false;
            List<long> ids = new List<long> { arbogedid };
            for (int i = 0; avecfils && i < ids.Count; i++)
                ids.AddRange(lit("SELECT ARB_ID FROM ARBOGED WHERE ARB_ID_PARENT = @p0", ids[i]).Select(l => Convert.ToInt64(l[0])));
            foreach (long id in ids)
                execute("INSERT IGNORE INTO ARBOIGED_ARBOGED (AIG_ID, ARB_ID) VALUES (@p0, @p1)", arboigedid, id);
            return true;
        }

        /// <summary>Le plan ne regroupe plus la rubrique ; faux s'il ne la regroupait pas.</summary>
        public bool supprimerAffectationPlanDeClassementiGed(long arboigedid, long arbogedid)
        {
            return execute("DELETE FROM ARBOIGED_ARBOGED WHERE AIG_ID = @p0 AND ARB_ID = @p1", arboigedid, arbogedid) > 0;
        }

        /// <summary>L'arborescence des plans de la vue sous une racine à son nom, null si la vue n'existe pas.</summary>
        public ACDiGedRacine recuperePlanDeClassementiGed(long idvue)
        {
            List<object[]> vue = lit("SELECT VIG_NOM FROM VUE_IGED WHERE VIG_ID = @p0", idvue);
            if (vue.Count == 0) return null;
            ACDiGedRacine racine = racineiGed(Convert.ToString(vue[0][0]), idvue);
            construitArbre(racine, plansVue(idvue));
            return racine;
        }

        /// <summary>
        /// Les vues que voit le genre du dossier iadrid, sous la racine « Gestion de GED » : pour chaque
        /// vue, ses plans avec les documents du dossier qu'ils regroupent (si param.bAvecDocuments)
        /// et leur nombre.
        /// </summary>
        public ACDiGedRacine recuperePlanDeClassementDossieriGed(long iadrid, BRIDATOGedParamPlanDeClassement param)
        {
            BRIDATOEnrAdresse dossier = dossierGed(iadrid);
            ACDiGedRacine racine = racineiGed("Gestion de GED", 0);
            BRIDATOEnrDoc_arbo_adr[] documents = documentsDossier(iadrid, param.filtreGed, param.bAvecCriteres, param.bArchive);
            List<BRIDATOEnrArboged> vues = new List<BRIDATOEnrArboged>();
            foreach (object[] ligne in lit("SELECT V.VIG_ID, V.VIG_NOM FROM VUE_IGED V INNER JOIN VUE_IGED_GENRE G ON G.VIG_ID = V.VIG_ID WHERE G.GEN_CODE = @p0 ORDER BY V.VIG_NOM",
                dossier.oGenre == null ? "" : dossier.oGenre.sCode))
            {
                BRIDATOArboiGed vue = new BRIDATOArboiGed();
                vue.idVue = Convert.ToInt64(ligne[0]);
                vue.sLibelle = Convert.ToString(ligne[1]);
                vue.parent = racine;
                BRIDATOArboiGed[] plans = plansVue(vue.idVue);
                construitArbre(vue, plans);
                foreach (BRIDATOArboiGed plan in plans)
                {
                    BRIDATOEnrDoc_arbo_adr[] siens = documents.Where(d => plan.isArboGedIdInclue(d.idArboged)).ToArray();
                    plan.iNbDoc = siens.Length;
                    if (param.bAvecDocuments) plan.documents = siens;
                }
                vues.Add(vue);
            }
            racine.fils = vues.ToArray();
            return racine;
        }

        private ACDiGedRacine racineiGed(string sLibelle, long idvue)
        {
            ACDiGedRacine racine = new ACDiGedRacine();
            racine.sLibelle = sLibelle;
            racine.arboiged = new BRIDATOArboiGed();
            racine.arboiged.sLibelle = sLibelle;
            racine.arboiged.idVue = idvue;
            return racine;
        }

        /// <summary>Les plans de la vue, avec les rubriques que chacun regroupe, par libellé.</summary>
        private BRIDATOArboiGed[] plansVue(long idvue)
        {
            List<object[]> affectations = lit("SELECT A.AIG_ID, A.ARB_ID FROM ARBOIGED_ARBOGED A INNER JOIN ARBOIGED P ON P.AIG_ID = A.AIG_ID WHERE P.VIG_ID = @p0", idvue);
            return lit("SELECT AIG_ID, AIG_ID_PARENT, AIG_LIBELLE FROM ARBOIGED WHERE VIG_ID = @p0 ORDER BY AIG_LIBELLE", idvue).Select(l =>
            {
                BRIDATOArboiGed plan = new BRIDATOArboiGed();
                plan.idId = Convert.ToInt64(l[0]);
                plan.idParent = Convert.ToInt64(l[1]);
                plan.sLibelle = Convert.ToString(l[2]);
                plan.idVue = idvue;
                plan.idsArboged = affectations.Where(a => Convert.ToInt64(a[0]) == plan.idId).Select(a => Convert.ToInt64(a[1])).ToArray();
                return plan;
            }).ToArray();
        }

        private bool vueExiste(long idvue)
        {
            return lit("SELECT 1 FROM VUE_IGED WHERE VIG_ID = @p0", idvue).Count > 0;
        }

        /// <summary>La vue du plan, 0 s'il n'existe pas.</summary>
        private long vueDuPlan(long arboigedid)
        {
            List<object[]> ligne = lit("SELECT VIG_ID FROM ARBOIGED WHERE AIG_ID = @p0", arboigedid);
            return ligne.Count == 0 ? 0 : Convert.ToInt64(ligne[0][0]);
        }
    }
}
