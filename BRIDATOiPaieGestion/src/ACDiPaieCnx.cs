using System;
using BRIDATO.SQL;

using BRIDATO.Util;

using BRIDATO.iPaie.Gestion.Securite;

namespace BRIDATO.iPaie.Gestion {
    //! Connexion  la base de donnes.

    public class BRIDATOBddiPaieCnx : BRIDATOBddMySQLCnx {

        /// <summary>
        /// Codes of the data origin.
        /// </summary>
        public const int _ORIGINE_DIAPAIE = 1;
        public const int _ORIGINE_SALAIREEXPERT = 2;

        //Id de l'utilisateur.
        private Int64 _UserIdISuite;

        //!Periode en cours acutellement par l'aplication, au format \c AAAAMM.
        private string _periodeEnCours;

        /// <summary>
        /// 0 when no user was given to the constructor.
        /// </summary>
        public Int64 UserIdISuite { get { return _UserIdISuite; }}

        //!Get sur \c periodeEnCours
        public string PeriodeEnCours { get { return _periodeEnCours; }}

        //!Constructeur.
        public BRIDATOBddiPaieCnx(string AAAAMM, Int64 userId=0) {
            // The period is stored as given, in the AAAAMM format. It is not checked.
            _periodeEnCours = AAAAMM;
            _UserIdISuite = userId;
        }
        /// <summary>
        /// Logging is always forced on, whatever value of log is passed in.
        /// </summary>
        public override bool Connect(string psUser, string psPass, string psServeur, string psBase, bool log = true) {
            bool retour= base.Connect(psUser, psPass, psServeur, psBase,true);
            // The temporary security table is created only after a successful connection. MySQL
            // temporary tables live only for their session, so this must run on every connect.
            if (retour) {
                BRIDATOTableActivite tblActivite = new BRIDATOTableActivite(this);
                tblActivite.creationTableTemporaireSecurite();
            }
            return retour;
        }
        /// <summary>
        /// Mise à jour eventuelle
        /// </summary>
        /// <param name="psficini"></param>
        /// <param name="psficsql"></param>
        public void appliqueMaj(string psficini,string psficsql) {
            // The update is applied only when the model description reports that it is needed.
            BRIDATODescriptionModele amaj = new BRIDATODescriptionModele(this);
            if (amaj.isMajNecessaire(psficini)) amaj.majBDD(psficini, psficsql);
        }

    }
    /// <summary>
    /// Holds optional event criteria and turns them into a SQL fragment. Unset criteria add nothing
    /// to the fragment.
    /// </summary>
    public class BRIDATOFiltreEvenements {
        private BRIDATOChaineSQL outilSQL;
        /// <summary>
        /// Rcupre l'identifiant de l'vnement demand
        /// </summary>
        public Int64 eveId { get; set; }

        /// <summary>
        /// Rcupre un tableau de code d'vnements demands
        /// </summary>
        public Int64[] tabEveId { get; set; }
        /// <summary>
        /// Rcupre un tableau d'activite demand
        /// </summary>
        public Int64[] tabActId { get; set; }
        /// <summary>
        /// Rcupre l'etat de l'vnement demand
        /// </summary>
        public BRIDATOEnumEvenementsEtat etat { get; set; }
        /// <summary>
        /// Rcupre les paramtres de filtrage de la priode
        /// </summary>
        public BRIDATOFiltreEvenementsPeriode filtreEvenementsPeriode { get; set; }
        /// <summary>
        /// Rcupre true s'il faut recuperer les vnements en suspens
        /// </summary>
        public bool bEvenementsAValider { get; set; }
        /// <summary>
        /// Rcupre true s'il faut recuperer les vnements en cours de dvalidation
        /// </summary>
        public bool bEvenementsADevalider { get; set; }

        public BRIDATOFiltreEvenements() {
            // The default state is _TOUS. Its value 0 adds no state clause.
            etat = BRIDATOEnumEvenementsEtat._TOUS;
        }

