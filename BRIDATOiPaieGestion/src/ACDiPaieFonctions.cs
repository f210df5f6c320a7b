/*
 * Picks the theoretical hours for one day of an activity, trying three levels in turn: rows for
 * that activity, then its establishment's rows with idAct 0, then rows with idAct 0 and an empty
 * establishment code.
 */
using BRIDATO.Util;
using System.Linq;
using System.Linq.Expressions;

namespace BRIDATO.iPaie.Gestion {
    public static class ACDiPaieFonctions{
        

        public static BRIDATOEnrHeures_theorique trouveHeureTheorique(BRIDATOEnrHeures_theorique[] heurethoriques, int inbjour, BRIDATOEnrActivite activite) {
            BRIDATOEnrHeures_theorique[] heures;

            heures = heurethoriques.Where(T => T.idAct == activite.idId && T.iJour == inbjour).ToArray();
            if (heures.Length == 0) {
                if (activite.oEtablissement != null) {
                    // With no establishment this step is skipped, heures stays empty, and the
                    // empty-code search below runs.
                    heures = heurethoriques.Where(T => T.sEtabCode == activite.oEtablissement.sCode && T.idAct == 0 && T.iJour == inbjour).ToArray();
                }
                if (heures.Length == 0) {
                    heures = heurethoriques.Where(T => T.sEtabCode == "" && T.idAct == 0 && T.iJour == inbjour).ToArray();
                }
            }

            if (heures.Length != 0) {
                // When a level matches several rows, the first in array order wins.
                return heures.First();
            } else return null;
        }
    }
}
