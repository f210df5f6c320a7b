/*
 * Reads and writes HEURES_EFFECTIVES records. Three lookups build WHERE fragments, for one
 * activity, for one activity within a date range, and for several activities over a number of
 * days, and run them through SQLSelectEnregistrements, returning the inherited enregistrements
 * array it fills. sauvegardeHeureEffective calls the date-range lookup with the same date as both
 * bounds, then updates the single row it finds or replaces whatever it finds with one new row, so
 * one row per activity and date remains.
 */
using BRIDATO.iPaie.Gestion;
using BRIDATO.Util;
using BRIDATO.SQL;
using BRIDATO.Util;
using System;
using System.Linq;

namespace BRIDATO.iPaie.Gestion {
    internal class BRIDATOTableHeures_effectives : BRIDATOTable<BRIDATOEnrHeures_effectives> {

        public BRIDATOTableHeures_effectives(BRIDATOBddCnx bddcnx) : base(bddcnx) { } internal BRIDATOTableHeures_effectives(BRIDATOBddCnx bddcnx, bool barchive = false) : base(bddcnx, barchive) { }

        #region TableLiee

        protected override Type getTypeEnregistrement() { return typeof(BRIDATOEnrHeures_effectives); }

        public BRIDATOEnrActivite[] activites { get { return getArrayTableLie("activites").Cast<BRIDATOEnrActivite>().ToArray(); } }

        #endregion     

        #region Méthodes Custom

        /// <summary>
        /// Récupère les heures effectivement réalisées pour une activité.
        /// </summary>
        /// <param name="actId">ID de l'Activité</param>
        /// <returns></returns>
        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(long actId) {
            // Filters by activity only, with no date bound, so every date recorded for that
            // activity is returned.
            SQLSelectEnregistrements(
                string.Format( "HEURES_EFFECTIVES.ACT_ID={0}",
                    actId
                )
            );
            return enregistrements;
        }

        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(long actId, string dateDebut, string dateFin) {
            // BETWEEN includes both bounds, so passing the same date twice returns exactly that
            // day's rows.
            SQLSelectEnregistrements(string.Format(
                "HEURES_EFFECTIVES.ACT_ID={0} AND HEFF_DATE between {1} AND {2}",
                    actId,
                    outilSQL.Quote(dateDebut),
                    outilSQL.Quote(dateFin)
            ));
            return enregistrements;
        }

        public BRIDATOEnrHeures_effectives[] recupHeuresEffectives(DateTime dateDeb, BRIDATOEnrActivite[] tabActs,
            int inbjour) {
            // The range runs from dateDeb to dateDeb plus inbjour days, both included: inbjour 6
            // covers seven dates and inbjour 0 covers only dateDeb.
            DateTime dateFin = dateDeb.AddDays(inbjour);
            string debut_string = dateDeb.ToString("yyyyMMdd");
            string fin_string = dateFin.ToString("yyyyMMdd");

            string montrerle_activite = outilSQL.construitConditionIn(
                tabActs.Select(T => T.idId).ToArray(),
                "HEURES_EFFECTIVES.ACT_ID"
            );

            SQLSelectEnregistrements(string.Format(
                "{0} (HEFF_DATE between {1} and {2}) AND ( {3} ) ",
                " ",
                outilSQL.Quote(debut_string),
                outilSQL.Quote(fin_string),
                montrerle_activite
            ));

            return enregistrements;
        }

        /// <summary>
        /// Sauvegarde de la durée effective d'une activité pour une date:
        /// un seul enregistrement existant est mis à jour, sinon les doublons sont supprimés et un enregistrement est créé
        /// </summary>
        /// <param name="actid">l'activité associée</param>
        /// <param name="date">la date (AAAAMMJJ)</param>
        /// <param name="rDuree">la durée en heures, bornée entre 0 et 24</param>
        /// <returns></returns>
        public BRIDATOEnrHeures_effectives sauvegardeHeureEffective(long actid, string date, double rDuree) {
            // The duration is clamped before use: -2 becomes 0, 30 becomes 24 and 7.5 stays 7.5.
            rDuree = Math.Max(rDuree, 0);
            rDuree = Math.Min(rDuree, 24);
            BRIDATOEnrHeures_effectives[] heureseffs = recupHeuresEffectives(actid, date, date);
            // With exactly one row for the activity and date, only its hours change and its other
            // fields, including iEtat, are kept.
            if (heureseffs.Length == 1) {
                heureseffs[0].rHeures = rDuree;
                return SauvegardeEnregistrement(heureseffs[0]);
            } else {
                if (heureseffs.Length > 1) {
                    // With several rows, all of them are deleted before a fresh one is created, so
                    // their ids and states are not carried over; with none, nothing is deleted.
                    DeleteEnregistrements(heureseffs);
                }

                BRIDATOTableActivite tableActs = new BRIDATOTableActivite(cnx);
                BRIDATOEnrHeures_effectives enr = new BRIDATOEnrHeures_effectives();
                enr.dDate = date;
                enr.rHeures = rDuree;
                // The new row takes the activity loaded by id and state 1; the date setter throws
                // on a non-empty date that fails the YYYYMMDD check.
                enr.oActivite = tableActs.recupActivite(actid);
                enr.iEtat = 1;
                return SauvegardeEnregistrement(enr);
            }
        }

        #endregion
    }
}
