using BRIDATO.iPaie.Gestion.Attribut;
using BRIDATO.SQL;
using System;
using System.Linq;

namespace BRIDATO.iPaie.Gestion
{
    /// <summary>
    /// Classe de pour la table ACT_COMMENT
    /// </summary>
    [BRIDATOAttributSecuriteActivite]
    class BRIDATOTableAct_comment : BRIDATOTable<BRIDATOEnrAct_comment>
    {
        /// <summary>
        /// Constructeur pour table Act_comment
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        public BRIDATOTableAct_comment(BRIDATOBddCnx bddcnx)
            : base(bddcnx, false)
        {
        }

        /// <summary>
        /// Constructeur pour table ACT_COMMENT
        /// </summary>
        /// <param name="bddcnx">connexion à la BDD</param>
        /// <param name="barchive">vrai si archive, faux sinon</param>
        internal BRIDATOTableAct_comment(BRIDATOBddCnx bddcnx, bool barchive = false)
            : base(bddcnx, barchive)
        {
        }

        /// <summary>
        /// retourne le type d'enregistrement de la table ACT_COMMENT
        /// </summary>
        protected override Type getTypeEnregistrement()
        {
            // This type is used to build records when rows are read, so it must stay
            // BRIDATOEnrAct_comment.
            return typeof(BRIDATOEnrAct_comment);
        }

        /// <summary>
        /// Liste des activités ayant le commentaire comme détail
        /// </summary>
        public BRIDATOEnrActivite[] activites
        {
            // The linked rows are cast one by one, so any element that is not an activity throws
            // an InvalidCastException.
            get { return getArrayTableLie("activites").Cast<BRIDATOEnrActivite>().ToArray(); }
        }

        /// <summary>
        /// Sauvegarde le nouveau commentaire dans la BDD
        /// </summary>
        public BRIDATOEnrAct_comment SauvegardeCommentaire(BRIDATOEnrAct_comment actComm)
        {
            // The record that comes back is returned to the caller, who should use it rather than
            // the one passed in.
            return SauvegardeEnregistrement(actComm);
        }

        /// <summary>
        /// récupérer les commentaires en fonction de la période et du filtre actgroupe appliqué
        /// </summary>
        internal BRIDATOEnrAct_comment[] recupPeriode(string periode, BRIDATOFiltreActivite bridaToFiltre)
        {
            // The month is quoted, and the filter then adds its own SQL for that same period; the
            // rows are left in the table's enregistrements.
            this.SQLSelectEnregistrementsAvecSecurite("ACTCOM_AAAAMM=" + outilSQL.Quote(periode) + bridaToFiltre.ToSqlQuery(periode, cnx));
            return enregistrements;
        }

        /// <summary>
        /// récupérer un seul enregistrement en fonction de l'activité et de la période
        /// </summary>
        internal BRIDATOEnrAct_comment recupEnr(string periode, long iActId)
        {
            // The activity id is a long and is written straight into the condition; the month is
            // quoted.
            this.SQLSelectEnregistrementsAvecSecurite("ACTCOM_AAAAMM=" + outilSQL.Quote(periode) + " AND ACT_COMMENT.ACT_ID=" + iActId);
            // If several comments match the month and activity, only the first is returned; if
            // none match, the result is null.
            if (premierEnregistrementExist())
                return enregistrements[0];
            return null;
        }
    }
}