        public override string ToString() {
            return base.ToString();
        }

        /// <summary>
        /// Converti un AAAAMM en date de dbut et date de fin,
        /// ajoute ensuite les filtres particulier de BRIDATOFiltreEvenements pour crer une condition SQL. 
        /// </summary>
        /// <param name="periodeEnCoursAAAAMM"></param>
        /// <param name="cnx"></param>
        /// <returns></returns>
        public string ToSqlQuery(string periodeEnCoursAAAAMM, BRIDATOBddCnx cnx) {
            outilSQL = new BRIDATOChaineSQL(cnx);
            // The fragment starts with " AND 1", so every clause can be appended with AND. The
            // result must follow an existing WHERE condition.
            string sRequete = " AND 1";
            if (eveId > 0) sRequete += " AND EVENEMENTS.EVTS_ID=" + eveId.ToString();
            // A null array is skipped. A non-null empty array is still passed to
            // construitConditionIn.
            if (tabEveId != null) sRequete += " AND " + outilSQL.construitConditionIn(tabEveId, "EVENEMENTS.EVTS_ID");
            if (tabActId != null) sRequete += " AND " + outilSQL.construitConditionIn(tabActId, "EVENEMENTS.ACT_ID");
            // The state test compares the enum's integer value, and 0 means no state filter.
            if ((int)etat != 0) sRequete += " AND EVTS_I_ETAT = " + ((int)etat).ToString();
            // Keeps events that overlap the window: an event ends on or after dateDeb and starts
            // on or before dateFin.
            if (this.filtreEvenementsPeriode != null ) {
                string sDateDeb = BRIDATODate.DateTimeVersDateChaine(this.filtreEvenementsPeriode.dateDeb, BRIDATODate.Format.MYSQL);
                sRequete += " AND EVTS_DATE_FIN >= " + outilSQL.Quote( sDateDeb);
                // A positive inbjour overwrites dateFin on the filter object itself. For example,
                // inbjour 7 sets dateFin to dateDeb plus 7 days, and that value stays on the
                // filter after the call.
                if (this.filtreEvenementsPeriode.inbjour > 0) {
                    this.filtreEvenementsPeriode.dateFin = this.filtreEvenementsPeriode.dateDeb.AddDays(this.filtreEvenementsPeriode.inbjour);
                }
                // Without inbjour, dateFin keeps its own value, which defaults to
                // DateTime.MaxValue, so there is effectively no upper bound.
                string sDateFin = BRIDATODate.DateTimeVersDateChaine(this.filtreEvenementsPeriode.dateFin, BRIDATODate.Format.MYSQL);
                sRequete += " AND EVTS_DATE_DEB <= " + outilSQL.Quote(sDateFin);
            }
            // The period end is written as the string AAAAMM followed by "31" for every month. It
            // is compared as a date string in MySQL format.
            if (this.bEvenementsAValider) sRequete += " AND (EVTS_I_ETAT = 1 OR EVTS_I_ETAT = 5) AND EVTS_DATE_DEB <= "+outilSQL.Quote(periodeEnCoursAAAAMM+"31");
            // Events with state 2 are kept when they start between day 01 and day 31 of the given
            // period.
            if (this.bEvenementsADevalider) sRequete += " AND EVTS_I_ETAT=2 AND EVTS_DATE_DEB between " + outilSQL.Quote(periodeEnCoursAAAAMM+"01")+" AND "+outilSQL.Quote(periodeEnCoursAAAAMM+"31");
            return sRequete;
        }

    }
    public class BRIDATOFiltreEvenementsPeriode
    {
        /// <summary>
        /// A value of 0 or below leaves dateFin untouched.
        /// </summary>
        public int inbjour=0;
        public DateTime dateDeb = DateTime.MinValue;
        public DateTime dateFin = DateTime.MaxValue;
        public BRIDATOFiltreEvenementsPeriode() { }
    }
}
