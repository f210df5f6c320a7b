using BRIDATO.DiaClient.Metier;
using System;
using BRIDATO.DiaClient.Gestion;
using BRIDATO.SQL;
using BRIDATO.Util;

namespace ProxyWdl
{
    /// <summary>
    /// Classe permettant la gestion des alarmes
    /// </summary>
    public class ProxyAlarme : ProxyBase
    {
        /// <summary>
        /// Never assigned in the code shown, so it stays null.
        /// </summary>
        private BRIDATOMetierCollab metiercollab;
        private string colcode;

        private BRIDATOBddMySQLCnx mycnx;

        /// <summary>
        /// constructeur
        /// </summary>
        public ProxyAlarme(string psUser, string psPass, string psServeur, string psBase)
        {
            // Uses its own MySQL connection instead of the base class connection, so the base Quit
            // and isConnecte do not see it.
            mycnx = new BRIDATOBddMySQLCnx();
            mycnx.Connect(psUser, psPass, psServeur, psBase, true);

            colcode = psUser;

        }

        /// <summary>
        /// Retourne le nombre d'alarme à afficher
        /// </summary>
        /// <returns></returns>
        public int getNbAlarme()
        {
            int retour = 0;

            // pour avoir l'instance de connexion
            using (BRINOREL sql = new BRINOREL(mycnx))
            {
                // Recuperation d'une chaine SQL
                BRIDATOChaineSQL csql = new BRIDATOChaineSQL(mycnx);


                // Date as AAAAMMJJ followed by the time, so that a plain string comparison with
                // ALARME_DATE and ALARME_HEURE joined together orders by date and then time.
                string sdatehrsystem = BRIDATODate.DateTimeVersDateChaine(DateTime.Now, BRIDATODate.Format.AAAAMMJJ) + BRIDATOHeure.DateTimeToHeure(DateTime.Now);

                // on recupère le nb d'alarmes pour ce collaborateur dont la date est inférieure à la date du jour et dont l'état n'est pas clos
                sql.Exec("SELECT COUNT(ALARME_ID) FROM ALARME WHERE ALARME.COL_CODE=" + csql.Quote(colcode) + " AND concat(ALARME_DATE,ALARME_HEURE)<" + 
                    csql.Quote(sdatehrsystem) + " AND ALARME.ALARME_I_ETAT <> 4");

                // On passe à la première ligne
                sql.Suivant();

                // COUNT always returns one row, so reading column 0 after the first Suivant gives
                // 0 when there are no alarms.
                retour = sql.ColInt(0);

                sql.Dispose();
            }

            return retour;
        }

        /// <summary>
        /// Hides ProxyBase.Quit, so only a call made through a ProxyAlarme reference closes mycnx.
        /// </summary>
        public void Quit()
        {
            if (mycnx != null)
                mycnx.Deconnect();
        }



    }
}
