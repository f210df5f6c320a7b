using System;
using BRIDATO.Util;
using BRIDATO.SQL;

namespace BRIDATO.iPaie.Gestion {
    /// <summary>
    /// Crée un objet qui représente les champs de filtre
    /// Les recupérations d'activités par filtre s'effectue par le biais d'une
    /// tableBRIDATOTableActivite qui recupère un objet de type filtre
    /// </summary>
    public class BRIDATOFiltreActivite  {
        /// <summary>
        /// Outil construction conditions sql
        /// </summary>
        BRIDATOChaineSQL outilSQL;

        public long actId {get;set; }
        public long[] tabActId { get; set; }
        public long[] tabActIdPaie { get; set; }
        public long empId { get; set; }
        public string sEtabCode { get; set; }
        public string sServiceCode { get; set; }
        public string sTypeContratCode { get; set; }
        public string sCondEmpCode { get; set; }
        public string sCategorieCode { get; set; }
        public string sContratCode { get; set; }
        public string sNatEmpCode { get; set; }
                
        public string sNomEmployeContient { get; set; }
        public string sPrenomEmployeContient { get; set; }

        /// <summary>
        /// option recup activités sorties
        /// par défaut toujours faux
        /// </summary>
        public bool bEmployeSortie { get; set; }
        /// <summary>
        /// option recup activités des employés
        /// publication légales
        /// par défaut toujours faux
        /// </summary>
        public bool bEmployeFutur { get; set; }

        /// <summary>
        /// option recup activités des employés
        /// ayant une mise à jour manuelle dans le carnet
        /// par défaut toujours faux
        /// </summary>
        public bool bEmployeModifie { get; set; }
        
        /// <summary>
        /// option recup activités des entrées sur la periode AAAAMM
        /// par défaut toujours faux 
        /// </summary>
        public bool bActiviteEntrees { get; set; }
               
        /// <summary>
        /// option recup activités des sorties sur la période AAAAMM 
        /// par défaut toujours faux
        /// </summary>
        public bool bEmployeSortieSurPeriode { get; set; }

        /// <summary>
        /// Détermine si il faut s'occuper uniquement des activités à VALIDER
        /// cad issues d'une situation d'entrée débrayée( act_id_paie>0 and act_i_etat = 0)
        /// ou issue d'une situation de sortie (date_sortie not null and iIdPaie == 0) et de la période de sortie
        /// </summary>
        public bool bActivitesAValider { get; set; }

        /// <summary>
        /// Détermine si il faut s'occuper uniquement des activités à DEVALIDER
        /// cad si l'état d'à valider est passé à faux (ou iétat=3)
        /// </summary>
        public bool bActivitesADevalider { get; set; }
               
        /// <summary>
        /// Constructeur par défaut
        /// </summary>
        public BRIDATOFiltreActivite() { }
        
        /// <summary>
        /// Permet d'afficher l'objet en question sous forme de chaine de caractère
        /// Utile pour l'affichage dans les logs de debug
        /// </summary>
        /// <returns></returns>
        public override string ToString() {
            return base.ToString();
        }
       
