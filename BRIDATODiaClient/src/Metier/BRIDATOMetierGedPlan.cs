using System;
using System.Collections.Generic;
using System.Linq;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.DiaClient.Gestion.GED.Filtre;
using BRIDATO.SQL;
using BRIDATO.Util;
using MySqlConnector;

namespace BRIDATO.DiaClient.Metier
{
    /// <summary>
    /// La GED de la base DiaClient. Cette partie : les plans de classement (ARBOGED), d'un genre ou
    /// d'un dossier, avec les documents du dossier et leur nombre par rubrique, par critères, et
    /// les libellés et conditions SQL des filtres.
    /// </summary>
    public partial class BRIDATOMetierGed
    {
        #region plans de classement

        /// <summary>
        /// Le plan de classement du dossier adrid : le plan de son genre et ses rubriques propres,
        /// que filtre le filtre des rubriques, avec dans chaque rubrique ses documents (si
        /// param.bAvecDocuments) et leur nombre, les documents perdus, les boîtes d'emails et le
        /// panier iDepot du dossier.
        /// </summary>
        public BRIDATOGedRacine recuperePlanDeClassementDossier(long adrid, BRIDATOGedParamPlanDeClassement param)
        {
            return planDossier(adrid, param, param.bAvecCriteres, param.bAvecDocuments);
        }

        /// <summary>
        /// Le plan de classement du dossier adrid par critères : chaque rubrique a pour fils une
        /// branche par critère (code et valeur) de ses documents, puis ses rubriques filles.
        /// </summary>
        public BRIDATOGedPlanDeClassementCritere recuperePlanDeClassementDossierCriteres(long adrid, BRIDATOGedParamPlanDeClassementCritere param)
        {
            return brancheCritere(planDossier(adrid, param.paramGed, true, true), null, param.paramGed.bAvecDocuments);
        }

        /// <summary>La rubrique arbogedid, sans ses filles, ou null si elle n'existe pas.</summary>
        public BRIDATOEnrArboged recuperePlanDeClassement(long arbogedid)
        {
            return new BRIDATOTableArboged(cnx).SelectUnEnregistrement(arbogedid);
        }

        /// <summary>Le plan de classement du genre, avec le nombre de documents (tous dossiers) de chaque rubrique.</summary>
        public BRIDATOEnrArboged recuperePlanDeClassementComplet(string genre)
        {
            return recuperePlanDeClassementComplet(new string[] { genre });
        }

        /// <summary>Les plans de classement des genres, avec le nombre de documents de chaque rubrique.</summary>
        public BRIDATOEnrArboged recuperePlanDeClassementComplet(string[] genres)
        {
            return planComplet(string.Join(", ", genres), genres.Where(g => !string.IsNullOrEmpty(g)).Select(g => new BRIDATOEnrArboged { sGenre = g }).ToArray(), true);
        }

        /// <summary>Le plan de classement du genre, sans le nombre de documents.</summary>
        public BRIDATOEnrArboged recuperePlanDeClassementSansNbDoc(string genre)
        {
            return planComplet(genre, new BRIDATOEnrArboged[] { new BRIDATOEnrArboged { sGenre = genre ?? "" } }, false);
        }

        /// <summary>Toutes les rubriques, celles des genres et celles propres aux dossiers, avec leur nombre de documents.</summary>
        public BRIDATOEnrArboged recuperePlanDeClassementCompletavecPropresauDossiers()
        {
            return planComplet("Plans de classement", new BRIDATOEnrArboged[0], true);
        }

        /// <summary>
        /// L'identifiant de la rubrique de ce libellé (sans tenir compte de la casse) à la racine du
        /// plan du dossier iadrid, 0 s'il n'y en a pas.
        /// </summary>
        public long getArbogedIdFromLibelle(string slibelle, long iadrid)
        {
            BRIDATOEnrArboged rubrique = rubriquesDossier(dossierGed(iadrid), "")
                .FirstOrDefault(r => r.idParent == 0 && string.Equals(r.sLibelle, slibelle, StringComparison.OrdinalIgnoreCase));
            return rubrique == null ? 0 : rubrique.idId;
        }

        #endregion

        #region documents

