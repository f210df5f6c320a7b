/*
 * Scores how closely each given text matches a reference text by comparing word counts, returning
 * one percentage per text in the same order.
 */
using System.Collections.Generic;
using System.Linq;

namespace BRIDATO.Util
{
    public static class SimilarityText
    {
        public static double[] compareText(string referenceText, params string[] texts)
        {
            #region Decoupage des textes
            int nbTest = texts.Count();

            // Words are split on single spaces after each CRLF becomes a space and letters are
            // uppercased; empty pieces from repeated spaces count as words too.
            string[] natFacture = referenceText.Replace("\r\n", " ").ToUpper().Split(' ');

            double[] retour = new double[nbTest];
            Dictionary<string, int>[] conf = new Dictionary<string, int>[nbTest];
            int nbVal = 0;
            double curRetour = 0.0;
            int aretirer = 0;

            nbVal = natFacture.Count();
            Dictionary<string, int> valRef = natFacture.GroupBy(X => X).ToDictionary(key => key.Key, val => val.Count());

            for (int nb = 0; nb < nbTest; nb++)
            {
                string[] otherText = texts[nb].Replace("\r\n", " ").ToUpper().Split(' ');
                conf[nb] = otherText.GroupBy(X => X).ToDictionary(key => key.Key, val => val.Count());
                aretirer = 0;
                curRetour = 0;
                foreach (var v in valRef)
                {
                    if (conf[nb].Keys.Contains(v.Key))
                    {
                        aretirer += System.Math.Abs(conf[nb][v.Key] - valRef[v.Key]);
                    }
                    else
                    {
                        aretirer += v.Value;
                    }
                }
                // Each reference word adds its count difference, or its whole count if absent;
                // words found only in the other text cost nothing. Example: reference "A B B",
                // other "B C" gives 1 + 1 = 2, so (1 - 2/3) * 100 = 33.33. Scores can fall below
                // zero.
                curRetour = (1 - (System.Convert.ToDouble(aretirer) / System.Convert.ToDouble(nbVal)));
                retour[nb] = System.Math.Round(curRetour * 100, 2);
            }
            #endregion
            return retour;

        }
    }
}
