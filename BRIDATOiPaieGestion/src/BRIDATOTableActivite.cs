using System;
using System.Data;
using System.Collections.Generic;
using BRIDATO.Util;
using BRIDATO.SQL;
using System.Linq;
using BRIDATO.iPaie.Gestion.Attribut;

namespace BRIDATO.iPaie.Gestion {
    /// <summary>
    /// Table implement table SQL activite
    /// </summary>
    [BRIDATOAttributSecuriteActivite]
    class BRIDATOTableActivite : BRIDATOTable<BRIDATOEnrActivite> {        
        /// <summary>
        /// 
        /// </summary>
        /// <param name="bddcnx"></param>
        public BRIDATOTableActivite(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false) {
        }

        /// <summary>
        /// constructeur par défaut
        /// </summary>
        /// <param name="bddcnx"></param>
        internal BRIDATOTableActivite(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive) {
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns></returns>
        protected override Type getTypeEnregistrement() {
            return typeof(BRIDATOEnrActivite);
        }
        
        /// <summary>
        /// Attribut permettant de renvoyer un tableau d'employé
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrEmploye l = activite.employes[0] renvoi l'employe correspondant à toutes
        /// les colonnes commencant par "EMPLOYE" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrEmploye[] employes { get { return getArrayTableLie("employes").Cast<BRIDATOEnrEmploye>().ToArray(); } }

        /// <summary>
        /// Attribut permettant de renvoyer un tableau de nature emploi
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrNature_emploi l = activite.nature_emplois[0] renvoi l'employe correspondant à toutes
        /// les colonnes commencant par "NATUREEMPLOI" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrNature_emploi[] nature_emplois { get { return getArrayTableLie("nature_emplois").Cast<BRIDATOEnrNature_emploi>().ToArray(); } }

        /// <summary>
        /// Attribut permettant de renvoyer un tableau de nature emploi
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrEchelon l = activite.echelons[0] renvoi l'employe correspondant à toutes
        /// les colonnes commencant par "ECHELON" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrEchelon[] echelons { get { return getArrayTableLie("echelons").Cast<BRIDATOEnrEchelon>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyer un tableau de motif_es Entrée
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrMotif_es m = activite.motif_esENTREE[0] renvoi l'employe correspondant à toutes
        /// les colonnes commencant par "MOTIFESENTREE" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrMotif_es[] motif_esENTREE { get { return getArrayTableLie("motif_esENTREE").Cast<BRIDATOEnrMotif_es>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyer un tableau de motif_es Sortie
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrMotif_es m = activite.motif_esSORTIE[0] renvoi l'employe correspondant à toutes
        /// les colonnes commencant par "MOTIFESSORTIE" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrMotif_es[] motif_esSORTIE { get { return getArrayTableLie("motif_esSORTIE").Cast<BRIDATOEnrMotif_es>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyer un tableau d'établissements
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrEtablissement e = activite.etablissements[0] renvoi l'etablissement correspondant à toutes
        /// les colonnes commencant par "ETABLISSEMENT" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrEtablissement[] etablissements { get { return getArrayTableLie("etablissements").Cast<BRIDATOEnrEtablissement>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyer un tableau de contrat
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrContrat e = activite.contrats[0] renvoi le contrat correspondant à toutes
        /// les colonnes commencant par "CONTRAT" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrContrat[] contrats { get { return getArrayTableLie("contrats").Cast<BRIDATOEnrContrat>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyer un tableau de condiotn emploi
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrCondition_emploi e = activite.condition_emplois[0] renvoi la condition correspondant à toutes
        /// les colonnes commencant par "COND" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrCondition_emploi[] condition_emplois { get { return getArrayTableLie("condition_emplois").Cast<BRIDATOEnrCondition_emploi>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyder un tableau de catégt emploi
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrCateg_emploi e = activite.categ_emplois[0] renvoi la catég emploi correspondant à toutes
        /// les colonnes commencant par "COND" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrCateg_emploi[] categ_emplois { get { return getArrayTableLie("categ_emplois").Cast<BRIDATOEnrCateg_emploi>().ToArray(); } }
        /// <summary>
        /// Attribut permettant de renvoyder un tableau de catégt emploi
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrType_contrat e = activite.type_contrats[0] renvoi le type contrat correspondant à toutes
        /// les colonnes commencant par "COND" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrType_contrat[] type_contrats { get { return getArrayTableLie("type_contrats").Cast<BRIDATOEnrType_contrat>().ToArray(); } }

        /// <summary>
        /// Attribut permettant de renvoyder un tableau de catégt emploi
        /// liés automatiquement à cette table
        /// exemple d'utilisation : BRIDATOEnrActivite activite
        /// BRIDATOEnrService e = activite.services[0] renvoi la service correspondant à toutes
        /// les colonnes commencant par "COND" dans la table ACTIVITE
        /// </summary>
        public BRIDATOEnrService[] services { get { return getArrayTableLie("services").Cast<BRIDATOEnrService>().ToArray(); } }

        /// <summary>
        /// Récupère les établissements dans une requete
        /// </summary>
        /// <returns></returns>
        public BRIDATOEnrEtablissement[] recupEtablissements() {
            // nb is never read; only the count call happens here.
            int nb = enregistrements.Count();
            return etablissements;
        }
        
        /// <summary>
        /// Ajoute une condition pour récup d'un seul enregistrement d'activité
        /// </summary>
        /// <param name="actId"></param>
        /// <returns></returns>
        public BRIDATOEnrActivite recupActivite(long actId) {
            // actId is a long, so writing it as text into the condition cannot inject SQL.
            SQLSelectEnregistrementsAvecSecurite("ACTIVITE.ACT_ID=" + actId.ToString(),"",""); 
            if (premierEnregistrementExist()) {
                // The record is marked for validation before it is returned.
                return AffectBAvalider(enregistrements[0]);                
             } 
            else return null;
        }
                
        /// <summary>
        /// Récupère les activités correspondant au filtre
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public BRIDATOEnrActivite[] recupActivites(BRIDATOFiltreActivite filtre) {
            // The "1" prefix joins with the " AND 1 ..." fragment from ToSqlQuery to make a valid
            // condition. The current period comes from the payroll connection, so cnx must be a
            // BRIDATOBddiPaieCnx or the cast throws.
            SQLSelectEnregistrementsAvecSecurite("1" + filtre.ToSqlQuery(((BRIDATOBddiPaieCnx)cnx).PeriodeEnCours, cnx), "", "");

            // Activities with no linked employee are dropped before sorting, since sorting reads
            // oEmploye.sNom.
            return enregistrements.Where(T => T.oEmploye != null).Select(T => AffectBAvalider(T)).OrderBy(T => T.oEmploye.sNom).ToArray();
        }
        /// <summary>
        /// Récupère les activités dont les identifiants sont passés en paramètre
        /// </summary>
        /// <param name="actids"></param>
        /// <returns></returns>
        public BRIDATOEnrActivite[] recupActivites(long[] actids) {
            SQLSelectEnregistrementsAvecSecurite(outilSQL.construitConditionIn(actids, "ACTIVITE.ACT_ID"), "", "");
            return enregistrements.Where(T => T.oEmploye != null).Select(T => AffectBAvalider(T)).OrderBy(T => T.oEmploye.sNom).ToArray();
        }

        /// <summary>
        /// Compte les activités correspondant au filtre
        /// </summary>
        /// <param name="filtre"></param>
        /// <returns></returns>
        public long recupiNbActivites(BRIDATOFiltreActivite filtre) {
            
            // Uses the same condition as recupActivites, but counts before the null-employee
            // filter, so the count can be higher than the array length.
            return SQLCompte("1"+filtre.ToSqlQuery(((BRIDATOBddiPaieCnx)cnx).PeriodeEnCours, cnx));
        }

        /// <summary>
        /// Vérifie si l'activité est à valider
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        private BRIDATOEnrActivite AffectBAvalider(BRIDATOEnrActivite act) {
            //vérifie si il faut ou non mettre l'activité en validation
            BRIDATOBddiPaieCnx cnxiPaie = (BRIDATOBddiPaieCnx)cnx;
            // These stay at DateTime.MinValue when there is no exit date; the test below checks
            // for an empty date first, so they are never used then.
            DateTime dSortie = new DateTime();
            DateTime dDebutPeriode = new DateTime();
            DateTime dFinPeriode = new DateTime();

            if (act.dDateSortie != "") {
                dSortie = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(act.dDateSortie, BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ);
                dDebutPeriode = BRIDATO.Util.BRIDATODate.DateChaineVersDateTime(cnxiPaie.PeriodeEnCours + "01", BRIDATO.Util.BRIDATODate.Format.AAAAMMJJ);
                // The end bound is exclusive: for period 202403, dFinPeriode is April 1st, so any
                // exit up to March 31st counts.
                dFinPeriode = dDebutPeriode.AddMonths(1);                
            }

            // An activity needs validation if it has no payroll id and no validated entry, or if
            // it has an exit before the end of the period and a state below 2.
            act._bActiviteAValider =
                  !(act.iIdPaie != 0 || act.bEntreeValide)
                || (act.dDateSortie != "" && dSortie < dFinPeriode && act.iEtat <2);

            return act;
        }
        
        /// <summary>
        /// Redéfinit la méthode sauvegardeenregistrement ppour ajouter les contrôles
        /// que les valeurs suivantes sont obligatoirement saisies :
        /// 1 - établissement
        /// 2 - employé
        /// 3 - motif entrée
        /// 4 - type de contrat
        /// 5 - nature d'emploi
        /// 6 - date entrée
        /// Si les dates de sortie sont renseignées, le motif de sortie associé est obligatoire.
        /// Idem au contraire si un motif de sortie est saisie on vérifie la sortie.
        /// </summary>
        /// <param name="act"></param>
        /// <returns></returns>
        public BRIDATOEnrActivite SQLSauvegardeEnregistrement(BRIDATOEnrActivite act) {
            // Checks run in the order listed in the summary; the first missing field throws and
            // nothing is saved.
            if (act.oEtablissement == null || string.IsNullOrEmpty(act.oEtablissement.sCode)) {
                throw new BRIDATOException("Un etablissement est obligatoire.");
            }
            if ( act.oEmploye == null || act.oEmploye.idId == 0) {
                throw new BRIDATOException("Un employé est obligatoire.");
            }
            if (act.oMotif_esENTREE == null || string.IsNullOrEmpty(act.oMotif_esENTREE.sCode)) {
                throw new BRIDATOException("Un motif d'entrée est obligatoire.");
            }
            if (act.oType_contrat == null || string.IsNullOrEmpty(act.oType_contrat.sCode)) {
                throw new BRIDATOException("Un type de contrat est obligatoire.");
            }
            if (act.oNature_emploi == null || string.IsNullOrEmpty(act.oNature_emploi.sCode)) {
                throw new BRIDATOException("Un nature d'emploi est obligatoire.");
            }
            if (string.IsNullOrEmpty(act.dDateEntree)) {
                throw new BRIDATOException("Une date d'entrée est obligatoire.");
            }
            // An exit date and an exit reason must be given together; either one alone is
            // rejected.
            if (!string.IsNullOrEmpty(act.dDateSortie) && (act.oMotif_esSORTIE == null || string.IsNullOrEmpty(act.oMotif_esSORTIE.sCode))) {
                throw new BRIDATOException("Une date de sortie ne peut pas être saisie sans motif de sortie associé.");
            }
            if (string.IsNullOrEmpty(act.dDateSortie) && act.oMotif_esSORTIE != null && !string.IsNullOrEmpty(act.oMotif_esSORTIE.sCode)) {
                throw new BRIDATOException("Un motif de sortie ne peut pas être saisi sans date de sortie associée.");
            }

            
            return base.SauvegardeEnregistrement(act);
        }

        
        public void creationTableTemporaireSecurite() {
            BRIDATOBddiPaieCnx cnxiPaie = (BRIDATOBddiPaieCnx)cnx;

            // IF NOT EXISTS means a second call in the same session keeps the first table, so
            // conditions built later are not applied to it.
            string sCondOr = "CREATE TEMPORARY TABLE IF NOT EXISTS ACTIVITE_FILTREE AS SELECT ACT_ID FROM ACTIVITE AS " +
                    shema.sNomAlias + " WHERE 1";

            //iSUITE2.0 on ajoute les conditions de sécurité s'il existe des ISUITE ID
            // si sur tous les isuiteid il n'y a pas de conditions cela n'ajoute pas la clause where
            if (cnxiPaie.UserIdISuite > 0) {
                string sCond;
                // securité par catégories
                BRIDATOAttributSecuriteCategorie attSecCateg = new BRIDATOAttributSecuriteCategorie();
                sCond = attSecCateg.getWhereSecurite(cnx, shema);
                // The conditions are joined with AND, so a row must pass category, establishment
                // and service security all at once.
                if (!string.IsNullOrEmpty(sCond)) { sCondOr = sCondOr + " AND " + sCond; };

                BRIDATOAttributSecuriteEtablissement attSecEtab = new BRIDATOAttributSecuriteEtablissement();
                sCond = attSecEtab.getWhereSecurite(cnx, shema);
                if (!string.IsNullOrEmpty(sCond)) { sCondOr = sCondOr + " AND " + sCond; };

                BRIDATOAttributSecuriteService attSecService = new BRIDATOAttributSecuriteService();
                sCond = attSecService.getWhereSecurite(cnx, shema);
                if (!string.IsNullOrEmpty(sCond)) { sCondOr = sCondOr + " AND " + sCond; };
            }
           this.ExecuteCommandSQL(sCondOr);
        }

        public void valideActivites(long[] actid, bool bValide) {
            string sCond = "";
            
            sCond = outilSQL.construitConditionIn(actid, "ACT_ID");
            
            // This uses the base select without security conditions, unlike the recup methods.
            base.SQLSelectEnregistrements(sCond, "", "");
            try {
                foreach (BRIDATOEnrActivite act in enregistrements) {
                    act.bLignebullValide = bValide;
                }
                // All selected records get the same bLignebullValide value and are saved in one
                // call.
                base.SauvegardeEnregistrements(enregistrements);
            } catch (Exception ex) {
                // Any failure while updating or saving is passed on to the caller.
                throw;
            }
        }

        public string[] recupCaisses() {
            List<string> lcaisses = new List<string>();

            using (BRINOREL sql = new BRINOREL(cnx)) {
                // Reads the whole ACTIVITE table without security conditions; each distinct
                // act_caisse value appears once.
                string req = "SELECT distinct(act_caisse) FROM activite;";
                if (sql.Exec(req)) {
                    while (sql.Suivant()) {
                        lcaisses.Add(sql.Col(0));
                    }
                }
            }

            return lcaisses.ToArray();
        }
    }
}