        /// <summary>
        /// Contruit la clause where de la requete SQL en fonction des paramètres positionnés
        /// dans le filtre
        /// </summary>
        /// <param name="periodeEnCoursAAAAMM"></param>
        /// <returns></returns>
        public string ToSqlQuery( string periodeEnCoursAAAAMM, BRIDATOBddCnx cnx) {
            outilSQL = new BRIDATOChaineSQL(cnx);
            // Every later condition is appended with a leading " AND ", so the clause starts with
            // a neutral " AND 1"; callers then prefix it with "1", giving "1 AND 1 AND ...".
            string sSqlWhere = " AND 1";

            // Each code filter is added only when its value is neither null nor empty, so an unset
            // code places no restriction on the activities returned.
            sSqlWhere += ajouteCondition("ACTIVITE.CONDIEMP_CODE", sCondEmpCode);
            sSqlWhere += ajouteCondition("ACTIVITE.CATEG_CODE", sCategorieCode);
            sSqlWhere += ajouteCondition("ACTIVITE.TYPECONTRAT_CODE", sTypeContratCode);
            sSqlWhere += ajouteCondition("ACTIVITE.SERVICE_CODE", sServiceCode);
            sSqlWhere += ajouteCondition("ACTIVITE.NATUREEMPLOI_CODE", sNatEmpCode);
            sSqlWhere += ajouteCondition("ACTIVITE.CONTRAT_CODE", sContratCode);
            sSqlWhere += ajouteCondition("ACTIVITE.ETAB_CODE", sEtabCode);
           
            // The name is wrapped in % on both sides, so this matches anywhere in the name, not
            // only at the start.
            if (sNomEmployeContient != null && !sNomEmployeContient.Equals("")) sSqlWhere += " AND EMP_NOM like " + outilSQL.Quote("%" + sNomEmployeContient + "%");
            if (sPrenomEmployeContient != null && !sPrenomEmployeContient.Equals("")) sSqlWhere += " AND EMP_PRENOM like " + outilSQL.Quote("%" + sPrenomEmployeContient + "%");
                                  
            // Zero or a negative id means "not set" for actId and empId, so no condition is added.
            if (this.actId > 0) sSqlWhere += " AND ACTIVITE.ACT_ID=" + actId.ToString();
            if (this.empId > 0) sSqlWhere += " AND ACTIVITE.EMP_ID=" + empId.ToString();
            // A null array adds no condition; a non-null array always adds an IN condition,
            // whatever construitConditionIn builds from an empty array.
            if (this.tabActId != null) sSqlWhere += " AND "+ outilSQL.construitConditionIn(tabActId, "ACTIVITE.ACT_ID");
            if (this.tabActIdPaie != null) sSqlWhere += " AND " + outilSQL.construitConditionIn(tabActIdPaie, "ACTIVITE.ACT_ID_PAIE");

            
            // With the period "202403", people leaving on or after "20240301" are kept, as is an
            // empty exit date, meaning still present.
            if (!bEmployeSortie) sSqlWhere += " AND (ACT_DATE_SORTIE >=  " + outilSQL.Quote(periodeEnCoursAAAAMM + "01") + " OR ACT_DATE_SORTIE='')";
            // The upper bound is always day "31" whatever the month; dates are compared as
            // AAAAMMJJ strings, so "20240231" still sorts after every real February date.
            if (!bEmployeFutur) sSqlWhere += " AND ACT_DATE_ENTREE <= " + outilSQL.Quote(periodeEnCoursAAAAMM + "31");
            // Keeps activities in payroll with state 1, or employees flagged as manually modified.
            if (bEmployeModifie) sSqlWhere += " AND ((act_id_paie > 0 and act_i_etat = 1) or emp_b_modifie)";
            // Entries between day 01 and day 31 of the period, compared as strings.
            if (bActiviteEntrees ) sSqlWhere += " AND ( " + outilSQL.Quote(periodeEnCoursAAAAMM + "01") + "<= ACT_DATE_ENTREE AND ACT_DATE_ENTREE <= " + outilSQL.Quote(periodeEnCoursAAAAMM + "31") + ")";
            if (bEmployeSortieSurPeriode) sSqlWhere += " AND (" + outilSQL.Quote(periodeEnCoursAAAAMM + "01") + " <= ACT_DATE_SORTIE AND ACT_DATE_SORTIE <= " + outilSQL.Quote(periodeEnCoursAAAAMM + "31") + ")";
            // State 2 or below, restricted to entries dated no later than the end of the current
            // period.
            if (bActivitesAValider ) sSqlWhere += " AND ACT_I_ETAT <= 2 AND ACT_DATE_ENTREE <= " + outilSQL.Quote(periodeEnCoursAAAAMM + "31");
            if (bActivitesADevalider) sSqlWhere += " AND ACT_I_ETAT < 3";

            // Returns a fragment that begins with " AND " and cannot stand alone as a WHERE
            // clause.
            return sSqlWhere;
        }

        /// <summary>
        /// Construit une condition du style AND condissemp_code='1'
        /// uniquement si la valeur passée en paramètre est différente de vide
        /// </summary>
        /// <param name="sRub"></param>
        /// <param name="sVal"></param>
        /// <returns></returns>
        private string ajouteCondition(string sRub, string sVal) {
            // An empty string is returned so the caller can append it unconditionally.
            string sSqlOut = "";

            if (sVal != null && !sVal.Equals("")) {
                // The value goes through Quote rather than being pasted raw into the SQL text.
                sSqlOut = " AND " + sRub + "=" + outilSQL.Quote(sVal);
            }

            return sSqlOut;
        }