        /// <summary>Les documents du dossier adrid dans la rubrique (ou le plan iGed) arboged, que garde le filtre.</summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocument(long adrid, BRIDATOEnrArboged arboged, BRIDATOGedFiltre filtre, bool bAvecCriteres, bool bArchive)
        {
            return documentsDossier(adrid, filtre, bAvecCriteres, bArchive).Where(d => arboged.isArboGedIdInclue(d.idArboged)).ToArray();
        }

        /// <summary>Les documents du dossier adrid de la branche par critère pdc, que garde le filtre.</summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocument(long adrid, BRIDATOGedPlanDeClassementCritere pdc, BRIDATOGedFiltre filtre, bool bAvecCriteres, bool bArchive)
        {
            return documentsDossier(adrid, filtre, true, bArchive)
                .Where(d => pdc.arboged.isArboGedIdInclue(d.idArboged) && criteresDocument(d).Any(c => c.Key == pdc.sCodeCritere && c.Value == pdc.sValeurCritere)).ToArray();
        }

        /// <summary>Tous les documents du dossier adrid que garde le filtre.</summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocument(long adrid, BRIDATOGedFiltre filtre, BRIDATOGedParamPlanDeClassement param)
        {
            return documentsDossier(adrid, filtre, param.bAvecCriteres, param.bArchive);
        }

        /// <summary>Les documents perdus du dossier adrid : classés dans une rubrique hors de son plan.</summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereListeDocumentPerdus(long adrid, BRIDATOGedParamPlanDeClassement param)
        {
            HashSet<long> plan = new HashSet<long>(rubriquesDossier(dossierGed(adrid), "").Select(r => r.idId));
            return documentsDossier(adrid, param.filtreGed, param.bAvecCriteres, param.bArchive).Where(d => d.idArboged != 0 && !plan.Contains(d.idArboged)).ToArray();
        }

        /// <summary>Les classements des identifiants donnés que garde le filtre (les inconnus sont omis).</summary>
        public BRIDATOEnrDoc_arbo_adr[] recupereDocuments(long[] daaIds, BRIDATOGedFiltre filtre, bool bAvecCriteres)
        {
            return daaIds.Select(id => getDocument(id, filtre, bAvecCriteres)).Where(d => d != null).ToArray();
        }

        /// <summary>Donne aux documents leur rubrique.</summary>
        public void affecteArbogedAuxDocuments(BRIDATOEnrDoc_arbo_adr[] documents, BRIDATOEnrArboged arboged)
        {
            foreach (BRIDATOEnrDoc_arbo_adr document in documents) document.oArboged = arboged;
        }

        #endregion

        #region filtres

        /// <summary>
        /// La condition SQL sur la table ARBOGED (colonnes préfixées par « ARBOGED. ») du filtre des
        /// rubriques ; vide s'il ne filtre rien.
        /// </summary>
        public string getConditionSQlFromFiltrePDC(BRIDATOGedFiltrePlanDeClassement filtre)
        {
            if (filtre == null) return "";
            BRIDATOChaineSQL sql = new BRIDATOChaineSQL(cnx);
            string condition = string.IsNullOrEmpty(filtre.sLibelle) ? "" : "ARBOGED.ARB_LIBELLE LIKE " + sql.Quote("%" + filtre.sLibelle + "%");
            BRIDATOGedFiltreCriterePlanDeClassement.Critere[] criteres = (filtre as BRIDATOGedFiltreCriterePlanDeClassement)?.criteres;
            if (criteres != null && criteres.Length > 0)
                condition = sql.ajouteCondition(condition, "ARBOGED.ARB_ID IN (SELECT DOC_ARBO_ADR.ARB_ID FROM DOC_ARBO_ADR INNER JOIN DOC_CRIT ON DOC_CRIT.DOC_ID = DOC_ARBO_ADR.DOC_ID WHERE "
                    + string.Join(" OR ", criteres.Select(c => "(DOC_CRIT.CRI_CODE = " + sql.Quote(c.sCodeCritere) + " AND DOC_CRIT.DCR_VALEUR = " + sql.Quote(c.sValeur) + ")")) + ")");
            return condition;
        }