        /// <summary>
        /// Construit un libéllé correspondant uniquement aux options actives du filtre
        /// Cela permet de savoir rapidement de quel filtre il s'agit
        /// </summary>
        /// <returns></returns>
        public string calculLibelleFiltre( BRIDATOBddCnx cnx) {
            // Criteria are concatenated in a fixed order, each ending with "; ".
            string libelle = "";

            if (bEmployeModifie) {
                libelle = AjouteCritere(libelle, "employés modifiés uniquement");
            }
            if (bEmployeSortieSurPeriode) {
                libelle = AjouteCritere(libelle, "employés sortis sur période");
            }
            if (sNomEmployeContient != null && !sNomEmployeContient.Equals("")) {
                // This wording says "starts with" while the SQL matches anywhere in the name.
                libelle = AjouteCritere(libelle, "nom commence par " + sNomEmployeContient);
            }
            if (sPrenomEmployeContient != null && !sPrenomEmployeContient.Equals("")) {
                libelle = AjouteCritere(libelle, "prénom commence par " + sPrenomEmployeContient);
            }

            // Unlike ToSqlQuery, only null is tested here, so an empty code still triggers a table
            // lookup and a label.
            if (sCondEmpCode != null) {
                BRIDATOTableCondition_emploi tpeCondEmp = new BRIDATOTableCondition_emploi(cnx);
                // Each label costs one database read through cnx, and the record returned is
                // dereferenced at once.
                string sCondEmpLib = tpeCondEmp.SelectUnEnregistrement(sCondEmpCode).sLibelle;
                libelle = AjouteCritere(libelle, "condition=" + sCondEmpLib);
            }
            if (sCategorieCode != null) {
                BRIDATOTableCateg_emploi tpeCateg = new BRIDATOTableCateg_emploi(cnx);
                string sCategLib = tpeCateg.SelectUnEnregistrement(sCategorieCode).sLibelle;
                libelle = AjouteCritere(libelle, "catégorie=" + sCategLib);
            }
            if (sTypeContratCode != null) {
                BRIDATOTableType_contrat tpeTypecontrat = new BRIDATOTableType_contrat(cnx);
                string sTypecontratLib = tpeTypecontrat.SelectUnEnregistrement(sTypeContratCode).sLibelle;
                libelle = AjouteCritere(libelle, "type contrat=" + sTypecontratLib);
            }
            if (sServiceCode != null) {
                BRIDATOTableService tpeServ = new BRIDATOTableService(cnx);
                string sServLib = tpeServ.SelectUnEnregistrement(sServiceCode).sLibelle;
                libelle = AjouteCritere(libelle, "service = " + sServLib);
            }
            if (sNatEmpCode != null) {
                BRIDATOTableNature_emploi tpeNatEmp = new BRIDATOTableNature_emploi(cnx);
                string sNatEmpLib = tpeNatEmp.SelectUnEnregistrement(sNatEmpCode).sLibelle;
                libelle = AjouteCritere(libelle, "nature emploi = " + sNatEmpLib);
            }
            if (sContratCode != null) {
                BRIDATOTableContrat tpeContrat = new BRIDATOTableContrat(cnx);
                string sContratLib = tpeContrat.SelectUnEnregistrement(sContratCode).sLibelle;
                libelle = AjouteCritere(libelle, "contrat = " + sContratLib);
            }
            if (sEtabCode != null) {
                // The establishment is shown by its code, with no lookup.
                libelle = AjouteCritere(libelle, "établissement = " + sEtabCode);
            }
            // These two flags are false by default, so a fresh filter still gets these two labels
            // and never shows "Aucun filtre".
            if (!bEmployeSortie) {
                libelle = AjouteCritere(libelle, "présent uniquement");
            }
            if (!bEmployeFutur) {
                libelle = AjouteCritere(libelle, "sans les futures entrées");
            }
            if (actId > 0) {
                // A single selected activity overrides every other criterion in the label, though
                // the SQL still applies them all.
                libelle = "activité sélectionnée uniquement";
            }

            if (libelle == "") {
                libelle = "Aucun filtre";
            }
            return libelle;
        }

        private string AjouteCritere(string libelle, string critere) {
            // The += acts only on the local parameter; only the returned value matters.
            return libelle += critere + "; ";
        }
    }
}