        /// <summary>Le libellé du filtre des rubriques (vide s'il ne filtre rien).</summary>
        public string getLibelleFiltrePlanDeClassement(BRIDATOGedFiltrePlanDeClassement filtre)
        {
            List<string> parties = new List<string>();
            if (!string.IsNullOrEmpty(filtre.sLibelle)) parties.Add("Rubrique contient « " + filtre.sLibelle + " »");
            BRIDATOGedFiltreCriterePlanDeClassement.Critere[] criteres = (filtre as BRIDATOGedFiltreCriterePlanDeClassement)?.criteres;
            if (criteres != null && criteres.Length > 0)
                parties.Add("Critère " + string.Join(" ou ", criteres.Select(c => c.sCodeCritere + " = " + c.sValeur)));
            return string.Join(" et ", parties);
        }

        /// <summary>Le libellé du filtre des documents (vide s'il ne filtre rien).</summary>
        public string getLibelleFiltreDocument(BRIDATOGedFiltre filtre)
        {
            List<string> parties = new List<string>();
            if (filtre.filtreAvance != null)
            {
                if (!string.IsNullOrEmpty(filtre.filtreAvance.sNom)) parties.Add("Nom contient « " + filtre.filtreAvance.sNom + " »");
                if (filtre.filtreAvance.filtreCritere != null && filtre.filtreAvance.filtreCritere.criteres != null)
                    parties.AddRange(filtre.filtreAvance.filtreCritere.criteres.Select(c => c.sCodeCritere + " = " + c.sValeur));
            }
            if (filtre.filtreSpecifique != null && filtre.filtreSpecifique.bDernieresVersions) parties.Add("Dernières versions");
            return string.Join(" et ", parties);
        }

        #endregion

        #region construction

        /// <summary>Le dossier de la GED ; une exception s'il n'existe pas.</summary>
        private BRIDATOEnrAdresse dossierGed(long adrid)
        {
            BRIDATOEnrAdresse dossier = new BRIDATOMetierDossier(cnx).getDossier(adrid, false);
            if (dossier == null) throw new BRIDATOException("Le dossier " + adrid + " n'existe pas");
            return dossier;
        }

        /// <summary>Les rubriques du plan du dossier (celles de son genre et les siennes) qui répondent à la condition.</summary>
        private BRIDATOEnrArboged[] rubriquesDossier(BRIDATOEnrAdresse dossier, string condition)
        {
            List<BRIDATOEnrArboged> exemples = new List<BRIDATOEnrArboged> { new BRIDATOEnrArboged { idAdr = dossier.idId } };
            if (dossier.oGenre != null && dossier.oGenre.sCode != "") exemples.Add(new BRIDATOEnrArboged { sGenre = dossier.oGenre.sCode });
            return new BRIDATOTableArboged(cnx).recupArboged(exemples.ToArray(), condition);
        }

        /// <summary>Les documents du dossier (classements en cours ou archivés) que garde le filtre.</summary>
        private BRIDATOEnrDoc_arbo_adr[] documentsDossier(long adrid, BRIDATOGedFiltre filtre, bool bAvecCriteres, bool bArchive)
        {
            BRIDATOTableDoc_arbo_adr table = new BRIDATOTableDoc_arbo_adr(cnx, bArchive);
            table.SQLSelectEnregistrements(new BRIDATOEnrDoc_arbo_adr[] { new BRIDATOEnrDoc_arbo_adr { idAdr = adrid } });
            return filtreDocuments(table.enregistrements.OrderBy(d => d.idId).ToArray(), filtre, bAvecCriteres);
        }

        private BRIDATOGedRacine planDossier(long adrid, BRIDATOGedParamPlanDeClassement param, bool bAvecCriteres, bool bAvecDocuments)
        {
            BRIDATOEnrAdresse dossier = dossierGed(adrid);
            BRIDATOGedRacine racine = new BRIDATOGedRacine();
            racine.sLibelle = dossier.sNom == "" ? dossier.sCode : dossier.sNom;
            BRIDATOGedFiltre filtre = param.filtreGed;
            BRIDATOEnrArboged[] plan = rubriquesDossier(dossier, "");
            string condition = filtre == null ? "" : getConditionSQlFromFiltrePDC(filtre.filtrePlanDeClassement);
            BRIDATOEnrArboged[] rubriques = condition == "" ? plan : rubriquesDossier(dossier, condition);
            construitArbre(racine, rubriques);

            BRIDATOEnrDoc_arbo_adr[] documents = documentsDossier(adrid, filtre, bAvecCriteres, param.bArchive);
            foreach (BRIDATOEnrArboged rubrique in rubriques.Concat(new BRIDATOEnrArboged[] { racine }))
            {
                BRIDATOEnrDoc_arbo_adr[] siens = documents.Where(d => rubrique.isArboGedIdInclue(d.idArboged)).ToArray();
                rubrique.iNbDoc = siens.Length;
                if (bAvecDocuments) rubrique.documents = siens;
            }

            HashSet<long> idsPlan = new HashSet<long>(plan.Select(r => r.idId));
            BRIDATOEnrDoc_arbo_adr[] perdus = documents.Where(d => d.idArboged != 0 && !idsPlan.Contains(d.idArboged)).ToArray();
            racine.iNbDocumentsPerdus = perdus.Length;
            if (bAvecDocuments) racine.documentsPerdus = perdus;
            racine.filsInvisible = perdus.Select(d => d.idArboged).Distinct().Select(id => recuperePlanDeClassement(id)).Where(r => r != null).ToArray();

            racine.dossiersEmails = lit("SELECT EML_I_BOITE, COUNT(*) FROM EMAIL_ADR WHERE ADR_ID = @p0 GROUP BY EML_I_BOITE ORDER BY EML_I_BOITE", adrid)
                .Select(l => new BRIDATOGedRacineEmail
                {
                    boiteEmail = (BRIDATOGedRacineEmail.BRIDATOGedRacineEmailBoite)Convert.ToInt32(l[0]),
                    sLibelle = Convert.ToInt32(l[0]) == 0 ? "Emails reçus" : "Emails envoyés",
                    iNbMails = Convert.ToInt32(l[1])
                }).ToArray();
            int nbIdepot = new BRIDATOMetierIDepot(cnx).recupNbDocdansDossier(adrid);
            if (nbIdepot > 0) racine.dossieridepot = new BRIDATOGedRacineIDepot { sLibelle = "iDepot", iNbDoc = nbIdepot };
            return racine;
        }

        /// <summary>
        /// Un plan complet sous une racine de ce libellé : les rubriques qui répondent à l'un des
        /// exemples, avec le nombre de leurs documents (tous dossiers) si bAvecNbDoc.
        /// </summary>
        private BRIDATOGedRacine planComplet(string sLibelle, BRIDATOEnrArboged[] exemples, bool bAvecNbDoc)
        {
            BRIDATOGedRacine racine = new BRIDATOGedRacine();
            racine.sLibelle = sLibelle;
            BRIDATOEnrArboged[] rubriques = new BRIDATOTableArboged(cnx).recupArboged(exemples, "");
            construitArbre(racine, rubriques);
            if (bAvecNbDoc)
            {
                Dictionary<long, int> nombres = lit("SELECT ARB_ID, COUNT(*) FROM DOC_ARBO_ADR GROUP BY ARB_ID").ToDictionary(l => Convert.ToInt64(l[0]), l => Convert.ToInt32(l[1]));
                foreach (BRIDATOEnrArboged rubrique in rubriques)
                    rubrique.iNbDoc = nombres.TryGetValue(rubrique.idId, out int nb) ? nb : 0;
            }
            return racine;
        }

        /// <summary>
        /// Relie les rubriques en arbre par leur parent ; celles dont le parent n'est pas parmi
        /// elles vont sous la racine.
        /// </summary>
        private static void construitArbre(BRIDATOEnrArboged racine, BRIDATOEnrArboged[] rubriques)
        {
            Dictionary<long, BRIDATOEnrArboged> parId = rubriques.ToDictionary(r => r.idId);
            foreach (BRIDATOEnrArboged rubrique in rubriques)
                rubrique.parent = parId.TryGetValue(rubrique.idParent, out BRIDATOEnrArboged parent) && parent != rubrique ? parent : racine;
            foreach (BRIDATOEnrArboged rubrique in rubriques.Concat(new BRIDATOEnrArboged[] { racine }))
                rubrique.fils = rubriques.Where(f => f.parent == rubrique).ToArray();
        }

        /// <summary>Les critères (code, valeur) d'un document ; « &lt;AUCUN&gt; » et une valeur vide s'il n'en a pas.</summary>
        private static KeyValuePair<string, string>[] criteresDocument(BRIDATOEnrDoc_arbo_adr document)
        {
            KeyValuePair<string, string>[] criteres = (document.criteres ?? new BRIDATOEnrDoc_crit[0])
                .Where(c => c.oCritged != null).Select(c => new KeyValuePair<string, string>(c.oCritged.sCode, c.sValeur)).ToArray();
            return criteres.Length > 0 ? criteres : new[] { new KeyValuePair<string, string>(BRIDATOGedPlanDeClassementCritere._SANS_CRITERE, "") };
        }

        /// <summary>La branche par critères de la rubrique (lue avec ses documents et leurs critères) et de ses filles.</summary>
        private static BRIDATOGedPlanDeClassementCritere brancheCritere(BRIDATOEnrArboged rubrique, BRIDATOGedPlanDeClassementCritere parent, bool bAvecDocuments)
        {
            BRIDATOGedPlanDeClassementCritere branche = new BRIDATOGedPlanDeClassementCritere(rubrique, "", "");
            branche.parent = parent;
            branche.iNbDoc = rubrique.iNbDoc;
            List<BRIDATOGedPlanDeClassementCritere> fils = new List<BRIDATOGedPlanDeClassementCritere>();
            foreach (var groupe in (rubrique.documents ?? new BRIDATOEnrDoc_arbo_adr[0])
                .SelectMany(d => criteresDocument(d).Select(c => new { critere = c, document = d }))
                .GroupBy(x => x.critere).OrderBy(g => g.Key.Key).ThenBy(g => g.Key.Value))
            {
                BRIDATOEnrArboged copie = new BRIDATOEnrArboged();
                copie.idId = rubrique.idId;
                copie.idParent = rubrique.idParent;
                copie.sLibelle = groupe.Key.Key == BRIDATOGedPlanDeClassementCritere._SANS_CRITERE ? "Sans critère" : groupe.Key.Key + " : " + groupe.Key.Value;
                BRIDATOGedPlanDeClassementCritere feuille = new BRIDATOGedPlanDeClassementCritere(copie, groupe.Key.Key, groupe.Key.Value);
                feuille.parent = branche;
                feuille.iNbDoc = groupe.Count();
                if (bAvecDocuments) feuille.documents = groupe.Select(x => x.document).ToArray();
                fils.Add(feuille);
            }
            foreach (BRIDATOEnrArboged fille in rubrique.fils ?? new BRIDATOEnrArboged[0])
                fils.Add(brancheCritere(fille, branche, bAvecDocuments));
            branche.fils = fils.ToArray();
            if (!bAvecDocuments) rubrique.documents = null;
            return branche;
        }

        #endregion

        #region requêtes

        /// <summary>Les lignes d'une requête dont les valeurs sont les paramètres @p0, @p1...</summary>
        private List<object[]> lit(string requete, params object[] valeurs)
        {
            List<object[]> lignes = new List<object[]>();
            using (MySqlCommand commande = commandeSQL(requete, valeurs))
            using (MySqlDataReader lecteur = commande.ExecuteReader())
                while (lecteur.Read())
                {
                    object[] ligne = new object[lecteur.FieldCount];
                    lecteur.GetValues(ligne);
                    lignes.Add(ligne);
                }
            return lignes;
        }

        /// <summary>Exécute une requête dont les valeurs sont les paramètres @p0, @p1... ; rend le nombre de lignes touchées.</summary>
        private int execute(string requete, params object[] valeurs)
        {
            using (MySqlCommand commande = commandeSQL(requete, valeurs))
                return commande.ExecuteNonQuery();
        }

        private MySqlCommand commandeSQL(string requete, object[] valeurs)
        {
            MySqlCommand commande = new MySqlCommand(requete, cnx.mySQlCnx);
            for (int i = 0; i < valeurs.Length; i++) commande.Parameters.AddWithValue("@p" + i, valeurs[i]);
            return commande;
        }

        #endregion
    }
}
